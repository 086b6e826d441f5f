/*
 * Entry point: checks LaunchMe.CanRun and exits with code 1 if it fails, parses command-line
 * options into Control's flags, and opens the pipe connection. It then starts the NMEA and sensors
 * SyncServers on their own threads and announces itself to the service with an Info call. The main
 * thread then blocks, and the process ends through Environment.Exit in ConnCallback.Exit.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text.RegularExpressions;

namespace VelviLix
{
    static class Program
    {

        static void Main(string[] args)
        {
            if (!obmeno.Util.LaunchMe.CanRun()) { obmeno.Util.Logger.writeToLogFile("cannot run"); Environment.Exit(1); } 
            Control.Logging = false;
            Control.User = string.Empty;
            Control.Show = false;

            // Group o captures an option name and group v the word after it, while group s
            // captures a bare lowercase switch. Example: "-log on -u admin" sets Logging to true
            // and User to "admin".
            Regex argLineRegEx = new Regex("(-(?<o>[a-zA-Z]+)\\s+(?<v>\\w+))|-(?<s>[a-z]+)");
            string argLine = string.Empty;
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Joining with spaces lets the regex match each option and its value across
                    // separate arguments.
                    argLine = argLine + args[i] + " ";
                }

            }
            Match m = argLineRegEx.Match(argLine);
            String Opt = string.Empty;
            String Val = string.Empty;
            String Switch = string.Empty;

            // A do-while loop runs at least once; with no match, Opt stays empty and no flag is
            // set.
            do
            {
                if (m.Success)
                {
                    Opt = m.Result("${o}");
                    Val = m.Result("${v}");
                    Switch = m.Result("${s}");
                }
                // Options are chosen by their first letter, ignoring case, but the value
                // comparison is case-sensitive, so "-L on" works and "-l ON" does not.
                if (Opt.ToLower().StartsWith("l") && (Val == "true" || Val == "on")) Control.Logging = true;
                if (Opt.ToLower().StartsWith("s") && Val == "true") Control.Show = true;
                if (Opt.ToLower().StartsWith("u")) Control.User = Val;
                m = m.NextMatch();
            }
            while (!m.Equals(Match.Empty));

            obmeno.Util.Logger.writeToLogFile("argparse ok");
            Control.InitConnCallback();

            // Each StartListening blocks in Accept and then in Receive, so each server needs its
            // own thread.
            Thread t1 = new Thread(new ThreadStart(startSyncServerNMEA));
            Thread t2 = new Thread(new ThreadStart(startSyncServerSensors));
            t1.Start();
            t2.Start();

            obmeno.Util.Logger.writeToLogFile("Sending Info to OBMENO-Connection with eInfoType.FakeRunning, eClientType.CONNECTIONFAKE");
            Control.connCallBack.pipeProxy.Info(Control.Id, eInfoType.FakeRunning, eClientType.CONNECTIONFAKE, "ok");

            var are = new ManualResetEvent(false);
            // The event is local and never set, so Main waits here indefinitely.
            are.WaitOne();

            t1.Abort();
            t2.Abort();
        }

        private static void startSyncServerNMEA()
        {
            // Listens on loopback port 2051 and accepts a single client.
            Control.SyncServerNMEA = new SyncServer(2051);
            Control.SyncServerNMEA.StartListening();
        }

        private static void startSyncServerSensors()
        {
            // Listens on loopback port 2052 and accepts a single client.
            Control.SyncServerSensors = new SyncServer(2052);
            Control.SyncServerSensors.StartListening();
        }

    }

}
