/*
 * Holds an optional name string for types that derive from this base class; it is set through the
 * constructor or the Name property.
 */
namespace AllaTor
{


    public class Cl_Object_Base
    {
        #region Members
        /// <summary>
        /// Stays null when the parameterless constructor is used and Name is never assigned.
        /// </summary>
        protected string m_csName = null;
        #endregion

        #region Constructors
        public Cl_Object_Base()
        {
        }

        public Cl_Object_Base(string csName)
        {
            this.m_csName = csName;
        }
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return this.m_csName;
            }
            set
            {
                this.m_csName = value;
            }
        }
        #endregion

    }
}
