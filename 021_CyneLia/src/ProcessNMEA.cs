/*
 * Reassembles NMEA sentences from the byte chunks of one connection and passes each recognised
 * sentence to the parse callback and, where present, to the monitor and the Moba. Each call to
 * process appends the chunk to a fixed buffer, then repeatedly cuts out the text from a '$' up to
 * the next '\n' and dispatches it by prefix. An incomplete tail stays buffered for the next call.
 * Parsed values go into static fields of NMEA, and every callback runs while Control.ParseMutex is
 * held.
 */
using System;
using System.Text;
using obmeno.Util;
using System.Globalization;

namespace CyneLia
{
    public class ProcessNMEA
    {
        /// <summary>
        /// The array holds 1200 bytes, but buffered data plus an appended chunk is kept to at most
        /// 1024. A single chunk longer than 1024 keeps only its last 1024 bytes.
        /// </summary>
        const uint BUFSIZE = 1200;
        const uint MAXREADSIZE = 1024;
        private string id;
        /// <summary>
        /// Bytes 0 to m_actualBuflen-1 are the unparsed data. Bytes past that can be stale
        /// leftovers of earlier shifts, which is why every search result is checked against
        /// m_actualBuflen.
        /// </summary>
        private byte[] m_blockBuffer = null;
        private int m_actualBuflen = 0;

        /// <summary>
        /// ASCII decoding turns any byte above 127 into '?'.
        /// </summary>
        ASCIIEncoding enc = new System.Text.ASCIIEncoding();
        CultureInfo cultInfo = CultureInfo.InvariantCulture;

        public ProcessNMEA(string idp)
        {
            id = idp;
            m_blockBuffer = new byte[BUFSIZE];
        }

        /// <summary>
        /// Returns false only when an exception escapes CheckParse. Errors within a sentence are
        /// logged there, and process still returns true.
        /// </summary>
        public Boolean process(byte[] data, int nrBytesRead)
        {
            try
            {
                CheckParse(data, nrBytesRead);
            }
            catch
            {
                Logger.writeToLogFile("ReadCallBack: CheckParse fehlgeschlagen !!! ");
                return false;
            }
            return true;
        }


        private static bool lockParseTaken = false;

        void CheckParse(byte[] data, int nrBytesRead)
        {
            // Example: with 900 bytes buffered, a 200-byte chunk would exceed 1024, so the old
            // bytes are dropped and the buffer holds just the 200 new ones. A 1500-byte chunk
            // keeps bytes 476 to 1499 and discards the buffer.
            int NotBufferedLen = (int)Math.Min(nrBytesRead, (int)MAXREADSIZE);
            try
            {
                if (NotBufferedLen == nrBytesRead)
                {
                    // Resetting instead of appending keeps every copy inside the 1200-byte array,
                    // but any partial sentence already held is lost.
                    if (m_actualBuflen + NotBufferedLen > MAXREADSIZE)
                        m_actualBuflen = 0;
                    Array.Copy(data, 0, m_blockBuffer, m_actualBuflen, nrBytesRead);
                    m_actualBuflen += nrBytesRead;
                    NotBufferedLen = m_actualBuflen;
                }
                else
                {
                    m_actualBuflen = 0;
                    Array.Copy(data, nrBytesRead - NotBufferedLen, m_blockBuffer, m_actualBuflen, NotBufferedLen);
                    m_actualBuflen += NotBufferedLen;
                }
                string s = enc.GetString(m_blockBuffer, 0, NotBufferedLen);
            }
            catch (Exception c)
            {
                Logger.writeToLogFile("checkParse error:" + c.Message);
            }

            try
            {
                try
                {
                    // IndexOf scans the whole array, so a '$' found at or beyond m_actualBuflen is
                    // stale and ends the loop.
                    int ix1 = Array.IndexOf(m_blockBuffer, (byte)'$');
                    int ix2;
                    string s;
                    while (ix1 >= 0 && ix1 < m_actualBuflen)
                    {
                        // Shifting left puts the '$' at index 0. Bytes before it, such as the rest
                        // of a sentence whose start was lost, are dropped.
                        if (ix1 > 0)
                        {
                            Array.Copy(m_blockBuffer, ix1, m_blockBuffer, 0, m_blockBuffer.Length - ix1);
                            m_actualBuflen -= ix1;
                        }
                        // The sentence starts at 0, so the first '\n' within the valid data ends
                        // it. If there is no newline yet, the sentence is incomplete and the loop
                        // stops with it still buffered.
                        ix2 = Array.IndexOf(m_blockBuffer, (byte)'\n');
                        if (ix2 > 0 && ix2 < m_actualBuflen)
                        {
                            byte[] rtcmtoSend = new byte[1];
                            // we got a message with trailing /n
                            s = enc.GetString(m_blockBuffer, 0, ix2);
                            Control.Log("NMEA: message: " + s);
                            // Only GP and GN talker GGA is handled. A sentence that matches no
                            // branch below is still removed from the buffer, just not reported.
                            if (s.StartsWith("$GPGGA") || s.StartsWith("$GNGGA"))
                            {
                                // The lock is taken before parsing, so lastGGA is written and read
                                // by the callbacks under it. The finally below releases it even if
                                // a callback throws, and that exception then reaches the catch
                                // that ends this pass. DataReceivedGGA returns the bytes kept in
                                // rtcmtoSend for forwarding.
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                try
                                {
                                NMEA.lastGGA = NMEA.ParseGGA(s);

                                rtcmtoSend = Control.parseCallBack.DataReceivedGGA(id, NMEA.lastGGA.Dt,
                                                                        NMEA.lastGGA.PositionType, NMEA.lastGGA.Latitude, NMEA.lastGGA.Longitude,
                                                                        NMEA.lastGGA.Altitude, NMEA.lastGGA.SatelliteCount,
                                                                        NMEA.lastGGA.correctionAge, NMEA.lastGGA.GeoidalSeparation,
                                                                        NMEA.lastGGA.BaseStationId);

                                Control.Log("(GGA)\r\n id = " + id
                                    + "\r\n Dt: " + NMEA.lastGGA.Dt
                                    + "\r\n posType: " + NMEA.lastGGA.PositionType
                                    + "\r\n Lat: " + NMEA.lastGGA.Latitude
                                    + "\r\n Lon: " + NMEA.lastGGA.Longitude
                                    + "\r\n Alt: " + NMEA.lastGGA.Altitude
                                    + "\r\n SatCount: " + NMEA.lastGGA.SatelliteCount
                                    + "\r\n CorrAge: " + NMEA.lastGGA.correctionAge
                                    + "\r\n GeoidSep: " + NMEA.lastGGA.GeoidalSeparation
                                    + "\r\n BaseStation: " + NMEA.lastGGA.BaseStationId);

                                // Whatever the client returns for the GGA is passed to the machine
                                // controller, when one is connected.
                                if (Control.Gmoba != null)
                                    Control.connCallBack.pipeProxy.Send(Control.Gmoba.Id, rtcmtoSend, rtcmtoSend.Length);

                                if (Control.parseMonitorCallback != null)
                                {
                                    Control.parseMonitorCallback.DataReceivedGGA(id, NMEA.lastGGA.Dt,
                                                                        NMEA.lastGGA.PositionType, NMEA.lastGGA.Latitude, NMEA.lastGGA.Longitude,
                                                                        NMEA.lastGGA.Altitude, NMEA.lastGGA.SatelliteCount,
                                                                        NMEA.lastGGA.correctionAge, NMEA.lastGGA.GeoidalSeparation,
                                                                        NMEA.lastGGA.BaseStationId);
                                }

                                }
                                finally
                                {
                                    // The release runs even when a callback above throws.
                                    Control.ParseMutex.ReleaseMutex();
                                }
                            }
                            else if (s.StartsWith("$GPHDT"))
                            {
                                // Each heading sentence resets the HDT entry of
                                // connCallBack.nmeaTimers. Unlike GGA, HDT is parsed before the
                                // mutex is taken.
                                Control.connCallBack.nmeaTimers.ResetTimer(eNmea.HDT);
                                NMEA.lastHead = NMEA.ParseHDT(s);
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                try
                                {
                                Control.parseCallBack.DataReceivedHDT(id, NMEA.lastHead.HeadingValue);
                                if (Control.parseMonitorCallback != null)
                                {
                                    Control.parseMonitorCallback.DataReceivedHDT(id, NMEA.lastHead.HeadingValue);
                                }
                                }
                                finally
                                {
                                    Control.ParseMutex.ReleaseMutex();
                                }
                            }
                            else if (s.StartsWith("$GNGMP") || s.StartsWith("$GLGMP") || s.StartsWith("$GPGMP"))
                            {
                                // GMP, GSA, GSV and RBP are only parsed into NMEA fields. The
                                // mutex is taken and released with nothing in between, so these
                                // branches wait while another thread holds it but report nothing.
                                NMEA.lastGMP = NMEA.ParseGMP(s);              // not used yet
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                Control.ParseMutex.ReleaseMutex();
                            }
                            else if (s.StartsWith("$GNGSA") || s.StartsWith("$GPGSA") || s.StartsWith("$GLGSA"))
                            {
                                NMEA.lastGSA = NMEA.ParseGSA(s);              // not used yet
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                Control.ParseMutex.ReleaseMutex();
                            }
                            else if (s.StartsWith("$GNGST") || s.StartsWith("$GPGST") || s.StartsWith("$GLGST"))
                            {
                                NMEA.lastGST = NMEA.ParseWildcardGST(s);
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                try
                                {
                                rtcmtoSend = Control.parseCallBack.DataReceivedGST(id, NMEA.lastGST.sdev_latitude, NMEA.lastGST.sdev_longitude, NMEA.lastGST.sdev_altitude);
                                // The GST reply reaches the Moba only when it is at least 12 bytes
                                // long, while the GGA reply is forwarded at any length.
                                if (rtcmtoSend.Length >= 12 && Control.Gmoba != null)
                                {
                                    Control.connCallBack.pipeProxy.Send(Control.Gmoba.Id, rtcmtoSend, rtcmtoSend.Length);
                                }
                                if (Control.parseMonitorCallback != null)
                                {
                                    Control.parseMonitorCallback.DataReceivedGST(id, NMEA.lastGST.sdev_latitude, NMEA.lastGST.sdev_longitude, NMEA.lastGST.sdev_altitude);
                                }
                                }
                                finally
                                {
                                    Control.ParseMutex.ReleaseMutex();
                                }
                            }
                            else if (s.StartsWith("$GNGSV") || s.StartsWith("$GPGSV") || s.StartsWith("$GLGSV"))
                            {
                                NMEA.lastGSV = NMEA.ParseWildcardGSV(s);              // not used yet
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                Control.ParseMutex.ReleaseMutex();
                            }
                            else if (s.StartsWith("$PSSN,HRP"))
                            {
                                // HRP resets its own timer entry and, unlike HDT and GST, is not
                                // passed to the monitor.
                                Control.connCallBack.nmeaTimers.ResetTimer(eNmea.HRP);
                                NMEA.lastHRP = NMEA.ParseHRP(s); 
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                try
                                {
                                Control.parseCallBack.DataReceivedHRP(id, NMEA.lastHRP.heading, NMEA.lastHRP.roll,
                                                        NMEA.lastHRP.pitch);
                                Control.Log("(HRP)\r\n id = " + id
                                    + "\r\n heading: " + NMEA.lastHRP.heading
                                    + "\r\n roll: " + NMEA.lastHRP.roll
                                    + "\r\n pitch: " + NMEA.lastHRP.pitch);
                                }
                                finally
                                {
                                    Control.ParseMutex.ReleaseMutex();
                                }
                            }
                            else if (s.StartsWith("$PSSN,RBP"))
                            {
                                NMEA.lastRBP = NMEA.ParseRBP(s);              // not used yet
                                lockParseTaken = Control.ParseMutex.WaitOne();
                                Control.ParseMutex.ReleaseMutex();
                            }

                            // Example: with 30 valid bytes and '\n' at 20, the 10 bytes from the
                            // newline onward move to index 0 and m_actualBuflen becomes 10. The
                            // newline now at 0 is removed by the shift at the top of the loop once
                            // the next '$' is found.
                            Array.Copy(m_blockBuffer, ix2, m_blockBuffer, 0, m_blockBuffer.Length - ix2);
                            m_actualBuflen -= ix2;
                            ix1 = Array.IndexOf(m_blockBuffer, (byte)'$');
                        }
                        else
                            break;
                    }
                }
                catch (Exception pe)
                {
                    // Any error while cutting out or dispatching a sentence ends this pass, and
                    // the text before the first newline is logged.
                    Logger.writeToLogFile("1.NMEA Parsing interrupted: " + pe.Message);
                    int ix2 = Array.IndexOf(m_blockBuffer, (byte)'\n');
                    if (ix2 > 0)
                    {
                        string s = enc.GetString(m_blockBuffer, 0, ix2);
                        Logger.writeToLogFile("1.Bad NMEA: message: " + s);
                    }
                    else
                    {
                        string s = enc.GetString(m_blockBuffer, 0, ix2);
                        Logger.writeToLogFile("1.Bad NMEA: message does not end with newline" + s);
                    }
                }
            }
            catch (Exception pe)
            {
                // Reached only when the inner catch handler itself throws, since everything else
                // in the outer try sits inside the inner one.
                Logger.writeToLogFile("2.NMEA Parsing interrupted: " + pe.Message);
                int ix2 = Array.IndexOf(m_blockBuffer, (byte)'\n');
                if (ix2 > 0)
                {
                    string s = enc.GetString(m_blockBuffer, 0, ix2);
                    Logger.writeToLogFile("2.Bad NMEA: message: " + s);
                }
                else
                {
                    string s = enc.GetString(m_blockBuffer, 0, ix2);
                    Logger.writeToLogFile("2.Bad NMEA: message does not end with newline" + s);
                }
            }
        }
    }
}
