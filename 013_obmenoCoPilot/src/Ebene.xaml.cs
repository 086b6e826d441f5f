/*
 * Slope page shown inside the SideBar frame. A value entered through the parent's numeric input is
 * read in the unit chosen in cbo_Einheit, converted to degrees in m_dGrad, and announced with
 * slant_Value_Change; the SideBar reads m_dGrad through its slant_Value property. Changing the
 * unit does not change the slope; it only redisplays m_dGrad in the new unit. The two direction
 * buttons act as a pair: the minus button starts selected, and each click selects one button,
 * clears the other and raises the matching direction event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using aldenor.Language;
using obmeno.WPF.OBMENO_Button;
using System.Globalization;


namespace obmeno.CoPilot
{
  /// <summary>
  /// Interaction logic for Ebene.xaml
  /// </summary>
    public partial class Ebene : UserControl
    {
      private aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new aldenor.Language.CL_aldenorLanguageSettings();
      SideBar m_clParentPage;
      /// <summary>
      /// Slope in degrees, the single stored form of the value; 0 until the first entry.
      /// </summary>
      internal double m_dGrad = 0;
      internal CultureInfo cultInfo = CultureInfo.InvariantCulture;

      internal Ebene(SideBar _clParentPage, eAldenorLanguage eLanguage)
      {
        InitializeComponent();
        m_clParentPage = _clParentPage;
        Style();
        btn_minus.SetIsSelected(true);
        Translate();
      }

      private void txt_Wert_Click(object sender, RoutedEventArgs e)
      {
        double dVal = 0;
        // The returned text has three decimals and dVal is parsed back from that text, so the
        // slope is computed from the rounded value that is displayed.
        txt_Wert.Content = m_clParentPage.EingabeNumAbsolut(txt_Wert, 3, out dVal);
        // The combo box index is cast straight to unit_inclination, so the order of its items must
        // match the enum order.
        GetNeigung(dVal, ((unit_inclination)cbo_Einheit.SelectedIndex));
      }

      private void cbo_Einheit_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
        // SelectionChanged can fire while InitializeComponent applies the initial selection,
        // before m_clParentPage is assigned; the IsLoaded check skips that call.
        if (this.IsLoaded)
        {
          double dVal = 0;
          string sWert = txt_Wert.Content.ToString();
          double.TryParse(sWert, m_clParentPage.NumForm, m_clParentPage.cultInfo, out dVal);
          // Redisplays the stored degrees rather than reconverting the shown text, so repeated
          // unit switches do not add rounding error.
          SetNeigung(m_dGrad, ((unit_inclination)cbo_Einheit.SelectedIndex));
        }
      }

      private enum unit_inclination
      {
        percent,
        degree,
        unitFraction
      }

      /// <summary>
      /// Converts the entered value to degrees and always raises slant_Value_Change afterwards,
      /// even if m_dGrad was not changed. Example: 100 percent gives atan(1) = 45°, and a unit
      /// fraction of 2 gives atan(0.5) ≈ 26.565°. Percent and unit-fraction results are taken as
      /// absolute values, while degrees keep the sign entered. A unit fraction of 0 leaves m_dGrad
      /// unchanged.
      /// </summary>
      private void GetNeigung(double Wert, unit_inclination unit)
      {
        switch (unit)
        {
          case unit_inclination.percent:
            m_dGrad = Math.Abs((180 * Math.Atan(Wert / 100)) / Math.PI);
            break;
          case unit_inclination.degree:
            m_dGrad = Wert;
            break;
          case unit_inclination.unitFraction:
            if (Wert != 0) m_dGrad = Math.Abs((180 / Math.PI) * Math.Atan(1 / Wert));
            break;
        }
        m_clParentPage.Event(eAktion.slant_Value_Change);
      }

      /// <summary>
      /// Inverse of GetNeigung, formatted with three decimals: 45° shows as 100.000 in percent and
      /// 1.000 as a unit fraction. For 0° in unit-fraction mode the text is left as it was.
      /// </summary>
      private void SetNeigung(double Wert, unit_inclination unit)
      {
        switch (unit)
        {
          case unit_inclination.percent:
            txt_Wert.Content = string.Format(cultInfo, "{0:F3}", Math.Abs(100 * Math.Tan(Math.PI * Wert / 180)));
            break;
          case unit_inclination.degree:
            txt_Wert.Content = string.Format(cultInfo, "{0:F3}", m_dGrad);
            break;
          case unit_inclination.unitFraction:
            if (Wert != 0) txt_Wert.Content = string.Format(cultInfo, "{0:F3}", Math.Abs(1 / Math.Tan(Math.PI * Wert / 180)));
            break;
        }
      }

      private void btn_minus_Click(object sender, RoutedEventArgs e)
      {
        btn_minus.SetIsSelected(true);
        btn_plus.SetIsSelected(false);
        m_clParentPage.Event(eAktion.slant_Direction_Change_ToNeg);
      }

      private void btn_plus_Click(object sender, RoutedEventArgs e)
      {
        btn_minus.SetIsSelected(false);
        btn_plus.SetIsSelected(true);
        m_clParentPage.Event(eAktion.slant_Direction_Change_ToPos);
      }

      private void Translate()
      {
      }

      private void Style()
      {
        Uri res = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
        this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = res });
      }
    }
}
