/*
 * Small WinForms modal dialogs share one base form. NaviDialog puts a top-down content panel above
 * a bottom strip with OK and an optional Cancel button, and each subclass fills that panel in its
 * constructor. A caller builds the dialog, passes inputs through constructor arguments or setters
 * such as SetActualHeight or Value1, and shows it modally. It then reads the results from
 * properties. Decimal input accepts a comma or a point, and ParseOrNaN turns unparsable text into
 * NaN, which FRM_HeightDefine uses to refuse closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace garviLor
{
    /// <summary>Small modal dialog base of the guidance screen: content top, OK/Cancel bottom.</summary>
    public class NaviDialog : Form
    {
        /// <summary>
        /// Controls added here stack top to bottom in the order they are added, so each subclass
        /// constructor fixes the visual order of its fields.
        /// </summary>
        protected readonly FlowLayoutPanel Body = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
        protected readonly Button Ok = new Button { Text = "OK", Size = new Size(120, 48), DialogResult = DialogResult.OK };
        protected readonly Button Cancel = new Button { Text = "Abbrechen", Size = new Size(120, 48), DialogResult = DialogResult.Cancel };

        public NaviDialog(string title, bool withCancel = true)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            Font = new Font(FontFamily.GenericSansSerif, 12f);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 60, FlowDirection = FlowDirection.RightToLeft };
            if (withCancel) buttons.Controls.Add(Cancel);
            buttons.Controls.Add(Ok);
            // Body is added before the button strip. Docking lays out later-added controls first,
            // so the bottom strip is placed before the fill panel takes the remaining space.
            Controls.Add(Body);
            Controls.Add(buttons);
            AcceptButton = Ok;
            CancelButton = Cancel;
        }

        /// <summary>
        /// Adds a caption label and then a 360-pixel text box beneath it. The box is returned so
        /// the subclass can keep it and read its Text after the dialog closes.
        /// </summary>
        protected TextBox AddField(string label, string value)
        {
            Body.Controls.Add(new Label { Text = label, AutoSize = true });
            TextBox box = new TextBox { Text = value, Width = 360 };
            Body.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Commas become points before an invariant-culture parse, so "1,25" and "1.25" both give
        /// 1.25. "1.000,5" turns into "1.000.5" and gives NaN, and so does empty text.
        /// </summary>
        protected static double ParseOrNaN(string text)
        {
            double d;
            return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
        }
    }

    /// <summary>Horizontal and vertical offset and the side (texts as typed, invariant decimal point).</summary>
    public class FRM_Distance_Correction : NaviDialog
    {
        private readonly TextBox m_h, m_v;
        private readonly ComboBox m_side = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };

        public FRM_Distance_Correction(string hDist, string vDist, string direction) : base("Abstände")
        {
            m_h = AddField("Horizontal [m]", hDist);
            m_v = AddField("Vertikal [m]", vDist);
            m_side.Items.AddRange(new object[] { "links", "rechts" });
            // A direction other than the two standard sides is appended so the next line can still
            // select it. An empty direction selects "links".
            if (!string.IsNullOrEmpty(direction) && !m_side.Items.Contains(direction)) m_side.Items.Add(direction);
            m_side.SelectedItem = string.IsNullOrEmpty(direction) ? "links" : direction;
            Body.Controls.Add(m_side);
            ClientSize = new Size(420, 300);
        }

        /// <summary>
        /// Only commas are swapped and the text is not checked, so "2,5" comes back as "2.5" and
        /// invalid input passes through unchanged.
        /// </summary>
        public string HDist => m_h.Text.Replace(',', '.');
        public string VDist => m_v.Text.Replace(',', '.');
        public string Direction => m_side.SelectedItem as string ?? string.Empty;
    }

    /// <summary>Height of a new plane: typed, or taken over from the live reference height (SetActualHeight).</summary>
    public class FRM_HeightDefine : NaviDialog
    {
        private readonly TextBox m_height;
        private double m_actual = double.NaN;

        public FRM_HeightDefine(string what) : base("Höhe")
        {
            m_height = AddField("Höhe [m] (" + what + ")", string.Empty);
            Button take = new Button { Text = "Aktuelle Höhe " + what, AutoSize = true };
            // Formats with three decimals and an invariant point, e.g. 12.34567 becomes "12.346",
            // which ParseOrNaN reads back.
            take.Click += (s, e) => { if (!double.IsNaN(m_actual)) m_height.Text = m_actual.ToString("F3", CultureInfo.InvariantCulture); };
            Body.Controls.Add(take);
            // Height here is the parsed field value declared below, not the window height. OK with
            // empty or unparsable text cancels the close and the dialog stays open, while Cancel
            // always closes.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && double.IsNaN(Height)) e.Cancel = true; };
        }

        public void SetActualHeight(double z) { m_actual = z; }

        /// <summary>
        /// The new modifier hides Form.Height only for references typed as FRM_HeightDefine.
        /// Through a Form reference, Height still returns the window's pixel height.
        /// </summary>
        public new double Height => ParseOrNaN(m_height.Text);
    }

    /// <summary>Free text (e.g. a file name); Selected holds the text after closing.</summary>
    public class FRM_TextDefine : NaviDialog
    {
        private readonly TextBox m_text;
        public FRM_TextDefine(string text) : base("Name", false) { m_text = AddField("Name", text); }
        public string Selected => m_text.Text.Trim();
    }

    /// <summary>Message with OK (buttons 1), OK/Cancel (2) or OK and a second choice named cancelText (3).</summary>
    public class SimpleMessage : NaviDialog
    {
        /// <summary>
        /// Only a buttons value above 1 shows Cancel, so 2 and 3 differ here only by the caption in
        /// cancelText. The caption is set even when the button stays hidden.
        /// </summary>
        public SimpleMessage(string text, int buttons, string cancelText) : base(string.Empty, buttons > 1)
        {
            Cancel.Text = cancelText;
            Body.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) });
        }
    }

    /// <summary>Two values shown with their texts and a check box (e.g. "take the deviation into account").</summary>
    public class SimpleValues : NaviDialog
    {
        private readonly Label m_l1 = new Label { AutoSize = true }, m_l2 = new Label { AutoSize = true };
        private readonly CheckBox m_check = new CheckBox { AutoSize = true, Checked = true };
        private string m_t1 = string.Empty, m_t2 = string.Empty;
        private double m_v1 = double.NaN, m_v2 = double.NaN;

        public SimpleValues(bool checkVisible, string checkText) : base(string.Empty)
        {
            m_check.Text = checkText;
            m_check.Visible = checkVisible;
            Body.Controls.AddRange(new Control[] { m_l1, m_l2, m_check });
        }

        /// <summary>
        /// Rebuilds both labels from all four stored values whenever any of them is set, so the
        /// setters can be called in any order. For example, Text1 "dH: " with Value1 0.0126 shows
        /// "dH: 0.013 m", and an unset value shows "NaN m".
        /// </summary>
        private void Show() { m_l1.Text = m_t1 + m_v1.ToString("F3", CultureInfo.InvariantCulture) + " m"; m_l2.Text = m_t2 + m_v2.ToString("F3", CultureInfo.InvariantCulture) + " m"; }
        public double Value1 { get { return m_v1; } set { m_v1 = value; Show(); } }
        public double Value2 { get { return m_v2; } set { m_v2 = value; Show(); } }
        public string Text1 { get { return m_t1; } set { m_t1 = value; Show(); } }
        public string Text2 { get { return m_t2; } set { m_t2 = value; Show(); } }
        public bool ChBoxChecked => m_check.Checked;
    }

    /// <summary>
    /// Choice of a stored file of two categories (folders, *.dg1) or, with allowNew, of a new one
    /// (NewSelected, SelectedFile empty). SelectedFile is the name without extension.
    /// </summary>
    public class FilePickerFromEntryListboxWPF : NaviDialog
    {
        private readonly ListBox m_list = new ListBox { Width = 380, Height = 300 };
        /// <summary>
        /// Holds category and file name for each list row, in the same order as m_list.Items, so a
        /// list index addresses the matching entry directly.
        /// </summary>
        private readonly List<Tuple<string, string>> m_entries = new List<Tuple<string, string>>();

        public string SelectedFile { get; private set; } = string.Empty;
        public string SelectedCategory { get; private set; } = string.Empty;
        public bool NewSelected { get; private set; }

        public FilePickerFromEntryListboxWPF(string title, string category1, string category2, string path1, string path2,
                                             bool allowNew, string selected1, string selected2, bool sorted) : base(title)
        {
            ClientSize = new Size(420, 440);
            foreach (var cat in new[] { Tuple.Create(category1, path1), Tuple.Create(category2, path2) })
                if (Directory.Exists(cat.Item2))
                    foreach (string f in Directory.GetFiles(cat.Item2, "*.dg1").Select(Path.GetFileNameWithoutExtension).OrderBy(n => sorted ? n : string.Empty))
                        m_entries.Add(Tuple.Create(cat.Item1, f));
            foreach (var e in m_entries) m_list.Items.Add(e.Item1 + ": " + e.Item2);
            int sel = m_entries.FindIndex(e => e.Item2 == selected1 || e.Item2 == selected2);
            if (sel >= 0) m_list.SelectedIndex = sel;
            Body.Controls.Add(m_list);
            if (allowNew)
            {
                Button neu = new Button { Text = "Neu", Size = new Size(120, 48) };
                // Setting DialogResult on a modal form closes it, so "Neu" ends the dialog as OK
                // without needing a list selection.
                neu.Click += (s, e) => { NewSelected = true; DialogResult = DialogResult.OK; };
                Body.Controls.Add(neu);
            }
        }

        /// <summary>
        /// Returns false when the dialog was cancelled or OK was pressed with no row selected, and
        /// true otherwise; it never returns null. After "Neu", SelectedFile and SelectedCategory
        /// keep their empty defaults.
        /// </summary>
        public new bool? ShowDialog()
        {
            if (base.ShowDialog() != DialogResult.OK) return false;
            if (!NewSelected && m_list.SelectedIndex < 0) return false;
            if (!NewSelected)
            {
                SelectedCategory = m_entries[m_list.SelectedIndex].Item1;
                SelectedFile = m_entries[m_list.SelectedIndex].Item2;
            }
            return true;
        }
    }
}

namespace Util
{
    /// <summary>Choice between two alternatives; RB_1_Checked after OK when the first one was taken.</summary>
    public class SimpleAlternative : garviLor.NaviDialog
    {
        private readonly RadioButton m_rb1 = new RadioButton { AutoSize = true, Checked = true }, m_rb2 = new RadioButton { AutoSize = true };

        public SimpleAlternative(string alternative1, string alternative2) : base(string.Empty)
        {
            m_rb1.Text = alternative1;
            m_rb2.Text = alternative2;
            Body.Controls.AddRange(new Control[] { m_rb1, m_rb2 });
        }

        public bool RB_1_Checked => m_rb1.Checked;
    }
}
