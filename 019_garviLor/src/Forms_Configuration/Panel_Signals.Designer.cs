#pragma warning disable CS1591
#pragma warning disable CS0108

namespace garviLor.Forms_Configuration
{
    partial class Panel_Signals
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Ressourcen nach Verwendung bereinigen.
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
            this.alarmControl_Solution = new global::jaltaVan.AlarmControl();
            this.alarmControl_Accuracy = new global::jaltaVan.AlarmControl();
            this.alarmControl_CorrectionDataAge = new global::jaltaVan.AlarmControl();
            this.alarmControl_Base = new global::jaltaVan.AlarmControl();
            this.alarmControl_PDOP = new global::jaltaVan.AlarmControl();
            this.alarmControl_Satellites = new global::jaltaVan.AlarmControl();
            this.alarmControl_Heading = new global::jaltaVan.AlarmControl();
            this.alarmControl_OWquer = new global::jaltaVan.AlarmControl();
            this.alarmControl_OWlaengs = new global::jaltaVan.AlarmControl();
            this.alarmControl_Loeffelschwinge = new global::jaltaVan.AlarmControl();
            this.alarmControl_Verstellausleger = new global::jaltaVan.AlarmControl();
            this.alarmControl_Stielverlaengerung = new global::jaltaVan.AlarmControl();
            this.alarmControl_Schwenkausleger = new global::jaltaVan.AlarmControl();
            this.alarmControl_Ausleger = new global::jaltaVan.AlarmControl();
            this.alarmControl_Schwenkloeffel = new global::jaltaVan.AlarmControl();
            this.alarmControl_Stiel = new global::jaltaVan.AlarmControl();
            this.SuspendLayout();
            // 
            // alarmControl_Solution
            // 
            this.alarmControl_Solution.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmControl_Solution.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Solution.Location = new global::System.Drawing.Point(0, 0);
            this.alarmControl_Solution.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Solution.Name = "alarmControl_Solution";
            this.alarmControl_Solution.Size = new global::System.Drawing.Size(686, 35);
            this.alarmControl_Solution.TabIndex = 8;
            // 
            // alarmControl_Accuracy
            // 
            this.alarmControl_Accuracy.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Accuracy.Location = new global::System.Drawing.Point(0, 240);
            this.alarmControl_Accuracy.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Accuracy.Name = "alarmControl_Accuracy";
            this.alarmControl_Accuracy.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Accuracy.TabIndex = 9;
            // 
            // alarmControl_CorrectionDataAge
            // 
            this.alarmControl_CorrectionDataAge.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_CorrectionDataAge.Location = new global::System.Drawing.Point(0, 40);
            this.alarmControl_CorrectionDataAge.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_CorrectionDataAge.Name = "alarmControl_CorrectionDataAge";
            this.alarmControl_CorrectionDataAge.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_CorrectionDataAge.TabIndex = 27;

            // 
            // alarmControl_Base
            // 
            this.alarmControl_Base.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Base.Location = new global::System.Drawing.Point(0, 80);
            this.alarmControl_Base.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Base.Name = "alarmControl_Base";
            this.alarmControl_Base.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Base.TabIndex = 26;
            // 
            // alarmControl_PDOP
            // 
            this.alarmControl_PDOP.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_PDOP.Location = new global::System.Drawing.Point(0, 120);
            this.alarmControl_PDOP.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_PDOP.Name = "alarmControl_PDOP";
            this.alarmControl_PDOP.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_PDOP.TabIndex = 25;
            // 
            // alarmControl_Satellites
            // 
            this.alarmControl_Satellites.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Satellites.Location = new global::System.Drawing.Point(0, 160);
            this.alarmControl_Satellites.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Satellites.Name = "alarmControl_Satellites";
            this.alarmControl_Satellites.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Satellites.TabIndex = 24;
            // 
            // alarmControl_Heading
            // 
            this.alarmControl_Heading.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Heading.Location = new global::System.Drawing.Point(0, 200);
            this.alarmControl_Heading.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Heading.Name = "alarmControl_Heading";
            this.alarmControl_Heading.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Heading.TabIndex = 23;
            // 
            // alarmControl_OWquer
            // 
            this.alarmControl_OWquer.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_OWquer.Location = new global::System.Drawing.Point(0, 280);
            this.alarmControl_OWquer.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_OWquer.Name = "alarmControl_OWquer";
            this.alarmControl_OWquer.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_OWquer.TabIndex = 22;
            // 
            // alarmControl_OWlaengs
            // 
            this.alarmControl_OWlaengs.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_OWlaengs.Location = new global::System.Drawing.Point(0, 320);
            this.alarmControl_OWlaengs.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_OWlaengs.Name = "alarmControl_OWlaengs";
            this.alarmControl_OWlaengs.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_OWlaengs.TabIndex = 21;
            // 
            // alarmControl_Loeffelschwinge
            // 
            this.alarmControl_Loeffelschwinge.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Loeffelschwinge.Location = new global::System.Drawing.Point(0, 520);
            this.alarmControl_Loeffelschwinge.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Loeffelschwinge.Name = "alarmControl_Loeffelschwinge";
            this.alarmControl_Loeffelschwinge.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Loeffelschwinge.TabIndex = 20;
            // 
            // alarmControl_Verstellausleger
            // 
            this.alarmControl_Verstellausleger.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Verstellausleger.Location = new global::System.Drawing.Point(0, 400);
            this.alarmControl_Verstellausleger.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Verstellausleger.Name = "alarmControl_Verstellausleger";
            this.alarmControl_Verstellausleger.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Verstellausleger.TabIndex = 17;
            // 
            // alarmControl_Stielverlaengerung
            // 
            this.alarmControl_Stielverlaengerung.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Stielverlaengerung.Location = new global::System.Drawing.Point(0, 480);
            this.alarmControl_Stielverlaengerung.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Stielverlaengerung.Name = "alarmControl_Stielverlaengerung";
            this.alarmControl_Stielverlaengerung.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Stielverlaengerung.TabIndex = 16;
            // 
            // alarmControl_Schwenkausleger
            // 
            this.alarmControl_Schwenkausleger.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Schwenkausleger.Location = new global::System.Drawing.Point(0, 600);
            this.alarmControl_Schwenkausleger.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Schwenkausleger.Name = "alarmControl_Schwenkausleger";
            this.alarmControl_Schwenkausleger.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Schwenkausleger.TabIndex = 14;
            // 
            // alarmControl_Ausleger
            // 
            this.alarmControl_Ausleger.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Ausleger.Location = new global::System.Drawing.Point(0, 360);
            this.alarmControl_Ausleger.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Ausleger.Name = "alarmControl_Ausleger";
            this.alarmControl_Ausleger.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Ausleger.TabIndex = 13;
            // 
            // alarmControl_Schwenkloeffel
            // 
            this.alarmControl_Schwenkloeffel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Schwenkloeffel.Location = new global::System.Drawing.Point(0, 560);
            this.alarmControl_Schwenkloeffel.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Schwenkloeffel.Name = "alarmControl_Schwenkloeffel";
            this.alarmControl_Schwenkloeffel.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Schwenkloeffel.TabIndex = 11;
            // 
            // alarmControl_Stiel
            // 
            this.alarmControl_Stiel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            this.alarmControl_Stiel.Location = new global::System.Drawing.Point(0, 440);
            this.alarmControl_Stiel.Margin = new global::System.Windows.Forms.Padding(12, 11, 12, 11);
            this.alarmControl_Stiel.Name = "alarmControl_Stiel";
            this.alarmControl_Stiel.Size = new global::System.Drawing.Size(680, 35);
            this.alarmControl_Stiel.TabIndex = 10;
            // 
            // Panel_Signals
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.alarmControl_CorrectionDataAge);
            this.Controls.Add(this.alarmControl_Base);
            this.Controls.Add(this.alarmControl_PDOP);
            this.Controls.Add(this.alarmControl_Satellites);
            this.Controls.Add(this.alarmControl_Heading);
            this.Controls.Add(this.alarmControl_OWquer);
            this.Controls.Add(this.alarmControl_OWlaengs);
            this.Controls.Add(this.alarmControl_Loeffelschwinge);
            this.Controls.Add(this.alarmControl_Verstellausleger);
            this.Controls.Add(this.alarmControl_Stielverlaengerung);
            this.Controls.Add(this.alarmControl_Schwenkausleger);
            this.Controls.Add(this.alarmControl_Ausleger);
            this.Controls.Add(this.alarmControl_Schwenkloeffel);
            this.Controls.Add(this.alarmControl_Stiel);
            this.Controls.Add(this.alarmControl_Accuracy);
            this.Controls.Add(this.alarmControl_Solution);
            this.Name = "Panel_Signals";
            this.Size = new global::System.Drawing.Size(686, 641);
            this.ResumeLayout(false);

        }

        #endregion

        private jaltaVan.AlarmControl alarmControl_Solution;
        private jaltaVan.AlarmControl alarmControl_Accuracy;
        private jaltaVan.AlarmControl alarmControl_Stiel;
        private jaltaVan.AlarmControl alarmControl_Schwenkloeffel;
        private jaltaVan.AlarmControl alarmControl_Ausleger;
        private jaltaVan.AlarmControl alarmControl_Schwenkausleger;
        private jaltaVan.AlarmControl alarmControl_Stielverlaengerung;
        private jaltaVan.AlarmControl alarmControl_Verstellausleger;
        private jaltaVan.AlarmControl alarmControl_Loeffelschwinge;
        private jaltaVan.AlarmControl alarmControl_OWlaengs;
        private jaltaVan.AlarmControl alarmControl_OWquer;
        private jaltaVan.AlarmControl alarmControl_Heading;
        private jaltaVan.AlarmControl alarmControl_Satellites;
        private jaltaVan.AlarmControl alarmControl_PDOP;
        private jaltaVan.AlarmControl alarmControl_Base;
        private jaltaVan.AlarmControl alarmControl_CorrectionDataAge;
    }
}
