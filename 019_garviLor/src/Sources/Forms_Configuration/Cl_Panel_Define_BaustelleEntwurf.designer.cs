using Util;
namespace garviLor.Sources.Forms_Configuration
{
    partial class Cl_Panel_Define_BaustelleEntwurf
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelBaustelleDefine = new System.Windows.Forms.Panel();
            this.PNL_EntwurfDetails = new System.Windows.Forms.Panel();
            this.BUT_abwaehlen_ap = new Util.CustomButton();
            this.BUT_abwaehlen_dgm2 = new Util.CustomButton();
            this.BUT_abwaehlen_dgm1 = new Util.CustomButton();
            this.BUT_abwaehlen_dxf = new Util.CustomButton();
            this.LBL_dgm2 = new System.Windows.Forms.Label();
            this.LBL_dgm1 = new System.Windows.Forms.Label();
            this.TXT_Absteckpunkte = new System.Windows.Forms.TextBox();
            this.LBL_Absteckpunkte = new System.Windows.Forms.Label();
            this.LBL_BaustelleEntwurf = new System.Windows.Forms.Label();
            this.LBL_Dxf = new System.Windows.Forms.Label();
            this.TXT_Dgm2 = new System.Windows.Forms.TextBox();
            this.TXT_Dgm1 = new System.Windows.Forms.TextBox();
            this.TXT_dxf = new System.Windows.Forms.TextBox();
            this.TXT_BaustelleEntwurf_Def = new System.Windows.Forms.TextBox();
            this.TXT_BaustelleDefine = new System.Windows.Forms.TextBox();
            this.LBL_Name = new System.Windows.Forms.Label();
            this.PNL_BaustelleDetails = new System.Windows.Forms.Panel();
            this.BUT_abwaehlen_fp = new Util.CustomButton();
            this.BUT_abwaehlen_loc = new Util.CustomButton();
            this.TXT_FestPKT = new System.Windows.Forms.TextBox();
            this.LBL_Lokalisierung = new System.Windows.Forms.Label();
            this.LBL_Festpunkte = new System.Windows.Forms.Label();
            this.TXT_Lokalisierung = new System.Windows.Forms.TextBox();
            this.panelBaustelleDefine.SuspendLayout();
            this.PNL_EntwurfDetails.SuspendLayout();
            this.PNL_BaustelleDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panelBaustelleDefine
            // 
            this.panelBaustelleDefine.Controls.Add(this.PNL_EntwurfDetails);
            this.panelBaustelleDefine.Controls.Add(this.TXT_BaustelleDefine);
            this.panelBaustelleDefine.Controls.Add(this.LBL_Name);
            this.panelBaustelleDefine.Controls.Add(this.PNL_BaustelleDetails);
            this.panelBaustelleDefine.Location = new System.Drawing.Point(3, 3);
            this.panelBaustelleDefine.Name = "panelBaustelleDefine";
            this.panelBaustelleDefine.Size = new System.Drawing.Size(1206, 638);
            this.panelBaustelleDefine.TabIndex = 17;
            // 
            // PNL_EntwurfDetails
            // 
            this.PNL_EntwurfDetails.Controls.Add(this.BUT_abwaehlen_ap);
            this.PNL_EntwurfDetails.Controls.Add(this.BUT_abwaehlen_dgm2);
            this.PNL_EntwurfDetails.Controls.Add(this.BUT_abwaehlen_dgm1);
            this.PNL_EntwurfDetails.Controls.Add(this.BUT_abwaehlen_dxf);
            this.PNL_EntwurfDetails.Controls.Add(this.LBL_dgm2);
            this.PNL_EntwurfDetails.Controls.Add(this.LBL_dgm1);
            this.PNL_EntwurfDetails.Controls.Add(this.TXT_Absteckpunkte);
            this.PNL_EntwurfDetails.Controls.Add(this.LBL_Absteckpunkte);
            this.PNL_EntwurfDetails.Controls.Add(this.LBL_BaustelleEntwurf);
            this.PNL_EntwurfDetails.Controls.Add(this.LBL_Dxf);
            this.PNL_EntwurfDetails.Controls.Add(this.TXT_Dgm2);
            this.PNL_EntwurfDetails.Controls.Add(this.TXT_Dgm1);
            this.PNL_EntwurfDetails.Controls.Add(this.TXT_dxf);
            this.PNL_EntwurfDetails.Controls.Add(this.TXT_BaustelleEntwurf_Def);
            this.PNL_EntwurfDetails.Location = new System.Drawing.Point(85, 217);
            this.PNL_EntwurfDetails.Name = "PNL_EntwurfDetails";
            this.PNL_EntwurfDetails.Size = new System.Drawing.Size(1056, 412);
            this.PNL_EntwurfDetails.TabIndex = 25;
            // 
            // BUT_abwaehlen_ap
            // 
            this.BUT_abwaehlen_ap.BorderColor = System.Drawing.Color.Black;
            this.BUT_abwaehlen_ap.CornerRadius = 16;
            this.BUT_abwaehlen_ap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_abwaehlen_ap.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_abwaehlen_ap.Location = new System.Drawing.Point(885, 345);
            this.BUT_abwaehlen_ap.Name = "BUT_abwaehlen_ap";
            this.BUT_abwaehlen_ap.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight) 
            | ObviZa.Corners.BottomRight)));
            this.BUT_abwaehlen_ap.Size = new System.Drawing.Size(158, 28);
            this.BUT_abwaehlen_ap.TabIndex = 34;
            this.BUT_abwaehlen_ap.Text = "abwählen";
            this.BUT_abwaehlen_ap.Click += new System.EventHandler(this.BUT_abwaehlen_ap_Click);
            // 
            // BUT_abwaehlen_dgm2
            // 
            this.BUT_abwaehlen_dgm2.BorderColor = System.Drawing.Color.Black;
            this.BUT_abwaehlen_dgm2.CornerRadius = 16;
            this.BUT_abwaehlen_dgm2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_abwaehlen_dgm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_abwaehlen_dgm2.Location = new System.Drawing.Point(885, 273);
            this.BUT_abwaehlen_dgm2.Name = "BUT_abwaehlen_dgm2";
            this.BUT_abwaehlen_dgm2.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight) 
            | ObviZa.Corners.BottomRight)));
            this.BUT_abwaehlen_dgm2.Size = new System.Drawing.Size(158, 28);
            this.BUT_abwaehlen_dgm2.TabIndex = 33;
            this.BUT_abwaehlen_dgm2.Text = "abwählen";
            this.BUT_abwaehlen_dgm2.Click += new System.EventHandler(this.BUT_abwaehlen_dgm2_Click);
            // 
            // BUT_abwaehlen_dgm1
            // 
            this.BUT_abwaehlen_dgm1.BorderColor = System.Drawing.Color.Black;
            this.BUT_abwaehlen_dgm1.CornerRadius = 16;
            this.BUT_abwaehlen_dgm1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_abwaehlen_dgm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_abwaehlen_dgm1.Location = new System.Drawing.Point(885, 197);
            this.BUT_abwaehlen_dgm1.Name = "BUT_abwaehlen_dgm1";
            this.BUT_abwaehlen_dgm1.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight) 
            | ObviZa.Corners.BottomRight)));
            this.BUT_abwaehlen_dgm1.Size = new System.Drawing.Size(158, 28);
            this.BUT_abwaehlen_dgm1.TabIndex = 32;
            this.BUT_abwaehlen_dgm1.Text = "abwählen";
            this.BUT_abwaehlen_dgm1.Click += new System.EventHandler(this.BUT_abwaehlen_dgm1_Click);
            // 
            // BUT_abwaehlen_dxf
            // 
            this.BUT_abwaehlen_dxf.BorderColor = System.Drawing.Color.Black;
            this.BUT_abwaehlen_dxf.CornerRadius = 16;
            this.BUT_abwaehlen_dxf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_abwaehlen_dxf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_abwaehlen_dxf.Location = new System.Drawing.Point(885, 124);
            this.BUT_abwaehlen_dxf.Name = "BUT_abwaehlen_dxf";
            this.BUT_abwaehlen_dxf.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight) 
            | ObviZa.Corners.BottomRight)));
            this.BUT_abwaehlen_dxf.Size = new System.Drawing.Size(158, 28);
            this.BUT_abwaehlen_dxf.TabIndex = 31;
            this.BUT_abwaehlen_dxf.Text = "abwählen";
            this.BUT_abwaehlen_dxf.Click += new System.EventHandler(this.BUT_abwaehlen_dxf_Click);
            // 
            // LBL_dgm2
            // 
            this.LBL_dgm2.AutoSize = true;
            this.LBL_dgm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_dgm2.Location = new System.Drawing.Point(36, 279);
            this.LBL_dgm2.Name = "LBL_dgm2";
            this.LBL_dgm2.Size = new System.Drawing.Size(53, 20);
            this.LBL_dgm2.TabIndex = 28;
            this.LBL_dgm2.Text = "dgm2";
            // 
            // LBL_dgm1
            // 
            this.LBL_dgm1.AutoSize = true;
            this.LBL_dgm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_dgm1.Location = new System.Drawing.Point(36, 203);
            this.LBL_dgm1.Name = "LBL_dgm1";
            this.LBL_dgm1.Size = new System.Drawing.Size(53, 20);
            this.LBL_dgm1.TabIndex = 27;
            this.LBL_dgm1.Text = "dgm1";
            // 
            // TXT_Absteckpunkte
            // 
            this.TXT_Absteckpunkte.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Absteckpunkte.Location = new System.Drawing.Point(303, 345);
            this.TXT_Absteckpunkte.Name = "TXT_Absteckpunkte";
            this.TXT_Absteckpunkte.Size = new System.Drawing.Size(560, 26);
            this.TXT_Absteckpunkte.TabIndex = 26;
            this.TXT_Absteckpunkte.Click += new System.EventHandler(this.TXT_Absteckpunkte_Click);
            // 
            // LBL_Absteckpunkte
            // 
            this.LBL_Absteckpunkte.AutoSize = true;
            this.LBL_Absteckpunkte.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Absteckpunkte.Location = new System.Drawing.Point(37, 351);
            this.LBL_Absteckpunkte.Name = "LBL_Absteckpunkte";
            this.LBL_Absteckpunkte.Size = new System.Drawing.Size(129, 20);
            this.LBL_Absteckpunkte.TabIndex = 25;
            this.LBL_Absteckpunkte.Text = "Absteckpunkte";
            // 
            // LBL_BaustelleEntwurf
            // 
            this.LBL_BaustelleEntwurf.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_BaustelleEntwurf.Location = new System.Drawing.Point(22, 22);
            this.LBL_BaustelleEntwurf.Name = "LBL_BaustelleEntwurf";
            this.LBL_BaustelleEntwurf.Size = new System.Drawing.Size(122, 42);
            this.LBL_BaustelleEntwurf.TabIndex = 1;
            this.LBL_BaustelleEntwurf.Text = "Gewerk";
            this.LBL_BaustelleEntwurf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LBL_Dxf
            // 
            this.LBL_Dxf.AutoSize = true;
            this.LBL_Dxf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Dxf.Location = new System.Drawing.Point(36, 130);
            this.LBL_Dxf.Name = "LBL_Dxf";
            this.LBL_Dxf.Size = new System.Drawing.Size(33, 20);
            this.LBL_Dxf.TabIndex = 23;
            this.LBL_Dxf.Text = "dxf";
            // 
            // TXT_Dgm2
            // 
            this.TXT_Dgm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Dgm2.Location = new System.Drawing.Point(303, 273);
            this.TXT_Dgm2.Name = "TXT_Dgm2";
            this.TXT_Dgm2.Size = new System.Drawing.Size(560, 26);
            this.TXT_Dgm2.TabIndex = 14;
            this.TXT_Dgm2.Click += new System.EventHandler(this.TXT_Dgm2_Click);
            // 
            // TXT_Dgm1
            // 
            this.TXT_Dgm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Dgm1.Location = new System.Drawing.Point(300, 197);
            this.TXT_Dgm1.Name = "TXT_Dgm1";
            this.TXT_Dgm1.Size = new System.Drawing.Size(563, 26);
            this.TXT_Dgm1.TabIndex = 13;
            this.TXT_Dgm1.Click += new System.EventHandler(this.TXT_Dgm1_Click);
            // 
            // TXT_dxf
            // 
            this.TXT_dxf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_dxf.Location = new System.Drawing.Point(300, 124);
            this.TXT_dxf.Name = "TXT_dxf";
            this.TXT_dxf.Size = new System.Drawing.Size(563, 26);
            this.TXT_dxf.TabIndex = 7;
            this.TXT_dxf.Click += new System.EventHandler(this.TXT_dxf_Click);
            // 
            // TXT_BaustelleEntwurf_Def
            // 
            this.TXT_BaustelleEntwurf_Def.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_BaustelleEntwurf_Def.Location = new System.Drawing.Point(303, 26);
            this.TXT_BaustelleEntwurf_Def.Multiline = true;
            this.TXT_BaustelleEntwurf_Def.Name = "TXT_BaustelleEntwurf_Def";
            this.TXT_BaustelleEntwurf_Def.Size = new System.Drawing.Size(308, 36);
            this.TXT_BaustelleEntwurf_Def.TabIndex = 4;
            this.TXT_BaustelleEntwurf_Def.Click += new System.EventHandler(this.TXT_BaustelleEntwurf_Click);
            this.TXT_BaustelleEntwurf_Def.TextChanged += new System.EventHandler(this.TXT_BaustelleEntwurf_Def_TextChanged);
            // 
            // TXT_BaustelleDefine
            // 
            this.TXT_BaustelleDefine.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_BaustelleDefine.Location = new System.Drawing.Point(378, 22);
            this.TXT_BaustelleDefine.Multiline = true;
            this.TXT_BaustelleDefine.Name = "TXT_BaustelleDefine";
            this.TXT_BaustelleDefine.Size = new System.Drawing.Size(308, 42);
            this.TXT_BaustelleDefine.TabIndex = 3;
            this.TXT_BaustelleDefine.Click += new System.EventHandler(this.TXT_Baustelle_Click);
            // 
            // LBL_Name
            // 
            this.LBL_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Name.Location = new System.Drawing.Point(32, 22);
            this.LBL_Name.Name = "LBL_Name";
            this.LBL_Name.Size = new System.Drawing.Size(130, 42);
            this.LBL_Name.TabIndex = 0;
            this.LBL_Name.Text = "Name";
            this.LBL_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PNL_BaustelleDetails
            // 
            this.PNL_BaustelleDetails.Controls.Add(this.BUT_abwaehlen_fp);
            this.PNL_BaustelleDetails.Controls.Add(this.BUT_abwaehlen_loc);
            this.PNL_BaustelleDetails.Controls.Add(this.TXT_FestPKT);
            this.PNL_BaustelleDetails.Controls.Add(this.LBL_Lokalisierung);
            this.PNL_BaustelleDetails.Controls.Add(this.LBL_Festpunkte);
            this.PNL_BaustelleDetails.Controls.Add(this.TXT_Lokalisierung);
            this.PNL_BaustelleDetails.Location = new System.Drawing.Point(20, 93);
            this.PNL_BaustelleDetails.Name = "PNL_BaustelleDetails";
            this.PNL_BaustelleDetails.Size = new System.Drawing.Size(1121, 118);
            this.PNL_BaustelleDetails.TabIndex = 26;
            // 
            // BUT_abwaehlen_fp
            // 
            this.BUT_abwaehlen_fp.BorderColor = System.Drawing.Color.Black;
            this.BUT_abwaehlen_fp.CornerRadius = 16;
            this.BUT_abwaehlen_fp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_abwaehlen_fp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_abwaehlen_fp.Location = new System.Drawing.Point(950, 67);
            this.BUT_abwaehlen_fp.Name = "BUT_abwaehlen_fp";
            this.BUT_abwaehlen_fp.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight) 
            | ObviZa.Corners.BottomRight)));
            this.BUT_abwaehlen_fp.Size = new System.Drawing.Size(158, 28);
            this.BUT_abwaehlen_fp.TabIndex = 30;
            this.BUT_abwaehlen_fp.Text = "abwählen";
            this.BUT_abwaehlen_fp.Click += new System.EventHandler(this.BUT_abwaehlen_fp_Click);
            // 
            // BUT_abwaehlen_loc
            // 
            this.BUT_abwaehlen_loc.BorderColor = System.Drawing.Color.Black;
            this.BUT_abwaehlen_loc.CornerRadius = 16;
            this.BUT_abwaehlen_loc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_abwaehlen_loc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_abwaehlen_loc.Location = new System.Drawing.Point(950, 19);
            this.BUT_abwaehlen_loc.Name = "BUT_abwaehlen_loc";
            this.BUT_abwaehlen_loc.RoundCorners = ((ObviZa.Corners)((((ObviZa.Corners.BottomLeft | ObviZa.Corners.TopLeft) 
            | ObviZa.Corners.TopRight) 
            | ObviZa.Corners.BottomRight)));
            this.BUT_abwaehlen_loc.Size = new System.Drawing.Size(158, 28);
            this.BUT_abwaehlen_loc.TabIndex = 29;
            this.BUT_abwaehlen_loc.Text = "abwählen";
            this.BUT_abwaehlen_loc.Click += new System.EventHandler(this.BUT_abwaehlen_loc_Click);
            // 
            // TXT_FestPKT
            // 
            this.TXT_FestPKT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_FestPKT.Location = new System.Drawing.Point(358, 67);
            this.TXT_FestPKT.Multiline = true;
            this.TXT_FestPKT.Name = "TXT_FestPKT";
            this.TXT_FestPKT.Size = new System.Drawing.Size(557, 28);
            this.TXT_FestPKT.TabIndex = 28;
            this.TXT_FestPKT.Click += new System.EventHandler(this.TXT_FestPKT_Click);
            // 
            // LBL_Lokalisierung
            // 
            this.LBL_Lokalisierung.AutoSize = true;
            this.LBL_Lokalisierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Lokalisierung.Location = new System.Drawing.Point(90, 22);
            this.LBL_Lokalisierung.Name = "LBL_Lokalisierung";
            this.LBL_Lokalisierung.Size = new System.Drawing.Size(153, 25);
            this.LBL_Lokalisierung.TabIndex = 24;
            this.LBL_Lokalisierung.Text = "Lokalisierung";
            // 
            // LBL_Festpunkte
            // 
            this.LBL_Festpunkte.AutoSize = true;
            this.LBL_Festpunkte.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Festpunkte.Location = new System.Drawing.Point(91, 70);
            this.LBL_Festpunkte.Name = "LBL_Festpunkte";
            this.LBL_Festpunkte.Size = new System.Drawing.Size(129, 25);
            this.LBL_Festpunkte.TabIndex = 27;
            this.LBL_Festpunkte.Text = "Festpunkte";
            // 
            // TXT_Lokalisierung
            // 
            this.TXT_Lokalisierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Lokalisierung.Location = new System.Drawing.Point(358, 19);
            this.TXT_Lokalisierung.Multiline = true;
            this.TXT_Lokalisierung.Name = "TXT_Lokalisierung";
            this.TXT_Lokalisierung.Size = new System.Drawing.Size(557, 28);
            this.TXT_Lokalisierung.TabIndex = 5;
            this.TXT_Lokalisierung.Click += new System.EventHandler(this.TXT_Lokalisierung_Click);
            // 
            // Cl_Panel_Define_BaustelleEntwurf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBaustelleDefine);
            this.Name = "Cl_Panel_Define_BaustelleEntwurf";
            this.Size = new System.Drawing.Size(1253, 651);
            this.panelBaustelleDefine.ResumeLayout(false);
            this.panelBaustelleDefine.PerformLayout();
            this.PNL_EntwurfDetails.ResumeLayout(false);
            this.PNL_EntwurfDetails.PerformLayout();
            this.PNL_BaustelleDetails.ResumeLayout(false);
            this.PNL_BaustelleDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        

        #region grafische Komponenten
        private System.Windows.Forms.TextBox TXT_Dgm2;
        private System.Windows.Forms.TextBox TXT_dxf;
        private System.Windows.Forms.TextBox TXT_Lokalisierung;
        private System.Windows.Forms.TextBox TXT_BaustelleEntwurf_Def;
        private System.Windows.Forms.TextBox TXT_BaustelleDefine;
        private System.Windows.Forms.Label LBL_BaustelleEntwurf;
        
        private System.Windows.Forms.Label LBL_Name;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label LBL_Dxf;
        private System.Windows.Forms.Label LBL_Lokalisierung;

        private System.Windows.Forms.TextBox TXT_Dgm1;
        private System.Windows.Forms.Panel PNL_BaustelleDetails;
        private System.Windows.Forms.TextBox TXT_Absteckpunkte;
        private System.Windows.Forms.Label LBL_Absteckpunkte;
        private System.Windows.Forms.TextBox TXT_FestPKT;
        private System.Windows.Forms.Label LBL_Festpunkte;
        private System.Windows.Forms.Label LBL_dgm2;
        private System.Windows.Forms.Label LBL_dgm1;
        #endregion grafische Komponenten
        private CustomButton BUT_abwaehlen_loc;
        private CustomButton BUT_abwaehlen_ap;
        private CustomButton BUT_abwaehlen_dgm2;
        private CustomButton BUT_abwaehlen_dgm1;
        private CustomButton BUT_abwaehlen_dxf;
        private CustomButton BUT_abwaehlen_fp;
        private System.Windows.Forms.Panel PNL_EntwurfDetails;
        private System.Windows.Forms.Panel panelBaustelleDefine;
    }


}
