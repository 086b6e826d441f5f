/*
 * Flags repeated clicks: a key built from the sender and caller details is compared with the top
 * of a shared static stack and pushed if different. A one-second timer, created by the constructor
 * and then started by start, pops one key per tick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using obmeno.Util;

namespace Util
{
    public class MyClickController
    {
        private static System.Collections.Generic.Stack<string> buttonStack = new System.Collections.Generic.Stack<string>();
        private static String actSender;
        private static String previousSender;
        private static System.Windows.Forms.Timer m_t;

        /// <summary>
        /// Must run before start, since m_t is only created here; each new instance also resets
        /// both static sender strings.
        /// </summary>
        public MyClickController()
        {
            previousSender = "-1";
            actSender = "0";
            m_t = new System.Windows.Forms.Timer();
            m_t.Interval = 1000;
            m_t.Tick += new EventHandler(m_t_Tick);
        }

        public static void start()
        {
            m_t.Start();
        }



        public static Boolean alreadyClicked(object sender, System.EventArgs e, String originator, String hierarchyLevel, String activeControl, int imageIndex)
        {
            actSender = originator + "." + (sender as Control).Name + "." + (sender as Control).Text + "." + hierarchyLevel + "." + activeControl + "." + imageIndex.ToString();
            try
            {
                Logger.writeToLogFile("Control: " + actSender);

            }
            catch
            { }
            // Only the top is compared: clicks A, A report true, but A, B, A pushes A again.
            if (buttonStack.Count > 0 && buttonStack.Peek() == actSender)
            {
                return true;
            }
            else
            {
                buttonStack.Push(actSender);
                return false;
            }
        }

        private void m_t_Tick(object sender, EventArgs e)
        {
            if (buttonStack.Count > 0)
                buttonStack.Pop();
        }
    }
}
