/*
 * Groups an old-format point container, an old-format line container and a Gewerk string so they
 * can be written to XML together. Both SerializeXML overloads write a MemberwiseClone. That copy
 * is shallow, so the clone shares the same Points and Lines objects as this instance.
 */
using System;
using obmeno.Util;
using System.Xml.Serialization;
using System.IO;
using zendeNia.Global;

namespace zendeNia
{
  public class Cl_All_PointsPolyLinesOld
  {
    private Cl_PointContainerOld m_points = new Cl_PointContainerOld();
    private Cl_LineContainerOld m_lines = new Cl_LineContainerOld();
    private String m_baustelleGewerk = String.Empty;

    public Cl_All_PointsPolyLinesOld()
    {
    }

    public Cl_All_PointsPolyLinesOld(String gewerk)
    {
      m_baustelleGewerk = gewerk;
    }

    #region Properties

    public string Gewerk
    {
      get { return this.m_baustelleGewerk; }
      set { this.m_baustelleGewerk = value; }
    }

    public Cl_PointContainerOld Points
    {
      get { return this.m_points; }
      set { this.m_points = value; }
    }

    public Cl_LineContainerOld Lines
    {
      get { return this.m_lines; }
      set { this.m_lines = value; }
    }

    #endregion

    /// <summary>
    /// Writes to pointsAndLines.xml inside the folder given by Cl_Global.UserConfig.Gewerk.Path and
    /// returns the serializer's result.
    /// </summary>
    public bool SerializeXML()
    {
      Cl_All_PointsPolyLinesOld clCloneAllPointsPolyLines = (Cl_All_PointsPolyLinesOld)this.MemberwiseClone();
      return Cl_XmlSerDeser<Cl_All_PointsPolyLinesOld>.SerializeXmlFile(Path.Combine(Cl_Global.UserConfig.Gewerk.Path, "pointsAndLines.xml"), clCloneAllPointsPolyLines);
    }

    /// <summary>
    /// Works like the parameterless overload but writes to the given file name.
    /// </summary>
    public bool SerializeXML(string filename)
    {
      Cl_All_PointsPolyLinesOld clCloneAllPointsPolyLines = (Cl_All_PointsPolyLinesOld)this.MemberwiseClone();
      return Cl_XmlSerDeser<Cl_All_PointsPolyLinesOld>.SerializeXmlFile(filename, clCloneAllPointsPolyLines);
    }
  }
}
