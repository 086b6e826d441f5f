using System.Drawing;
using System.Windows.Forms;

using jaltaVan;

namespace garviLor.Forms_Configuration
{
    public  partial class Cl_Panel_Config_User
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
            this.BUT_Language = new jaltaVan.CL_Button_Simple();
            this.LBL_Language = new System.Windows.Forms.Label();
            this.BUT_Zugriffsrechte = new jaltaVan.CL_Button_Simple();
            this.LBL_Zugriffsrechte = new System.Windows.Forms.Label();
            this.BUT_Einheiten = new jaltaVan.CL_Button_Simple();
            this.BUT_Angezeigte_Elemente = new jaltaVan.CL_Button_Simple();
            this.BUT_Bildschirmanzeige = new jaltaVan.CL_Button_Simple();
            this.LBL_Einheiten = new System.Windows.Forms.Label();
            this.LBL_Angezeigte_Elemente = new System.Windows.Forms.Label();
            this.LBL_Bildschirmanzeige = new System.Windows.Forms.Label();
            this.BUT_Fake_Gnss = new jaltaVan.CL_Button_Simple();
            this.LBL_Fake_Gnss = new System.Windows.Forms.Label();
            this.BUT_Replay = new CL_Button_Simple();
            this.SuspendLayout();
            // 
            // LISTBOX_Edit
            // 
            this.LISTBOX_Edit.But_Neu_Visible = true;
            this.LISTBOX_Edit.Size = new System.Drawing.Size(587, 577);
            // 
            // BUT_Language
            // 
            this.BUT_Language.BackColor = System.Drawing.Color.White;
            this.BUT_Language.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Language.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Language.Location = new System.Drawing.Point(16, 24);
            this.BUT_Language.Name = "BUT_Language";
            this.BUT_Language.Size = new System.Drawing.Size(286, 45);
            this.BUT_Language.TabIndex = 38;
            this.BUT_Language.Text = "Language";
            this.BUT_Language.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Language.UseVisualStyleBackColor = true;
            this.BUT_Language.Click += new System.EventHandler(this.BUT_Language_Click);
            // 
            // LBL_Language
            // 
            this.LBL_Language.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Language.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Language.Location = new System.Drawing.Point(308, 26);
            this.LBL_Language.Name = "LBL_Language";
            this.LBL_Language.Size = new System.Drawing.Size(190, 41);
            this.LBL_Language.TabIndex = 39;
            this.LBL_Language.Text = "label5";
            this.LBL_Language.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BUT_Zugriffsrechte
            // 
            this.BUT_Zugriffsrechte.BackColor = System.Drawing.Color.White;
            this.BUT_Zugriffsrechte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Zugriffsrechte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Zugriffsrechte.Location = new System.Drawing.Point(16, 149);
            this.BUT_Zugriffsrechte.Name = "BUT_Zugriffsrechte";
            this.BUT_Zugriffsrechte.Size = new System.Drawing.Size(286, 45);
            this.BUT_Zugriffsrechte.TabIndex = 40;
            this.BUT_Zugriffsrechte.Text = "Zugriffsrechte";
            this.BUT_Zugriffsrechte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Zugriffsrechte.UseVisualStyleBackColor = true;
            this.BUT_Zugriffsrechte.Click += new System.EventHandler(this.BUT_Zugriffsrechte_Click);
            // 
            // LBL_Zugriffsrechte
            // 
            this.LBL_Zugriffsrechte.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Zugriffsrechte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Zugriffsrechte.Location = new System.Drawing.Point(308, 153);
            this.LBL_Zugriffsrechte.Name = "LBL_Zugriffsrechte";
            this.LBL_Zugriffsrechte.Size = new System.Drawing.Size(190, 41);
            this.LBL_Zugriffsrechte.TabIndex = 41;
            this.LBL_Zugriffsrechte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BUT_Einheiten
            // 
            this.BUT_Einheiten.BackColor = System.Drawing.Color.White;
            this.BUT_Einheiten.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.BUT_Einheiten.Enabled = false;
            this.BUT_Einheiten.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Einheiten.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Einheiten.Location = new System.Drawing.Point(16, 210);
            this.BUT_Einheiten.Name = "BUT_Einheiten";
            this.BUT_Einheiten.Size = new System.Drawing.Size(286, 45);
            this.BUT_Einheiten.TabIndex = 42;
            this.BUT_Einheiten.Text = "Einheiten";
            this.BUT_Einheiten.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Einheiten.UseVisualStyleBackColor = true;
            this.BUT_Einheiten.Click += new System.EventHandler(this.BUT_Einheiten_Click);
            // 
            // BUT_Angezeigte_Elemente
            // 
            this.BUT_Angezeigte_Elemente.BackColor = System.Drawing.Color.White;
            this.BUT_Angezeigte_Elemente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Angezeigte_Elemente.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Angezeigte_Elemente.Location = new System.Drawing.Point(16, 272);
            this.BUT_Angezeigte_Elemente.Name = "BUT_Angezeigte_Elemente";
            this.BUT_Angezeigte_Elemente.Size = new System.Drawing.Size(286, 45);
            this.BUT_Angezeigte_Elemente.TabIndex = 43;
            this.BUT_Angezeigte_Elemente.Text = "Angezeigte Elemente";
            this.BUT_Angezeigte_Elemente.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Angezeigte_Elemente.UseVisualStyleBackColor = true;
            this.BUT_Angezeigte_Elemente.Click += new System.EventHandler(this.BUT_Angezeigte_Elemente_Click);
            // 
            // BUT_Bildschirmanzeige
            // 
            this.BUT_Bildschirmanzeige.BackColor = System.Drawing.Color.White;
            this.BUT_Bildschirmanzeige.Enabled = false;
            this.BUT_Bildschirmanzeige.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Bildschirmanzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Bildschirmanzeige.Location = new System.Drawing.Point(16, 335);
            this.BUT_Bildschirmanzeige.Name = "BUT_Bildschirmanzeige";
            this.BUT_Bildschirmanzeige.Size = new System.Drawing.Size(286, 45);
            this.BUT_Bildschirmanzeige.TabIndex = 44;
            this.BUT_Bildschirmanzeige.Text = "Bildschirmanzeige";
            this.BUT_Bildschirmanzeige.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Bildschirmanzeige.UseVisualStyleBackColor = true;
            this.BUT_Bildschirmanzeige.Click += new System.EventHandler(this.BUT_Bildschirmanzeige_Click);
            // 
            // LBL_Einheiten
            // 
            this.LBL_Einheiten.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Einheiten.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Einheiten.Location = new System.Drawing.Point(308, 214);
            this.LBL_Einheiten.Name = "LBL_Einheiten";
            this.LBL_Einheiten.Size = new System.Drawing.Size(190, 41);
            this.LBL_Einheiten.TabIndex = 46;
            this.LBL_Einheiten.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LBL_Angezeigte_Elemente
            // 
            this.LBL_Angezeigte_Elemente.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Angezeigte_Elemente.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Angezeigte_Elemente.Location = new System.Drawing.Point(308, 276);
            this.LBL_Angezeigte_Elemente.Name = "LBL_Angezeigte_Elemente";
            this.LBL_Angezeigte_Elemente.Size = new System.Drawing.Size(190, 41);
            this.LBL_Angezeigte_Elemente.TabIndex = 47;
            this.LBL_Angezeigte_Elemente.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LBL_Bildschirmanzeige
            // 
            this.LBL_Bildschirmanzeige.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Bildschirmanzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Bildschirmanzeige.Location = new System.Drawing.Point(308, 339);
            this.LBL_Bildschirmanzeige.Name = "LBL_Bildschirmanzeige";
            this.LBL_Bildschirmanzeige.Size = new System.Drawing.Size(190, 41);
            this.LBL_Bildschirmanzeige.TabIndex = 48;
            this.LBL_Bildschirmanzeige.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BUT_Fake_Gnss
            // 
            this.BUT_Fake_Gnss.BackColor = System.Drawing.Color.White;
            this.BUT_Fake_Gnss.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Fake_Gnss.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Fake_Gnss.Location = new System.Drawing.Point(16, 87);
            this.BUT_Fake_Gnss.Name = "BUT_Fake_Gnss";
            this.BUT_Fake_Gnss.Size = new System.Drawing.Size(286, 45);
            this.BUT_Fake_Gnss.TabIndex = 49;
            this.BUT_Fake_Gnss.Text = "Fake Gnss";
            this.BUT_Fake_Gnss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Fake_Gnss.UseVisualStyleBackColor = true;
            this.BUT_Fake_Gnss.Click += new System.EventHandler(this.BUT_Fake_Gnss_Click);
            // 
            // LBL_Fake_Gnss
            // 
            this.LBL_Fake_Gnss.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Fake_Gnss.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Fake_Gnss.Location = new System.Drawing.Point(308, 91);
            this.LBL_Fake_Gnss.Name = "LBL_Fake_Gnss";
            this.LBL_Fake_Gnss.Size = new System.Drawing.Size(190, 41);
            this.LBL_Fake_Gnss.TabIndex = 50;
            this.LBL_Fake_Gnss.Text = "label5";
            this.LBL_Fake_Gnss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BUT_Replay
            // 
            this.BUT_Replay.BackColor = System.Drawing.Color.White;
            this.BUT_Replay.Enabled = false;
            this.BUT_Replay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Replay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Replay.Location = new System.Drawing.Point(16, 399);
            this.BUT_Replay.Name = "BUT_Replay";
            this.BUT_Replay.Size = new System.Drawing.Size(286, 45);
            this.BUT_Replay.TabIndex = 51;
            this.BUT_Replay.Text = "Replay Log";
            this.BUT_Replay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Replay.UseVisualStyleBackColor = true;
            this.BUT_Replay.Click += new System.EventHandler(this.BUT_Replay_Click);
            // 
            // Cl_Panel_Config_User
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BUT_Replay);
            this.Controls.Add(this.LBL_Fake_Gnss);
            this.Controls.Add(this.BUT_Fake_Gnss);
            this.Controls.Add(this.LBL_Bildschirmanzeige);
            this.Controls.Add(this.LBL_Angezeigte_Elemente);
            this.Controls.Add(this.LBL_Einheiten);
            this.Controls.Add(this.BUT_Bildschirmanzeige);
            this.Controls.Add(this.BUT_Angezeigte_Elemente);
            this.Controls.Add(this.BUT_Einheiten);
            this.Controls.Add(this.LBL_Zugriffsrechte);
            this.Controls.Add(this.BUT_Zugriffsrechte);
            this.Controls.Add(this.LBL_Language);
            this.Controls.Add(this.BUT_Language);
            this.Name = "Cl_Panel_Config_User";
            this.Size = new System.Drawing.Size(584, 639);
            this.Load += new System.EventHandler(this.Cl_Panel_Config_User_Load);
            this.SizeChanged += new System.EventHandler(this.Cl_Panel_ConfigUser_SizeChanged);
            this.Controls.SetChildIndex(this.LISTBOX_Edit, 0);
            this.Controls.SetChildIndex(this.BUT_Language, 0);
            this.Controls.SetChildIndex(this.LBL_Language, 0);
            this.Controls.SetChildIndex(this.BUT_Zugriffsrechte, 0);
            this.Controls.SetChildIndex(this.LBL_Zugriffsrechte, 0);
            this.Controls.SetChildIndex(this.BUT_Einheiten, 0);
            this.Controls.SetChildIndex(this.BUT_Angezeigte_Elemente, 0);
            this.Controls.SetChildIndex(this.BUT_Bildschirmanzeige, 0);
            this.Controls.SetChildIndex(this.LBL_Einheiten, 0);
            this.Controls.SetChildIndex(this.LBL_Angezeigte_Elemente, 0);
            this.Controls.SetChildIndex(this.LBL_Bildschirmanzeige, 0);
            this.Controls.SetChildIndex(this.BUT_Fake_Gnss, 0);
            this.Controls.SetChildIndex(this.LBL_Fake_Gnss, 0);
            this.Controls.SetChildIndex(this.BUT_Replay, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
