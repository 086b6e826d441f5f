/*
 * Runs an action once after a delay on a thread-pool timer, serialized against other work through
 * the shared Cl_Global.MutexTcpSync mutex. Each pending timer is kept in a static list under
 * lockobj, so it stays referenced until it fires. The callback removes and disposes its own timer,
 * waits for the mutex, runs the action and releases the mutex. It logs failures instead of letting
 * them escape the timer thread.
 */
using zendeNia.Global;
using obmeno.Util;
using System;
using System.Collections.Generic;
using System.Threading;

namespace zendeNia.GNSS
{
    public static class DelayAction
        {
            private static volatile List<Timer> _timers = new List<Timer>();
            private static object lockobj = new object();

            public static void SetTimeout(Action action, int delayInMilliseconds)
            {
                // Declared before the callback so the lambda captures the variable and can reach
                // the timer that is assigned when it is added to the list below.
                Timer timer = null;

                TimerCallback tcb = state =>
                {
                    lock (lockobj)
                    {
                        _timers.Remove(timer);
                    }
                    timer.Dispose();
                    bool hasMutex = false;
                    try
                    {
                        // WaitOne without a timeout blocks until the mutex is free; an exception
                        // from the wait or from the action lands in the catch and is only logged.
                        hasMutex = Cl_Global.MutexTcpSync.WaitOne();
                        action();
                    }
                    catch
                    {
                        Logger.writeToLogFile("send GGA to CorrDataSvc fehlgeschlagen !!! ");
                    }
                    finally
                    {
                        // hasMutex is true only after the wait returned, so only the thread that
                        // acquired the mutex tries to release it; a failing release is ignored.
                        if (hasMutex)
                        {
                            try
                            {
                                Cl_Global.MutexTcpSync.ReleaseMutex();
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            Logger.writeToLogFile("gnssCom: could not get lock ... ");
                        }
                    }
                };

                lock (lockobj)
                {
                    // A period of -1 makes the timer fire once; the assignment inside Add sets the
                    // captured variable that the callback later removes and disposes.
                    _timers.Add(timer = new Timer(tcb, null, delayInMilliseconds, -1));
                }
            }
        }
    }
