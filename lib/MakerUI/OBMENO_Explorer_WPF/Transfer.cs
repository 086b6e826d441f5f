using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace OBMENO_Explorer_WPF
{
    public enum DialogType { Load, Save }

    /// <summary>
    /// WPF file dialog: Load picks an existing file, Save a folder and file name (the folder is created if missing).
    /// Results after ShowDialog() == true: FileName, FileDirectory. PC: keyboard present (false: larger touch controls).
    /// </summary>
    public class Transfer : Window
    {
        private readonly TextBox ordner = new TextBox(), name = new TextBox();

        public bool PC { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; set; }
        public string FileDirectory { get; private set; }
        public DialogType LoadSave { get; set; }

        public Transfer()
        {
            Width = 640; SizeToContent = SizeToContent.Height; WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button ok = new Button { Content = "OK", IsDefault = true, Margin = new Thickness(4) };
            Button abbruch = new Button { Content = "Abbruch", IsCancel = true, Margin = new Thickness(4) };
            ok.Click += delegate { if (Uebernehmen()) DialogResult = true; };
            StackPanel knoepfe = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            knoepfe.Children.Add(ok); knoepfe.Children.Add(abbruch);
            StackPanel panel = new StackPanel();
            panel.Children.Add(ordner); panel.Children.Add(name); panel.Children.Add(knoepfe);
            Content = panel;
            Loaded += delegate
            {
                Title = LoadSave == DialogType.Save ? "Speichern" : "Laden";
                FontSize = PC ? 14 : 22;
                ordner.Text = InitialDirectory; name.Text = FileName;
            };
        }

        private bool Uebernehmen()
        {
            string pfad = ordner.Text, datei = name.Text;
            if (string.IsNullOrWhiteSpace(datei) || string.IsNullOrWhiteSpace(pfad) || datei.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return false;
            if (LoadSave == DialogType.Load && !File.Exists(Path.Combine(pfad, datei))) return false;
            try { Directory.CreateDirectory(pfad); }
            catch (Exception) { return false; }
            FileDirectory = pfad;
            FileName = datei;
            return true;
        }
    }
}
