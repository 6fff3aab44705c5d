using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BotReport
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
			// This must run before the form is created, so a second copy ends without showing a
			// window.
			Process.GetCurrentProcess().SingleInstance();
			Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmBotReport());
        }
    }
}
