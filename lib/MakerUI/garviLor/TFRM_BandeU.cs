using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaVan;

namespace garviLor
{
    public delegate void Minimize_Delegate();
    public delegate void Exit_delegate();
    public delegate void Button_Click_delegate(object sender, EventArgs e);

    /// <summary>What the Cancel button of the button bar stands for.</summary>
    public enum CancelMode { None = 0, Config = 1, Cancel = 2, Back = 3 }

    /// <summary>
    /// Full-screen base form of the pilot's screens: caption row (logo, caption, minimize and exit buttons)
    /// and a bottom bar panel1 (anchored to the bottom edge). Minimize and exit run MinimizeDelegate / ExitDelegate (else they minimize / close).
    /// </summary>
    public class TFRM_BandeU : Form
    {
        protected Panel panel1;
        protected PictureBox pictureBox1;
        protected Label LBL_Caption;
        public Minimize_Delegate MinimizeDelegate;
        public Exit_delegate ExitDelegate;

        public TFRM_BandeU()
        {
            panel1 = new Panel { Name = "panel1", Location = new Point(0, 934), Size = new Size(1280, 90), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom, BackColor = Color.FromArgb(192, 193, 194) };
            pictureBox1 = new PictureBox { Name = "pictureBox1", Location = new Point(12, 3), Size = new Size(190, 70), SizeMode = PictureBoxSizeMode.Zoom };
            LBL_Caption = new Label { Name = "LBL_Caption", Location = new Point(300, 20), AutoSize = true, Font = new Font(FontFamily.GenericSansSerif, 24f, FontStyle.Bold) };
            Button min = new Button { Name = "BUT_Minimize", Text = "_", Size = new Size(60, 60), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button exit = new Button { Name = "BUT_Exit", Text = "X", Size = new Size(60, 60), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            min.Click += delegate { if (MinimizeDelegate != null) MinimizeDelegate(); else WindowState = FormWindowState.Minimized; };
            exit.Click += delegate { if (ExitDelegate != null) ExitDelegate(); else Close(); };
            SuspendLayout();
            ClientSize = new Size(1280, 1024);
            min.Location = new Point(ClientSize.Width - 136, 6);
            exit.Location = new Point(ClientSize.Width - 68, 6);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Controls.AddRange(new Control[] { panel1, pictureBox1, LBL_Caption, min, exit });
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// TFRM_BandeU with OK and Cancel buttons in the bottom bar and the OK/Cancel chain (IHandles_Buttons):
    /// PerformOk/PerformCancel go to the wired next control, or run PerformNextDelegate(Cancel) when this is the last.
    /// </summary>
    public class TFRM_BandeU_Buttons : TFRM_BandeU, IHandles_Buttons
    {
        public enum VisibleMode { visible = 0, hidden = 1 }

        protected Button m_BUT_OK;
        protected Button m_BUT_Cancel;
        protected ImageList m_ButtonImages = new ImageList { ImageSize = new Size(48, 48) };
        protected Button m_ActiveButton;
        protected Color m_ButtonColor_Org = Color.Silver;
        protected Color m_ButtonColor_Feedback = Color.Orange;

        protected IHandles_Buttons m_INextControl;
        protected IHandles_Buttons m_IPrevControl;
        protected DelegatePerformNext m_PerformNextDelegate;
        protected DelegatePerformNext m_PerformNextDelegateCancel;
        private Button_Click_delegate m_OkClick;
        private IHandles_Buttons m_Rejoined;

        public TFRM_BandeU_Buttons()
        {
            for (int i = 0; i < 4; i++) m_ButtonImages.Images.Add(new Bitmap(48, 48)); // blank placeholders: 0 ok, then one per CancelMode (Config, Cancel, Back)
            m_BUT_OK = new Button { Name = "m_BUT_OK", Size = new Size(145, 70), ImageList = m_ButtonImages, ImageIndex = 0, Text = "OK", Anchor = AnchorStyles.Top | AnchorStyles.Right };
            m_BUT_Cancel = new Button { Name = "m_BUT_Cancel", Size = new Size(145, 70), ImageList = m_ButtonImages, ImageIndex = 1, Location = new Point(12, 10) };
            m_BUT_OK.Location = new Point(panel1.Width - 157, 10); // anchored right: follows the bar
            m_BUT_OK.Click += delegate(object s, EventArgs e) { m_OkClick?.Invoke(s, e); };
            panel1.Controls.Add(m_BUT_OK);
            panel1.Controls.Add(m_BUT_Cancel);
            // The forms' OK and Cancel clicks read the cancel mode from CancelButton.ImageIndex; the press goes down the chain, it does not close the form.
            CancelButton = m_BUT_Cancel;
            m_BUT_Cancel.DialogResult = DialogResult.None;
        }

        public Button OkButton { get { return m_BUT_OK; } }

        /// <summary>Adds (removes) a handler that runs when OK is clicked.</summary>
        public void RegisterOK(Button_Click_delegate handler) { m_OkClick += handler; }
        public void DeregisterOK(Button_Click_delegate handler) { m_OkClick -= handler; }

        /// <summary>Shows the Cancel button as config, cancel or back button (None hides it).</summary>
        public void SwitchCancelMode(CancelMode mode)
        {
            m_BUT_Cancel.Visible = mode != CancelMode.None;
            if (mode != CancelMode.None) m_BUT_Cancel.ImageIndex = (int)mode;
        }

        protected virtual void EnableButtons(bool enable)
        {
            m_BUT_OK.Enabled = enable;
            m_BUT_Cancel.Enabled = enable;
        }

        public virtual void Wire(IHandles_Buttons prev) { m_IPrevControl = prev; }

        public virtual void Wire_Next(IHandles_Buttons next)
        {
            next.Wire(this);
            m_INextControl = m_Rejoined = next;
        }

        public virtual void Unwire() { m_INextControl = null; }

        public virtual void PerformOk()
        {
            if (m_INextControl != null) { Pass(m_INextControl.PerformOk); return; }
            m_PerformNextDelegate?.Invoke();
            m_IPrevControl?.Unwire();
        }

        public virtual void PerformCancel()
        {
            if (m_INextControl != null) { Pass(m_INextControl.PerformCancel); return; }
            m_PerformNextDelegateCancel?.Invoke();
            m_IPrevControl?.Unwire();
        }

        /// <summary>
        /// Passes a press down the chain. A join made while it travels stays: a list box's save or cancel handler wires
        /// this form to its panel again, and the list box unwires this form only after that handler.
        /// </summary>
        private void Pass(Action press)
        {
            m_Rejoined = null;
            press();
            if (m_Rejoined != null) m_INextControl = m_Rejoined;
        }

        public DelegatePerformNext PerformNextDelegate { get { return m_PerformNextDelegate; } set { m_PerformNextDelegate = value; } }
        public DelegatePerformNext PerformNextDelegateCancel { get { return m_PerformNextDelegateCancel; } set { m_PerformNextDelegateCancel = value; } }
    }
}
