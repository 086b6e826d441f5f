using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ValraTec
{
    partial class FRM_Einstich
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
        /// Der Inhalt der Methode soll nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Einstich));
            this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
            this.LBL_PunktMessen = new System.Windows.Forms.Label();
            this.LBL_LinieAuswaehlen = new System.Windows.Forms.Label();
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PNL_Buttons = new System.Windows.Forms.Panel();
            this.BTN_Fuehrungslinie_Neu = new OBMENO_Controls.CustomButton();
            this.BTN_Cancel = new OBMENO_Controls.CustomButton();
            this.BTN_OK = new OBMENO_Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.PNL_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // IMG_50
            // 
            for (int i = 0; i < 1; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_50.Images.SetKeyName(0, "rueckpfeil.png");
            // 
            // LBL_PunktMessen
            // 
            this.LBL_PunktMessen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_PunktMessen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_PunktMessen.Location = new System.Drawing.Point(-2, 55);
            this.LBL_PunktMessen.Name = "LBL_PunktMessen";
            this.LBL_PunktMessen.Size = new System.Drawing.Size(379, 56);
            this.LBL_PunktMessen.TabIndex = 59;
            this.LBL_PunktMessen.Text = "Abweichung minimieren\r\nund Punkt messen";
            this.LBL_PunktMessen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LBL_PunktMessen.Visible = false;
            // 
            // LBL_LinieAuswaehlen
            // 
            this.LBL_LinieAuswaehlen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_LinieAuswaehlen.Location = new System.Drawing.Point(2, 72);
            this.LBL_LinieAuswaehlen.Name = "LBL_LinieAuswaehlen";
            this.LBL_LinieAuswaehlen.Size = new System.Drawing.Size(379, 24);
            this.LBL_LinieAuswaehlen.TabIndex = 58;
            this.LBL_LinieAuswaehlen.Text = "Führungslinie auswählen";
            this.LBL_LinieAuswaehlen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
            this.PIC_Kugel.Location = new System.Drawing.Point(315, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 54;
            this.PIC_Kugel.TabStop = false;
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(377, 50);
            this.LBL_Kopf.TabIndex = 53;
            this.LBL_Kopf.Text = "Einstich bestimmen";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PNL_Buttons
            // 
            this.PNL_Buttons.Controls.Add(this.BTN_Fuehrungslinie_Neu);
            this.PNL_Buttons.Controls.Add(this.BTN_Cancel);
            this.PNL_Buttons.Controls.Add(this.BTN_OK);
            this.PNL_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PNL_Buttons.Location = new System.Drawing.Point(0, 114);
            this.PNL_Buttons.Name = "PNL_Buttons";
            this.PNL_Buttons.Size = new System.Drawing.Size(377, 85);
            this.PNL_Buttons.TabIndex = 60;
            // 
            // BTN_Fuehrungslinie_Neu
            // 
            this.BTN_Fuehrungslinie_Neu.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Fuehrungslinie_Neu.ActiveBackgroundImage = null;
            this.BTN_Fuehrungslinie_Neu.ActiveImageIndex = -1;
            this.BTN_Fuehrungslinie_Neu.ActiveText = "";
            this.BTN_Fuehrungslinie_Neu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Fuehrungslinie_Neu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Fuehrungslinie_Neu.BorderColor = System.Drawing.Color.Black;
            this.BTN_Fuehrungslinie_Neu.CornerRadius = 20;
            this.BTN_Fuehrungslinie_Neu.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Fuehrungslinie_Neu.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Fuehrungslinie_Neu.DisableImage = true;
            this.BTN_Fuehrungslinie_Neu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Fuehrungslinie_Neu.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Fuehrungslinie_Neu.Location = new System.Drawing.Point(118, 3);
            this.BTN_Fuehrungslinie_Neu.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Fuehrungslinie_Neu.Name = "BTN_Fuehrungslinie_Neu";
            this.BTN_Fuehrungslinie_Neu.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Fuehrungslinie_Neu.Size = new System.Drawing.Size(70, 70);
            this.BTN_Fuehrungslinie_Neu.TabIndex = 58;
            this.BTN_Fuehrungslinie_Neu.Text = "+";
            this.BTN_Fuehrungslinie_Neu.Translate = false;
            this.BTN_Fuehrungslinie_Neu.UseVisualStyleBackColor = false;
            this.BTN_Fuehrungslinie_Neu.Visible = false;
            this.BTN_Fuehrungslinie_Neu.Click += new System.EventHandler(this.BTN_Fuehrungslinie_Neu_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Cancel.ActiveBackgroundImage = null;
            this.BTN_Cancel.ActiveImageIndex = -1;
            this.BTN_Cancel.ActiveText = "";
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_Cancel.CornerRadius = 20;
            this.BTN_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Cancel.DisableImage = true;
            this.BTN_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Cancel.ImageIndex = 0;
            this.BTN_Cancel.ImageList = this.IMG_50;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 3);
            this.BTN_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Cancel.Size = new System.Drawing.Size(70, 70);
            this.BTN_Cancel.TabIndex = 57;
            this.BTN_Cancel.Translate = false;
            this.BTN_Cancel.UseVisualStyleBackColor = false;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.DisableImage = true;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(225, 3);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(140, 70);
            this.BTN_OK.TabIndex = 55;
            this.BTN_OK.Text = "Einstiche fertig";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // FRM_Einstich
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 199);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Buttons);
            this.Controls.Add(this.LBL_LinieAuswaehlen);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.Controls.Add(this.LBL_PunktMessen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_Einstich";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.PNL_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageList IMG_50;
        private Label LBL_PunktMessen;
        private Label LBL_LinieAuswaehlen;
        private OBMENO_Controls.CustomButton BTN_Cancel;
        private OBMENO_Controls.CustomButton BTN_OK;
        private PictureBox PIC_Kugel;
        private Label LBL_Kopf;
        private Panel PNL_Buttons;
        private OBMENO_Controls.CustomButton BTN_Fuehrungslinie_Neu;

    }
}
