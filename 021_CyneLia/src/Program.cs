#define _LAUNCH_THREAD
using System;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Diagnostics;
using obmeno.Util;
using System.IO;
using System.Text.RegularExpressions;

namespace CyneLia
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (!LaunchMe.CanRun())
                Environment.Exit(1);

            Application.ThreadException += Application_ThreadException;            // ExceptionHandling
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Control.Logging = false;
            Control.User = string.Empty;
            Control.Show = false;
            Regex regex = new Regex(@"(-(?<o>[a-zA-Z]+)\s+(?<v>\w+))|-(?<s>[a-z]+)");
            string theArgs = string.Empty;
            if (args.Length != 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    Logger.writeToLogFile("args[" + i + "]: " + args[i]);
                    theArgs += args[i] + " ";
                }
            }
            Match m = regex.Match(theArgs);
            string opt = string.Empty;
            string val = string.Empty;
            string str = string.Empty;

            do
            {
                if (m.Success)
                {
                    opt = m.Result("${o}");
                    val = m.Result("${v}");
                    str = m.Result("${s}");
                }
                if (opt.ToLower().StartsWith("l") && (val == "true" || val == "on"))
                    Control.Logging = true;
                if (opt.ToLower().StartsWith("s") && val == "true")
                    Control.Show = true;
                if (opt.ToLower().StartsWith("u"))
                    Control.User = val;
                m = m.NextMatch();
            }
            while (m != Match.Empty);

#if _LAUNCH_THREAD

            // start Connection:
            ProcessStartInfo psi = new ProcessStartInfo();
            string exe = @"C:\Program Files (x86)\OBMENO\OBMENO-Navi\OBMENO-Connection.exe";
            if (Control.User == "dev")
            {
                exe = @"C:\Users\dev.user\OBMENO-Connection\OBMENO-Connection\bin\Debug\OBMENO-Connection.exe";
            }

            Logger.writeToLogFile("File: " + exe + "; args: " + theArgs);
            psi.FileName = exe;
            psi.Arguments = theArgs;
            if (File.Exists(exe))
            {
                Process[] Pros = Process.GetProcessesByName("OBMENO-Connection");
                int numOfProcess = Pros.Length;

                if (numOfProcess > 1)               // more than 1 - kill all
                {
                    foreach (Process proc in Pros)
                    {
                        proc.Kill();
                        numOfProcess -= 1;
                        Thread.Sleep(500);
                    }
                }
                if (numOfProcess == 0)              // uhh - now it should be 0 - we hope!
                {
                    try
                    {
                        using (Process myProcess = Process.Start(psi))
                        {
                            Logger.writeToLogFile("Start of ConnectionService ... " + myProcess.Id);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.writeToLogFile("Start of ConnectionService fehlgeschlagen: " + exc.Message);
                        return;
                    }
                    Thread.Sleep(1000);
                }
                else
                    Logger.writeToLogFile("Start of ConnectionService fehlgeschlagen: could not stop already running process ");
            }
            else
                Logger.writeToLogFile("ConnectionService nicht gefunden!");

#endif

            string s = "Navi";
            if (args.Length != 0)
                s = args[0];

            Thread.Sleep(1000);

            Control.InitConnCallback();

            ServiceHost parseHost = new ServiceHost(typeof(ParseService), new Uri[] { new Uri("net.pipe://localhost/CyneLia") });
            parseHost.AddServiceEndpoint(typeof(IParseService), new NetNamedPipeBinding(), "PipeCyneLia");
            parseHost.Open();
            Logger.writeToLogFile("Service is available. ");

            ServiceHost parseMonitorHost = new ServiceHost(typeof(ParseMonitorService), new Uri[] { new Uri("net.pipe://localhost/CyneLiaMonitor") });
            parseMonitorHost.AddServiceEndpoint(typeof(IParseMonitorService), new NetNamedPipeBinding(), "PipeMTSmonitorParse");
            parseMonitorHost.Open();

            new ManualResetEvent(false).WaitOne();
            parseHost.Close();
            parseMonitorHost.Close();
        }

        // ExceptionHandling, see https://msdn.microsoft.com/de-de/library/ms228965.aspx#visual_and_logging

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.writeToLogFile("Schwerer Fehler" + e.Exception);

            LogExceptionDetails(e.Exception);

            // Exit the program
            try
            {
                Application.Exit();
            }
            catch (Exception)
            {
            }
        }

        // Catch unhandled exceptions thrown by background threads.
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Log all exception details
            LogExceptionDetails(e.ExceptionObject as Exception);

            // Exit the program
            try
            {
                Application.Exit();
            }
            catch (Exception)
            {
            }
        }

        // Log all exception details to the log file and show them.
        static void LogExceptionDetails(Exception ex)
        {
            String innerException = (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message)) ? ex.InnerException.Message : "";
            Logger.writeToLogFile("Exception caught: " + ex.Message + "\n" + innerException + "\n" + ex.TargetSite.ToString() + Environment.StackTrace);
            MessageBox.Show("Exception caught: " + ex.Message + "\n" + innerException + "\n" + ex.TargetSite.ToString());
        }
    }
}
