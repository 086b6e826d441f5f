using System.ComponentModel;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using jaltaVan;

namespace garviLor
{
    partial class FRM_Gnss_Messung
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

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


        private void InitializeComponent()
        {
            this.cl_DefinedUndefined1 = new jaltaVan.Cl_DefinedUndefined();
            this.cl_DefinedUndefined2 = new jaltaVan.Cl_DefinedUndefined();
            this.cl_DefinedUndefined3 = new jaltaVan.Cl_DefinedUndefined();
            this.cl_DefinedUndefined4 = new jaltaVan.Cl_DefinedUndefined();
            this.cl_DefinedUndefined5 = new jaltaVan.Cl_DefinedUndefined();
            this.LBL_Header1 = new System.Windows.Forms.Label();
            this.LBL_Header2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BUT_OK
            // 
            this.m_BUT_OK.Click += new System.EventHandler(this.m_BUT_OK_Click);
            // 
            // m_BUT_Cancel
            // 
            this.m_BUT_Cancel.ImageIndex = 1;
            this.m_BUT_Cancel.Text = "";
            this.m_BUT_Cancel.Click += new System.EventHandler(this.m_BUT_Cancel_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 879);
            // 
            // LBL_Caption
            // 
            this.LBL_Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Caption.Location = new System.Drawing.Point(534, 25);
            this.LBL_Caption.Size = new System.Drawing.Size(288, 37);
            this.LBL_Caption.Text = "   GNSS Messung";
            // 
            // cl_DefinedUndefined1
            // 
            this.cl_DefinedUndefined1.ActionText = "   Messung";
            this.cl_DefinedUndefined1.CtrlBackColor = System.Drawing.Color.White;
            this.cl_DefinedUndefined1.DefinedValue = false;
            this.cl_DefinedUndefined1.Location = new System.Drawing.Point(66, 170);
            this.cl_DefinedUndefined1.Name = "cl_DefinedUndefined1";
            this.cl_DefinedUndefined1.SbgcDelegate = null;
            this.cl_DefinedUndefined1.Size = new System.Drawing.Size(863, 58);
            this.cl_DefinedUndefined1.TabIndex = 5;
            // 
            // cl_DefinedUndefined2
            // 
            this.cl_DefinedUndefined2.ActionText = "   Messung";
            this.cl_DefinedUndefined2.CtrlBackColor = System.Drawing.Color.White;
            this.cl_DefinedUndefined2.DefinedValue = false;
            this.cl_DefinedUndefined2.Location = new System.Drawing.Point(74, 252);
            this.cl_DefinedUndefined2.Name = "cl_DefinedUndefined2";
            this.cl_DefinedUndefined2.SbgcDelegate = null;
            this.cl_DefinedUndefined2.Size = new System.Drawing.Size(855, 58);
            this.cl_DefinedUndefined2.TabIndex = 6;
            // 
            // cl_DefinedUndefined3
            // 
            this.cl_DefinedUndefined3.ActionText = "   Messung";
            this.cl_DefinedUndefined3.CtrlBackColor = System.Drawing.Color.White;
            this.cl_DefinedUndefined3.DefinedValue = false;
            this.cl_DefinedUndefined3.Location = new System.Drawing.Point(74, 336);
            this.cl_DefinedUndefined3.Name = "cl_DefinedUndefined3";
            this.cl_DefinedUndefined3.SbgcDelegate = null;
            this.cl_DefinedUndefined3.Size = new System.Drawing.Size(855, 58);
            this.cl_DefinedUndefined3.TabIndex = 7;
            // 
            // cl_DefinedUndefined4
            // 
            this.cl_DefinedUndefined4.ActionText = "   Messung";
            this.cl_DefinedUndefined4.CtrlBackColor = System.Drawing.Color.White;
            this.cl_DefinedUndefined4.DefinedValue = false;
            this.cl_DefinedUndefined4.Location = new System.Drawing.Point(74, 420);
            this.cl_DefinedUndefined4.Name = "cl_DefinedUndefined4";
            this.cl_DefinedUndefined4.SbgcDelegate = null;
            this.cl_DefinedUndefined4.Size = new System.Drawing.Size(855, 58);
            this.cl_DefinedUndefined4.TabIndex = 8;
            // 
            // cl_DefinedUndefined5
            // 
            this.cl_DefinedUndefined5.ActionText = "   Messung";
            this.cl_DefinedUndefined5.CtrlBackColor = System.Drawing.Color.White;
            this.cl_DefinedUndefined5.DefinedValue = false;
            this.cl_DefinedUndefined5.Location = new System.Drawing.Point(74, 506);
            this.cl_DefinedUndefined5.Name = "cl_DefinedUndefined5";
            this.cl_DefinedUndefined5.SbgcDelegate = null;
            this.cl_DefinedUndefined5.Size = new System.Drawing.Size(855, 58);
            this.cl_DefinedUndefined5.TabIndex = 9;
            // 
            // LBL_Header1
            // 
            this.LBL_Header1.BackColor = System.Drawing.Color.Gainsboro;
            this.LBL_Header1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Header1.Location = new System.Drawing.Point(66, 119);
            this.LBL_Header1.Name = "LBL_Header1";
            this.LBL_Header1.Size = new System.Drawing.Size(669, 48);
            this.LBL_Header1.TabIndex = 10;
            this.LBL_Header1.Text = "Messung";
            this.LBL_Header1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Header2
            // 
            this.LBL_Header2.BackColor = System.Drawing.Color.Gainsboro;
            this.LBL_Header2.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Header2.Location = new System.Drawing.Point(727, 119);
            this.LBL_Header2.Name = "LBL_Header2";
            this.LBL_Header2.Size = new System.Drawing.Size(202, 48);
            this.LBL_Header2.TabIndex = 11;
            this.LBL_Header2.Text = "definiert";
            this.LBL_Header2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FRM_Gnss_Messung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1434, 1046);
            this.Controls.Add(this.cl_DefinedUndefined1);
            this.Controls.Add(this.cl_DefinedUndefined2);
            this.Controls.Add(this.cl_DefinedUndefined3);
            this.Controls.Add(this.cl_DefinedUndefined4);
            this.Controls.Add(this.cl_DefinedUndefined5);
            this.Controls.Add(this.LBL_Header1);
            this.Controls.Add(this.LBL_Header2);
            this.Name = "FRM_Gnss_Messung";
            this.Text = "Form3";
            this.Load += new System.EventHandler(this.FRM_Gnss_Messung_Load);
            this.SizeChanged += new System.EventHandler(this.FRM_Gnss_Messung_SizeChanged);
            this.Controls.SetChildIndex(this.LBL_Header2, 0);
            this.Controls.SetChildIndex(this.LBL_Header1, 0);
            this.Controls.SetChildIndex(this.cl_DefinedUndefined5, 0);
            this.Controls.SetChildIndex(this.cl_DefinedUndefined4, 0);
            this.Controls.SetChildIndex(this.cl_DefinedUndefined3, 0);
            this.Controls.SetChildIndex(this.cl_DefinedUndefined2, 0);
            this.Controls.SetChildIndex(this.cl_DefinedUndefined1, 0);
            this.Controls.SetChildIndex(this.LBL_Caption, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Cl_DefinedUndefined cl_DefinedUndefined1;
        private Cl_DefinedUndefined cl_DefinedUndefined2;
        private Cl_DefinedUndefined cl_DefinedUndefined3;
        private Cl_DefinedUndefined cl_DefinedUndefined4;
        private Cl_DefinedUndefined cl_DefinedUndefined5;
        private Label LBL_Header1;
        private Label LBL_Header2;
    }
}
