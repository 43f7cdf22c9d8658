/*
 * Starts the desktop application by showing the main configurator window.
 */
namespace Startup
{
    using System;

    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks on the message loop until FormMain closes, then Main returns.
            System.Windows.Forms.Application.Run(new global::ESMConfigurator.FormMain());
        }
    }
}
