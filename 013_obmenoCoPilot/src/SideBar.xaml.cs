/*
 * Main co-pilot panel. It shows either the slope page or the line page in frm_Anzeige; each page
 * is created on first use and reused, so its inputs survive page switches. Every user action,
 * including those from the child pages through the internal Event method, leaves as Event_Aktion
 * with an eAktion value. The upper and lower limit values are entered here and exposed through
 * Upper_Value and Lower_Value. The host sends feedback back in through State_Upper, State_Lower
 * and HaveDone. The constructor loads the language settings before translating and before opening
 * the slope page, because both steps read those settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;

using OBMENOTastatur;
using aldenor.Language;
using obmeno.WPF.OBMENO_Button;


namespace obmeno.CoPilot
{
  public partial class SideBar : UserControl
  {
    #region Variablen
    /// <summary>
    /// Set in the constructor and used both for all Translate lookups and as the language handed to
    /// new pages.
    /// </summary>
    private aldenor.Language.CL_aldenorLanguageSettings m_clgtcLanguageSettings;
    private Ebene m_clEbene;
    private Linie m_clLinie;
    internal CultureInfo cultInfo = CultureInfo.InvariantCulture;
    internal NumberStyles NumForm = System.Globalization.NumberStyles.Any;
    /// <summary>
    /// Records the page shown last and is exposed as Menu_State; set by both navigation methods.
    /// </summary>
    private eMenu m_eMenu = eMenu.Slant;

    /// <summary>
    /// Limit values; they change only through txt_Begrenzung_Click and stay 0 until then.
    /// </summary>
    private double m_dUpper = 0;
    private double m_dLower = 0;
    #endregion

    #region public Event Handler
    /// <summary>
    /// Raised synchronously by Event with this SideBar as sender.
    /// </summary>
    public event EventHandler<Aktion> Event_Aktion;
    #endregion

    #region constructor
    public SideBar(eAldenorLanguage eLanguage)
    {
      InitializeComponent();
      Style();
      m_clgtcLanguageSettings = obmeno.Util.Translation.Instance.Init("CoPilot", obmeno.CoPilot.Properties.Resources.garviLor_Resources_CoPilot, eLanguage);
      TranslateOnStart();
      Navigate_Ebene();
    }
    #endregion

    #region Events
    /// <summary>
    /// The upper and lower toggle buttons share this handler and are told apart by their Tag,
    /// compared in lower case. A Tag that matches neither does nothing. SetButtonState returns the
    /// new state. While a limit is on, its value button is disabled so the value cannot change
    /// under an active limit.
    /// </summary>
    private void btn_Begrenzung_Click(object sender, RoutedEventArgs e)
    {
      Button btn = (Button)sender;
      switch (btn.Tag.ToString().ToLower())
      {
        case "oben":
          if (SetButtonState(btn))
          {
            txt_ObereBegrenzung.IsEnabled = false;
            Event(eAktion.UpperLimit_ON);
          }
          else
          {
            Event(eAktion.UpperLimit_OFF);
            txt_ObereBegrenzung.IsEnabled = true;
          }
          break;
        case "unten":
          if (SetButtonState(btn))
          {
            Event(eAktion.LowerLimit_ON);
            txt_UntereBegrenzung.IsEnabled = false;
          }
          else
          {
            Event(eAktion.LowerLimit_OFF);
            txt_UntereBegrenzung.IsEnabled = true;
          }
          break;
      }
    }

    /// <summary>
    /// The out argument writes straight into m_dUpper or m_dLower before the event is raised, so a
    /// subscriber can already read the new value through Upper_Value or Lower_Value. Values keep
    /// two decimals.
    /// </summary>
    private void txt_Begrenzung_Click(object sender, RoutedEventArgs e)
    {
      Button btn = (Button)sender;
      switch (btn.Tag.ToString().ToLower())
      {
        case "oben":
          btn.Content = EingabeNumAbsolut(btn, 2, out m_dUpper);
          Event(eAktion.UpperLimit_Change);
          break;
        case "unten":
          btn.Content = EingabeNumAbsolut(btn, 2, out m_dLower);
          Event(eAktion.LowerLimit_Change);
          break;
      }
    }
    #endregion

    #region ButtonStates
    /// <summary>
    /// Toggles the selection and returns the state after the toggle. The caption shows that state,
    /// using the BTN_Ein and BTN_Aus keys with German fallbacks.
    /// </summary>
    private bool SetButtonState(Button _Button)
    {
      if (GetButtonState(_Button))
      {
        obmenoButtonExtension.SetIsSelected(_Button, false);
        _Button.Content =  Translate("BTN_Aus", "Aus");
        return false;
      }
      else
      {
        obmenoButtonExtension.SetIsSelected(_Button, true);
        _Button.Content =  Translate("BTN_Ein", "Ein");
        return true;
      }
    }

    private bool GetButtonState(Button _Button)
    {
      if (obmenoButtonExtension.GetIsSelected(_Button))
      {
        return true;
      }
      return false;
    }
    #endregion

    #region Set States
    /// <summary>
    /// None hides the image. For the other states the image source is created again on each call.
    /// </summary>
    private void SetStatus(Image Img, eStatus Status)
    {
      switch (Status)
      {
        case eStatus.None:
          Img.Visibility = Visibility.Hidden;
          break;
        case eStatus.running:
          Img.Visibility = Visibility.Visible;
          Img.Source = new System.Windows.Media.ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-CoPilot;component/Images/green_round_button.png") as ImageSource;
          break;
        case eStatus.fault:
          Img.Visibility = Visibility.Visible;
          Img.Source = new System.Windows.Media.ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-CoPilot;component/Images/red_round_button.png") as ImageSource;
          break;
      }
    }
    #endregion

    #region Menüwechsel
    private void btn_Ebene_Click(object sender, RoutedEventArgs e)
    {
      Navigate_Ebene();
    }

    private void btn_Linie_Click(object sender, RoutedEventArgs e)
    {
      Navigate_Line();
    }

    /// <summary>
    /// The page is created only once, so its slope and direction are kept when the user switches
    /// pages and comes back.
    /// </summary>
    private void Navigate_Ebene()
    {
      if (m_clEbene == null) m_clEbene = new Ebene(this, m_clgtcLanguageSettings.AktLanguage);
      btn_Ebene.SetIsSelected(true);
      btn_Linie.SetIsSelected(false);
      m_eMenu = eMenu.Slant;
      frm_Anzeige.Navigate(m_clEbene);
    }

    private void Navigate_Line()
    {
      if (m_clLinie == null) m_clLinie = new Linie(this, m_clgtcLanguageSettings.AktLanguage);
      btn_Ebene.SetIsSelected(false);
      btn_Linie.SetIsSelected(true);
      m_eMenu = eMenu.Line;
      frm_Anzeige.Navigate(m_clLinie);
    }
    #endregion


    #region Eingabefelder
    /// <summary>
    /// Wert first takes the button's current text, so blank input keeps the old value. Non-blank
    /// input is parsed with the invariant culture, and a failed parse gives 0. The result is
    /// formatted with ReturnDezimal decimals (supported range 0 to 5) and Wert is parsed again from
    /// that text, so the caller's number matches the display exactly. Example: input "7" with 3
    /// decimals returns "7.000" and Wert is 7. For a ReturnDezimal outside 0 to 5, the old text is
    /// returned.
    /// </summary>
    internal string EingabeNumAbsolut(Button btn, int ReturnDezimal, out double Wert)
    {
      string _sAnzeige = btn.Content.ToString();
      double.TryParse(_sAnzeige, NumForm, cultInfo, out Wert);

      System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
      txt.Text = _sAnzeige;
      TastaturNum.Eingabe(txt, true, false, false, "de-DE");

      if (!string.IsNullOrWhiteSpace(txt.Text))
      {
        double.TryParse(txt.Text, NumForm, cultInfo, out Wert);
      }           
      switch (ReturnDezimal)
      {
        case 0:
          _sAnzeige = string.Format(cultInfo, "{0:F0}", Wert);
          break;
        case 1:
          _sAnzeige = string.Format(cultInfo, "{0:F1}", Wert);
          break;
        case 2:
          _sAnzeige = string.Format(cultInfo, "{0:F2}", Wert);
          break;
        case 3:
          _sAnzeige = string.Format(cultInfo, "{0:F3}", Wert);
          break;
        case 4:
          _sAnzeige = string.Format(cultInfo, "{0:F4}", Wert);
          break;
        case 5:
          _sAnzeige = string.Format(cultInfo, "{0:F5}", Wert);
          break;
      }
      double.TryParse(_sAnzeige, NumForm, cultInfo, out Wert);
      return _sAnzeige;
    }

    /// <summary>
    /// Cancelling the dialog returns cs unchanged. OK with blank text formats 0, for example "0.00"
    /// for two decimals. For a ReturnDezimal outside 0 to 5, the input text is returned
    /// unformatted.
    /// </summary>
    internal string EingabeNum(string cs, int ReturnDezimal)
    {
      System.Windows.Forms.TextBox EingabeBox = new System.Windows.Forms.TextBox();
      EingabeBox.Text = cs;
      double Wert = 0;

      using (TastaturNum Tastatur = new TastaturNum(EingabeBox, true))
      {
        Tastatur.ShowDialog();

        if (Tastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          if (!string.IsNullOrWhiteSpace(EingabeBox.Text)) double.TryParse(EingabeBox.Text, NumForm, cultInfo, out Wert);
        }
        else
        {
          return cs;
        }
      }

      switch (ReturnDezimal)
      {
        case 0:
          cs = string.Format(cultInfo, "{0:F0}", Wert);
          break;
        case 1:
          cs = string.Format(cultInfo, "{0:F1}", Wert);
          break;
        case 2:
          cs = string.Format(cultInfo, "{0:F2}", Wert);
          break;
        case 3:
          cs = string.Format(cultInfo, "{0:F3}", Wert);
          break;
        case 4:
          cs = string.Format(cultInfo, "{0:F4}", Wert);
          break;
        case 5:
          cs = string.Format(cultInfo, "{0:F5}", Wert);
          break;
      }
      return cs;
    }

    /// <summary>
    /// Returns the edited text only when the dialog ends with OK and the text is not blank;
    /// otherwise it returns the original text.
    /// </summary>
    internal string EingabeAlpha(string cs)
    {
      System.Windows.Forms.TextBox EingabeBox = new System.Windows.Forms.TextBox();
      EingabeBox.Text = cs;
      string language = obmeno.Util.Language.FromBribeliaToHermann(m_clgtcLanguageSettings.AktLanguage);

      using (TastaturAlpha Tastatur = new TastaturAlpha(EingabeBox, obmeno.Util.Language.FromBribeliaToHermann(m_clgtcLanguageSettings.AktLanguage)))
      {
        Tastatur.ShowDialog();

        if (Tastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          if (!string.IsNullOrWhiteSpace(EingabeBox.Text)) cs = EingabeBox.Text;
          else return cs;
        }
      }
      return cs;
    }
    #endregion

    #region public Event raiser
    internal void Event(eAktion _eAktion)
    {
      // With no subscribers the action is silently dropped.
      if (Event_Aktion != null) Event_Aktion(this, new Aktion(_eAktion));
    }
    #endregion


    // Cancel
    private void btn_Cancel_Click(object sender, RoutedEventArgs e)
    {
      Event(eAktion.Cancel);
    }


    #region Style

    private void Style()
    {
      Uri res = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
      this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = res });
    }
    #endregion

    #region Translate
    private void TranslateOnStart()
    {
      lbl_Titel.Content = Translate("ID_CoPilot", "OBMENO-CoPilot");
      lbl_Begrenzung.Content = Translate("ID_Begrenzung", "Begrenzung:");
      lbl_Oben.Content = Translate("ID_Begrenzung_oben", "Obere Höhe [m]");
      lbl_Unten.Content = Translate("ID_Begrenzung_unten", "Untere Höhe [m]");
      btn_Ebene.Content = Translate("ID_Ebene", "Ebene");
      btn_Linie.Content = Translate("ID_Linie", "Linie");
    }

    public string Translate(string Key, string Value)
    {
      // "Fehler" serves as the marker for a missing key; if the lookup returns it, the caller's
      // fallback text is shown instead.
      string ret = m_clgtcLanguageSettings.Translate(Key,"Fehler");
      if (ret == "Fehler")
      {
        return Value;
      }
      return ret;
    }
    #endregion

    #region Propertys
    /// <summary>
    /// Write-only property. The indicator shows running or fault only while the upper limit button
    /// is selected; otherwise it is hidden whatever value is passed.
    /// </summary>
    public bool State_Upper
    {
      set
      {
        if (GetButtonState(btn_ObereBegrenzung))
        {
          if (value) SetStatus(img_Oben, eStatus.running);
          else SetStatus(img_Oben, eStatus.fault);
        }
        else SetStatus(img_Oben, eStatus.None);
      }
    }
    /// <summary>
    /// Same rule as State_Upper, applied to the lower limit button and img_Unten.
    /// </summary>
    public bool State_Lower
    {
      set
      {
        if (GetButtonState(btn_UntereBegrenzung))
        {
          if (value) SetStatus(img_Unten, eStatus.running);
          else SetStatus(img_Unten, eStatus.fault);
        }
        else SetStatus(img_Unten, eStatus.None);
      }
    }

    /// <summary>
    /// Ignored until the line page has been opened once. ExcavatorInLine and AutomaticDeaktiv both
    /// lead to step 3, which unlocks navigation again.
    /// </summary>
    public void HaveDone(eHaveDone _eHaveDone)
    {
      if (m_clLinie != null)
      {
        switch (_eHaveDone)
        {
          case eHaveDone.LineSelected:
            m_clLinie.SetAnweisung(2);
            break;
          case eHaveDone.ExcavatorInLine:
            m_clLinie.SetAnweisung(3);
            break;
          case eHaveDone.AutomaticAktiv:
            m_clLinie.SetAnweisung(4);
            break;
          case eHaveDone.AutomaticDeaktiv:
            m_clLinie.SetAnweisung(3);
            break;
        }
      }
    }

    public double Upper_Value { get { return m_dUpper; } }

    public double Lower_Value { get { return m_dLower; } }

    /// <summary>
    /// Returns NaN only while the slope page does not exist; the constructor creates it through
    /// Navigate_Ebene.
    /// </summary>
    public double slant_Value
    {
      get
      {
        if (m_clEbene != null) return m_clEbene.m_dGrad;
        else return double.NaN;
      }
    }

    public eMenu Menu_State { get { return m_eMenu; } }
    #endregion
}
}
