/*
 * Pairs a WinForms Button with an Action_delegate so the two can be stored and passed as one node;
 * it holds the references only and has no behavior of its own.
 */
using System;
using System.Windows.Forms;

namespace zendeNia
{
	public class Cl_Baggereinstellungen_Node
	{
		#region Member Variables
		
		private Button m_button;
		private Action_delegate m_action;

		#endregion Member Variables
		
		#region Constructor

		/// <summary>
		/// Both arguments are stored as given, with no null checks.
		/// </summary>
		public Cl_Baggereinstellungen_Node(Button but, Action_delegate dlgt)
		{
			m_button = but;
			m_action = dlgt;
		}

		#endregion Constructor
		
		#region Properties

		public Button Button
		{
			get { return this.m_button; }
			set { this.m_button = value; }
		}
		
		public Action_delegate Action
		{
			get { return this.m_action; }
			set { this.m_action = value; }
		}
		
		#endregion Properties
	}
}
