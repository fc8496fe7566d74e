using System;
using System.Windows.Forms;

namespace WELDEFEN.App.DBViewer
{
    static class Program
    {
        /// <summary>
        /// Starts the DB Viewer's main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormDBViewer());
        }
    }
}
