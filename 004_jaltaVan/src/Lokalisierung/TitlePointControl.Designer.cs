namespace Lokalisierung
{
    partial class TitlePointControl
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
            this.PNL_Title = new System.Windows.Forms.Panel();
            this.LBL_Title_Restklaffe_Lage = new System.Windows.Forms.Label();
            this.LBL_Title_Hverwenden = new System.Windows.Forms.Label();
            this.LBL_Title_Restklaffe_Hoehe = new System.Windows.Forms.Label();
            this.LBL_Title_Vverwenden = new System.Windows.Forms.Label();
            this.LBL_Title_Typ = new System.Windows.Forms.Label();
            this.PNL_Title.SuspendLayout();
            this.SuspendLayout();

            this.PNL_Title.Controls.Add(this.LBL_Title_Restklaffe_Lage);
            this.PNL_Title.Controls.Add(this.LBL_Title_Hverwenden);
            this.PNL_Title.Controls.Add(this.LBL_Title_Restklaffe_Hoehe);
            this.PNL_Title.Controls.Add(this.LBL_Title_Vverwenden);
            this.PNL_Title.Controls.Add(this.LBL_Title_Typ);
            this.PNL_Title.Location = new System.Drawing.Point(0, 0);
            this.PNL_Title.Name = "PNL_Title";
            this.PNL_Title.Size = new System.Drawing.Size(829, 68);
            this.PNL_Title.TabIndex = 13;

            this.LBL_Title_Restklaffe_Lage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Title_Restklaffe_Lage.Location = new System.Drawing.Point(128, 17);
            this.LBL_Title_Restklaffe_Lage.Name = "LBL_Title_Restklaffe_Lage";
            this.LBL_Title_Restklaffe_Lage.Size = new System.Drawing.Size(212, 31);
            this.LBL_Title_Restklaffe_Lage.TabIndex = 5;
            this.LBL_Title_Restklaffe_Lage.Text = "AbweichungLage [m]";
            this.LBL_Title_Restklaffe_Lage.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.LBL_Title_Hverwenden.AutoSize = true;
            this.LBL_Title_Hverwenden.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Title_Hverwenden.Location = new System.Drawing.Point(703, 17);
            this.LBL_Title_Hverwenden.Name = "LBL_Title_Hverwenden";
            this.LBL_Title_Hverwenden.Size = new System.Drawing.Size(114, 24);
            this.LBL_Title_Hverwenden.TabIndex = 4;
            this.LBL_Title_Hverwenden.Text = "verwenden";

            this.LBL_Title_Restklaffe_Hoehe.AutoSize = true;
            this.LBL_Title_Restklaffe_Hoehe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Title_Restklaffe_Hoehe.Location = new System.Drawing.Point(484, 17);
            this.LBL_Title_Restklaffe_Hoehe.Name = "LBL_Title_Restklaffe_Hoehe";
            this.LBL_Title_Restklaffe_Hoehe.Size = new System.Drawing.Size(213, 24);
            this.LBL_Title_Restklaffe_Hoehe.TabIndex = 3;
            this.LBL_Title_Restklaffe_Hoehe.Text = "AbweichungHöhe [m]";
            this.LBL_Title_Restklaffe_Hoehe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.LBL_Title_Vverwenden.AutoSize = true;
            this.LBL_Title_Vverwenden.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Title_Vverwenden.Location = new System.Drawing.Point(346, 17);
            this.LBL_Title_Vverwenden.Name = "LBL_Title_Vverwenden";
            this.LBL_Title_Vverwenden.Size = new System.Drawing.Size(114, 24);
            this.LBL_Title_Vverwenden.TabIndex = 2;
            this.LBL_Title_Vverwenden.Text = "verwenden";

            this.LBL_Title_Typ.AutoSize = true;
            this.LBL_Title_Typ.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Title_Typ.Location = new System.Drawing.Point(21, 17);
            this.LBL_Title_Typ.Name = "LBL_Title_Typ";
            this.LBL_Title_Typ.Size = new System.Drawing.Size(45, 24);
            this.LBL_Title_Typ.TabIndex = 0;
            this.LBL_Title_Typ.Text = "Typ";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PNL_Title);
            this.Name = "TitlePointControl";
            this.Size = new System.Drawing.Size(832, 59);
            this.PNL_Title.ResumeLayout(false);
            this.PNL_Title.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PNL_Title;
        private System.Windows.Forms.Label LBL_Title_Restklaffe_Lage;
        private System.Windows.Forms.Label LBL_Title_Hverwenden;
        private System.Windows.Forms.Label LBL_Title_Restklaffe_Hoehe;
        private System.Windows.Forms.Label LBL_Title_Vverwenden;
        private System.Windows.Forms.Label LBL_Title_Typ;
    }
}
