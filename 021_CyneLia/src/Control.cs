/*
 * Receives duplex callbacks from a named-pipe connection service, sorts incoming bytes by client
 * type and passes them to a parse callback, decoding two ASCII CAN frame forms into sensor
 * address/value pairs along the way. Control.InitConnCallback creates the single ConnCallback,
 * builds the pipe channel and stores it in pipeProxy, which the keep-alive timer, Dispose and Moba
 * all send through. ConnCallback.Init must run inside a service operation, because it takes the
 * parse callback channel from OperationContext.Current and stores it in the static
 * Control.parseCallBack. CanbusTimers and the NMEA timers act as watchdogs that report silence
 * through delegates, and incoming long CAN frames reset them. DataReceived handles one call at a
 * time through the named CallbackMutex held in Control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.ServiceModel;
using System.Threading;

namespace CyneLia
{
    public class ConnCallback : IConnCallback, IDisposable
    {
        /// <summary>
        /// Set by Control.InitConnCallback after construction and null until then; the keep-alive,
        /// Dispose and Moba sends all use it.
        /// </summary>
        public IConnService pipeProxy=null;
        /// <summary>
        /// Every id passed to Init is appended, duplicates included, so Dispose can unsubscribe
        /// each one.
        /// </summary>
        private List<string> ids = new List<string>();

        /// <summary>
        /// Static, so one 5 s keep-alive timer serves all instances; only the first Init creates
        /// it.
        /// </summary>
        private static System.Timers.Timer aTimer = null;
        private eDataType type = eDataType.None;
        private static bool lockParseTaken = false;
        private string SensorsId = string.Empty;
        private string NmeaId = string.Empty;
        /// <summary>
        /// Static and replaced by each NMEA Init, so NMEA data is always processed with the id from
        /// the latest NMEA Init.
        /// </summary>
        private static ProcessNMEA processNmea = null;
        System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        public CanbusTimers canbusTimers = null;
        public NmeaTimers nmeaTimers = null;

        /// <summary>
        /// Records the id, starts the shared keep-alive once, captures the parse callback once,
        /// then sets up watchdogs that depend on the client type; it needs an active service
        /// operation, since OperationContext.Current is read.
        /// </summary>
        public void Init(string application, string IPaddress, int port, string id, eClientType clientType)
        {
            obmeno.Util.Logger.writeToLogFile("Init " + application + " " + IPaddress + " " + port.ToString() + " " + id);
            ids.Add(id);
            if (aTimer == null)
            {
                // Timers repeat by default, so RunEvent calls StayAlive every 5000 ms for the life
                // of the process.
                aTimer = new System.Timers.Timer(5000); // Hook up the Elapsed event for the timer. 
                aTimer.Elapsed += new System.Timers.ElapsedEventHandler(RunEvent);

                aTimer.Interval = 5000; // Set the Interval to 5 seconds (5000 milliseconds).
                aTimer.Enabled = true;
                aTimer.Start();
            }
            // Only the first Init captures the channel; later clients keep reporting to that first
            // callback.
            if (Control.parseCallBack == null)
                Control.parseCallBack = OperationContext.Current.GetCallbackChannel<IParseCallback>();
            if (clientType == eClientType.NMEA)
            {
                NmeaId = id;
                // NMEA clients get watchdogs for HDT and HRP, whose silence is reported through
                // Nmea_NoAnswer.
                nmeaTimers = new NmeaTimers();
                nmeaTimers.AddTimer(eNmea.HDT);
                nmeaTimers.AddTimer(eNmea.HRP);
                nmeaTimers.Nmea_NoAnswerDelegate += new Nmea_NoAnswer_delegate(Nmea_NoAnswer);

                obmeno.Util.Logger.writeToLogFile("*** nmeaTimers created");
                processNmea = new ProcessNMEA(id);
            }
            if (clientType == eClientType.CANBUS)
            {
                SensorsId = id;

                // Releasing the previous timers detaches and disposes them, so a repeated CANBUS
                // Init does not leave old timers firing; only address 20 is watched.
                if (canbusTimers != null)
                    canbusTimers.ReleaseTimers();
                canbusTimers = new CanbusTimers();
                canbusTimers.AddTimer(20);
                canbusTimers.Canbus_NoAnswerDelegate += new Canbus_NoAnswer_delegate(Canbus_NoAnswer);

                obmeno.Util.Logger.writeToLogFile("*** canbusTimers created");
            }
        }
        /// <summary>
        /// Trims the buffer to dataLen, maps the client type to a data type and routes by it:
        /// Receiver data goes to the NMEA processor, and everything else goes to the parse callback
        /// and then, by first byte, to a CAN decoder.
        /// </summary>
        public void DataReceived(string id, byte[] data, int dataLen, eClientType clientType)
        {
            bool haveLock = false;
            try
            {
                // haveLock stays false if WaitOne throws, so the finally releases the mutex only
                // when it was acquired; because the mutex is named, other processes opening
                // "ConnectionCallback" wait on the same lock.
                haveLock = Control.CallbackMutex.WaitOne();
                // Array.Copy throws when dataLen exceeds data.Length; the outer catch logs this
                // and the finally still releases the mutex.
                byte[] dataCut = new byte[dataLen];
                Array.Copy(data, dataCut, dataLen);

                // MODBUS, CANBUS and unknown types all become Sensors, so the last else branch
                // below runs only for MOBA data.
                switch (clientType)
                {
                    case eClientType.MOBA: type = eDataType.Moba; break;
                    case eClientType.NMEA: type = eDataType.Receiver; break;
                    case eClientType.MODBUS: type = eDataType.Sensors; break;
                    case eClientType.CANBUS: type = eDataType.Sensors; break;
                    default:
                        type = eDataType.Sensors;
                        break;
                }
                Control.Log(type.ToString() + "; Len: " + dataLen.ToString() );

                if (type == eDataType.Receiver)
                {
                    Control.Log("processNmea called ...");
                    Control.Log("Received: id= " + id + "; Data=\n'" + System.Text.Encoding.ASCII.GetString(dataCut) + "'");
                    // processNmea exists only after an NMEA Init has run.
                    processNmea.process(dataCut, dataLen);
                    Control.Log("processNmea returned");
                }
                else if (type == eDataType.Sensors)
                {
                    Control.Log("callBack.DataReceivedSensors called ...");
                    Control.Log("Received: id= " + id + "; Data=\n'" + BitConverter.ToString(dataCut) + "'");

                    // This inner catch keeps a failed forward or decode from skipping the
                    // "returned" log; the mutex is released either way.
                    try
                    {
                        Control.parseCallBack.DataReceivedSensors(id, dataCut, dataLen);

                        // BitConverter.ToString writes hex pairs joined by dashes, so "74" means
                        // the first byte is 't' (0x74) and "65" means it is 'e' (0x65); these pick
                        // the short and long frame decoders.
                        string resp = BitConverter.ToString(dataCut);
                        if (resp.StartsWith("74"))
                        {
                            Control.Log("GetCanbusMessages ...");
                            GetCanbusMessages(id, dataCut);
                        }
                        else if (resp.StartsWith("65"))
                        {
                            Control.Log("GetCanbusMessages ...");
                            GetCanbusMessagesLong(id, dataCut);
                        }
                    }
                    catch (Exception ex)
                    {
                        obmeno.Util.Logger.writeToLogFile("DataReceivedSensors failed! System message: " + ex.Message);
                    }
                    Control.Log("callBack.DataReceivedSensors returned");

                }
                else
                {
                    // MOBA data is forwarded and decoded exactly like sensor data; only the log
                    // texts differ.
                    Control.Log("Received: id= " + id + "; Data=\n'" + BitConverter.ToString(dataCut) + "'");
                    try
                    {
                        Control.parseCallBack.DataReceivedSensors(id, dataCut, dataLen);

                        string resp = BitConverter.ToString(dataCut);
                        if (resp.StartsWith("74"))
                        {
                            Control.Log("GetCanbusMessages ...");

                            GetCanbusMessages(id, dataCut);
                            Control.Log("GetCanbusMessages ... n");
                        }
                        else if (resp.StartsWith("65"))
                        {
                            Control.Log("GetCanbusMessages ...");

                            GetCanbusMessagesLong(id, dataCut);
                            Control.Log("GetCanbusMessages ... l");

                        }
                    }
                    catch (Exception ex)
                    {
                        obmeno.Util.Logger.writeToLogFile("DataReceivedMoba failed! System message: " + ex.Message);
                    }
                    Control.Log("callBack.DataReceivedMoba returned");

                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in DataReceived(): " + ex.Message);

            }
            finally
            {
                if (haveLock)
                {
                    Control.CallbackMutex.ReleaseMutex();
                }

            }      
        }
        /// <summary>
        /// Timer and error notifications from the service are accepted and ignored.
        /// </summary>
        public void TimeElapsed(string id)
        {
        }

        public void Error(string id, string message)
        {
        }

        public void Exception(string id, string message)
        {
            Control.parseCallBack.Exception(id, message);
        }
        /// <summary>
        /// Runs on a timer thread; any failure of StayAlive is swallowed so the keep-alive keeps
        /// firing.
        /// </summary>
        private void RunEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                pipeProxy.StayAlive();
            }
            catch
            { }
        }
        /// <summary>
        /// Unsubscribes every recorded id through the proxy; the timers are not stopped here.
        /// </summary>
        public void Dispose()
        {
            foreach (string id in ids)
            {
                pipeProxy.Unsubscribe(id);
            }
        }
        /// <summary>
        /// Decodes a short frame: err ends at the first 't', at least 20 bytes must follow it, and
        /// the text must start with "t12". The address is the char at err+3 minus 48, so 'D' (68)
        /// gives 20. The value comes from the 8 hex chars at 5..12.
        /// </summary>
        private void GetCanbusMessages(string id, byte[] dataCut)
        {
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            int err = 0;
            int len = dataCut.Length;
            if (dataCut[0] != 't')
            {
                while (dataCut[err] != 't' && err < len)
                {
                    err++;
                }
            }
            if (len - err < 20) return;
            string resp = enc.GetString(dataCut, 0, 21);
            if (!resp.StartsWith("t12")) return;
            int i = Convert.ToInt32( dataCut[err + 3]) - 48;
            string addr = string.Empty;
            addr = resp.Substring(5, 8);
            // The hex string lists the float's bytes lowest first: "0000803F" becomes 1.0 on a
            // little-endian host.
            double val = ByteStringToDouble(addr);
            if(i==20)
                Control.Log("(GetCanbusMessage):\r\n id: " + this.SensorsId + "\r\n address: " + i + "\r\n val: " + val);

            Control.parseCallBack.DataReceivedSensorCanbus(this.SensorsId, i, val);
        }
        /// <summary>
        /// Decodes a long frame starting "e0CFFE5". The hex pair at 7..8 minus 130 gives the
        /// address, so "96" (150) gives 20. The value is chars 12..13 followed by 10..11, read as a
        /// 16-bit hex number and divided by 100, so "D204" gives "04D2" = 1234, then 12.34.
        /// </summary>
        private void GetCanbusMessagesLong(string id, byte[] dataCut)
        {
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            uint val = 0;
            int err = 0;
            int len = dataCut.Length;
            if (dataCut[0] != 'e')
            {
                while (dataCut[err] != 'e' && err < len)
                {
                    err++;
                }
            }
            if (len - err < 20) return;
            // Reads 27 characters from index 0, so shorter buffers throw here and the exception is
            // logged by DataReceived.
            string resp = enc.GetString(dataCut, 0, 27);
            if (!resp.StartsWith("e0CFFE5")) return;
            
            char char1 = resp[7];
            char char2 = resp[8];
            string a0 = char1.ToString() + char2.ToString();
            
            int a = Convert.ToInt32(ParseHexString(a0));
            int addr = a-130;
            
            string addr_str = string.Empty;
            addr_str += resp.Substring(12, 2);
            addr_str += resp.Substring(10, 2);

            val = uint.Parse(addr_str, System.Globalization.NumberStyles.AllowHexSpecifier, cultInfo);
            double dval = val;

            dval /= 100;

            // Address 20 restarts the CANBUS watchdog on Control.connCallBack, the static
            // instance, not necessarily on this object.
            if(addr==20)
                Control.connCallBack.canbusTimers.ResetTimer(20);
            Control.Log("(CAN):\r\n id: " + this.SensorsId + "\r\n address: " + addr + "\r\n val: " + dval);
            Control.parseCallBack.DataReceivedSensorCanbus(this.SensorsId, addr, dval);
        }
        /// <summary>
        /// Removes any 'x' so "0x96" parses; unparsable text leaves num at 0, which then yields
        /// address -130.
        /// </summary>
        private static long ParseHexString(string hexNumber)
        {
            hexNumber = hexNumber.Replace("x", string.Empty);
            long num = 0L;
            long.TryParse(hexNumber, System.Globalization.NumberStyles.HexNumber, null, out num);

            return num;
        }
        /// <summary>
        /// Treats the hex text as the float's bit pattern directly: "3F800000" gives 1.0, because
        /// GetBytes and ToSingle use the same byte order.
        /// </summary>
        private double ByteStringToDoubleNoReverse(string b)
        {
            int a = int.Parse(b, System.Globalization.NumberStyles.AllowHexSpecifier, cultInfo);
            byte[] resultData = BitConverter.GetBytes(a);
            double res = BitConverter.ToSingle(resultData, 0);
            return res;
        }
        /// <summary>
        /// Reversing on little-endian hosts means the first hex pair is the lowest byte of the
        /// float.
        /// </summary>
        private double ByteStringToDouble(string b)
        {
            int a = int.Parse(b, System.Globalization.NumberStyles.AllowHexSpecifier, cultInfo);
            byte[] resultData = BitConverter.GetBytes(a);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(resultData);

            double res = BitConverter.ToSingle(resultData, 0);
            return res;
        }
        /// <summary>
        /// The Dictionary indexer adds the client type if it is absent. Only FakeRunning info is
        /// passed on to the parse callback.
        /// </summary>
        public void Info(string id, eInfoType infoType, eClientType clientType, string message)
        {
            // reset awaiting connect result
            Control.AwaitingConnectResult[clientType] = false;
            obmeno.Util.Logger.writeToLogFile("Info result received: " + infoType + "; Client: " + clientType + "; msg: " + message);

            if (infoType == eInfoType.FakeRunning)
                Control.parseCallBack.Info(id, infoType, clientType, message);
        }
        /// <summary>
        /// Reached from CanbusWaitTimeElasped, which already stops and restarts the timer around
        /// this call, so the timer is stopped and started twice per timeout.
        /// </summary>
        private void Canbus_NoAnswer(int address)
        {
            canbusTimers.StopTimer(address);
            obmeno.Util.Logger.writeToLogFile("(Canbus_NoAnswer) address: " + address);
            // SensorsId is the id from the latest CANBUS Init.
            Control.parseCallBack.SensorWaitTimeElapsed(SensorsId, address);
            canbusTimers.StartTimer(address);
        }
        /// <summary>
        /// Reports an NMEA message type that was silent for its wait time, using the id from the
        /// latest NMEA Init, and restarts its timer.
        /// </summary>
        private void Nmea_NoAnswer(eNmea nmea)
        {
            nmeaTimers.StopTimer(nmea);
            obmeno.Util.Logger.writeToLogFile("(Nmea_NoAnswer) msg: " + nmea.ToString());
            Control.parseCallBack.NmeaWaitTimeElapsed(NmeaId, nmea);
            nmeaTimers.StartTimer(nmea);
        }
        public void Exit()
        {
            // Ends the process with code 0 without running Dispose, so ids are not unsubscribed.
            System.Environment.Exit(0);
        }

    }

    /// <summary>
    /// Keeps one one-shot 3 s timer per address. When one elapses, the delegate gets that address
    /// and the timer restarts, so silence is reported about every 3 s until ResetTimer is called.
    /// </summary>
    public class CanbusTimers
    {
        Dictionary<int, System.Timers.Timer> canbusTimers = new Dictionary<int, System.Timers.Timer> ();
        Canbus_NoAnswer_delegate m_Canbus_NoAnswer_delegate = null;

        /// <summary>
        /// Init's += goes through get, combine and set, so several handlers can be chained on the
        /// one field.
        /// </summary>
        public Canbus_NoAnswer_delegate Canbus_NoAnswerDelegate
        {
            get { return m_Canbus_NoAnswer_delegate; }
            set
            {
                m_Canbus_NoAnswer_delegate = value;
            }
        }

        /// <summary>
        /// Dictionary.Add throws for an address that already has a timer. AutoReset false makes
        /// each run fire once, and Start turns the timer on despite Enabled = false.
        /// </summary>
        public void AddTimer(int address)
        {
            System.Timers.Timer aTimer = null;
            aTimer = new System.Timers.Timer(3000); // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(CanbusWaitTimeElasped);

            aTimer.Interval = 3000; // Set the Interval to 3 seconds (3000 milliseconds).
            aTimer.AutoReset = false;
            aTimer.Enabled = false;
            canbusTimers.Add(address, aTimer);
            aTimer.Start();
        }
        /// <summary>
        /// A missing address throws KeyNotFoundException. The key stays with a null value, so later
        /// Start, Stop or StartAll calls on it throw, while ResetTimer swallows the error.
        /// </summary>
        public void RemoveTimer(int address)
        {
            if (canbusTimers[address] != null)
            {
                // Removal works with a new delegate instance because delegates compare equal by
                // target and method.
                canbusTimers[address].Elapsed -= new System.Timers.ElapsedEventHandler(CanbusWaitTimeElasped);
                canbusTimers[address].Stop();
                canbusTimers[address].Close();
                canbusTimers[address].Dispose();
                canbusTimers[address] = null;
            }
        }
        public void StopTimer(int address)
        {
            canbusTimers[address].Stop();
        }
        public void StartTimer(int address)
        {
            canbusTimers[address].Start();
        }
        /// <summary>
        /// Stop then Start restarts the full 3 s countdown; errors from unknown or removed
        /// addresses are swallowed.
        /// </summary>
        public void ResetTimer(int address)
        {
            try
            {
                canbusTimers[address].Stop();
                canbusTimers[address].Start();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Finds the address by matching the sender against the stored timers and stops that timer
        /// during the delegate call.
        /// </summary>
        private void CanbusWaitTimeElasped(object source, System.Timers.ElapsedEventArgs e)
        {
            obmeno.Util.Logger.writeToLogFile("*** CanbusWaitTimeElasped");
            foreach (KeyValuePair<int, System.Timers.Timer> timer in canbusTimers)
            {
                if (timer.Value == (source as System.Timers.Timer))
                {
                    obmeno.Util.Logger.writeToLogFile("*** CanbusWaitTimeElasped: delegate calling for " + timer.Key);
                    // stop timer not to raise event many times
                    StopTimer(timer.Key);
                    if (m_Canbus_NoAnswer_delegate != null)
                        m_Canbus_NoAnswer_delegate(timer.Key);
                    // start timer again
                    StartTimer(timer.Key);
                    break;
                }
            }
        }
        public void ReleaseTimers()
        {
            // Copies the keys first because RemoveTimer assigns into the dictionary, and changing
            // it while enumerating Keys would throw.
            foreach (int address in new List<int>(canbusTimers.Keys))
            {
                RemoveTimer(address);
            }
        }
        /// <summary>
        /// Enumerating Keys directly is fine here because Start does not change the dictionary.
        /// </summary>
        public void StartAll()
        {
            foreach (int address in canbusTimers.Keys)
            {
                StartTimer(address);
            }
        }
        public void StopAll()
        {
            foreach (int address in canbusTimers.Keys)
            {
                StopTimer(address);
            }
        }
        /// <summary>
        /// Does the same as ReleaseTimers.
        /// </summary>
        public void Close()
        {
            foreach (int address in new List<int>(canbusTimers.Keys))
            {
                RemoveTimer(address);
            }
        }
    }
    /// <summary>
    /// Static state shared by the callback, the parse side and Moba.
    /// </summary>
    public static class Control
    {
        /// <summary>
        /// Set by the first ConnCallback.Init from the current operation's callback channel.
        /// </summary>
        public static IParseCallback parseCallBack;
        public static Moba Gmoba { get; set; }
        public static string User { get; set; }
        public static bool Logging { get; set; }
        public static bool Show { get; set; }

        /// <summary>
        /// IdsAdd throws on a duplicate data type, and Dictionary.Remove returns false rather than
        /// throwing when the key is missing.
        /// </summary>
        static Dictionary<eDataType, string> ids = new Dictionary<eDataType, string>();

        public static ConnCallback connCallBack = null;
        public static DuplexChannelFactory<IConnService> pipeFactoryConn = null;
        /// <summary>
        /// Named mutexes are system-wide, start unowned and must be released by the thread that
        /// took them.
        /// </summary>
        public static Mutex CallbackMutex = new Mutex(false, "ConnectionCallback");
        public static Mutex ParseMutex = new Mutex(false, "ParseService");
        public static IParseMonitorCallback parseMonitorCallback = null;

        // connection awaiting 
        public static Dictionary<eClientType, bool> AwaitingConnectResult = new Dictionary<eClientType, bool>(){{eClientType.CANBUS, false},
                                                                                                                {eClientType.MOBA, false},
                                                                                                                {eClientType.MODBUS, false},
                                                                                                                {eClientType.MONITOR, false},
                                                                                                                {eClientType.NMEA, false}};

        /// <summary>
        /// Must run before anything uses pipeProxy. The binding gives 20 s to send and receive and
        /// 5 min to close, and the channel is not opened here, so the first call on it opens it.
        /// </summary>
        public static void InitConnCallback()
        {
            connCallBack = new ConnCallback();
            pipeFactoryConn = new DuplexChannelFactory<IConnService>(connCallBack, new NetNamedPipeBinding() { CloseTimeout = new TimeSpan(0, 5, 0), ReceiveTimeout = new TimeSpan(0, 0, 0, 20), SendTimeout = new TimeSpan(0, 0, 0, 20) });

            connCallBack.pipeProxy = pipeFactoryConn.CreateChannel(new EndpointAddress("net.pipe://localhost/ObmenoConn/PipeVelmeVex"));
            obmeno.Util.Logger.writeToLogFile("connCallBack: Channel created");
        }
        public static void IdsAdd(eDataType dataType, string id)
        {
            ids.Add(dataType, id);
        }
        public static void IdsRemove(eDataType dataType)
        {
            try { ids.Remove(dataType); }
            catch { }
        }
        public static void IdsClear()
        {
            ids.Clear();
        }
        /// <summary>
        /// Only these messages depend on Logging; direct writeToLogFile calls always write.
        /// </summary>
        public static void Log(string msg)
        {
            if (Logging)
                obmeno.Util.Logger.writeToLogFile(msg);
        }
    }
    public class Moba
    {
        private ConnCallback m_callback;

        public string Id { get; set; }
        public byte[] Data { get; set; }
        public int Length { get; set; }

        /// <summary>
        /// Starts with an 8-byte buffer and Length 1 until a send replaces them.
        /// </summary>
        public Moba(string id, ConnCallback callback)
        {
            Id = id;
            Data = new byte[8];
            Length = 1;
            m_callback = callback;
        }
        /// <summary>
        /// Matches ElapsedEventHandler so it can be hooked to a timer; it stores the 20-byte frame
        /// in Data and Length and then sends it.
        /// </summary>
        public void SendAlive(Object source, System.Timers.ElapsedEventArgs e)
        {
            byte[] message = new byte[20];
            BuildAliveMessage(ref message);
            Data = message;
            Length = 20;
            Control.Log("Sending StayAlive to MOBA ");
            m_callback.pipeProxy.Send(Id, Data, Length);
        }
        public void SendError(int bit)
        {
            byte[] msg = GenMobaErrorString(bit);
            obmeno.Util.Logger.writeToLogFile("Sending Error to MOBA: " + BitConverter.ToString(msg));
            m_callback.pipeProxy.Send(Id, msg, msg.Length);
        }

        /// <summary>
        /// The array needs at least 20 elements; it is filled in place with ASCII text ending in a
        /// carriage return (0x0d).
        /// </summary>
        public void BuildAliveMessage(ref byte[] message)
        {
            message[0] = Convert.ToByte('t');
            message[1] = Convert.ToByte('2');
            message[2] = Convert.ToByte('D');
            message[3] = Convert.ToByte('0');
            message[4] = Convert.ToByte('7');
            message[5] = Convert.ToByte('0');
            message[6] = Convert.ToByte('6');
            message[7] = Convert.ToByte('0');
            message[8] = Convert.ToByte('0');
            message[9] = Convert.ToByte('0');
            message[10] = Convert.ToByte('0');
            message[11] = Convert.ToByte('0');
            message[12] = Convert.ToByte('0');
            message[13] = Convert.ToByte('0');
            message[14] = Convert.ToByte('0');
            message[15] = Convert.ToByte('0');
            message[16] = Convert.ToByte('0');
            message[17] = Convert.ToByte('0');
            message[18] = Convert.ToByte('2');
            message[19] = Convert.ToByte(0x0d);
            
        }

        /// <summary>
        /// Chars 9..10 hold hex 1&lt;&lt;(bit-1) for the handled bits, so bit 7 gives 0x40 and the
        /// chars '4','0'; any other bit, 2 included, falls back to "01".
        /// </summary>
        public byte[] GenMobaErrorString(int bit)
        {
            byte[] data = new byte[12];
            data[0] = Convert.ToByte('t');
            data[1] = Convert.ToByte('2');
            data[2] = Convert.ToByte('D');
            data[3] = Convert.ToByte('0');
            data[4] = Convert.ToByte('3');
            data[5] = Convert.ToByte('0');
            data[6] = Convert.ToByte('5');
            data[7] = Convert.ToByte('0');
            data[8] = Convert.ToByte('0');
            switch(bit)
            {
                case 1: 
                    data[9] = Convert.ToByte('0');
                    data[10] = Convert.ToByte('1');
                    break;
                case 3:
                    data[9] = Convert.ToByte('0');
                    data[10] = Convert.ToByte('4');
                    break;
                case 4:
                    data[9] = Convert.ToByte('0');
                    data[10] = Convert.ToByte('8');
                    break;
                case 7:
                    data[9] = Convert.ToByte('4');
                    data[10] = Convert.ToByte('0');
                    break;
                default:
                    data[9] = Convert.ToByte('0');
                    data[10] = Convert.ToByte('1');
                    break;
            }
            data[11] = Convert.ToByte(0x0d);
            return data;

        }

        public double Angle(byte[] data, int datalen)
        {
            return 0;
        }
    } 
    /// <summary>
    /// A plain container of settable properties with no logic here.
    /// </summary>
    public class GPGGA_Data
    {
        public DateTime Dt { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public e_GPPPM_POSITION_TYPE PositionType { get; set; }
        public int SatelliteCount { get; set; }
        public double HDOP { get; set; }
        public double correctionAge { get; set; }
        public double Altitude { get; set; }
        public double GeoidalSeparation { get; set; }
        public string BaseStationId { get; set; }

        public GPGGA_Data() { }
    }
}
