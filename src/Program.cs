using System;
using System.Windows.Forms;

namespace ZaldaTro
{
    static class Program
    {
        /// <summary>
        /// Starts the terminal: the main window, which shows the disclaimer first.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
