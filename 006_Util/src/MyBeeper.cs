/*
 * Plays a sound for a MessageBeepType: most values map to a SystemSounds cue, while Ok plays two
 * tones through the kernel32 Beep import. MessageBeep returns true on every path.
 */
using System;
using System.Media;
using System.Runtime.InteropServices;

namespace Util
{
    public class MyBeeper
    {
        // Beep methods are function calls directly from "Kernel32.dll"
        // Import System.Runtime.InteropServices for function call
        [DllImport("kernel32.dll")]
        public static extern bool Beep(int Frequenz, int Dauer);
        // Import System.Runtime.InteropServices for PlaySound function
        [DllImport("winmm.dll")]
        public static extern long PlaySound(string lpszName, IntPtr hModule, int dwFlags);

        /// <summary>
        /// These values are only used as switch labels in MessageBeep; the numbers are not passed
        /// to any native call here.
        /// </summary>
        public enum MessageBeepType
        {
            Default = -1,
            Ok = 0x00,
            Error = 0x10,
            Question = 0x20,
            Warning = 0x30,
            Information = 0x40
        }


        public static bool MessageBeep(Util.MyBeeper.MessageBeepType type)
        {

            switch (type)
            {
                case MyBeeper.MessageBeepType.Default:
                    SystemSounds.Beep.Play();
                    break;
                case MyBeeper.MessageBeepType.Information:
                    SystemSounds.Asterisk.Play();
                    break;
                case MyBeeper.MessageBeepType.Error:
                    SystemSounds.Hand.Play();
                    break;
                case MyBeeper.MessageBeepType.Question:
                    SystemSounds.Question.Play();
                    break;
                case MyBeeper.MessageBeepType.Warning:
                    SystemSounds.Exclamation.Play();
                    break;
                // Ok is the one case that uses Beep: 900 Hz then 1204 Hz, 250 ms each, with both
                // bool results ignored.
                case MyBeeper.MessageBeepType.Ok:
                    Beep(900, 250); //Freq:900, Dauer:250ms

                    Beep(1204, 250); //Freq:1204, Dauer:250ms
                    break;

                // Integer values cast to the enum that match no label fall here and play the same
                // sound as Default.
                default:
                    SystemSounds.Beep.Play();
                    break;
            }
            return true;
           
        }

    }
}
