using System;
using System.Windows.Forms;

namespace Qualevel.Soft
{
    static class Program
    {
        /// <summary>
        /// Qualevel.exe: the main window opens first; its Load decides between activation and login.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new main());
        }
    }
}
