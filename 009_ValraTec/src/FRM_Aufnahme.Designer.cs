using System.Windows.Forms;
using OBMENO_Controls;

namespace ValraTec
{
    partial class FRM_Aufnahme
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, so managed components
            // must not be touched then.
            if (disposing && (components != null))
            {
                // This releases IMG_50, the only component created with this container as owner.
                components.Dispose();
            }
            // Runs in both cases so the form's window and child controls are still released.
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Aufnahme));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
            this.LBL_AufnahmeText = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TXT_Eingabe = new System.Windows.Forms.TextBox();
            this.PNL_AufnahmeEingabe = new System.Windows.Forms.Panel();
            this.PNL_CAD = new System.Windows.Forms.Panel();
            this.LBL_Hinweis1 = new System.Windows.Forms.Label();
            this.LBL_Hinweis2 = new System.Windows.Forms.Label();
            this.PNL_Unten = new System.Windows.Forms.Panel();
            this.BTN_Cancel = new OBMENO_Controls.CustomButton();
            this.BTN_Loeschen = new OBMENO_Controls.CustomButton();
            this.BTN_OK = new OBMENO_Controls.CustomButton();
            this.PIC_Aufnahme = new System.Windows.Forms.PictureBox();
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.LBL_Punkte_Zahl = new System.Windows.Forms.Label();
            this.LBL_Punkte_Text = new System.Windows.Forms.Label();
            this.PNL_AufnahmeEingabe.SuspendLayout();
            this.PNL_CAD.SuspendLayout();
            this.PNL_Unten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Aufnahme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.SuspendLayout();
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(396, 50);
            this.LBL_Kopf.TabIndex = 18;
            this.LBL_Kopf.Text = "Punktaufnahme";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // IMG_50
            // 
            for (int i = 0; i < 2; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_50.Images.SetKeyName(0, "Zurueck.png");
            this.IMG_50.Images.SetKeyName(1, "rueckpfeil.png");
            // 
            // LBL_AufnahmeText
            // 
            this.LBL_AufnahmeText.AutoSize = true;
            this.LBL_AufnahmeText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.LBL_AufnahmeText.Location = new System.Drawing.Point(3, 4);
            this.LBL_AufnahmeText.Name = "LBL_AufnahmeText";
            this.LBL_AufnahmeText.Size = new System.Drawing.Size(24, 24);
            this.LBL_AufnahmeText.TabIndex = 46;
            this.LBL_AufnahmeText.Text = "X";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label2.Location = new System.Drawing.Point(135, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 24);
            this.label2.TabIndex = 47;
            this.label2.Text = "m";
            // 
            // TXT_Eingabe
            // 
            this.TXT_Eingabe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.TXT_Eingabe.Location = new System.Drawing.Point(33, 1);
            this.TXT_Eingabe.Name = "TXT_Eingabe";
            this.TXT_Eingabe.Size = new System.Drawing.Size(100, 29);
            this.TXT_Eingabe.TabIndex = 48;
            this.TXT_Eingabe.Click += new System.EventHandler(this.TXT_Eingabe_Click);
            // 
            // PNL_AufnahmeEingabe
            // 
            this.PNL_AufnahmeEingabe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PNL_AufnahmeEingabe.Controls.Add(this.TXT_Eingabe);
            this.PNL_AufnahmeEingabe.Controls.Add(this.label2);
            this.PNL_AufnahmeEingabe.Controls.Add(this.LBL_AufnahmeText);
            this.PNL_AufnahmeEingabe.Enabled = false;
            this.PNL_AufnahmeEingabe.Location = new System.Drawing.Point(136, 2);
            this.PNL_AufnahmeEingabe.Name = "PNL_AufnahmeEingabe";
            this.PNL_AufnahmeEingabe.Size = new System.Drawing.Size(159, 38);
            this.PNL_AufnahmeEingabe.TabIndex = 49;
            // 
            // PNL_CAD
            // 
            this.PNL_CAD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_CAD.Controls.Add(this.LBL_Punkte_Zahl);
            this.PNL_CAD.Controls.Add(this.LBL_Punkte_Text);
            this.PNL_CAD.Controls.Add(this.LBL_Hinweis1);
            this.PNL_CAD.Controls.Add(this.LBL_Hinweis2);
            this.PNL_CAD.Location = new System.Drawing.Point(0, 35);
            this.PNL_CAD.Name = "PNL_CAD";
            this.PNL_CAD.Size = new System.Drawing.Size(428, 300);
            this.PNL_CAD.TabIndex = 52;
            this.PNL_CAD.Visible = false;
            // 
            // LBL_Hinweis1
            // 
            this.LBL_Hinweis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.LBL_Hinweis1.Location = new System.Drawing.Point(16, 18);
            this.LBL_Hinweis1.Name = "LBL_Hinweis1";
            this.LBL_Hinweis1.Size = new System.Drawing.Size(400, 23);
            this.LBL_Hinweis1.TabIndex = 1;
            this.LBL_Hinweis1.Text = "Hinweis";
            this.LBL_Hinweis1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Hinweis2
            // 
            this.LBL_Hinweis2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.LBL_Hinweis2.Location = new System.Drawing.Point(12, 57);
            this.LBL_Hinweis2.Name = "LBL_Hinweis2";
            this.LBL_Hinweis2.Size = new System.Drawing.Size(404, 159);
            this.LBL_Hinweis2.TabIndex = 0;
            this.LBL_Hinweis2.Text = "Wählen Sie die Eckpunkte der Baugrube entweder einzeln aus oder ziehen Sie mit der" +
    " Maus einen Rahmen um alle Punkte.\r\n\r\noder\r\n\r\nWählen Sie die Linie aus die die" +
    " Grube definiert.";
            this.LBL_Hinweis2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_Unten
            // 
            this.PNL_Unten.Controls.Add(this.PNL_AufnahmeEingabe);
            this.PNL_Unten.Controls.Add(this.BTN_Cancel);
            this.PNL_Unten.Controls.Add(this.BTN_Loeschen);
            this.PNL_Unten.Controls.Add(this.BTN_OK);
            this.PNL_Unten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNL_Unten.Location = new System.Drawing.Point(0, 301);
            this.PNL_Unten.Name = "PNL_Unten";
            this.PNL_Unten.Size = new System.Drawing.Size(396, 122);
            this.PNL_Unten.TabIndex = 53;
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Cancel.CornerRadius = 20;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_Cancel.ImageIndex = 1;
            this.BTN_Cancel.ImageList = this.IMG_50;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 40);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Cancel.Size = new System.Drawing.Size(70, 70);
            this.BTN_Cancel.TabIndex = 45;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_Loeschen
            // 
            this.BTN_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Loeschen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Loeschen.CornerRadius = 20;
            this.BTN_Loeschen.Enabled = false;
            this.BTN_Loeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_Loeschen.ImageIndex = 0;
            this.BTN_Loeschen.ImageList = this.IMG_50;
            this.BTN_Loeschen.Location = new System.Drawing.Point(180, 40);
            this.BTN_Loeschen.Name = "BTN_Loeschen";
            this.BTN_Loeschen.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Loeschen.Size = new System.Drawing.Size(70, 70);
            this.BTN_Loeschen.TabIndex = 44;
            this.BTN_Loeschen.Click += new System.EventHandler(this.BTN_Loeschen_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.Enabled = false;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_OK.Location = new System.Drawing.Point(314, 40);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(70, 70);
            this.BTN_OK.TabIndex = 43;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // PIC_Aufnahme
            // 
            this.PIC_Aufnahme.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PIC_Aufnahme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PIC_Aufnahme.Location = new System.Drawing.Point(0, 50);
            this.PIC_Aufnahme.Name = "PIC_Aufnahme";
            this.PIC_Aufnahme.Size = new System.Drawing.Size(396, 251);
            this.PIC_Aufnahme.TabIndex = 20;
            this.PIC_Aufnahme.TabStop = false;
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
            this.PIC_Kugel.Location = new System.Drawing.Point(338, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 19;
            this.PIC_Kugel.TabStop = false;
            // 
            // LBL_Punkte_Zahl
            // 
            this.LBL_Punkte_Zahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.LBL_Punkte_Zahl.Location = new System.Drawing.Point(233, 241);
            this.LBL_Punkte_Zahl.Name = "LBL_Punkte_Zahl";
            this.LBL_Punkte_Zahl.Size = new System.Drawing.Size(147, 23);
            this.LBL_Punkte_Zahl.TabIndex = 3;
            this.LBL_Punkte_Zahl.Text = "0";
            // 
            // LBL_Punkte_Text
            // 
            this.LBL_Punkte_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.LBL_Punkte_Text.Location = new System.Drawing.Point(16, 241);
            this.LBL_Punkte_Text.Name = "LBL_Punkte_Text";
            this.LBL_Punkte_Text.Size = new System.Drawing.Size(147, 23);
            this.LBL_Punkte_Text.TabIndex = 2;
            this.LBL_Punkte_Text.Text = "Punkte :";
            this.LBL_Punkte_Text.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FRM_Aufnahme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 423);
            this.ControlBox = false;
            this.Controls.Add(this.PIC_Aufnahme);
            this.Controls.Add(this.PNL_Unten);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.Controls.Add(this.PNL_CAD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_Aufnahme";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_Aufnahme_Load);
            this.Shown += new System.EventHandler(this.FRM_Aufnahme_Shown);
            this.VisibleChanged += new System.EventHandler(this.FRM_Aufnahme_VisibleChanged);
            this.PNL_AufnahmeEingabe.ResumeLayout(false);
            this.PNL_AufnahmeEingabe.PerformLayout();
            this.PNL_CAD.ResumeLayout(false);
            this.PNL_Unten.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Aufnahme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox PIC_Kugel;
        private Label LBL_Kopf;
        private PictureBox PIC_Aufnahme;
        private CustomButton BTN_OK;
        private CustomButton BTN_Loeschen;
        private ImageList IMG_50;
        private CustomButton BTN_Cancel;
        private Label LBL_AufnahmeText;
        private Label label2;
        private TextBox TXT_Eingabe;
        private Panel PNL_AufnahmeEingabe;
        private Panel PNL_CAD;
        private Label LBL_Hinweis1;
        private Label LBL_Hinweis2;
        private Panel PNL_Unten;
        private System.Windows.Forms.Label LBL_Punkte_Zahl;
        private System.Windows.Forms.Label LBL_Punkte_Text;
    }
}
