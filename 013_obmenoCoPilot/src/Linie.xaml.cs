/*
 * Line page that walks the user through selecting a line and starting the automatic mode.
 * SetAnweisung maps a step number to an instruction text, the selection state of the select button
 * and an OK or fail image. Step 0 is set here on start and on cancel; steps 2 to 4 arrive from the
 * SideBar when the host reports progress through HaveDone. Step 4 disables the select button and
 * both SideBar menu buttons, and step 3 enables them again, so page switching is locked while the
 * automatic mode is active.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using aldenor.Language;
using obmeno.WPF.OBMENO_Button;

namespace obmeno.CoPilot
{
  /// <summary>
  /// Interaction logic for Linie.xaml
  /// </summary>
  public partial class Linie : UserControl
  {
    private aldenor.Language.CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new aldenor.Language.CL_aldenorLanguageSettings();
    SideBar m_clParentPage;

    /// <summary>
    /// Both images are loaded once per page instance and reused by every SetAnweisung call.
    /// </summary>
    private ImageSource IMG_OK = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/OBMENO-CoPilot;component/Images/ok.png"));
    private ImageSource IMG_Fail = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/OBMENO-CoPilot;component/Images/kreuz.png"));

    internal Linie(SideBar _clParentPage, eAldenorLanguage eLanguage)
    {
      InitializeComponent();
      m_clParentPage = _clParentPage;
      Style();
      SetAnweisung(0);
    }

    private void btn_SelectLine_Click(object sender, RoutedEventArgs e)
    {
      // A selected button means a selection is in progress, so the click cancels it and resets the
      // page to step 0 directly. Otherwise only SelectLine is raised, and the display changes only
      // when a later step is set.
      if (btn_SelectLine.GetIsSelected())
      {
        m_clParentPage.Event(eAktion.Cancel_LineSelection);
        SetAnweisung(0);
      }
      else
      {
        m_clParentPage.Event(eAktion.SelectLine);
      }
    }

    /// <summary>
    /// Steps 0 to 2 set the button selection and the image; steps 3 and 4 change only the text and
    /// the enabled states and keep the previous image. Any other number leaves the page unchanged.
    /// </summary>
    internal void SetAnweisung(int _Schritt)
    {
      switch (_Schritt)
      {
        case 0:
          txt_Anweisung.Text = "Linien auswahl starten";
          btn_SelectLine.SetIsSelected(false);
          img_LineSelect.Source = IMG_Fail;
          break;
        case 1:
          txt_Anweisung.Text =  "Linie auswählen";
          btn_SelectLine.SetIsSelected(true);
          img_LineSelect.Source = IMG_Fail;
          break;
        case 2:
          txt_Anweisung.Text =  "Auslegerarm an der Linie ausrichten";
          btn_SelectLine.SetIsSelected(false);
          img_LineSelect.Source = IMG_OK;
          break;
        case 3:
          txt_Anweisung.Text =  "Automatik am Joystick links aktivieren";
          btn_SelectLine.IsEnabled = true;
          // Reaches into the parent's menu buttons so the Slope/Line switch is locked together
          // with the select button.
          m_clParentPage.btn_Linie.IsEnabled = true;
          m_clParentPage.btn_Ebene.IsEnabled = true;
          break;
        case 4:
          txt_Anweisung.Text =  "Joystick links drücken oder ziehen";
          btn_SelectLine.IsEnabled = false;
          m_clParentPage.btn_Linie.IsEnabled = false;
          m_clParentPage.btn_Ebene.IsEnabled = false;
          break;
      }
    }

    private void Style()
    {
      Uri res = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
      this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = res });
    }
  }
}
