/*
 * Holds SymbolInfo entries keyed by string. It adds one lookup that matches on each entry's
 * layerShort instead of on the dictionary key.
 */
using System;
using System.Collections.Generic;

namespace zendeNia 
{
  public class CL_SymbolInfoCollection: Dictionary<string, SymbolInfo>
  {
    #region Constructors

    public CL_SymbolInfoCollection()
    {
    }
    #endregion


    #region Pulic Member

    /// <summary>
    /// Scans the values in enumeration order and returns the first one whose layerShort equals
    /// csKey. When nothing matches, the out value is a new empty SymbolInfo, never null.
    /// </summary>
    public bool GeItem(string csKey,out SymbolInfo clSymbolInfo)
    {
      clSymbolInfo = null;
      foreach (KeyValuePair<string, SymbolInfo> kp in this)
      {
        if (kp.Value.layerShort.Equals(csKey))
        {
          clSymbolInfo = (SymbolInfo)kp.Value;          
          return true;
        }
      }
      clSymbolInfo = new SymbolInfo();
      return false;
    }

    #endregion
  }//end of public class CL_SymbolInfoCollection

}//end of namespace
