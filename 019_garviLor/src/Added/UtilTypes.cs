using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

// Types of the pilot's own Util namespace that 019 names and nothing else defines.
namespace Util
{
    public class Point2D
    {
        public double x;
        public double y;
    }

    /// <summary>
    /// Swing-boom correction polynomial as saved by the calibration assistant (015 Kalibrierung.Save):
    /// one coefficient a line, c0 first, invariant culture. Calculate adds the correction to the angle.
    /// </summary>
    public class CorrectionPolynom
    {
        private double[] m_coefficients;

        public bool Init(string file)
        {
            m_coefficients = null;
            if (!File.Exists(file)) return false;
            try
            {
                m_coefficients = File.ReadAllLines(file).Where(l => l.Trim().Length > 0)
                    .Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (FormatException) { m_coefficients = null; }
            return m_coefficients != null && m_coefficients.Length > 0;
        }

        public double Calculate(double angle)
        {
            double corr = 0;
            for (int i = m_coefficients.Length - 1; i >= 0; i--) corr = corr * angle + m_coefficients[i];
            return angle + corr;
        }
    }

    /// <summary>Ring showing an angle 0..359 degrees; any other value shows the ring grey (offline).</summary>
    public class CircularProgressBar : Control
    {
        private long m_value;
        public long Value { get { return m_value; } set { m_value = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(4, 4, Width - 9, Height - 9);
            using (Pen back = new Pen(Color.LightGray, 6)) e.Graphics.DrawEllipse(back, r);
            if (m_value >= 0 && m_value < 360)
                using (Pen fore = new Pen(Color.Green, 6)) e.Graphics.DrawArc(fore, r, -90, m_value);
        }
    }

    /// <summary>Modal message with OK/Cancel and, when asked, a text box whose text is TextBoxValue.</summary>
    public class SimplePopup : Form
    {
        private readonly TextBox m_box = new TextBox { Dock = DockStyle.Bottom, Font = new Font(FontFamily.GenericSansSerif, 16f) };

        public SimplePopup(string text, bool withTextBox)
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(420, 300);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 56 };
            buttons.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(120, 48) });
            buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(120, 48) });
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 14f) });
            if (withTextBox) Controls.Add(m_box);
            Controls.Add(buttons);
        }

        public string TextBoxValue { get { return m_box.Text; } set { m_box.Text = value; } }
    }

    /// <summary>Busy window while the connection services start (FRM_First keeps a reference).</summary>
    public class FRM_ServicesConnection : Form
    {
    }
}
