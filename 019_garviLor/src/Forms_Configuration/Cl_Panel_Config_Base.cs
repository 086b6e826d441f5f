/*
 * Base user control for configuration panels that passes Ok and Cancel along a chain of
 * IHandles_Buttons handlers. Wire_Next links a successor and makes this panel its predecessor. Ok
 * or Cancel goes to the successor if there is one, otherwise to the matching delegate, otherwise
 * to the predecessor's Unwire, which drops the predecessor's link to this panel. The machine
 * objects and workspace are read from Cl_Global when the panel is created.
 */
using System;
using System.Windows.Forms;

using garviLor.Forms_Configuration;

using jaltaVan;
using zendeNia;
using zendeNia.Global;


namespace garviLor.Forms_Configuration
	{
	public partial class Cl_Panel_Config_Base:  UserControl, IHandles_Buttons
		{
		#region Felder.......................................................................
		/// <summary>
		/// Both fields are copied from Cl_Global by the field initializers, so if Cl_Global later
		/// swaps these references, this panel keeps the old ones.
		/// </summary>
		protected Cl_All_Objekte_Maschine m_AllObjekte = Cl_Global.All_Objekte_Maschine;
		protected Cl_Workspace m_Workspace = Cl_Global.Workspace;
		protected IHandles_Buttons m_INextControl = null;
		protected IHandles_Buttons m_IPrevControl = null;

		/// <summary>
		/// Delegate wird bei Ok-Buton ausgelöst, wenn kein Nächster vorhanden
		/// </summary>
		protected DelegatePerformNext m_PerformNextDelegate = null;

		/// <summary>
		/// Delegate wird bei Cancel-Buton ausgelöst, wenn kein Nächster vorhanden
		/// </summary>
		protected DelegatePerformNext m_PerformNextDelegateCancel = null;

		#endregion

		#region ctors........................................................................
		public Cl_Panel_Config_Base()
			{
			InitializeComponent();
			}
		#endregion

		#region public Properties............................................................
		/// <summary>
		/// Delegate wird bei Ok-Buton ausgelöst, wenn kein Nächster vorhanden
		/// </summary>
		public DelegatePerformNext PerformNextDelegate
			{
			get
				{
				return m_PerformNextDelegate;
				}
			set
				{
				m_PerformNextDelegate = value;
				}
			}

		/// <summary>
		/// Delegate wird bei Cancel-Buton ausgelöst, wenn kein Nächster vorhanden
		/// </summary>
		public DelegatePerformNext PerformNextDelegateCancel
			{
			get
				{
				return m_PerformNextDelegateCancel;
				}
			set
				{
				m_PerformNextDelegateCancel = value;
				}
			}
		#endregion

		#region public Methoden IHandles_Buttons..............................................
		public virtual void Wire(IHandles_Buttons prev)
			{
			this.m_IPrevControl = prev;
			}

		public virtual void Wire_Next(IHandles_Buttons next)
			{
			// next.Wire(this) runs before m_INextControl is stored, so an override of Wire in the
			// successor sees this panel as not yet linked.
			next.Wire(this);
			this.m_INextControl = next;
			}

		/// <summary>
		/// Only the successor link is cleared; m_IPrevControl stays, so later Ok or Cancel here
		/// fall back to the delegate or the predecessor.
		/// </summary>
		public virtual void Unwire()
			{
			this.m_INextControl = null;
			}

		public virtual void PerformOk()
			{
			// Example: with no successor, no delegate and a predecessor set, Ok unwires the
			// predecessor, so its next Ok no longer reaches this panel.
			if (this.m_INextControl != null)
				m_INextControl.PerformOk();
			else if(m_PerformNextDelegate != null)
				m_PerformNextDelegate();
			else if (this.m_IPrevControl != null)
				m_IPrevControl.Unwire();
			}

		public virtual void PerformCancel()
			{  
			// Same order as PerformOk, but using the cancel delegate.
			if (this.m_INextControl != null)
				m_INextControl.PerformCancel();
			else if(m_PerformNextDelegateCancel != null)
				m_PerformNextDelegateCancel();
			else if (this.m_IPrevControl != null)
				m_IPrevControl.Unwire();
			}
		#endregion
		}
	}
