using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace OBMENOTastatur
{
    /// <summary>On-screen keyboard: edits a copy of the target TextBox's text and writes it back on OK.</summary>
    public class Tastatur : Form
    {
        private readonly TextBox m_Target;
        private readonly TextBox TXT_Anzeige = new TextBox { Dock = DockStyle.Top, Font = new Font(FontFamily.GenericSansSerif, 20f) };
        private readonly FlowLayoutPanel m_Keys = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private bool m_Shift;

        protected Tastatur(TextBox target, string keys, bool password, int rowLength)
        {
            // A throwaway box when target is null, so OK always has somewhere to write.
            m_Target = target ?? new TextBox();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            // The key rows are ceil(keys / rowLength), plus (4 + rowLength) / rowLength rows for
            // ←, C, OK and Esc, at 62 px each, plus 50 px for the display. The numeric pad with 12
            // keys gives 4 + 2 rows: 6 × 62 + 50 = 422 high and 3 × 62 + 8 = 194 wide.
            ClientSize = new Size(rowLength * 62 + 8, ((keys.Length + rowLength - 1) / rowLength + (4 + rowLength) / rowLength) * 62 + 50);
            TXT_Anzeige.Text = m_Target.Text;
            TXT_Anzeige.UseSystemPasswordChar = password;
            // The foreach variable is fresh on each pass, so every key types its own character.
            foreach (char c in keys) AddKey(c.ToString(), delegate { Type(c.ToString()); });
            AddKey("←", delegate { Back(); });
            AddKey("C", delegate { TXT_Anzeige.Text = ""; });
            // Shift is offered only when the set has lowercase letters.
            if (keys.IndexOf('a') >= 0) AddKey("⇧", delegate { m_Shift = !m_Shift; });
            // Only OK copies the text back, so Esc leaves the target unchanged. Setting
            // DialogResult closes the modal form.
            AcceptButton = AddKey("OK", delegate { m_Target.Text = TXT_Anzeige.Text; DialogResult = DialogResult.OK; });
            CancelButton = AddKey("Esc", delegate { DialogResult = DialogResult.Cancel; });
            // The Fill panel is added before the Top box, so docking gives the box the top strip
            // and the keys the rest.
            Controls.Add(m_Keys);
            Controls.Add(TXT_Anzeige);
            // With the whole copy selected, the first key typed replaces it.
            Shown += delegate { TXT_Anzeige.Focus(); TXT_Anzeige.SelectAll(); };
        }

        private Button AddKey(string text, EventHandler click)
        {
            Button b = new Button { Text = text, Size = new Size(56, 56), Font = new Font(FontFamily.GenericSansSerif, 14f) };
            b.Click += click;
            m_Keys.Controls.Add(b);
            return b;
        }

        /// <summary>Puts the key's text in place of the selection (the whole text right after opening).</summary>
        private void Type(string key)
        {
            // Shift applies to one key only and then resets. ToUpper uses the current culture, so
            // ü becomes Ü.
            if (m_Shift) { key = key.ToUpper(); m_Shift = false; }
            int pos = TXT_Anzeige.SelectionStart;
            TXT_Anzeige.Text = TXT_Anzeige.Text.Remove(pos, TXT_Anzeige.SelectionLength).Insert(pos, key);
            TXT_Anzeige.SelectionStart = pos + key.Length;
        }

        private void Back()
        {
            int pos = TXT_Anzeige.SelectionStart, len = TXT_Anzeige.SelectionLength;
            // With no selection, the character before the caret is deleted. At position 0 nothing
            // is removed.
            if (len == 0 && pos > 0) { pos--; len = 1; }
            TXT_Anzeige.Text = TXT_Anzeige.Text.Remove(pos, len);
            TXT_Anzeige.SelectionStart = pos;
        }

        protected static string Letters(string lang)
        {
            // A language starting with "de" gets QWERTZ with umlauts and ß. All others get QWERTY.
            return lang != null && lang.StartsWith("de", StringComparison.OrdinalIgnoreCase)
                ? "1234567890qwertzuiopüasdfghjklöäyxcvbnmß-._ " : "1234567890qwertyuiopasdfghjkl-zxcvbnm._ ";
        }

        protected static DialogResult Run(Tastatur t)
        {
            // TopMost keeps the pad above the calling window. The form is disposed once the dialog
            // closes.
            using (t) { t.TopMost = true; return t.ShowDialog(); }
        }
    }

    /// <summary>Numeric keypad; the decimal key follows the given culture (else the current one).</summary>
    public class TastaturNum : Tastatur
    {
        public TastaturNum(TextBox target) : this(target, true) { }
        public TastaturNum(TextBox target, bool minus) : this(target, minus, false, false, null) { }
        private TastaturNum(TextBox target, bool minus, bool ganzzahl, bool password, string lang)
            : base(target, "789456123" + (minus ? "-" : "") + "0" + (ganzzahl ? "" : (lang == null ? CultureInfo.CurrentCulture : new CultureInfo(lang)).NumberFormat.NumberDecimalSeparator), password, 3) { }

        public static DialogResult Eingabe(TextBox target) { return Run(new TastaturNum(target)); }
        public static DialogResult Eingabe(TextBox target, bool minus, bool ganzzahl, bool password, string lang) { return Run(new TastaturNum(target, minus, ganzzahl, password, lang)); }
    }

    /// <summary>Letter keyboard (QWERTZ for German, else QWERTY) with digits.</summary>
    public class TastaturAlpha : Tastatur
    {
        public TastaturAlpha(TextBox target) : this(target, null) { }
        public TastaturAlpha(TextBox target, string lang) : this(target, false, lang) { }
        /// <summary>
        /// 11 keys per row.
        /// </summary>
        private TastaturAlpha(TextBox target, bool password, string lang) : base(target, Letters(lang), password, 11) { }

        public static DialogResult Eingabe(TextBox target) { return Run(new TastaturAlpha(target)); }
        public static DialogResult Eingabe(TextBox target, string lang) { return Run(new TastaturAlpha(target, lang)); }
        public static DialogResult Eingabe(TextBox target, bool password, string lang) { return Run(new TastaturAlpha(target, password, lang)); }
    }

    /// <summary>Full keyboard: letters, digits and punctuation.</summary>
    public class TastaturKomplett : Tastatur
    {
        private TastaturKomplett(TextBox target, string lang) : base(target, Letters(lang) + ",;:!?+*/=()@&#%", false, 11) { }

        public static DialogResult Eingabe(TextBox target, string lang) { return Run(new TastaturKomplett(target, lang)); }
    }
}
