/*
 * Lets the user choose, for twelve item categories, which of five view flags are on, and stores
 * those choices in the user configuration. Each category has a designer row control, found by its
 * Name through m_button_map; m_item_map holds the current flags per category. Load reads the saved
 * settings from XML over the constructor defaults and pushes them to the rows with SetUIValues.
 * Closing with OK reads the rows back with GetUIValues and reconciles the global ItemsShown list;
 * Cancel only closes. OK and Cancel can also be passed along a chain of IHandles_Buttons controls
 * before this one closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jaltaVan;
using zendeNia;
using zendeNia.Global;
using obmeno.Util;

namespace garviLor.Forms_Configuration
{
    public partial class Cl_ItemsShown_Config : UserControl, IHandles_Buttons
    {
        /// <summary>
        /// m_currSize must be taken after InitializeComponent, because it is the baseline the
        /// SizeChanged handler divides by.
        /// </summary>
        public Cl_ItemsShown_Config()
        {
            InitializeComponent();
            m_currSize = Size;
        }

        /// <summary>
        /// Constructor used when hosted in a button form: it chains to the parameterless one first,
        /// so the child controls exist before the maps that refer to them by name are built.
        /// </summary>
        public Cl_ItemsShown_Config(TFRM_BandeU_Buttons tfrm) : this()
        {
            m_TFRM = tfrm;
            // The host's own auto-scaling is turned off; this control scales its children itself
            // in Cl_ItemsShown_config_SizeChanged.
            m_TFRM.AutoScaleMode = AutoScaleMode.None;
            m_TFRM.OkButton.Visible = true;

            // The order of this list is the order in which GetUIValues and SetUIValues visit the
            // rows.
            m_Category.AddRange(new[]
                                    {
                                        eItem.Abtrag,
                                        eItem.Auftrag,
                                        eItem.RechtsLinks,
                                        eItem.HoeheIst,
                                        eItem.HoeheSoll,
                                        eItem.RechtsWert,
                                        eItem.HochWert,
                                        eItem.NrCode,
                                        eItem.FortschrittKarte,
                                        eItem.Verdichtungswerte,
                                        eItem.GemessenePunkte,
                                        eItem.AbsteckPunkte
                                    });

            // Each string must equal a Name set in the designer file, since rows are looked up
            // with Controls.Find; a mismatch makes that row silently skipped.
            m_button_map = new Dictionary<eItem, string>
                               {
                                   {eItem.Abtrag, "ItemsShown_Control_Abtrag"},
                                   {eItem.Auftrag, "ItemsShown_Control_Auftrag"},
                                   {eItem.RechtsLinks, "ItemsShown_Control_ReLi"},
                                   {eItem.HoeheIst, "ItemsShown_Control_HoeheIst"},
                                   {eItem.HoeheSoll, "ItemsShown_Control_HoeheSoll"},
                                   {eItem.RechtsWert, "ItemsShown_Control_RechtsWert"},
                                   {eItem.HochWert, "ItemsShown_Control_HochWert"},
                                   {eItem.NrCode, "ItemsShown_Control_NrCode"},
                                   {eItem.FortschrittKarte, "ItemsShown_Control_FortschrittKarte"},
                                   {eItem.Verdichtungswerte, "ItemsShown_Control_Verdichtungswerte"},
                                   {eItem.GemessenePunkte, "ItemsShown_Control_PunkteGemessen"},
                                   {eItem.AbsteckPunkte, "ItemsShown_Control_AbsteckPunkte"}
                               };


            // Defaults that stay in effect for any category missing from the saved file. Every
            // category starts with laengsQuer and quer on and laengs and textMode off. plan is on
            // for every category except RechtsLinks and NrCode.
            m_item_map = new SerializableDictionary<eItem, ViewMode>()
                             {
                                 {
                                     eItem.Abtrag,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.Auftrag,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.RechtsLinks,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = false,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.HoeheIst,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.HoeheSoll,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.RechtsWert,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.HochWert,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.NrCode,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = false,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.FortschrittKarte,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.Verdichtungswerte,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.GemessenePunkte,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }, {
                                     eItem.AbsteckPunkte,
                                     new ViewMode
                                         {
                                             laengsQuer = true,
                                             plan = true,
                                             laengs = false,
                                             quer = true,
                                             textMode = false
                                         }
                                     }
                             };
        }

        /// <summary>
        /// Rescales children relative to the previous size, not the designer size. Example: going
        /// from 819x613 to 1638x920 gives a scale of (2.0, about 1.5). Each child's bounds are
        /// scaled by both factors, but fonts use only the smaller one, 1.5, so text never outgrows
        /// the narrower stretch.
        /// </summary>
        public void Cl_ItemsShown_config_SizeChanged(object sender, EventArgs e)
        {
            // In DevMode no rescaling happens and m_currSize is not updated.
            if (Cl_Global.DevMode) return;
            Font f;
            SizeF scale = SizeF.Empty;
            scale = new SizeF((float) Width/(float) m_currSize.Width, (float) Height/(float) m_currSize.Height);
            // The panel font is computed before the loop but assigned only after the children are
            // done.
            f = new Font (Font.Name, Font.Size * (scale.Width <scale.Height ? scale.Width : scale.Height) );
            Font panelFont = f;
            foreach (Control c in Controls)
            {
                f = new Font (c.Font.Name, c.Font.Size * (scale.Width <scale.Height ? scale.Width : scale.Height) );
                c.Scale (scale);
                c.Font = f;
            }
            Font = panelFont;
            // Storing the new size makes the next resize incremental. Two resizes of 2x and then
            // 0.5x return the layout to its start.
            m_currSize = Size;
        }

        /// <summary>
        /// Reads the settings straight from the XML file named by the file key. The flag is passed
        /// by reference, so the deserializer may change it.
        /// </summary>
        public void Cl_ItemsShown_config_Load(object sender, EventArgs e)
        {
            Cl_All_Objekte_UserConfig cl_all_Objekte_UserConfig =
                obmeno.Util.Cl_XmlSerDeser<Cl_All_Objekte_UserConfig>.DeserializeXMLFile(Cl_Global.FilenameOfFilekey("All_Objects_UserConf_info_FileName"),
                                                   ref Cl_Global.m_doNotSaveXmls);

            Cl_ItemsShown_Container plist = cl_all_Objekte_UserConfig.ItemsShown;

            // Only categories present in the file overwrite their defaults. If a category appears
            // twice, the later entry wins.
            foreach (Cl_ItemsShown p in plist.ItemsShown)
            {
                m_item_map[p.ItemCategory] = p.ItemViewMode;
            }

            // The map must be filled before SetUIValues copies it into the row controls.
            SetUIValues();
            Refresh();
        }

        /// <summary>
        /// Copies each row's five flags into a new ViewMode. It writes that value both into the
        /// global ItemsShown list and into m_item_map.
        /// </summary>
        private void GetUIValues()
        {
            foreach (eItem _item in m_Category)
            {
                string _controlname = m_button_map[_item];
                try
                {
                    // Searching all children finds the row even if it is nested. Index 0 throws if
                    // nothing is found, and the catch then skips this category.
                    Control[] _controls = Controls.Find(_controlname, true);
                    Cl_ItemsShown_Control _control = _controls[0] as Cl_ItemsShown_Control;

                    ViewMode _viemmode = new ViewMode
                    {
                        laengsQuer = _control.LQ,
                        plan = _control.Plan,
                        laengs = _control.Laengs,
                        quer = _control.Quer,
                        textMode = _control.TextMode
                    };

                    Cl_ItemsShown_Container plist =
                        Cl_Global.All_Objekte_UserConfig.ItemsShown;

                    // If no entry exists, Find returns null and Remove simply does nothing. Either
                    // way a fresh entry for the category is appended, so one entry per category is
                    // kept.
                    Cl_ItemsShown _prop = plist.ItemsShown.Find(o => o.ItemCategory == _item);
                    plist.ItemsShown.Remove(_prop);
                    plist.ItemsShown.Add(new Cl_ItemsShown(_item, _viemmode));

                    // m_item_map is updated last, so a failure earlier in the block leaves both
                    // the list and the map unchanged for this item.
                    m_item_map[_item] = _viemmode;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Mirrors GetUIValues in the other direction, writing m_item_map into the rows. Missing
        /// rows or missing keys fall into the catch and are skipped.
        /// </summary>
        private void SetUIValues()
        {
            foreach (eItem _item in m_Category)
            {
                string _controlname = m_button_map[_item];
                try
                {
                    Control[] _controls = Controls.Find(_controlname, true);
                    Cl_ItemsShown_Control _control = _controls[0] as Cl_ItemsShown_Control;

                    ViewMode _view = m_item_map[_item];

                    _control.LQ = _view.laengsQuer;
                    _control.Plan = _view.plan;
                    _control.Laengs = _view.laengs;
                    _control.Quer = _view.quer;
                    _control.TextMode = _view.textMode;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Raised from OnDialogClose on both OK and Cancel, with no indication of which one was
        /// chosen.
        /// </summary>
        public event EventHandler DialogClose;

        /// <summary>
        /// Runs the shared close sequence. It first deregisters the OK handler, then harvests the
        /// UI when saving, then notifies listeners, and finally reconciles the stored list.
        /// </summary>
        private void OnDialogClose(bool saveChanges)
        {
            // m_TFRM is null when the parameterless constructor was used, so in that case there is
            // nothing to deregister.
            if (m_TFRM != null) m_TFRM.DeregisterOK(new Button_Click_delegate(m_Button_OK_Click));

            // This must run before DialogClose fires, so listeners already see the updated global
            // list and map.
            if (saveChanges) GetUIValues();

            if (DialogClose != null)
            {
                DialogClose(this, EventArgs.Empty);
            }

            // Listeners are notified before the reconciliation below runs.
            if (!saveChanges) return;

            Cl_ItemsShown_Container plist = Cl_Global.All_Objekte_UserConfig.ItemsShown;

            // Reconciles every category in the map against the global list. A category is kept
            // only if at least one of its five flags is set. New entries are added, and changed
            // entries are replaced. Entries with all five flags off are removed, so a row with
            // everything unticked leaves no entry behind. An absent entry with all flags off stays
            // absent.
            foreach (eItem _item in m_item_map.Keys)
            {
                bool _save = m_item_map[_item].laengsQuer || m_item_map[_item].plan || m_item_map[_item].laengs ||
                             m_item_map[_item].quer || m_item_map[_item].textMode;
                Cl_ItemsShown _prop_old = plist.ItemsShown.Find(o => o.ItemCategory == _item);
                Cl_ItemsShown _prop_new = new Cl_ItemsShown(_item, m_item_map[_item]);
                if (_prop_old == null && _save)
                {
                    plist.ItemsShown.Add(_prop_new);
                    continue;
                }
                else if (_prop_old != null && _save)
                {
                    // Whether two view modes count as different depends on how ViewMode defines
                    // !=.
                    bool _geaendert = _prop_old.ItemViewMode != _prop_new.ItemViewMode;
                    if (_geaendert)
                    {
                        plist.ItemsShown.Remove(_prop_old);
                        plist.ItemsShown.Add(_prop_new);
                    }
                }
                else if (_prop_old != null && !_save)
                {
                    plist.ItemsShown.Remove(_prop_old);
                }
            }
        }

        /// <summary>
        /// OK saves: the UI values are harvested and written before the dialog closes.
        /// </summary>
        private void m_Button_OK_Click(object sender, EventArgs e)
        {
            OnDialogClose(true);
        }

        /// <summary>
        /// Cancel closes without reading the rows or touching the stored list.
        /// </summary>
        private void m_Button_Cancel_Click(object sender, EventArgs e)
        {
            OnDialogClose(false);
        }

        #region IHandles_Buttons

        /// <summary>
        /// Links both ways: next records this control as its previous one, and this control
        /// forwards OK and Cancel to next.
        /// </summary>
        public virtual void Wire_Next(IHandles_Buttons next)
        {
            next.Wire(this);
            m_INextControl = next;
        }

        public virtual void Unwire()
        {
            // Clears only the forward link. The next control called this on its predecessor before
            // closing itself.
            m_INextControl = null;
        }

        /// <summary>
        /// Forwarding order is next control, then the delegate, then closing here. Only the last
        /// control in a chain without a delegate actually saves. Before it closes, it detaches
        /// itself from its predecessor.
        /// </summary>
        public virtual void PerformOk()
        {
            if (m_INextControl != null)
            {
                m_INextControl.PerformOk();
            }
            else if (m_PerformNextDelegate != null)
            {
                m_PerformNextDelegate();
            }
            else
            {
                if (m_IPrevControl != null) m_IPrevControl.Unwire();
                OnDialogClose(true);
            }
        }

        /// <summary>
        /// Same routing as PerformOk, but the final close discards changes and uses the separate
        /// cancel delegate.
        /// </summary>
        virtual public void PerformCancel()
        {
            if (m_INextControl != null)
            {
                m_INextControl.PerformCancel();
            }
            else if (m_PerformNextDelegateCancel != null)
            {
                m_PerformNextDelegateCancel();
            }
            else
            {
                if (m_IPrevControl != null) m_IPrevControl.Unwire();
                OnDialogClose(false);
            }
        }

        /// <summary>
        /// Called by the predecessor's Wire_Next. The stored reference is used only to unwire on
        /// close.
        /// </summary>
        virtual public void Wire(IHandles_Buttons prev)
        {
            m_IPrevControl = prev;
        }

        #endregion IHandles_Buttons

        #region Properties

        private TFRM_BandeU_Buttons m_TFRM = null;
        /// <summary>
        /// Fixed visiting order of the categories, filled by the hosting constructor. With the
        /// parameterless constructor it stays empty, so the get and set passes do nothing.
        /// </summary>
        List<eItem> m_Category = new List<eItem>();
        protected IHandles_Buttons m_INextControl = null;
        protected IHandles_Buttons m_IPrevControl = null;
        protected DelegatePerformNext m_PerformNextDelegate = null;
        protected DelegatePerformNext m_PerformNextDelegateCancel = null;
        /// <summary>
        /// Current flags per category: filled with defaults, overwritten on Load and by
        /// GetUIValues, and read when OK reconciles the stored list.
        /// </summary>
        SerializableDictionary<eItem, ViewMode> m_item_map;
        private Dictionary<eItem, string> m_button_map;
        private Cl_ItemsShown_Control m_ItemsShownControl = null;

        /// <summary>
        /// Size at the last rescale, used as the divisor for the next one.
        /// </summary>
        private Size m_currSize;

        /// <summary>
        /// Consulted by PerformOk only when no next control is wired; when set, it replaces this
        /// control's own close.
        /// </summary>
        public DelegatePerformNext PerformNextDelegate
        {
            get { return m_PerformNextDelegate; }
            set { m_PerformNextDelegate = value; }
        }

        /// <summary>
        /// Cancel counterpart of PerformNextDelegate, checked only when no next control is wired.
        /// </summary>
        public DelegatePerformNext PerformNextDelegateCancel
        {
            get { return m_PerformNextDelegateCancel; }
            set { m_PerformNextDelegateCancel = value; }
        }

        #endregion Properties
    }
}
