using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using aldenor.Language;
using obmeno.PaL;
using VectorDraw.Professional.vdObjects;

namespace obmeno
{
    /// <summary>One check of the positioning on a fixed point.</summary>
    public class CheckPointRecord
    {
        public DateTime Zeit, ZeitGGA;
        public string Application, PointNo, DeviceInfo, Precision;
        public double Soll_X, Soll_Y, Soll_Z, Ist_X, Ist_Y, Ist_Z;
    }

    /// <summary>
    /// Daily check on a fixed point: the first start of the day on a site asks the operator to pick a fixed point
    /// (from the list or the map) and measure it; the deviation is recorded in &lt;site&gt;\CheckPoints.xml.
    /// </summary>
    public class OBMENO_CheckPoint_Dialog : Form
    {
        public event EventHandler PointSelected, Cancel, NewPoint;

        /// <summary>True when no check of this application is recorded today and fixed points exist.</summary>
        public bool bMustCheck { get; private set; }
        public bool m_bCancel = true;
        public CL_obmenoPoint GetPoint { get; private set; }
        public List<CheckPointRecord> Records { get; private set; } = new List<CheckPointRecord>();
        public string LogFile { get; private set; }

        private readonly string application;
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
        private readonly Label result = new Label { Dock = DockStyle.Bottom, Height = 60 };

        public OBMENO_CheckPoint_Dialog(string sitePath, CL_obmenoFixAndStakeOutPoints fixPoints, string application, vdDocument doc, eAldenorLanguage language)
        {
            this.application = application;
            LogFile = Path.Combine(sitePath ?? "", "CheckPoints.xml");
            if (File.Exists(LogFile))
                using (FileStream fs = File.OpenRead(LogFile))
                    Records = (List<CheckPointRecord>)new XmlSerializer(typeof(List<CheckPointRecord>)).Deserialize(fs);
            List<CL_obmenoPoint> points = fixPoints == null ? new List<CL_obmenoPoint>() : fixPoints.FixPoints.PointEntries.Values.ToList();
            bMustCheck = points.Count > 0 && !Records.Any(r => r.Application == application && r.Zeit.Date == DateTime.Today);
            if (!bMustCheck) return;

            Text = "Kontrollpunkt messen";
            TopMost = true;
            Width = 360; Height = 420;
            foreach (CL_obmenoPoint p in points) list.Items.Add(p.Attributes.PointNo);
            Button select = new Button { Text = "Punkt wählen", Dock = DockStyle.Bottom };
            Button fromMap = new Button { Text = "Punkt aus Karte", Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Abbrechen", Dock = DockStyle.Bottom };
            select.Click += (s, e) => { if (list.SelectedIndex >= 0) SetPoint(points[list.SelectedIndex]); };
            fromMap.Click += (s, e) => NewPoint?.Invoke(this, EventArgs.Empty);
            cancel.Click += (s, e) => { m_bCancel = true; Cancel?.Invoke(this, EventArgs.Empty); Close(); };
            Controls.AddRange(new Control[] { list, result, select, fromMap, cancel });
            Show();
        }

        /// <summary>The fixed point to measure (picked in the list or on the map).</summary>
        public void SetPoint(CL_obmenoPoint point)
        {
            GetPoint = point;
            PointSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Records the measurement of the selected fixed point and shows the deviation; without a selected point nothing is recorded.</summary>
        public void SetMeassureData(CL_obmenoPoint measured, DateTime time, DateTime timeGga)
        {
            m_bCancel = GetPoint == null;
            if (m_bCancel) return;
            SaveRecord(measured, time, timeGga);
            CheckPointRecord r = Records[Records.Count - 1];
            result.Text = string.Format(CultureInfo.InvariantCulture, "{0}: dX={1:F3} dY={2:F3} dZ={3:F3} m", r.PointNo, r.Ist_X - r.Soll_X, r.Ist_Y - r.Soll_Y, r.Ist_Z - r.Soll_Z);
        }

        private void SaveRecord(CL_obmenoPoint measured, DateTime time, DateTime timeGga)
        {
            Records.Add(new CheckPointRecord
            {
                Zeit = time, ZeitGGA = timeGga, Application = application, PointNo = GetPoint.Attributes.PointNo,
                DeviceInfo = measured.Attributes.DeviceInfo, Precision = measured.Attributes.Precision,
                Soll_X = GetPoint.obmenoPoint.X, Soll_Y = GetPoint.obmenoPoint.Y, Soll_Z = GetPoint.obmenoPoint.Z,
                Ist_X = measured.obmenoPoint.X, Ist_Y = measured.obmenoPoint.Y, Ist_Z = measured.obmenoPoint.Z
            });
            using (StreamWriter w = new StreamWriter(LogFile))
                new XmlSerializer(typeof(List<CheckPointRecord>)).Serialize(w, Records);
        }
    }
}
