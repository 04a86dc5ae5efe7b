using System.Windows.Forms;

namespace Gem_box
{
    /// <summary>
    /// The main window: one orders panel for the client whose id every request sends.
    /// </summary>
    public class Form1 : Form
    {
        public static string clientid;

        public Form1()
        {
            train panel = new train();
            ClientSize = panel.Size;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            Text = "Gem_box";
        }
    }
}
