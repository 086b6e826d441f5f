/*
 * Keeps designs in a list and finds or removes them by name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zendeNia
{
    public class Cl_Entwurfs_Container
    {
        private List<Cl_Entwurf> m_Entwuerfe = new List<Cl_Entwurf>();

        public Cl_Entwurfs_Container() { }

        
        public List<Cl_Entwurf> Entwuerfe
        {
            get { return m_Entwuerfe; }
            set { m_Entwuerfe = value; }
        }
        /// <summary>
        /// Scans from the end and removes at most one entry per call, returning false when no name
        /// matches. With duplicate names this targets the last-listed match, whereas GetEntwurf
        /// returns the first. The comparison uses ==, an ordinal match.
        /// </summary>
        public bool RemoveEntwurf(string name)
        {            
            for (int i = m_Entwuerfe.Count - 1; i >= 0; i--)
            {                
                if (m_Entwuerfe[i].Name == name)
                    return m_Entwuerfe.Remove(m_Entwuerfe[i]);
            }
            return false;
        }
        /// <summary>
        /// Returns the first entry whose Name equals name under the current culture, or null when
        /// none does or the list is empty.
        /// </summary>
        public Cl_Entwurf GetEntwurf(string name)
        {
            foreach (Cl_Entwurf cObjWithNameOfConstArray in m_Entwuerfe)
            {
                if (String.Equals(cObjWithNameOfConstArray.Name, name, StringComparison.CurrentCulture))
                    return cObjWithNameOfConstArray;
            }
            return null;
        }
    }
}
