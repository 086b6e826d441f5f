namespace ValraTec
{
    partial class FRM_AufnahmeZaehler
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_AufnahmeZaehler));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
            this.LBL_Text = new System.Windows.Forms.Label();
            this.LBL_AnzahlPunkte = new System.Windows.Forms.Label();
            this.BTN_Cancel = new OBMENO_Controls.CustomButton();
            this.BTN_Loeschen = new OBMENO_Controls.CustomButton();
            this.BTN_OK = new OBMENO_Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.SuspendLayout();
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(370, 50);
            this.LBL_Kopf.TabIndex = 46;
            this.LBL_Kopf.Text = "Punktaufnahme";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
            this.PIC_Kugel.Location = new System.Drawing.Point(312, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 47;
            this.PIC_Kugel.TabStop = false;
            // 
            // IMG_50
            // 
            for (int i = 0; i < 2; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_50.Images.SetKeyName(0, "Zurueck.png");
            this.IMG_50.Images.SetKeyName(1, "rueckpfeil.png");
            // 
            // LBL_Text
            // 
            this.LBL_Text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Text.Location = new System.Drawing.Point(0, 64);
            this.LBL_Text.Name = "LBL_Text";
            this.LBL_Text.Size = new System.Drawing.Size(370, 24);
            this.LBL_Text.TabIndex = 51;
            this.LBL_Text.Text = "Aufgenommene Punkte";
            this.LBL_Text.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_AnzahlPunkte
            // 
            this.LBL_AnzahlPunkte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_AnzahlPunkte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_AnzahlPunkte.Location = new System.Drawing.Point(0, 96);
            this.LBL_AnzahlPunkte.Name = "LBL_AnzahlPunkte";
            this.LBL_AnzahlPunkte.Size = new System.Drawing.Size(370, 24);
            this.LBL_AnzahlPunkte.TabIndex = 52;
            this.LBL_AnzahlPunkte.Text = "0";
            this.LBL_AnzahlPunkte.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Cancel.CornerRadius = 20;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Cancel.ImageIndex = 1;
            this.BTN_Cancel.ImageList = this.IMG_50;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 129);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Cancel.Size = new System.Drawing.Size(70, 70);
            this.BTN_Cancel.TabIndex = 50;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_Loeschen
            // 
            this.BTN_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Loeschen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Loeschen.CornerRadius = 20;
            this.BTN_Loeschen.Enabled = false;
            this.BTN_Loeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Loeschen.ImageIndex = 0;
            this.BTN_Loeschen.ImageList = this.IMG_50;
            this.BTN_Loeschen.Location = new System.Drawing.Point(154, 129);
            this.BTN_Loeschen.Name = "BTN_Loeschen";
            this.BTN_Loeschen.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Loeschen.Size = new System.Drawing.Size(70, 70);
            this.BTN_Loeschen.TabIndex = 49;
            this.BTN_Loeschen.Click += new System.EventHandler(this.BTN_Loeschen_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.Enabled = false;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(292, 129);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(70, 70);
            this.BTN_OK.TabIndex = 48;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // FRM_AufnahmeZaehler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 207);
            this.ControlBox = false;
            this.Controls.Add(this.LBL_AnzahlPunkte);
            this.Controls.Add(this.LBL_Text);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.BTN_Loeschen);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_AufnahmeZaehler";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_AufnahmeZaehler_Load);
            this.VisibleChanged += new System.EventHandler(this.FRM_AufnahmeZaehler_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.ResumeLayout(false);

        }

        private OBMENO_Controls.CustomButton BTN_Cancel;
        private OBMENO_Controls.CustomButton BTN_Loeschen;
        private OBMENO_Controls.CustomButton BTN_OK;
        private System.Windows.Forms.PictureBox PIC_Kugel;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.ImageList IMG_50;
        private System.Windows.Forms.Label LBL_Text;
        private System.Windows.Forms.Label LBL_AnzahlPunkte;
    }
}
