/*
 * Starts the Windows Forms application. It configures log4net from an XML file beside the
 * executable and reads the command-line switches. It then installs global exception handlers,
 * restarts an external splash-screen server process, connects a client to it and initialises the
 * global configuration before running the first form until it closes. With the "-v" switch it
 * instead walks the executable's references recursively, writes a version report to a file named
 * Versions beside the executable, and exits. Startup failures are logged with their whole
 * inner-exception chain and shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Threading;
using zendeNia;
using zendeNia.Global;
using obmeno.Util;
using log4net;
using log4net.Config;
using OBMENOMessageBoxen;
using SplashScreenClientLib;

namespace garviLor {
   static class Program {

      /// <summary>
      /// Der Haupteinstiegspunkt für die Anwendung.
      /// </summary>
      [STAThread]
      static void Main(string[] args) {

         // The config file must exist next to the executable, otherwise SetupLog4Net throws here,
         // before the exception handlers below are registered.
         SetupLog4Net(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "log4netConfig.xml"));
   
         bool debug = false;

         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

         Version version = Assembly.GetExecutingAssembly().GetName().Version;
         // Stays empty when no language switch is given; if both "-tilt" and "-zahn" appear, the
         // later one wins, so "-tilt -zahn" yields "zahn".
         string defaultLanguage = string.Empty;
         // Kommandozeilenargumente?
         if (args.Length != 0) {
            foreach (string s in args) {
               // -d für Debug
               if (s.Equals("-d")) { debug = true; } //nicht benutzt

               // -v für Version in Datei loggen und Programm beenden
               if(s.Equals("-v")) {
                  // Starts from the executable's full path, so the first call takes the file-path
                  // load branch; the report is written and the process exits before any splash
                  // process or handler is set up.
                  string[] assemblies = BuildDependentAssemblyList(Assembly.GetExecutingAssembly().Location, new List<string>());
                  string versionString = version.ToString();
                  LogVersion(assemblies);
                  Environment.Exit(0);
               }
               // -test für Testring in Testumgebung
               if(s.Equals("-test")) { Cl_Global.Test = true; }
               if (s.Equals("-tilt")) { defaultLanguage = "tilt"; }
               if (s.Equals("-zahn")) { defaultLanguage = "zahn"; }
            }
         }

         Application.ThreadException +=
                   new ThreadExceptionEventHandler(Application_ThreadException);

         AppDomain.CurrentDomain.UnhandledException +=
                   new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

         // SplashScreenService im Programmverzeichnis ausführen:
         string service = Path.Combine(Application.StartupPath, "SplashScreenServer.exe");
         // Exits with code 1 when LaunchMe.CanRun returns false, before any splash process is
         // killed or started.
         if (!LaunchMe.CanRun()) {
            Environment.Exit(1);
         }

         if (File.Exists(service)) {
            // beendet einen eventuell noch laufenden SplashScreenService
            Process[] ssServices = Process.GetProcessesByName("SplashScreenServer");
            // Every running process named SplashScreenServer is killed, with a 300 ms pause after
            // each kill, so only the instance started below remains.
            foreach (Process p in ssServices) {
               p.Kill();
               System.Threading.Thread.Sleep(300);
            }
            // startet SplashScreenService, gibt Sprache als Argument mit
            try {
               ProcessStartInfo psi = new ProcessStartInfo();
               psi.FileName = service;
               // The language switch is passed as the only argument, and is an empty string when
               // none was given.
               psi.Arguments = defaultLanguage;
               // The using block only disposes the Process handle; the started server keeps
               // running.
               using (System.Diagnostics.Process.Start(psi)) {
                  Logger.writeToLogFile("Start of SplashScreenService ... ");
               }
            }
            catch (Exception e) {
               Logger.writeToLogFile("Start of SplashScreenService fehlgeschlagen: " + e.Message);
               // A failed start returns from Main without running the application.
               return;
            }
            // When the server executable is missing, startup goes on without it and only the log
            // line records this.
            System.Threading.Thread.Sleep(1000);
         }
         else { Logger.writeToLogFile("SplashScreenService nicht gefunden!"); }

         try {
            Point p = new System.Drawing.Point(185, 325);
            // The point is the position handed to the splash client; a false result is only logged
            // and startup continues.
            if (!SplashScreenClient.Start(p)) Logger.writeToLogFile("*** SplashScreenService not available! ***");

            // The user configuration is initialised first because the MiscEntries lookups below
            // read from Cl_Global.All_Objekte_UserConfig.
            Cl_Global.InitApplicationUserConfig();
            Cl_Global.InitApplication( true );

            Util.MyClickController.start();
            EvviVel.EvviVel.Initialize();

            // warten, damit der SplashScreenService gestartet sein kann und der SplashScreenClient mit dem Registry-Mechanismus 
            // die Verbindung zu ihm aufbauen kann
            System.Threading.Thread.Sleep(1000);

            Logger.writeToLogFile("\n----------------------------------------------------------------------\n*** OBMENO-Pilot Version " + version.ToString() + " ***");

            // Each flag is compared case-insensitively with "true", so "True" enables it and "yes"
            // does not; if both flags are set, the second block runs last and logWhat ends as
            // Comm.
            if (!string.IsNullOrEmpty(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LogOnlyMeasurements))) {
               if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LogOnlyMeasurements).ToLower().Equals("true")) {
                  Logger.LogOnlyMeasurements(true);
                  Cl_Global.logWhat = eLogWhat.Measurements;
               }
            }
            if (!string.IsNullOrEmpty(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LogCommDebug))) {
               if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LogCommDebug).ToLower().Equals("true")) {
                  Logger.LogOnlyMeasurements(true);
                  Cl_Global.logWhat = eLogWhat.Comm;
               }
            }

            // Blocks until the first form closes, after which Application.Exit runs.
            Application.Run(new FRM_First());
         }
         catch (Exception e) {
            // Covers failures in the splash client, the configuration setup and the form's
            // lifetime; the shown message adds only the first inner exception's message.
            LogExceptionDetails(e);
            string message = e.Message;
            if (e.InnerException != null) message += " ;\r\nDetail: " + e.InnerException.Message;

            using (ObmenoMessageBox frm_mb_Message = new ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Info,
                                                                 OBMENOMessageBoxen.ButLayout.Standard,
                                                                 message,
                                                                 new System.Drawing.Point(0, 0),
                                                                 new System.Drawing.Size(720, 560))) {
               if (frm_mb_Message.ShowDialog() == DialogResult.OK) { frm_mb_Message.Dispose(); }
            }
         }
         Application.Exit();
      }

      private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
         Logger.writeToLogFile("Application_ThreadException");
         LogExceptionDetails(e.Exception);
         // Both handlers log the exception chain and then call Cl_Global.ExitApplication.
         Cl_Global.ExitApplication();
      }

      private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
         Logger.writeToLogFile("CurrentDomain_UnhandledException");
         LogExceptionDetails(e.ExceptionObject as Exception);
         Cl_Global.ExitApplication();
      }

      /// <summary>
      /// Logs the outer exception followed by each inner exception in chain order; messages, target
      /// sites and stack traces are gathered into three separate strings, so the single log entry
      /// is grouped by kind rather than by exception.
      /// </summary>
      private static void LogExceptionDetails(Exception ex) {
         Exception iex = ex.InnerException;

         string strMessage = string.Empty;
         string strTargetSites = string.Empty;
         string strStackTrace = string.Empty;

         // For A wrapping B wrapping C, strMessage becomes "\nB\nC" and the entry starts
         // "Exception caught: A\nB\nC".
         while (iex != null) {
            strMessage = strMessage + "\n" + iex.Message;
            strTargetSites = strTargetSites + "\n" + iex.TargetSite.ToString();
            strStackTrace = strStackTrace + "\n" + iex.StackTrace;

            iex = iex.InnerException;
         }
         Logger.writeToLogFile("Exception caught: " + ex.Message + strMessage  + "\nTarget Sites:\n" + ex.TargetSite.ToString() + "\n--------\n" + strTargetSites + "\nException-Stacktrace:\n" + ex.StackTrace + "\n--------\n" + strStackTrace);
      }

      /// <summary>
      /// Product, file version and title come from the executable's attributes, and a missing
      /// attribute leaves an empty string; the report overwrites the file named Versions in the
      /// executable's directory.
      /// </summary>
      private static void LogVersion(string[] libs) {
         string product = "";
         string version = "";
         string title = "";

         object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(true);
         foreach (object attr in attributes) {
            if (attr is AssemblyProductAttribute) product = (attr as AssemblyProductAttribute).Product;
            if (attr is AssemblyFileVersionAttribute) version = (attr as AssemblyFileVersionAttribute).Version;
            if (attr is AssemblyTitleAttribute) title = (attr as AssemblyTitleAttribute).Title;
         }

         string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         path = Path.Combine(path, "Versions");

         using (StreamWriter outputFile = new StreamWriter(path)) {
            outputFile.WriteLine(title);
            // The product is left-aligned in 20 columns and the version right-aligned in 20,
            // separated by one space.
            outputFile.WriteLine(String.Format("{0,-20} {1,20}", product, version));
            outputFile.WriteLine("--- Libraries used ---");
            foreach (string s in libs) {
               outputFile.WriteLine(s);
            }
         }
      }

      /// <summary>
      /// Routine builds a list of all assemblies the current one references recursively
      /// </summary>
      /// <param name="path">Either the name of the assembly based on the GAC or a fully qualified path name</param>
      /// <param name="assemblies">List of assemblies the current clse references</param>
      /// <returns>string array of assembly names</returns>
      public static string[] BuildDependentAssemblyList(string path, List<string>assemblies) {
         // A null list is allowed; the shared list records every name already visited, so each
         // assembly is processed once and reference cycles end.
         if (assemblies == null)
            assemblies = new List<string>();

         // if we already loaded this assembly the listing fails(circular)
         if (assemblies.Contains(path))
            return new string[0];

         Assembly Assembly = null;
         // Load the Assembly based on the path syntax: GAC(Microsoft), fully qualified path, file in executable path
         if (path.IndexOf(Path.DirectorySeparatorChar, 0, path.Length) != -1 ||
             path.IndexOf(Path.AltDirectorySeparatorChar, 0, path.Length) != -1) {
            Assembly = Assembly.ReflectionOnlyLoadFrom(path);
         } else {
            // load from GAC - may return null
            try {
               Assembly = Assembly.ReflectionOnlyLoad(path);
            } catch { Assembly = null; }
         }
         if (Assembly != null) {
            string p = path.ToLower();
            // Only assemblies whose lowercased path or name contains one of the three substrings
            // are added and recursed into; all others are dropped without being recorded.
            if (!p.Contains("aldenor") && !p.Contains("kgs") && !p.Contains("obmeno")) Assembly = null;
         }
         if (Assembly != null) {
            // add the path

            assemblies.Add(path);
            // now walk the references in this assembly
            AssemblyName[] names = Assembly.GetReferencedAssemblies();
            // The recursive calls' return values are discarded, because results accumulate in the
            // shared list.
            foreach (AssemblyName name in names) {
               BuildDependentAssemblyList(name.FullName, assemblies);
            }
         }

         string[] list = new string[assemblies.Count];
         assemblies.CopyTo(list, 0);

         string[] stringList = new string[assemblies.Count];
         int i = 0;
         foreach (string s in list) {
            string[] sa = s.Split(',');
            if (sa.Length > 1) stringList[i++] = sa[0] + " " + sa[1];
         }

         return stringList;
      }

      private static void SetupLog4Net(string file) {

         if (File.Exists(file)) {
            // The LogPath property is set before Configure, so it is already present when the
            // configuration file is read.
            log4net.GlobalContext.Properties["LogPath"] = "C:/obmeno-pilot-data/OBMENO-Navi/Log/";
            XmlConfigurator.Configure(new FileInfo(file));
         }
         else {
            // The caller in Main does not catch this, so a missing config stops startup.
            throw new FileNotFoundException(file);
         }
      }

   }
}
