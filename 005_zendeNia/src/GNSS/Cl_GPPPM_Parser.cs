/*
 * Turns single NMEA-style text sentences from a GNSS receiver into data values: each Parse method
 * splits its input on commas, reads fields at fixed positions with the invariant culture, and lets
 * optional fields fall back to NaN, -1 or 0 one by one. When a required field is missing or
 * malformed, the method returns one of the shared static null values instead of throwing. Several
 * parsers also write into Cl_Global and the status bar, and ParseWildcardGSV merges its result
 * into GSVall, so a call has effects beyond its return value. Only ParseWildcardGSV looks at the
 * header field; the others read by position whatever sentence they are given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 
using System.Globalization;
using obmeno;
using zendeNia.Global;

using obmeno.Util;

namespace zendeNia.GNSS
{
    public class Cl_GPPPM_Parser
    {
        /// <summary>
        /// Headers as they appear at the start of a sentence. The PSSN and PASHR entries include
        /// the message-type field, so they equal the first two comma-separated fields joined again,
        /// e.g. "$PSSN,HRP".
        /// </summary>
        public const string GPPPM_IDENTIFIER =  "$GPPPM";
        public const string GPHDT_IDENTIFIER =  "$GPHDT";
        public const string GNGSA_IDENTIFIER =  "$GNGSA";
        public const string GNGSA_P_IDENTIFIER =  "$GPGSA";
        public const string GNGSA_L_IDENTIFIER = "$GLGSA";
        public const string GNGMP_IDENTIFIER =  "$GNGMP";
        public const string GNGMP_P_IDENTIFIER = "$GPGMP";
        public const string GNGMP_L_IDENTIFIER = "$GLGMP";
        public const string GPGGA_IDENTIFIER =  "$GPGGA";
        public const string GNGGA_IDENTIFIER =  "$GNGGA";
        public const string RRE_IDENTIFIER =    "$PASHR,RRE";
        public const string WILDCARD_GST_Identifier = "$GNGST";
        public const string WILDCARD_GST_P_Identifier = "$GPGST";
        public const string WILDCARD_GST_L_Identifier = "$GLGST";
        public const string WILDCARD_GSV_N_Identifier = "$GNGSV";
        public const string WILDCARD_GSV_P_Identifier = "$GPGSV";
        public const string WILDCARD_GSV_L_Identifier = "$GLGSV";
        public const string PSSN_HRP_IDENTIFIER =  "$PSSN,HRP";
        public const string PSSN_RBP_IDENTIFIER =  "$PSSN,RBP";
        public const string PSSN_RBD_IDENTIFIER =  "$PSSN,RBD";

        /// <summary>
        /// Fallback returned when a GGA sentence cannot be parsed: NaN coordinates, altitude and
        /// age together with No_Position mark the absence of a position.
        /// </summary>
        public static GPGGA_Data nullGGA = new GPGGA_Data 
        {   Dt = DateTime.Now, Latitude = double.NaN, Longitude = double.NaN, PositionType = e_GPPPM_POSITION_TYPE.No_Position,
            SatelliteCount = 0, HDOP = double.NaN, correctionAge = double.NaN, Altitude = double.NaN, GeoidalSeparation = double.NaN,
            BaseStationId = "0000"
        };

        public static GPHDT_Data nullHead = new GPHDT_Data
        {   HeadingValue = double.NaN   };

        /// <summary>
        /// Fallback for GSA: its twelve satellite slots hold 0 and PDOP is 6, whereas a parsed
        /// sentence marks empty slots with -1 and a missing PDOP with NaN.
        /// </summary>
        public static GNGSA_Data nullGSA = new GNGSA_Data
        {   OutputMode = 'E', PositionIndicator = 1, Satellites = new int[12], PDOP = 6         };    

        public static GPGST_Data nullGST = new GPGST_Data
        {   UTC_Time = 0, RMS_Value = 0, sdev_majAxis = 0, sdev_minAxis = 0, orient_major = 0, sdev_latitude = double.NaN, sdev_longitude = double.NaN, sdev_altitude = double.NaN  };

        public static GPGMP_Data nullGMP = new GPGMP_Data
        {   Dt = DateTime.Now, MapProjId = "", MapZone = "", Hochwert = 0, Rechtswert = 0, ModeIndicator = "", NrOfSatellites = 0, HDOP = 0, Altitude = 0, GeoidalSeparation = 0, AgeOfDifferentialData = 0, DiffRefStationId_And_Checksum = ""  };

        /// <summary>
        /// Its SatList is null, while a parsed GSV result always carries a list, possibly empty, so
        /// code reading SatList must allow for both.
        /// </summary>
        public static GPGSV_Data nullGSV = new GPGSV_Data
        {   TotalNrInCycle = 0, MessageNumber = 0, NrSatInView = 0, SatList = null   };

        public static PSSN_HRP_Data nullHRP = new PSSN_HRP_Data
        {   UTC_Time = 0, heading = double.NaN, roll = double.NaN, pitch = double.NaN, stdDevH = 0, stdDevR = 0, stdDevP = 0, modeIndicator = e_HRP_ModeIndicator.No_Attitude_Available  };

        public static PSSN_RBP_Data nullRBP = new PSSN_RBP_Data
        {   UTC_Time = 0, north = 0, east = 0, up = 0, qualityIndicator = e_RBx_QualityIndicator.Invalid, correctionAge = 0, baseStationId = string.Empty   };

        public static PSSN_RBD_Data nullRBD = new PSSN_RBD_Data
        {   UTC_Time = 0, azimuth = 0, elevation = 0, qualityIndicator = e_RBx_QualityIndicator.Invalid  };

        /// <summary>
        /// The fallback HRMS and VRMS are 1000, whereas a parsed sentence with unreadable RMS
        /// fields yields NaN.
        /// </summary>
        public static RRE_Data nullRre =  new RRE_Data
        {   NrSat = 0, SatId = 0, RangeResidual = 0, HRMS = 1000, VRMS = 1000   };

        /// <summary>
        /// Reads a GGA sentence by position: 1 time, 2 to 5 latitude and longitude with their
        /// hemisphere letters, 6 position type, 7 satellite count, 9 altitude, 11 geoidal
        /// separation, 13 correction age, 14 base station id before the '*' checksum. On success it
        /// publishes base id, satellite count, position type and correction age to Cl_Global and
        /// updates two status bar items. A failure in field 11 returns nullGGA at once; a failure
        /// in any other required field also resets the satellite and correction globals and shows
        /// "n.def.".
        /// </summary>
        public static GPGGA_Data ParseGGA(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] myGGA = str.Split(',');

            try
            {
                GPGGA_Data tempGGA;

                tempGGA = new GPGGA_Data();

                try
                {
                    // Two-decimal seconds are tried first and three-decimal seconds on failure, so
                    // "123519.00" and "123519.000" both parse; if neither pattern fits, the
                    // exception reaches the outer catch.
                    tempGGA.Dt = DateTime.ParseExact(myGGA[1], "HHmmss.ff", cultInfo);
                }
                catch (Exception)
                {
                    tempGGA.Dt = DateTime.ParseExact(myGGA[1], "HHmmss.fff", cultInfo);
                }

                // The coordinate is stored as written in the sentence, without conversion to
                // decimal degrees; only its sign is changed below.
                tempGGA.Latitude = double.Parse(myGGA[2], cultInfo);
                tempGGA.LatitudeDirection = myGGA[3];
                tempGGA.Longitude = double.Parse(myGGA[4], cultInfo);
                tempGGA.LongitudeDirection = myGGA[5];
                // Enum.Parse accepts the numeric digit, so "4" yields the member with value 4; an
                // empty field throws and takes the outer failure path.
                tempGGA.PositionType = (e_GPPPM_POSITION_TYPE)Enum.Parse(typeof(e_GPPPM_POSITION_TYPE), myGGA[6]);
                tempGGA.SatelliteCount = int.Parse(myGGA[7]);
                tempGGA.Altitude = double.Parse(myGGA[9], cultInfo);

                // The hemisphere letter decides the sign, e.g. 4807.038 with "S" becomes
                // -4807.038; a letter other than N or S leaves the parsed sign as it is.
                switch (tempGGA.LatitudeDirection)
                {
                    case "N":
                        tempGGA.Latitude = Math.Abs(tempGGA.Latitude);
                        break;
                    case "S":
                        tempGGA.Latitude = Math.Abs(tempGGA.Latitude) * -1;
                        break;
                }

                switch (tempGGA.LongitudeDirection)
                {
                    case "E":
                        tempGGA.Longitude = Math.Abs(tempGGA.Longitude);
                        break;
                    case "W":
                        tempGGA.Longitude = Math.Abs(tempGGA.Longitude) * -1;
                        break;
                }

                // not mandatory fields, since no DGPS is occuring
                try
                {
                    // An empty or malformed field 13 only sets NaN here, so the sentence still
                    // succeeds.
                    tempGGA.correctionAge = double.Parse(myGGA[13], cultInfo);
                }
                catch
                {
                    tempGGA.correctionAge = double.NaN;
                }

                try
                {
                    // Unlike field 13, a failure here logs and returns nullGGA before any global
                    // or status bar item is touched, so they keep their previous values.
                    tempGGA.GeoidalSeparation = double.Parse(myGGA[11], cultInfo);
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("*** exception parsing GPGGA string : " + str + "excCode: " + ex.Message + " !! ***" + "\r\n" + "setting GeoidalSeparation to zero ...");
                    tempGGA.GeoidalSeparation = 0;
                    return nullGGA;
                }

                // set baseStationId and split checksum
                string[] tempString = myGGA[14].Split(new char[] { '*' });
                // Field 14 is the station id followed by "*checksum", e.g. "0031*4F" yields
                // "0031"; a sentence with fewer than 15 fields throws at that index and goes to
                // the outer catch.
                tempGGA.BaseStationId = tempString[0];

                // All global writes come after the complete parse, so a sentence that fails
                // earlier never publishes part of its fields.
                Cl_Global.GPS_BaseIdAndLinelength.Id = tempGGA.BaseStationId;

                Cl_Global.Satellites.Val                = tempGGA.SatelliteCount;
                Cl_Global.GPS_Korrekturdaten.Val        = (int)tempGGA.PositionType;

                // D2 pads to two digits, e.g. 7 shows as "07".
                Cl_Global.StatusBarDelegate(StatusBarItem.NrOfSatellites, tempGGA.SatelliteCount.ToString("D2"));
                Cl_Global.StatusBarDelegate(StatusBarItem.Korrekturdaten, KorrekturDatenSymVal((int)tempGGA.PositionType));
                Cl_Global.GPS_KorrekturdatenAlter.Val   = tempGGA.correctionAge;

                return tempGGA;
            }
            catch (Exception ex)
            {
                // The log keeps the raw sentence. The satellite count drops to 0 and the
                // correction state to NaN, so status displays show "n.def." rather than the last
                // good values.
                string strMsg = ex.Message;
                Logger.writeToLogFile("*** exception parsing GPGGA string : " + str + "excCode: " + strMsg + " !! ***");
                Cl_Global.Satellites.Val = 0;
                Cl_Global.GPS_Korrekturdaten.Val = double.NaN;
                Cl_Global.StatusBarDelegate(StatusBarItem.NrOfSatellites, "n.def.");
                Cl_Global.StatusBarDelegate(StatusBarItem.Korrekturdaten, "n.def.");
                return nullGGA;
            }
        }

        /// <summary>
        /// Reads a GMP sentence by position: 1 time, 2 map projection id, 3 zone, 4 Hochwert, 5
        /// Rechtswert, 6 mode, 7 satellites, 8 HDOP, 9 altitude, 10 geoidal separation, 11 age of
        /// differential data. Fields 10 and 11 fall back to 0. A bad time or numeric field up to 9,
        /// or a sentence that is too short, logs and returns nullGMP. It writes no globals.
        /// </summary>
        public static GPGMP_Data ParseGMP(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] myGMP = str.Split(',');

            try
            {
                GPGMP_Data tempGMP;

                tempGMP = new GPGMP_Data();

                try
                {
                    tempGMP.Dt = DateTime.ParseExact(myGMP[1], "HHmmss.ff", cultInfo);
                }
                catch (Exception)
                {
                    tempGMP.Dt = DateTime.ParseExact(myGMP[1], "HHmmss.fff", cultInfo);
                }

                // An empty projection id returns nullGMP without a log entry and without reading
                // the remaining fields.
                if (string.IsNullOrEmpty(myGMP[2])) return nullGMP;
                tempGMP.MapProjId = myGMP[2];
                tempGMP.MapZone = myGMP[3];
                tempGMP.Hochwert = double.Parse(myGMP[4], cultInfo);
                tempGMP.Rechtswert = double.Parse(myGMP[5], cultInfo);
                tempGMP.ModeIndicator = myGMP[6];
                tempGMP.NrOfSatellites = int.Parse(myGMP[7]);
                tempGMP.HDOP = double.Parse(myGMP[8], cultInfo);
                tempGMP.Altitude = double.Parse(myGMP[9], cultInfo);
                try
                {
                    tempGMP.GeoidalSeparation = double.Parse(myGMP[10], cultInfo);
                }
                catch
                {
                    tempGMP.GeoidalSeparation = 0;
                }
                try
                {
                    tempGMP.AgeOfDifferentialData = double.Parse(myGMP[11], cultInfo);
                }
                catch
                {
                    tempGMP.AgeOfDifferentialData = 0;
                }

                return tempGMP;
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;
                Logger.writeToLogFile("*** exception parsing GPGMP string : " + str + "excCode: " + strMsg + " !! ***");
                return nullGMP;
            }
        }

        /// <summary>
        /// Returns 360 minus the heading in field 1, e.g. 30.5 becomes 329.5 and 0 becomes 360. An
        /// empty field, a missing field or a bad number gives nullHead without logging.
        /// </summary>
        public static GPHDT_Data ParseHDT(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] HDT = str.Split(',');

            try
            {
                if (!string.IsNullOrEmpty(HDT[1]))
                {
                    // The struct local is filled without new, which C# allows only when every
                    // field is assigned before the return, so a field added to GPHDT_Data must be
                    // set here as well.
                    GPHDT_Data tempHDT;

                    tempHDT.HeadingValue = double.Parse(HDT[1], cultInfo);

                    tempHDT.HeadingValue = 360 - tempHDT.HeadingValue;
                    return tempHDT;
                }
                else
                {
                    return nullHead;
                }
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;

                return nullHead;
            }
        }

        /// <summary>
        /// Reads a GSA sentence: field 1 a one-character mode, 2 the position indicator, 3 to 14 up
        /// to twelve satellite ids, 15 PDOP. A bad indicator becomes -1, an empty or bad satellite
        /// slot -1 and a bad PDOP NaN, and the PDOP, NaN included, is copied to Cl_Global.PDOP. A
        /// mode field that is not a single character, or a sentence without field 1, sets that
        /// global to NaN and returns nullGSA.
        /// </summary>
        public static GNGSA_Data ParseGSA(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] GSA = str.Split(',');

            GNGSA_Data tmpGSA = new GNGSA_Data();

            try
            {
                // char.Parse needs exactly one character, so an empty mode field fails the whole
                // sentence.
                tmpGSA.OutputMode = char.Parse(GSA[1]);

                try
                {
                    tmpGSA.PositionIndicator = int.Parse(GSA[2], cultInfo);
                }
                catch
                {
                    tmpGSA.PositionIndicator = -1;
                }

                tmpGSA.Satellites = new int[12];

                // get fields, where numbers lie
                for (int i = 0; i <= 11; i++)
                {
                    try
                    {
                        // Slot i reads field i + 3, so slots 0 to 11 cover fields 3 to 14; short
                        // sentences and empty slots both end up as -1.
                        if (!string.IsNullOrEmpty(GSA[i + 3])) tmpGSA.Satellites[i] = int.Parse(GSA[i + 3], cultInfo);
                        else tmpGSA.Satellites[i] = -1;
                    }
                    catch
                    {
                        tmpGSA.Satellites[i] = -1;
                    }
                }

                try
                {
                    tmpGSA.PDOP = double.Parse(GSA[15], cultInfo);                    
                }
                catch
                {
                    tmpGSA.PDOP = double.NaN;
                }

                // Written on every successful parse, so a sentence without a readable PDOP
                // replaces the previous global value with NaN.
                Cl_Global.PDOP.Val = tmpGSA.PDOP;

                return tmpGSA;
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;

                Cl_Global.PDOP.Val = double.NaN;

                return nullGSA;
            }
        }

        /// <summary>
        /// Reads a GST sentence: field 1 UTC time, 2 RMS, 3 and 4 the error-ellipse axis
        /// deviations, 5 the major-axis orientation, 6 to 8 the latitude, longitude and altitude
        /// deviations. Every field after the time falls back to NaN on its own; only an unreadable
        /// or missing time returns nullGST. No globals are written.
        /// </summary>
        public static GPGST_Data ParseWildcardGST(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] GST = str.Split(',');

            try
            {
                // As with the other struct locals filled without new, every field must be assigned
                // on every path before the return.
                GPGST_Data tmpGST;

                // Set utc time
                tmpGST.UTC_Time = double.Parse(GST[1], cultInfo);

                // set rms_value
                try
                {
                    tmpGST.RMS_Value = double.Parse(GST[2], cultInfo);
                }
                catch
                {
                    tmpGST.RMS_Value = double.NaN;
                }

                // sample value in meter
                try
                {
                    tmpGST.sdev_majAxis = double.Parse(GST[3], cultInfo);
                }
                catch {  
                    tmpGST.sdev_majAxis = double.NaN;
                }

                // sample value in meter
                try
                {
                    tmpGST.sdev_minAxis = double.Parse(GST[4], cultInfo);
                }
                catch {
                    tmpGST.sdev_minAxis = double.NaN;
                }

                // orientation of the semi-major axis
                try
                {
                    tmpGST.orient_major = double.Parse(GST[5], cultInfo);
                }
                catch {
                    tmpGST.orient_major = double.NaN;
                }

                // sample value in meter
                try
                {
                    tmpGST.sdev_latitude = double.Parse(GST[6], cultInfo);
                }
                catch { 
                    tmpGST.sdev_latitude = double.NaN;
                }

                // sample value in meter
                try
                {
                    tmpGST.sdev_longitude = double.Parse(GST[7], cultInfo);
                }
                catch { 
                    tmpGST.sdev_longitude = double.NaN;
                }

                // sample value in meter
                try
                {
                    // The last field carries "*checksum", e.g. "2.1*4A" is cut to "2.1". Without a
                    // '*', IndexOf gives -1, Substring throws and the value becomes NaN.
                    tmpGST.sdev_altitude = double.Parse(GST[8].Substring(0, GST[8].IndexOf('*')), cultInfo);
                }
                catch {
                    tmpGST.sdev_altitude = double.NaN;
                }

                return tmpGST;
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;

                return nullGST;
            }
        }

        /// <summary>
        /// Reads one GSV message: fields 1 to 3 hold the message count, the message number and the
        /// satellites in view, then groups of four (id, elevation, azimuth, SNR) repeat from field
        /// 4. Bad counts, ids and SNRs become -1 and bad angles NaN, so each group still yields a
        /// SatInfo. The constellation is taken from the header, and the message is merged into
        /// GSVall before it is returned.
        /// </summary>
        public static GPGSV_Data ParseWildcardGSV(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] GSV = str.Split(',');

            try
            {
                GPGSV_Data GSV_Data;
                eSatelliteTyp eSatType = eSatelliteTyp.GPS;
                // $GPGSV maps to GPS, $GLGSV to GLONASS and $GAGSV to GALILEO; any other header,
                // $GNGSV included, keeps the GPS default.
                switch (GSV[0])
                {
                    case WILDCARD_GSV_P_Identifier:
                        eSatType = eSatelliteTyp.GPS;
                        break;
                    case WILDCARD_GSV_L_Identifier:
                        eSatType = eSatelliteTyp.GLONASS;
                        break;
                    case "$GAGSV":
                        eSatType = eSatelliteTyp.GALILEO;
                        break;
                    default:
                        break;
                }
                // set TotalNrInCycle
                try
                {
                    GSV_Data.TotalNrInCycle = int.Parse(GSV[1], cultInfo);
                }
                catch
                {
                    GSV_Data.TotalNrInCycle = -1;
                }

                // set separated messages counter
                try
                {
                    GSV_Data.MessageNumber = int.Parse(GSV[2], cultInfo);
                }
                catch
                {
                    GSV_Data.MessageNumber = -1;
                }

                // set Number of Satellites in View
                try
                {
                    GSV_Data.NrSatInView = int.Parse(GSV[3], cultInfo);
                }
                catch
                {
                    GSV_Data.NrSatInView = -1;
                }

                // create new satelliteinformation list
                GSV_Data.SatList = new List<SatInfo>();

                int offset = 4;             // satellite information offset, since satellite information is repeating from that index
                int tmpSv = -1;             // temp store of satellite vehicle id
                double tmpEl = double.NaN;  // temp store of elevation
                double tmpAz = double.NaN;  // temp store of azimuth
                int tmpDb = -1;             // temp store of dB
                // Integer division counts whole groups after the three count fields. A message
                // with four satellites splits into 20 fields and gives (20 - 3) / 4 = 4, two
                // satellites give 12 fields and 2, and a message with none gives 4 fields and 0.
                for (int i = 0; i < (GSV.Length - 3) / 4; i++)
                {
                    try
                    {
                        tmpSv = int.Parse(GSV[offset + i * 4 + 0], cultInfo);
                    }
                    catch
                    {
                        tmpSv = -1;
                    }

                    try
                    {
                        tmpEl = double.Parse(GSV[offset + i * 4 + 1], cultInfo);
                    }
                    catch
                    {
                        tmpEl = double.NaN;
                    }

                    try
                    {
                        tmpAz = double.Parse(GSV[offset + i * 4 + 2], cultInfo);
                    }
                    catch
                    {
                        tmpAz = double.NaN;
                    }

                    try
                    {
                        // The SNR field of the last group still carries "*checksum", which is
                        // cut off before parsing.
                        tmpDb = int.Parse(GSV[offset + i * 4 + 3].Split('*')[0], cultInfo);
                    }
                    catch
                    {
                        tmpDb = -1;
                    }

                    // A group whose fields all fail still adds an entry with id -1, so the list
                    // may hold such placeholders.
                    GSV_Data.SatList.Add(new SatInfo { SvPrnNumber = tmpSv, Elevation = tmpEl, Azimuth = tmpAz, Db = tmpDb,SatelliteType = eSatType });
                }

                // add data to global list of GPGSV_Data objects
                GSVall.AddList(eSatType, GSV_Data);

                return GSV_Data;
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;

                return nullGSV;
            }
        }

        /// <summary>
        /// Reads a PSSN,HRP sentence: field 2 time and 4 heading are required, 5 and 6 are roll and
        /// pitch, 7 to 9 their standard deviations, and 11 the mode indicator. An empty time field,
        /// or a failure in time, heading or mode, returns nullHRP; the other fields fall back to
        /// NaN. A negative pitch is moved into the range 0 to 360 and written to
        /// Cl_Global.GPS_Pitch.
        /// </summary>
        public static PSSN_HRP_Data ParseHRP(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] HRP = str.Split(',');

            PSSN_HRP_Data data = new PSSN_HRP_Data();

            try
            {
                if (!string.IsNullOrEmpty(HRP[2]))
                {
                    data.UTC_Time = double.Parse(HRP[2], cultInfo);
                    data.heading = double.Parse(HRP[4], cultInfo);

                    try
                    {
                        data.roll = double.Parse(HRP[5], cultInfo);
                    }
                    catch
                    {
                        data.roll = double.NaN;
                    }

                    try
                    {
                        data.pitch = double.Parse(HRP[6], cultInfo);
                    }
                    catch
                    {
                        data.pitch = double.NaN;
                    }

                    try
                    {
                        data.stdDevH = double.Parse(HRP[7], cultInfo);
                    }
                    catch
                    {
                        data.stdDevH = double.NaN;
                    }

                    try
                    {
                        data.stdDevR = double.Parse(HRP[8], cultInfo);
                    }
                    catch
                    {
                        data.stdDevR = double.NaN;
                    }

                    try
                    {
                        data.stdDevP = double.Parse(HRP[9], cultInfo);
                    }
                    catch
                    {
                        data.stdDevP = double.NaN;
                    }

                    // For example, -2.5 becomes 357.5; NaN is left as it is, so a missing pitch
                    // stays NaN.
                    if (!double.IsNaN(data.pitch) && data.pitch < 0) data.pitch = 360 + data.pitch;

                    // Written before the mode field is parsed, so the global holds this pitch even
                    // when the mode then fails and nullHRP is returned.
                    Cl_Global.GPS_Pitch .Val = data.pitch;

                    // Enum.Parse takes either the member name or its number.
                    data.modeIndicator = (e_HRP_ModeIndicator)Enum.Parse(typeof(e_HRP_ModeIndicator), HRP[11]);

                    return data;
                }
                else
                {
                    return nullHRP;
                }
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;
                return nullHRP;
            }
        }

        /// <summary>
        /// Reads a PSSN,RBP sentence: field 2 time, 4 to 6 north, east and up, 8 quality indicator,
        /// 10 correction age, 11 base station id. Numeric fields fall back to NaN one by one. An
        /// empty time field, an unreadable quality indicator or fewer than 12 fields returns
        /// nullRBP. When all three components parse, their length goes to
        /// Cl_Global.GPS_BaseIdAndLinelength.Val, the same object whose Id ParseGGA sets.
        /// </summary>
        public static PSSN_RBP_Data ParseRBP(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] RBP = str.Split(',');

            try
            {
                if (!string.IsNullOrEmpty(RBP[2]))
                {
                    PSSN_RBP_Data data;

                    try
                    {
                        data.UTC_Time = double.Parse(RBP[2], cultInfo);
                    }
                    catch
                    {
                        data.UTC_Time = double.NaN;
                    }

                    try
                    {
                        data.north = double.Parse(RBP[4], cultInfo);
                    }
                    catch
                    {
                        data.north = double.NaN;
                    }

                    try
                    {
                        data.east = double.Parse(RBP[5], cultInfo);
                    }
                    catch
                    {
                        data.east = double.NaN;
                    }

                    try
                    {
                        data.up = double.Parse(RBP[6], cultInfo);
                    }
                    catch
                    {
                        data.up = double.NaN;
                    }

                    data.qualityIndicator = (e_RBx_QualityIndicator)Enum.Parse(typeof(e_RBx_QualityIndicator), RBP[8]);

                    try
                    {
                        data.correctionAge = double.Parse(RBP[10], cultInfo);
                    }
                    catch
                    {
                        data.correctionAge = double.NaN;
                    }

                    data.baseStationId = RBP[11];

                    // East 3, north 4 and up 12 give sqrt(9 + 16 + 144) = 13; if any component is
                    // NaN, the previous length is kept.
                    if (!double.IsNaN(data.east) && !double.IsNaN(data.north) && !double.IsNaN(data.up))
                        Cl_Global.GPS_BaseIdAndLinelength.Val = (double)Math.Sqrt(Math.Pow(data.east, 2) + Math.Pow(data.north, 2) + Math.Pow(data.up, 2));

                    return data;
                }
                else
                {
                    return nullRBP;
                }
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;

                return nullRBP;
            }
        }

        /// <summary>
        /// Reads a PSSN,RBD sentence: field 2 time, 4 azimuth, 5 elevation, 7 quality indicator.
        /// Time and angles fall back to NaN; an empty time field or a missing or unreadable quality
        /// indicator returns nullRBD. No globals are written.
        /// </summary>
        public static PSSN_RBD_Data ParseRBD(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] RBD = str.Split(',');

            try
            {
                if (!string.IsNullOrEmpty(RBD[2]))
                {
                    PSSN_RBD_Data data;

                    try
                    {
                        data.UTC_Time = double.Parse(RBD[2], cultInfo);
                    }
                    catch
                    {
                        data.UTC_Time = double.NaN;
                    }

                    try
                    {
                        data.azimuth = double.Parse(RBD[4], cultInfo);
                    }
                    catch
                    {
                        data.azimuth = double.NaN;
                    }

                    try
                    {
                        data.elevation = double.Parse(RBD[5], cultInfo);
                    }
                    catch
                    {
                        data.elevation = double.NaN;
                    }

                    data.qualityIndicator = (e_RBx_QualityIndicator)Enum.Parse(typeof(e_RBx_QualityIndicator), RBD[7]);
                    
                    return data;
                }
                else
                {
                    return nullRBD;
                }
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;

                return nullRBD;
            }
        }

        /// <summary>
        /// Reads a PASHR,RRE sentence whose length depends on the satellite count in field 2: pairs
        /// of id and residual start at field 3, and HRMS and VRMS follow the last pair. Only the
        /// first pair is kept. Each field falls back to -1 or NaN on its own, and
        /// Cl_Global.GPS_Genauigkeit changes only when both RMS values parse.
        /// </summary>
        public static RRE_Data ParseRRE(string str)
        {
            CultureInfo cultInfo = CultureInfo.InvariantCulture;
            string[] RRE = str.Split(',');

            RRE_Data RreData = new RRE_Data();

            try
            {
                // set number of satellites
                try
                {
                    RreData.NrSat = int.Parse(RRE[2], cultInfo);
                }
                catch
                {
                    RreData.NrSat = -1;
                }

                // set satellite id
                try
                {
                    RreData.SatId = int.Parse(RRE[3], cultInfo);
                }
                catch
                {
                    RreData.SatId = -1;
                }

                // set residual of the number of satellites
                try
                {
                    RreData.RangeResidual = double.Parse(RRE[4], cultInfo);
                }
                catch
                {
                    RreData.RangeResidual = double.NaN;
                }

                // Horizontal Root Mean Square
                try
                {
                    // HRMS sits at field 2 × NrSat + 3, e.g. NrSat 3 puts it at field 9 and VRMS
                    // at field 10. An NrSat of -1 points at field 1, which does not parse, and an
                    // index past the end throws; both give NaN.
                    RreData.HRMS = double.Parse(RRE[(2 * RreData.NrSat - 2) + 5], cultInfo);
                }
                catch
                {
                    RreData.HRMS = double.NaN;
                }

                // Vertical Root Mean Square
                try
                {
                    // VRMS is the last field, so the "*checksum" is split off before parsing.
                    RreData.VRMS = double.Parse(RRE[(2 * RreData.NrSat - 2) + 6].Split('*')[0], cultInfo);
                }
                catch
                {
                    RreData.VRMS = double.NaN;
                }

                // Each RMS is scaled by 100 and the sum is truncated toward zero, e.g. 0.012 and
                // 0.020 give 1.2 + 2.0 = 3.2, stored as 3.
                if (!double.IsNaN(RreData.HRMS) && !double.IsNaN(RreData.VRMS)) Cl_Global.GPS_Genauigkeit.Val = (int)((RreData.HRMS * 100) + (RreData.VRMS * 100));

                return RreData;
            }
            catch (Exception ex)
            {
                string strMsg = ex.Message;
                return nullRre;
            }
        }
    
        /// <summary>
        /// Maps the GGA position-type number to a status bar label; 3 and any value other than 0,
        /// 1, 2, 4 or 5 fall to the default "No Pos".
        /// </summary>
        public static string KorrekturDatenSymVal(int val)
        {
            string strRet;

            switch (val)
            {
                case 0:
                    // No_Position
                    strRet = "No_Pos";
                    break;
                case 1:
                    // Autonomous
                    strRet = "Autonomous";
                    break;
                case 2:
                    // DGPS
                    strRet = "DGPS";
                    break;
                case 4:
                    // RTKfixed
                    strRet = "fixed";
                    break;
                case 5:
                    // RTKfloat
                    strRet = "float";
                    break;
                default:
                    strRet = "No Pos";
                    break;
            }

            return strRet;
        }

    }
}
