/*
 * Shows a given height and lets the user enter a desired height in a modal dialog, closing with OK
 * or Cancel through DialogResult. Both values are written with three decimals in the invariant
 * culture, and the properties read them back from the controls. Clicking the text box opens a
 * numeric on-screen keyboard bound to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Util;
using System.Globalization;
using OBMENOTastatur;

namespace garviLor
{
	public class HoehenAbnahme : System.Windows.Forms.Form
	{
		private OBMENOTastatur.TastaturNum frm;
		private System.Windows.Forms.Label LBL_HoehenAbnamhme;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LBL_WertHoeheUTM;
		private System.Windows.Forms.Label LBL_HoeheGewuenscht;
		private System.Windows.Forms.TextBox textBox1;
		private Util.CustomButton BUT_Ok;
		private Util.CustomButton BUT_Cancel;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;
		public HoehenAbnahme(double hUtm)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			ControlBox=false;

            this.textBox1.Text = "0";
            // For example, 1234.5 is shown as "1234.500" with a dot, whatever the system culture.
            LBL_WertHoeheUTM.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", hUtm);
		}


        public double HoehenReferenz
        {
            get
            {
                double hUtm =0d;
                // Commas become dots first, so "12,5" reads as 12.5. If parsing fails, TryParse
                // leaves 0, so invalid or empty text returns 0.
                if (Double.TryParse(this.textBox1.Text.Replace(',', '.'), NumberStyles.Any, cultInfo, out hUtm))
                { }
                return hUtm;

            }
            set 
            {
                textBox1.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", value);
            }
        }

        public double Zutm
        {
            get
            {
                double hUtm = 0d;
                // No comma replacement here, because the label text is only ever set by the
                // invariant-culture formatting above.
                if (Double.TryParse(this.LBL_WertHoeheUTM.Text, NumberStyles.Any, cultInfo, out hUtm))
                { }
                return hUtm;

            }
            set
            {
                LBL_WertHoeheUTM.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", value);
            }

        }

		private void BUT_Ok_Click(object sender, System.EventArgs e)
		{
			// Assigning DialogResult closes a form shown with ShowDialog and hands this value back
			// to the caller.
			this.DialogResult=DialogResult.OK;
		}

		private void BUT_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
		}


		#region Vom Komponenten-Designer generierter Code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.LBL_HoehenAbnamhme = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LBL_WertHoeheUTM = new System.Windows.Forms.Label();
            this.LBL_HoeheGewuenscht = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.BUT_Ok = new Util.CustomButton();
            this.BUT_Cancel = new Util.CustomButton();
            this.SuspendLayout();
            // 
            // LBL_HoehenAbnamhme
            // 
            this.LBL_HoehenAbnamhme.Location = new System.Drawing.Point(110, 30);
            this.LBL_HoehenAbnamhme.Name = "LBL_HoehenAbnamhme";
            this.LBL_HoehenAbnamhme.Size = new System.Drawing.Size(183, 25);
            this.LBL_HoehenAbnamhme.TabIndex = 0;
            this.LBL_HoehenAbnamhme.Text = "Höhe abnehmen";
            this.LBL_HoehenAbnamhme.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LBL_HoehenAbnamhme.AutoSize = true;

            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Höhe Ell.:";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // LBL_WertHoeheUTM
            // 
            this.LBL_WertHoeheUTM.Location = new System.Drawing.Point(173, 107);
            this.LBL_WertHoeheUTM.Name = "LBL_WertHoeheUTM";
            this.LBL_WertHoeheUTM.Size = new System.Drawing.Size(0, 24);
            this.LBL_WertHoeheUTM.TabIndex = 2;
            this.LBL_WertHoeheUTM.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LBL_WertHoeheUTM.AutoSize = true;
            // 
            // LBL_HoeheGewuenscht
            // 
            this.LBL_HoeheGewuenscht.Location = new System.Drawing.Point(38, 170);
            this.LBL_HoeheGewuenscht.Name = "LBL_HoeheGewuenscht";
            this.LBL_HoeheGewuenscht.Size = new System.Drawing.Size(67, 24);
            this.LBL_HoeheGewuenscht.TabIndex = 3;
            this.LBL_HoeheGewuenscht.Text = "Höhe:";
            this.LBL_HoeheGewuenscht.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LBL_HoeheGewuenscht.AutoSize = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(177, 170);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(163, 29);
            this.textBox1.TabIndex = 4;
            this.textBox1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Click += new System.EventHandler(this.textBox1_Click);
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.CornerRadius = 60;
            this.BUT_Ok.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Ok.Location = new System.Drawing.Point(245, 294);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.BottomRight) 
            | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight)));
            this.BUT_Ok.Size = new System.Drawing.Size(122, 71);
            this.BUT_Ok.TabIndex = 5;
            this.BUT_Ok.Text = "Ok";
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.CornerRadius = 60;
            this.BUT_Cancel.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Cancel.Location = new System.Drawing.Point(42, 294);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.BottomRight) 
            | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight)));
            this.BUT_Cancel.Size = new System.Drawing.Size(131, 71);
            this.BUT_Cancel.TabIndex = 6;
            this.BUT_Cancel.Text = "Cancel";
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // HoehenAbnahme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 395);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.LBL_HoeheGewuenscht);
            this.Controls.Add(this.LBL_WertHoeheUTM);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LBL_HoehenAbnamhme);
            this.Name = "HoehenAbnahme";
            this.Text = "HoehenAbnahme";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
		#endregion
        private void textBox1_Click(object sender, EventArgs e)
        {
            // Disposing any earlier keyboard makes IsDisposed true below, so every click builds a
            // fresh keyboard.
            if (frm != null)
            {
                frm.Dispose();
            }
            if (frm == null || frm.IsDisposed)
            {
                frm = new TastaturNum(textBox1);
                frm.TopMost = true;
                // Blocks until the keyboard closes, with the keyboard kept on top.
                frm.ShowDialog();

            }
        }
	}
}
