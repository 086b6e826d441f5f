/*
 * Forwards data pushed through the WCF named-pipe callback to the local TCP servers held in
 * Control: NMEA data goes to the NMEA server and every other client type to the sensors server.
 * Init starts a static timer that calls StayAlive on pipeProxy every 5 seconds, so pipeProxy must
 * be assigned first. DataReceived holds the named mutex from Control while forwarding, and when
 * testIgnorePitch is true it first strips one sentence starting with "$P" from NMEA data. Exit
 * closes both servers and ends the process.
 */
using System;
using System.Linq;
using System.Text;

namespace VelviLix
{
    public class ConnCallback : VelviLix.IConnCallback, IDisposable
    {

        public IConnService pipeProxy = null;

        /// <summary>
        /// Static, so it is shared by all instances, and each Init call replaces it with a new
        /// timer.
        /// </summary>
        private static System.Timers.Timer aTimer;

        private static bool testIgnorePitch;

        private string id = string.Empty;


        public void Init()
        {
            // init timer
            aTimer = new System.Timers.Timer(5000);
            // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(RunEvent);
            aTimer.Interval = 5000;
            // Setting Enabled to true already starts raising Elapsed; Start sets the same state.
            aTimer.Enabled = true;
            aTimer.Start();
        }



        //
        // called over the pipe, forwards the data to the matching local socket
        //
        public void DataReceived(string id, byte[] data, int dataLen, eClientType clientType)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            bool MutexSet = false;

            Control.Log("(DataReceived) clientType: " + clientType.ToString() + "; dataLen: " + dataLen.ToString());

            try
            {
                // MutexSet records whether the wait succeeded, so the finally block releases the
                // mutex only when this thread owns it. The mutex is named, so the wait also
                // serializes with any other process that opens the same name.
                MutexSet = Control.CallbackFakeMutex.WaitOne();

                if (clientType == eClientType.NMEA)
                {
                    if (testIgnorePitch)
                    {
                        // If the data contains no "$P", DataWithoutPitch throws, the catch below
                        // logs the exception, and nothing is forwarded.
                        data = DataWithoutPitch(data);
                    }

                    Control.Log("NMEA: \r\n" + ascii.GetString(data));
                    // SyncServer.Send does nothing until a client has been accepted on that port,
                    // so data arriving before then is dropped.
                    Control.SyncServerNMEA.Send(data);
                }
                else
                {
                    Control.Log("Sensor to Navi: " + ascii.GetString(data));
                    Control.SyncServerSensors.Send(data);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so one failed forward does not fault the
                // callback.
                obmeno.Util.Logger.writeToLogFile("Exception in DataReceived! System message: " + ex.Message);
            }
            finally
            {
                if (MutexSet)
                {
                    Control.CallbackFakeMutex.ReleaseMutex();
                }
            }

        }

        //
        // gets called every 5 seconds to keep the pipe open
        //
        private void RunEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Control.Log("calling StayAlive");
                // Any exception here, including a null pipeProxy, is swallowed, and the timer
                // keeps firing.
                this.pipeProxy.StayAlive();
            }
            catch
            {
            }

        }

        public void Error(string id, string message)
        {
            obmeno.Util.Logger.writeToLogFile("Error received");
        }

        public void Exception(string id, string message)
        {
            obmeno.Util.Logger.writeToLogFile("Exception received");
        }

        public void Dispose()
        {
            // Unsubscribes the value held in this instance's id field from the pipe service.
            this.pipeProxy.Unsubscribe(id);
        }

        public void TimeElapsed(string id)
        {
            obmeno.Util.Logger.writeToLogFile("TimeElapsed");
        }

        public void Info(string id, eInfoType infoType, eClientType clientType, string message)
        {
        }

        //
        // end program
        //
        public void Exit()
        {
            obmeno.Util.Logger.writeToLogFile("SyncServerNMEA.Close() ...");
            Control.SyncServerNMEA.Close();
            obmeno.Util.Logger.writeToLogFile("SyncServerSensors.Close() ...");
            Control.SyncServerSensors.Close();
            // Waits 200 ms after closing both servers, then ends the process with exit code 0.
            System.Threading.Thread.Sleep(200);
            obmeno.Util.Logger.writeToLogFile("Exiting ...");
            Environment.Exit(0);
        }

        /// <summary>
        /// Returns the first index in src where every byte of pattern matches in order, or -1 when
        /// no start position matches. Example: for src "ab$P" and pattern "$P", the full match
        /// starts at 2.
        /// </summary>
        private int IndexOfPattern(byte[] src, byte[] pattern)
        {
            for (int index = 0; index < src.Length; index++)
            {
                var current = src[index];

                if (current == pattern[0])
                {
                    bool slotIsUsed = false;
                    for (int j = 0; j < pattern.Length; j++)
                    {
                        var val = src[index + j];

                        if (val == pattern[j])
                        {
                            slotIsUsed = true; // ok
                        }
                        else
                        {
                            slotIsUsed = false;
                            break; // loop to next starting point
                        }
                    }
                    if (slotIsUsed) return index;
                }
            }

            return -1;
        }
        /// <summary>
        /// Removes the first "$P" sentence and its trailing CR LF. Example: for "X\r\n$PAB\r\nY"
        /// (10 bytes), indexOf is 3 and data1 is "X\r\n". In data2, "$PAB\r\nY", indexOf2 is 4.
        /// data3 takes 10-3-4-2 = 1 byte starting at offset 9, which is "Y", so the result is
        /// "X\r\nY".
        /// </summary>
        private byte[] DataWithoutPitch(byte[] data)
        {
            byte[] ret;
            var indexOf = IndexOfPattern(data, new byte[] { 0x24, 0x50 }); // $P
            // Pitch-NMEA-Test
            var data1 = new byte[indexOf];
            Array.Copy(data, data1, indexOf);

            var data2 = data.Skip(indexOf).Take(data.Count() - indexOf).ToArray();

            var indexOf2 = IndexOfPattern(data2, new byte[] { 0x0D, 0x0A }); // CR LF

            var data3 = new byte[data.Count() - indexOf - indexOf2 - 2];
            Array.Copy(data, indexOf + indexOf2 + 2, data3, 0, data.Count() - indexOf - indexOf2 - 2);

            // concat the parts before and after the pitch sentence
            ret = data1.Concat(data3).ToArray();

            return ret;
        }




    }


}
