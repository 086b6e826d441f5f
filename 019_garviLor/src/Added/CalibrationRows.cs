using System;
using System.Drawing;
using System.Windows.Forms;

namespace garviLor
{
    /// <summary>
    /// One calibration row of FRM_SensorConfig: a "use" box, value labels and an edit mode.
    /// A click on the row raises _Click; entering or leaving edit mode raises EditModeChanged.
    /// </summary>
    public class CalibrationRowBase : UserControl
    {
        protected readonly CheckBox m_use = new CheckBox { Text = "Use", Left = 5, Top = 8, Width = 60 };
        /// <summary>
        /// True only after edit mode was left with cancel. Every SetEditMode call sets it again.
        /// </summary>
        protected bool m_cancelled;

        public event EventHandler EditModeChanged;
        public event EventHandler DoUse_Changed;
        public event EventHandler _Click;

        public CalibrationRowBase()
        {
            Size = new Size(560, 36);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(m_use);
            m_use.CheckedChanged += (s, e) => DoUse_Changed?.Invoke(this, e);
            // A click on a child control does not reach this handler, so AddLabel wires each label
            // as well. The use box raises no _Click.
            Click += (s, e) => _Click?.Invoke(this, e);
        }

        protected Label AddLabel(int left)
        {
            // With AutoSize off, the fixed width keeps the columns at 130, 250 and 370 from
            // overlapping.
            Label l = new Label { Left = left, Top = 8, Width = 110, AutoSize = false };
            l.Click += (s, e) => _Click?.Invoke(this, e);
            Controls.Add(l);
            return l;
        }

        public bool EditEnabled { get; private set; }
        public bool DoUse { get { return m_use.Checked; } set { m_use.Checked = value; } }

        public void SetEditMode(bool on, bool cancel = false)
        {
            // This is set before the early return, so a repeated call still updates the flag.
            // Switching on always clears it.
            m_cancelled = !on && cancel;
            // No event is raised when the mode does not change.
            if (EditEnabled == on) return;
            EditEnabled = on;
            BackColor = on ? Color.LightYellow : SystemColors.Control;
            // Raised after EditEnabled and the colour are set, so handlers see the new state and
            // can read Cancle or Cancel.
            EditModeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Row of one height/angle calibration point of an inclination sensor.</summary>
    public class Cl_Calibrierung_Sensor_Control : CalibrationRowBase
    {
        private readonly CheckBox m_turnedIn = new CheckBox { Text = "In", Left = 70, Top = 8, Width = 50 };
        private readonly Label m_abstand, m_winkel, m_delta;

        public event EventHandler TurnedIn_Changed;
        public event EventHandler Abstand_Changed;

        public Cl_Calibrierung_Sensor_Control()
        {
            Controls.Add(m_turnedIn);
            m_turnedIn.CheckedChanged += (s, e) => TurnedIn_Changed?.Invoke(this, e);
            m_abstand = AddLabel(130);
            m_winkel = AddLabel(250);
            m_delta = AddLabel(370);
            // This fires for any text change, including one made through LBL_Abstand_Text.
            m_abstand.TextChanged += (s, e) => Abstand_Changed?.Invoke(this, e);
        }

        public talreLia.Cl_AngleCalibration Cal { get; set; }
        public bool Cancle { get { return m_cancelled; } }
        public bool TurnedIn { get { return m_turnedIn.Checked; } set { m_turnedIn.Checked = value; } }
        public string LBL_Abstand_Text { get { return m_abstand.Text; } set { m_abstand.Text = value; } }
        public string LBL_Winkel_Text { get { return m_winkel.Text; } set { m_winkel.Text = value; } }
        public string LBL_DeltaAbstand_Text { get { return m_delta.Text; } set { m_delta.Text = value; } }
    }

    /// <summary>Row of one upper-carriage inclination reading at 0 or 180 degrees.</summary>
    public class OberwagenKalibrierungControl : CalibrationRowBase
    {
        private readonly Label m_neigung, m_drehung;
        /// <summary>
        /// Neigung is NaN until a reading is set; Drehung starts at 0.
        /// </summary>
        private double m_neigungValue = double.NaN, m_drehungValue;

        public OberwagenKalibrierungControl()
        {
            m_neigung = AddLabel(130);
            m_drehung = AddLabel(250);
        }

        public int ZeroOrOneEighty { get; set; }
        public bool Cancel { get { return m_cancelled; } }
        /// <summary>
        /// Uses the current culture with three decimals, so 0.5 shows as "0.500" or "0,500".
        /// </summary>
        public double Neigung { get { return m_neigungValue; } set { m_neigungValue = value; m_neigung.Text = value.ToString("F3"); } }
        public double Drehung { get { return m_drehungValue; } set { m_drehungValue = value; m_drehung.Text = value.ToString("F1"); } }
    }
}
