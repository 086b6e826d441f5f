/*
 * Configuration panel whose list edit control is wired as its successor at construction, so Ok and
 * Cancel on this panel go to the list box. m_Liste holds the list entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using garviLor.Forms_Configuration;

using zendeNia;
using jaltaVan;
using zendeNia.Global;

namespace garviLor.Forms_Configuration
	{
	public partial class Cl_Panel_Config_List: Cl_Panel_Config_Base
		{
		#region Felder........................................................................
		protected garviLorListBox_Edit LISTBOX_Edit;

		protected List<string> m_Liste = new List<string>();	//Liste der Einträge

		protected TFRM_BandeU_Buttons m_TFRM = null;
		#endregion

		#region ctors.........................................................................

		public Cl_Panel_Config_List()
			{
			InitializeComponent();
			// Must come after InitializeComponent, because Listbox is null until then.
			Wire_Next(Listbox);
			}
		#endregion

		#region Properties....................................................................
		/// <summary>
		/// The setter only replaces the field; it does not rewire the chain or add the control to
		/// Controls.
		/// </summary>
		public garviLorListBox_Edit Listbox
			{
			get
				{  return this.LISTBOX_Edit;	}
			set
				{  this.LISTBOX_Edit = value;	} }
		#endregion
		}
	}
