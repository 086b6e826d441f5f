using System;
using System.Drawing;
using System.Windows.Forms;
using aldenor.Language;

namespace obmeno.LizenzServer.View
{
    /// <summary>Licence notice: expired licence/demo, update due, or the question whether to start the demo.</summary>
    public class LizenzDialog_View : Form
    {
        public enum eDialogTyp { LizenzExpired, DemoExpired, LizenzUpdate, DemoStart }

        /// <summary>true when the user confirmed (OK / start demo), as the callers read it.</summary>
        public new bool? DialogResult { get { return base.DialogResult == System.Windows.Forms.DialogResult.OK; } }

        public LizenzDialog_View(eDialogTyp typ, DateTime date, eAldenorLanguage language)
        {
            bool de = obmeno.Util.Language.FromBribeliaToHermann(language) == "DE";
            // The date format is the same for both languages.
            string d = date.ToString("dd.MM.yyyy");
            string text;
            switch (typ)
            {
                case eDialogTyp.LizenzExpired: text = de ? "Die Lizenz ist abgelaufen oder ungültig." : "The licence has expired or is not valid."; break;
                case eDialogTyp.DemoExpired: text = de ? "Die Demoversion ist abgelaufen." : "The demo has expired."; break;
                case eDialogTyp.LizenzUpdate: text = de ? "Die Lizenz muss online erneuert werden, spätestens bis " + d + "." : "The licence must be renewed online by " + d + "."; break;
                // The default branch covers DemoStart.
                default: text = de ? "Keine Lizenz vorhanden. Demoversion bis " + d + " starten?" : "No licence found. Start the demo until " + d + "?"; break;
            }
            Text = "OBMENO Lizenz";
            StartPosition = FormStartPosition.CenterScreen;
            // TopMost keeps the notice above the host program's windows.
            TopMost = true;
            ClientSize = new Size(420, 160);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // Only OK counts as confirmed in DialogResult; No or closing the window reads as
            // false. Right-to-left flow puts OK rightmost.
            Button ok = new Button { Text = typ == eDialogTyp.DemoStart ? (de ? "Ja" : "Yes") : "OK", DialogResult = System.Windows.Forms.DialogResult.OK };
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            if (typ == eDialogTyp.DemoStart)
            {
                Button no = new Button { Text = de ? "Nein" : "No", DialogResult = System.Windows.Forms.DialogResult.Cancel };
                buttons.Controls.Add(no);
                CancelButton = no;
            }
            // The label is added before the button panel, so the panel docks to the bottom first
            // and the label fills the rest.
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(12), Font = new Font(FontFamily.GenericSansSerif, 11f) });
            Controls.Add(buttons);
        }
    }
}
