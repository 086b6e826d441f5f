/*
 * Sets up and tears down the external broker process and its connection. The constructor copies
 * the site, craft, machine and attachment paths and the endpoint settings into Control, where
 * BrokerCallback reads them during the handshake, so it must run before Start. Start kills
 * leftover processes, launches the broker, builds the channel, registers the keep-alive timer and
 * subscribes. Stop asks the broker to exit and kills processes by name only if that call throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using zendeNia.Global;
using obmeno.Util;

namespace TelvaLix
{
    public class ProcessControl
    {
        private GalvoNix.CL_Gewerk cl_craft;
        string DataRootDir = @"C:\obmeno-pilot-data\current";
        string BrokerServiceStarten = Path.Combine(Application.StartupPath, "OBMENO-Broker.exe");
        string ConnectionFakeServiceStarten = Path.Combine(Application.StartupPath, "OBMENO-ConnectionFake.exe");

        /// <summary>
        /// Static, so every instance and BrokerCallback share it; BrokerCallback invokes it, if
        /// set, when the helper reports that it is running.
        /// </summary>
        private static ConnectioFakeReady_delegate m_connectioFakeReady_delegate;
        public static ConnectioFakeReady_delegate ConnectioFakeReadyDelegate 
        {
            get {
                return m_connectioFakeReady_delegate;
            }
            set { 
                m_connectioFakeReady_delegate = value;
            }
        }

        bool initialized = false;

        string localization = string.Empty;
        string dxf = string.Empty;
        string dgm1 = string.Empty;
        string dgm2 = string.Empty;
        GalvoNix.CL_Machine cl_machine = null;
        GalvoNix.CL_Shield cl_shield = null;
        GalvoNix.CL_Baustelle cl_site = null;
        string IpConnectionFake = "127.0.0.1";
        int portNmeaFake = 2051;
        int portSensorsFake = 2052;
        eClientType clientTypeSensors = eClientType.CANBUS;

        public ProcessControl(GalvoNix.CL_Machine machine, GalvoNix.CL_Shield extension, GalvoNix.CL_Baustelle site, GalvoNix.CL_Gewerk craft, string ipNmea, int portNmea, string ipSensors, int portSensors, string ipMoba, int portMoba)
        {
            cl_machine = machine;
            cl_shield = extension;
            cl_site = site;
            cl_craft = craft;
            // The parts are joined with Path.Combine, so a rooted second part replaces the first.
            localization = Path.Combine(site.Path,site.Lokalisierung);
            dxf = Path.Combine(craft.DXF_Path,craft.Dxf);
            dgm1 = Path.Combine(craft.DGM1_Path, craft.Dgm1);
            dgm2 = Path.Combine(craft.DGM2_Path,craft.Dgm2);
            
            
            Control.IpNmea = ipNmea;
            Control.IpSensors = ipSensors;
            Control.IpMoba = ipMoba;
            Control.PortMoba = portMoba;
            Control.PortNmea = portNmea;
            Control.PortSensors = portSensors;            
            
            initialized = true;
            
            Control.maschinePath = cl_machine.Path;
            Control.extensionPath = cl_shield.Path;
            Control.localization = localization;
            Control.dxf = dxf;
            Control.dgm1 = dgm1;
            Control.dgm2 = dgm2;

            string log = Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.ServicesLog);
            // Only on or true, in any letter case, turns logging on; any other value turns it off.
            if (log.ToLower() == "on" || log.ToLower() == "true") Control.Logging = true; else Control.Logging = false;

            // User is reset here and filled in again by BrokerServiceStart.
            Control.User = string.Empty;
            Control.Show = false;
        }

        /// <summary>
        /// The order matters. The broker process must exist before the channel is created, and Init
        /// and Subscribe use the proxy that InitBrokerCallback has just stored in Control; the
        /// sleeps space these steps out. Only a failed broker start returns false with msg set.
        /// Exceptions from the channel calls are not caught here.
        /// </summary>
        public bool Start(out string msg)
        {
            msg = string.Empty;
            if (!BrokerServiceStart(out msg)) return false;
            Thread.Sleep(500);
            Control.InitBrokerCallback();
            Thread.Sleep(3000);
            // Init also starts the shared keep-alive timer on its first use.
            Control.brokerCallBack.Init("Navi_169.254.1.200_10001");
            Control.brokerCallBack.pipeProxy.Subscribe("Navi");
            Thread.Sleep(50);
            Control.brokerCallBack.pipeProxy.Logging(Control.Logging);

            return true;
        }

        /// <summary>
        /// If Control.brokerCallBack is still null, reading its proxy throws, and the catch falls
        /// through to killing the processes by name, just as it does when Exit fails.
        /// </summary>
        public void Stop()
        {
            obmeno.Util.Logger.writeToLogFile("Stopping Broker ...");
            try
            {
                if (Control.brokerCallBack.pipeProxy != null)
                {
                    Control.brokerCallBack.pipeProxy.Exit();
                }
            }
            catch (Exception)
            {
                StopAllProcesses();
            }
        }

        /// <summary>
        /// Kills each running process under the four names, logging failures and pausing 200 ms
        /// after every attempt; it does not wait for the processes to exit.
        /// </summary>
        void StopAllProcesses()
        {
            HashSet<string> services = new HashSet<string>();
            services.Add("OBMENO-Broker");
            services.Add("OBMENO-Parse");
            services.Add("OBMENO-Connection");
            services.Add("OBMENO-ConnectionFake");

            foreach(string service in services)
            {
                Process[] procsByName = Process.GetProcessesByName(service);


                int ZaehlerInstances = procsByName.Length;
                if (ZaehlerInstances > 0)
                {
                    foreach (Process proc in procsByName)
                    {
                        try
                        {
                            proc.Kill();
                        }
                        catch (Exception ex)
                        {
                            Logger.writeToLogFile("could not kill " + service + " process; System message: \n"+ex.Message);
                        }
                        Thread.Sleep(200);
                    }
                }
            }

        }

        /// <summary>
        /// Clears every related process first. It then kills any broker instance still listed and
        /// starts the executable with log, user, a fixed -s false and accuracy arguments, each
        /// value quoted. The counter is lowered for every listed instance whether or not its kill
        /// succeeded, so the start is then attempted. Returns false with msg set only when the
        /// executable is missing or Process.Start throws.
        /// </summary>
        private bool BrokerServiceStart(out string msg)
        {
            msg = string.Empty;

            ProcessStartInfo brsprocinfo = new ProcessStartInfo();

            // Overwrites, at each call, the path the field was initialised with.
            BrokerServiceStarten = @"C:\Program Files (x86)\OBMENO\OBMENO-Navi\OBMENO-Broker.exe";

            // Control.User is set here, so BrokerCallback sees the configured user only after this
            // method has run.
            Control.User = Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.ServicesUser);
            if (Control.User == "dev") BrokerServiceStarten = @"C:\Users\DevUser\OBMENO-Broker\OBMENO-Broker\bin\Debug\OBMENO-Broker.exe";
            StopAllProcesses();
            if (File.Exists(BrokerServiceStarten))
            {
                
                Process[] procsByName = Process.GetProcessesByName("OBMENO-Broker");

                
                int ZaehlerInstances = procsByName.Length;
                if (ZaehlerInstances > 0)
                {   
                    foreach (Process proc in procsByName)
                    {
                         try
                        {
                            proc.Kill();
                        }
                         catch (Exception ex)
                         {
                        Logger.writeToLogFile("could not kill Broker process; System message: \n" + ex.Message);
                         }
                        ZaehlerInstances--;
                        Thread.Sleep(200);
                    }
                }

                if (ZaehlerInstances == 0)
                {
                    brsprocinfo.FileName = BrokerServiceStarten;
                    brsprocinfo.Arguments = "-l " +
                        Control.QuoteArgument(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.ServicesLog)) +
                        " -u " + Control.QuoteArgument(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.ServicesUser)) +
                        " -s false" + 
                        " -a " + Control.QuoteArgument(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(zendeNia.eMisc.AccuracyLimit));
                    obmeno.Util.Logger.writeToLogFile("File: " + brsprocinfo.FileName + "; Args: " + brsprocinfo.Arguments);
                    try
                    {
                        // Disposing only releases the Process handle; the broker keeps running.
                        using (Process proc = Process.Start(brsprocinfo))
                        {
                            obmeno.Util.Logger.writeToLogFile("Start of BrokerService ... " + proc.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = "Start of BrokerService fehlgeschlagen:\r\n " + ex.Message;
                        obmeno.Util.Logger.writeToLogFile("Start of BrokerService fehlgeschlagen:\r\n"+ ex.Message);
                        return false;
                    }
                    Thread.Sleep(1000);
                }
                else
                {
                    obmeno.Util.Logger.writeToLogFile("Start of BrokerService fehlgeschlagen:\r\ncould not stop already running process");

                }
            }
            else
            {
                msg = "BrokerService " + BrokerServiceStarten + "nicht gefunden!";
                obmeno.Util.Logger.writeToLogFile("BrokerService nicht gefunden!");
                return false;
            }
            return true;
        }
    }   // class ProcessControl
}
