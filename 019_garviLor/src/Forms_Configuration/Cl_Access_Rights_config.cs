/*
 * Lets the user choose which of three roles (admin, expert, novice) may access each of seven
 * settings categories. The constructor sets a default access table, the list of categories to show
 * and a map from each category to the Name of its child control. Load reads the user-config XML
 * file, lays its stored entries over the defaults and pushes them into the child controls. On OK,
 * either from the host form or from the button chain, OnDialogClose reads the controls back,
 * writes them into a freshly loaded copy of the config, saves it to the same file and logs an info
 * entry. Resizing rescales the children and fonts relative to the last recorded size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using jaltaVan;
using zendeNia;
using zendeNia.Global;
using log4net;
using obmeno.Util;
using garviLor.Forms_Configuration;


namespace garviLor.Forms_Configuration
{
  public partial class Cl_Access_Rights_config : UserControl, IHandles_Buttons
  {
    private TFRM_BandeU_Buttons m_TFRM = null;

    /// <summary>
    /// Current access per category. It starts with defaults in which no category allows novices and
    /// Automatik_Hydraulik allows admins only. File values replace the defaults in Load, and UI
    /// values replace them in GetUIValues.
    /// </summary>
    private SerializableDictionary<eCategory, AccessPerRole> m_access_map;
    /// <summary>
    /// Sets which categories GetUIValues and SetUIValues walk, and in what order.
    /// </summary>
    private List<eCategory> m_Category = new List<eCategory>();

    /// <summary>
    /// Values must equal the designer's Name strings, because the controls are located with
    /// Controls.Find by name.
    /// </summary>
    private Dictionary<eCategory, string> m_button_map;

    #region Ctors

    private Cl_Access_Rights_config()
    {
      InitializeComponent();
      // Framework autoscaling is turned off because the SizeChanged handler does the scaling
      // itself. m_currSize records the designer size (600x520) as the first baseline.
      AutoScaleMode = AutoScaleMode.None;
      m_currSize = Size;
    }

    public Cl_Access_Rights_config(TFRM_BandeU_Buttons tfrm)
      : this()
    {
      m_TFRM = tfrm;
      // With a host form, its OK button is routed to m_Button_OK_Click. OnDialogClose deregisters
      // it again.
      if (m_TFRM != null)
      {
        m_TFRM.RegisterOK(m_Button_OK_Click);

        m_TFRM.AutoScaleMode = AutoScaleMode.None;
        m_TFRM.OkButton.Visible = true;
      }
      m_Category.AddRange(new eCategory[]{
        eCategory.Anbaugeräte,
        eCategory.Angezeigte_Elemente,
        eCategory.Automatik_Hydraulik,
        eCategory.Baggereinstellungen,
        eCategory.Bildschirmanzeige,
        eCategory.Einheiten,
        eCategory.Empfängereinstellungen});

      m_button_map = new Dictionary<eCategory, string>()
      {
        {eCategory.Anbaugeräte,"cl_Access_RightsControl_Anbaugeräte" },
        {eCategory.Angezeigte_Elemente,"cl_Access_RightsControl_Angezeigte_Elemente" },
        {eCategory.Automatik_Hydraulik,"cl_Access_RightsControl_Automatik_Hydraulik" },
        {eCategory.Baggereinstellungen,"cl_Access_RightsControl_Baggereinstellungen" },
        {eCategory.Bildschirmanzeige,"cl_Access_RightsControl_Bildschirmanzeige" },
        {eCategory.Einheiten,"cl_Access_RightsControl_Einheiten" },
        {eCategory.Empfängereinstellungen,"cl_Access_RightsControl_Empfängereinstellungen" }
      };

      m_access_map = new SerializableDictionary<eCategory, AccessPerRole>()
      {
        {eCategory.Anbaugeräte, new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false } },
        {eCategory.Angezeigte_Elemente, new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false } },
        {eCategory.Automatik_Hydraulik, new AccessPerRole() { adminAccess = true, expertAccess = false, noviceAccess = false } },
        {eCategory.Baggereinstellungen, new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false } },
        {eCategory.Bildschirmanzeige, new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false } },
        {eCategory.Einheiten, new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false } },
        {eCategory.Empfängereinstellungen, new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false } }
      };
    }
    #endregion

    #region Resizing

    Size m_currSize;

    /// <summary>
    /// Each axis is scaled by new size divided by old size, and fonts use the smaller factor.
    /// Example: 600x520 to 900x780 gives 1.5 on both axes, so 8.25pt becomes 12.375pt. 600x520 to
    /// 1200x520 gives 2.0 and 1.0, so widths double while fonts keep their size.
    /// </summary>
    public void Cl_Access_Rights_config_SizeChanged(object sender, EventArgs e)
    {
      // In dev mode nothing is scaled and m_currSize is not updated.
      if (Cl_Global.DevMode)
        return;

      Font newFont;
      SizeF scaleFactor = SizeF.Empty;

      scaleFactor = new SizeF(Width / (float)m_currSize.Width, Height / (float)m_currSize.Height);

      Font panelFont = new Font(Font.Name, Font.Size * (scaleFactor.Width < scaleFactor.Height ?
        scaleFactor.Width : scaleFactor.Height));

      foreach (Control control in Controls)
      {
        newFont = new Font(control.Font.Name, control.Font.Size * (scaleFactor.Width < scaleFactor.Height ?
          scaleFactor.Width : scaleFactor.Height));

        control.Scale(scaleFactor);  // Defined by inheriting from Control
        control.Font = newFont;
      }
      Font = panelFont;

      // The next resize is then scaled relative to this size, not the original one.
      m_currSize = Size;
    }
    #endregion

    public void Cl_Access_Rights_config_Load(object sender, EventArgs e)
    {
      // Each stored entry replaces the default for its category, and categories missing from the
      // file keep their defaults. Categories in the file that are not in m_Category enter the map
      // but get no control.
      Cl_All_Objekte_UserConfig obj = Cl_XmlSerDeser<Cl_All_Objekte_UserConfig>.DeserializeXMLFile(
        Cl_Global.FilenameOfFilekey("All_Objects_UserConf_info_FileName"), ref Cl_Global.m_doNotSaveXmls);
      Cl_AccessRight_Container cont = obj.AccessRights;

      foreach (Cl_AccessRight acc in cont.AccessRights)
      {
        m_access_map[acc.Category] = acc.AccPerRole;
      }

      SetUIValues();

      Refresh();
    }


    /// <summary>
    /// Copies each control's three checkboxes into m_access_map. A missing control makes results[0]
    /// throw, and a wrong type gives a null cast. Either exception is swallowed, so that category
    /// keeps its previous value.
    /// </summary>
    private void GetUIValues()
    {
      foreach (eCategory cat in m_Category)
      {
        String s = m_button_map[cat];
        try
        {
          Control[] results = Controls.Find(s, true);
          Cl_AccessRights_Control control = results[0] as Cl_AccessRights_Control;
          AccessPerRole acc = new AccessPerRole()
          {
            adminAccess = control.AdminAllow,
            expertAccess = control.ExpertAllow,
            noviceAccess = control.NoviceAllow
          };
          m_access_map[cat] = acc;
        }
        catch { }
      }
    }

    /// <summary>
    /// Mirror of GetUIValues. If a control can't be found, it keeps its designer state.
    /// </summary>
    private void SetUIValues()
    {
      foreach (eCategory cat in m_Category)
      {
        String s = m_button_map[cat];
        try
        {
          Control[] results = Controls.Find(s, true);
          Cl_AccessRights_Control control = results[0] as Cl_AccessRights_Control;
          AccessPerRole acc = m_access_map[cat];
          control.NoviceAllow = acc.noviceAccess;
          control.AdminAllow = acc.adminAccess;
          control.ExpertAllow = acc.expertAccess;
        }
        catch { }
      }
    }

    public event EventHandler DialogClose;
    /// <summary>
    /// Deregistering first stops a second OK click on the host from reaching this method again.
    /// DialogClose is raised before any saving. The file is reloaded before writing so that the
    /// other sections of the config are kept as stored.
    /// </summary>
    private void OnDialogClose(bool saveChanges)
    {
      if (m_TFRM != null)
        m_TFRM.DeregisterOK(m_Button_OK_Click);

      if (DialogClose != null)
      {
        DialogClose(this, EventArgs.Empty);
      }

      if (saveChanges)
      {
        GetUIValues();
        Cl_All_Objekte_UserConfig obj = Cl_XmlSerDeser<Cl_All_Objekte_UserConfig>.DeserializeXMLFile(
          Cl_Global.FilenameOfFilekey("All_Objects_UserConf_info_FileName"),
          ref Cl_Global.m_doNotSaveXmls);

        Cl_AccessRight_Container container = obj.AccessRights;
        var enumerator = m_access_map.Keys.GetEnumerator();
        while (enumerator.MoveNext())
        {
          // Every key of m_access_map needs a matching entry in the loaded list, because Find
          // returns null otherwise.
          Cl_AccessRight right = container.AccessRights.Find(r => r.Category == enumerator.Current);
          right.AccPerRole = m_access_map[right.Category];
        }

        Cl_XmlSerDeser<Cl_All_Objekte_UserConfig>.SerializeObject(Cl_Global.FilenameOfFilekey(
          "All_Objects_UserConf_info_FileName"), obj);
        // Records the access-rights write in the tool log with the current time.
        Cl_Log.ToolLogger.add_Info(Cl_Global.FilenameOfFilekey(Global_Enums.eToolLoggerData.InfoFilePath.ToString()), Cl_ALDENOR_Log.InfoId.acc_shift_write.ToString(),
          DateTime.Now);
      }
    }

    private void m_Button_OK_Click(object sender, EventArgs e)
    {
      OnDialogClose(true);
    }

    private void m_Button_Cancel_Click(object sender, EventArgs e)
    {
      OnDialogClose(false);
    }



    #region IHandles_Buttons implementation

    /// <summary>
    /// Links for a chain of controls that share the OK/Cancel buttons, together with delegates to
    /// hand off to an external next step.
    /// </summary>
    protected IHandles_Buttons m_INextControl = null;
    protected IHandles_Buttons m_IPrevControl = null;
    protected DelegatePerformNext m_PerformNextDelegate = null;
    protected DelegatePerformNext m_PerformNextDelegateCancel = null;

    /// <summary>
    /// Also tells next who its predecessor is, so the last control can unwire it when closing.
    /// </summary>
    public virtual void Wire_Next(IHandles_Buttons next)
    {
      next.Wire(this);
      m_INextControl = next;
    }

    public virtual void Unwire()
    {
      m_INextControl = null;
    }

    /// <summary>
    /// OK travels down the chain. Only the control with neither a next control nor a delegate
    /// closes and saves, so this control saves its own changes here only when it is last.
    /// </summary>
    public virtual void PerformOk()
    {
      if (m_INextControl != null)
      {
        m_INextControl.PerformOk();   // Calls next control
      }
      else if (m_PerformNextDelegate != null)
      {
        m_PerformNextDelegate();     // Calls external next control
      }
      else   // last control needs this call
      {
        if (m_IPrevControl != null)
          m_IPrevControl.Unwire();

        OnDialogClose(true);
      }
    }

    /// <summary>
    /// Same path as PerformOk, but the last control closes without saving.
    /// </summary>
    public virtual void PerformCancel()
    {
      if (m_INextControl != null)
      {
        m_INextControl.PerformCancel();   // Calls next control
      }
      else if (m_PerformNextDelegateCancel != null)
      {
        m_PerformNextDelegateCancel();    // Calls external next control
      }
      else // last control needs this call
      {
        if (m_IPrevControl != null)
          m_IPrevControl.Unwire();

        OnDialogClose(false);
      }
    }

    public virtual void Wire(IHandles_Buttons prev)
    {
      m_IPrevControl = prev;
    }

    public DelegatePerformNext PerformNextDelegate
    {
      get { return m_PerformNextDelegate; }
      set { m_PerformNextDelegate = value; }
    }

    public DelegatePerformNext PerformNextDelegateCancel
    {
      get { return m_PerformNextDelegateCancel; }
      set { m_PerformNextDelegateCancel = value; }
    }

    #endregion IHandles_Buttons implementation
  }
}
