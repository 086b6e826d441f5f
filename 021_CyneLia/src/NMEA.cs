/*
 * Turns single comma-separated receiver sentences (GGA, GMP, HDT, GSA, GST, GSV and the HRP, RBP,
 * RBD and RRE records) into typed records, with one static parser per sentence kind. Each parser
 * splits on commas, reads fields by fixed index with the invariant culture, and either fills a new
 * record or returns the shared null* sentinel for that kind when a required field is missing or
 * malformed. Optional fields fall back to NaN, -1 or 0 inside their own try blocks, so one bad
 * field does not discard the sentence. The last* fields start out pointing at the sentinels, so
 * they are not null before anything else assigns them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CyneLia {
    public static class NMEA {
        /// <summary>
        /// Invariant culture makes '.' the decimal separator for the culture-aware parses below
        /// whatever the machine locale is, so "12.5" reads as 12.5 even where ',' is the local
        /// separator.
        /// </summary>
        static CultureInfo cultInfo = CultureInfo.InvariantCulture;

        /// <summary>
        /// Prefixes include the leading '$'; the PASHR and PSSN ones also include the record
        /// subtype, so they span the first two comma-separated fields.
        /// </summary>
        public const string GPPPM_IDENTIFIER = "$GPPPM";
        public const string GPHDT_IDENTIFIER = "$GPHDT";
        public const string GNGSA_IDENTIFIER = "$GNGSA";
        public const string GNGSA_P_IDENTIFIER = "$GPGSA";
        public const string GNGSA_L_IDENTIFIER = "$GLGSA";
        public const string GNGMP_IDENTIFIER = "$GNGMP";
        public const string GNGMP_P_IDENTIFIER = "$GPGMP";
        public const string GNGMP_L_IDENTIFIER = "$GLGMP";
        public const string GPGGA_IDENTIFIER = "$GPGGA";
        public const string GNGGA_IDENTIFIER = "$GNGGA";
        public const string RRE_IDENTIFIER = "$PASHR,RRE";
        public const string WILDCARD_GST_Identifier = "$GNGST";
        public const string WILDCARD_GST_P_Identifier = "$GPGST";
        public const string WILDCARD_GST_L_Identifier = "$GLGST";
        public const string WILDCARD_GSV_N_Identifier = "$GNGSV";
        public const string WILDCARD_GSV_P_Identifier = "$GPGSV";
        public const string WILDCARD_GSV_L_Identifier = "$GLGSV";
        public const string PSSN_HRP_IDENTIFIER = "$PSSN,HRP";
        public const string PSSN_RBP_IDENTIFIER = "$PSSN,RBP";
        public const string PSSN_RBD_IDENTIFIER = "$PSSN,RBD";

        /// <summary>
        /// Sentinel records returned on parse failure and used as start values. Being static, every
        /// failed parse of a kind hands back the same instance, and nullGGA's Dt is taken once,
        /// when the class is initialized, not at each failure.
        /// </summary>
        public static GPGGA_Data nullGGA = new GPGGA_Data() { Dt = DateTime.Now, Latitude = double.NaN, Longitude = double.NaN, PositionType = e_GPPPM_POSITION_TYPE.No_Position, SatelliteCount = 0, HDOP = Double.NaN, correctionAge = Double.NaN, Altitude = Double.NaN, GeoidalSeparation = double.NaN, BaseStationId = "0000" };
        public static GPHDT_Data nullHead = new GPHDT_Data() { HeadingValue = double.NaN };
        /// <summary>
        /// Its twelve satellite slots start at 0, whereas ParseGSA marks empty slots as -1.
        /// </summary>
        public static GNGSA_Data nullGSA = new GNGSA_Data() { OutputMode = 'E', PositionIndicator = 1, Satellites = new int[12], PDOP = 6.0 }; // default all channels used
        public static GPGST_Data nullGST = new GPGST_Data() { UTC_Time = 0, RMS_Value = 0, sdev_majAxis = 0, sdev_minAxis = 0, orient_major = 0, sdev_latitude = double.NaN, sdev_longitude = double.NaN, sdev_altitude = double.NaN };
        public static GPGMP_Data nullGMP = new GPGMP_Data() { Dt = DateTime.Now, MapProjId = "", MapZone = "", Hochwert = 0.0, Rechtswert = 0.0, ModeIndicator = "", NrOfSatellites = 0, HDOP = 0.0, Altitude = 0, GeoidalSeparation = 0.0, AgeOfDifferentialData = 0.0, DiffRefStationId_And_Checksum = "" };
        public static GPGSV_Data nullGSV = new GPGSV_Data() { TotalNrInCycle = 0, MessageNumber = 0, NrSatInView = 0, SatList = null };
        public static PSSN_HRP_Data nullHRP = new PSSN_HRP_Data() { UTC_Time = 0, heading = double.NaN, roll = double.NaN, pitch = double.NaN, stdDevH = 0, stdDevR = 0, stdDevP = 0, modeIndicator = e_HRP_ModeIndicator.No_Attitude_Available };
        public static PSSN_RBP_Data nullRBP = new PSSN_RBP_Data() { UTC_Time = 0, north = 0, east = 0, up = 0, qualityIndicator = e_RBx_QualityIndicator.Invalid, correctionAge = 0, baseStationId = string.Empty };
        public static PSSN_RBD_Data nullRBD = new PSSN_RBD_Data() { UTC_Time = 0, azimuth = 0, elevation = 0, qualityIndicator = e_RBx_QualityIndicator.Invalid };
        public static RRE_Data nullRre = new RRE_Data() { NrSat = 0, SatId = 0, RangeResidual = 0, HRMS = 1000, VRMS = 1000 };

        /// <summary>
        /// Nothing in this class assigns these; they only start at the sentinels.
        /// </summary>
        public static GPGGA_Data lastGGA = nullGGA;
        public static GPHDT_Data lastHead = nullHead;
        public static GNGSA_Data lastGSA = nullGSA;
        public static GPGST_Data lastGST = nullGST;
        public static GPGMP_Data lastGMP = nullGMP;
        public static GPGSV_Data lastGSV = nullGSV;
        public static PSSN_HRP_Data lastHRP = nullHRP;
        public static PSSN_RBP_Data lastRBP = nullRBP;
        public static PSSN_RBD_Data lastRBD = nullRBD;
        public static RRE_Data lastRre = nullRre;

        /// <summary>
        /// Reads field 1 (time), 2 and 4 (latitude and longitude as written, without the hemisphere
        /// letters in 3 and 5), 6 to 9, 11, 13 and 14. Latitude, longitude, altitude and geoidal
        /// separation are required and reject the whole sentence with nullGGA, while position type,
        /// satellite count, HDOP and correction age fall back on their own. With fewer than 15
        /// fields, strSplit[14] throws and the outer catch logs the full sentence.
        /// </summary>
        public static GPGGA_Data ParseGGA(string str) {
            string[] strSplit = str.Split(',');
            try {
                GPGGA_Data res = new GPGGA_Data();
                // UTC-GGA --> 2 digit hH, 2 digit mM, 6 digit sS.f  [HHMMSS]
                try {
                    // Two-digit fractions such as "123519.00" match here; "123519.000" throws, is
                    // logged and is retried with three digits. Only a time is given, so the date
                    // part comes from the current day.
                    res.Dt = DateTime.ParseExact(strSplit[1], "HHmmss.ff", cultInfo);
                } catch (Exception fexc) {
                    obmeno.Util.Logger.writeToLogFile("ParseGGA: invalid DateTime format detected: " + fexc.Message);
                    // If this also fails, for example on an empty time field, the exception
                    // reaches the outer catch and nullGGA is returned.
                    res.Dt = DateTime.ParseExact(strSplit[1], "HHmmss.fff", cultInfo);
                }
                // latitude
                try {
                    res.Latitude = double.Parse(strSplit[2], cultInfo);
                } catch {
                    res.Latitude = double.NaN;
                    // An empty or non-numeric latitude rejects the whole sentence, discarding the
                    // time already parsed.
                    return nullGGA;
                }
                // longitude
                try {
                    res.Longitude = double.Parse(strSplit[4], cultInfo);
                } catch {
                    res.Longitude = double.NaN;
                    return nullGGA;
                }
                try {
                    // Enum.Parse accepts the numeric quality digit as the underlying enum value,
                    // so "4" maps to the member with value 4 and an undefined number still parses;
                    // an empty field throws and falls back to No_Position.
                    res.PositionType = (e_GPPPM_POSITION_TYPE)Enum.Parse(typeof(e_GPPPM_POSITION_TYPE), strSplit[6]);
                } catch {
                    res.PositionType = e_GPPPM_POSITION_TYPE.No_Position;
                }
                try {
                    // No culture argument here, unlike the doubles; a plain count such as "08"
                    // gives 8.
                    res.SatelliteCount = int.Parse(strSplit[7]);
                } catch {
                    res.SatelliteCount = 0;
                }
                try {
                    res.HDOP = double.Parse(strSplit[8], cultInfo);
                } catch {
                    res.HDOP = double.NaN;
                }
                try {
                    res.Altitude = double.Parse(strSplit[9], cultInfo);
                } catch {
                    res.Altitude = double.NaN;
                    return nullGGA;
                }
                try {
                    // Correction age is optional, so an empty field 13 gives NaN instead of
                    // rejecting the sentence.
                    res.correctionAge = double.Parse(strSplit[13], cultInfo);
                } catch {
                    res.correctionAge = double.NaN;
                }
                // geoidal field
                try {
                    // Field 11 is required here: failure is logged and rejects the sentence,
                    // whereas ParseGMP falls back to 0 for its geoidal field.
                    res.GeoidalSeparation = double.Parse(strSplit[11], cultInfo);
                } catch (Exception excG) {
                    obmeno.Util.Logger.writeToLogFile("ParseGGA: invalid GeoidalSeparation format detected: " + excG.Message);
                    res.GeoidalSeparation = 0.0;
                    return nullGGA;
                }
                // diff reference id and checksum field
                string[] prs = strSplit[14].Split('*');
                // Field 14 holds the station id joined to the checksum, so "0000*47" gives "0000";
                // an empty id gives an empty string, not the sentinel's "0000".
                res.BaseStationId = prs[0];

                return res;
            } catch (Exception exc) {
                string excCode = exc.Message;
                // Unlike the other parsers' outer catches, this one logs the raw sentence before
                // returning the sentinel.
                obmeno.Util.Logger.writeToLogFile("*** exception parsing GPGGA string : " + str + "" + "excCode: " + excCode + " !! ***");
                return nullGGA;
            }
        }

        /// <summary>
        /// Time is handled as in ParseGGA. Projection id and zone are copied as text, and the two
        /// grid coordinates, satellite count, HDOP and altitude in fields 4 to 9 must parse, or the
        /// whole sentence becomes nullGMP without a log entry. Geoidal separation (field 10) and
        /// correction age (field 11) fall back to 0.0 rather than NaN.
        /// </summary>
        public static GPGMP_Data ParseGMP(string str) {
            string[] strSplit = str.Split(',');
            try {
                GPGMP_Data res = new GPGMP_Data();
                // UTC-GGA --> 2 digit hH, 2 digit mM, 6 digit sS.f  [HHMMSS]
                try {
                    res.Dt = DateTime.ParseExact(strSplit[1], "HHmmss.ff", cultInfo);
                } catch (Exception fexc) {
                    obmeno.Util.Logger.writeToLogFile("ParseGMP: invalid DateTime format detected: " + fexc.Message);
                    res.Dt = DateTime.ParseExact(strSplit[1], "HHmmss.fff", cultInfo);
                }
                res.MapProjId = strSplit[2];
                res.MapZone = strSplit[3];
                res.Hochwert = double.Parse(strSplit[4], cultInfo);
                res.Rechtswert = double.Parse(strSplit[5], cultInfo);
                res.ModeIndicator = strSplit[6];
                res.NrOfSatellites = int.Parse(strSplit[7]);
                res.HDOP = double.Parse(strSplit[8], cultInfo);
                res.Altitude = double.Parse(strSplit[9], cultInfo);
                // geoidal field
                try {
                    res.GeoidalSeparation = double.Parse(strSplit[10], cultInfo);
                } catch {
                    res.GeoidalSeparation = 0.0;
                }
                try {
                    res.AgeOfDifferentialData = double.Parse(strSplit[11], cultInfo);
                } catch {
                    res.AgeOfDifferentialData = 0.0;
                }

                return res;
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullGMP;
            }
        }

        /// <summary>
        /// Reads only field 1: an empty heading returns nullHead without throwing, and a
        /// non-numeric one ends in the catch with the same result.
        /// </summary>
        public static GPHDT_Data ParseHDT(string str) {
            System.Globalization.CultureInfo cInfo = System.Globalization.CultureInfo.InvariantCulture;
            string[] strSplit = str.Split(',');
            try {
                GPHDT_Data res = new GPHDT_Data();
                if (!string.IsNullOrEmpty(strSplit[1])) {
                    // After parsing, the value is mirrored as 360 minus it: 90 becomes 270, and 0
                    // becomes 360 rather than 0.
                    res.HeadingValue = double.Parse(strSplit[1], cInfo);

                    // invert heading --> 360 - heading value 
                    res.HeadingValue = 360.0 - res.HeadingValue;

                    return res;
                } else {
                    return nullHead;
                }
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullHead;
            }
        }

        /// <summary>
        /// Field 1 must be a single character; char.Parse throws on empty or longer text, giving
        /// nullGSA. Every later field is optional.
        /// </summary>
        public static GNGSA_Data ParseGSA(string str) {
            CultureInfo cInfo = CultureInfo.InvariantCulture;
            string[] strSplit = str.Split(',');
            try {
                GNGSA_Data res = new GNGSA_Data();
                res.OutputMode = char.Parse(strSplit[1]);
                try {
                    res.PositionIndicator = int.Parse(strSplit[2], cInfo);
                } catch {
                    // -1 marks an empty or unreadable mode field.
                    res.PositionIndicator = -1;
                }
                // parse sat IDs
                res.Satellites = new int[12];
                // Fields 3 to 14 hold up to twelve satellite ids. Empty slots and slots past the
                // end of a short sentence both become -1, because the index error is caught per
                // slot.
                for (int i = 0; i <= 11; i++) {
                    try {
                        if (!string.IsNullOrEmpty(strSplit[i + 3]))
                            res.Satellites[i] = int.Parse(strSplit[i + 3], cInfo);
                        else res.Satellites[i] = -1;
                    } catch {
                        res.Satellites[i] = -1;
                    }
                }
                // PDOP
                try {
                    // With fewer than 16 fields, PDOP becomes NaN instead of rejecting the
                    // sentence.
                    res.PDOP = double.Parse(strSplit[15], cInfo);
                } catch {
                    res.PDOP = Double.NaN;
                }
                return res;
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullGSA;
            }
        }

        /// <summary>
        /// Only the time in field 1 is required; fields 2 to 8 each fall back to NaN alone. In the
        /// first example above, empty fields 3 to 5 become NaN while RMS 0.9 and the deviations
        /// 0.7, 0.5 and 1.4 are kept.
        /// </summary>
        public static GPGST_Data ParseWildcardGST(string str) {
            //GPGST-NMEA-0183ConformedString: $GPGST,155554.000,0.9,,,,0.7,0.5,1.4*6c
            //GPGST-P_CRC-ConformedString: $GPGST,155554.000,0.9,0.9,243.1,356.9,0.7,0.5,1.4*00
            //new string format: $GPGST,155554.000,0.9,0.9,243.1,356.9,0.7,0.5,1.4*00

            string[] strSplit = str.Split(',');
            try {
                GPGST_Data res = new GPGST_Data();

                // Time stays a raw hhmmss number, so "155554.000" becomes 155554.0, not a DateTime
                // as in ParseGGA.
                res.UTC_Time = double.Parse(strSplit[1], cultInfo);
                try { res.RMS_Value = double.Parse(strSplit[2], cultInfo); } catch { res.RMS_Value = Double.NaN; }
                try { res.sdev_majAxis = double.Parse(strSplit[3], cultInfo); } catch { res.sdev_majAxis = Double.NaN; }
                try { res.sdev_minAxis = double.Parse(strSplit[4], cultInfo); } catch { res.sdev_minAxis = Double.NaN; }
                try { res.orient_major = double.Parse(strSplit[5], cultInfo); } catch { res.orient_major = Double.NaN; }
                try { res.sdev_latitude = double.Parse(strSplit[6], cultInfo); } catch { res.sdev_latitude = Double.NaN; }
                try { res.sdev_longitude = double.Parse(strSplit[7], cultInfo); } catch { res.sdev_longitude = Double.NaN; }
                // The last field carries the checksum: "1.4*6c" is cut at '*' to "1.4". Without a
                // '*', IndexOf returns -1, Substring throws and the value becomes NaN.
                try { res.sdev_altitude = double.Parse(strSplit[8].Substring(0, strSplit[8].IndexOf('*')), cultInfo); } catch { res.sdev_altitude = Double.NaN; }
                return res;
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullGST;
            }
        }

        /// <summary>
        /// Parses one GSV sentence into header counts plus one SatInfo per four-field group, each
        /// tagged with the constellation taken from the prefix. Here the split is inside the try,
        /// so even a null input ends as nullGSV.
        /// </summary>
        public static GPGSV_Data ParseWildcardGSV(string str) {
            //Old GSV-NMEA string: $GPGSV,1,1,3,23,02,256,19,26,29,178,54,30,30,116,08*59
            //Old GSV-P_CRC-ConformedString: $GPGSV,1,1,3,23,02,256,19,26,29,178,54,30,30,116,08*40
            //New GSV-WILDCARD-ConformedString: $GPGSV,1,1,4,23,02,256,19,26,29,178,54,30,30,116,08,31,56,133,50*55
            try {
                string[] strSplit = str.Split(',');
                GPGSV_Data res = new GPGSV_Data();

                eSatelliteTyp sat = eSatelliteTyp.GPS;
                // $GPGSV means GPS, $GLGSV GLONASS and $GAGSV Galileo; any other prefix, including
                // the combined $GNGSV, keeps the GPS default.
                switch (strSplit[0]) {
                    case WILDCARD_GSV_P_Identifier:
                        sat = eSatelliteTyp.GPS;
                        break;
                    case WILDCARD_GSV_L_Identifier:
                        sat = eSatelliteTyp.GLONASS;
                        break;
                    case "$GAGSV":
                        sat = eSatelliteTyp.GALILEO;
                        break;

                }

                try {
                    // Header fields that fail to parse become -1 instead of rejecting the
                    // sentence.
                    res.TotalNrInCycle = int.Parse(strSplit[1], cultInfo);
                } catch {
                    res.TotalNrInCycle = -1;
                }
                try {
                    res.MessageNumber = int.Parse(strSplit[2], cultInfo);
                } catch {
                    res.MessageNumber = -1;
                }
                try {
                    res.NrSatInView = int.Parse(strSplit[3], cultInfo);
                } catch {
                    res.NrSatInView = -1;
                }
                res.SatList = new List<SatInfo>();
                int firstIndex = 4, iSvPrnNumber = -1, iDb = -1;
                double dElevation = Double.NaN, dAzimuth = Double.NaN;
                // Each satellite takes four fields after the three header fields. With the
                // 4-satellite example, 20 fields give (20-3)/4 = 4 entries; a 17-field sentence
                // gives 3. The last entry's signal field carries "*checksum", which is removed
                // before its Db is parsed.
                for (int i = 0; i < (strSplit.Length - 3) / 4; i++) {
                    try {
                        iSvPrnNumber = int.Parse(strSplit[4 + i * 4], cultInfo);
                    } catch {
                        iSvPrnNumber = -1;
                    }
                    try {
                        dElevation = double.Parse(strSplit[firstIndex + i * 4 + 1], cultInfo);
                    } catch {
                        dElevation = Double.NaN;
                    }
                    try {
                        dAzimuth = double.Parse(strSplit[firstIndex + i * 4 + 2], cultInfo);
                    } catch {
                        dAzimuth = Double.NaN;
                    }
                    try {
                        // Split('*') keeps the part before the checksum on the last group; an
                        // empty signal field gives -1.
                        iDb = int.Parse(strSplit[firstIndex + i * 4 + 3].Split('*')[0], cultInfo);
                    } catch {
                        iDb = -1;
                    }

                    // Each group adds an entry even when all four values failed, so SatList.Count
                    // follows the field count, not the number of readable satellites.
                    res.SatList.Add(new SatInfo() { SvPrnNumber = iSvPrnNumber, Elevation = dElevation, Azimuth = dAzimuth, Db = iDb, SatelliteType = sat });
                }
                return res;
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullGSV;
            }
        }

        /// <summary>
        /// An empty field 2 gives nullHRP. Time, heading (field 4) and the mode indicator (field
        /// 11) must parse or the catch returns nullHRP, while roll, pitch and the three deviations
        /// in fields 5 to 9 fall back to NaN.
        /// </summary>
        public static PSSN_HRP_Data ParseHRP(string str) {
            string[] strSplit = str.Split(',');
            try {
                PSSN_HRP_Data res = new PSSN_HRP_Data();
                if (!string.IsNullOrEmpty(strSplit[2])) {
                    res.UTC_Time = double.Parse(strSplit[2], cultInfo);
                    res.heading = double.Parse(strSplit[4], cultInfo);

                    try { res.roll = double.Parse(strSplit[5], cultInfo); } catch { res.roll = Double.NaN; }
                    try { res.pitch = double.Parse(strSplit[6], cultInfo); } catch { res.pitch = Double.NaN; }

                    try { res.stdDevH = double.Parse(strSplit[7], cultInfo); } catch { res.stdDevH = Double.NaN; }
                    try { res.stdDevR = double.Parse(strSplit[8], cultInfo); } catch { res.stdDevR = Double.NaN; }
                    try { res.stdDevP = double.Parse(strSplit[9], cultInfo); } catch { res.stdDevP = Double.NaN; }
                    // Negative pitch is moved into the 0 to 360 range, so -1.053 becomes 358.947;
                    // positive values pass unchanged.
                    if (!Double.IsNaN(res.pitch) && (res.pitch < 0))
                        res.pitch = 360 - Math.Abs(res.pitch);
                    // Enum.Parse takes a member name or its number as text; an unknown name or
                    // empty field throws and discards the parsed record.
                    res.modeIndicator = (e_HRP_ModeIndicator)Enum.Parse(typeof(e_HRP_ModeIndicator), strSplit[11]);
                    return res;
                } else {
                    return nullHRP;
                }
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullHRP;
            }
        }

        /// <summary>
        /// Field 2 gates the sentence as in ParseHRP. North, east, up (fields 4 to 6) and
        /// correction age (field 10) fall back to NaN, but the quality indicator in field 8 must
        /// parse and field 11 must exist, or the result is nullRBP.
        /// </summary>
        public static PSSN_RBP_Data ParseRBP(string str) {
            string[] strSplit = str.Split(',');
            try {
                PSSN_RBP_Data res = new PSSN_RBP_Data();
                if (!string.IsNullOrEmpty(strSplit[2])) {
                    try {
                        res.UTC_Time = double.Parse(strSplit[2], cultInfo);
                    } catch {
                        res.UTC_Time = double.NaN;
                    }
                    try { res.north = double.Parse(strSplit[4], cultInfo); } catch { res.north = double.NaN; }
                    try { res.east = double.Parse(strSplit[5], cultInfo); } catch { res.east = Double.NaN; }
                    try { res.up = double.Parse(strSplit[6], cultInfo); } catch { res.up = Double.NaN; }
                    res.qualityIndicator = (e_RBx_QualityIndicator)Enum.Parse(typeof(e_RBx_QualityIndicator), strSplit[8]);
                    try { res.correctionAge = double.Parse(strSplit[10], cultInfo); } catch { res.correctionAge = Double.NaN; }
                    // Copied as text, so if this is the last field it still carries the '*'
                    // checksum.
                    res.baseStationId = strSplit[11];
                    return res;
                } else {
                    return nullRBP;
                }
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullRBP;
            }
        }

        /// <summary>
        /// Same gate on field 2; azimuth (field 4) and elevation (field 5) fall back to NaN, while
        /// a failed quality indicator in field 7 returns nullRBD.
        /// </summary>
        public static PSSN_RBD_Data ParseRBD(string str) {
            string[] strSplit = str.Split(',');
            try {
                PSSN_RBD_Data res = new PSSN_RBD_Data();
                if (!string.IsNullOrEmpty(strSplit[2])) {
                    try {
                        res.UTC_Time = double.Parse(strSplit[2], cultInfo);
                    } catch {
                        res.UTC_Time = double.NaN;
                    }
                    try {
                        res.azimuth = double.Parse(strSplit[4], cultInfo);
                    } catch {
                        res.azimuth = double.NaN;
                    }
                    try { res.elevation = double.Parse(strSplit[5], cultInfo); } catch { res.elevation = Double.NaN; }
                    res.qualityIndicator = (e_RBx_QualityIndicator)Enum.Parse(typeof(e_RBx_QualityIndicator), strSplit[7]);
                    return res;
                } else {
                    return nullRBD;
                }
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullRBD;
            }
        }

        /// <summary>
        /// The satellite count in field 2 locates the closing RMS values: HRMS is read at index
        /// 2*NrSat+3 and VRMS at 2*NrSat+4. With NrSat = 3 these are fields 9 and 10, two fields
        /// per satellite from fields 3 and 4 on. Each field falls back on its own to -1 or NaN, so
        /// a malformed sentence still yields a record.
        /// </summary>
        public static RRE_Data ParseRRE(string str) {
            string[] strSplit = str.Split(',');
            try {
                RRE_Data res = new RRE_Data();
                try {
                    res.NrSat = int.Parse(strSplit[2], cultInfo);
                } catch {
                    res.NrSat = -1;
                }
                try {
                    res.SatId = int.Parse(strSplit[3], cultInfo);
                } catch {
                    res.SatId = -1;
                }

                try { res.RangeResidual = double.Parse(strSplit[4], cultInfo); } catch { res.RangeResidual = Double.NaN; }
                try {
                    // If NrSat failed and is -1, the index becomes 1, which holds the record name
                    // and so gives NaN.
                    res.HRMS = double.Parse(strSplit[(2 * res.NrSat - 2) + 5], cultInfo);
                } catch {
                    res.HRMS = Double.NaN;
                }
                try {
                    // The last field carries "*checksum", which Split('*') strips before parsing.
                    res.VRMS = double.Parse(strSplit[(2 * res.NrSat - 2) + 6].Split('*')[0], cultInfo);
                } catch {
                    res.VRMS = Double.NaN;
                }
                return res;
            } catch (Exception exc) {
                string excCode = exc.Message;
                return nullRre;
            }
        }
    } // end NMEA

} // end namespace
