namespace Lokalisierung
{
    partial class PointItemControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointItemControl));
            this.LBL_Typ = new System.Windows.Forms.Label();
            this.But_Hoehe_Use = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.But_Lage_Use = new System.Windows.Forms.Button();
            this.LBL_RestklaffenLage = new System.Windows.Forms.Label();
            this.LBL_RestklaffeHoch = new System.Windows.Forms.Label();
            this.LBL_Id = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.LBL_Typ.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Typ.Location = new System.Drawing.Point(113, 0);
            this.LBL_Typ.Name = "LBL_Typ";
            this.LBL_Typ.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.LBL_Typ.Size = new System.Drawing.Size(137, 40);
            this.LBL_Typ.TabIndex = 10;
            this.LBL_Typ.Text = "Festpunkt";
            this.LBL_Typ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Typ.Click += new System.EventHandler(this.LBL_Typ_Click);

            this.But_Hoehe_Use.BackColor = System.Drawing.Color.White;
            this.But_Hoehe_Use.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.But_Hoehe_Use.ImageIndex = 0;
            this.But_Hoehe_Use.ImageList = this.imageList1;
            this.But_Hoehe_Use.Location = new System.Drawing.Point(829, 3);
            this.But_Hoehe_Use.Name = "But_Hoehe_Use";
            this.But_Hoehe_Use.Padding = new System.Windows.Forms.Padding(10);
            this.But_Hoehe_Use.Size = new System.Drawing.Size(60, 40);
            this.But_Hoehe_Use.TabIndex = 11;
            this.But_Hoehe_Use.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.But_Hoehe_Use.UseVisualStyleBackColor = false;
            this.But_Hoehe_Use.Click += new System.EventHandler(this.But_Hoehe_Use_Click);

            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ok.png");
            this.imageList1.Images.SetKeyName(1, "kreuz.png");

            this.But_Lage_Use.BackColor = System.Drawing.Color.White;
            this.But_Lage_Use.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.But_Lage_Use.ImageIndex = 0;
            this.But_Lage_Use.ImageList = this.imageList1;
            this.But_Lage_Use.Location = new System.Drawing.Point(471, 1);
            this.But_Lage_Use.Name = "But_Lage_Use";
            this.But_Lage_Use.Padding = new System.Windows.Forms.Padding(10);
            this.But_Lage_Use.Size = new System.Drawing.Size(60, 40);
            this.But_Lage_Use.TabIndex = 8;
            this.But_Lage_Use.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.But_Lage_Use.UseVisualStyleBackColor = false;
            this.But_Lage_Use.Click += new System.EventHandler(this.But_Lage_Use_Click);

            this.LBL_RestklaffenLage.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_RestklaffenLage.Location = new System.Drawing.Point(271, 0);
            this.LBL_RestklaffenLage.Name = "LBL_RestklaffenLage";
            this.LBL_RestklaffenLage.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.LBL_RestklaffenLage.Size = new System.Drawing.Size(123, 38);
            this.LBL_RestklaffenLage.TabIndex = 7;
            this.LBL_RestklaffenLage.Text = "0";
            this.LBL_RestklaffenLage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_RestklaffenLage.Click += new System.EventHandler(this.LBL_RestklaffenLage_Click);

            this.LBL_RestklaffeHoch.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_RestklaffeHoch.Location = new System.Drawing.Point(615, 2);
            this.LBL_RestklaffeHoch.Name = "LBL_RestklaffeHoch";
            this.LBL_RestklaffeHoch.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.LBL_RestklaffeHoch.Size = new System.Drawing.Size(122, 38);
            this.LBL_RestklaffeHoch.TabIndex = 6;
            this.LBL_RestklaffeHoch.Text = "0";
            this.LBL_RestklaffeHoch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_RestklaffeHoch.Click += new System.EventHandler(this.LBL_RestklaffeHoch_Click);

            this.LBL_Id.BackColor = System.Drawing.SystemColors.ControlDark;
            this.LBL_Id.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LBL_Id.Dock = System.Windows.Forms.DockStyle.Left;
            this.LBL_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Id.Location = new System.Drawing.Point(0, 0);
            this.LBL_Id.Name = "LBL_Id";
            this.LBL_Id.Size = new System.Drawing.Size(104, 42);
            this.LBL_Id.TabIndex = 12;
            this.LBL_Id.Text = "4711";
            this.LBL_Id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LBL_Id.Click += new System.EventHandler(this.LBL_Id_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LBL_Id);
            this.Controls.Add(this.LBL_RestklaffeHoch);
            this.Controls.Add(this.LBL_RestklaffenLage);
            this.Controls.Add(this.LBL_Typ);
            this.Controls.Add(this.But_Hoehe_Use);
            this.Controls.Add(this.But_Lage_Use);
            this.Name = "PointItemControl";
            this.Size = new System.Drawing.Size(904, 42);
            this.Click += new System.EventHandler(this.PointItemControl_Click);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LBL_Typ;
        private System.Windows.Forms.Button But_Hoehe_Use;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button But_Lage_Use;
        private System.Windows.Forms.Label LBL_RestklaffenLage;
        private System.Windows.Forms.Label LBL_RestklaffeHoch;
        private System.Windows.Forms.Label LBL_Id;
    }
}
