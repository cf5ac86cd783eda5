using FlashLoader.Util.EventMonitor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace FlashLoader
{
    /// <summary>
    /// <para>
    /// Kombiniert GUI und CLP.
    /// Damit wird festgelegt, wie die Applikation gestartet werden soll:
    ///     als Konsolen- oder als GUI-Anwendung.
    /// </para>
    /// </summary>
    class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Sow that decimal-separator is a dot and not a comma
            Application.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);


            // Show the forms if no commandline argument
            List<string> argsList = new List<string>(Environment.GetCommandLineArgs());

            //****************************************************************
            if (argsList.Count <= 1)                // Start GUI mode
            {
                // GetCommandLineArgs includes the executable path as its first element, so a count
                // of one or less means no arguments were given and the window is shown.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new View.FlashLoaderMain());
                return 0;
            }
            //****************************************************************
            else
            {
                try
                {
                    // Trace System.Diagnostic execution
                    ConsoleTraceListener console = new ConsoleTraceListener();
                    // The console listener is added before parsing so Trace output from the
                    // executed commands is written to the console.
                    Trace.Listeners.Add(console);

                    // Create and populate the Command Manager
                    Console.CommandManager commandManager = new Console.CommandManager("Flashloader");

                    // Parse and execute command line
                    Console.CmdLineProcessStatus processStatus = commandManager.ParseAndExecute(argsList);

                    // Print errors to standard error port
                    if (processStatus.ExitCode != Console.ExitCode.Success && processStatus.Exception != null)
                    {
                        // Only a failed run that carries an exception prints it; a failure without
                        // an exception just returns its exit code.
                        System.Console.WriteLine(processStatus.Exception);
                    }

                    // The command manager's exit code becomes the process exit code, so calling
                    // scripts can check the result.
                    return (int)processStatus.ExitCode;
                }
                catch (Exception e)
                {
                    System.Console.WriteLine();
                    System.Console.WriteLine(e);
                }
            }
            
            return (int)Console.ExitCode.ProgramError;
        }
    }
}
