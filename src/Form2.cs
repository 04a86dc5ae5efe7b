/*
 * Shows one message as centered text in a 360 by 100 window that opens in the middle of the
 * screen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Gem_box
{
    /// <summary>
    /// A small window that shows one message.
    /// </summary>
    public class Form2 : Form
    {
        public Form2(string text)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = text;
            Controls.Add(label);
            ClientSize = new Size(360, 100);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
