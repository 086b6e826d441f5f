using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalvoNix;
using zendeNia;
using zendeNia.Global;
using zendeNia.GNSS;

namespace garviLor.Forms_Configuration
{
    /// <summary>Lists the name and version of every loaded assembly of the pilot.</summary>
    public class Cl_Panel_VersionsInfo : Cl_Panel_Config_Base
    {
        public Cl_Panel_VersionsInfo(TFRM_BandeU_Buttons tfrm)
        {
            ListBox list = new ListBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 12f) };
            foreach (AssemblyName n in AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName()).OrderBy(n => n.Name))
                list.Items.Add(string.Format("{0,-40} {1}", n.Name, n.Version));
            Controls.Add(list);
        }
    }

    /// <summary>Connection state of GNSS receiver and sensors of the current machine, refreshed each second.</summary>
    public class Cl_Panel_Diagnosis : Cl_Panel_Config_Base
    {
        private readonly Label m_text = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 12f) };
        private readonly Timer m_timer = new Timer { Interval = 1000 };

        public Cl_Panel_Diagnosis(TFRM_BandeU_Buttons tfrm)
        {
            Controls.Add(m_text);
            m_timer.Tick += (s, e) => Show_State();
            m_timer.Start();
            Disposed += (s, e) => m_timer.Dispose();
            Show_State();
        }

        private void Show_State()
        {
            CL_Machine m = Cl_Global.MachineUserConfig == null ? null : Cl_Global.MachineUserConfig.Machine;
            if (m == null || m.Connections == null) { m_text.Text = "-"; return; }
            m_text.Text = Line("GNSS", m.Connections.ReceiverConnection) + Environment.NewLine + Line("Sensor", m.Connections.SensorConnection);
        }

        private static string Line(string what, Cl_Connection c)
        {
            if (c == null) return what + ": -";
            Cl_Connection.Connection_Data d = c.ConnectionData;
            return string.Format("{0,-8} {1} {2}:{3} {4} {5}", what, d.connMode, d.ipAddress, d.ipPort, d.comPort, c.Connected ? "connected" : "not connected");
        }
    }

    /// <summary>
    /// Attachments (buckets, shields) of the current machine in the list box. Opened with a tab stack (FRM_First's
    /// bucket list "New"), the list box starts in its New mode and OK saves the bucket named there under the machine.
    /// </summary>
    public class Cl_Panel_Anbaugeraete : Cl_Panel_Config_List
    {
        public Cl_Panel_Anbaugeraete(TFRM_BandeU_Buttons tfrm, Stack<string> tabsRequested)
        {
            CL_Machine m = Cl_Global.MachineUserConfig == null ? null : Cl_Global.MachineUserConfig.Machine;
            if (m != null)
                Listbox.SetItems(GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, string.Empty, m.Name, string.Empty));
            if (tabsRequested == null || tabsRequested.Count == 0) return;
            Listbox.BUT_New_Click(this, EventArgs.Empty);
            tfrm.OkButton.Visible = true;
            // OK comes to this panel itself; the save is subscribed before the form's handler, which then closes the form.
            Unwire();
            PerformNextDelegate += () => { CL_Löffel l = new CL_Löffel(m.Name, Listbox.CurSelection); l.SerializeAttributes(); l.SerializeDimensions(); l.SerializeSensors(); };
        }
    }

    /// <summary>
    /// Editor of the machine (or rover) dimensions; OK and Cancel raise DialogClose. Points and boom lengths
    /// open into their X/Y/Z and length rows.
    /// </summary>
    public class Cl_Baggerabmessungen_Config : Cl_Panel_Config_Base
    {
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill };

        static Cl_Baggerabmessungen_Config()
        {
            TypeDescriptor.AddAttributes(typeof(aldenor.GEO.Point3D), new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
            TypeDescriptor.AddAttributes(typeof(talreLia.Cl_BoomDimensions), new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
        }

        public event EventHandler DialogClose;

        public Cl_Baggerabmessungen_Config(TFRM_BandeU_Buttons tfrm, CL_Machine machine, GalvoNix_Data_Navi.eEntity entity)
        {
            Dock = DockStyle.Fill;
            Controls.Add(m_grid);
        }

        public Cl_Baggerabmessungen Abmessung { get { return (Cl_Baggerabmessungen)m_grid.SelectedObject; } set { m_grid.SelectedObject = value; } }

        public override void PerformOk() { DialogClose?.Invoke(this, EventArgs.Empty); }
        public override void PerformCancel() { DialogClose?.Invoke(this, EventArgs.Empty); }
    }
}

namespace garviLor
{
    /// <summary>Modal choice of one entry of a list; Selected holds the chosen text after OK.</summary>
    public class FRM_SimpleList : Form
    {
        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 16f) };

        public FRM_SimpleList(string title, List<string> items, string selected, bool sorted)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(400, 500);
            m_list.Sorted = sorted;
            m_list.Items.AddRange(items.ToArray());
            m_list.SelectedItem = items.Contains(selected) ? selected : null;
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, Height = 48, DialogResult = DialogResult.OK };
            Controls.Add(m_list);
            Controls.Add(ok);
            m_list.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
        }

        public string Selected { get { return m_list.SelectedItem as string ?? string.Empty; } }
    }

    /// <summary>
    /// GNSS antenna measurement: two positions are taken from the receiver (GMP) one after the other;
    /// the horizontal and slope distance between them is shown.
    /// </summary>
    public class FRM_Gnss_Antennas : Form
    {
        private readonly Label m_result = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 14f) };
        private aldenor.GEO.Point3D m_first;

        public FRM_Gnss_Antennas(e_MessungsTyp typ)
        {
            Text = typ.ToString();
            Size = new Size(420, 240);
            Button measure = new Button { Text = "Messen", Dock = DockStyle.Bottom, Height = 48 };
            measure.Click += (s, e) => Measure();
            Controls.Add(m_result);
            Controls.Add(measure);
        }

        private void Measure()
        {
            GPGMP_Data gmp = Cl_GNSS_Com.LastGMP();
            if (gmp.Hochwert == Cl_GPPPM_Parser.nullGMP.Hochwert) { m_result.Text = "no position"; return; }
            aldenor.GEO.Point3D p = new aldenor.GEO.Point3D(gmp.Rechtswert, gmp.Hochwert, gmp.Altitude);
            if (m_first == null) { m_first = p; m_result.Text = "1: " + p.X.ToString("F3") + " / " + p.Y.ToString("F3"); return; }
            double dx = p.X - m_first.X, dy = p.Y - m_first.Y, dz = p.Z - m_first.Z;
            m_result.Text = string.Format("dH = {0:F3} m\r\ndS = {1:F3} m", Math.Sqrt(dx * dx + dy * dy), Math.Sqrt(dx * dx + dy * dy + dz * dz));
            m_first = null;
        }
    }
}
