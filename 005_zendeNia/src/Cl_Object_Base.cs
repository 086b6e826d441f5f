/*
 * Base class that gives every derived object a settable Name, which stays null unless it is set
 * through the constructor or the property.
 */
using System.Windows.Forms;

namespace zendeNia
{
    /// <summary>
    /// Mutter aller Objekte
    /// </summary>
    public class Cl_Object_Base
    {
        protected string m_csName = null;

        public Cl_Object_Base(){ }

        public Cl_Object_Base(string csName){ m_csName = csName; }

        public string Name
        {
            get { return m_csName; }
            set { m_csName = value; }
        }
    }

}
