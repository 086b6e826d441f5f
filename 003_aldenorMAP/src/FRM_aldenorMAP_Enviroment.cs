/*
 * Dialog for editing the user ini folder. The constructor fills the text box from the
 * CL_aldenorMAP_App held by the passed map object. The OK handler writes the text back and calls
 * SetRegistry_IniPath, but only when that folder exists.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace aldenor.MAP
{
    /// <summary>Umgebung: Ordner der User-Ini-Dateien (Registry UserPath) einstellen.</summary>
    public class FRM_aldenorMAP_Enviroment : Form
    {
        private readonly CL_aldenorMAP_App m_clMapApp;
        private readonly TextBox TB_UserIniPath = new TextBox { Left = 12, Top = 12, Width = 360 };

        public FRM_aldenorMAP_Enviroment(CL_aldenorMAP clMap)
        {
            m_clMapApp = clMap.Application;
            Text = "aldenorMAP";
            ClientSize = new System.Drawing.Size(384, 76);
            TB_UserIniPath.Text = m_clMapApp.UserIniPath;
            Button BUT_OK = new Button { Text = "OK", Left = 216, Top = 44, DialogResult = DialogResult.OK };
            Button BUT_Cancel = new Button { Text = "Abbrechen", Left = 297, Top = 44, DialogResult = DialogResult.Cancel };
            BUT_OK.Click += BUT_OK_Click;
            Controls.AddRange(new Control[] { TB_UserIniPath, BUT_OK, BUT_Cancel });
            AcceptButton = BUT_OK;
            CancelButton = BUT_Cancel;
        }

        private void BUT_OK_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(TB_UserIniPath.Text))
            {
                // The button's DialogResult.OK is set on the form before Click runs, so resetting
                // it to None keeps the dialog open. Without this, a folder that does not exist
                // would close the form with OK and nothing stored.
                DialogResult = DialogResult.None;
                return;
            }
            // The new path is stored on the app object before SetRegistry_IniPath is called, and
            // only after the existence check passed.
            m_clMapApp.UserIniPath = TB_UserIniPath.Text;
            m_clMapApp.SetRegistry_IniPath();
        }
    }
}
