/*
 * Shows a category label with three buttons for admin, expert and novice access, each using image
 * index 0 for allowed and 1 for denied. Setting AdminAllow, ExpertAllow or NoviceAllow updates the
 * button image every time but raises the matching changed event only when the value differs. One
 * Click handler serves all three buttons and picks the property by the button's Name. On resize,
 * the children and fonts are scaled by the ratio between the new size and the last recorded one,
 * unless Cl_Global.DevMode is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zendeNia.Global;

namespace jaltaVan
{
    public partial class Cl_AccessRights_Control : UserControl
    {
        Size m_currSize;

        public event EventHandler AdminAllow_Changed;
        public event EventHandler ExpertAllow_Changed;
        public event EventHandler NoviceAllow_Changed;

        public Cl_AccessRights_Control()
        {
            InitializeComponent();

            this.AutoScaleMode = AutoScaleMode.None;
            // Baseline for the first resize ratio; later resizes measure against the size stored
            // at the end of Cl_Control_Resize.
            m_currSize = this.Size;
        }

        public String LabelName
        {
            get { return LBL_Category.Text;}
            set { LBL_Category.Text = value;}

        }

        private bool m_AdminAllow = true;

        public bool AdminAllow
        {
            get { return m_AdminAllow; }
            set
            {
                // The image is set even when the value is unchanged, so assigning the same value
                // refreshes the icon without raising the event.
                BUT_AdminAcc.ImageIndex = (value ? 0 : 1);
                if (m_AdminAllow != value)
                {
                    m_AdminAllow = value;
                    OnAdminAllow_Changed();
                }
            }
        }

        private bool m_ExpertAllow = true;

        public bool ExpertAllow
        {
            get { return m_ExpertAllow; }
            set
            {
                BUT_ExpertAcc.ImageIndex = (value ? 0 : 1);
                if (m_ExpertAllow != value)
                {
                    m_ExpertAllow = value;
                    OnExpertAllow_Changed();
                }
            }
        }
        private bool m_NoviceAllow =true;

        public bool NoviceAllow
        {
            get { return m_NoviceAllow; }
            set
            {
                BUT_NoviceAcc.ImageIndex = (value ? 0:1);
                if (m_NoviceAllow != value)
                {
                    m_NoviceAllow = value;
                    OnNoviceAllow_Changed();
                }
            }
        }

        private void OnAdminAllow_Changed()
        {
            if (AdminAllow_Changed != null)
                AdminAllow_Changed(this, EventArgs.Empty);
        }
        private void OnExpertAllow_Changed()
        {
            if (ExpertAllow_Changed != null)
                ExpertAllow_Changed(this, EventArgs.Empty);
        }
        private void OnNoviceAllow_Changed()
        {
            if (NoviceAllow_Changed != null)
                NoviceAllow_Changed(this, EventArgs.Empty);
        }

        private void BUT_Click(object sender, EventArgs e)
        {
            // Dispatch relies on the designer Name strings; a renamed button matches no case, and
            // its click then does nothing.
            switch ((sender as Button).Name)
            {
                    
                case("BUT_AdminAcc"):
                    AdminAllow = !AdminAllow;
                    break;
                case("BUT_ExpertAcc"):
                    ExpertAllow = !ExpertAllow;
                    break;
                case("BUT_NoviceAcc"):
                    NoviceAllow = !NoviceAllow;
                    break;
            }
        }

        private void Cl_Control_Resize(object sender, EventArgs e)
        {
            // Returns before m_currSize is updated, so in DevMode neither the controls nor the
            // baseline change.
            if (Cl_Global.DevMode)
                return;
            Font currFont;
            SizeF tmpSizeF = SizeF.Empty;

            // Example: going from 582x38 to 1164x38 gives ratios 2 and 1; fonts use the smaller
            // one, 1, so text keeps its size while the controls double in width.
            tmpSizeF = new SizeF((float)this.Width / (float)m_currSize.Width, (float)this.Height / (float)m_currSize.Height);

            Font controlFont = new Font(this.Font.Name, this.Font.Size * (tmpSizeF.Width < tmpSizeF.Height ? tmpSizeF.Width : tmpSizeF.Height));



            // Jetzt die Controls in diesem Control anpassen
            foreach (Control c in this.Controls)
            {
                // Each child's new font is derived from its own current font, so the children keep
                // their sizes relative to one another.
                currFont = new Font(c.Font.Name, (c.Font.Size * (tmpSizeF.Width < tmpSizeF.Height ? tmpSizeF.Width : tmpSizeF.Height)));
                c.Scale(tmpSizeF);
                c.Font = currFont;
            }
            // Schriftgröße des Control
            this.Font = controlFont;

            // Storing the new size makes each ratio relative to the previous resize, so scaling
            // builds up step by step.
            m_currSize = this.Size;
        }
    }
}
