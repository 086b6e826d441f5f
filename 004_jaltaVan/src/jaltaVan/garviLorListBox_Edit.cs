// Written from its callers in 019 (FRM_First.*, Cl_Panel_Baggereinstellungen, Cl_Panel_Config_User): the source was missing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaVan
{
    public delegate bool Export_delegate(string name);
    public delegate bool Delete_delegate(string name);
    public delegate bool Import_delegate(out string newEntry);
    /// <summary>Whether the definition of the named entry is complete.</summary>
    public delegate bool CheckDefComplete_delegate(string name);

    /// <summary>
    /// Selection list with New / Details / Delete / Export / Import buttons. Delete, Export and Import run the
    /// delegates the host sets (Cl_ImportExportDelete); New enters an edit mode with a name field, which
    /// LeaveEditMode / CancelEditMode or the next SetItems end. A chosen row is the selection at once.
    /// </summary>
    public class garviLorListBox_Edit : garviLorListBox_Base
    {
        public Button NewButton { get; private set; }
        public Button DetailsButton { get; private set; }
        public Button DelButton { get; private set; }
        public Button ExportButton { get; private set; }
        public Button ImportButton { get; private set; }

        public Delete_delegate DeleteDelegate;
        public Export_delegate ExportDelegate;
        public Import_delegate ImportDelegate;
        public CheckDefComplete_delegate CheckDefCompleteDelegate;

        private readonly TextBox m_TXT_Name = new TextBox { Dock = DockStyle.Top, Font = new Font(FontFamily.GenericSansSerif, 24f), Visible = false };
        private bool m_New;

        public garviLorListBox_Edit()
        {
            panel1.Controls.Add(m_TXT_Name);
            m_TXT_Name.Click += delegate { OBMENOTastatur.TastaturAlpha.Eingabe(m_TXT_Name); };
            m_ListView.SelectedIndexChanged += delegate
            {
                if (m_ListView.SelectedIndices.Count == 0) return;
                m_SelectedIndex = m_ListView.SelectedIndices[0];
                m_SelectedString = m_ListView.SelectedItems[0].SubItems[1].Text;
            };
            var row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            NewButton = Add(row, "Neu");
            DetailsButton = Add(row, "Details");
            DelButton = Add(row, "Löschen");
            ExportButton = Add(row, "Export");
            ImportButton = Add(row, "Import");
            panel2.Controls.Add(row);
            NewButton.Click += BUT_New_Click;
            DelButton.Click += delegate
            {
                if (DeleteDelegate != null && CurSelection.Length > 0 && DeleteDelegate(CurSelection))
                {
                    if (m_Items != null) { m_Items.Remove(CurSelection); SetItems(m_Items); }
                }
            };
            ExportButton.Click += delegate { if (ExportDelegate != null && CurSelection.Length > 0) ExportDelegate(CurSelection); };
            ImportButton.Click += delegate
            {
                string entry;
                if (ImportDelegate != null && ImportDelegate(out entry) && !string.IsNullOrEmpty(entry))
                {
                    if (m_Items == null) m_Items = new System.Collections.Generic.List<string>();
                    if (!m_Items.Contains(entry)) m_Items.Add(entry);
                    SetItems(m_Items, entry);
                }
            };
        }

        private static Button Add(FlowLayoutPanel row, string text)
        {
            var b = new Button { Text = text, Size = new Size(110, 60), BackColor = Color.White };
            row.Controls.Add(b);
            return b;
        }

        public bool But_Neu_Visible
        {
            get { return NewButton.Visible; }
            set { NewButton.Visible = value; }
        }

        /// <summary>The name typed in New mode, else the entry selected in the list (empty when none).</summary>
        public string CurSelection
        {
            get
            {
                if (m_New) return m_TXT_Name.Text;
                return m_ListView.SelectedItems.Count > 0 ? m_ListView.SelectedItems[0].SubItems[1].Text : (SelectedString ?? string.Empty);
            }
        }

        /// <summary>
        /// New: an empty name field is shown (a tap opens the on-screen keyboard); the list and its buttons are locked
        /// until the host ends the edit (OK: LeaveEditMode, Cancel: CancelEditMode) or fills the list anew.
        /// </summary>
        public void BUT_New_Click(object sender, EventArgs e) { SetEditMode(true); }

        public void LeaveEditMode() { SetEditMode(false); }

        public void CancelEditMode() { SetEditMode(false); }

        public override void SetItems(System.Collections.Generic.List<string> items)
        {
            SetEditMode(false);
            base.SetItems(items);
        }

        private void SetEditMode(bool on)
        {
            m_New = on;
            m_TXT_Name.Text = string.Empty;
            m_TXT_Name.Visible = on;
            m_ListView.Enabled = !on;
            foreach (Control c in panel2.Controls[0].Controls) c.Enabled = !on;
        }

        /// <summary>Shows the entry in red: its definition is incomplete.</summary>
        public void markAsIncomplete(string name)
        {
            foreach (ListViewItem item in m_ListView.Items)
                if (item.SubItems[1].Text == name) { item.UseItemStyleForSubItems = true; item.ForeColor = Color.Red; }
        }
    }

    /// <summary>Panel of the navigation window (plain panel with the pilot's white background).</summary>
    public class Cl_obmenoPanel : Panel
    {
        public Cl_obmenoPanel() { BackColor = Color.White; }
    }

    public delegate void SetBGC_Delegate(Cl_DefinedUndefined ctrl);

    /// <summary>One measurement step: its text and whether it is done (green) or not (red). A click highlights it and tells the host (SbgcDelegate).</summary>
    public class Cl_DefinedUndefined : UserControl
    {
        private readonly Label m_text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Panel m_state = new Panel { Dock = DockStyle.Right, Width = 40, BackColor = Color.Red };
        private bool m_defined;
        public SetBGC_Delegate SbgcDelegate;

        public Cl_DefinedUndefined()
        {
            Size = new Size(500, 50);
            Controls.Add(m_text);
            Controls.Add(m_state);
            m_text.Click += delegate { if (SbgcDelegate != null) SbgcDelegate(this); CtrlBackColor = Color.LightBlue; };
        }

        public string ActionText { get { return m_text.Text; } set { m_text.Text = value; } }
        public Color CtrlBackColor { get { return m_text.BackColor; } set { m_text.BackColor = value; } }

        public bool DefinedValue
        {
            get { return m_defined; }
            set { m_defined = value; m_state.BackColor = value ? Color.Green : Color.Red; }
        }
    }
}

namespace jaltaVan.Sources
{
    /// <summary>Info box of the point/line under the cursor in the navigation window (019 creates it hidden).</summary>
    public class PointLineInfo : UserControl
    {
    }
}
