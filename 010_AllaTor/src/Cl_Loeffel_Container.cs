/*
 * Holds a list of Cl_Löffel buckets that starts empty and can be replaced as a whole through the
 * setter, and looks up one bucket by name.
 */
using System;
using System.Collections.Generic;

namespace AllaTor
{
    public class Cl_Loeffel_Container
    {
        #region member

        private List<Cl_Löffel> m_Löffel = new List<Cl_Löffel>();
        #endregion

        #region constructors
        public Cl_Loeffel_Container()
        { }
        #endregion


        #region public

        public List<Cl_Löffel> Löffel
        {
            get { return m_Löffel; }
            set { m_Löffel = value; }
        }

        /// <summary>
        /// Linear search that returns the first bucket whose Name equals name under case-sensitive,
        /// current-culture comparison, or null when none matches.
        /// </summary>
        public Cl_Löffel GetLöffel(String name)
        {
            foreach (Cl_Löffel val in m_Löffel)
            {
                if (String.Equals(val.Name, name, StringComparison.CurrentCulture))
                    return val; 
            }
            return null;
        }
        #endregion
    }
}
