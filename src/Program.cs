using System;
using System.Windows.Forms;

namespace Gem_box
{
    static class Program
    {
        /// <summary>
        /// Starts the orders window for the client id given as the first argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Form1.clientid = args[0];
            Application.Run(new Form1());
        }
    }
}
