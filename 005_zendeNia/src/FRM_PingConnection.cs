// Written from its callers (Cl_Connections): the source was missing.
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace zendeNia
{
    /// <summary>Pings ip once a second until it answers (DialogResult.OK); Cancel gives up.</summary>
    public class FRM_PingConnection : Form
    {
        private readonly string m_ip;
        private readonly Label m_label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 14f) };
        /// <summary>
        /// This is a WinForms timer, so each Tick and its PingOnce run on the UI thread. Every tick
        /// blocks for up to the 900 ms ping timeout, just under the 1000 ms interval.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 1000 };
        /// <summary>
        /// Counts the attempts since PingStart for the label text. It only grows until a ping
        /// succeeds or the form closes.
        /// </summary>
        private int m_tries;

        public FRM_PingConnection(string ip, UInt16 port)
        {
            m_ip = ip;
            Text = "Ping " + ip + ":" + port;
            ClientSize = new Size(480, 200);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            TopMost = true;
            var cancel = new Button { Text = "Abbrechen", Dock = DockStyle.Bottom, Height = 56, DialogResult = DialogResult.Cancel };
            Controls.Add(m_label);
            Controls.Add(cancel);
            CancelButton = cancel;
            m_timer.Tick += delegate { PingOnce(); };
            // Stops the timer when the form closes, for example through Cancel, so no further ping
            // runs after the dialog is gone.
            FormClosed += delegate { m_timer.Stop(); };
        }

        /// <summary>
        /// Nothing pings until this is called. The first attempt comes one interval, 1000 ms,
        /// later.
        /// </summary>
        public void PingStart()
        {
            m_tries = 0;
            m_timer.Start();
        }

        private void PingOnce()
        {
            m_tries++;
            bool ok;
            // Any exception from Send counts as a failed try, so the loop keeps going instead of
            // ending the dialog.
            try { using (var p = new Ping()) ok = p.Send(m_ip, 900, new byte[32]).Status == IPStatus.Success; }
            catch (Exception) { ok = false; }
            m_label.Text = "Verbindung zu " + m_ip + " wird geprüft ... (" + m_tries + ")";
            // On the first successful reply the timer stops, and setting DialogResult to OK closes
            // a modally shown form with OK.
            if (ok) { m_timer.Stop(); DialogResult = DialogResult.OK; }
        }
    }
}
