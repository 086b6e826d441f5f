/*
 * Links a side bar UI to a CAN bus. User actions in the side bar set limit and slope state, and
 * that state is turned into hex-encoded request strings sent through the global measuring system.
 * From a selected line and the current position, SetLine, dLot and CheckOk compute a start point
 * and a height offset, which go out as a start and slope request. A static Windows Forms timer
 * resends the last start point or slope request every 500 ms, and decoded status messages start or
 * stop it. The timer, the delegates and the pending requests are static, so all instances share
 * them.
 */
using obmeno.PaL;
using aldenor.GEO;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace garviLor.Sources.Assistenten
{
    public class Copilot
    {
        /// <summary>
        /// Invoked with no arguments at the end of the Cancel action, after both subscriptions and
        /// the timer have been released.
        /// </summary>
        public CoPilotCloseDelegate Close { get; set; }
        /// <summary>
        /// Created in the constructor with the language. Its Event_Aktion drives Event_Aktion here,
        /// it receives HaveDone updates, and it supplies Lower_Value, Upper_Value, slant_Value and
        /// Menu_State.
        /// </summary>
        public obmeno.CoPilot.SideBar CoPilotWindow { get; set; }

        /// <summary>
        /// Raised with a new object and empty EventArgs on both SelectLine and
        /// Cancel_LineSelection.
        /// </summary>
        public PointOrLineSelectDelegate PointOrLineSelect { get; set; }
        public ChangeBucketTipLocationDelegate ChangeBucketTipLocation { get; set; }

        /// <summary>
        /// Combines the horizontal offset that CheckOk computes, relative to the excavator
        /// position, with the height difference in startPointZ; both stay zero until CheckOk runs.
        /// </summary>
        public Point3D StartPoint
        {
            get { return new Point3D(startPoint.x, startPoint.y, startPointZ); }
        }
        /// <summary>
        /// Set to LineStarted by the select and cancel actions, to LineSelected by SetLine and to
        /// CheckOk by CheckOk; no method checks the current state before changing it.
        /// </summary>
        public eStateCopilot StateCopilot { get; set; }

        /// <summary>
        /// Used for parsing the status hex digits, so the result does not depend on the machine
        /// culture.
        /// </summary>
        public static System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// The backing field is static, so a delegate assigned through any instance is shared by
        /// every Copilot instance.
        /// </summary>
        private static CopilotStartPoint_delegate m_copilotStartPoint_delegate = null;
        public CopilotStartPoint_delegate CopilotStartPointDelegate
        {
            get { return m_copilotStartPoint_delegate; }
            set { m_copilotStartPoint_delegate = value; }
        }

        /// <summary>
        /// Also static. It returns the current position: its Z makes limits relative and its X, Y
        /// and Z anchor CheckOk. It is invoked without a null check, so it must be assigned before
        /// a limit is sent or CheckOk runs.
        /// </summary>
        private static CopilotAlb_delegate m_copilotAlb_delegate = null;
        public CopilotAlb_delegate CopilotAlbDelegate
        {
            get { return m_copilotAlb_delegate; }
            set { m_copilotAlb_delegate = value; }
        }

        /// <summary>
        /// Maps each message kind to the eight-digit identifier that GenCoPilotCanString places
        /// after the leading "e"; the two received kinds are the identifiers regexCoPilot matches
        /// with r = 67 and r = 65.
        /// </summary>
        private Dictionary<eCanMsgTypes, string> canIdDict = new Dictionary<eCanMsgTypes, string>
        {
            {eCanMsgTypes.LimitsSend, "18FF85FE"},
            {eCanMsgTypes.StartAndSlopeSend, "18FF87FE"},
            {eCanMsgTypes.StatusStartAndSlopesReceived, "18FF67FE"},
            {eCanMsgTypes.StatusLimitsReceived, "18FF65FE"}
        };

        /// <summary>
        /// Written by dLot and read by CheckOk; unless dLot has run first, these stay at the
        /// origin.
        /// </summary>
        private Util.Point2D footOfPerpendicular = new Util.Point2D { x = 0, y = 0 };
        private Util.Point2D intersectionPoint = new Util.Point2D { x = 0, y = 0 };
        /// <summary>
        /// Start point relative to the excavator position, written by CheckOk and exposed through
        /// StartPoint.
        /// </summary>
        private Util.Point2D startPoint = new Util.Point2D { x = 0, y = 0 };

        private aldenor.Language.eAldenorLanguage language = aldenor.Language.eAldenorLanguage.Unknown;

        #region CoPilot conversation vars

        /// <summary>
        /// Set by the ON and OFF actions; a limits request is sent only while both flags are true.
        /// </summary>
        private bool upperLimitOn = false;
        private bool lowerLimitOn = false;
        /// <summary>
        /// Absolute heights from the side bar; they are sent as differences to the current Z from
        /// CopilotAlbDelegate.
        /// </summary>
        private double upperValue = 0;
        private double lowerValue = 0;
        /// <summary>
        /// slantDirection starts at -1, so a slant value change before any direction action sends a
        /// negative slope.
        /// </summary>
        private double slantValue = 0;
        private int slantDirection = -1;

        #endregion CoPilot conversation vars

        /// <summary>
        /// Subscribes to the side bar actions and to the static CAN receive delegate; only the
        /// Cancel action removes both subscriptions again.
        /// </summary>
        public Copilot(aldenor.Language.eAldenorLanguage lg)
        {
            this.language = lg;
            CoPilotWindow = new obmeno.CoPilot.SideBar(lg);
            StateCopilot = eStateCopilot.None;
            CoPilotWindow.Event_Aktion += new System.EventHandler<obmeno.CoPilot.Aktion>(Event_Aktion);
            zendeNia.Sensor.Cl_Modbus_Messung.CopilotMsgReceivedDelegate += new zendeNia.Sensor.CopilotMsgReceived_delegate(CheckReceivedCoPilotCanString);
        }



        /// <summary>
        /// Each action updates the conversation state and, where needed, builds a request with
        /// GenCoPilotCanString and sends it when the global measuring system exists. Slope requests
        /// are also kept for the periodic resend.
        /// </summary>
        private void Event_Aktion(object sender, obmeno.CoPilot.Aktion e)
        {
            switch (e.Response)
            {
                case obmeno.CoPilot.eAktion.Cancel:
                    {
                        // Removing with a new delegate instance works because delegates compare
                        // equal by target and method.
                        CoPilotWindow.Event_Aktion -= new System.EventHandler<obmeno.CoPilot.Aktion>(Event_Aktion);
                        zendeNia.Sensor.Cl_Modbus_Messung.CopilotMsgReceivedDelegate -= new zendeNia.Sensor.CopilotMsgReceived_delegate(CheckReceivedCoPilotCanString);
                        // The timer is static, so stopping and disposing it also ends resending
                        // for other instances; StartVemconSendTimer creates a new one on next use.
                        StopVemconSendTimer();
                        if (m_timerSendWhileActive != null)
                        {
                            m_timerSendWhileActive.Tick -= new EventHandler(m_t_Tick);
                            m_timerSendWhileActive.Dispose();
                            m_timerSendWhileActive = null;
                        }
                        if(Close != null) Close();
                        break;
                    }
                case obmeno.CoPilot.eAktion.SelectLine:
                    {
                        StateCopilot = eStateCopilot.LineStarted;
                        if (PointOrLineSelect != null) PointOrLineSelect(new object(), new EventArgs());
                        break;
                    }
                case obmeno.CoPilot.eAktion.LowerLimit_OFF:
                    {
                        lowerLimitOn = false;
                        break;
                    }
                case obmeno.CoPilot.eAktion.LowerLimit_ON:
                    {
                        lowerLimitOn = true;
                        // Switching a limit on stops the periodic start point or slope resend.
                        StopVemconSendTimer();
                        if(upperLimitOn)
                        {
                            // Limits are sent relative to the current height: with upperValue
                            // 102.0 and Z 101.5, the upper field carries 0.5.
                            double cm = CopilotAlbDelegate().Z;
                            // A limits request has no use for the start or slope fields, so NaN is
                            // passed for them.
                            string request = GenCoPilotCanString(eCanMsgTypes.LimitsSend, double.NaN, double.NaN, double.NaN, upperValue - cm, lowerValue - cm, eVemconDirection.toMe, eVemconForWhom.startAndSlope);
                            if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                            {
                                zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(request);
                            }
                        }
                        break;
                    }
                case obmeno.CoPilot.eAktion.Cancel_LineSelection:
                    {
                        StateCopilot = eStateCopilot.LineStarted;
                        if (PointOrLineSelect != null) PointOrLineSelect(new object(), new EventArgs());
                        break;
                    }
                case obmeno.CoPilot.eAktion.LowerLimit_Change:
                    {
                        // The value is stored even while a limit is off, so it applies once both
                        // limits are switched on.
                        lowerValue = CoPilotWindow.Lower_Value;
                        if (lowerLimitOn && upperLimitOn)
                        {
                            double co = CopilotAlbDelegate().Z;
                            string coRequest = GenCoPilotCanString(eCanMsgTypes.LimitsSend, double.NaN, double.NaN, double.NaN, upperValue - co, lowerValue - co, eVemconDirection.toMe, eVemconForWhom.startAndSlope);
                            if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                            {
                                zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(coRequest);
                            }
                        }
                        break;
                    }
                case obmeno.CoPilot.eAktion.slant_Direction_Change_ToPos:
                    {
                        // Direction +1 sends the side bar value unchanged; ToNeg below sends it
                        // negated.
                        slantDirection = 1;
                        slantValue = CoPilotWindow.slant_Value;
                        string request = GenCoPilotCanString(eCanMsgTypes.StartAndSlopeSend, 0, 0, slantValue, 0, 0, eVemconDirection.toMe, eVemconForWhom.slope);
                        if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                        {
                            zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(request);
                        }
                        // Kept so that m_t_Tick resends it every 500 ms while the side bar is not
                        // in the Line menu.
                        sendSlopeToCoPilotConnection = request;
                        StartVemconSendTimer();
                        break;
                    }
                case obmeno.CoPilot.eAktion.slant_Direction_Change_ToNeg:
                    {
                        slantDirection = -1;
                        slantValue = -CoPilotWindow.slant_Value;
                        string request = GenCoPilotCanString(eCanMsgTypes.StartAndSlopeSend, 0, 0, slantValue, 0, 0, eVemconDirection.toMe, eVemconForWhom.slope);
                        if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                        {
                            zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(request);
                        }
                        sendSlopeToCoPilotConnection = request;
                        StartVemconSendTimer();
                        break;
                    }
                case obmeno.CoPilot.eAktion.slant_Value_Change:
                    {
                        // Keeps the sign of the last direction action.
                        slantValue = CoPilotWindow.slant_Value * slantDirection;
                        string request = GenCoPilotCanString(eCanMsgTypes.StartAndSlopeSend, 0, 0, slantValue, 0, 0, eVemconDirection.toMe, eVemconForWhom.slope);
                        if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                        {
                            zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(request);
                        }
                        sendSlopeToCoPilotConnection = request;
                        StartVemconSendTimer();
                        break;
                    }
                case obmeno.CoPilot.eAktion.UpperLimit_Change:
                    {
                        // Stored in all cases; sent only while both limits are on.
                        upperValue = CoPilotWindow.Upper_Value;
                        if (lowerLimitOn && upperLimitOn)
                        {
                            double cm = CopilotAlbDelegate().Z;
                            string coRequest = GenCoPilotCanString(eCanMsgTypes.LimitsSend, double.NaN, double.NaN, double.NaN, upperValue - cm, lowerValue - cm, eVemconDirection.toMe, eVemconForWhom.startAndSlope);
                            if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                            {
                                zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(coRequest);
                            }
                        }
                        break;
                    }
                case obmeno.CoPilot.eAktion.UpperLimit_OFF:
                    {
                        upperLimitOn = false;
                        break;
                    }
                // Like LowerLimit_ON, this sends the stored values and does not reread the side
                // bar.
                case obmeno.CoPilot.eAktion.UpperLimit_ON:
                    {
                        upperLimitOn = true;
                        StopVemconSendTimer();
                        if(lowerLimitOn)
                        {
                            double cm = CopilotAlbDelegate().Z;
                            string request = GenCoPilotCanString(eCanMsgTypes.LimitsSend, double.NaN, double.NaN, double.NaN, upperValue - cm, lowerValue - cm, eVemconDirection.toMe, eVemconForWhom.startAndSlope);
                            if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                            {
                                zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(request);
                            }
                        }
                        break;
                    }
            }

        }


        /// <summary>
        /// Builds "e", the identifier, "8", then 16 hex digits of payload (eight bytes); kinds
        /// other than the two send kinds get no payload.
        /// </summary>
        private string GenCoPilotCanString(eCanMsgTypes what, double startX, double startY, double slope, double upLim, double lowLim, eVemconDirection pdirection, eVemconForWhom pforWhom)
        {
            // An unknown message kind throws KeyNotFoundException here.
            string iD = "e" + canIdDict[what] + "8";
            switch (what)
            {
                case eCanMsgTypes.LimitsSend:
                    {
                        // Each limit is offset by 10 and scaled by 1000 into a signed 16-bit
                        // value: -0.5 gives 9500 = 0x251C, sent as "1C25". Only values from about
                        // -42.768 to 22.767 fit a short.
                        short llimit = (short)Math.Round((lowLim + 10) * 1000);
                        short ulimit = (short)Math.Round((upLim + 10) * 1000);

                        string llimiths = llimit.ToString("X4");
                        llimiths = HighLowReverse(llimiths);
                        string ulimiths = ulimit.ToString("X4");
                        ulimiths = HighLowReverse(ulimiths);

                        // Payload order is upper limit, FFFF, lower limit, FFFF.
                        iD += ulimiths + "FFFF" + llimiths + "FFFF";
                        // Only the first 12 digits are kept, matching the 12 digits the receive
                        // pattern captures for comparison.
                        lastRequestLimits = ulimiths + "FFFF" + llimiths;
                    }
                    break;
                case eCanMsgTypes.StartAndSlopeSend:
                    {
                        // Start coordinates use the same +10, ×1000 encoding: a zero start gives
                        // 10000 = 0x2710, sent as "1027".
                        short startx = (short)Math.Round((startX + 10) * 1000);
                        short starty = (short)Math.Round((startY + 10) * 1000);
                        // The slope is offset by 180 and scaled by 100: 2.5 gives 18250 = 0x474A,
                        // sent as "4A47". It fits a short only below about 147.67.
                        short inclination = (short)Math.Round((slope + 180) * 100);
                        string startxhs = startx.ToString("X4");
                        startxhs = HighLowReverse(startxhs);
                        string startyhs = starty.ToString("X4");
                        startyhs = HighLowReverse(startyhs);
                        string slopehs = inclination.ToString("X4");
                        slopehs = HighLowReverse(slopehs);
                        // The last two payload bytes come from canRequestDict by direction and
                        // target; a pair missing from it throws KeyNotFoundException.
                        string reqeustString = canRequestDict[new sVemconRequest { direction = pdirection, forWhom = pforWhom}];
                        iD += startxhs + startyhs + slopehs + reqeustString;
                        lastRequestStartAndSlope = startxhs + startyhs + slopehs;
                    }
                    break;
            }
            return iD;
        }

        /// <summary>
        /// Supplies the final four digits of a start and slope request; this file only looks up
        /// toMe entries.
        /// </summary>
        private static Dictionary<sVemconRequest, string> canRequestDict = new Dictionary<sVemconRequest, string>
        {
            {new sVemconRequest{direction= eVemconDirection.both, forWhom = eVemconForWhom.startAndSlope}, "00B0"},
            {new sVemconRequest{direction= eVemconDirection.both, forWhom = eVemconForWhom.dgm}, "00F0"},
            {new sVemconRequest{direction= eVemconDirection.both, forWhom = eVemconForWhom.slope}, "0070"},
            {new sVemconRequest{direction= eVemconDirection.toMe, forWhom = eVemconForWhom.startAndSlope}, "0090"},
            {new sVemconRequest{direction= eVemconDirection.toMe, forWhom = eVemconForWhom.dgm}, "00D0"},
            {new sVemconRequest{direction= eVemconDirection.toMe, forWhom = eVemconForWhom.slope}, "0050"},
            {new sVemconRequest{direction= eVemconDirection.awayFromMe, forWhom = eVemconForWhom.startAndSlope}, "00A0"},
            {new sVemconRequest{direction= eVemconDirection.awayFromMe, forWhom = eVemconForWhom.dgm}, "00E0"},
            {new sVemconRequest{direction= eVemconDirection.awayFromMe, forWhom = eVemconForWhom.slope}, "0060"},
        };

        /// <summary>
        /// Swaps the bytes of a four-digit hex word so the low byte comes first: "251C" becomes
        /// "1C25". Shorter input is returned unchanged, and longer input keeps only its first four
        /// digits.
        /// </summary>
        private static string HighLowReverse(string input)
        {
            if (input.Length < 4) return input;
            return input.Substring(2, 2) + input.Substring(0, 2);
        }
        /// <summary>
        /// Created lazily by StartVemconSendTimer, disposed by the Cancel action and shared by all
        /// instances.
        /// </summary>
        private static System.Windows.Forms.Timer m_timerSendWhileActive = null;
        /// <summary>
        /// Payload digits of the last sent requests, compared with the digits echoed in incoming
        /// messages; a mismatch is only logged.
        /// </summary>
        private static string lastRequestLimits = String.Empty;
        private static string lastRequestStartAndSlope = String.Empty;

        /// <summary>
        /// Accepts identifiers 18FF85FE, 18FF87FE, 18FF65FE and 18FF67FE. r holds the two varying
        /// digits, v the next 12 digits and s the 4 after them; only uppercase hex digits match.
        /// </summary>
        private static Regex regexCoPilot = new Regex(@"e18FF(?<r>[86]{1}[57]{1})FE8(?<v>[0-9A-F]{12})(?<s>[0-9A-F]{4})");

        static double startPointZ = 0.0;
        /// <summary>
        /// Last automatic state decoded from a status message; it decides whether the resend timer
        /// runs.
        /// </summary>
        static private obmeno.CoPilot.eHaveDone seltsam = obmeno.CoPilot.eHaveDone.AutomaticDeaktiv;

        /// <summary>
        /// m_t_Tick resends the start point request in the Line menu and the slope request
        /// otherwise; each stays empty until CheckOk or a slant action sets it.
        /// </summary>
        static string sendStartPointToCoPilotConnection = string.Empty;
        static string sendSlopeToCoPilotConnection = string.Empty;

        /// <summary>
        /// Handles strings from the static CAN receive delegate. Input that does not match the
        /// pattern is ignored; matches are dispatched on r.
        /// </summary>
        private void CheckReceivedCoPilotCanString(string input)
        {
            Match regPb = regexCoPilot.Match(input);
            if (regPb.Success)
            {

                string message1 = regPb.Result("${r}");
                string reqval = regPb.Result("${v}");
                string statusval = regPb.Result("${s}");
                // A start and slope status message: its last two bytes are status bits.
                if (message1 == "67")
                {
                    obmeno.Util.Logger.writeToLogFile("Received StatusAndSlope Status message; Status = " + statusval);
                    // The first digit pair goes into bytes[0] and the second into bytes[1].
                    byte[] bytes = new byte[2];
                    string bstr = statusval.Substring(0,2);
                    bytes[0] = Byte.Parse(bstr, System.Globalization.NumberStyles.HexNumber, cultInfo);
                    bstr = statusval.Substring(2, 2);
                    bytes[1] = Byte.Parse(bstr, System.Globalization.NumberStyles.HexNumber, cultInfo);
                    GetEvaluationStatus(bytes);
                    // The status is evaluated even when the echoed digits differ from the last
                    // request.
                    if(reqval != lastRequestStartAndSlope)
                    {
                        obmeno.Util.Logger.writeToLogFile("... but no matching request found!");
                    }
                }
                else if(message1 == "65")
                {
                    // A limits acknowledgement; its status digits are not evaluated.
                    obmeno.Util.Logger.writeToLogFile("Received UpperLowerLimit acknowledge message");
                    if (reqval != lastRequestLimits)
                    {
                        obmeno.Util.Logger.writeToLogFile("... but no matching request found!");
                    }
                }
                else
                {
                    // Reached for r = 85 or 87, which the pattern also accepts.
                    obmeno.Util.Logger.writeToLogFile("No request found matching received message!");
                }
            }
        }

        /// <summary>
        /// Turns the two status bytes into a log text, sets seltsam from the status field of the
        /// second byte, starts or stops the resend timer to match, and reports seltsam to the side
        /// bar.
        /// </summary>
        private void GetEvaluationStatus(byte[] bytes)
        {
            // BitArray stores bit 0 as element 0, so truncating to two elements and copying into
            // an int leaves bits 0 and 1 of the first byte as a value from 0 to 3.
            System.Collections.BitArray ba1 = new System.Collections.BitArray(new byte[] { bytes[0] });
            ba1.Length = 2;
            int[] i1 = new int[1];
            ba1.CopyTo(i1, 0);
            int integer1 = i1[0];

            string interpr1 = string.Empty;
            switch (integer1)
            {
                case 1:
                    interpr1 += "Byte7: Slope";
                    break;
                case 2:
                    interpr1 += "Byte7: Start & Slope";
                    break;
                case 3:
                    interpr1 += "Byte7: DGM";
                    break;
                default:
                    interpr1 += "Byte7: Not defined";
                    break;
            }

            // ba keeps all eight bits of the second byte for the later flags, while the truncated
            // copy ba2 keeps bits 0 to 2 for the status field.
            System.Collections.BitArray ba = new System.Collections.BitArray(new byte[] { bytes[1] });
            System.Collections.BitArray ba2 = new System.Collections.BitArray(ba);
            ba2.Length = 3;
            integer1 = 0;
            integer1 += ba2[0] ? 1 : 0;
            integer1 += ba2[1] ? 2 : 0;
            integer1 += ba2[2] ? 4 : 0;
            // Status values 3, 4 and 5 set the automatic active, and every other value sets it
            // inactive. For example, second byte 0x33 gives status 3 (active), working area
            // outside (bit 3 clear), start area inside (bit 4 set) and movement value 1 (bit 5
            // set, bit 6 clear).
            switch (integer1)
            {
                case 0:
                    interpr1 += "\nByte8: (Status) Außerhalb Arbeitsbereich";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticDeaktiv;
                    break;
                case 1:
                    interpr1 += "\nByte8: (Status) Startpunkt initialisiert + Außerhalb Startbereich";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticDeaktiv;
                    break;
                case 2:
                    interpr1 += "\nByte8: (Status) Startpunkt initialisiert + CoPilot bereit";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticDeaktiv;
                    break;
                case 3:
                    interpr1 += "\nByte8: (Status) Startpunkt initialisiert + CoPilot aktiviert";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticAktiv;
                    break;
                case 4:
                    interpr1 += "\nByte8: (Status) Bewegung zum Startpunkt";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticAktiv;
                    break;
                case 5:
                    interpr1 += "\nByte8: (Status) automatischer Abzug";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticAktiv;
                    break;
                default:
                    interpr1 += "\nByte8: (Status) Not defined";
                    seltsam = obmeno.CoPilot.eHaveDone.AutomaticDeaktiv;
                    break;
            }

            interpr1 += "\nByte8: (Arbeitsbereich) ";
            var c1 = ba[3];
            interpr1 += c1 ? "innerhalb" : "außerhalb";

            interpr1 += "\nByte8: (Startbereich) ";
            var c2 = ba[4];
            interpr1 += c2 ? "innerhalb" : "außerhalb";

            // Bits 5 and 6 combine into a value from 0 to 3 for movement and button.
            integer1 = 0;
            integer1 += ba[5] ? 1 : 0;
            integer1 += ba[6] ? 2 : 0;
            switch (integer1)
            {
                case 0:
                    interpr1 += "\nByte8: (Mvmnt + Btn) Keine Bewegung + Button nicht gedrückt";
                    break;
                case 1:
                    interpr1 += "\nByte8: (Mvmnt + Btn) Bewegung zum Bagger";
                    break;
                case 2:
                    interpr1 += "\nByte8: (Mvmnt + Btn) Bewegung weg vom Bagger";
                    break;
                case 3:
                    interpr1 += "\nByte8: (Mvmnt + Btn) Keine Bewegung + Button gedrückt";
                    break;
                default:
                    interpr1 += "\nByte8: (Mvmnt + Btn) Not defined";
                    break;
            }
            // While the status reports an active automatic the resend timer keeps running;
            // otherwise it stops.
            if (seltsam == obmeno.CoPilot.eHaveDone.AutomaticDeaktiv) StopVemconSendTimer();
            else if(seltsam == obmeno.CoPilot.eHaveDone.AutomaticAktiv) StartVemconSendTimer();

            CoPilotWindow.HaveDone(seltsam);
            obmeno.Util.Logger.writeToLogFile("\nStatus Bits Auswertung\n--------------------------\n" + interpr1);
        }

        /// <summary>
        /// Requires at least two polyline points and uses only the first two; it stores the line
        /// and its inclination for CheckOk.
        /// </summary>
        public void SetLine(obmeno.PaL.CL_obmenoLine line)
        {
            SelectedLine = line;
            StateCopilot = eStateCopilot.LineSelected;
            // Example: points (0,0,0) and (3,4,0.5) give a horizontal length of 5 and an angle of
            // atan2(0.5, 5) ≈ 5.71 degrees.
            double inclination = SelectedLine.Polyline[1].Z - SelectedLine.Polyline[0].Z;
            Util.Point2D linePoint = new Util.Point2D { x = SelectedLine.Polyline[0].X, y = SelectedLine.Polyline[0].Y };
            inclinationLine = Math.Atan2(inclination,Norm(VecSubtract(linePoint,new Util.Point2D { x = SelectedLine.Polyline[1].X, y = SelectedLine.Polyline[1].Y })))*180.0/Math.PI;
            CoPilotWindow.HaveDone(obmeno.CoPilot.eHaveDone.LineSelected);
        }

        /// <summary>
        /// Static, so a line set on one instance changes the slope that CheckOk sends on any
        /// instance.
        /// </summary>
        static double inclinationLine = 0.0;

        private obmeno.PaL.CL_obmenoLine SelectedLine = null;

        /// <summary>
        /// Needs SetLine and dLot to have run and CopilotAlbDelegate to be set. It sends the start
        /// point distance, the height difference and the signed line inclination, then starts
        /// resending them.
        /// </summary>
        public void CheckOk()
        {
            double dir = 0;
            Point3D currPos = CopilotAlbDelegate();
            Util.Point2D excavatorPos = new Util.Point2D { x = currPos.X, y = currPos.Y };
            // Line endpoints relative to the excavator position.
            Util.Point2D refPoint1 = new Util.Point2D { x = SelectedLine.Polyline[0].X - excavatorPos.x, y = SelectedLine.Polyline[0].Y - excavatorPos.y };
            Util.Point2D refPoint2 = new Util.Point2D { x = SelectedLine.Polyline[1].X - excavatorPos.x, y = SelectedLine.Polyline[1].Y - excavatorPos.y };
            // VecSubtract(a, b) returns b − a, so this is intersectionPoint − excavatorPos +
            // footOfPerpendicular: the perpendicular foot relative to the excavator.
            Util.Point2D excavatorFoP = VecAdd(VecSubtract(excavatorPos, intersectionPoint), footOfPerpendicular);
            Util.Point2D excavatorFoP2 = VecSubtract(excavatorPos, intersectionPoint);
            // When both endpoints are equally far away, the second is chosen.
            Util.Point2D nearestPoint = Norm(refPoint1) < Norm(refPoint2) ? refPoint1 : refPoint2;
            if (nearestPoint.x == refPoint1.x && nearestPoint.y == refPoint1.y)
            {
                // Places the start point 0.3 from the foot toward the nearer endpoint: foot (0,0)
                // and endpoint (3,4) give (0.18, 0.24). dir is -1 toward the first endpoint and +1
                // toward the second, and it signs the sent slope.
                startPoint = VecSubtract(VecScalarMultiply(VecSubtract(refPoint1, excavatorFoP), 0.3 / Norm(VecSubtract(refPoint1, excavatorFoP))), excavatorFoP);
                dir = -1;
            }
            else
            {
                startPoint = VecSubtract(VecScalarMultiply(VecSubtract(refPoint2, excavatorFoP), 0.3 / Norm(VecSubtract(refPoint2, excavatorFoP))), excavatorFoP);
                dir = 1;
            }

            // Interpolates along x only, so the two endpoints must differ in x.
            double reldist = (startPoint.x - refPoint1.x) / (refPoint2.x - refPoint1.x);
            // Height of the line at that fraction minus the current Z.
            double dh = SelectedLine.Polyline[0].Z - currPos.Z + reldist * (SelectedLine.Polyline[1].Z - SelectedLine.Polyline[0].Z);
            // dp is the horizontal distance from the excavator to the start point; it is sent in
            // the start X field, with dh in the start Y field.
            double dp = Norm(startPoint);
            startPointZ = dh;

            StateCopilot = eStateCopilot.CheckOk;
            string request = String.Empty;
            CoPilotWindow.HaveDone(obmeno.CoPilot.eHaveDone.ExcavatorInLine);
            request = GenCoPilotCanString(eCanMsgTypes.StartAndSlopeSend, dp, dh, dir * inclinationLine, 0.0, 0.0, eVemconDirection.toMe, eVemconForWhom.startAndSlope);
            sendStartPointToCoPilotConnection = request;
            if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
            {
                zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(request);
            }
            StartVemconSendTimer();
        }

        /// <summary>
        /// Works in the XY plane and ignores heights. It returns the perpendicular distance from L
        /// to the line through p1 and p2, and it stores the intersection and the foot vector that
        /// CheckOk reads.
        /// </summary>
        public double dLot(Point3D p1, Point3D p2, Point3D L, Point3D A)
        {
            Util.Point2D PunktA = new Util.Point2D { x = p1.X, y = p1.Y };
            Util.Point2D PunktB = new Util.Point2D { x = p2.X, y = p2.Y };
            Util.Point2D PunktL = new Util.Point2D { x = L.X, y = L.Y };
            Util.Point2D PunktP = new Util.Point2D { x = A.X, y = A.Y };

            Util.Point2D r = VecSubtract(PunktA, PunktB);
            Util.Point2D s = VecSubtract(PunktP, PunktL);

            // t puts p1 + t(p2 − p1) on the line through A and L: t = det(A − p1, L − A) / det(p2
            // − p1, L − A). Parallel lines make the denominator zero.
            double t = Det2D(VecSubtract(PunktA, PunktP), s) / Det2D(VecSubtract(PunktA, PunktB), s);
            intersectionPoint = VecAdd(PunktA, VecScalarMultiply(VecSubtract(PunktA, PunktB), t));
            Util.Point2D intersectionPoint2 = VecSubtract(intersectionPoint, PunktL);

            Util.Point2D intersectionPoint3 = VecSubtract(intersectionPoint, PunktB);
            footOfPerpendicular = VecScalarMultiply(intersectionPoint3, (DotProduct(intersectionPoint3, intersectionPoint2) / DotProduct(intersectionPoint3, intersectionPoint3)));
            Util.Point2D VectorNP = VecSubtract(VecScalarMultiply(intersectionPoint3, (DotProduct(intersectionPoint3, intersectionPoint2) / DotProduct(intersectionPoint3, intersectionPoint3))), intersectionPoint2);

            return Norm(VectorNP);
        }

        #region helperfunctions
        private static double Norm(Util.Point2D P)
        {
            return (Math.Sqrt(DotProduct(P, P)));
        }
        /// <summary>
        /// The order is reversed: this returns Punkt2 − Punkt1.
        /// </summary>
        private Util.Point2D VecSubtract(Util.Point2D Punkt1, Util.Point2D Punkt2)
        {
            Util.Point2D erg = new Util.Point2D();
            erg.x = Punkt2.x - Punkt1.x;
            erg.y = Punkt2.y - Punkt1.y;
            return erg;
        }

        private Util.Point2D VecAdd(Util.Point2D Punkt1, Util.Point2D Punkt2)
        {
            Util.Point2D erg = new Util.Point2D();
            erg.x = Punkt2.x + Punkt1.x;
            erg.y = Punkt2.y + Punkt1.y;
            return erg;
        }

        private Util.Point2D VecScalarMultiply(Util.Point2D P, double scale)
        {
            Util.Point2D erg = new Util.Point2D();
            erg.x = scale * P.x;
            erg.y = scale * P.y;
            return erg;
        }

        private static double DotProduct(Util.Point2D Punkt1, Util.Point2D Punkt2)
        {
            double erg = (Punkt1.x * Punkt2.x + Punkt1.y * Punkt2.y);
            return erg;
        }

        /// <summary>
        /// Angle between p1→p2 and A→L, folded into the range (-90, 90]: 150 degrees becomes -30
        /// and 180 becomes 0. A zero-length vector gives NaN.
        /// </summary>
        public double Alpha(Point3D p1, Point3D p2, Point3D L, Point3D A)
        {
            Util.Point2D PunktAB = new Util.Point2D { x = p2.X - p1.X, y = p2.Y - p1.Y };
            Util.Point2D PunktLA = new Util.Point2D { x = L.X - A.X, y = L.Y - A.Y };
            double x = Math.Acos(DotProduct(PunktAB, PunktLA) / (Norm(PunktAB) * Norm(PunktLA)));
            x = x * 180.0 / Math.PI;
            if (Math.Abs(x - 180) < 90)
                x -= 180;
            return x;
        }

        /// <summary>
        /// Thresholds: perpendicular distance 0.2, angle 1.5 and height difference 0.5.
        /// </summary>
        private CopilotParams copilotParams = new CopilotParams(0.2, 1.5, 0.5);

        public bool CheckAgainstLimits(double dPerpendicular, ref bool dpOk, double angle, ref bool angOk, double dHeight, ref bool dhOk)
        {
            return copilotParams.CheckAgainstLimits(dPerpendicular, ref dpOk, angle, ref angOk, dHeight, ref dhOk);
        }

        /// <summary>
        /// The z component of the 2D cross product; zero for parallel vectors.
        /// </summary>
        private double Det2D(Util.Point2D v1, Util.Point2D v2)
        {
            return (v1.x * v2.y) - (v1.y * v2.x);
        }

        private Util.Point2D Startpoint()
        {
            Util.Point2D res = new Util.Point2D { x = 0, y = 0 };
            return res;
        }
        #endregion helperfunctions

        #region VemconConnection sending
        /// <summary>
        /// Creates the shared 500 ms timer once. Later calls restart it only when timerStarted says
        /// it is stopped.
        /// </summary>
        private void StartVemconSendTimer()
        {
            if (m_timerSendWhileActive == null)
            {
                m_timerSendWhileActive = new System.Windows.Forms.Timer();
                // A Windows Forms timer ticks through the UI message loop, so m_t_Tick may read
                // CoPilotWindow.
                m_timerSendWhileActive.Interval = 500;
                m_timerSendWhileActive.Tick += new EventHandler(m_t_Tick);
                m_timerSendWhileActive.Start();
            }
            else
            {
                if (!timerStarted) m_timerSendWhileActive.Start();
            }
            timerStarted = true;
        }

        /// <summary>
        /// Static, mirroring whether the shared timer is running.
        /// </summary>
        static bool timerStarted = false;

        private void StopVemconSendTimer()
        {
            if (m_timerSendWhileActive != null)
                if (timerStarted) m_timerSendWhileActive.Stop();
            timerStarted = false;
        }

        /// <summary>
        /// Sends one stored request per tick; if nothing is stored yet, the empty string is sent.
        /// Exceptions from sending are logged, so the timer keeps running.
        /// </summary>
        private void m_t_Tick(object sender, EventArgs e)
        {
            string s = (CoPilotWindow.Menu_State == obmeno.CoPilot.eMenu.Line) ? sendStartPointToCoPilotConnection : sendSlopeToCoPilotConnection;
            try
            {
                if (zendeNia.Global.Cl_Global.m_clMesssystem != null)
                {
                    zendeNia.Global.Cl_Global.m_clMesssystem.SendToCanbus(s);
                }
            }
            catch (Exception ee)
            {
                obmeno.Util.Logger.writeToLogFile("Exception caught in VemconSendTimer: " + ee.Message);
            }
        }

        #endregion VemconConnection sending

    }
    /// <summary>
    /// Holds three fixed thresholds for the deviation check that Copilot.CheckAgainstLimits
    /// forwards to.
    /// </summary>
    public class CopilotParams
    {
        private double LenOfPerpendicular { get; set; }
        private double Alpha { get; set; }
        private double DistH { get; set; }

        public CopilotParams(double lop, double alf, double dh)
        {
            LenOfPerpendicular = lop;
            Alpha = alf;
            DistH = dh;
        }

        /// <summary>
        /// Uses strict less-than on raw values, so negative inputs pass. Example: 0.1, 2.0 and 0.3
        /// against the Copilot thresholds set only angOk false and return false.
        /// </summary>
        public bool CheckAgainstLimits(double dPerpendicular, ref bool dpOk, double angle, ref bool angOk, double dHeight, ref bool dhOk)
        {
            dpOk = dPerpendicular < LenOfPerpendicular;
            angOk = angle < Alpha;
            dhOk = dHeight < DistH;
            return ((dpOk) && (angOk) && (dhOk));

        }

    }


}
