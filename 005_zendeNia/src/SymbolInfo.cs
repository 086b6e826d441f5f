/*
 * Describes a symbol by its path relative to a symbol directory, a scale factor, a layer name, a
 * short layer name and a code. CL_SymbolInfoCollection finds entries by layerShort.
 */
using System;
using System.Security.Permissions;

namespace zendeNia
{
	public class SymbolInfo
  {
    #region Private Variables

    string m_pathRelativToSymbolDir;
    double m_scaleFactor;
    string m_layerName;
    string m_layerShort;
    string m_code;

    #endregion

    #region Properties

    public string pathRel
    {
      get { return this.m_pathRelativToSymbolDir; }
      set { this.m_pathRelativToSymbolDir = value; }
    }

    public double scaleFactor
    {
      get { return this.m_scaleFactor; }
      set { this.m_scaleFactor = value; }
    }

    public string layerName
    {
      get { return this.m_layerName; }
      set { this.m_layerName = value; }
    }

    public string layerShort
    {
      get { return this.m_layerShort; }
      set { this.m_layerShort = value; }
    }

    public string code
    {
      get { return this.m_code; }
      set { this.m_code = value; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Every string starts empty and the scale starts at 0.0; this is the empty result GeItem hands
    /// back on a miss.
    /// </summary>
    public SymbolInfo()
    {
      this.m_pathRelativToSymbolDir = String.Empty;
      this.m_scaleFactor = 0.0;
      this.m_layerName = string.Empty;
      this.m_layerShort = string.Empty;
      this.m_code = string.Empty;
    }

    /// <summary>
    /// code is not assigned here and stays null, unlike with the parameterless constructor.
    /// </summary>
    public SymbolInfo(string _pathRel, double _scaleFactor, string _layerName, string _layerShort)
    {
      m_pathRelativToSymbolDir = _pathRel;
      m_scaleFactor = _scaleFactor;
      m_layerName = _layerName;
      m_layerShort = _layerShort;
    }
    #endregion

    /// <summary>
    /// Returns the same value as pathRel.
    /// </summary>
    public string ColorName
    {
      get
      {
        return pathRel;
      }
    }

  }
}
