/*
 * Builds a help window that looks beside the program for the volume help PDF in the current
 * language, falls back to the generic file, and shows it in an embedded WebBrowser. If neither
 * file exists, it shows a translated message instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CalteLix
{
    /// <summary>Shows the help PDF of the volume assistant (Hilfe_Volumen_&lt;language code&gt;.pdf beside the program, else Hilfe_Volumen.pdf).</summary>
    internal class FRM_Hilfe_PDF : Form
    {
        public FRM_Hilfe_PDF(OBMENO_Sprache.FRM_Sprache uebersetzung)
        {
            Text = uebersetzung.UebersetzeText("TXT_Hilfe", "Hilfe");
            ClientSize = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            string ordner = AppDomain.CurrentDomain.BaseDirectory;
            string datei = Path.Combine(ordner, "Hilfe_Volumen_" + uebersetzung.Code + ".pdf");
            // If neither file exists, datei still holds the generic path, so the message names
            // that file.
            if (!File.Exists(datei)) datei = Path.Combine(ordner, "Hilfe_Volumen.pdf");
            if (File.Exists(datei))
            {
                WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };
                Controls.Add(browser);
                browser.Navigate(datei);
            }
            else Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = uebersetzung.UebersetzeText("TXT_Hilfe_fehlt", "Hilfe-Datei nicht gefunden:") + "\r\n" + datei });
        }
    }
}
