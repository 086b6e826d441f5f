using System;
using System.Linq;
using System.Reflection;

namespace OBMENO_LanguageManager
{
    public enum Language { DE, EN, FR, PL, CZ, English = EN }

    public interface IObmenoRepresentation
    {
        string Text { get; }
    }

    /// <summary>Text given by a translation id, optionally filled with parameters. No translation table ships, so the id itself stands as text.</summary>
    public class ObmenoRepresentationText : IObmenoRepresentation
    {
        private readonly string text;

        public ObmenoRepresentationText(int translationsId) { text = "#" + translationsId; }

        public ObmenoRepresentationText(ObmenoRepresentationText format, params object[] parameters)
        {
            text = parameters == null || parameters.Length == 0 ? format.Text
                : format.Text.Contains("{0") ? string.Format(format.Text, parameters)
                : format.Text + " " + string.Join(" ", parameters.Select(p => Convert.ToString(p)));
        }

        public string Text { get { return text; } }

        public override string ToString() { return text; }
    }

    public static class ObmenoLanguageManager
    {
        public static Language CurrentLanguage { get; set; }

        /// <summary>Puts the text into a control's Text property (TextBlock, TextBox, WinForms) or else its Content (Label, Button).</summary>
        public static void SetText(object control, IObmenoRepresentation representation)
        {
            if (control == null) return;
            PropertyInfo p = control.GetType().GetProperty("Text", typeof(string)) ?? control.GetType().GetProperty("Content");
            if (p != null) p.SetValue(control, representation == null ? string.Empty : representation.Text, null);
        }
    }
}
