using jaltaVan;

namespace garviLor.Forms_Configuration
{
    partial class Cl_ItemsShown_Config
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
            LBL_LQ = new System.Windows.Forms.Label();
            LBL_Plann = new System.Windows.Forms.Label();
            LBL_Quer = new System.Windows.Forms.Label();
            LBL_Laengs = new System.Windows.Forms.Label();
            LBL_Text = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ItemsShown_Control_AbsteckPunkte = new Cl_ItemsShown_Control();
            ItemsShown_Control_Verdichtungswerte = new Cl_ItemsShown_Control();
            ItemsShown_Control_PunkteGemessen = new Cl_ItemsShown_Control();
            ItemsShown_Control_FortschrittKarte = new Cl_ItemsShown_Control();
            ItemsShown_Control_NrCode = new Cl_ItemsShown_Control();
            ItemsShown_Control_HochWert = new Cl_ItemsShown_Control();
            ItemsShown_Control_RechtsWert = new Cl_ItemsShown_Control();
            ItemsShown_Control_HoeheSoll = new Cl_ItemsShown_Control();
            ItemsShown_Control_HoeheIst = new Cl_ItemsShown_Control();
            ItemsShown_Control_ReLi = new Cl_ItemsShown_Control();
            ItemsShown_Control_Auftrag = new Cl_ItemsShown_Control();
            ItemsShown_Control_Abtrag = new Cl_ItemsShown_Control();
            SuspendLayout();
            // 
            // LBL_LQ
            // 
            LBL_LQ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LBL_LQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LBL_LQ.Location = new System.Drawing.Point(213, 10);
            LBL_LQ.Name = "LBL_LQ";
            LBL_LQ.Size = new System.Drawing.Size(107, 23);
            LBL_LQ.TabIndex = 12;
            LBL_LQ.Text = "Längs+Quer";
            // 
            // LBL_Plann
            // 
            LBL_Plann.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LBL_Plann.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LBL_Plann.Location = new System.Drawing.Point(360, 10);
            LBL_Plann.Name = "LBL_Plann";
            LBL_Plann.Size = new System.Drawing.Size(55, 23);
            LBL_Plann.TabIndex = 13;
            LBL_Plann.Text = "Plan";
            // 
            // LBL_Quer
            // 
            LBL_Quer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LBL_Quer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LBL_Quer.Location = new System.Drawing.Point(463, 10);
            LBL_Quer.Name = "LBL_Quer";
            LBL_Quer.Size = new System.Drawing.Size(55, 23);
            LBL_Quer.TabIndex = 14;
            LBL_Quer.Text = "Quer";
            // 
            // LBL_Laengs
            // 
            LBL_Laengs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LBL_Laengs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LBL_Laengs.Location = new System.Drawing.Point(565, 10);
            LBL_Laengs.Name = "LBL_Laengs";
            LBL_Laengs.Size = new System.Drawing.Size(70, 23);
            LBL_Laengs.TabIndex = 15;
            LBL_Laengs.Text = "Längs";
            // 
            // LBL_Text
            // 
            LBL_Text.Anchor = System.Windows.Forms.AnchorStyles.Left;
            LBL_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LBL_Text.Location = new System.Drawing.Point(665, 10);
            LBL_Text.Name = "LBL_Text";
            LBL_Text.Size = new System.Drawing.Size(55, 23);
            LBL_Text.TabIndex = 16;
            LBL_Text.Text = "Text";
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(213, 581);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(107, 23);
            label1.TabIndex = 18;
            label1.Text = "Längs+Quer";
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(360, 581);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 23);
            label2.TabIndex = 19;
            label2.Text = "Plan";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(463, 581);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(55, 23);
            label3.TabIndex = 20;
            label3.Text = "Quer";
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(565, 581);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(70, 23);
            label4.TabIndex = 21;
            label4.Text = "Längs";
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(665, 581);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(55, 23);
            label5.TabIndex = 22;
            label5.Text = "Text";
            // 
            // ItemsShown_Control_AbsteckPunkte
            // 
            ItemsShown_Control_AbsteckPunkte.BackColor = System.Drawing.Color.WhiteSmoke;
            ItemsShown_Control_AbsteckPunkte.LabelName = "Absteckpunkte";
            ItemsShown_Control_AbsteckPunkte.Laengs = true;
            ItemsShown_Control_AbsteckPunkte.Location = new System.Drawing.Point(0, 531);
            ItemsShown_Control_AbsteckPunkte.LQ = true;
            ItemsShown_Control_AbsteckPunkte.Name = "ItemsShown_Control_AbsteckPunkte";
            ItemsShown_Control_AbsteckPunkte.Plan = true;
            ItemsShown_Control_AbsteckPunkte.Quer = true;
            ItemsShown_Control_AbsteckPunkte.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_AbsteckPunkte.TabIndex = 11;
            ItemsShown_Control_AbsteckPunkte.TextMode = true;
            // 
            // ItemsShown_Control_Verdichtungswerte
            // 
            ItemsShown_Control_Verdichtungswerte.BackColor = System.Drawing.Color.WhiteSmoke;
            ItemsShown_Control_Verdichtungswerte.LabelName = "Verdichtungswert";
            ItemsShown_Control_Verdichtungswerte.Laengs = true;
            ItemsShown_Control_Verdichtungswerte.Location = new System.Drawing.Point(0, 443);
            ItemsShown_Control_Verdichtungswerte.LQ = true;
            ItemsShown_Control_Verdichtungswerte.Name = "ItemsShown_Control_Verdichtungswerte";
            ItemsShown_Control_Verdichtungswerte.Plan = true;
            ItemsShown_Control_Verdichtungswerte.Quer = true;
            ItemsShown_Control_Verdichtungswerte.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_Verdichtungswerte.TabIndex = 10;
            ItemsShown_Control_Verdichtungswerte.TextMode = true;
            // 
            // ItemsShown_Control_PunkteGemessen
            // 
            ItemsShown_Control_PunkteGemessen.BackColor = System.Drawing.Color.White;
            ItemsShown_Control_PunkteGemessen.LabelName = "Gemessene Punkte";
            ItemsShown_Control_PunkteGemessen.Laengs = true;
            ItemsShown_Control_PunkteGemessen.Location = new System.Drawing.Point(0, 487);
            ItemsShown_Control_PunkteGemessen.LQ = true;
            ItemsShown_Control_PunkteGemessen.Name = "ItemsShown_Control_PunkteGemessen";
            ItemsShown_Control_PunkteGemessen.Plan = true;
            ItemsShown_Control_PunkteGemessen.Quer = true;
            ItemsShown_Control_PunkteGemessen.Size = new System.Drawing.Size(735, 48);
            ItemsShown_Control_PunkteGemessen.TabIndex = 9;
            ItemsShown_Control_PunkteGemessen.TextMode = true;
            // 
            // ItemsShown_Control_FortschrittKarte
            // 
            ItemsShown_Control_FortschrittKarte.BackColor = System.Drawing.Color.White;
            ItemsShown_Control_FortschrittKarte.LabelName = "Fortschritt (Karte)";
            ItemsShown_Control_FortschrittKarte.Laengs = true;
            ItemsShown_Control_FortschrittKarte.Location = new System.Drawing.Point(0, 399);
            ItemsShown_Control_FortschrittKarte.LQ = true;
            ItemsShown_Control_FortschrittKarte.Name = "ItemsShown_Control_FortschrittKarte";
            ItemsShown_Control_FortschrittKarte.Plan = true;
            ItemsShown_Control_FortschrittKarte.Quer = true;
            ItemsShown_Control_FortschrittKarte.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_FortschrittKarte.TabIndex = 8;
            ItemsShown_Control_FortschrittKarte.TextMode = true;
            // 
            // ItemsShown_Control_NrCode
            // 
            ItemsShown_Control_NrCode.BackColor = System.Drawing.Color.WhiteSmoke;
            ItemsShown_Control_NrCode.LabelName = "Nr/Code";
            ItemsShown_Control_NrCode.Laengs = true;
            ItemsShown_Control_NrCode.Location = new System.Drawing.Point(0, 355);
            ItemsShown_Control_NrCode.LQ = true;
            ItemsShown_Control_NrCode.Name = "ItemsShown_Control_NrCode";
            ItemsShown_Control_NrCode.Plan = true;
            ItemsShown_Control_NrCode.Quer = true;
            ItemsShown_Control_NrCode.Size = new System.Drawing.Size(735, 49);
            ItemsShown_Control_NrCode.TabIndex = 7;
            ItemsShown_Control_NrCode.TextMode = true;
            // 
            // ItemsShown_Control_HochWert
            // 
            ItemsShown_Control_HochWert.BackColor = System.Drawing.Color.White;
            ItemsShown_Control_HochWert.LabelName = "Hochwert";
            ItemsShown_Control_HochWert.Laengs = true;
            ItemsShown_Control_HochWert.Location = new System.Drawing.Point(0, 311);
            ItemsShown_Control_HochWert.LQ = true;
            ItemsShown_Control_HochWert.Name = "ItemsShown_Control_HochWert";
            ItemsShown_Control_HochWert.Plan = true;
            ItemsShown_Control_HochWert.Quer = true;
            ItemsShown_Control_HochWert.Size = new System.Drawing.Size(735, 48);
            ItemsShown_Control_HochWert.TabIndex = 6;
            ItemsShown_Control_HochWert.TextMode = true;
            // 
            // ItemsShown_Control_RechtsWert
            // 
            ItemsShown_Control_RechtsWert.BackColor = System.Drawing.Color.WhiteSmoke;
            ItemsShown_Control_RechtsWert.LabelName = "Rechtswert";
            ItemsShown_Control_RechtsWert.Laengs = true;
            ItemsShown_Control_RechtsWert.Location = new System.Drawing.Point(0, 267);
            ItemsShown_Control_RechtsWert.LQ = true;
            ItemsShown_Control_RechtsWert.Name = "ItemsShown_Control_RechtsWert";
            ItemsShown_Control_RechtsWert.Plan = true;
            ItemsShown_Control_RechtsWert.Quer = true;
            ItemsShown_Control_RechtsWert.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_RechtsWert.TabIndex = 5;
            ItemsShown_Control_RechtsWert.TextMode = true;
            // 
            // ItemsShown_Control_HoeheSoll
            // 
            ItemsShown_Control_HoeheSoll.BackColor = System.Drawing.Color.White;
            ItemsShown_Control_HoeheSoll.LabelName = "Höhe Soll";
            ItemsShown_Control_HoeheSoll.Laengs = true;
            ItemsShown_Control_HoeheSoll.Location = new System.Drawing.Point(0, 223);
            ItemsShown_Control_HoeheSoll.LQ = true;
            ItemsShown_Control_HoeheSoll.Name = "ItemsShown_Control_HoeheSoll";
            ItemsShown_Control_HoeheSoll.Plan = true;
            ItemsShown_Control_HoeheSoll.Quer = true;
            ItemsShown_Control_HoeheSoll.Size = new System.Drawing.Size(735, 49);
            ItemsShown_Control_HoeheSoll.TabIndex = 4;
            ItemsShown_Control_HoeheSoll.TextMode = true;
            // 
            // ItemsShown_Control_HoeheIst
            // 
            ItemsShown_Control_HoeheIst.BackColor = System.Drawing.Color.WhiteSmoke;
            ItemsShown_Control_HoeheIst.LabelName = "Höhe Ist";
            ItemsShown_Control_HoeheIst.Laengs = true;
            ItemsShown_Control_HoeheIst.Location = new System.Drawing.Point(0, 179);
            ItemsShown_Control_HoeheIst.LQ = true;
            ItemsShown_Control_HoeheIst.Name = "ItemsShown_Control_HoeheIst";
            ItemsShown_Control_HoeheIst.Plan = true;
            ItemsShown_Control_HoeheIst.Quer = true;
            ItemsShown_Control_HoeheIst.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_HoeheIst.TabIndex = 3;
            ItemsShown_Control_HoeheIst.TextMode = true;
            // 
            // ItemsShown_Control_ReLi
            // 
            ItemsShown_Control_ReLi.BackColor = System.Drawing.Color.White;
            ItemsShown_Control_ReLi.LabelName = "Rechts/Links";
            ItemsShown_Control_ReLi.Laengs = true;
            ItemsShown_Control_ReLi.Location = new System.Drawing.Point(0, 135);
            ItemsShown_Control_ReLi.LQ = true;
            ItemsShown_Control_ReLi.Name = "ItemsShown_Control_ReLi";
            ItemsShown_Control_ReLi.Plan = true;
            ItemsShown_Control_ReLi.Quer = true;
            ItemsShown_Control_ReLi.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_ReLi.TabIndex = 2;
            ItemsShown_Control_ReLi.TextMode = true;
            // 
            // ItemsShown_Control_Auftrag
            // 
            ItemsShown_Control_Auftrag.BackColor = System.Drawing.Color.WhiteSmoke;
            ItemsShown_Control_Auftrag.LabelName = "Auftrag";
            ItemsShown_Control_Auftrag.Laengs = true;
            ItemsShown_Control_Auftrag.Location = new System.Drawing.Point(0, 91);
            ItemsShown_Control_Auftrag.LQ = true;
            ItemsShown_Control_Auftrag.Name = "ItemsShown_Control_Auftrag";
            ItemsShown_Control_Auftrag.Plan = true;
            ItemsShown_Control_Auftrag.Quer = true;
            ItemsShown_Control_Auftrag.Size = new System.Drawing.Size(735, 49);
            ItemsShown_Control_Auftrag.TabIndex = 1;
            ItemsShown_Control_Auftrag.TextMode = true;
            // 
            // ItemsShown_Control_Abtrag
            // 
            ItemsShown_Control_Abtrag.BackColor = System.Drawing.Color.White;
            ItemsShown_Control_Abtrag.LabelName = "Abtrag";
            ItemsShown_Control_Abtrag.Laengs = true;
            ItemsShown_Control_Abtrag.Location = new System.Drawing.Point(0, 47);
            ItemsShown_Control_Abtrag.LQ = true;
            ItemsShown_Control_Abtrag.Name = "ItemsShown_Control_Abtrag";
            ItemsShown_Control_Abtrag.Plan = true;
            ItemsShown_Control_Abtrag.Quer = true;
            ItemsShown_Control_Abtrag.Size = new System.Drawing.Size(735, 47);
            ItemsShown_Control_Abtrag.TabIndex = 0;
            ItemsShown_Control_Abtrag.TextMode = true;
            // 
            // Cl_ItemsShown_Config
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(LBL_Text);
            Controls.Add(LBL_Laengs);
            Controls.Add(LBL_Quer);
            Controls.Add(LBL_Plann);
            Controls.Add(LBL_LQ);
            Controls.Add(ItemsShown_Control_AbsteckPunkte);
            Controls.Add(ItemsShown_Control_Verdichtungswerte);
            Controls.Add(ItemsShown_Control_PunkteGemessen);
            Controls.Add(ItemsShown_Control_FortschrittKarte);
            Controls.Add(ItemsShown_Control_NrCode);
            Controls.Add(ItemsShown_Control_HochWert);
            Controls.Add(ItemsShown_Control_RechtsWert);
            Controls.Add(ItemsShown_Control_HoeheSoll);
            Controls.Add(ItemsShown_Control_HoeheIst);
            Controls.Add(ItemsShown_Control_ReLi);
            Controls.Add(ItemsShown_Control_Auftrag);
            Controls.Add(ItemsShown_Control_Abtrag);
            Name = "Cl_ItemsShown_Config";
            Size = new System.Drawing.Size(819, 613);
            Load += new System.EventHandler(Cl_ItemsShown_config_Load);
            SizeChanged += new System.EventHandler(Cl_ItemsShown_config_SizeChanged);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

        private Cl_ItemsShown_Control ItemsShown_Control_Abtrag;
        private Cl_ItemsShown_Control ItemsShown_Control_Auftrag;
        private Cl_ItemsShown_Control ItemsShown_Control_ReLi;
        private Cl_ItemsShown_Control ItemsShown_Control_HoeheIst;
        private Cl_ItemsShown_Control ItemsShown_Control_HoeheSoll;
        private Cl_ItemsShown_Control ItemsShown_Control_RechtsWert;
        private Cl_ItemsShown_Control ItemsShown_Control_HochWert;
        private Cl_ItemsShown_Control ItemsShown_Control_NrCode;
        private Cl_ItemsShown_Control ItemsShown_Control_FortschrittKarte;
        private Cl_ItemsShown_Control ItemsShown_Control_PunkteGemessen;
        private Cl_ItemsShown_Control ItemsShown_Control_Verdichtungswerte;
        private Cl_ItemsShown_Control ItemsShown_Control_AbsteckPunkte;
        private System.Windows.Forms.Label LBL_LQ;
        private System.Windows.Forms.Label LBL_Plann;
        private System.Windows.Forms.Label LBL_Quer;
        private System.Windows.Forms.Label LBL_Laengs;
        private System.Windows.Forms.Label LBL_Text;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
