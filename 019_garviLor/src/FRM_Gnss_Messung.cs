/*
 * Presents five measurement options as Cl_DefinedUndefined rows and opens the antenna form for the
 * one chosen. Load sets the row texts and hooks ResetBgColor to each row's SbgcDelegate. When a
 * row calls that delegate, every row turns white again, the row's Name is mapped to an
 * e_MessungsTyp, and the OK button appears. OK then opens FRM_Gnss_Antennas with that type.
 * Outside DevMode, SizeChanged rescales the form, its controls and their fonts relative to the
 * last stored size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using jaltaVan;

namespace garviLor
{
    public partial class FRM_Gnss_Messung : TFRM_BandeU_Buttons
    {
        private Size m_currSize;
        private FormWindowState m_curr_windowState;

        private Cl_DefinedUndefined SelectedItem = null;

        private e_MessungsTyp m_messungsTyp = e_MessungsTyp.None;

        public FRM_Gnss_Messung()
            : base()
        {
            InitializeComponent();
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            // Baseline size for the first rescale ratio in FRM_Gnss_Messung_SizeChanged.
            m_currSize = this.Size;
        }


        private void FRM_Gnss_Messung_SizeChanged(object sender, EventArgs e)
        {
            // Only a change of window state that does not minimise the form triggers rescaling, so
            // a plain resize within the same state leaves the layout alone.
            if (!(this.WindowState != FormWindowState.Minimized && this.WindowState != m_curr_windowState)) return;

            if (zendeNia.Global.Cl_Global.DevMode) return;

            var curFont = this.Font;
            var ratio = SizeF.Empty;
            // Example: going from 1434x1046 to 2868x1569 gives a ratio of (2.0, 1.5).
            ratio = new SizeF((float)this.Width / (float)m_currSize.Width, (float)this.Height / (float)m_currSize.Height);
            // Fonts use the smaller ratio, 1.5 in that example, so text stays within controls that
            // grow less in one direction.
            curFont = new Font(this.Font.Name, (this.Font.Size * ((ratio.Width < ratio.Height) ? ratio.Width : ratio.Height)));
            this.Font = curFont;
            foreach (Control c in this.Controls)
            {
                curFont = new Font(c.Font.Name, (c.Font.Size * ((ratio.Width < ratio.Height) ? ratio.Width : ratio.Height)));
                // Controls scale by both ratios separately, while their fonts use only the smaller
                // one.
                c.Scale(ratio);
                c.Font = curFont;
            }
            // Store the new size and state so the next rescale is relative to this layout rather
            // than to the original one.
            m_currSize = this.Size;
            m_curr_windowState = this.WindowState;
        }

        private void FRM_Gnss_Messung_Load(object sender, EventArgs e)
        {
            this.Location = new Point(0, 0);
            if (zendeNia.Global.Cl_Global.DevMode)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
            // Recording the state set here lets a later SizeChanged in the same state return
            // early.
            m_curr_windowState = this.WindowState;

            this.ControlBox = false;
            this.Text = string.Empty;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            // OK stays hidden until ResetBgColor records a selection.
            m_BUT_OK.Visible = false;
            m_BUT_Cancel.Enabled = true;

            cl_DefinedUndefined1.ActionText = "Antennen (Normalposition)";
            cl_DefinedUndefined2.ActionText = "Antennen (Normalposition) - Oberwagen 90° gedreht";
            cl_DefinedUndefined3.ActionText = "Antennen (Normal + Löffelspitze)";
            cl_DefinedUndefined4.ActionText = "Antennen (Normal + Löffelspitze) - Oberwagen 180° gedreht";
            cl_DefinedUndefined5.ActionText = "Antennen (Normal + Verstellauslegerbolzen)";

            // Each row gets ResetBgColor, so any row can report itself as selected.
            foreach (Control c in this.Controls)
            {
                if (c is Cl_DefinedUndefined)
                {
                    (c as Cl_DefinedUndefined).SbgcDelegate += new SetBGC_Delegate(ResetBgColor);
                }
            }
        }

        void ResetBgColor(Cl_DefinedUndefined ctrl)
        {
            foreach (Control c in this.Controls)
            {
                if (c is Cl_DefinedUndefined)
                {
                    (c as Cl_DefinedUndefined).CtrlBackColor = Color.White;
                }
            }
            SelectedItem = ctrl;
            // The mapping depends on the designer Name strings: rows 1 and 2 give gps_1_2, rows 3
            // and 4 give gps_2_3, row 5 gives gps_2_4, and any other name gives None.
            switch (SelectedItem.Name)
            {
                case "cl_DefinedUndefined1":
                    m_messungsTyp = e_MessungsTyp.gps_1_2;
                    break;
                case "cl_DefinedUndefined2":
                    m_messungsTyp = e_MessungsTyp.gps_1_2;
                    break;
                case "cl_DefinedUndefined3":
                    m_messungsTyp = e_MessungsTyp.gps_2_3;
                    break;
                case "cl_DefinedUndefined4":
                    m_messungsTyp = e_MessungsTyp.gps_2_3;
                    break;
                case "cl_DefinedUndefined5":
                    m_messungsTyp = e_MessungsTyp.gps_2_4;
                    break;
                default:
                    m_messungsTyp = e_MessungsTyp.None;
                    break;
            }
            m_BUT_OK.Visible = true;
        }

        private void m_BUT_OK_Click(object sender, EventArgs e)
        {
            // Uses the type from the latest selection, and each click opens a further non-modal
            // window owned by this form.
            FRM_Gnss_Antennas f = new FRM_Gnss_Antennas(m_messungsTyp);
            f.Owner = this;
            f.Show();
        }

        private void m_BUT_Cancel_Click(object sender, EventArgs e)
        {
            PerformCancel();
        }
    }
}
