/*
 * Starts the connection service process. It installs handlers that log any unhandled exception,
 * show it in a message box and end the process. It then reads -name value options from the command
 * line into Control and opens three named-pipe WCF hosts: ConnService for applications,
 * ConnMonitorService for a monitor, and a second ConnService host on its own base address. Finally
 * it parks the main thread for good, so the process ends only through Environment.Exit, which
 * ConnService.Exit or either exception handler reaches.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.ServiceModel;
using System.Security.AccessControl;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security.Policy;

using obmeno.Util;


namespace VelmeVex
{
    static class Program
    {
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(
                Application_ThreadException
            );
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(
                CurrentDomain_UnhandledException
            );

            // Make sure all values are valid
            Control.Logging = false;
            Control.User = string.Empty;
            Control.Show = false;

            // Arguments
            const string ex1 = "(-(?<o>[a-zA-Z]+)\\s+(?<v>\\w+))|-(?<s>[a-z]+)";
            // Each match is either -name value, which fills groups o and v, or a bare lowercase
            // -name, which fills group s. For the joined text -log on -user admin, the matches are
            // (log, on) and (user, admin).
            Regex regex = new Regex(ex1, RegexOptions.None);

            string arguments = String.Empty;
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Each argument is followed by a space, so an option and its value from
                    // separate args still match the \s+ between them.
                    arguments += args[i] + " ";
                }
            }

            Logger.writeToLogFile("Args: " + arguments);

            Match match = regex.Match(arguments);
            string option = string.Empty;
            string value = string.Empty;
            string flag = string.Empty;
            // A do-while, so the body runs once even when nothing matched; option is then empty
            // and no setting changes.
            do
            {
                if (match.Success)
                {
                    option = match.Result("${o}");
                    value = match.Result("${v}");
                    flag = match.Result("${s}");
                }

                // Only the option's first letter counts and it is compared in lowercase, so -l,
                // -log and -LOG all qualify. The value, however, must be exactly true or on in
                // lowercase.
                if (option.ToLower().StartsWith("l") && (value == "true" || value == "on"))
                    Control.Logging = true;
                // -show needs exactly true, while -user takes any word that \w+ matches.
                if (option.ToLower().StartsWith("s") && value == "true")
                    Control.Show = true;
                if (option.ToLower().StartsWith("u"))
                    Control.User = value;

                // The loop ends once no further match is found.
                match = match.NextMatch();
            } while (match != Match.Empty);

            Logger.writeToLogFile("Args: " + arguments);
            Logger.writeToLogFile("Pipe: net.pipe://localhost/ObmenoConn/PipeVelmeVex");

            // Service for application
            ServiceHost servApp = new ServiceHost(
                    typeof(VelmeVex.ConnService),
                    new Uri("net.pipe://localhost/ObmenoConn"));

            // The endpoint address is relative, so it is appended to the host's base address.
            servApp.AddServiceEndpoint(
                typeof(VelmeVex.IConnService),
                new NetNamedPipeBinding(),
                "PipeVelmeVex");

            servApp.Open();

            Logger.writeToLogFile("ConnectionService is available. ");


            // Service for monitor
            ServiceHost servMonitor = new ServiceHost(
                typeof(VelmeVex.ConnMonitorService),
                new Uri("net.pipe://localhost/ObmenoConnMonitor"));

                servMonitor.AddServiceEndpoint(
                    typeof(VelmeVex.IConnMonitorService),
                    new NetNamedPipeBinding(),
                    "PipeMTSmonitorConnection");

            servMonitor.Open();

            Logger.writeToLogFile("ConnectionMonitorService is available. ");

            // Service for Fake
            ServiceHost servFake = new ServiceHost(
                    typeof(VelmeVex.ConnService),
                    new Uri("net.pipe://localhost/ObmenoConnFake"));

            // ConnService sets no InstanceContextMode, so WCF's default per-session mode gives
            // each duplex client its own instance. Its lists are therefore per client, and only
            // Control is shared across sessions and both hosts.
            servFake.AddServiceEndpoint(
                typeof(VelmeVex.IConnService),
                new NetNamedPipeBinding(),
                "PipeMTSfakeConnection");

            servFake.Open();

            Logger.writeToLogFile("ConnectionFakeService is available. ");

            // Do Zombie-Loop
            ManualResetEvent mres = new ManualResetEvent(false);
            // The event is never set, so Main blocks here while WCF serves calls on its own
            // threads.
            mres.WaitOne();
        }

        #region Exception-Handlers
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.writeToLogFile("Schwerer Fehler" + e.Exception);
            LogExceptionDetails(e.Exception);
            try
            {
                // Ends the process with exit code 0 even after a fatal error, once the message box
                // has been dismissed.
                Environment.Exit(0);
            }
            catch (Exception x)
            {
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogExceptionDetails(e.ExceptionObject as Exception);
            try
            {
                Environment.Exit(0);
            }
            catch (Exception x)
            {
            }
        }

        /// <summary>
        /// Logs the message, the inner message if present, the failing method and the handler
        /// thread's current stack. It then shows the same text, without the stack, in a message box
        /// that blocks until it is closed.
        /// </summary>
        private static void LogExceptionDetails(Exception ex)
        {
            var innerMessage = ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) ? ex.InnerException.Message : "";
            
            Logger.writeToLogFile("Exception caught: "+ ex.Message + "\n" + innerMessage + "\n" + ex.TargetSite.ToString()
                + System.Environment.StackTrace);

            MessageBox.Show("Exception caught: " + ex.Message + "\n" + innerMessage + "\n" + ex.TargetSite.ToString());
        }
        #endregion Exception-Handlers
    }
}
