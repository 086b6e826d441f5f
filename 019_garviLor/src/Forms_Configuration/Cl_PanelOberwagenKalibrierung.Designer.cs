namespace garviLor.Forms_Configuration
{
    partial class Cl_PanelOberwagenKalibrierung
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.PANEL_Ow_Settings1 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LBL_Verwenden1 = new System.Windows.Forms.Label();
            this.LBL_Drehung1 = new System.Windows.Forms.Label();
            this.LBL_Neigung1 = new System.Windows.Forms.Label();
            this.LBL_BaggerStellen = new System.Windows.Forms.Label();
            this.radioButtonGestellt = new System.Windows.Forms.RadioButton();
            this.PANEL_Ow_Settings2 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.LBL_Verwenden2 = new System.Windows.Forms.Label();
            this.LBL_Drehung2 = new System.Windows.Forms.Label();
            this.LBL_Neigung2 = new System.Windows.Forms.Label();
            this.LBL_BaggerDrehen = new System.Windows.Forms.Label();
            this.radioButtonGedreht = new System.Windows.Forms.RadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.PANEL_Ow_Settings1.SuspendLayout();
            this.PANEL_Ow_Settings2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PANEL_Ow_Settings1
            // 
            this.PANEL_Ow_Settings1.Controls.Add(this.panel1);
            this.PANEL_Ow_Settings1.Controls.Add(this.LBL_Verwenden1);
            this.PANEL_Ow_Settings1.Controls.Add(this.LBL_Drehung1);
            this.PANEL_Ow_Settings1.Controls.Add(this.LBL_Neigung1);
            this.PANEL_Ow_Settings1.Controls.Add(this.LBL_BaggerStellen);
            this.PANEL_Ow_Settings1.Location = new System.Drawing.Point(31, 24);
            this.PANEL_Ow_Settings1.Name = "PANEL_Ow_Settings1";
            this.PANEL_Ow_Settings1.Size = new System.Drawing.Size(884, 274);
            this.PANEL_Ow_Settings1.TabIndex = 26;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(54, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(647, 131);
            this.panel1.TabIndex = 30;
            // 
            // LBL_Verwenden1
            // 
            this.LBL_Verwenden1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Verwenden1.Location = new System.Drawing.Point(567, 79);
            this.LBL_Verwenden1.Name = "LBL_Verwenden1";
            this.LBL_Verwenden1.Size = new System.Drawing.Size(134, 45);
            this.LBL_Verwenden1.TabIndex = 29;
            this.LBL_Verwenden1.Text = "verwenden";
            // 
            // LBL_Drehung1
            // 
            this.LBL_Drehung1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Drehung1.Location = new System.Drawing.Point(312, 79);
            this.LBL_Drehung1.Name = "LBL_Drehung1";
            this.LBL_Drehung1.Size = new System.Drawing.Size(100, 45);
            this.LBL_Drehung1.TabIndex = 28;
            this.LBL_Drehung1.Text = "Drehung";
            // 
            // LBL_Neigung1
            // 
            this.LBL_Neigung1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Neigung1.Location = new System.Drawing.Point(92, 79);
            this.LBL_Neigung1.Name = "LBL_Neigung1";
            this.LBL_Neigung1.Size = new System.Drawing.Size(159, 45);
            this.LBL_Neigung1.TabIndex = 27;
            this.LBL_Neigung1.Text = "Neigung";
            // 
            // LBL_BaggerStellen
            // 
            this.LBL_BaggerStellen.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_BaggerStellen.Location = new System.Drawing.Point(49, 10);
            this.LBL_BaggerStellen.Name = "LBL_BaggerStellen";
            this.LBL_BaggerStellen.Size = new System.Drawing.Size(817, 37);
            this.LBL_BaggerStellen.TabIndex = 1;
            this.LBL_BaggerStellen.Text = "Stellen Sie den Bagger auf eine ebene Fläche:";
            // 
            // radioButtonGestellt
            // 
            this.radioButtonGestellt.AutoSize = true;
            this.radioButtonGestellt.Checked = true;
            this.radioButtonGestellt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonGestellt.Location = new System.Drawing.Point(802, 219);
            this.radioButtonGestellt.Name = "radioButtonGestellt";
            this.radioButtonGestellt.Size = new System.Drawing.Size(92, 24);
            this.radioButtonGestellt.TabIndex = 31;
            this.radioButtonGestellt.TabStop = true;
            this.radioButtonGestellt.Text = "Aktiviert";
            this.radioButtonGestellt.UseVisualStyleBackColor = true;
            this.radioButtonGestellt.CheckedChanged += new System.EventHandler(this.radioButtonGestellt_CheckedChanged);
            // 
            // PANEL_Ow_Settings2
            // 
            this.PANEL_Ow_Settings2.Controls.Add(this.panel2);
            this.PANEL_Ow_Settings2.Controls.Add(this.LBL_Verwenden2);
            this.PANEL_Ow_Settings2.Controls.Add(this.LBL_Drehung2);
            this.PANEL_Ow_Settings2.Controls.Add(this.LBL_Neigung2);
            this.PANEL_Ow_Settings2.Controls.Add(this.LBL_BaggerDrehen);
            this.PANEL_Ow_Settings2.Location = new System.Drawing.Point(31, 313);
            this.PANEL_Ow_Settings2.Name = "PANEL_Ow_Settings2";
            this.PANEL_Ow_Settings2.Size = new System.Drawing.Size(884, 274);
            this.PANEL_Ow_Settings2.TabIndex = 28;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(54, 140);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(647, 131);
            this.panel2.TabIndex = 31;
            // 
            // LBL_Verwenden2
            // 
            this.LBL_Verwenden2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Verwenden2.Location = new System.Drawing.Point(567, 92);
            this.LBL_Verwenden2.Name = "LBL_Verwenden2";
            this.LBL_Verwenden2.Size = new System.Drawing.Size(134, 45);
            this.LBL_Verwenden2.TabIndex = 30;
            this.LBL_Verwenden2.Text = "verwenden";
            // 
            // LBL_Drehung2
            // 
            this.LBL_Drehung2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Drehung2.Location = new System.Drawing.Point(312, 92);
            this.LBL_Drehung2.Name = "LBL_Drehung2";
            this.LBL_Drehung2.Size = new System.Drawing.Size(100, 45);
            this.LBL_Drehung2.TabIndex = 29;
            this.LBL_Drehung2.Text = "Drehung";
            // 
            // LBL_Neigung2
            // 
            this.LBL_Neigung2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Neigung2.Location = new System.Drawing.Point(92, 92);
            this.LBL_Neigung2.Name = "LBL_Neigung2";
            this.LBL_Neigung2.Size = new System.Drawing.Size(159, 45);
            this.LBL_Neigung2.TabIndex = 28;
            this.LBL_Neigung2.Text = "Neigung";
            // 
            // LBL_BaggerDrehen
            // 
            this.LBL_BaggerDrehen.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_BaggerDrehen.Location = new System.Drawing.Point(49, 19);
            this.LBL_BaggerDrehen.Name = "LBL_BaggerDrehen";
            this.LBL_BaggerDrehen.Size = new System.Drawing.Size(817, 37);
            this.LBL_BaggerDrehen.TabIndex = 2;
            this.LBL_BaggerDrehen.Text = "Oberwagen um 180° drehen:";
            // 
            // radioButtonGedreht
            // 
            this.radioButtonGedreht.AutoSize = true;
            this.radioButtonGedreht.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonGedreht.Location = new System.Drawing.Point(802, 533);
            this.radioButtonGedreht.Name = "radioButtonGedreht";
            this.radioButtonGedreht.Size = new System.Drawing.Size(113, 24);
            this.radioButtonGedreht.TabIndex = 32;
            this.radioButtonGedreht.TabStop = true;
            this.radioButtonGedreht.Text = "Deaktiviert";
            this.radioButtonGedreht.UseVisualStyleBackColor = true;
            this.radioButtonGedreht.CheckedChanged += new System.EventHandler(this.radioButtonGedreht_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(743, 602);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(172, 20);
            this.checkBox1.TabIndex = 33;
            this.checkBox1.Text = "Vorzeichen wechseln";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Cl_PanelOberwagenKalibrierung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.PANEL_Ow_Settings2);
            this.Controls.Add(this.PANEL_Ow_Settings1);
            this.Controls.Add(this.radioButtonGedreht);
            this.Controls.Add(this.radioButtonGestellt);
            this.Name = "Cl_PanelOberwagenKalibrierung";
            this.Size = new System.Drawing.Size(1090, 636);
            this.PANEL_Ow_Settings1.ResumeLayout(false);
            this.PANEL_Ow_Settings2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel PANEL_Ow_Settings1;
        private System.Windows.Forms.Panel PANEL_Ow_Settings2;
        private System.Windows.Forms.Label LBL_BaggerStellen;
        private System.Windows.Forms.Label LBL_Neigung1;
        private System.Windows.Forms.Label LBL_Drehung1;
        private System.Windows.Forms.Label LBL_Verwenden1;
        private System.Windows.Forms.Label LBL_BaggerDrehen;
        private System.Windows.Forms.Label LBL_Verwenden2;
        private System.Windows.Forms.Label LBL_Drehung2;
        private System.Windows.Forms.Label LBL_Neigung2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButtonGestellt;
        private System.Windows.Forms.RadioButton radioButtonGedreht;
        private System.Windows.Forms.CheckBox checkBox1;

    }
}
