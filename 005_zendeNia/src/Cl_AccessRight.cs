/*
 * Pairs a category with an AccessPerRole value and keeps such pairs in a list that callers search
 * by category.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using obmeno.Util;

namespace zendeNia
{
    public class Cl_AccessRight : Cl_Object_Base
    {
        private AccessPerRole m_acc_per_role;
        private eCategory m_category;

        /// <summary>
        /// Leaves both fields at their default values until the properties are set.
        /// </summary>
        public Cl_AccessRight()
            : base()
        { }
        public Cl_AccessRight(eCategory cat, AccessPerRole apr )
            : base()
        {
            m_acc_per_role = apr;
            m_category = cat;
        }

        public AccessPerRole AccPerRole
        {
            get { return m_acc_per_role; }
            set { m_acc_per_role = value; }
        }

        public eCategory Category
        {
            get { return m_category; }
            set { m_category = value; }
        }
    }

    public class Cl_AccessRight_Container
    {
        private List<Cl_AccessRight> m_access_list = new List<Cl_AccessRight>();

        public Cl_AccessRight_Container() { }

        public List<Cl_AccessRight> AccessRights
        {
            get { return m_access_list; }
            set { m_access_list = value; }
        }

        /// <summary>
        /// Compares the enum names as strings under the current culture and returns the first entry
        /// whose category has the same name as cat; returns null when nothing matches or the list
        /// is empty.
        /// </summary>
        public Cl_AccessRight GetAccessRight(eCategory cat)
        {
            foreach (Cl_AccessRight cObjWithNameOfConstArray in m_access_list)
            {
                if (String.Equals(cObjWithNameOfConstArray.Category.ToString(), cat.ToString(), StringComparison.CurrentCulture))
                    return cObjWithNameOfConstArray;
            }
            return null;
        }
	
    }
}
