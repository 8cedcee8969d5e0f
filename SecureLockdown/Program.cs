using System;
using System.Windows.Forms;

namespace SecureLockdown
{
    static class Program
    {
        /// <summary>
        /// The main entry point: runs the main window, which hides itself when shown.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new wndMainWindow());
        }
    }
}
