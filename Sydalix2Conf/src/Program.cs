/*
 * Starts the application only after checking that the working directory holds the language folder
 * and three companion files. Each missing item gets its own message box, then one summary message,
 * and the program exits without opening a window. An exception during the checks ends the program
 * with a different message. When everything is present, text rendering and visual styles are set,
 * and Run creates and runs MainForm.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Sydalix2Conf
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool failed = false;
            try
            {
                // Relative paths resolve against the current working directory, so starting the
                // program from another folder reports these items as missing.
                if (!System.IO.Directory.Exists("lng"))
                {
                    MessageBox.Show("Language translations is missing...");
                    failed = true;
                }
                if (!File.Exists("FlCore.dll"))
                {
                    MessageBox.Show("Part of application 'FlCore.dll' is missing... ");
                    failed = true;
                }
                if (!File.Exists("WFFLib.dll"))
                {
                    MessageBox.Show("Part of application 'WFFLib.dll' is missing... ");
                    failed = true;
                }
                if (!File.Exists("Updater.exe"))
                {
                    MessageBox.Show("Part of application 'Updater.exe' is missing... ");
                    failed = true;
                }
                // The checks do not stop at the first failure, so the user sees every missing item
                // before the summary.
                if (failed)
                {
                    MessageBox.Show("Some part of application is missing... Please reinstall application.");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Application is corrupted, please reinstall...");
                return;
            }
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Run();
        }

        /// <summary>
        /// Kept out of Main, so that Mono compiles Main and runs the checks above without loading
        /// MainForm and the parts it needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Run()
        {
            Application.Run(new MainForm());
        }
    }
}
