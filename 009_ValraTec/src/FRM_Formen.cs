using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ValraTec
{
    /// <summary>
    /// Shape dialog: FRM_Formen() chooses the pit shape and capture mode (Grubenart 0 circle, 1 rectangle, 2 polygon;
    /// AufnahmeArt as Maincontroller.AufnahmeArt lists them) and whether the step guide is shown.
    /// FRM_Formen(true) asks for the value of the chosen mode (radius "R" or width "T") after the points were taken.
    /// </summary>
    internal class FRM_Formen : Form
    {
        private readonly CheckBox CHK_Guide = new CheckBox { Name = "CHK_Guide", Text = "Anleitung", AutoSize = true };
        private readonly TextBox TXT_Eingabe = new TextBox { Name = "TXT_Eingabe", Width = 120, Font = new Font(FontFamily.GenericSansSerif, 14f) };

        public FRM_Formen()
        {
            FlowLayoutPanel panel = Rahmen("Grubenform");
            // circle: 2 points, centre + R, 2 points + R, 3 points; rectangle: 4 points, 3 points + T, 3 points; polygon
            Image[] kreis = { Properties.Resources.Kreis0, Properties.Resources.Kreis1, Properties.Resources.Kreis2, Properties.Resources.Kreis3 };
            Image[] rechteck = { Properties.Resources.Rechteck0, Properties.Resources.Rechteck1, Properties.Resources.Rechteck2 };
            for (int i = 0; i < kreis.Length; i++) panel.Controls.Add(Knopf(0, i + 1, kreis[i]));
            for (int i = 0; i < rechteck.Length; i++) panel.Controls.Add(Knopf(1, i + 1, rechteck[i]));
            panel.Controls.Add(Knopf(2, 1, Properties.Resources.VieleckLeer));
            panel.Controls.Add(CHK_Guide);
            panel.Controls.Add(new Button { Name = "BTN_Cancel", Text = "Abbruch", Size = new Size(110, 80), DialogResult = DialogResult.Cancel });
        }

        public FRM_Formen(bool eingabe)
        {
            FlowLayoutPanel panel = Rahmen(Maincontroller.Daten.AufnahmeBeschriftung);
            ControlBox = false;   // the caller relies on this dialog closing only by OK with a value
            panel.Controls.Add(new Label { Text = Maincontroller.Daten.AufnahmeBeschriftung + " [m]", AutoSize = true, Font = TXT_Eingabe.Font });
            panel.Controls.Add(TXT_Eingabe);
            Button ok = new Button { Name = "BTN_OK", Text = "OK", Size = new Size(110, 50) };
            ok.Click += BTN_OK_Click;
            panel.Controls.Add(ok);
            AcceptButton = ok;
            TXT_Eingabe.Click += delegate { if (!Maincontroller.Daten.IstPC) OBMENOTastatur.TastaturNum.Eingabe(TXT_Eingabe); };
        }

        private FlowLayoutPanel Rahmen(string titel)
        {
            Text = titel;
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, MaximumSize = new Size(500, 0), Padding = new Padding(6) };
            Controls.Add(panel);
            Load += delegate { panel.MinimumSize = panel.GetPreferredSize(panel.MaximumSize); };   // Mono sizes an AutoSize panel to one unwrapped row
            return panel;
        }

        private Button Knopf(int grubenart, int aufnahmeArt, Image bild)
        {
            Button b = new Button { Name = "BTN_" + grubenart + "_" + aufnahmeArt, Size = new Size(110, 80), Image = bild, Text = bild == null || bild.Width < 8 ? grubenart + "/" + aufnahmeArt : "" };
            b.Click += delegate
            {
                Maincontroller.Daten.Grubenart = grubenart; // before AufnahmeArt, which derives the capture settings from it
                Maincontroller.Daten.AufnahmeArt = aufnahmeArt;
                Maincontroller.Daten.Guide = CHK_Guide.Checked;
                DialogResult = DialogResult.OK;
            };
            return b;
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            double wert;
            if (!double.TryParse(TXT_Eingabe.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out wert) || wert <= 0)
            {
                TXT_Eingabe.Text = "";
                return;
            }
            Maincontroller.Daten.EingabeWert = wert;
            Maincontroller.Daten.gespeicherteBaugrube.EingabeWert = wert;
            DialogResult = DialogResult.OK;
        }
    }
}
