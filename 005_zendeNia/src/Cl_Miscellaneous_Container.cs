/*
 * Keeps string values under eMisc keys in a SerializableDictionary, which is exposed as
 * MiscEntries.
 */
using System;
using System.Collections.Generic;
using obmeno.Util;

namespace zendeNia
{
  public class Cl_Miscellaneous_Container
  {
    private SerializableDictionary<eMisc, string> m_d_misc = new SerializableDictionary<eMisc, string>();
    public Cl_Miscellaneous_Container()
    {
    }

    public SerializableDictionary<eMisc, string> MiscEntries
    {
      get { return this.m_d_misc; }
      set { this.m_d_misc = value; }
    }

    /// <summary>
    /// Scans the entries and returns null when the key is absent; SetValue adds a new key or
    /// overwrites an existing one.
    /// </summary>
    public string GetValue(eMisc key)
    {
      foreach (KeyValuePair<eMisc, string> kp in m_d_misc)
      {
        if (kp.Key.Equals(key)) return kp.Value;
      }
      return null;
    }
    public void SetValue(eMisc key, string value)
    {
      m_d_misc[key] = value;
    }
  }
}
