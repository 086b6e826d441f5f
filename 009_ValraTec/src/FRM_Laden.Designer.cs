namespace ValraTec
{
    partial class FRM_Laden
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.LST_Baugruben = new System.Windows.Forms.ListBox();
            this.BTN_Abbruch = new OBMENO_Controls.CustomButton();
            this.BTN_neue = new OBMENO_Controls.CustomButton();
            this.BTN_vorhandene = new OBMENO_Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.SuspendLayout();
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
            this.PIC_Kugel.Location = new System.Drawing.Point(328, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 101;
            this.PIC_Kugel.TabStop = false;
            this.PIC_Kugel.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(390, 50);
            this.LBL_Kopf.TabIndex = 102;
            this.LBL_Kopf.Text = "OBMENO - Baugrubenassistent";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // LST_Baugruben
            // 
            this.LST_Baugruben.Dock = System.Windows.Forms.DockStyle.Top;
            this.LST_Baugruben.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_Baugruben.FormattingEnabled = true;
            this.LST_Baugruben.ItemHeight = 24;
            this.LST_Baugruben.Location = new System.Drawing.Point(0, 50);
            this.LST_Baugruben.Name = "LST_Baugruben";
            this.LST_Baugruben.Size = new System.Drawing.Size(390, 316);
            this.LST_Baugruben.TabIndex = 105;
            this.LST_Baugruben.SelectedIndexChanged += new System.EventHandler(this.LST_Baugruben_SelectedIndexChanged);
            // 
            // BTN_Abbruch
            // 
            this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Abbruch.ActiveBackgroundImage = null;
            this.BTN_Abbruch.ActiveImageIndex = -1;
            this.BTN_Abbruch.ActiveText = "";
            this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Abbruch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
            this.BTN_Abbruch.CornerRadius = 20;
            this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Abbruch.DisableImage = true;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Abbruch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BTN_Abbruch.ImageIndex = 2;
            this.BTN_Abbruch.Location = new System.Drawing.Point(83, 634);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Abbruch.Size = new System.Drawing.Size(228, 60);
            this.BTN_Abbruch.TabIndex = 106;
            this.BTN_Abbruch.Text = "Abbruch";
            this.BTN_Abbruch.Translate = false;
            this.BTN_Abbruch.UseVisualStyleBackColor = false;
            this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // BTN_neue
            // 
            this.BTN_neue.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_neue.ActiveBackgroundImage = null;
            this.BTN_neue.ActiveImageIndex = -1;
            this.BTN_neue.ActiveText = "";
            this.BTN_neue.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_neue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_neue.BorderColor = System.Drawing.Color.Black;
            this.BTN_neue.CornerRadius = 20;
            this.BTN_neue.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_neue.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_neue.DisableImage = true;
            this.BTN_neue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_neue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_neue.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BTN_neue.ImageIndex = 2;
            this.BTN_neue.Location = new System.Drawing.Point(83, 505);
            this.BTN_neue.MarkerColor = System.Drawing.Color.Red;
            this.BTN_neue.Name = "BTN_neue";
            this.BTN_neue.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_neue.Size = new System.Drawing.Size(228, 60);
            this.BTN_neue.TabIndex = 104;
            this.BTN_neue.Text = "neue anlegen";
            this.BTN_neue.Translate = false;
            this.BTN_neue.UseVisualStyleBackColor = false;
            this.BTN_neue.Click += new System.EventHandler(this.BTN_neue_Click);
            // 
            // BTN_vorhandene
            // 
            this.BTN_vorhandene.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_vorhandene.ActiveBackgroundImage = null;
            this.BTN_vorhandene.ActiveImageIndex = -1;
            this.BTN_vorhandene.ActiveText = "";
            this.BTN_vorhandene.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_vorhandene.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BTN_vorhandene.BorderColor = System.Drawing.Color.Black;
            this.BTN_vorhandene.CornerRadius = 20;
            this.BTN_vorhandene.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_vorhandene.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_vorhandene.DisableImage = true;
            this.BTN_vorhandene.Enabled = false;
            this.BTN_vorhandene.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_vorhandene.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_vorhandene.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BTN_vorhandene.ImageIndex = 2;
            this.BTN_vorhandene.Location = new System.Drawing.Point(83, 388);
            this.BTN_vorhandene.MarkerColor = System.Drawing.Color.Red;
            this.BTN_vorhandene.Name = "BTN_vorhandene";
            this.BTN_vorhandene.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_vorhandene.Size = new System.Drawing.Size(228, 60);
            this.BTN_vorhandene.TabIndex = 103;
            this.BTN_vorhandene.Text = "vorhandene ändern";
            this.BTN_vorhandene.Translate = false;
            this.BTN_vorhandene.UseVisualStyleBackColor = false;
            this.BTN_vorhandene.Click += new System.EventHandler(this.BTN_vorhandene_Click);
            // 
            // FRM_Laden
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 702);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_Abbruch);
            this.Controls.Add(this.LST_Baugruben);
            this.Controls.Add(this.BTN_neue);
            this.Controls.Add(this.BTN_vorhandene);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_Laden";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_Laden_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_Kugel;
        private System.Windows.Forms.Label LBL_Kopf;
        private OBMENO_Controls.CustomButton BTN_vorhandene;
        private OBMENO_Controls.CustomButton BTN_neue;
        private System.Windows.Forms.ListBox LST_Baugruben;
        private OBMENO_Controls.CustomButton BTN_Abbruch;
    }
}
