/*
 * Lets the user inspect, configure and calibrate the machine's Modbus inclination sensors in two
 * views. The selection view (panel2) shows one row per sensor with bus type, address, port, brand
 * and calibration state; combo edits there go straight to the sensor objects through
 * SensorValueChanged. A selection button opens one of three calibration views: angle/height rows
 * in PANEL_Settings, a single swing-boom control filled by a popup sequence, or the upper-carriage
 * panel in panel3 with separate 0° and 180° lists. Live values come from the measuring system's
 * MessungComplete event, are stored on the sensors and marshalled to the UI thread. Edits collect
 * in AnythingChanged and ChangeLogText, which the OK button passes to UpdateConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

using GalvoNix;
using zendeNia;
using zendeNia.Global;
using zendeNia.Sensor;
using zendeNia.GNSS;
using jaltaVan;

namespace garviLor
{
  public partial class FRM_SensorConfig: TFRM_BandeU_Buttons
  {
    #region Properties
    /// <summary>
    /// Form size at the last rescale; the constructor records the initial size so
    /// FRM_SensorConfig_SizeChanged can compute the growth factor relative to it.
    /// </summary>
    private System.Drawing.Size m_currSize;
    /// <summary>
    /// Window state at the last rescale; SizeChanged only rescales when the state differs from
    /// this, so repeated resizes within one state do not compound.
    /// </summary>
    private System.Windows.Forms.FormWindowState m_curr_windowState;

    private Button BUT_Auslegersensor_1;
    private Button BUT_Auslegersensor_2;
    private Button BUT_Stielsensor1;
    private Button BUT_Löffelschwingensensor;
    private Button BUT_Schwenklöffelsensor;
    private Button BUT_Rotatorsensor;
    private Button BUT_OberwagenQuerSensor;

    private Panel PANEL_Settings;

    private Label LBL_Angle;
    private Label LBL_Height;

    private Label LBL_Winkel;
    private Label LBL_StdAbw;

    private Label LBL_DeltaHeight;
    private Label LBL_TurnedIn;
    private Label LBL_UseIt;

    private Panel PANEL_Calibration;
    private Button BUT_EditSensor;

    private Button BUT_New_Messung;
    private Button BUT_CancelMessung;
    private Button BUT_DeleteMessung;

    private Button BUT_OberwagenLgSensor;
    private Button BUT_Stielsensor2;

    /// <summary>
    /// Extra panel for the current sensor, the upper-carriage calibration panel hosted in panel3 or
    /// null; ResetButtonFeedback removes it from PANEL_Settings if it was placed there.
    /// </summary>
    private Control m_panel = null;
    private Panel panel2;
    private Label LBL_CalibRequ;
    private Label LBL_Port;
    private Label LBL_Address;
    private Label LBL_Typ;
    private Cl_SensorItem_Control PANEL_Mast;
    private Cl_SensorItem_Control PANEL_OberwagenQu;
    private Cl_SensorItem_Control PANEL_OberwagenLg;
    private Cl_SensorItem_Control PANEL_Rotator;
    private Cl_SensorItem_Control PANEL_Schwenklöffel;
    private Cl_SensorItem_Control PANEL_Löffel;
    private Cl_SensorItem_Control PANEL_Stiel2;
    private Cl_SensorItem_Control PANEL_Stiel;
    private Cl_SensorItem_Control PANEL_Verstellausleger;
    private Cl_SensorItem_Control PANEL_Ausleger;
    private Button BUT_Schwenkauslegersensor;
    private Cl_SensorItem_Control PANEL_Schwenkausleger;

    /// <summary>
    /// Where the next calibration row goes inside PANEL_Settings; each added row advances Y by the
    /// row height plus 20, and each removed new row steps it back by the same amount, so rows stay
    /// stacked without gaps.
    /// </summary>
    private Point m_NextCalCtrl_Location = new Point(0, 0);
    /// <summary>
    /// Same stacking cursor for the 0° list (BaggerGestellt) of upper-carriage rows.
    /// </summary>
    private Point m_NextOwCalCtrl_Location_0 = new Point(0, 0);
    /// <summary>
    /// Stacking cursor for the 180° list (BaggerGedreht).
    /// </summary>
    private Point m_NextOwCalCtrl_Location_180 = new Point(0, 0);

    /// <summary>
    /// Row currently in edit mode for ordinary sensors; set when a row enters edit mode, cleared
    /// when it leaves, and UpdateValues writes live angles into it.
    /// </summary>
    private Cl_Calibrierung_Sensor_Control m_aktCalControl = null;
    /// <summary>
    /// Upper-carriage row in edit mode; UpdateValues writes live inclination and heading into it.
    /// </summary>
    private OberwagenKalibrierungControl m_owAktCalControl = null;
    private Forms_Configuration.Cl_SchwenkauslegerCalibration m_SchwenkauslegerAktCalCtrl = null;
    /// <summary>
    /// Sensor whose calibration is shown; when another sensor is selected, its CalibrationContainer
    /// is re-assigned from m_AktCalibrationContainer.
    /// </summary>
    private CL_Sensor_Modbus m_AktSensor = null;
    /// <summary>
    /// Sensor receiving configuration edits from the selection rows, or a freshly created sensor
    /// object for a button that has no sensor yet.
    /// </summary>
    private CL_Sensor_Modbus m_EditSensor = null;
    /// <summary>
    /// Calibration container of m_AktSensor; it is created on demand in Update_PANEL_Calibration,
    /// and most handlers treat null as nothing to do.
    /// </summary>
    private talreLia.Cl_AngleCalibrationContainer m_AktCalibrationContainer = null;
    /// <summary>
    /// Selected angle/height point, or null for no selection or a new measurement; delete, use-flag
    /// and turned-in changes act on it.
    /// </summary>
    private talreLia.Cl_AngleCalibration m_AktCalibration = null;
    /// <summary>
    /// Inclination of the selected upper-carriage point; NaN means none selected, and deletion
    /// matches stored points against it within 1e-8 degrees.
    /// </summary>
    private double m_AktOw = double.NaN;
    private eSensor m_eNewSensor = eSensor.None;
    /// <summary>
    /// Part length passed to the container before each Calculate; set per sensor type in
    /// Update_PANEL_Calibration.
    /// </summary>
    private Double m_dLength = 0;
    /// <summary>
    /// Gate for MessungComplete: incoming measurements are processed only after a new measurement
    /// was started.
    /// </summary>
    private Boolean m_bEditmode = false;
    private Boolean m_bNewSensor = false;
    private Boolean m_newEntry = false;
    /// <summary>
    /// Current upper-carriage panel, taken from m_panel whenever its rows are rebuilt.
    /// </summary>
    private Forms_Configuration.Cl_PanelOberwagenKalibrierung m_owPanel = null;

    private GalvoNix.CL_Machine machine = null;
    private GalvoNix.CL_Löffel loeffel = null;
    #endregion
    /// <summary>
    /// Set by each edit that should reach the config store; m_BUT_OK_Click writes ChangeLogText
    /// through UpdateConfig only while this is true.
    /// </summary>
    private Boolean AnythingChanged = false;
    /// <summary>
    /// Log of edits, one line per action, appended by the handlers and passed as change text to
    /// UpdateConfig.
    /// </summary>
    private string ChangeLogText = string.Empty;

    private Boolean turnedIn = false;

    /// <summary>
    /// Presence flags read once in the constructor from the machine and bucket configuration; rows
    /// and buttons of absent parts are hidden there.
    /// </summary>
    private Boolean mastPresent = false;
    private Boolean schwenkauslegerPresent = false;
    private Boolean stielverlaengerungPresent = false;
    private Boolean SchwenkloeffelPresent = false;
    private Boolean TiltRotatorPresent = false;
    private Button BUT_Mast;
    private Button BUT_SchwenkenTilt;
    private Cl_SensorItem_Control PANEL_SchwenkenTilt;
    private Panel panel3;
    private Label LBL_Fabrikat;
    /// <summary>
    /// Invariant culture used for numbers shown in or parsed from calibration labels and popups, so
    /// the decimal separator is a dot whatever the system locale.
    /// </summary>
    private CultureInfo cultInfo = CultureInfo.InvariantCulture;
    /// <summary>
    /// Constructor
    /// </summary>
    public FRM_SensorConfig(Boolean newEntry)
    {
      // Designer setup must come first, because every following line uses the controls it creates.
      InitializeComponent();
      m_newEntry = newEntry;
      m_ButtonColor_Org = Color.Silver;
      // Measurement buttons start hidden; they appear only once a sensor's calibration view is
      // opened.
      MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
      BUT_New_Messung.Tag = eEditMode.NewItem;
      BUT_EditSensor.Visible = false;
      machine = Cl_Global.MachineUserConfig.Machine;
      schwenkauslegerPresent = machine.Attributes.Schwenkausleger;
      stielverlaengerungPresent = machine.Attributes.Stielverlaengerung;
      // Only these two entity values count as having a mast; any other entity hides the mast row
      // and button below.
      mastPresent = Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.EraumenH33lAvant || Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Waymaster2H33Ava;
      loeffel = Cl_Global.MachineUserConfig.Loeffel;
      // Swivel bucket and tilt rotator exclude each other here, since both come from the same
      // bucket feature value.
      SchwenkloeffelPresent = (loeffel.Attributes.Merkmal == eLöffelMerkmal.schwenken) ? true : false;
      TiltRotatorPresent = (loeffel.Attributes.Merkmal == eLöffelMerkmal.rotieren) ? true : false;
      panel2.Visible = true;
      panel2.BringToFront();
      // Turns off automatic scaling because FRM_SensorConfig_SizeChanged scales fonts and controls
      // itself, relative to m_currSize recorded next.
      AutoScaleMode = AutoScaleMode.None;
      m_currSize = this.Size;
      string
      port = "";
      // If the sensor tree is incomplete, reading the port throws; the rows then show an empty
      // port instead of construction failing.
      try
      {
        port = machine.Sensors.Sensoren.Sensoren_Modbus.ComPort;
      }
      catch(Exception ex)
      {
        port = "";
      }
      // Fills each sensor row of the selection view; the panel name after the "PANEL_" prefix
      // decides which sensor type the row stands for, so renaming a designer panel changes the
      // mapping.
      foreach(Control ctrl in panel2.Controls)
      {
        
        if(ctrl.Name.StartsWith("PANEL_"))
        {
          // Rows whose names end in "Calib" are not sensor rows and are skipped before the cast
          // below.
          if(ctrl.Name.EndsWith("Calib"))
          {
            continue;
          }
          (ctrl as Cl_SensorItem_Control).Port = port;
          CL_Sensor_Modbus aktSensor = null;
          // Strips the prefix, e.g. "PANEL_Stiel2" gives "Stiel2", which the switch maps to
          // Ausleger3sensor.
          string name = ctrl.Name.Substring("PANEL_".Length, ctrl.Name.Length - "PANEL_".Length);
          eSensor ePanel;
          switch(name)
          {
            case "Ausleger":
              ePanel = eSensor.Auslegersensor;
              break;
            case "Verstellausleger":
              ePanel = eSensor.Verstellauslegersensor;
              break;
            case "Stiel":
              ePanel = eSensor.Stielsensor;
              break;
            case "Stiel2":
              // Optional part: when absent, both the row and its selection button are hidden and
              // the row keeps its designer defaults.
              if(stielverlaengerungPresent == false)
              {
                ctrl.Visible = false;
                BUT_Stielsensor2.Visible = false;
                continue;
              }
              ePanel = eSensor.Ausleger3sensor;
              break;
            case "Mast":
              if(mastPresent == false)
              {
                ctrl.Visible = false;
                BUT_Mast.Visible = false;
                continue;
              }
              // Moves the mast button up by one row step of 62 pixels, the spacing between
              // selection buttons (105, 167, 229 and so on); Load moves PANEL_Mast by the same
              // amount.
              BUT_Mast.Location = new Point(BUT_Mast.Location.X, BUT_Mast.Location.Y - 62);
              ePanel = eSensor.Mastsensor;
              break;
            case "Löffel":
              ePanel = eSensor.Loeffelsensor;
              break;
            case "Schwenklöffel":
              if(SchwenkloeffelPresent == false)
              {
                ctrl.Visible = false;
                BUT_Schwenklöffelsensor.Visible = false;
                continue;
              }
              ePanel = eSensor.Schwenkloeffelsensor;
              break;
            case "Schwenkausleger":
              if(schwenkauslegerPresent == false)
              {
                ctrl.Visible = false;
                BUT_Schwenkauslegersensor.Visible = false;
                continue;
              }
              ePanel = eSensor.Schwenkauslegersensor;
              break;
            case "Rotator":
              if(TiltRotatorPresent == false)
              {
                ctrl.Visible = false;
                BUT_Rotatorsensor.Visible = false;
                continue;
              }
              ePanel = eSensor.LoeffelRotatorsensor;
              break;
            // The tilt-swivel row uses the rotator flag, so it shows and hides together with the
            // rotator row.
            case "SchwenkenTilt":
              if(TiltRotatorPresent == false)
              {
                ctrl.Visible = false;
                BUT_SchwenkenTilt.Visible = false;
                continue;
              }
              ePanel = eSensor.RotatorSchwenksensor;
              break;
            case "OberwagenLg":
              ePanel = eSensor.OberwagenLaengsNeigungssensor;
              break;
            case "OberwagenQu":
              ePanel = eSensor.OberwagenQuerNeigungssensor;
              break;
            // Names without a case map to eSensor.None and are still looked up below.
            default:
              ePanel = eSensor.None;
              break;
          }
          // Returns null when the machine has no sensor of this type; the following block then
          // fills defaults.
          aktSensor = machine.Sensors.Sensoren.GetSensor(ePanel);
          // A sensor with no configuration shows its enum value as address, no bus, the "2E" brand
          // text and calibration required. SensorValueChanged maps "2E" to eFabrikat.TwoE.
          if(aktSensor == null)
          {
            (ctrl as Cl_SensorItem_Control).Address = (int)ePanel;
            (ctrl as Cl_SensorItem_Control).Typ = eBusType.NoBus.ToString();
            (ctrl as Cl_SensorItem_Control).CalibReq = true;
            (ctrl as Cl_SensorItem_Control).Fabrikat = "2E";
          }
          else
          {
            (ctrl as Cl_SensorItem_Control).Address = aktSensor.Adresse;
            (ctrl as Cl_SensorItem_Control).Typ = aktSensor.BusTyp.ToString();
            (ctrl as Cl_SensorItem_Control).Fabrikat = (aktSensor.Brand == eFabrikat.TwoE) ? "2E" : aktSensor.Brand.ToString();
            // A row needs calibration when the sensor has no container or an empty one; one stored
            // point already counts as calibrated.
            if(aktSensor.CalibrationContainer == null)
            {
              (ctrl as Cl_SensorItem_Control).CalibReq = true;
            }
            else
            {
              if(aktSensor.CalibrationContainer.Items.Count == 0)
              {
                (ctrl as Cl_SensorItem_Control).CalibReq = true;
              }
              else
              {
                (ctrl as Cl_SensorItem_Control).CalibReq = false;
              }
            }
          }
          (ctrl as Cl_SensorItem_Control).COMBO_StateToggle();
        }
      }
      // Subscribes to the live measurement event; the OK and Cancel handlers of the selection view
      // remove this subscription before closing.
      if(Cl_Global.m_clMesssystem != null)
        Cl_Global.m_clMesssystem.MessungComplete += new MessungCompleteHandler(MessungComplete);
    }
    /// <summary>
    /// FormResize
    /// </summary>
    private void FRM_SensorConfig_SizeChanged(object sender, System.EventArgs e)
    {
      // Rescales only on a change of window state and not in developer mode; a minimized form is
      // never used as a size reference.
      if((this.WindowState != FormWindowState.Minimized) && (this.WindowState != m_curr_windowState) && Cl_Global.DevMode == false)
      {
        Font
        newFont;

        SizeF
        factor = SizeF.Empty;
        factor = new SizeF((float)this.Width / (float)m_currSize.Width, (float)this.Height / (float)m_currSize.Height); //berechnen um wie viel Prozent die Form sich in Breiten und Höhe geändert hat

        // Fonts use the smaller of the two factors so text keeps fitting; e.g. from 1434×1024 to
        // 1920×1080 the factors are about 1.339 and 1.055, so fonts grow by 1.055 while Scale
        // stretches widths by 1.339.
        newFont = new Font(this.Font.Name, this.Font.Size * ((factor.Width < factor.Height) ? factor.Width : factor.Height));
        this.Font = newFont;

        foreach(Control ctrl in this.Controls)  //alle bis jetzt vorhandenen Controls durchgehen
        {
          newFont = new Font(ctrl.Font.Name, ctrl.Font.Size * ((factor.Width < factor.Height) ? factor.Width : factor.Height));
          ctrl.Scale(factor);
          ctrl.Font = newFont;
        }
        // The new size becomes the baseline, so the next factor is relative to this size and not
        // to the first one.
        m_currSize = this.Size;
        m_curr_windowState = this.WindowState;
      }
    }

    /// <summary>
    /// Translate
    /// </summary>
    private void Translate()
    {
      // Replaces button and label texts from the resource table by key; controls not listed keep
      // their designer texts.
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_New_Messung", BUT_New_Messung);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_CancelMessung", BUT_CancelMessung);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Delete", BUT_DeleteMessung);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_EditSensor", BUT_EditSensor);

      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Auslegersensor_1", BUT_Auslegersensor_1);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Auslegersensor_2", BUT_Auslegersensor_2);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Stielsensor", BUT_Stielsensor1);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Löffelschwingensensor", BUT_Löffelschwingensensor);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Schwenklöffelsensor", BUT_Schwenklöffelsensor);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Rotatorsensor", BUT_Rotatorsensor);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_SchwenkTiltsensor", BUT_SchwenkenTilt);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Oberwagensensor_Quer", BUT_OberwagenQuerSensor);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_BUT_Oberwagensensor_Laengs", BUT_OberwagenLgSensor);

      Cl_Global.m_clResources.Translate("FRM_SensorConfig_LBL_Angle", LBL_Angle);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_LBL_TurnedIn", LBL_TurnedIn);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_LBL_Height", LBL_Height);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_LBL_DeltaHeight", LBL_DeltaHeight);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_LBL_UseIt", LBL_UseIt);
      Cl_Global.m_clResources.Translate("FRM_SensorConfig_LBL_Caption", LBL_Caption);
    }

    private void FRM_SensorConfig_Load(object sender, System.EventArgs e)
    {
      // Tag reset so the first click on the measurement button starts a new measurement.
      BUT_New_Messung.Tag = eEditMode.NewItem;
      // Role changes switch the row combo boxes between enabled and disabled while the form is
      // open.
      Cl_Global.User.UserRoleChangedDelegate += new UserRoleChanged_delegate(Sensors_UserRoleChanged);
      // Binds each configured sensor to its selection button and row through Tag; a button without
      // Tag later means the sensor is not configured in Button_SelectSensor_Click. Sensor types
      // without a case stay unbound.
      foreach(CL_Sensor_Modbus sensor in machine.Sensors.Sensoren.Sensoren_Modbus.Sensoren)
      {
        switch(sensor.SensorTyp)
        {
          case eSensor.Auslegersensor:
            BUT_Auslegersensor_1.Tag = sensor;
            PANEL_Ausleger.Tag = sensor;
            // The row forwards its combo changes to SensorValueChanged, which edits the sensor
            // held in the row's Tag.
            PANEL_Ausleger.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Verstellauslegersensor:
            BUT_Auslegersensor_2.Tag = sensor;
            PANEL_Verstellausleger.Tag = sensor;
            PANEL_Verstellausleger.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Stielsensor:
            BUT_Stielsensor1.Tag = sensor;
            PANEL_Stiel.Tag = sensor;
            PANEL_Stiel.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Ausleger3sensor:
            BUT_Stielsensor2.Tag = sensor;
            PANEL_Stiel2.Tag = sensor;
            PANEL_Stiel2.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Schwenkloeffelsensor:
            BUT_Schwenklöffelsensor.Tag = sensor;
            PANEL_Schwenklöffel.Tag = sensor;
            PANEL_Schwenklöffel.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Loeffelsensor:
            BUT_Löffelschwingensensor.Tag = sensor;
            PANEL_Löffel.Tag = sensor;
            PANEL_Löffel.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Schwenkauslegersensor:
            BUT_Schwenkauslegersensor.Tag = sensor;
            PANEL_Schwenkausleger.Tag = sensor;
            PANEL_Schwenkausleger.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.Mastsensor:
            BUT_Mast.Tag = sensor;
            // Moves the mast row up one row step, matching the button move in the constructor.
            if(mastPresent)
              PANEL_Mast.Location = new Point(PANEL_Mast.Location.X, PANEL_Mast.Location.Y - 62);
            PANEL_Mast.Tag = sensor;
            PANEL_Mast.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.LoeffelRotatorsensor:
            BUT_Rotatorsensor.Tag = sensor;
            PANEL_Rotator.Tag = sensor;
            PANEL_Rotator.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.RotatorSchwenksensor:
            BUT_SchwenkenTilt.Tag = sensor;
            PANEL_SchwenkenTilt.Tag = sensor;
            PANEL_SchwenkenTilt.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.OberwagenLaengsNeigungssensor:
            BUT_OberwagenLgSensor.Tag = sensor;
            PANEL_OberwagenLg.Tag = sensor;
            PANEL_OberwagenLg.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
          case eSensor.OberwagenQuerNeigungssensor:
            BUT_OberwagenQuerSensor.Tag = sensor;
            PANEL_OberwagenQu.Tag = sensor;
            PANEL_OberwagenQu.SensorValueChangedDelegate += new SensorValueChanged_delegate(SensorValueChanged);
            break;
        }
      }
      Translate();
      this.StartPosition = FormStartPosition.Manual;
      // Places the form over its owner; Owner must be set before the form loads because its
      // location is read here.
      this.Location = new Point(Owner.Location.X, Owner.Location.Y);
      if(Cl_Global.DevMode)
      {
        WindowState = FormWindowState.Normal;
      }
      else
      {
        WindowState = FormWindowState.Maximized;
      }
      // Recorded so SizeChanged does not take this initial maximize as a state change.
      m_curr_windowState = WindowState;
      this.ControlBox = false;
      Text = string.Empty;
      ShowInTaskbar = false;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      // The selection view starts without measurement or edit buttons, whatever earlier code made
      // visible.
      BUT_New_Messung.Visible = false;
      BUT_CancelMessung.Visible = false;
      BUT_DeleteMessung.Visible = false;
      BUT_EditSensor.Visible = false;
    }
    /// <summary>
    /// Closes this form
    /// </summary>
    private void m_BUT_OK_Click(object sender, System.EventArgs e)
    {
      // A visible panel2 means the selection view is shown; OK then writes pending changes and
      // closes, otherwise it leaves the calibration view.
      if(panel2.Visible == true) //Sensor auswählen
      {
        // Removing with a new delegate instance works because delegates compare equal by target
        // and method.
        if(Cl_Global.m_clMesssystem != null)
          Cl_Global.m_clMesssystem.MessungComplete -= new MessungCompleteHandler(MessungComplete);
        obmeno.Util.Logger.writeToLogFile("(FRM_SensorConfig) Anything changed = " + AnythingChanged.ToString());
        if(AnythingChanged == true)
        {
          // Entities are grouped; each group writes the same change text to two generalized config
          // entities in temporary mode. Entities not listed write nothing, and AnythingChanged is
          // still reset below.
          switch(Cl_Global.MachineUserConfig.ActualEntity)
          {
            case GalvoNix_Data_Navi.eEntity.Leibherr970Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr920Sep:
            case GalvoNix_Data_Navi.eEntity.Liebherr912Sep:
            case GalvoNix_Data_Navi.eEntity.Komatsu228Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr922Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr924Sep:
            case GalvoNix_Data_Navi.eEntity.CAT325Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr920:
            case GalvoNix_Data_Navi.eEntity.Leibherr930:
            case GalvoNix_Data_Navi.eEntity.Leibherr920BL:
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_SEP,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_AVD,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              break;
            case GalvoNix_Data_Navi.eEntity.Waymaster2H33Ava:
            case GalvoNix_Data_Navi.eEntity.EraumenT40:
            case GalvoNix_Data_Navi.eEntity.EraumenH33lAvant:
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_ERA,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_ERA16,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              break;
            case GalvoNix_Data_Navi.eEntity.SennebogenH121SEP:
            case GalvoNix_Data_Navi.eEntity.SennebogenH122SEP:
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_SBSEP,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_SBSEP3,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              break;
          }
          // Reset so a later OK does not write again unless something else changed.
          AnythingChanged = false;
        }
        Close();
      }
      else     //Sensor kalibrieren
      {
        // From a calibration view only one generalized entity per group is written, and only while
        // the calibration or upper-carriage panel is showing. AnythingChanged and ChangeLogText
        // are kept, so the selection view's OK passes the accumulated text again.
        if(AnythingChanged && (PANEL_Calibration.Visible || panel3.Visible))
        {
          switch(Cl_Global.MachineUserConfig.ActualEntity)
          {
            case GalvoNix_Data_Navi.eEntity.Leibherr970Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr920Sep:
            case GalvoNix_Data_Navi.eEntity.Liebherr912Sep:
            case GalvoNix_Data_Navi.eEntity.Komatsu228Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr922Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr924Sep:
            case GalvoNix_Data_Navi.eEntity.CAT325Sep:
            case GalvoNix_Data_Navi.eEntity.Leibherr920:
            case GalvoNix_Data_Navi.eEntity.Leibherr930:
            case GalvoNix_Data_Navi.eEntity.Leibherr920BL:
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_SEP,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              break;
            case GalvoNix_Data_Navi.eEntity.Waymaster2H33Ava:
            case GalvoNix_Data_Navi.eEntity.EraumenT40:
            case GalvoNix_Data_Navi.eEntity.EraumenH33lAvant:
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_ERA,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              break;
            case GalvoNix_Data_Navi.eEntity.SennebogenH121SEP:
            case GalvoNix_Data_Navi.eEntity.SennebogenH122SEP:
              GalvoNix_Data_Navi.UpdateConfig(
                                               GalvoNix_Data_Navi.eGeneralizedEntity.OBMENO_Navi_Sensors_SBSEP,
                                               eFileContentType.ConfigChanges,
                                               ChangeLogText, string.Empty,
                                               GalvoNix_Data_Navi.eModus.temporarily);
              break;
          }
        }
        // Hides the upper-carriage panel and returns to the selection view.
        panel3.Visible = false;
        ShowEntryMenu();
      }
    }
    /// <summary>
    /// Closes this form
    /// </summary>
    private void m_BUT_Cancel_Click(object sender, System.EventArgs e)
    {
      // Cancel writes nothing to the config store; changes already applied to sensor objects and
      // containers stay in memory.
      if(panel2.Visible == true) //Sensor auswählen
      {
        if(Cl_Global.m_clMesssystem != null)
          Cl_Global.m_clMesssystem.MessungComplete -= new MessungCompleteHandler(MessungComplete);
        Close();
      }
      else //Sensor kalibrieren
      {
        panel3.Visible = false;
        ShowEntryMenu();
      }
    }
    /// <summary>
    /// EnableButtons
    /// </summary>
    protected override void EnableButtons(Boolean enable)
    {
      // Disables the listed sensor buttons while a row is in edit mode so the selected sensor
      // cannot change mid-edit; the base class handles its own buttons.
      BUT_Auslegersensor_1.Enabled = enable;
      BUT_Auslegersensor_2.Enabled = enable;
      BUT_Stielsensor2.Enabled = enable;
      BUT_Löffelschwingensensor.Enabled = enable;
      BUT_OberwagenQuerSensor.Enabled = enable;
      BUT_OberwagenLgSensor.Enabled = enable;
      BUT_Rotatorsensor.Enabled = enable;
      BUT_SchwenkenTilt.Enabled = enable;
      BUT_Schwenklöffelsensor.Enabled = enable;
      BUT_Stielsensor1.Enabled = enable;
      base.EnableButtons(enable);
    }
    private void ResetButtonFeedback(object sender)
    {
      // Restores the previously highlighted button to the color saved when it was highlighted.
      if(m_ActiveButton != null)
      {
        (m_ActiveButton as Button).BackColor = m_ButtonColor_Org;
      }
      m_ActiveButton = (sender as Button);
      // Saves this button's color before highlighting; the constructor sets the first saved color
      // to Silver, the designer's button color.
      m_ButtonColor_Org = (sender as Button).BackColor;
      (sender as Button).BackColor = m_ButtonColor_Feedback;
      // Removes the previous sensor's extra panel if it sits in the settings area.
      if(PANEL_Settings.Controls.Contains(m_panel))
      {
        PANEL_Settings.Controls.Remove(m_panel);
      }
    }

    private void BUT_New_Messung_Click(object sender, System.EventArgs e)
    {
      // The button Tag is a small state machine: NewItem adds a measurement, AcceptItem or
      // EditItem ends edit mode on the active row. The EditModeChanged handlers set it back to
      // NewItem.
      eEditMode bTag = (eEditMode)BUT_New_Messung.Tag;
      switch(bTag)
      {
        case eEditMode.NewItem:
          // Without any stored points the sensor is told to deliver values anyway, so the new row
          // can be filled from live data.
          if(m_AktSensor.CalibrationContainer == null || m_AktSensor.CalibrationContainer.Items.Count == 0)
          {
            m_AktSensor.GetValuesAnyway = true;
          }

          if(m_AktSensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor || m_AktSensor.SensorTyp == eSensor.OberwagenQuerNeigungssensor)
          {
            OberwagenKalibrierungControl ctrl = new OberwagenKalibrierungControl();
            // The new row goes into the 0° list when the machine is in the set-up position and
            // into the 180° list otherwise; ZeroOrOneEighty records which list it belongs to for
            // saving and deleting.
            if(m_owPanel.BaggerLage == Forms_Configuration.eBaggerLage.gestellt)
            {
              m_owPanel.BaggerGestellt.Controls.Add(ctrl);
              ctrl.Location = m_NextOwCalCtrl_Location_0;
              ctrl.ZeroOrOneEighty = 0;
              m_NextOwCalCtrl_Location_0.Y += ctrl.Height + 20;
            }
            else
            {
              m_owPanel.BaggerGedreht.Controls.Add(ctrl);
              ctrl.Location = m_NextOwCalCtrl_Location_180;
              ctrl.ZeroOrOneEighty = 180;
              m_NextOwCalCtrl_Location_180.Y += ctrl.Height + 20;
            }
            ctrl.EditModeChanged += new EventHandler(this.ctrl_Ow_EditModeChanged);
            ctrl.DoUse_Changed += new EventHandler(this.ctrl_Ow_DoUse_Changed);
            ctrl._Click += new EventHandler(Cal_Ow_ctrl_Click);
            // NewItem marks this row as unsaved; ctrl_Ow_EditModeChanged removes it on cancel and
            // clears the Tag on save.
            ctrl.Tag = eEditMode.NewItem;
            ctrl.Show();
            m_AktCalibration = null;
            // Opens the MessungComplete gate so live values flow into the new row.
            m_bEditmode = true;
            ctrl.SetEditMode(true);
            BUT_DeleteMessung.Visible = false;
            // The next click ends this edit instead of opening another row.
            BUT_New_Messung.Tag = eEditMode.AcceptItem;
          }
          else if(m_AktSensor.SensorTyp == eSensor.Schwenkauslegersensor)
          {
            m_bEditmode = true;
            BUT_DeleteMessung.Visible = false;
            BUT_New_Messung.Tag = eEditMode.AcceptItem;

            // Swing-boom calibration runs as a sequence of modal popups instead of a row.
            ProcessNewMeasurementSchwenkausleger(m_SchwenkauslegerAktCalCtrl);
          }
          else
          {
            Cl_Calibrierung_Sensor_Control ctrl = new Cl_Calibrierung_Sensor_Control();
            PANEL_Settings.Controls.Add(ctrl);
            ctrl.Location = m_NextCalCtrl_Location;
            m_NextCalCtrl_Location.Y += ctrl.Height + 20;
            ctrl.EditModeChanged += new EventHandler(this.ctrl_EditModeChanged);
            ctrl.DoUse_Changed += new EventHandler(this.ctrl_DoUse_Changed);
            ctrl.TurnedIn_Changed += new EventHandler(this.ctrl_TurnedIn_Changed);
            ctrl.Abstand_Changed += new EventHandler(this.ctrl_Abstand_Changed);
            ctrl._Click += new EventHandler(Cal_ctrl_Click);
            ctrl.Show();
            // Made the active row directly, so UpdateValues writes live angles into it right away.
            m_aktCalControl = ctrl;
            m_AktCalibration = null;
            m_bEditmode = true;
            ctrl.SetEditMode(true);
            BUT_DeleteMessung.Visible = false;
            BUT_New_Messung.Tag = eEditMode.AcceptItem;
          }
          // Logged even if the new measurement is later cancelled.
          AnythingChanged = true;
          ChangeLogText += "Neue Messung gestartet für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
          break;
        case eEditMode.AcceptItem: //bei Klick werden die Änderungen am Sensor bestätigt/gespeichert
        case eEditMode.EditItem:
          if(m_AktSensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor || m_AktSensor.SensorTyp == eSensor.OberwagenQuerNeigungssensor) //Oberwagen
          {
            // Upper carriage: nothing to accept until a live inclination has arrived and set
            // m_AktOw.
            if(double.IsNaN(m_AktOw))
              return;
            m_owAktCalControl.SetEditMode(false);
          }
          else
          {
            // No active row means nothing to accept.
            if(m_aktCalControl == null)
              return;
            m_aktCalControl.SetEditMode(false);
          }
          break;
      }
    }

    private void BUT_DeleteMessung_Click(object sender, System.EventArgs e)
    {
      // Ordinary sensors: the active row's edit ends as cancelled; a point is removed only when
      // one was selected by clicking a row, after which all rows are rebuilt from the container.
      if(m_AktSensor.SensorTyp != eSensor.OberwagenLaengsNeigungssensor && m_AktSensor.SensorTyp != eSensor.OberwagenQuerNeigungssensor)
      {
        if(m_aktCalControl == null)
          return;
        Cl_Calibrierung_Sensor_Control ctrl = m_aktCalControl;
        m_aktCalControl.SetEditMode(false, true);
        if(m_AktCalibration != null)
        {
          m_AktCalibrationContainer.Remove(m_AktCalibration);
          m_AktCalibration = null;
          // Detaches the handlers from the old row before rebuilding, so it no longer drives this
          // form.
          ctrl.EditModeChanged -= new EventHandler(this.ctrl_EditModeChanged);
          ctrl.DoUse_Changed -= new EventHandler(this.ctrl_DoUse_Changed);
          ctrl.TurnedIn_Changed -= new EventHandler(this.ctrl_TurnedIn_Changed);
          ctrl.Abstand_Changed -= new EventHandler(this.ctrl_Abstand_Changed);
          ctrl._Click -= new EventHandler(Cal_ctrl_Click);
          ctrl.Tag = null;
          CreateCalibrierungSensorControls();
        }
      }
      // Upper carriage: looks for the stored point whose angle equals m_AktOw within 1e-8 degrees
      // in the list chosen by the row's ZeroOrOneEighty; only the first match is removed, and no
      // match removes nothing.
      if(m_AktSensor.SensorTyp == eSensor.OberwagenQuerNeigungssensor || m_AktSensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor)
      {
        if(m_owAktCalControl == null)
          return;
        OberwagenKalibrierungControl ctrl = m_owAktCalControl;
        m_owAktCalControl.SetEditMode(false, true);
        talreLia.Cl_AngleUpperCarriage foundaufn = null;
        if(ctrl.ZeroOrOneEighty == 0)
        {
          foreach(talreLia.Cl_AngleUpperCarriage aufn in m_AktCalibrationContainer.UpperCarriageCalibration.AnglesPosition0)
          {
            if(Math.Abs(aufn.AngleDegree - m_AktOw) < 1e-8)
            {
              foundaufn = aufn;
              break;
            }
          }
          if(foundaufn != null)
            m_AktCalibrationContainer.UpperCarriageCalibration.AnglesPosition0.Remove(foundaufn);
        }
        else
        {
          foreach(talreLia.Cl_AngleUpperCarriage aufn in m_AktCalibrationContainer.UpperCarriageCalibration.AnglesPosition180)
          {
            if(Math.Abs(aufn.AngleDegree - m_AktOw) < 1e-8)
            {
              foundaufn = aufn;
              break;
            }
          }
          if(foundaufn != null)
            m_AktCalibrationContainer.UpperCarriageCalibration.AnglesPosition180.Remove(foundaufn);
        }
        // Clears the selection so a second delete cannot match the same angle.
        m_AktOw = double.NaN;
        ctrl.EditModeChanged -= new EventHandler(this.ctrl_Ow_EditModeChanged);
        ctrl.DoUse_Changed -= new EventHandler(this.ctrl_Ow_DoUse_Changed);
        ctrl._Click -= new EventHandler(Cal_Ow_ctrl_Click);
        ctrl.Tag = null;
        CreateOwCalibrierungSensorControls();
      }
      // Reached only when an active row existed; the early returns skip the log entry.
      AnythingChanged = true;
      ChangeLogText += "Messung gelöscht für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
    }

    private void BUT_CancelMessung_Click(object sender, System.EventArgs e)
    {
      // Ends the active row's edit as cancelled and recomputes the statistics;
      // ctrl_EditModeChanged handles the cancelled state of the row.
      if(m_AktSensor.SensorTyp != eSensor.OberwagenLaengsNeigungssensor && m_AktSensor.SensorTyp != eSensor.OberwagenQuerNeigungssensor)
      {
        if(m_aktCalControl == null)
          return;
        m_aktCalControl.SetEditMode(false, true);
        SetCalibrationData();
      }
      if(m_AktSensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor || m_AktSensor.SensorTyp == eSensor.OberwagenQuerNeigungssensor)
      {
        if(m_owAktCalControl == null)
          return;
        m_owAktCalControl.SetEditMode(false, true);
        SetOwCalibrationData();
      }
      AnythingChanged = true;
      ChangeLogText += "Neue Messung abgebrochen für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
    }

    private void Cal_ctrl_Click(object sender, EventArgs e)
    {
      // Only experts, or any user on a MaschinenTyp.Kettenbagger machine, may select rows; for
      // others the empty branch ignores the click.
      if(Cl_Global.User.UserRole != eUserRole.Expert && Cl_Global.MachineUserConfig.Machine.Attributes.Typ != MaschinenTyp.Kettenbagger)
      {
      }
      else
      {
        // A row still in edit mode is closed as cancelled before another point is selected.
        if(m_aktCalControl != null)
        {
          m_aktCalControl.SetEditMode(false, true);
          SetCalibrationData();
        }
        // The clicked row's point becomes the target for delete, use and turned-in changes.
        m_AktCalibration = (sender as Cl_Calibrierung_Sensor_Control).Cal;
      }
    }

    private void Cal_Ow_ctrl_Click(object sender, EventArgs e)
    {
      if(m_owAktCalControl != null)
      {
        m_owAktCalControl.SetEditMode(false, true);
        SetOwCalibrationData();
      }
      // The clicked row's inclination becomes the key used to delete its stored point.
      m_AktOw = (sender as OberwagenKalibrierungControl).Neigung;
    }

    private void ctrl_DoUse_Changed(object sender, EventArgs e)
    {
      // Only the selected point gets the row's flag; with nothing selected only the statistics are
      // recomputed, and SetCalibrationData blanks the delta of unused points.
      if(m_AktCalibration != null)
        m_AktCalibration.Use = (sender as Cl_Calibrierung_Sensor_Control).DoUse;
      SetCalibrationData();

      AnythingChanged = true;
      ChangeLogText += "Use Flag geändert für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
    }

    private void ctrl_Ow_DoUse_Changed(object sender, EventArgs e)
    {
      // The flag is written only when an upper-carriage angle and an angle point are both
      // selected.
      if(double.IsNaN(m_AktOw) == false && m_AktCalibration != null)
        m_AktCalibration.Use = (sender as OberwagenKalibrierungControl).DoUse;
      SetOwCalibrationData();

      AnythingChanged = true;
      ChangeLogText += "Use Flag geändert für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
    }

    private void ctrl_TurnedIn_Changed(object sender, EventArgs e)
    {
      // Same pattern as the use flag: the selected point takes the row's turned-in state before
      // the recomputation.
      if(m_AktCalibration != null)
        m_AktCalibration.TurnedIn = (sender as Cl_Calibrierung_Sensor_Control).TurnedIn;
      SetCalibrationData();

      AnythingChanged = true;
      ChangeLogText += "Turned in geändert  für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
    }

    private void ctrl_Abstand_Changed(object sender, EventArgs e)
    {
      // Height edits are only logged here; the value itself is stored when the row leaves edit
      // mode.
      AnythingChanged = true;
      ChangeLogText += "Abstand Höhe geändert  für Sensor : " + m_AktSensor.SensorTyp + "                \r\n";
    }

    private void ctrl_EditModeChanged(object sender, EventArgs e)
    {
      // Handles both directions of a row's edit mode: entering tracks the row and locks sensor
      // switching; leaving undoes a cancelled edit or stores the row's label values as a point.
      Cl_Calibrierung_Sensor_Control ctrl = (Cl_Calibrierung_Sensor_Control)sender;
      if(ctrl.EditEnabled)
      {
        m_aktCalControl = ctrl;
        EnableButtons(false);
        BUT_New_Messung.Text = Cl_Global.m_clResources.GetResourceTranslation("FRM_SensorConfig_BUT_AcceptMessung");
        BUT_New_Messung.Tag = eEditMode.EditItem;

        // Measurement buttons are shown to experts or on MaschinenTyp.Kettenbagger machines and
        // hidden for other users; the same rule recurs in other handlers.
        if(Cl_Global.User.UserRole == eUserRole.Expert || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Kettenbagger)
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.visible);
        }
        else
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        }
      }
      else
      {
        m_aktCalControl = null;
        // Cancelled: an existing point restores its labels from the stored values, while a new row
        // without a point is removed and the stacking cursor steps back one row.
        if(ctrl.Cancle)
        {
          if(ctrl.Cal != null)
          {
            ctrl.LBL_Abstand_Text = String.Format(cultInfo.NumberFormat, "{0:F3}", ctrl.Cal.Height);
            ctrl.LBL_Winkel_Text = String.Format(cultInfo.NumberFormat, "{0:F3}", ctrl.Cal.Angle(aldenor.GEO.eAldenorUnitAngle.DEG));
          }
          else
          {
            m_NextCalCtrl_Location.Y -= ctrl.Height + 20;
            ctrl.Hide();
            PANEL_Settings.Controls.Remove(ctrl);
            PANEL_Settings.Refresh();
          }
        }
        else if(m_AktCalibrationContainer != null)
        {
          Double abstand;
          Double winkel;
          // Labels are parsed with the invariant culture they were written with; if either fails
          // to parse, nothing is stored but the buttons below are still reset.
          if(Double.TryParse(ctrl.LBL_Abstand_Text, System.Globalization.NumberStyles.Any, cultInfo, out abstand))
          {
            if(Double.TryParse(ctrl.LBL_Winkel_Text, System.Globalization.NumberStyles.Any, cultInfo, out winkel))
            {
              // For a new row the old values equal the new ones, so only changes to an existing
              // point are logged; e.g. stored height 1.25 and label "1.300" log a change from 1.25
              // to 1.3.
              Double oldheight = abstand;
              Double oldangle = winkel;
              if(m_AktCalibration != null)
              {
                oldheight = m_AktCalibration.Height;
                oldangle = m_AktCalibration.AngleDegree;
                // The edited point is replaced, not changed: the old object leaves the container
                // and a new one built from angle and height is added and attached to the row.
                if(m_AktCalibrationContainer.Items.Contains(m_AktCalibration))
                  m_AktCalibrationContainer.Remove(m_AktCalibration);
              }
              if(oldheight != abstand)
              {
                AnythingChanged = true;
                ChangeLogText += "Höhe geändert  für Sensor : " + m_AktSensor.SensorTyp + " von: " + oldheight + " auf: " + abstand + "\r\n";
              }
              if(oldangle != winkel)
              {
                AnythingChanged = true;
                ChangeLogText += "Winkel geändert  für Sensor : " + m_AktSensor.SensorTyp + " von: " + oldangle + "° auf: " + winkel + "°\r\n";
              }
              m_AktCalibration = new talreLia.Cl_AngleCalibration(winkel, abstand, aldenor.GEO.eAldenorUnitAngle.DEG);
              // The new point keeps the row's use flag before being added and recalculated.
              m_AktCalibration.Use = ctrl.DoUse;
              ctrl.Cal = m_AktCalibration;
              m_AktCalibrationContainer.Add(m_AktCalibration);
              SetCalibrationData();
            }
          }
        }
        // Leaving edit mode restores the sensor buttons, lets the measurement button start a new
        // measurement again and hides cancel and delete.
        EnableButtons(true);
        if(Cl_Global.User.UserRole == eUserRole.Expert || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Kettenbagger)
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.visible);
        }
        else
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        }
        BUT_New_Messung.Text = Cl_Global.m_clResources.GetResourceTranslation("FRM_SensorConfig_BUT_New_Messung");
        BUT_New_Messung.Tag = eEditMode.NewItem;
        BUT_CancelMessung.Visible = false;
        BUT_DeleteMessung.Visible = false;
      }
    }

    private void ctrl_Ow_EditModeChanged(object sender, EventArgs e)
    {
      // Upper-carriage counterpart: only the inclination is stored, into the 0° or 180° list of
      // the container.
      OberwagenKalibrierungControl ctrl = (OberwagenKalibrierungControl)sender;
      if(ctrl.EditEnabled)
      {
        m_owAktCalControl = ctrl;
        EnableButtons(false);
        BUT_New_Messung.Text = Cl_Global.m_clResources.GetResourceTranslation("FRM_SensorConfig_BUT_AcceptMessung");
        BUT_New_Messung.Tag = eEditMode.EditItem;

        if(Cl_Global.User.UserRole == eUserRole.Expert || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Kettenbagger)
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.visible);
        }
        else
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        }
      }
      else
      {
        m_owAktCalControl = null;
        if(ctrl.Cancel)
        {
          // On cancel only an unsaved row (Tag NewItem) is removed; a cancelled edit of a stored
          // row leaves it on screen.
          if(eEditMode.NewItem.Equals(ctrl.Tag)) //NEUE MESSUNG
          {
            Control panel = null;
            if(ctrl.ZeroOrOneEighty == 0) //gesammelte Items unterscheiden zu welchem Panel gehören.
            {
              m_NextOwCalCtrl_Location_0.Y -= ctrl.Height + 20;
              panel = m_owPanel.BaggerGestellt;
            }
            else
            {
              m_NextOwCalCtrl_Location_180.Y -= ctrl.Height + 20;
              panel = m_owPanel.BaggerGedreht;
            }
            ctrl.Hide();
            panel.Controls.Remove(ctrl);
            panel.Refresh();
          }
        }
        else if(m_AktCalibrationContainer != null && m_AktCalibrationContainer.UpperCarriageCalibration != null)
        {
          // Saving appends the row's inclination; Tag null then marks the row as stored, so a
          // later cancel does not remove it.
          if(ctrl.ZeroOrOneEighty == 0)
            m_AktCalibrationContainer.UpperCarriageCalibration.Add_Position0(ctrl.Neigung, aldenor.GEO.eAldenorUnitAngle.DEG);
          else
            m_AktCalibrationContainer.UpperCarriageCalibration.Add_Position180(ctrl.Neigung, aldenor.GEO.eAldenorUnitAngle.DEG);
          ctrl.Tag = null;
          SetOwCalibrationData();
        }
        EnableButtons(true);
        // Unlike ordinary rows, cancel and delete stay hidden here while the New button is forced
        // visible and enabled.
        MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        BUT_New_Messung.Enabled = true;
        BUT_New_Messung.Visible = true;
        BUT_New_Messung.Text = Cl_Global.m_clResources.GetResourceTranslation("FRM_SensorConfig_BUT_New_Messung");
        BUT_New_Messung.Tag = eEditMode.NewItem;
      }
    }

    private void CreateCalibrierungSensorControls()
    {
      // Rebuilds all rows from the container: clears the settings area, resets the stacking cursor
      // and adds one row per stored point with its values and handlers; without a container the
      // area stays empty.
      ShowPanelCalibrationHeader();
      PANEL_Settings.AutoScroll = true;
      PANEL_Settings.Controls.Clear();
      if(m_AktCalibrationContainer == null)
        return;
      m_NextCalCtrl_Location = new Point(0, 0);
      foreach(talreLia.Cl_AngleCalibration aufn in m_AktCalibrationContainer.Items)
      {
        Cl_Calibrierung_Sensor_Control ctrl = new Cl_Calibrierung_Sensor_Control();
        PANEL_Settings.Controls.Add(ctrl);
        ctrl.Location = m_NextCalCtrl_Location;
        m_NextCalCtrl_Location.Y += ctrl.Height + 20;
        ctrl.Cal = aufn;
        ctrl.LBL_Abstand_Text = String.Format(cultInfo.NumberFormat, "{0:F3}", aufn.Height);
        // Both values are shown with three decimals in invariant format, which
        // ctrl_EditModeChanged parses back when the row is saved.
        ctrl.LBL_Winkel_Text = String.Format(cultInfo.NumberFormat, "{0:F3}", aufn.Angle(aldenor.GEO.eAldenorUnitAngle.DEG));
        ctrl.DoUse = aufn.Use;
        ctrl.TurnedIn = aufn.TurnedIn;
        ctrl.EditModeChanged += new EventHandler(this.ctrl_EditModeChanged);
        ctrl.DoUse_Changed += new EventHandler(this.ctrl_DoUse_Changed);
        ctrl.TurnedIn_Changed += new EventHandler(this.ctrl_TurnedIn_Changed);
        ctrl.Abstand_Changed += new EventHandler(this.ctrl_Abstand_Changed);
        ctrl._Click += new EventHandler(Cal_ctrl_Click);
        ctrl.Show();
      }
      SetCalibrationData();
    }

    private Forms_Configuration.Cl_SchwenkauslegerCalibration CreateCalibrierungSchwenkauslegerSensorControl()
    {
      // Shows one swing-boom calibration control instead of rows; returns null when there is no
      // container.
      PANEL_Settings.Controls.Clear();
      if(m_AktCalibrationContainer == null)
        return null;
      else
      {
        // Scrolling and the row header are turned off and the settings area takes the control's
        // height.
        PANEL_Settings.AutoScroll = false;
        HidePanelCalibrationHeader();
        Forms_Configuration.Cl_SchwenkauslegerCalibration ctrl = new Forms_Configuration.Cl_SchwenkauslegerCalibration();
        ctrl.LBL_Instruction.Visible = false;
        ctrl.Picture.Visible = false;
        ctrl.LblAngleLeft.Visible = false;
        ctrl.LblAngleRight.Visible = false;
        ctrl.LblAngleUserZero.Visible = false;
        ctrl.LblArbeitsfensterVerweis.Visible = false;
        ctrl.LblFeinKalibrierung.Visible = false;
        ctrl.LblGrobKalibrierung.Visible = false;
        PANEL_Settings.Size = new System.Drawing.Size(PANEL_Settings.Width, ctrl.Size.Height);
        PANEL_Settings.Controls.Add(ctrl);
        // Stored values are read by position in the order ProcessNewMeasurementSchwenkausleger
        // adds them: left, right, zero, scale factor.
        if(m_AktCalibrationContainer.Items.Count >= 2) //vorhandene Kalibrierungswerte
        {
          ctrl.TB_AngleLeftMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", m_AktCalibrationContainer.Items[0].AngleDegree);
          ctrl.TB_AngleRightMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", m_AktCalibrationContainer.Items[1].AngleDegree);
          ctrl.TB_AngleZeroMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", m_AktCalibrationContainer.Items[2].AngleDegree);
          ctrl.TB_ScaleFactor.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", m_AktCalibrationContainer.Items[3].AngleDegree);
          ctrl.LBL_Instruction.Visible = true;
          ctrl.Picture.Visible = true;
          ctrl.LblAngleLeft.Visible = true;
          ctrl.LblAngleRight.Visible = true;
          ctrl.LblAngleUserZero.Visible = true;
          ctrl.LblArbeitsfensterVerweis.Visible = true;
          ctrl.LblFeinKalibrierung.Visible = true;
          ctrl.LblGrobKalibrierung.Visible = true;
        }
        return ctrl;
      }
    }

    private void ProcessNewMeasurementSchwenkausleger(Forms_Configuration.Cl_SchwenkauslegerCalibration ctrl)
    {
      // Guides the user through four modal steps: measure the left stop, measure the right stop,
      // enter the angle between right stop and middle, enter the full angle between the stops.
      // Cancelling any popup returns early.
      ctrl.InstructionText = "1. Schwenkarm bis Anschlag links bewegen";
      ctrl.InstructionImage = Forms_Configuration.ImageId.SchwenkarmLinks;
      ctrl.LBL_Instruction.Visible = true;
      ctrl.Picture.Visible = true;
      ctrl.Show();
      ctrl.BringToFront();
      // A Forms timer ticks on the UI thread, so the modal popups keep receiving live values; 50
      // ms gives about 20 refreshes per second.
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
      timer.Interval = 50;
      double schwenkLinksValue = 0;
      double schwenkRechtsValue = 0;
      double schwenkZeroValue = 0;
      double specValue = 0;
      double scaleFactor = 1;
      // The container is emptied only after all dialogs are confirmed. Cancelling any of the
      // following dialogs keeps the stored calibration points.
      using(Util.SimplePopup frmsp2 = new Util.SimplePopup("\r\n\r\nLinke Position erreicht?\r\n\r\nJetzt messen!", true))
      {
        // While the popup is open, each tick copies the live swing-boom value into its text box;
        // the value confirmed with OK is the last one shown or whatever the user typed.
        EventHandler tickLinks = (e, g) =>
        {
          frmsp2.TextBoxValue = String.Format(cultInfo.NumberFormat, "{0:F3}", Cl_Global.m_alarmmonitor.Alarm_Schwenkauslegersensor.Target.Val);
        };
        timer.Tick += tickLinks;
        timer.Start();
        if(frmsp2.ShowDialog() != DialogResult.OK)
        {
          frmsp2.Dispose();
          timer.Tick -= tickLinks;
          timer.Stop();
          return;
        }
        timer.Tick -= tickLinks;
        timer.Stop();
        ctrl.InstructionText = "2. Schwenkarm bis Anschlag rechts bewegen";
        ctrl.InstructionImage = Forms_Configuration.ImageId.SchwenkarmRechts;
        // Read back with the same invariant culture the tick used; a null text counts as 0.
        schwenkLinksValue = (frmsp2.TextBoxValue != null) ? Double.Parse(frmsp2.TextBoxValue, cultInfo) : 0;
        ctrl.TB_AngleLeftMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", schwenkLinksValue);
      }

      using(Util.SimplePopup frmsp3 = new Util.SimplePopup("\r\n\r\nRechte Position erreicht?\r\n\r\nJetzt messen!", true))
      {
        EventHandler tickRechts = (e, g) =>
        {
          frmsp3.TextBoxValue = String.Format(cultInfo.NumberFormat, "{0:F3}", Cl_Global.m_alarmmonitor.Alarm_Schwenkauslegersensor.Target.Val);
        };
        timer.Tick += tickRechts;
        timer.Start();
        if(frmsp3.ShowDialog() != DialogResult.OK)
        {
          frmsp3.Dispose();
          timer.Tick -= tickRechts;
          timer.Stop();
          return;
        }
        timer.Tick -= tickRechts;
        timer.Stop();
        ctrl.InstructionText = "3. Wert für Schwenkarmmittelstellung eingeben";
        ctrl.InstructionImage = Forms_Configuration.ImageId.WinkelSchwenkHalb;
        schwenkRechtsValue = (frmsp3.TextBoxValue != null) ? Double.Parse(frmsp3.TextBoxValue, cultInfo) : 0;
        ctrl.TB_AngleRightMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", schwenkRechtsValue);
      }

      using(Util.SimplePopup dlg = new Util.SimplePopup("\r\n\r\nWinkelwert zwischen\r\nrechtem Anschlag und\r\nMittelstellung eingeben", true))
      {
        if(dlg.ShowDialog() != DialogResult.OK)
        {
          dlg.Dispose();
          return;
        }
        ctrl.InstructionText = "4. Messwerte";
        ctrl.InstructionImage = Forms_Configuration.ImageId.WinkelSchwenkAlles;
        // A null entry counts as 0; text that does not parse returns without touching the
        // container.
        if(dlg.TextBoxValue == null)
          schwenkZeroValue = 0;
        else if(!Double.TryParse(dlg.TextBoxValue, NumberStyles.Float | NumberStyles.AllowThousands, cultInfo, out schwenkZeroValue))
          return;

        ctrl.TB_AngleZeroMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", schwenkZeroValue);

      }
      using(Util.SimplePopup dlg = new Util.SimplePopup("\r\n\r\nWinkelwert zwischen\r\nlimkem Anschlag und\r\nrechtem Anschlag eingeben", true))
      {
        if(dlg.ShowDialog() != DialogResult.OK)
        {
          dlg.Dispose();
          return;
        }
        if(dlg.TextBoxValue == null)
          specValue = 0;
        else if(!Double.TryParse(dlg.TextBoxValue, NumberStyles.Float | NumberStyles.AllowThousands, cultInfo, out specValue))
          return;
      }
      // The scale factor maps the measured span between the stops to the entered span, with the
      // sign depending on magnet orientation; e.g. magnet not at top, left 10, right 70 and span
      // 120 give 120 / (70 − 10) = 2. Equal left and right readings make the double division yield
      // infinity or NaN rather than throw.
      if(ctrl.MagnetAtTop)
        scaleFactor = specValue / (-schwenkRechtsValue + schwenkLinksValue);
      else
        scaleFactor = specValue / (schwenkRechtsValue - schwenkLinksValue);
      ctrl.TB_ScaleFactor.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", scaleFactor);
      ctrl.TB_AngleRightCalibrated.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", schwenkZeroValue);
      ctrl.TB_AngleZeroCalibrated.Text = "0";
      // Raw zero is the right reading minus the entered right-to-middle angle in raw units: with
      // right 70, entry 60 and factor 2 it is 70 − 60 / 2 = 40, and the calibrated left stop
      // becomes (10 − 40) × 2 = −60.
      ctrl.TB_AngleZeroMeasured.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", schwenkRechtsValue - (schwenkZeroValue / scaleFactor));
      ctrl.TB_AngleLeftCalibrated.Text = String.Format(cultInfo.NumberFormat, "{0:F3}", (schwenkLinksValue - (schwenkRechtsValue - (schwenkZeroValue / scaleFactor))) * scaleFactor);
      talreLia.Cl_AngleCalibration left;
      talreLia.Cl_AngleCalibration right;
      talreLia.Cl_AngleCalibration zero;
      talreLia.Cl_AngleCalibration scaleFNew;
      talreLia.Cl_AngleCalibration leftOld;
      talreLia.Cl_AngleCalibration rightOld;
      talreLia.Cl_AngleCalibration zeroOld;
      // Points are stored in degrees with height 0: in the example left 10 × 2 = 20 and right 70 ×
      // 2 = 140, zero subtracts the raw offset, or adds it with the magnet at top, giving (70 −
      // 30) × 2 = 80, and the scale factor 2 is stored as a point of its own.
      left = new talreLia.Cl_AngleCalibration(schwenkLinksValue * scaleFactor, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      right = new talreLia.Cl_AngleCalibration(schwenkRechtsValue * scaleFactor, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      if(ctrl.MagnetAtTop)
        zero = new talreLia.Cl_AngleCalibration((schwenkRechtsValue + (schwenkZeroValue / scaleFactor)) * scaleFactor, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      else
        zero = new talreLia.Cl_AngleCalibration((schwenkRechtsValue - (schwenkZeroValue / scaleFactor)) * scaleFactor, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      scaleFNew = new talreLia.Cl_AngleCalibration(scaleFactor, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      leftOld = new talreLia.Cl_AngleCalibration(schwenkLinksValue, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      rightOld = new talreLia.Cl_AngleCalibration(schwenkRechtsValue, 0, aldenor.GEO.eAldenorUnitAngle.DEG);
      zeroOld = new talreLia.Cl_AngleCalibration(schwenkRechtsValue - (schwenkZeroValue / scaleFactor), 0, aldenor.GEO.eAldenorUnitAngle.DEG);

      // Four points in fixed order; CreateCalibrierungSchwenkauslegerSensorControl reads them back
      // by index.
      m_AktCalibrationContainer.Items.Clear();
      m_AktCalibrationContainer.Add(left);
      m_AktCalibrationContainer.Add(right);
      m_AktCalibrationContainer.Add(zero);
      m_AktCalibrationContainer.Add(scaleFNew);
    }

    private void CreateOwCalibrierungSensorControls()
    {
      // Needs m_panel to hold the upper-carriage panel that Button_SelectSensor_Click created for
      // an upper-carriage button.
      m_owPanel = m_panel as Forms_Configuration.Cl_PanelOberwagenKalibrierung;

      m_owPanel.VorzeichenUmdrehen = m_AktCalibrationContainer.UpperCarriageCalibration.ChangeSign;
      // Subscribes the sign callback once per panel; the rows are rebuilt after each delete, which
      // would otherwise add duplicate handlers.
      if(m_owPanel.VorzeichenWechselnDelegate == null)
      {
        m_owPanel.VorzeichenWechselnDelegate += new Forms_Configuration.VorzeichenWechseln_delegate(VorzeichenWechseln);
      }

      m_owPanel.BaggerGestellt.Controls.Clear();
      m_owPanel.BaggerGedreht.Controls.Clear();
      if(m_AktCalibrationContainer == null)
        return;
      // Both stacking cursors restart at the top because both lists were cleared above.
      m_NextOwCalCtrl_Location_0 = new System.Drawing.Point(0, 0);
      m_NextOwCalCtrl_Location_180 = new System.Drawing.Point(0, 0);

      #region Baggergestellt (0°) positions
      foreach(talreLia.Cl_AngleUpperCarriage aufn in m_AktCalibrationContainer.UpperCarriageCalibration.AnglesPosition0)
      {
        OberwagenKalibrierungControl ctrl = new OberwagenKalibrierungControl();
        ctrl.ZeroOrOneEighty = 0;
        m_owPanel.BaggerGestellt.Controls.Add(ctrl);
        ctrl.Location = m_NextOwCalCtrl_Location_0;
        m_NextOwCalCtrl_Location_0.Y += ctrl.Height + 20;
        ctrl.Neigung = aufn.AngleDegree;
        ctrl.Drehung = 0;
        // Stored points are all shown as used, with the fixed rotation of their list, 0 or 180.
        ctrl.DoUse = true;
        ctrl.EditModeChanged += new EventHandler(this.ctrl_Ow_EditModeChanged);
        ctrl._Click += new EventHandler(Cal_Ow_ctrl_Click);
        ctrl.Show();
      }
      #endregion

      #region Baggergedreht (180°) positions
      foreach(talreLia.Cl_AngleUpperCarriage aufn in m_AktCalibrationContainer.UpperCarriageCalibration.AnglesPosition180)
      {
        OberwagenKalibrierungControl ctrl = new OberwagenKalibrierungControl();
        ctrl.ZeroOrOneEighty = 180;
        m_owPanel.BaggerGedreht.Controls.Add(ctrl);

        ctrl.Location = m_NextOwCalCtrl_Location_180;
        m_NextOwCalCtrl_Location_180.Y += ctrl.Height + 20;
        ctrl.Neigung = aufn.AngleDegree;
        ctrl.Drehung = 180;
        ctrl.DoUse = true;
        ctrl.EditModeChanged += new EventHandler(this.ctrl_Ow_EditModeChanged);
        ctrl._Click += new EventHandler(Cal_Ow_ctrl_Click);
        ctrl.Show();
      }
      #endregion
      SetOwCalibrationData();
    }

    private void SetCalibrationData()
    {
      if(m_AktCalibrationContainer == null)
        return;
      // The length is passed before Calculate so the computation uses the current part's length.
      m_AktCalibrationContainer.Length = m_dLength;
      m_AktCalibrationContainer.Calculate();
      // LBL_Winkel receives the average delta height and LBL_StdAbw its standard deviation, both
      // with three decimals.
      LBL_Winkel.Text = m_AktCalibrationContainer.AverageDeltaHeight.ToString("F3");
      LBL_StdAbw.Text = m_AktCalibrationContainer.StandardDeviationHeight.ToString("F3");
      // Rows without a point, such as a new row still being measured, are skipped.
      foreach(Cl_Calibrierung_Sensor_Control ctrl in PANEL_Settings.Controls)
      {
        if(ctrl.Cal == null)
        {
          continue;
        }
        if(ctrl.Cal.Use == false)
          ctrl.LBL_DeltaAbstand_Text = string.Empty;
        else
          ctrl.LBL_DeltaAbstand_Text = String.Format(cultInfo.NumberFormat, "{0:F3}", ctrl.Cal.DeltaHeight);
      }
    }

    private void SetOwCalibrationData()
    {
      if(m_AktCalibrationContainer == null)
        return;
      m_AktCalibrationContainer.Length = m_dLength;
      m_AktCalibrationContainer.Calculate();
      // Calculates both the general container and its upper-carriage part.
      m_AktCalibrationContainer.UpperCarriageCalibration.Calculate();
    }

    private void Update_PANEL_Calibration()
    {
      if(m_AktSensor == null)
        return;

      if(machine == null || machine.Dimensions == null)
        return;

      // Picks the part length for the sensor type; types without an assigning case, including the
      // upper-carriage sensors, keep the previous m_dLength.
      switch(m_AktSensor.SensorTyp)
      {
        case eSensor.Stiel2sensor:
          m_dLength = machine.Dimensions.DimStielverlaengerung.Length;
          break;
        case eSensor.Ausleger3sensor:
          m_dLength = machine.Dimensions.DimStielverlaengerung.Length;
          break;
        case eSensor.Auslegersensor:
          m_dLength = machine.Dimensions.DimAusleger.Length;
          break;
        case eSensor.Verstellauslegersensor:
          m_dLength = machine.Dimensions.DimVerstellausleger.Length;
          break;
        case eSensor.Stielsensor:
          m_dLength = machine.Dimensions.DimStiel.Length;
          break;
        case eSensor.Loeffelsensor:
          m_dLength = machine.Dimensions.DimStiel.Length_DF;
          break;
        case eSensor.OberwagenLaengsNeigungssensor:
          break;
        case eSensor.OberwagenQuerNeigungssensor:
          break;
      }
      m_AktCalibrationContainer = m_AktSensor.CalibrationContainer;
      // A sensor without container gets a new empty one attached, so later points are stored on
      // the sensor; measurement buttons are shown so the first point can be recorded.
      if(m_AktCalibrationContainer == null)
      {
        MessungButtons(TFRM_BandeU_Buttons.VisibleMode.visible);
        m_AktCalibrationContainer = new talreLia.Cl_AngleCalibrationContainer();
        m_AktSensor.CalibrationContainer = m_AktCalibrationContainer;
      }
      // Three views: upper-carriage sensors get the two-list panel, the swing-boom sensor its own
      // control, and the rest get rows calculated with the part length first.
      if(m_AktSensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor || m_AktSensor.SensorTyp == eSensor.OberwagenQuerNeigungssensor) //Oberwagen
      {
        m_AktCalibrationContainer.IsUpperCarriageSensor = true;
        CreateOwCalibrierungSensorControls();
      }
      else if(m_AktSensor.SensorTyp == eSensor.Schwenkauslegersensor)
      {
        m_SchwenkauslegerAktCalCtrl = CreateCalibrierungSchwenkauslegerSensorControl();
      }
      else
      {
        m_AktCalibrationContainer.Calculate(m_dLength);
        CreateCalibrierungSensorControls();
      }
    }

    /// <summary>
    /// Leaves the selection view and opens the chosen sensor, dispatching on the button name
    /// prefix; the selection buttons wired in the designer all call this method.
    /// </summary>
    private void Button_SelectSensor_Click(object sender, EventArgs e)
    {
      panel2.Visible = false;
      Button aktButton = (Button)sender;
      if(aktButton.Name.StartsWith("BUT_Oberwagen"))
      {
        // A previous upper-carriage panel is removed and disposed, and a fresh one goes into
        // panel3 on each upper-carriage selection.
        if(m_panel != null && m_panel is Forms_Configuration.Cl_PanelOberwagenKalibrierung)
        {
          panel3.Controls.Remove(m_panel);
          m_panel.Dispose();
          m_panel = null;
        }
        Forms_Configuration.Cl_PanelOberwagenKalibrierung panel_TMP = new Forms_Configuration.Cl_PanelOberwagenKalibrierung();
        m_panel = panel_TMP;

        panel3.Controls.Add(panel_TMP);
        panel3.Visible = true;
        panel3.BringToFront();
      }
      else if(aktButton.Name.StartsWith("BUT_Schwenkaus"))
      {
        if(m_panel != null && m_panel is Forms_Configuration.Cl_PanelOberwagenKalibrierung)
        {
          panel3.Controls.Remove(m_panel);
          m_panel.Dispose();
          m_panel = null;
        }
      }
      else
      {
        panel3.Visible = false;
        PANEL_Calibration.BringToFront();
      }
      if(Cl_Global.User.UserRole == eUserRole.Expert || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Kettenbagger)
      {
        MessungButtons(TFRM_BandeU_Buttons.VisibleMode.visible);
      }
      else
      {
        MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
      }
      // Writes the container back to the previously shown sensor before m_AktSensor changes.
      if(m_AktSensor != null)
        m_AktSensor.CalibrationContainer = m_AktCalibrationContainer;
      ResetButtonFeedback(sender);
      // No Tag means the machine has no sensor of this type yet: a new sensor object is prepared
      // in m_EditSensor and the calibration area is hidden.
      if(aktButton.Tag == null)
      {
        //Sensor nicht konfiguriert
        PANEL_Settings.Controls.Clear();
        m_panel = null;
        MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        string sName = string.Empty;
        switch(aktButton.Name)
        {
          case "BUT_Auslegersensor_1":
            sName = "Auslegersensor";
            m_eNewSensor = eSensor.Auslegersensor;
            break;
          case "BUT_Auslegersensor_2":
            sName = "Verstellauslegersensor";
            m_eNewSensor = eSensor.Verstellauslegersensor;
            break;
          case "BUT_Stielsensor1":
            sName = "Stielsensor1";
            m_eNewSensor = eSensor.Stielsensor;
            break;
          case "BUT_Stielsensor2":
            sName = "Ausleger3sensor";
            m_eNewSensor = eSensor.Ausleger3sensor;
            break;
          case "BUT_Löffelschwingensensor":
            sName = "Löffelsensor";
            m_eNewSensor = eSensor.Loeffelsensor;
            break;
          case "BUT_Schwenklöffelsensor":
            sName = "Schwenklöffelsensor";
            m_eNewSensor = eSensor.Schwenkloeffelsensor;
            break;
          case "BUT_Schwenkauslegersensor":
            sName = "Schwenkauslegersensor";
            m_eNewSensor = eSensor.Schwenkauslegersensor;
            break;
          case "BUT_Rotatorsensor":
            sName = "LöffelRotatorsensor";
            m_eNewSensor = eSensor.LoeffelRotatorsensor;
            break;
          case "BUT_SchwenkenTilt":
            sName = "RotatorSchwenksensor";
            m_eNewSensor = eSensor.RotatorSchwenksensor;
            break;
          case "BUT_OberwagenQuerSensor":
            sName = "OberwagenQuerNeigungssensor";
            m_eNewSensor = eSensor.OberwagenQuerNeigungssensor;
            break;
          case "BUT_OberwagenLgSensor":
            sName = "OberwagenLaengsNeigungssensor";
            m_eNewSensor = eSensor.OberwagenLaengsNeigungssensor;
            break;
          case "BUT_Mastsensor":
            sName = "Mastsensor";
            m_eNewSensor = eSensor.Mastsensor;
            break;

        }
        // The object is only prepared here; SensorValueChanged adds a sensor to the global list
        // when it is missing there.
        m_EditSensor = new CL_Sensor_Modbus(sName, m_eNewSensor);
        PANEL_Calibration.Visible = false;
      }
      else
      {
        // Upper-carriage sensors use panel3 instead of the calibration panel.
        if(aktButton.Name.StartsWith("BUT_Oberwagen"))
          PANEL_Calibration.Visible = false;
        else
          PANEL_Calibration.Visible = true;
        m_AktSensor = (CL_Sensor_Modbus)aktButton.Tag;
        m_EditSensor = null;
        //Start Calibrierung...
        Update_PANEL_Calibration();
        BUT_New_Messung.Tag = eEditMode.NewItem;
        BUT_EditSensor.Visible = false;
        if(Cl_Global.User.UserRole == eUserRole.Expert || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Kettenbagger)
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.visible);
        }
        else
        {
          MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        }
      }
    }

    private void BUT_EditSensor_Click(object sender, EventArgs e)
    {
      // Needs a selected or a prepared sensor; a selected one is edited in place, and the switch
      // sets its type from the clicked button's name.
      if(m_AktSensor == null && m_EditSensor == null)
        return;
      PANEL_Calibration.Visible = false;
      if(m_EditSensor == null)
        m_EditSensor = m_AktSensor;
      Button aktButton = (Button)sender;
      switch(aktButton.Name)
      {
        case "BUT_Auslegersensor_1":
          m_EditSensor.SensorTyp = eSensor.Auslegersensor;
          break;
        case "BUT_Auslegersensor_2":
          m_EditSensor.SensorTyp = eSensor.Verstellauslegersensor;
          break;
        case "BUT_Stielsensor1":
          m_EditSensor.SensorTyp = eSensor.Stielsensor;
          break;
        case "BUT_Stielsensor2":
          m_EditSensor.SensorTyp = eSensor.Ausleger3sensor;
          break;
        case "BUT_Schwenkauslegersensor":
          m_EditSensor.SensorTyp = eSensor.Schwenkauslegersensor;
          break;
        case "BUT_Löffelschwingensensor":
          m_EditSensor.SensorTyp = eSensor.Loeffelsensor;
          break;
        case "BUT_Schwenklöffelsensor":
          m_EditSensor.SensorTyp = eSensor.Schwenkloeffelsensor;
          break;
        case "BUT_Rotatorsensor":
          m_EditSensor.SensorTyp = eSensor.LoeffelRotatorsensor;
          break;
        case "BUT_SchwenkenTilt":
          m_EditSensor.SensorTyp = eSensor.RotatorSchwenksensor;
          break;
        case "BUT_OberwagenQuerSensor":
          m_EditSensor.SensorTyp = eSensor.OberwagenQuerNeigungssensor;
          break;
        case "BUT_OberwagenLgSensor":
          m_EditSensor.SensorTyp = eSensor.OberwagenLaengsNeigungssensor;
          break;
        case "BUT_Mastsensor":
          m_EditSensor.SensorTyp = eSensor.Mastsensor;
          break;
      }
    }

    private void MessungComplete(object sender, EventArgs_MessungComplete e)
    {
      // Ignored until a new measurement has been started.
      if(m_bEditmode == false)
      {
        return;
      }
      List<Cl_Adress_Value_Pair>
      list = e.Entries;
      try
      {
        double val;
        foreach(Cl_Adress_Value_Pair ent in list)
        {
          val = ent.Value;

          CL_Sensor_Modbus sensor = Cl_Global.m_clAllSensoren.Sensoren_Modbus.GetSensorByAdress(ent.Adress);   //der passende Sensor wird über die Adresse ermittelt
          // Addresses with no matching sensor are skipped.
          if(sensor == null)
          {
            continue;
          }
          else
          {
            // For this brand raw values are scaled by 360 / 65536, e.g. 16384 becomes 90.0; other
            // brands' values are stored as delivered.
            if(sensor.Brand == eFabrikat.Posital)
              val = ent.Value * 360.0 / 65536.0;
            else
              val = ent.Value;
            sensor.Val = val;
          }
        }
      }
      catch(Exception ex)
      {
        // An exception from the loop is logged and skips the rest of the batch, but the update
        // below still runs.
        obmeno.Util.Logger.writeToLogFile("Exception caught in FRM_SensorConfig.MessungComplete()! System message: " + ex.Message);
      }
      // The event may arrive off the UI thread; BeginInvoke queues UpdateValues on it without
      // waiting.
      this.BeginInvoke(new UpdaterDelegate(UpdateValues));
    }
    private void UpdateValues()
    {
      try
      {
        // Sensors whose name starts with "Oberwagen" feed the upper-carriage row; all others feed
        // the active row's angle label.
        if(!m_AktSensor.Name.StartsWith("Oberwagen"))
        {
          if(m_aktCalControl != null)
          {
            m_aktCalControl.LBL_Winkel_Text = String.Format(cultInfo.NumberFormat, "{0:F3}", m_AktSensor.Val);
          }
        }
        else
        {
          if(m_owAktCalControl != null)
          {
            double fValue = 0;
            // The row's rotation is the last GNSS heading plus the antenna-to-boom-axis angle,
            // with a NaN offset treated as 0.
            if(double.IsNaN(machine.Dimensions.WinkelAntennenAuslegerachse) == false)
              fValue = machine.Dimensions.WinkelAntennenAuslegerachse;
            m_owAktCalControl.Neigung = m_AktSensor.Val;
            // m_AktOw follows the live inclination, which lets the accept click in
            // BUT_New_Messung_Click proceed.
            m_AktOw = m_owAktCalControl.Neigung;
            m_owAktCalControl.Drehung = Cl_GNSS_Com.LastHeading().HeadingValue + fValue; //ermittelt sich solange das GPS-Signal verfügbar ist aus der Velocity-Vetkor-Message
          }
        }
      }
      catch(Exception ex)
      {
        // Exceptions, for example with no sensor selected, are logged and this update is dropped.
        obmeno.Util.Logger.writeToLogFile("Exception caught in FRM_SensorConfig.UpdateValues()! System message: " + ex.Message);
      }
    }
    private void ShowEntryMenu()
    {
      // Returns to the selection view by hiding the calibration panel and the measurement buttons;
      // callers hide panel3 themselves.
      BUT_CancelMessung.Visible = false;
      BUT_DeleteMessung.Visible = false;
      PANEL_Calibration.Visible = false;
      panel2.Visible = true;
      BUT_New_Messung.Visible = false;
    }

    private void Sensors_UserRoleChanged(eUserRole role)
    {
      // Experts get the combo boxes inside each row enabled and brought forward; other roles get
      // them disabled, text fields enabled and measurement buttons hidden. Children are matched by
      // name prefix.
      if(role == eUserRole.Expert)
      {
        foreach(Control ctrl in panel2.Controls)
        {
          if(ctrl.Name.StartsWith("PANEL"))
          {
            foreach(Control ctrle in ctrl.Controls)
            {
              if(ctrle.Name.StartsWith("COMBO"))
              {
                ctrle.Enabled = true;
                ctrle.BringToFront();
              }
            }
          }
        }
      }
      else
      {
        MessungButtons(TFRM_BandeU_Buttons.VisibleMode.hidden);
        foreach(Control ctrl in panel2.Controls)
        {
          if(ctrl.Name.StartsWith("PANEL"))
          {
            foreach(Control ctrle in ctrl.Controls)
            {
              if(ctrle.Name.StartsWith("COMBO"))
              {
                ctrle.Enabled = false;
              }
              if(ctrle.Name.StartsWith("TXT"))
              {
                ctrle.Enabled = true;
                ctrle.BringToFront();
              }
            }
          }
        }
      }
    }

    private void SensorValueChanged(Cl_SensorItem_Control ctrl, comboItem type)
    {
      // The row's Tag holds its sensor, set in Load; which property is edited depends on the combo
      // that changed.
      m_EditSensor = (CL_Sensor_Modbus)ctrl.Tag;
      switch(type)
      {
        case comboItem.Type:
          // The combo text must be an eBusType member name.
          m_EditSensor.BusTyp = (eBusType)Enum.Parse(typeof(eBusType), ctrl.Typ);
          break;
        case comboItem.Brand:
          // "2E" cannot be an enum member name because C# identifiers cannot begin with a digit,
          // so it maps to eFabrikat.TwoE by hand.
          if(ctrl.Fabrikat != "2E")
            m_EditSensor.Brand = (eFabrikat)Enum.Parse(typeof(eFabrikat), ctrl.Fabrikat);
          else
            m_EditSensor.Brand = eFabrikat.TwoE;
          break;
        case comboItem.Adress:
          byte oldAdress = m_EditSensor.Adresse;
          // Convert.ToByte accepts 0 to 255 and throws OverflowException outside that range.
          m_EditSensor.Adresse = Convert.ToByte(ctrl.Address);
          foreach(Cl_Sensor_Base snsr in Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren)
          {
            if(snsr is CL_Sensor_Modbus)
            {
              CL_Sensor_Modbus modbus = (CL_Sensor_Modbus)snsr;
              byte addIn = Convert.ToByte(ctrl.Address);
              // Another sensor, compared by name, already using the address triggers a message,
              // restores the old address on sensor and row, and returns before AnythingChanged is
              // set.
              if(modbus.Name != m_EditSensor.Name && modbus.Adresse == Convert.ToByte(ctrl.Address))
              {
                using(OBMENOMessageBoxen.ObmenoMessageBox mtsmb = new OBMENOMessageBoxen.ObmenoMessageBox(
                                                                                              OBMENOMessageBoxen.MsgTitle.OBMENOInformation,
                                                                                              OBMENOMessageBoxen.ButLayout.OnlyOK,
                                                                                              Cl_Global.m_clResources.GetResourceTranslation("FRM_SensorConfig_ERR_AddressInUse"),
                                                                                              new System.Drawing.Point(0, 0),
                                                                                              new System.Drawing.Size(720, 560)
                                                                                             ))
                {
                  if(mtsmb.ShowDialog() == DialogResult.OK)
                  {
                    mtsmb.Dispose();
                  }
                }
                m_EditSensor.Adresse = oldAdress;
                ctrl.Address = oldAdress;
                return;
              }
            }
          }
          break;
        case comboItem.Port:
          // A changed port stops measuring, sets the port on the sensor list and the measuring
          // system, restarts, and copies the port into each row, since the list holds one port for
          // all sensors.
          if(Cl_Global.m_clAllSensoren.Sensoren_Modbus.ComPort != ctrl.Port)
          {
            Cl_Global.m_clMesssystem.MessungStop();
            Cl_Global.m_clAllSensoren.Sensoren_Modbus.ComPort = ctrl.Port;
            Cl_Global.m_clMesssystem.ComPort = ctrl.Port;
            Cl_Global.m_clMesssystem.MessungStart();
            UpdatePortEntries(ctrl.Port);
          }
          break;
      }
      // A sensor not yet in the global list is added, the measuring system reloads its items
      // between stop and start, and the matching button gets the sensor as Tag so its next click
      // opens the calibration.
      if(Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Contains(m_EditSensor) == false)
      {
        Cl_Global.m_clAllSensoren.Sensoren_Modbus.Sensoren.Add(m_EditSensor);
        if(Cl_Global.m_clMesssystem != null)
        {
          Cl_Global.m_clMesssystem.MessungStop();
          Cl_Global.m_clMesssystem.UpdateSensorItems();
          Cl_Global.m_clMesssystem.MessungStart();
        }
        switch(m_EditSensor.SensorTyp)
        {
          case eSensor.Auslegersensor:
            BUT_Auslegersensor_1.Tag = m_EditSensor;
            break;
          case eSensor.Verstellauslegersensor:
            BUT_Auslegersensor_2.Tag = m_EditSensor;
            break;
          case eSensor.Stielsensor:
            BUT_Stielsensor1.Tag = m_EditSensor;
            break;
          case eSensor.Ausleger3sensor:
            BUT_Stielsensor2.Tag = m_EditSensor;
            break;
          case eSensor.Schwenkauslegersensor:
            BUT_Schwenkauslegersensor.Tag = m_EditSensor;
            break;
          case eSensor.Loeffelsensor:
            BUT_Löffelschwingensensor.Tag = m_EditSensor;
            break;
          case eSensor.Schwenkloeffelsensor:
            BUT_Schwenklöffelsensor.Tag = m_EditSensor;
            break;
          case eSensor.LoeffelRotatorsensor:
            BUT_Rotatorsensor.Tag = m_EditSensor;
            break;
          case eSensor.RotatorSchwenksensor:
            BUT_SchwenkenTilt.Tag = m_EditSensor;
            break;
          case eSensor.OberwagenQuerNeigungssensor:
            BUT_OberwagenQuerSensor.Tag = m_EditSensor;
            break;
          case eSensor.OberwagenLaengsNeigungssensor:
            BUT_OberwagenLgSensor.Tag = m_EditSensor;
            break;
          case eSensor.Mastsensor:
            BUT_Mast.Tag = m_EditSensor;
            break;
        }
        m_AktSensor = m_EditSensor;
      }
      AnythingChanged = true;
    }

    private void UpdatePortEntries(string port)
    {
      // Sets the port text of each sensor row in the selection view.
      foreach(Control ctrl in panel2.Controls)
      {
        if(ctrl.Name.StartsWith("PANEL"))
        {
          if(ctrl is Cl_SensorItem_Control)
            (ctrl as Cl_SensorItem_Control).Port = port;
        }
      }
    }

    private void VorzeichenWechseln(Boolean wechseln)
    {
      // Callback from the upper-carriage panel: stores the sign flag in the calibration and logs
      // it; ignored without a container.
      if(m_AktCalibrationContainer != null && m_AktCalibrationContainer.UpperCarriageCalibration != null)
      {
        AnythingChanged = true;
        ChangeLogText += "Vorzeichen geändert für OberwagenSensor : " + m_AktSensor.SensorTyp + "                \r\n";
        m_AktCalibrationContainer.UpperCarriageCalibration.ChangeSign = wechseln;
      }
    }

    private void HidePanelCalibrationHeader()
    {
      // Moves the settings area to the top of the calibration panel and hides the row header and
      // statistics labels, making room for the swing-boom control.
      PANEL_Settings.Location = new System.Drawing.Point(0, 0);
      LBL_Angle.Visible = false;
      LBL_Height.Visible = false;
      LBL_Winkel.Visible = false;
      LBL_StdAbw.Visible = false;

      LBL_DeltaHeight.Visible = false;
      LBL_TurnedIn.Visible = false;
      LBL_UseIt.Visible = false;
    }
    private void ShowPanelCalibrationHeader()
    {
      // Restores the designer position (7, 71) and the labels used by row-based calibration.
      PANEL_Settings.Location = new System.Drawing.Point(7, 71);
      LBL_Angle.Visible = true;
      LBL_Height.Visible = true;
      LBL_Winkel.Visible = true;
      LBL_StdAbw.Visible = true;

      LBL_DeltaHeight.Visible = true;
      LBL_TurnedIn.Visible = true;
      LBL_UseIt.Visible = true;
    }

    private void MessungButtons(VisibleMode vMode)
    {
      // Shows or hides New, Cancel and Delete together; BringToFront keeps them above panel2 and
      // panel3, whose areas overlap the buttons' row.
      if(vMode == VisibleMode.visible)
      {
        BUT_New_Messung.Visible = true;
        BUT_CancelMessung.Visible = true;
        BUT_DeleteMessung.Visible = true;
        BUT_New_Messung.BringToFront();
        BUT_CancelMessung.BringToFront();
        BUT_DeleteMessung.BringToFront();
      }
      else
      {
        BUT_New_Messung.Visible = false;
        BUT_CancelMessung.Visible = false;
        BUT_DeleteMessung.Visible = false;
      }
    }
  }
}
