/*
 * Entry point that builds the updater form from the command-line arguments and shows it.
 */
using System;
using System.Windows.Forms;


namespace Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
          Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
          UpdaterForm form = new UpdaterForm(args);
          // Skips the message loop when construction has already left the form disposed.
          if (!form.IsDisposed)
          {
              Application.Run(form);
          }
  
        }
    }
}
