/*
 * Decodes text lines carrying CAN frames into one rated compaction record per run and passes it on
 * for protocol output. CheckData feeds each line to ProcessMessages, which uses getCanMessage to
 * pick out the frame whose identifier matches each configured ID. It then decodes hex-character
 * payloads with the get helpers into fields that persist across calls: geometry, serial number,
 * frequency, load and direction. While frequency and load stay above their thresholds, a shared
 * Control.Evaluation keeps peak values. When they drop, SendToVdp checks the licence, obtains a
 * position and records the point, and the run state is reset.
 */
#define GSTR_GSTI
using aldenor.GEO;
using System;
using System.Linq;
using System.Text;
using System.Linq;
using System.IO;

namespace SELNOZO
{
    public class Parse
    {
        /// <summary>
        /// SendToVdp calls this with K1, K2, two offset values and rotation to get an sPosInfo;
        /// when it is null, a fixed local position is used instead.
        /// </summary>
        public ParseGetPostionDelegate ParseGetPos { get; set; }

        public struct sWGS84
        {
            public double Latitude;
            public double Longitude;
            public double Altitude;
        }

        long condocVersionN = 0;
        string condocVersionStr = "";

        /// <summary>
        /// Each ID is compared with the decimal values of frame bytes 1 to 8 written one after
        /// another, so it must stay in that form; an ID that matches no frame simply leaves its
        /// branch in ProcessMessages idle.
        /// </summary>
        private string can_idData = "4848484848575449";
        private string can_idFrq = "4848484848575552";
        public string can_idInfo = "4848484848575554";
        private string can_idDirecton = "4848484848575555";
        public string can_idOffset = "4848484848575556";
        public string can_idExz1 = "4848484848575557";
        public string can_idExz2 = "4848484848575648";
        public string can_idGeo1 = "4848484848575649";
        public string can_idGeo2 = "4848484848575650";
        public string can_idSoll = "4848484848575651";
        public string can_idGeoAV = "4848484848575652";
        public string can_idgeoWA = "4848484848575653";
        public string can_idgeoWech = "4848484848575654";
        public string can_SerieInfo = "4848484848575655";
        public string can_SerieData = "4848484848575656";
        

        /// <summary>
        /// A run counts as active only while frequency is strictly above minFrq and load is
        /// strictly above minLoad.
        /// </summary>
        private int minFrq = 25;
        private double minLoad = 1500;

        /// <summary>
        /// These hold the latest accepted frequency, load and direction. A direction of -1 means no
        /// direction frame has arrived since the last reset, and in that case SendToVdp is skipped.
        /// </summary>
        int frq_current = 0;
        double ala_current = 0;
        int direction = -1;

        /// <summary>
        /// Geometry values are decoded from geo frames or derived in SendToVdp. The end-of-run
        /// reset does not clear them, so each value persists until a later frame overwrites it.
        /// </summary>
        private double K1, K2, rotation, GTRI, GTRJ, lkdiv, gsvlkd, gspip, gspj, gsia, gslka, lkdj, gsi, gsj;

        /// <summary>
        /// VEcounter counts the flag bits found in data frames during an active run; it is reset
        /// when it reaches its limit and when a run ends.
        /// </summary>
        int VEcounter = 0; int countMsgs = 0;
        bool nameAlready = true;

        public bool isWA = false;
        /// <summary>
        /// This is set once an info frame has been decoded; until then, GeoAV frames do not update
        /// Control.breiteAV and laengeAV.
        /// </summary>
        bool getWAfromSN = false;

        string sn = "";
        string verdichterSN = "";

        /// <summary>
        /// Serial-number assembly state: the info frame supplies the expected byte and package
        /// counts, sernumPackagesTmp counts packages received since then, and sn collects the text.
        /// </summary>
        int sernumPackages = 0;
        int sernumBytes = 0;
        int sernumPackagesTmp = 0;
        int sernumBytesTmp = 0;

        sPosInfo position;
        /// <summary>
        /// Raw lines collect here while CAN logging is on; when a run closes, the builder is
        /// appended to Control.logFile and replaced with an empty one.
        /// </summary>
        StringBuilder logBuilder = new StringBuilder();

        public void CheckData(string[] data)
        {
            // Every element except the last is logged and parsed, and an empty array runs no
            // iterations. Each line has its own try blocks, so one bad line does not stop the
            // rest.
            for (int i = 0; i < data.Length - 1; i++)
            {
                try
                {
                    if (Control.logCAN)
                    {
                        if (data[i].Length > 0)
                        {
                            logBuilder.Append(data[i] + "\n");
                        }
                    }

                }
                catch (Exception ex)
                { obmeno.Util.Logger.writeToLogFile(ex.ToString()); }

                try
                {
                    // Lines become ASCII bytes, so each frame byte is one text character and the
                    // payload fields are hex-digit characters rather than binary values.
                    ProcessMessages(Encoding.ASCII.GetBytes(data[i]));
                }
                catch (Exception ex)
                { obmeno.Util.Logger.writeToLogFile(ex.ToString()); }
            }
        
        }

        public byte[] getCanMessage(byte[] bytes, string ID)
        {
            try
            {
                // Frames of 25 bytes or fewer cannot hold byte 25, the last payload byte, so they
                // are rejected. Frames whose first byte is not 101 or 116 are rejected too. Every
                // rejection returns an empty array, which callers test by Length.
                if (bytes.Length > 25)
                {
                    if(!((bytes[0].ToString() == "101") || (bytes[0].ToString() == "116")))
                        return new byte[0];

                    byte[] message;

                    string id_in = "";

                    // The incoming ID is built by concatenating the decimal values of bytes 1 to 8
                    // without separators; byte 9 belongs to neither the ID nor the payload.
                    id_in += bytes[1].ToString()
                        + bytes[2].ToString()
                        + bytes[3].ToString()
                        + bytes[4].ToString()
                        + bytes[5].ToString()
                        + bytes[6].ToString()
                        + bytes[7].ToString()
                        + bytes[8].ToString();


                    if (ID == id_in)
                    {

                        message = new byte[16];


                        // The payload is the 16 bytes at positions 10 to 25, copied out so the
                        // helpers can index it from 0.
                        for (int i = 0; i < 16; i++)
                        {
                            message[i] = bytes[i + 10];
                        }

                        return message;
                    }
                    else
                        return new byte[0];
                }
                else
                    return new byte[0];
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: " + ex.ToString());
                return new byte[0];
            }
        }

        public string getFrequency(byte[] message)
        {
            string msg = Encoding.ASCII.GetString(message);            
        
            // Payload characters 12 and 13 are the two hex digits of the frequency, which
            // ProcessMessages converts, so "1E" becomes 30.
            char Hex1 = msg[12];

            char Hex2 = msg[13];

            return Hex1.ToString() + Hex2.ToString();        
        }

        public static string ConvertHex(String hexString)
        {
            try
            {
                string ascii = string.Empty;
                              
                // Each pair of hex digits becomes one character, so 16 payload characters give 8.
                // An odd length or a non-hex pair throws, and the catch then returns an empty
                // string rather than a partial result.
                for (int i = 0; i < hexString.Length; i += 2)
                {
                    string hs = string.Empty;

                    hs = hexString.Substring(i, 2);
                    uint decval = System.Convert.ToUInt32(hs, 16);
                    char character = System.Convert.ToChar(decval);
                    ascii += character.ToString();
                }

                return ascii;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return string.Empty;
        }


        public void getVerdichterName(byte[] msg)
        {
            string message = Encoding.ASCII.GetString(msg);

            try
            {
                // The version is read low byte first from characters 8 to 11: "2C01" becomes
                // "012C", which is 300, shown as "3.00" by putting a dot after the first digit.
                string str = message[10].ToString() + message[11].ToString() + message[8].ToString() + message[9].ToString();

                condocVersionN = ParseHexString(str);
                condocVersionStr = condocVersionN.ToString()[0].ToString() + "." + condocVersionN.ToString().Substring(1);
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile(ex.ToString());
            }

            try
            {
                // Bit 0 of the first payload byte sets isWA: "01" pads to "00000001", whose last
                // character is 1. A non-hex pair throws and leaves isWA unchanged.
                string str = message[0].ToString() + message[1].ToString();

                string str2 = Convert.ToString(Convert.ToInt32(str, 16), 2).PadLeft(8, '0');


                int bit0 = -1;
                int.TryParse(str2[7].ToString(), out bit0);

                if (bit0 == 1)
                    isWA = true;
                else
                    isWA = false;
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile(ex.ToString());
            }
        }


        /// <summary>
        /// Reads a 16-bit value from four hex characters starting at bitStart, low byte first. The
        /// sign is the top bit of the high byte (characters bitStart+2 and bitStart+3).
        /// </summary>
        public int get2ByteUnsigned(byte[] message, int bitStart)
        {
            byte[] bytes = message.Cast<byte>().ToArray();

            char Hex1 = Convert.ToChar(bytes[bitStart]);
            char Hex2 = Convert.ToChar(bytes[bitStart + 1]);

            char Hex3 = Convert.ToChar(bytes[bitStart + 2]);
            char Hex4 = Convert.ToChar(bytes[bitStart + 3]);

            string str = Hex3.ToString() + Hex4.ToString() + Hex1.ToString() + Hex2.ToString();

            // binary[0] is the highest bit of the decoded high byte.
            string binary = System.Convert.ToString(ParseHexString(Hex3.ToString() + Hex4.ToString()), 2).PadLeft(8, '0');
            int bit0 = 0;
            int.TryParse(binary[0].ToString(), out bit0);

            // For example, characters "00FF" give str "FF00", which is 65280; the high byte FF has
            // its top bit set, so 65536 - 65280 = 256 is returned. Characters "3412" give 0x1234 =
            // 4660, returned unchanged. The result is never negative.
            long load = ParseHexString(str);

            if (bit0 == 1)
                return 0x10000 - (int)load;
            else return (int)load;
        }

        /// <summary>
        /// This is the same decoding as get2ByteUnsigned, fixed at payload characters 8 to 11 and
        /// returned as a double; ProcessMessages keeps only results below 10000.
        /// </summary>
        public double getLoad(byte[] message)
        {
            byte[] bytes = message.Cast<byte>().ToArray();

            char Hex1 = Convert.ToChar(bytes[8]);
            char Hex2 = Convert.ToChar(bytes[9]);

            char Hex3 = Convert.ToChar(bytes[10]);
            char Hex4 = Convert.ToChar(bytes[11]);

            string str = Hex3.ToString() + Hex4.ToString() + Hex1.ToString() + Hex2.ToString();

            string binary = System.Convert.ToString(ParseHexString(Hex3.ToString() + Hex4.ToString()), 2).PadLeft(8, '0');
            int bit0 = 0;
            int.TryParse(binary[0].ToString(), out bit0);

            long load = ParseHexString(str);

            if (bit0 == 1)
                return 0x10000 - load;
            else return load;
        }

        /// <summary>
        /// Returns the lowest bit of the payload byte at characters 2 and 3, so the result is 0 or
        /// 1. A non-hex pair throws rather than returning -1, and the caller's catch leaves
        /// direction unchanged.
        /// </summary>
        public int getDirection(byte[] message)
        { 
            byte[] bytes = message.Cast<byte>().ToArray();

            string msg = Convert.ToChar(bytes[2]).ToString() + Convert.ToChar(bytes[3]).ToString();

            string binary = Convert.ToString(Convert.ToInt32(msg, 16), 2).PadLeft(8, '0');
            int bit0 = -1;
            int.TryParse(binary[7].ToString(), out bit0);

            return bit0;
        }

        static long ParseHexString(string hexNumber)
        {
            // Only a lowercase x is stripped, so "0x1F" parses as "01F", which is 31; text that
            // still is not hex yields 0 instead of throwing.
            hexNumber = hexNumber.Replace("x", string.Empty);
            long hexval = 0;
            long.TryParse(hexNumber, System.Globalization.NumberStyles.HexNumber, null, out hexval);
            return hexval;
        }

        public void ProcessMessages(byte[] bytes)
        {
            try
            {
                // A frame carries one ID, so only the arrays whose ID equals it are non-empty; the
                // sections below skip the empty ones.
                byte[] can_getFrq = getCanMessage(bytes, can_idFrq);
                byte[] can_getLoad = getCanMessage(bytes, can_idFrq);
                byte[] can_getDirection = getCanMessage(bytes, can_idDirecton);
                byte[] can_getInfo = getCanMessage(bytes, can_idInfo);
                byte[] can_getSoll = getCanMessage(bytes, can_idSoll);
                byte[] can_GeoView1 = getCanMessage(bytes, can_idGeo1);
                byte[] can_GeoView2 = getCanMessage(bytes, can_idGeo2);
                byte[] can_GeoAV = getCanMessage(bytes, can_idGeoAV);
                byte[] can_GeoWA = getCanMessage(bytes, can_idgeoWA);
                byte[] can_GeoChange = getCanMessage(bytes, can_idgeoWech);

                byte[] can_geoAWA = getCanMessage(bytes, can_idgeoWA);

                byte[] can_serieInfo = getCanMessage(bytes, can_SerieInfo);
                byte[] can_serieData = getCanMessage(bytes, can_SerieData);


                try
                {
                    if (can_GeoAV.Length > 0)
                    {
                        if (getWAfromSN)
                        {
                            if (!isWA)
                            {
                                // AV dimensions are taken only after an info frame, only when isWA
                                // is false, and only when the value at offset 8 is positive. The
                                // stored values are the raw numbers divided by 1000, so 2500
                                // becomes 2.5.
                                if (get2ByteUnsigned(can_GeoAV, 8) > 0)
                                {
                                    Control.breiteAV = get2ByteUnsigned(can_GeoAV, 12) / 1000.0;
                                    Control.laengeAV = get2ByteUnsigned(can_GeoAV, 8) / 1000.0;
                                
                                }
                            }

                            if (can_GeoView1.Length > 0)
                            {
                                gsi = get2ByteUnsigned(can_GeoView1, 0);
                                gsj = get2ByteUnsigned(can_GeoView1, 4);
                            }
                        }                            
                        
                    }
                }
                catch (Exception ex)
                {
                    obmeno.Util.Logger.writeToLogFile("OBMENO ERR 0: " + ex.ToString());
                }

                try
                {
                    if (can_GeoView2.Length > 0)
                    {
                        gsia = get2ByteUnsigned(can_GeoView2, 0);
                        gslka = get2ByteUnsigned(can_GeoView2, 4);
                        // K1 is the other leg of a right triangle with hypotenuse gslka and side
                        // gsia, so 500 and 300 give 400. If gsia exceeds gslka, the root and K1
                        // become NaN.
                        double km = Math.Sqrt((gslka * gslka) - (gsia * gsia));
                        K1 = km;
                        K2 = gsia;
                    }
                    if (can_GeoWA.Length > 0)
                    {
                        lkdiv = get2ByteUnsigned(can_GeoWA, 0);
                        gsvlkd = get2ByteUnsigned(can_GeoWA, 4);
                    }
                    if (can_GeoChange.Length > 0)
                    {
                        gspip = get2ByteUnsigned(can_GeoChange, 8);
                        gspj = get2ByteUnsigned(can_GeoChange, 12);
                    }

                    // GeoAV frames also write lkdiv, so whichever of a WA or an AV frame came last
                    // decides the value SendToVdp uses.
                    if (can_GeoAV.Length > 0)
                    {
                        lkdiv = get2ByteUnsigned(can_GeoAV, 0);
                        lkdj = get2ByteUnsigned(can_GeoAV, 4);
                    }


                    // A new info frame restarts assembly: the counts are replaced, the collected
                    // text is cleared and the package counter is zeroed.
                    if (can_serieInfo.Length > 0)
                    {
                        sernumBytes = get2ByteUnsigned(can_serieInfo, 2);
                        sernumPackages = get2ByteUnsigned(can_serieInfo, 6);
                        sn = "";
                        sernumPackagesTmp = 0;
                    }

                    if (can_serieData.Length > 0)
                    {
                        if (sernumPackagesTmp < sernumPackages)
                        {
                            // Each data payload decodes to 8 characters; characters 1 to 7 are
                            // kept and the first is dropped. After the last expected package, the
                            // text is cut to the announced byte count, so 2 packages and 12 bytes
                            // give 14 characters trimmed to 12. If the length differs, no serial
                            // number is set.
                            string msg = ConvertHex(Encoding.ASCII.GetString(can_serieData));
                            sn += msg.Substring(1, 7);
                            if (sernumPackagesTmp + 1 == sernumPackages)
                            {
                                if (sn.Length == sernumPackages * 7)
                                {
                                    verdichterSN = sn.Substring(0, sernumBytes);
                                    sn = "";
                                }  
                            }
                            sernumPackagesTmp++;
                            sernumBytesTmp++;
                        }
                        else
                        {
                            // Data frames beyond the expected count restart the package counter;
                            // sn is cleared only by an info frame or a completed assembly.
                            if (sernumPackages != 0)
                                sernumPackagesTmp = 0;
                        }
                    }

                    if (can_getSoll.Length > 0)
                    {
                        // The target value is latched from the first such frame while it is 0;
                        // later frames are ignored while it is non-zero.
                        if (Control.sollAuflast == 0)
                        {
                            Control.sollAuflast = get2ByteUnsigned(can_getSoll,0);
                        }                    
                    }

                    if (can_getInfo.Length > 0)
                    {
                        getVerdichterName(can_getInfo);
                        getWAfromSN = true;
                    }
                    if (can_getFrq.Length > 0)
                    {
                        // Frequencies of 75 or more are rejected and only logged, together with
                        // the previous accepted value, so frq_current keeps its last good reading.
                        int frq = Convert.ToInt32(ParseHexString(getFrequency(can_getFrq)));

                        if (frq < 75)
                            frq_current = frq;
                        else
                        { 
                            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: frq_current" + frq_current.ToString());
                        }
                    }
                }
                catch(Exception ex)
                {
                    obmeno.Util.Logger.writeToLogFile("OBMENO ERR 1: " + ex.ToString());
                }



                try
                {
                    if (can_getLoad.Length > 0)
                    {
                        // Loads of 10000 or more are dropped, and the previous value is kept.
                        if (getLoad(can_getLoad) < 10000)
                        { 
                            ala_current = getLoad(can_getLoad);
                        }
                        else
                        {

                        }
                    }
                    if (can_getDirection.Length > 0)
                    {
                        direction = getDirection(can_getDirection);
                    }

                }
                catch (Exception ex)
                {
                    obmeno.Util.Logger.writeToLogFile("OBMENO ERR 2: " + ex.ToString());
                }

                try
                {
                    // The first active frame creates the shared Evaluation. Later frames raise
                    // Load and Frq to their peaks and replace Direction with the latest value.
                    if (frq_current > minFrq && ala_current > minLoad)
                    {
                        if (Control.Evaluation == null)
                        {
                            Control.Evaluation = new Evaluation();
                            Control.Evaluation.Init(ala_current, frq_current);
                            Control.Evaluation.Direction = direction;
                        }
                        else
                        {
                            if (ala_current > Control.Evaluation.Load)
                                Control.Evaluation.Load = ala_current;

                            if (frq_current > Control.Evaluation.Frq)
                                Control.Evaluation.Frq = frq_current;

                            Control.Evaluation.Direction = direction;
                        }


                        byte[] msg = getCanMessage(bytes, can_idData);
                        if (msg.Length > 0)
                        {
                            // Tests bit 3 (binary[4] of the 8-character form) of the payload bytes
                            // at characters 2, 6, 10 and 13; "08" is "00001000", so it counts. One
                            // frame can add up to four counts, and at 70 the run is flagged as
                            // finished and counting restarts.
                            int[] dataBytes = { 2, 6, 10, 13 };

                            for (int i = 0; i < dataBytes.Length; i++)
                            {
                                string str1 = Convert.ToChar(msg[dataBytes[i]]).ToString() +
                                            Convert.ToChar(msg[dataBytes[i] + 1]).ToString();

                                string binary = Convert.ToString(Convert.ToInt32(str1, 16), 2).PadLeft(8, '0');
                                int bit0 = -1;
                                int.TryParse(binary[4].ToString(), out bit0);

                                if (bit0 == 1)
                                {
                                    VEcounter++;

                                    if (VEcounter == 7 * 10) // * 10 wegen 10 Hz caninterface-rate
                                    {
                                        VEcounter = 0;
                                        Control.Evaluation.End_of_compaction = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        
                        // After an active run, the first frame below the thresholds closes it: the
                        // log is flushed, a rating is computed and, if a direction was seen,
                        // SendToVdp is called. Failures there are logged, and the reset below
                        // still runs.
                        if (Control.Evaluation != null)
                        {
                            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: ENDE VORGANG -> sending evaluation to VP");
                          
                            try
                            {
                                File.AppendAllText(Control.logFile, logBuilder.ToString());
                                logBuilder = new StringBuilder();
                                obmeno.Util.Logger.writeToLogFile("CONTROL SOLLAUFLAST: " + Control.sollAuflast.ToString());
                                Control.Evaluation.Rating = Control.Evaluation.evaluate();

                                // A null or empty serial number is replaced by error text before
                                // it reaches SendToVdp.
                                if (verdichterSN == null)
                                    verdichterSN = "Seriennumber read error, check the config Voelkel display";

                                if (verdichterSN.Length == 0)
                                    verdichterSN = "Seriennumber read error, check the config Voelkel display";

                                countMsgs = 0;


                                if (direction != -1)
                                    SendToVdp(Control.Evaluation, position);
                            }
                            catch (Exception ex)
                            {
                                obmeno.Util.Logger.writeToLogFile("OBMENO ERR 5: " + ex.ToString());
                            }


                            // Run state is cleared so the next active frame starts a fresh
                            // Evaluation; geometry fields, getWAfromSN and the serial-number
                            // assembly state are kept.
                            Control.Evaluation = null;
                            ala_current = 0;
                            frq_current = 0;
                            VEcounter = 0;
                            direction = -1;
                            verdichterSN = "";
                            isWA = false;

                            String pathLog = Path.Combine(Control.pathOBMENO, Control.pathAVALog);

                            DirectoryInfo di = Directory.CreateDirectory(pathLog);


                            // The next log file name carries Connection.getDate(). Control.logFile
                            // switches to it only if that file does not exist yet; otherwise the
                            // current file keeps receiving logs.
                            string tmpFile = pathLog + "log-canbus_ava_" + Connection.getDate() + ".txt";

                            if (!File.Exists(tmpFile))
                            {
                                Control.logFile = tmpFile;
                            }
                        }

                    }
                }
                catch (Exception ex )
                {
                    obmeno.Util.Logger.writeToLogFile("OBMENO ERR 4" + ex.ToString());
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: err processmessages: " + ex.ToString());
            }
        }

        public void SendToVdp(Evaluation eval_obj, sPosInfo position)
        {
            obmeno.Util.Logger.writeToLogFile("OBMENO ERR: sentoVpn");

            // The licence result, checked against the assembled serial number and the entry
            // assembly version, decides whether a run is opened in the protocol and whether the
            // point is added.
            bool checkLic = obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz_Verdichter(verdichterSN, obmeno.LizenzServer.Model.eProgram.AV, System.Reflection.Assembly.GetEntryAssembly().GetName().Version, Control.lang);

            Point3D RollinPos;

            try
            {
                if (isWA)
                {
                    if (checkLic)
                    {
                        obmeno.Util.Logger.writeToLogFile("VALID LICENCE: " + checkLic.ToString());



                        Control.VpProtocol.Vorgang(verdichterSN, Control.machineName, Control.sollAuflast, Control.laenge, Control.breite, Control.schuettlage, 0, 0);

                        obmeno.Util.Logger.writeToLogFile("GSPIP: " + gspip.ToString() + ", LKDIV: " + lkdiv.ToString() + ", GSPJ: " + gspj.ToString() + ", GSVLKD: " + gsvlkd.ToString());

                        // For WA machines the offsets come from four geo values. With lkdiv 300,
                        // gsvlkd 500, gspip 600 and gspj 1000, GTRI is -300, the summand is 400 +
                        // 800 = 1200, and GTRJ is about 1236.9. Without a licence, GTRI and GTRJ
                        // keep their earlier values.
                        GTRI = -gspip + lkdiv;

                        obmeno.Util.Logger.writeToLogFile("GTRI: " + GTRI.ToString());

                        double summand01 = (System.Math.Sqrt((gsvlkd * gsvlkd) - (lkdiv * lkdiv)) + (Math.Sqrt((gspj * gspj) - (gspip * gspip))));

                        GTRJ = Math.Sqrt((GTRI * GTRI) + (summand01 * summand01));

                        obmeno.Util.Logger.writeToLogFile("GTRJ: " + GTRJ.ToString());
                    }
                    else
                        obmeno.Util.Logger.writeToLogFile("NO VALID LICENCE");
                }
                else
                {
                    // Non-WA machines use the AV values directly, whatever the licence result, and
                    // open the run with the AV length and width instead of Control.laenge and
                    // breite.
                    GTRI = -lkdiv;
                    GTRJ = lkdj;

                    if (checkLic)
                    {
                        obmeno.Util.Logger.writeToLogFile("GTRI: " + (-lkdiv).ToString() + ", GTRJ: " + (lkdj).ToString());

                        obmeno.Util.Logger.writeToLogFile("VALID LICENCE: " + checkLic.ToString());

                        Control.VpProtocol.Vorgang(verdichterSN, Control.machineName, Control.sollAuflast, Control.laengeAV, Control.breiteAV, Control.schuettlage, 0, 0);
                    }
                    else
                        obmeno.Util.Logger.writeToLogFile("NO VALID LICENCE");
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("OBMENO ERR:" + ex.ToString());
            }

            if (ParseGetPos != null)
            {
                // Positive gsi and gsj take precedence over the computed GTRI and GTRJ, and gsi is
                // passed negated.
                if(gsi > 0 && gsj > 0)
                    position = ParseGetPos(K1, K2, -gsi, gsj, rotation);
                else
                    position = ParseGetPos(K1, K2, GTRI, GTRJ, rotation);

                obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: ParseGetPos: " + position.local.X.ToString());
            }
            else
            {
                // Without a delegate, a fixed local point is used, and the WGS84 part and
                // direction stay at their defaults.
                position = new sPosInfo { local = new sLocal { X = 3535117.596, Y = 5348313.764, Z = 999 } };
                obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: ParseGetPos: null");
            }

            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: VERDICHTUNGSVORGANG ERFOLGREICH");
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: SN: " + verdichterSN);
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: " + eval_obj.Rating.ToString() + " rating");
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: " + eval_obj.Frq.ToString() + " frq");
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: " + eval_obj.Load.ToString() + " Auflast");
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: " + eval_obj.mod.ToString() + " Mode");
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: " + eval_obj.End_of_compaction.ToString() + " VE");
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: Breite, Laenge Platte: " + Control.breite.ToString() + ", " + Control.laenge.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: ConDoc Ver. " + condocVersionStr);
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: WA: "+ isWA.ToString());

            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: K1: " + K1.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: K2: " + K2.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: Rotation: " + rotation.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: GTRI: " + GTRI.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: GTRJ: " + GTRJ.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: GSI: " + gsi.ToString());
            obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: GSJ: " + gsj.ToString());
            // RollinPos is built from the local coordinates, whichever source supplied them, and
            // reaches the protocol only with a valid licence.
            RollinPos = new Point3D( position.local.X, position.local.Y, position.local.Z);


                obmeno.Util.Logger.writeToLogFile("OBMENO-AVA: Position local: " +position.local.X.ToString() + ", " + position.local.Y.ToString() + ", " + position.local.Z.ToString() +"wgs84: "+ position.wgs84.Longitude.ToString() + ", " + position.wgs84.Latitude.ToString() + ", " + position.wgs84.Altitude.ToString()); ;
           
            if (checkLic)
            {
                Control.VpProtocol.AddPunkt(eval_obj.Load, eval_obj.End_of_compaction, eval_obj.Frq, eval_obj.mod, DateTime.Now, RollinPos, position.direction, null, eval_obj.Rating);

            }
            else
                obmeno.Util.Logger.writeToLogFile("NOT VALID LICENCE");   



        }
    }
}
