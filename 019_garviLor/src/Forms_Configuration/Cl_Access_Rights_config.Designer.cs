using System;
namespace garviLor.Forms_Configuration
{
  partial class Cl_Access_Rights_config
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

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.cl_Access_RightsControl_Automatik_Hydraulik = new jaltaVan.Cl_AccessRights_Control();
      this.cl_Access_RightsControl_Angezeigte_Elemente = new jaltaVan.Cl_AccessRights_Control();
      this.cl_Access_RightsControl_Bildschirmanzeige = new jaltaVan.Cl_AccessRights_Control();
      this.cl_Access_RightsControl_Einheiten = new jaltaVan.Cl_AccessRights_Control();
      this.cl_Access_RightsControl_Anbaugeräte = new jaltaVan.Cl_AccessRights_Control();
      this.cl_Access_RightsControl_Empfängereinstellungen = new jaltaVan.Cl_AccessRights_Control();
      this.cl_Access_RightsControl_Baggereinstellungen = new jaltaVan.Cl_AccessRights_Control();
      this.SuspendLayout();
      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(329, 17);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(68, 23);
      this.label2.TabIndex = 8;
      this.label2.Text = "Admin";
      // 
      // label3
      // 
      this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(412, 17);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(61, 23);
      this.label3.TabIndex = 9;
      this.label3.Text = "Experte";
      // 
      // label4
      // 
      this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.Location = new System.Drawing.Point(496, 17);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(83, 23);
      this.label4.TabIndex = 10;
      this.label4.Text = "Einsteiger";
      // 
      // cl_Access_RightsControl_Automatik_Hydraulik
      // 
      this.cl_Access_RightsControl_Automatik_Hydraulik.AdminAllow = true;
      this.cl_Access_RightsControl_Automatik_Hydraulik.ExpertAllow = false;
      this.cl_Access_RightsControl_Automatik_Hydraulik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cl_Access_RightsControl_Automatik_Hydraulik.LabelName = "Automatik/Hydraulik";
      this.cl_Access_RightsControl_Automatik_Hydraulik.Location = new System.Drawing.Point(3, 384);
      this.cl_Access_RightsControl_Automatik_Hydraulik.Name = "cl_Access_RightsControl_Automatik_Hydraulik";
      this.cl_Access_RightsControl_Automatik_Hydraulik.NoviceAllow = true;
      this.cl_Access_RightsControl_Automatik_Hydraulik.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Automatik_Hydraulik.TabIndex = 6;
      // 
      // cl_Access_RightsControl_Angezeigte_Elemente
      // 
      this.cl_Access_RightsControl_Angezeigte_Elemente.AdminAllow = true;
      this.cl_Access_RightsControl_Angezeigte_Elemente.ExpertAllow = true;
      this.cl_Access_RightsControl_Angezeigte_Elemente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cl_Access_RightsControl_Angezeigte_Elemente.LabelName = "Angezeigte Elemente";
      this.cl_Access_RightsControl_Angezeigte_Elemente.Location = new System.Drawing.Point(3, 330);
      this.cl_Access_RightsControl_Angezeigte_Elemente.Name = "cl_Access_RightsControl_Angezeigte_Elemente";
      this.cl_Access_RightsControl_Angezeigte_Elemente.NoviceAllow = true;
      this.cl_Access_RightsControl_Angezeigte_Elemente.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Angezeigte_Elemente.TabIndex = 5;
      // 
      // cl_Access_RightsControl_Bildschirmanzeige
      // 
      this.cl_Access_RightsControl_Bildschirmanzeige.AdminAllow = true;
      this.cl_Access_RightsControl_Bildschirmanzeige.ExpertAllow = true;
      this.cl_Access_RightsControl_Bildschirmanzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cl_Access_RightsControl_Bildschirmanzeige.LabelName = "Bildschirmanzeige";
      this.cl_Access_RightsControl_Bildschirmanzeige.Location = new System.Drawing.Point(3, 215);
      this.cl_Access_RightsControl_Bildschirmanzeige.Name = "cl_Access_RightsControl_Bildschirmanzeige";
      this.cl_Access_RightsControl_Bildschirmanzeige.NoviceAllow = true;
      this.cl_Access_RightsControl_Bildschirmanzeige.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Bildschirmanzeige.TabIndex = 4;
      // 
      // cl_Access_RightsControl_Einheiten
      // 
      this.cl_Access_RightsControl_Einheiten.AdminAllow = true;
      this.cl_Access_RightsControl_Einheiten.ExpertAllow = true;
      this.cl_Access_RightsControl_Einheiten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cl_Access_RightsControl_Einheiten.LabelName = "Einheiten";
      this.cl_Access_RightsControl_Einheiten.Location = new System.Drawing.Point(3, 273);
      this.cl_Access_RightsControl_Einheiten.Name = "cl_Access_RightsControl_Einheiten";
      this.cl_Access_RightsControl_Einheiten.NoviceAllow = true;
      this.cl_Access_RightsControl_Einheiten.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Einheiten.TabIndex = 3;
      // 
      // cl_Access_RightsControl_Anbaugeräte
      // 
      this.cl_Access_RightsControl_Anbaugeräte.AdminAllow = true;
      this.cl_Access_RightsControl_Anbaugeräte.ExpertAllow = true;
      this.cl_Access_RightsControl_Anbaugeräte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cl_Access_RightsControl_Anbaugeräte.LabelName = "Anbaugeräte";
      this.cl_Access_RightsControl_Anbaugeräte.Location = new System.Drawing.Point(3, 159);
      this.cl_Access_RightsControl_Anbaugeräte.Name = "cl_Access_RightsControl_Anbaugeräte";
      this.cl_Access_RightsControl_Anbaugeräte.NoviceAllow = true;
      this.cl_Access_RightsControl_Anbaugeräte.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Anbaugeräte.TabIndex = 2;
      // 
      // cl_Access_RightsControl_Empfängereinstellungen
      // 
      this.cl_Access_RightsControl_Empfängereinstellungen.AdminAllow = true;
      this.cl_Access_RightsControl_Empfängereinstellungen.ExpertAllow = true;
      this.cl_Access_RightsControl_Empfängereinstellungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cl_Access_RightsControl_Empfängereinstellungen.LabelName = "Empfängereinstellungen";
      this.cl_Access_RightsControl_Empfängereinstellungen.Location = new System.Drawing.Point(3, 102);
      this.cl_Access_RightsControl_Empfängereinstellungen.Name = "cl_Access_RightsControl_Empfängereinstellungen";
      this.cl_Access_RightsControl_Empfängereinstellungen.NoviceAllow = true;
      this.cl_Access_RightsControl_Empfängereinstellungen.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Empfängereinstellungen.TabIndex = 1;
      // 
      // cl_Access_RightsControl_Baggereinstellungen
      // 
      this.cl_Access_RightsControl_Baggereinstellungen.AdminAllow = true;
      this.cl_Access_RightsControl_Baggereinstellungen.ExpertAllow = true;
      this.cl_Access_RightsControl_Baggereinstellungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
      this.cl_Access_RightsControl_Baggereinstellungen.LabelName = "Baggereinstellungen";
      this.cl_Access_RightsControl_Baggereinstellungen.Location = new System.Drawing.Point(3, 43);
      this.cl_Access_RightsControl_Baggereinstellungen.Name = "cl_Access_RightsControl_Baggereinstellungen";
      this.cl_Access_RightsControl_Baggereinstellungen.NoviceAllow = false;
      this.cl_Access_RightsControl_Baggereinstellungen.Size = new System.Drawing.Size(585, 38);
      this.cl_Access_RightsControl_Baggereinstellungen.TabIndex = 0;
      // 
      // Cl_Access_Rights_config
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cl_Access_RightsControl_Automatik_Hydraulik);
      this.Controls.Add(this.cl_Access_RightsControl_Angezeigte_Elemente);
      this.Controls.Add(this.cl_Access_RightsControl_Bildschirmanzeige);
      this.Controls.Add(this.cl_Access_RightsControl_Einheiten);
      this.Controls.Add(this.cl_Access_RightsControl_Anbaugeräte);
      this.Controls.Add(this.cl_Access_RightsControl_Empfängereinstellungen);
      this.Controls.Add(this.cl_Access_RightsControl_Baggereinstellungen);
      this.Load += new System.EventHandler(this.Cl_Access_Rights_config_Load);
      this.Name = "Cl_Access_Rights_config";
      this.Size = new System.Drawing.Size(600, 520);
      this.SizeChanged += new System.EventHandler(this.Cl_Access_Rights_config_SizeChanged);
      this.ResumeLayout(false);

    }
    #endregion
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Baggereinstellungen;
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Empfängereinstellungen;
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Anbaugeräte;
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Einheiten;
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Bildschirmanzeige;
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Angezeigte_Elemente;
    private jaltaVan.Cl_AccessRights_Control cl_Access_RightsControl_Automatik_Hydraulik;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
  }
}
