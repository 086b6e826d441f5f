/*
 * Drives one compaction-protocol session on top of the shared static Control. Init reads the user
 * settings file, creating it first if absent, and builds the protocol object. Start stores the
 * lane dimensions, opens a Connection to either the settings endpoint or the one passed in, and
 * hooks OnGetPostion into it; StopProtokoll closes that connection. Init must run before Start,
 * because the UseThisIP flag and Control.IP/Port that Start reads are filled in by loadWriteXML.
 * Position requests raised while controller data is parsed travel from Connection through
 * OnGetPostion to whoever subscribes to GetPostion.
 */
using OBMENO_VerdichtungsProtokoll;
using obmeno.Util;
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Reflection;


namespace SELNOZO
{
    public class AVA : Interfaces
    {
       
         //------------------------------------ 

        bool fakeVerdichter = false;
        //Neue Variablen
        private Connection connection = null;
        private Daten vp_daten = new Daten();
        private Protokoll vp_protocol = null;
        private string LaenderCode = "de-DE";
        private bool ShowImmediately = true;
        private bool WithToolTips = false;
        private VectorDraw.Professional.vdObjects.vdDocument Document = null;
        private string machineName = string.Empty;
        private string compactorName = string.Empty;
        //-------------

        double DH = 0;
        double DX = 0;
        sPosInfo Pos = new sPosInfo()
        {
            wgs84 = new sWGS84()
            {
                Latitude = 0,
                Longitude = 0,
                Altitude = 0
            }
        };

        /// <summary>
        /// Set only by the real-connect branch of Start; StopProtokoll closes the connection only
        /// when it is true, so after a fake or failed start nothing is closed.
        /// </summary>
        bool connected;


        public event GetPostionEventHandler GetPostion;

        /// <summary>
        /// Filled from the UseThisIP element by loadWriteXML; when true, Start ignores the ip and
        /// port it is given and uses Control.IP and Control.Port instead.
        /// </summary>
        bool useIPUserConfig = false;

        XDocument docRead;

        /// <summary>
        /// Creates the settings folder, which is a no-op when it exists, and writes a default file
        /// only when none is there, so user edits survive. It then reads UseThisIP, IP and Port. A
        /// missing element or unparsable flag throws inside the try and is only logged; assignments
        /// made before the failing step stay in place, so a missing IP element leaves
        /// useIPUserConfig updated but Control.IP unchanged.
        /// </summary>
        private void loadWriteXML(XDocument docRead)
        {
            // The trailing slash matters: the file path below is built by plain concatenation, so
            // newPath must already end in a separator.
            string newPath = System.IO.Path.Combine("c:/obmeno-pilot-data", "OBMENO-AVA/");

            DirectoryInfo di = Directory.CreateDirectory(newPath);
            
            if (File.Exists(newPath+"userConfig.xml") == false)
            {
                XDocument doc = new XDocument(
                            new XElement("TCPSettings",
                            new XElement("UseThisIP",false),
                            new XElement("IP","169.254.1.200"),
                            new XElement("Port","10003"),
                            new XElement("Log", false)
                                ));
                
   
                doc.Save(newPath+"userConfig.xml");
            }


            try
            {
                docRead = XDocument.Parse(File.ReadAllText(newPath+"userConfig.xml"));

                // Boolean.Parse accepts True or False in any letter case, which matches how
                // XElement writes the default false; any other text throws FormatException.
                bool bool_useIP = Boolean.Parse(docRead.Descendants("UseThisIP").ElementAt(0).Value);
                useIPUserConfig = bool_useIP;

                    // Port is kept as text and converted with Int32.Parse only in Start.
                    Control.IP = docRead.Descendants("IP").ElementAt(0).Value;
                    Control.Port = docRead.Descendants("Port").ElementAt(0).Value;
            }
            catch(Exception ex)
            {
                Logger.writeToLogFile("OBMENO-AVA: ERR: " + ex.ToString());
            }

           

        }

        /// <summary>
        /// Calling this again rereads the settings file and replaces the protocol object on
        /// Control.
        /// </summary>
        public void Init(string baustelle, string gewerk, VectorDraw.Professional.vdObjects.vdDocument doc, aldenor.Language.eAldenorLanguage lang)
        {
            loadWriteXML(docRead);

            //Initialisierung Auslesen aus XML File etc...
            Control.ShowImmediately = true;
            Control.WithToolTips = false;
            Control.LaenderCode = "de-De";

            Control.VpDaten = new Daten();
            string him = String.Empty;

            Control.Baustelle = baustelle;
            Control.Gewerk = gewerk;
            Control.Document = doc;
            Control.lang = lang;


            Control.VpProtocol = new Protokoll(Control.Baustelle, Control.Gewerk, Control.Document, Control.ShowImmediately, Control.WithToolTips, Control.LaenderCode);

        }

        public void Change(double width, double laenge, double schuettlage, string compactor)
        {
            Logger.writeToLogFile("OBMENO-AVA: CHANGE FUNCTION CALLED, Breite: "+width.ToString());

            Control.breite = width;
            Control.laenge = laenge;
            Control.schuettlage = schuettlage;
            compactorName = compactor;

        }

        /// <summary>
        /// Connection invokes this when the parser needs a position, and the arguments are passed
        /// unchanged to GetPostion. With no subscriber the zeroed position is returned; with
        /// several, the value from the last one invoked is kept, as for any multicast delegate.
        /// </summary>
        public sPosInfo OnGetPostion(double k1, double k2, double gtri, double gtrj, double rotation)
        {

            sPosInfo returnedPos = new sPosInfo()
            {
                wgs84 = new sWGS84()
                {
                    Latitude = 0,
                    Longitude = 0,
                    Altitude = 0
                }
            };

            if (GetPostion != null)
            {
                //Event can be null if there is no subscriber
                //Call the subscribers        
                returnedPos = GetPostion(k1, k2, gtri, gtrj, rotation);
            }

            Logger.writeToLogFile("OBMENO-AVA: wgs84: Lat=  " + returnedPos.wgs84.Latitude.ToString() + "; Lon= " + returnedPos.wgs84.Longitude.ToString());

            return returnedPos;
        }

        /// <summary>
        /// Takes the same path as a controller request, so subscribers run and the coordinates are
        /// logged, but the result is discarded.
        /// </summary>
        public void ProvokeGetPostion(double k1, double k2, double gtri, double gtrj, double rotation)
        {
            sPosInfo returnedPos = OnGetPostion(k1, k2, gtri, gtrj, rotation);
        }

        public void Start(string machine, string ip, int port, double width, double laenge, double schuettlage, string compactor)
        {
            Logger.writeToLogFile("OBMENO-AVA: Start, Version AVA.dll: " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
            Logger.writeToLogFile("OBMENO-AVA: breite SLA: " + width.ToString());
 
            // A width of 0 makes both breite and laenge fall back to 0.2, so Start(..., 0, 3.0,
            // ...) stores laenge 0.2, not 3.0.
            if (width == 0)
            {
                Control.breite = 0.2;
                Control.laenge = 0.2;
            }
            else
            {
                Control.breite = width;
                Control.laenge = laenge;
            }
            Control.schuettlage = schuettlage;
            Control.machineName = machine;
            compactorName = compactor;

            try
            {

                // With the settings endpoint, a non-numeric Port makes Int32.Parse throw; the
                // catch below logs it and no connection is made.
                if (useIPUserConfig) 
                {
                    Control.Connection = new Connection(Control.IP, Int32.Parse(Control.Port));
                   Logger.writeToLogFile("OBMENO-AVA: CONNECTION FROM XML!!!");
                   Logger.writeToLogFile("OBMENO-AVA: Connecting to: "+Control.IP + ":" + Control.Port);
                }
                else
                {
                    Logger.writeToLogFile("OBMENO-AVA: CONNECTION FROM NAVI TO THE COMPACTER!!!");
                    Control.Connection = new Connection(ip, port);
                    Logger.writeToLogFile("OBMENO-AVA: Connecting to: " + Control.IP + ":" + Control.Port);
                }


                // This branch subscribes to position requests without calling Connect, so
                // connected keeps its previous value.
                if (fakeVerdichter == true)
                {
                    Logger.writeToLogFile("OBMENO-AVA: fakeVerdichter");

                    string him = String.Empty;
                    Control.ShowImmediately = true;
                    Control.WithToolTips = false;
                    Control.LaenderCode = "de-De";

                    Control.VpDaten = new Daten();

                    Control.Connection.ConnectionGetPos += OnGetPostion;
                }
                else
                {
                    string him = String.Empty;
                    Control.ShowImmediately = true;
                    Control.WithToolTips = false;
                    Control.LaenderCode = "de-De";

                    Control.VpDaten = new Daten();


                    connected = Control.Connection.Connect(out him, "ava");

                    if (connected == true)
                    {
                        // Each Start creates a new Connection, so this subscription does not pile
                        // up on one instance.
                        Control.Connection.ConnectionGetPos += OnGetPostion;
                        Logger.writeToLogFile("OBMENO-AVA: Connect called; msg = " + him);
                    }
                    else
                    {
                        Logger.writeToLogFile("OBMENO-AVA: NOT CONNECTED TO THE COMPACTER!");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("OBMENO-AVA: ERR: " + ex.ToString());
            }
        }

        /// <summary>
        /// Relies on connected from the last Start; called before any Start, it only logs.
        /// </summary>
        public void StopProtokoll()
        {
            if (connected == true)
            {
                Control.Connection.StopConnection();
                Logger.writeToLogFile("OBMENO-AVA: Stop connection called");
            }
            else
            {
                Logger.writeToLogFile("OBMENO-AVA: NOT CONNECTED AT FIRST PLACE! Check the IP and Port!");
            }
        }

       
        /// <summary>
        /// Control.VpProtocol is created only by Init, so calling this before Init throws
        /// NullReferenceException.
        /// </summary>
        public void Visualize(bool show)
        {
            Control.VpProtocol.Visualisierung = show;
        }
    }
}
