/*
 * Provides a modal WinForms message box. The two enums collect every spelling the callers use. One
 * constructor maps a layout to fixed buttons; another takes up to three free button texts. Both
 * call Init, which sets the caption from the title's name, the size, the position and a centred
 * text label. Buttons go into a right-to-left flow panel, so the first one added is the rightmost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBMENOMessageBoxen
{
    /// <summary>Kind of message; decides the caption (all spellings the callers use).</summary>
    public enum MsgTitle
    {
        /// <summary>
        /// The caption does not follow these groups; Init matches substrings of the lowercased
        /// name.
        /// </summary>
        Information, Info, INFO, INFORMATION, OBMENOInformation, Message, MESSAGE, OK_MSGTITLE, ZEILENUMBRUCH, Hinweis,
        Attention, ATTENTION, Achtung, RECORD_ATTENTION, Strong,
        Warning, WARNING, WARNING_MSGTITLE, WARNUNG, MsgTitle_Warning, Exclamation, Exclamation_TopMost, obmeno_Bedienfehler,
        Error, ERROR, ERROR_MSGTITLE, Fehler, FEHLER, M_Error, MsgTitle_Error, RECORD_ERROR, obmeno_Fehlermeldung, MessageBoxTypeRedExclamationMark,
        Frage, QUESTION, MsgQuestion
    }

    /// <summary>Which buttons the box shows (all spellings the callers use).</summary>
    public enum ButLayout
    {
        OK, Ok, ButOk, ButLayout_Ok, ONLYOKAYBUT, OkOnly, OnlyOK, nurOK, obmenoOK, SINGLE_T, STANDARD, Standard, OK_Close,
        Cancel, ButCancel,
        OkCancel, OKCancel, OK_Cancel, ButLayout_OkCancel, ButLayout_OkAbort,
        YesNo, Nein_Ja,
        RetryAbbIgn, WIT_RETRYIGNOREANDCANCELBUTS
    }

    /// <summary>Modal WinForms message box; ShowDialog returns the DialogResult of the pressed button.</summary>
    public class ObmenoMessageBox : Form
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8) };
        /// <summary>
        /// Set only by the language constructor; the free-text constructor leaves it false, so its
        /// default captions are German.
        /// </summary>
        private bool english;

        public ObmenoMessageBox(MsgTitle title, ButLayout layout, string text, Point location, Size size)
            : this(title, layout, text, location, size, null) { }

        public ObmenoMessageBox(MsgTitle title, ButLayout layout, string text, Point location, Size size, string language)
        {
            // Must be set before Init, which reads it for the caption. A null language or one not
            // starting with "en" gives German texts.
            english = language != null && language.StartsWith("en", StringComparison.OrdinalIgnoreCase);
            Init(title, null, text, location, size);
            switch (layout)
            {
                // One button only, returning OK.
                case ButLayout.OK_Close: Add(english ? "Close" : "Schließen", DialogResult.OK); break;
                case ButLayout.Cancel: case ButLayout.ButCancel: Add(english ? "Cancel" : "Abbrechen", DialogResult.Cancel); break;
                case ButLayout.OkCancel: case ButLayout.OKCancel: case ButLayout.OK_Cancel: case ButLayout.ButLayout_OkCancel:
                    Add("OK", DialogResult.OK); Add(english ? "Cancel" : "Abbrechen", DialogResult.Cancel); break;
                case ButLayout.ButLayout_OkAbort: Add("OK", DialogResult.OK); Add(english ? "Abort" : "Abbruch", DialogResult.Cancel); break;
                // Yes returns OK and No returns Cancel, so callers test for OK/Cancel.
                case ButLayout.YesNo: case ButLayout.Nein_Ja: Add(english ? "Yes" : "Ja", DialogResult.OK); Add(english ? "No" : "Nein", DialogResult.Cancel); break;
                case ButLayout.RetryAbbIgn: case ButLayout.WIT_RETRYIGNOREANDCANCELBUTS:
                    Add(english ? "Retry" : "Wiederholen", DialogResult.Retry); Add(english ? "Ignore" : "Ignorieren", DialogResult.Ignore);
                    Add(english ? "Cancel" : "Abbrechen", DialogResult.Cancel); break;
                // Every other layout, such as OK, Standard or SINGLE_T, shows a single OK.
                default: Add("OK", DialogResult.OK); break;
            }
        }

        /// <summary>Box with up to three free button texts (left: Cancel, middle: Ignore, right: OK); an empty text leaves the button out.</summary>
        public ObmenoMessageBox(MsgTitle title, string caption, string text, string leftButton, string middleButton, string rightButton, Point location)
        {
            // Size.Empty makes Init fall back to its default client size.
            Init(title, caption, text, location, Size.Empty);
            Add(rightButton, DialogResult.OK); // buttons flow right to left
            Add(middleButton, DialogResult.Ignore);
            Add(leftButton, DialogResult.Cancel);
        }

        private void Init(MsgTitle title, string caption, string text, Point location, Size size)
        {
            // Checks run in order and the first match wins. Example: "MsgTitle_Warning" becomes
            // "msgtitle_warning", which holds "warn", so the caption is Warnung. A name matching
            // nothing gets "Information". A given caption skips all of this.
            string name = title.ToString().ToLowerInvariant();
            Text = caption ?? (name.Contains("err") || name.Contains("fehler") ? (english ? "Error" : "Fehler")
                : name.Contains("warn") || name.Contains("exclam") || name.Contains("bedien") ? (english ? "Warning" : "Warnung")
                : name.Contains("att") || name.Contains("achtung") || name == "strong" ? (english ? "Attention" : "Achtung")
                : name.Contains("frage") || name.Contains("question") ? (english ? "Question" : "Frage")
                : "Information");
            // Only Exclamation_TopMost stays above other windows.
            TopMost = title == MsgTitle.Exclamation_TopMost;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // No title-bar buttons, so the box is left through its own buttons.
            ControlBox = false;
            // Both sides must be positive; otherwise the box is 480×260.
            if (size.Width > 0 && size.Height > 0) ClientSize = size; else ClientSize = new Size(480, 260);
            // An empty point (0,0) centres the box on screen.
            if (location.IsEmpty) StartPosition = FormStartPosition.CenterScreen;
            else { StartPosition = FormStartPosition.Manual; Location = location; }
            Controls.Add(new Label { Text = text ?? string.Empty, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 14f) });
            Controls.Add(buttons);
        }

        private void Add(string text, DialogResult result)
        {
            // A null or empty text adds no button, so the free-text constructor can show zero to
            // three buttons.
            if (string.IsNullOrEmpty(text)) return;
            var b = new Button { Text = text, DialogResult = result, AutoSize = true, MinimumSize = new Size(110, 48) };
            buttons.Controls.Add(b);
            // The Cancel button also answers the Escape key.
            if (result == DialogResult.Cancel) CancelButton = b;
            // The first non-Cancel button added becomes the Enter default. That is OK in OkCancel,
            // Retry in RetryAbbIgn and the right button in the free-text constructor.
            if (AcceptButton == null && result != DialogResult.Cancel) AcceptButton = b;
        }
    }
}
