/*
 * Shows measured, fix and stake-out points in one list and returns the one the user picks. Points
 * and their text lines are added in the same order, so a list index is also an index into
 * m_points, and ShowDialog uses it to set SelectedPoint.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using obmeno.PaL;

namespace OBMENO_PointList
{
    /// <summary>
    /// Point list: the recorded points and the site's fix and stake-out points, one a line
    /// (number, code, X, Y, Z). ShowDialog gives true when a point was chosen (SelectedPoint).
    /// </summary>
    public class OBMENO_Dialog_Punktliste : Form
    {
        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10f) };
        private readonly List<CL_obmenoPoint> m_points = new List<CL_obmenoPoint>();

        public CL_obmenoPoint SelectedPoint { get; private set; }

        public OBMENO_Dialog_Punktliste(CL_obmenoPointsAndLines measured, CL_obmenoFixAndStakeOutPoints fixAndStakeOut, string program)
        {
            Text = program;
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            if (measured != null) m_points.AddRange(measured.Points.PointEntries.Values);
            // Fix points come before stake-out points; a null source is skipped.
            if (fixAndStakeOut != null) m_points.AddRange(fixAndStakeOut.FixPoints.PointEntries.Values.Concat(fixAndStakeOut.StakeOutPoints.PointEntries.Values));
            // Fixed-width columns in invariant culture: a Z of 12.5 prints as '   12.500' in the
            // nine-wide column.
            foreach (CL_obmenoPoint p in m_points)
                m_list.Items.Add(string.Format(CultureInfo.InvariantCulture, "{0,-10} {1,-12} {2,12:F3} {3,12:F3} {4,9:F3}",
                    p.Attributes.PointNo, p.Attributes.Code, p.obmenoPoint.X, p.obmenoPoint.Y, p.obmenoPoint.Z));
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(m_list);
            Controls.Add(ok);
            AcceptButton = ok;
            // A double-click on an entry ends the dialog with OK; a double-click with nothing
            // selected does nothing.
            m_list.DoubleClick += (s, e) => { if (m_list.SelectedIndex >= 0) { DialogResult = DialogResult.OK; Close(); } };
        }

        /// <summary>
        /// Hides Form.ShowDialog instead of overriding it, so only a call through this type sets
        /// SelectedPoint; OK without a selection gives false.
        /// </summary>
        public new bool? ShowDialog()
        {
            bool ok = base.ShowDialog() == DialogResult.OK && m_list.SelectedIndex >= 0;
            SelectedPoint = ok ? m_points[m_list.SelectedIndex] : null;
            return ok;
        }
    }
}
