namespace ObviZa
{
    partial class FrageMessung
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TXTboxMsg = new System.Windows.Forms.TextBox();
            this.BUT_Yes = new System.Windows.Forms.Button();
            this.BUT_Finished = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TXTboxMsg
            // 
            this.TXTboxMsg.BackColor = System.Drawing.SystemColors.Control;
            this.TXTboxMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXTboxMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXTboxMsg.Location = new System.Drawing.Point(42, 26);
            this.TXTboxMsg.Multiline = true;
            this.TXTboxMsg.Name = "TXTboxMsg";
            this.TXTboxMsg.Size = new System.Drawing.Size(289, 69);
            this.TXTboxMsg.TabIndex = 0;
            this.TXTboxMsg.Text = "Messaufzeichnung beendet!\r\nWeitere Messung ?";
            this.TXTboxMsg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BUT_Yes
            // 
            this.BUT_Yes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Yes.Location = new System.Drawing.Point(20, 101);
            this.BUT_Yes.Name = "BUT_Yes";
            this.BUT_Yes.Size = new System.Drawing.Size(75, 64);
            this.BUT_Yes.TabIndex = 1;
            this.BUT_Yes.Text = "Ja";
            this.BUT_Yes.UseVisualStyleBackColor = true;
            this.BUT_Yes.Click += new System.EventHandler(this.BUT_Yes_Click);
            // 
            // BUT_Finished
            // 
            this.BUT_Finished.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Finished.Location = new System.Drawing.Point(265, 101);
            this.BUT_Finished.Name = "BUT_Finished";
            this.BUT_Finished.Size = new System.Drawing.Size(83, 64);
            this.BUT_Finished.TabIndex = 2;
            this.BUT_Finished.Text = "Anschlagerreicht";
            this.BUT_Finished.UseVisualStyleBackColor = true;
            this.BUT_Finished.Click += new System.EventHandler(this.BUT_Finished_Click);
            // 
            // FrageMessung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BUT_Finished);
            this.Controls.Add(this.BUT_Yes);
            this.Controls.Add(this.TXTboxMsg);
            this.Name = "FrageMessung";
            this.Size = new System.Drawing.Size(360, 186);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TXTboxMsg;
        private System.Windows.Forms.Button BUT_Yes;
        private System.Windows.Forms.Button BUT_Finished;
    }
}
