namespace ValraTec
{
    partial class FRM_DGM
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_DGM));
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.LBL_EigeneDGM = new System.Windows.Forms.Label();
            this.LBL_DGM = new System.Windows.Forms.Label();
            this.LST_EigeneDGM = new System.Windows.Forms.ListBox();
            this.LST_DGM = new System.Windows.Forms.ListBox();
            this.IMG_48 = new System.Windows.Forms.ImageList(this.components);
            this.BTN_CollapseExpand = new OBMENO_Controls.CustomButton();
            this.BTN_DGM_OK = new OBMENO_Controls.CustomButton();
            this.BTN_DGM_Cancel = new OBMENO_Controls.CustomButton();
            this.LBL_DGM_Hinweis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.SuspendLayout();
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
            this.PIC_Kugel.Location = new System.Drawing.Point(347, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 101;
            this.PIC_Kugel.TabStop = false;
            this.PIC_Kugel.Click += new System.EventHandler(this.PIC_Kugel_Click);
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(401, 50);
            this.LBL_Kopf.TabIndex = 102;
            this.LBL_Kopf.Text = "DGM auswählen";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // LBL_EigeneDGM
            // 
            this.LBL_EigeneDGM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_EigeneDGM.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_EigeneDGM.Location = new System.Drawing.Point(12, 441);
            this.LBL_EigeneDGM.Name = "LBL_EigeneDGM";
            this.LBL_EigeneDGM.Size = new System.Drawing.Size(375, 30);
            this.LBL_EigeneDGM.TabIndex = 108;
            this.LBL_EigeneDGM.Text = "eigene DGM";
            this.LBL_EigeneDGM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_DGM
            // 
            this.LBL_DGM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_DGM.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_DGM.Location = new System.Drawing.Point(11, 155);
            this.LBL_DGM.Name = "LBL_DGM";
            this.LBL_DGM.Size = new System.Drawing.Size(376, 30);
            this.LBL_DGM.TabIndex = 107;
            this.LBL_DGM.Text = "DGM";
            this.LBL_DGM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LST_EigeneDGM
            // 
            this.LST_EigeneDGM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LST_EigeneDGM.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_EigeneDGM.FormattingEnabled = true;
            this.LST_EigeneDGM.ItemHeight = 33;
            this.LST_EigeneDGM.Location = new System.Drawing.Point(12, 475);
            this.LST_EigeneDGM.Name = "LST_EigeneDGM";
            this.LST_EigeneDGM.Size = new System.Drawing.Size(375, 235);
            this.LST_EigeneDGM.TabIndex = 106;
            this.LST_EigeneDGM.SelectedIndexChanged += new System.EventHandler(this.LST_EigeneDGM_SelectedIndexChanged);
            // 
            // LST_DGM
            // 
            this.LST_DGM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LST_DGM.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_DGM.FormattingEnabled = true;
            this.LST_DGM.ItemHeight = 33;
            this.LST_DGM.Location = new System.Drawing.Point(11, 188);
            this.LST_DGM.Name = "LST_DGM";
            this.LST_DGM.Size = new System.Drawing.Size(376, 235);
            this.LST_DGM.TabIndex = 105;
            this.LST_DGM.SelectedIndexChanged += new System.EventHandler(this.LST_DGM_SelectedIndexChanged);
            // 
            // IMG_48
            // 
            for (int i = 0; i < 2; i++) this.IMG_48.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_48.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_48.Images.SetKeyName(0, "collapse.png");
            this.IMG_48.Images.SetKeyName(1, "Expand1.png");
            // 
            // BTN_CollapseExpand
            // 
            this.BTN_CollapseExpand.ActiveBackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_CollapseExpand.ActiveBackgroundImage = null;
            this.BTN_CollapseExpand.ActiveImageIndex = 0;
            this.BTN_CollapseExpand.ActiveText = "";
            this.BTN_CollapseExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_CollapseExpand.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_CollapseExpand.BorderColor = System.Drawing.Color.Black;
            this.BTN_CollapseExpand.CornerRadius = 20;
            this.BTN_CollapseExpand.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_CollapseExpand.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_CollapseExpand.DisableImage = true;
            this.BTN_CollapseExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_CollapseExpand.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_CollapseExpand.ImageIndex = 1;
            this.BTN_CollapseExpand.ImageList = this.IMG_48;
            this.BTN_CollapseExpand.IsToggle = true;
            this.BTN_CollapseExpand.Location = new System.Drawing.Point(164, 726);
            this.BTN_CollapseExpand.MarkerColor = System.Drawing.Color.Red;
            this.BTN_CollapseExpand.Name = "BTN_CollapseExpand";
            this.BTN_CollapseExpand.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_CollapseExpand.Size = new System.Drawing.Size(70, 70);
            this.BTN_CollapseExpand.TabIndex = 111;
            this.BTN_CollapseExpand.Translate = false;
            this.BTN_CollapseExpand.UseVisualStyleBackColor = false;
            this.BTN_CollapseExpand.Click += new System.EventHandler(this.BTN_CollapseExpand_Click);
            // 
            // BTN_DGM_OK
            // 
            this.BTN_DGM_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DGM_OK.ActiveBackgroundImage = null;
            this.BTN_DGM_OK.ActiveImageIndex = -1;
            this.BTN_DGM_OK.ActiveText = "";
            this.BTN_DGM_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_DGM_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DGM_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_DGM_OK.CornerRadius = 20;
            this.BTN_DGM_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_DGM_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DGM_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DGM_OK.DisableImage = true;
            this.BTN_DGM_OK.Enabled = false;
            this.BTN_DGM_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DGM_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DGM_OK.Location = new System.Drawing.Point(317, 726);
            this.BTN_DGM_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DGM_OK.Name = "BTN_DGM_OK";
            this.BTN_DGM_OK.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_DGM_OK.Size = new System.Drawing.Size(70, 70);
            this.BTN_DGM_OK.TabIndex = 110;
            this.BTN_DGM_OK.Text = "OK";
            this.BTN_DGM_OK.Translate = false;
            this.BTN_DGM_OK.UseVisualStyleBackColor = false;
            // 
            // BTN_DGM_Cancel
            // 
            this.BTN_DGM_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DGM_Cancel.ActiveBackgroundImage = null;
            this.BTN_DGM_Cancel.ActiveImageIndex = -1;
            this.BTN_DGM_Cancel.ActiveText = "";
            this.BTN_DGM_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_DGM_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DGM_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTN_DGM_Cancel.BackgroundImage")));
            this.BTN_DGM_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_DGM_Cancel.CornerRadius = 20;
            this.BTN_DGM_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_DGM_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DGM_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DGM_Cancel.DisableImage = true;
            this.BTN_DGM_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DGM_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DGM_Cancel.ImageIndex = 3;
            this.BTN_DGM_Cancel.Location = new System.Drawing.Point(11, 726);
            this.BTN_DGM_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DGM_Cancel.Name = "BTN_DGM_Cancel";
            this.BTN_DGM_Cancel.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_DGM_Cancel.Size = new System.Drawing.Size(70, 70);
            this.BTN_DGM_Cancel.TabIndex = 109;
            this.BTN_DGM_Cancel.Translate = false;
            this.BTN_DGM_Cancel.UseVisualStyleBackColor = false;
            // 
            // LBL_DGM_Hinweis
            // 
            this.LBL_DGM_Hinweis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.LBL_DGM_Hinweis.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_DGM_Hinweis.Location = new System.Drawing.Point(12, 57);
            this.LBL_DGM_Hinweis.Name = "LBL_DGM_Hinweis";
            this.LBL_DGM_Hinweis.Size = new System.Drawing.Size(375, 92);
            this.LBL_DGM_Hinweis.TabIndex = 112;
            this.LBL_DGM_Hinweis.Text = "Es werden nur DGM angezeigt die die Baugrube komplett überdecken";
            this.LBL_DGM_Hinweis.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FRM_DGM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 800);
            this.ControlBox = false;
            this.Controls.Add(this.LBL_DGM_Hinweis);
            this.Controls.Add(this.LBL_EigeneDGM);
            this.Controls.Add(this.LBL_DGM);
            this.Controls.Add(this.LST_EigeneDGM);
            this.Controls.Add(this.LST_DGM);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.Controls.Add(this.BTN_CollapseExpand);
            this.Controls.Add(this.BTN_DGM_OK);
            this.Controls.Add(this.BTN_DGM_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_DGM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FRM_DGM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_Kugel;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.Label LBL_EigeneDGM;
        private System.Windows.Forms.Label LBL_DGM;
        private System.Windows.Forms.ListBox LST_EigeneDGM;
        private System.Windows.Forms.ListBox LST_DGM;
        private OBMENO_Controls.CustomButton BTN_DGM_OK;
        private OBMENO_Controls.CustomButton BTN_DGM_Cancel;
        private OBMENO_Controls.CustomButton BTN_CollapseExpand;
        private System.Windows.Forms.ImageList IMG_48;
        private System.Windows.Forms.Label LBL_DGM_Hinweis;

    }
}
