using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaVan
{
    public class LabelBoolValueEventArgs : EventArgs
    {
        public bool Exists { get; private set; }
        public LabelBoolValueEventArgs(bool exists) { Exists = exists; }
    }

    /// <summary>A labelled yes/no value (e.g. a machine attribute that is present or not).</summary>
    public class LabelBoolValue_Control : UserControl
    {
        public delegate void ExistentChangedHandler(object sender, LabelBoolValueEventArgs e);
        public event ExistentChangedHandler Existent_Changed;

        private readonly Label m_Label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly CheckBox m_Check = new CheckBox { Dock = DockStyle.Right, Width = 40 };

        public LabelBoolValue_Control()
        {
            Size = new Size(300, 40);
            m_Check.CheckedChanged += delegate { Existent_Changed?.Invoke(this, new LabelBoolValueEventArgs(m_Check.Checked)); };
            Controls.Add(m_Label);
            Controls.Add(m_Check);
        }

        public string LabelName { get { return m_Label.Text; } set { m_Label.Text = value; } }
        public bool Existent { get { return m_Check.Checked; } set { m_Check.Checked = value; } }
    }

    /// <summary>One displayed item with the views it is shown in: längs/quer, plan, längs, quer, as text.</summary>
    public class Cl_ItemsShown_Control : UserControl
    {
        private readonly Label m_Label = new Label { Width = 200, TextAlign = ContentAlignment.MiddleLeft };
        private readonly CheckBox m_LQ = Box("L/Q"), m_Plan = Box("Plan"), m_Laengs = Box("Längs"), m_Quer = Box("Quer"), m_Text = Box("Text");

        private static CheckBox Box(string text) { return new CheckBox { Text = text, Width = 80 }; }

        public Cl_ItemsShown_Control()
        {
            Size = new Size(620, 40);
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            row.Controls.AddRange(new Control[] { m_Label, m_LQ, m_Plan, m_Laengs, m_Quer, m_Text });
            Controls.Add(row);
        }

        public string LabelName { get { return m_Label.Text; } set { m_Label.Text = value; } }
        public bool LQ { get { return m_LQ.Checked; } set { m_LQ.Checked = value; } }
        public bool Plan { get { return m_Plan.Checked; } set { m_Plan.Checked = value; } }
        public bool Laengs { get { return m_Laengs.Checked; } set { m_Laengs.Checked = value; } }
        public bool Quer { get { return m_Quer.Checked; } set { m_Quer.Checked = value; } }
        public bool TextMode { get { return m_Text.Checked; } set { m_Text.Checked = value; } }
    }

    /// <summary>Which value of a sensor row the user changed.</summary>
    public enum comboItem { Type, Brand, Adress, Port }

    public delegate void SensorValueChanged_delegate(Cl_SensorItem_Control ctrl, comboItem type);

    /// <summary>One sensor row: bus type, brand, address and port, and whether it needs calibrating.
    /// The values are edited after COMBO_StateToggle; every edit is reported to SensorValueChangedDelegate.</summary>
    public class Cl_SensorItem_Control : UserControl
    {
        private readonly ComboBox m_Typ = Combo(), m_Fabrikat = Combo(), m_Address = Combo();
        private readonly Label m_Port = new Label { Width = 120, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label m_Calib = new Label { Width = 160, TextAlign = ContentAlignment.MiddleLeft };
        private bool m_CalibReq;

        public SensorValueChanged_delegate SensorValueChangedDelegate { get; set; }

        private static ComboBox Combo() { return new ComboBox { Width = 150, Enabled = false }; }

        public Cl_SensorItem_Control()
        {
            Size = new Size(934, 50);
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
            row.Controls.AddRange(new Control[] { m_Typ, m_Fabrikat, m_Address, m_Port, m_Calib });
            Controls.Add(row);
            m_Typ.TextChanged += delegate { Changed(m_Typ, comboItem.Type); };
            m_Fabrikat.TextChanged += delegate { Changed(m_Fabrikat, comboItem.Brand); };
            m_Address.TextChanged += delegate { Changed(m_Address, comboItem.Adress); };
        }

        private void Changed(ComboBox box, comboItem item)
        {
            if (box.Enabled) SensorValueChangedDelegate?.Invoke(this, item);
        }

        public string Typ { get { return m_Typ.Text; } set { m_Typ.Text = value; } }
        public string Fabrikat { get { return m_Fabrikat.Text; } set { m_Fabrikat.Text = value; } }
        public string Port { get { return m_Port.Text; } set { m_Port.Text = value; } }

        public int Address
        {
            get { int a; return int.TryParse(m_Address.Text, out a) ? a : -1; }
            set { m_Address.Text = value.ToString(); }
        }

        public bool CalibReq
        {
            get { return m_CalibReq; }
            set { m_CalibReq = value; m_Calib.Text = value ? "Kalibrierung fehlt" : ""; m_Calib.ForeColor = Color.Red; }
        }

        /// <summary>Switches the row between display and editing.</summary>
        public void COMBO_StateToggle()
        {
            m_Typ.Enabled = m_Fabrikat.Enabled = m_Address.Enabled = !m_Typ.Enabled;
        }
    }
}
