/*
 * Owns one TCP session to the compactor controller and turns its byte stream into text lines for
 * Parse. Connect checks reachability with TestConnection, opens an AsyncTcpClient and waits
 * briefly. On success it chooses a timestamped CAN log file, reads the Log flag from the settings
 * file and registers TcpReadCallback. Each received chunk is decoded as UTF-8 under a named mutex,
 * split into lines with the unfinished tail carried over, and passed to Parse.CheckData. When the
 * parser asks for a position, GetPos forwards the request through ConnectionGetPos, which AVA
 * points at its OnGetPostion.
 */
using obmeno.Util;
using OBMENO_VerdichtungsProtokoll;
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

namespace SELNOZO
{
    public class Connection
    {
        /// <summary>
        /// Set by AVA after a successful connect; until then GetPos answers position requests with
        /// a default sPosInfo.
        /// </summary>
        public ConnectionGetPostionDelegate ConnectionGetPos { get; set; }

        public AsyncTcpClient TcpClient     // property
        {
            get { return m_tcpClient; }   // get method
            set { m_tcpClient = value; }  // set method
        }

        string IPaddress;
        int IPport;
        private AsyncTcpClient m_tcpClient = null;
        private Parse parser = new Parse();
        private byte[] m_blockBuffer = null;
        // Carries an incomplete UTF-8 sequence and an unterminated line over to the next read.
        private Decoder m_decoder = Encoding.UTF8.GetDecoder();
        /// <summary>
        /// Holds the text after the last line break of the previous chunk, plus any held-back
        /// carriage return, and is prepended to the next chunk.
        /// </summary>
        private string m_pendingLine = string.Empty;
        private bool log = true;
        /// <summary>
        /// A named Mutex is visible system-wide, so parsing is serialized across all Connection
        /// instances and any process that opens the same name.
        /// </summary>
        public static System.Threading.Mutex ConnectionMutex = new System.Threading.Mutex(false, "AvaConnection");
        private TimerCallback m_timerDelegate;
        private Timer tmr_ReadMaxWait;
        XDocument docRead;

        public Connection(string address, int port)
        {
            this.IPaddress = address;
            this.IPport = port;

            parser.ParseGetPos += GetPos;

        }

        private sPosInfo GetPos(double k1, double k2, double gtri, double gtrj, double rotation)
        {
            if (ConnectionGetPos != null)
                return ConnectionGetPos(k1, k2, gtri, gtrj, rotation);
            sPosInfo empty = new sPosInfo();
            return empty;
        }

        /// <summary>
        /// Builds a log-file timestamp from local time. The parts are not zero-padded, so month 3
        /// appears as 3 rather than 03; the milliseconds keep files created within the same second
        /// apart.
        /// </summary>
        public static string getDate()
        {
            DateTime dateTime = DateTime.Now;
            string filename = dateTime.Year.ToString() + "-" + dateTime.Month.ToString() + "-" + dateTime.Day.ToString() + "-" + dateTime.Hour.ToString() + "-" + dateTime.Minute.ToString() + "-" + dateTime.Second.ToString() + "-" + dateTime.Millisecond.ToString();
            return filename;
        }

        /// <summary>
        /// Blocks the calling thread until the server closes or an error occurs, and returns true
        /// whatever happened, with exceptions only logged.
        /// </summary>
        public bool ConnectFake()
        {
            try
            {
                Logger.writeToLogFile("OBMENO-AVA: connecting to FAKE Server...");
                TcpClient client = new TcpClient();
                client.Connect("127.0.0.1", 10003);

                if (client.Connected)
                {
                    Control.pathAVALog = "OBMENO-AVA/log_canbus/";
                    Control.pathOBMENO = "c:/obmeno-pilot-data";

                    string newPath = System.IO.Path.Combine(Control.pathOBMENO, Control.pathAVALog);

                    DirectoryInfo di = Directory.CreateDirectory(newPath);

                    string avalogfile = newPath + "log-canbus_ava_" + getDate() + ".txt";

                    if (File.Exists(avalogfile) == false)
                    {
                        Control.logFile = avalogfile;
                    }

                    // A missing settings file or Log element throws here and ends ConnectFake
                    // through the catch.
                    docRead = XDocument.Load(Control.pathOBMENO+"/OBMENO-AVA/userConfig.xml");

                    bool bool_useLog = Boolean.Parse(docRead.Descendants("Log").ElementAt(0).Value);
                    Control.logCAN = bool_useLog;

                }

                while (client.Connected)
                {
                    Logger.writeToLogFile("OBMENO-AVA: stream reading...");
                    using (NetworkStream stream = client.GetStream()) // Create a new stream
                    {
                        int i;

                        byte[] bytes = new Byte[10000000];
                        while ((i = stream.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            Logger.writeToLogFile("OBMENO-AVA: Length FAKE Stream: " + i.ToString());

                            byte[] info = new byte[i];

                            // Each chunk is decoded and split on its own here; no decoder state or
                            // partial line carries over to the next read.
                            string data = Encoding.UTF8.GetString(bytes, 0, i); // Read the Byte Array in UTF-8 and parse it to a string
                            string[] words;

                            words = data.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                            parser.CheckData(words);
                        }
                    }

                }

            }
            catch (Exception e)
            {
                Logger.writeToLogFile(e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the socket is up within the wait and the settings file could be
        /// read; msg carries the reachability result.
        /// </summary>
        public bool Connect(out string msg, string id)
        {
            bool res = false;
            msg = string.Empty;
          

            //Test if machine is reachable via Ping

           
            if (!TestConnection.TestTcpConnection(IPaddress, IPport, 2000, out msg))
            {
                msg = "Ping failed!\n" + msg;
                return false;
            }
            

            msg = "Ping ok";

            //Try to connect to the controller via TCP/IP
            AsyncTcpClient clt = new AsyncTcpClient(System.Net.IPAddress.Parse(IPaddress), IPport, id);
            // Stored before connecting so StopConnection and the error path in TcpReadCallback can
            // reach the client.
            TcpClient = clt;

            try
            {
                clt.Connect();
                // Because connecting is asynchronous, this fixed 500 ms wait decides the outcome:
                // a handshake that takes longer is reported as not connected.
                System.Threading.Thread.Sleep(500);
                if (clt.Connected == true)
                {


                    Control.pathAVALog = "OBMENO-AVA/log_canbus/";
                    Control.pathOBMENO = "c:/obmeno-pilot-data";

                    string newPath = System.IO.Path.Combine(Control.pathOBMENO, Control.pathAVALog);

                    DirectoryInfo di = Directory.CreateDirectory(newPath);

                    string avalogfile = newPath + "log-canbus_ava_" + getDate() + ".txt";

                    if (File.Exists(avalogfile) == false)
                    {
                        Control.logFile = avalogfile;
                    }

                    // If the settings file is missing or lacks Log, the exception skips the
                    // handler registration below and res stays false even though the socket is
                    // open.
                    docRead = XDocument.Parse(File.ReadAllText(Control.pathOBMENO + "/OBMENO-AVA/userConfig.xml"));

                    bool bool_useLog = Boolean.Parse(docRead.Descendants("Log").ElementAt(0).Value);
                    Control.logCAN = bool_useLog;

                    Logger.writeToLogFile("OBMENO-AVA: Connected To AVA");
                    m_timerDelegate = new TimerCallback(ResponseTimeElapsed);
                    clt.ResultProcessDelegate += (TcpReadCallback);
                    res = true;
                }
                else {

                    Logger.writeToLogFile("OBMENO-AVA: Connect to " + IPaddress + ":" + IPport + " failed:\r\nNot connected");
                    Logger.writeToLogFile(msg);
                
                }

               
            }
            catch (Exception ex)
            {
           
                Logger.writeToLogFile("OBMENO-AVA: Connect to " + IPaddress + ":" + IPport + " failed:\r\n" + ex.Message);
          
            }

            Logger.writeToLogFile("OBMENO-AVA: Connect to " + IPaddress + ":" + IPport + " ok");
            return res;
        }

        private void ResponseTimeElapsed(object o)
        {
            Logger.writeToLogFile("OBMENO - AVA: --- Response time elapsed");
        }

        /// <summary>
        /// AsyncTcpClient calls this for each received chunk on an I/O thread. Example: the chunk
        /// "X=1\nY=" gives words [X=1, Y=] and leaves Y= pending; the next chunk "2\n" then forms
        /// "Y=2\n", which gives [Y=2, ""] and leaves nothing pending.
        /// </summary>
        public bool TcpReadCallback(byte[] data, int nrBytesRead)
        {
            bool mutexEnter = false;

            try
            {               
                mutexEnter = ConnectionMutex.WaitOne(); // Safety

                // The decoder holds back a trailing incomplete UTF-8 sequence, so a character
                // split across two chunks comes out whole on the second call.
                char[] chars = new char[m_decoder.GetCharCount(data, 0, nrBytesRead)];
                int nrChars = m_decoder.GetChars(data, 0, nrBytesRead, chars, 0);
                string datastr = m_pendingLine + new string(chars, 0, nrChars);

                // A trailing "\r" may be the first half of a "\r\n" split across reads.
                bool endsWithCR = datastr.EndsWith("\r");
                // If the carriage return were kept, a carriage return at the end of one chunk and
                // a line feed at the start of the next would count as two separators and yield an
                // extra empty line.
                if (endsWithCR)
                    datastr = datastr.Substring(0, datastr.Length - 1);

                string[] words;

                // Separator order and empty-entry handling match ConnectFake. The text after the
                // last separator is kept until the rest of its line arrives.
                words = datastr.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                // The last entry is empty when the chunk ended with a line break, so nothing is
                // carried over in that case.
                m_pendingLine = words[words.Length - 1] + (endsWithCR ? "\r" : "");
                parser.CheckData(words);
            }
            catch (Exception ex)
            {
                // Any failure unregisters this handler and closes the socket, so no further data
                // is parsed; the read loop's next BeginRead then fails and is logged.
                Logger.writeToLogFile("Check Parse Error. Error caused parse handling.");
                m_tcpClient.ResultProcessDelegate -= TcpReadCallback;
                m_tcpClient.Close();
                string him = ex.Message;
                if ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message)))
                    him = him + "\n" + ex.InnerException.Message;
                Logger.writeToLogFile("OBMENO-AVA: *** Exception ***\n" + him);

            }
            finally
            {

                if (mutexEnter == true)
                  ConnectionMutex.ReleaseMutex();
            }

            
            return true;
        }


        /// <summary>
        /// m_tcpClient is set only once Connect has passed the reachability test; AVA calls this
        /// only when its connected flag is true.
        /// </summary>
        public void StopConnection()
        {
            m_tcpClient.Close();
            Logger.writeToLogFile("OBMENO-AVA: connection OBMENO AVA Tcp Stream stopped! RECEIVERBOX PROBLEM?");
        }

    }

}
