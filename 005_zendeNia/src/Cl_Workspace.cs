/*
 * Holds the current selection of site, design, bucket, machine and excavator, together with layer
 * settings, saved views and session settings. GetInfoObject reduces the selections to their names
 * and hands the settings objects over by reference, and SerializeXML writes that info object. Both
 * constructors create the view list, while the other members stay null until set.
 */
using System;
using System.Collections.Generic;
using obmeno.Util;
using obmeno;
using obmeno.Plan;
using aldenor.GEO;
using aldenor.VDRAW;
using zendeNia.Global;
using System.Windows.Forms;

namespace zendeNia
{
	public class Cl_Workspace
	{
		#region Private Member

		private Cl_Baustelle m_clBaustelle = null;
		private Cl_Entwurf m_clEntwurf = null;
		private Cl_Löffel m_clLöffel = null;
		private Cl_Maschine m_clMaschine = null;
		private Cl_Bagger m_clBagger = null;

		private CL_gV_LayerSettings m_clLayerStates = null;
		private List<CL_VdView> m_alViews = null;
		private Cl_SessionSettings m_sessionSettings = null;

		#endregion

		#region Constructors

		public Cl_Workspace()
		{
			m_alViews = new List<CL_VdView>();
		}

		public Cl_Workspace(Cl_Workspace_Info info)
		{

			m_alViews = new List<CL_VdView>();

		}

		#endregion

		#region Properties

		public Cl_Maschine Maschine
		{
			get { return this.m_clMaschine; }
			set { this.m_clMaschine = value; }
		}

		public Cl_Löffel Löffel
		{
			get { return this.m_clLöffel; }
			set { this.m_clLöffel = value; }
		}

		public Cl_Entwurf Entwurf
		{
			get { return this.m_clEntwurf; }
			set { this.m_clEntwurf = value; }
		}

		public Cl_Baustelle Baustelle
		{
			get { return this.m_clBaustelle; }
			set { this.m_clBaustelle = value; }
		}

		public Cl_Bagger Bagger
		{
			get { return this.m_clBagger; }
			set { this.m_clBagger = value; }
		}

		public CL_gV_LayerSettings LayerStates
		{
			get { return this.m_clLayerStates; }
			set { m_clLayerStates = value; }
		}

		public List<CL_VdView> UserViews
		{
			get { return this.m_alViews; }
			set { m_alViews = value; }
		}

		public Cl_SessionSettings SessionSettings
		{
			get { return this.m_sessionSettings; }
			set { m_sessionSettings = value; }
		}

		#endregion

		/// <summary>
		/// A null selection leaves the matching name as String.Empty, and a null settings member
		/// keeps the defaults created by the info constructor. Non-null layer states, views and
		/// session settings are the same objects the workspace uses, so later changes show up in
		/// the info.
		/// </summary>
		public Cl_Workspace_Info GetInfoObject()
		{
			Cl_Workspace_Info clWorkspace_Info = new Cl_Workspace_Info();
			if (m_clBaustelle != null) clWorkspace_Info.Baustelle_Name = this.m_clBaustelle.Name;
			if (m_clEntwurf != null) clWorkspace_Info.Entwurf_Name = this.m_clEntwurf.Name;
			if (m_clLöffel != null) clWorkspace_Info.Löffel_Name = this.m_clLöffel.Name;
			if (m_clMaschine != null) clWorkspace_Info.Maschine_Name = this.m_clMaschine.Name;
			if (m_clBagger != null) clWorkspace_Info.Bagger_Name = this.m_clBagger.Name;
			if (m_clLayerStates != null) clWorkspace_Info.LayerStates = this.m_clLayerStates;
			if (m_alViews != null) clWorkspace_Info.UserViews = this.m_alViews;
			if (m_sessionSettings != null) clWorkspace_Info.SessionSettings = this.m_sessionSettings;
			return clWorkspace_Info;
		}

		/// <summary>
		/// Compares ViewName exactly, case included, and stops at the first match.
		/// </summary>
		public bool ExistVdView(string csViewName)
		{
			for (int i = 0; i < m_alViews.Count; i++) if (m_alViews[i].ViewName.Equals(csViewName)) return true;
			return false;
		}

		/// <summary>
		/// Returns the first view with that exact name, or null.
		/// </summary>
		public CL_VdView GetVdView(string csViewName)
		{
			for (int i = 0; i < m_alViews.Count; i++) if (m_alViews[i].ViewName.Equals(csViewName)) return m_alViews[i];
			return null;
		}

		/// <summary>
		/// Removes only the first view with the name; nothing happens if none matches.
		/// </summary>
		public void ClearView(string csViewName)
		{
			for (int i = 0; i < m_alViews.Count; i++)
			{
				if (m_alViews[i].ViewName.Equals(csViewName))
				{
					m_alViews.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Maps the four known views to their stored names. Any other value leaves an empty string,
		/// so only a view named "" could then be removed.
		/// </summary>
		public void ClearView(talreLia.eView eAktView)
		{
			String _cs = String.Empty;

			switch (eAktView)
			{
				case talreLia.eView.Top: _cs = "View_TOP"; break;
				case talreLia.eView.Top_Forward: _cs = "View_TOPFORWARD"; break;
				case talreLia.eView.Crosswise: _cs = "View_CROSSWISE"; break;
				case talreLia.eView.Lengthwise: _cs = "View_LENGTHWISE"; break;
			}
			ClearView(_cs);
		}

		public void ResetViews()
		{
			m_alViews.Clear();
		}

		/// <summary>
		/// Requires LayerStates to have been set, since the field starts null.
		/// </summary>
		public void ResetLayerStates()
		{
			m_clLayerStates.Clear();
		}

		/// <summary>
		/// Writes through a fresh info object from GetInfoObject, so the file holds names rather
		/// than the selected objects.
		/// </summary>
		public bool SerializeXML()
		{
			Cl_Workspace_Info clWorkspace_Info = GetInfoObject();
			return clWorkspace_Info.SerializeXML();
		}
	}//end of class
}//end of namespace
