/*
 * Persisted form of a workspace: the selected objects as name strings, plus layer settings, user
 * views and session settings. The constructor fills those three members with new empty objects, so
 * an info object built without a workspace still has them.
 */
using System;
using System.Collections.Generic;
using obmeno.Util;
using obmeno.Plan;
using aldenor.VDRAW;

namespace zendeNia
{
  public class Cl_Workspace_Info
  {
    public string Baustelle_Name = String.Empty;
    public string Entwurf_Name = String.Empty;
    public string Löffel_Name = String.Empty;
    public string Maschine_Name = String.Empty;
    public string Bagger_Name = String.Empty;

    internal CL_gV_LayerSettings m_clLayerStates = null;
    internal List<CL_VdView> m_alViews = null;
    internal Cl_SessionSettings m_sessionSettings = null;


    public Cl_Workspace_Info()
    {
      m_clLayerStates = new CL_gV_LayerSettings();
      m_alViews = new List<CL_VdView>();
      m_sessionSettings = new Cl_SessionSettings();
    }

    #region Properties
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
    /// Serializes a MemberwiseClone, a shallow copy that shares the same settings objects. Instead
    /// of a file path it passes the names "DataDir" and "Workspace_info_FileName" and an empty
    /// string to Cl_XmlSerDeser, and returns its result.
    /// </summary>
    public bool SerializeXML()
    {
      Cl_Workspace_Info clCloneWorkspace_Info = (Cl_Workspace_Info)this.MemberwiseClone();

      bool state = Cl_XmlSerDeser<Cl_Workspace_Info>.SerializeXML("DataDir", string.Empty, "Workspace_info_FileName", clCloneWorkspace_Info);
      return state;
    }

  }//end of class
}//end of namespace
