using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Util;

namespace garviLor
{
    /// <summary>Machine kinds of the start screen (FRM_First); FRM_Navi has its own nested eMachineType.</summary>
    public enum eMachineType { None, Bagger, Planierer, Rover, Cartronic, Lader, Schild, eXCavate, eXCavate_Lkr }

    /// <summary>Coordinate systems offered by the NoLoc dialog.</summary>
    public enum eKoordinatsystem { koord_utm, koord_gk_WithoutZone, koord_lambert }

    /// <summary>Height systems offered by the NoLoc dialog.</summary>
    public enum eHöhensystem { height_gps, height_dgm }

    /// <summary>Collects XY positions (e.g. of points coded "DgmCrossed") with the tolerances given.</summary>
    public class XY_Comparer
    {
        private readonly double m_tolX, m_tolY;
        private readonly List<Point2D> m_points = new List<Point2D>();

        public XY_Comparer(double tolerance) : this(tolerance, tolerance) { }
        public XY_Comparer(double tolX, double tolY) { m_tolX = Math.Abs(tolX); m_tolY = Math.Abs(tolY); }

        public void Add(Point2D p) { m_points.Add(p); }
    }

    /// <summary>IO trace window: lines appended; closing only hides it until m_bAllowClosing is set.</summary>
    public class FRM_IO_Tracingcs : Form
    {
        public bool m_bAllowClosing = false;
        private readonly TextBox m_text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, ReadOnly = true };

        public FRM_IO_Tracingcs()
        {
            Text = "IO-Tracing";
            Size = new System.Drawing.Size(600, 400);
            Controls.Add(m_text);
        }

        public void AppendLine(string line) { m_text.AppendText(line + Environment.NewLine); }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!m_bAllowClosing && e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Localisation without control points: coordinate system, zone and height system are chosen;
    /// ShowDialog gives true on OK.
    /// </summary>
    public class FRM_NoLo_2022 : Form
    {
        private readonly ComboBox m_loc = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 20, Top = 20, Width = 260 };
        private readonly ComboBox m_height = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 20, Top = 60, Width = 260 };
        private readonly NumericUpDown m_zone = new NumericUpDown { Left = 20, Top = 100, Width = 80, Minimum = 0, Maximum = 60 };
        private readonly CheckBox m_showZone = new CheckBox { Left = 120, Top = 100, Width = 160, Text = "Zone" };

        public FRM_NoLo_2022(string program, aldenor.Language.eAldenorLanguage language)
        {
            Text = program;
            ClientSize = new System.Drawing.Size(300, 190);
            m_loc.DataSource = Enum.GetValues(typeof(eKoordinatsystem));
            m_height.DataSource = Enum.GetValues(typeof(eHöhensystem));
            Button ok = new Button { Text = "OK", Left = 20, Top = 140, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Left = 120, Top = 140, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { m_loc, m_height, m_zone, m_showZone, ok, cancel });
            AcceptButton = ok; CancelButton = cancel;
        }

        public int SetZone { set { m_zone.Value = Math.Max(m_zone.Minimum, Math.Min(m_zone.Maximum, value)); } }
        public int Zone { get { return (int)m_zone.Value; } }
        public bool ShowZone { get { return m_showZone.Checked; } }
        public eKoordinatsystem LocMode { get { return (eKoordinatsystem)m_loc.SelectedItem; } }
        public eHöhensystem HeightMode { get { return (eHöhensystem)m_height.SelectedItem; } }

        public new bool? ShowDialog() { return base.ShowDialog() == DialogResult.OK; }
    }
}
