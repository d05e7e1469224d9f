using System;
using System.Windows.Forms;

namespace PayClient.Forms
{
    internal static class Program
    {
        /// <summary>
        /// Starts the main window. OpiCom.xml and PayClient.xml are read from and written to the
        /// working directory.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormPos());
        }
    }
}
