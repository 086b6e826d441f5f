/*
 * Pairs an item category with a view mode and keeps such pairs in a list that is searched by
 * category, in the same way as Cl_AccessRight_Container.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using obmeno.Util;

namespace zendeNia
{
    // Die Klassen erlauben (irgendwann) für Diagramme, Kartenansicht etc verschiedene Layout-Covenanted verschiedene
    // Layer mit Hintergrundbilder etc. zu zeigen.
    public class Cl_ItemsShown : Cl_Object_Base
    {
        private ViewMode m_ViewMode;
        private eItem m_Item;

        /// <summary>
        /// Leaves both enum fields at their default value, zero.
        /// </summary>
        public Cl_ItemsShown()
            : base()
        { }
        public Cl_ItemsShown( eItem item, ViewMode vm )
            : base()
        {
            m_ViewMode = vm;
            m_Item = item;
        }

        public ViewMode ItemViewMode
        {
            get { return m_ViewMode; }
            set { m_ViewMode = value; }
        }

        public eItem ItemCategory
        {
            get { return m_Item; }
            set { m_Item = value; }
        }
    }

    public class Cl_ItemsShown_Container
    {
        private List<Cl_ItemsShown> m_items_list = new List<Cl_ItemsShown>();

        public Cl_ItemsShown_Container() { }

        public List<Cl_ItemsShown> ItemsShown
        {
            get { return m_items_list; }
            set { m_items_list = value; }
        }

        /// <summary>
        /// Compares the enum names as strings and returns the first entry with the same name as
        /// cat; returns null when nothing matches.
        /// </summary>
        public Cl_ItemsShown GetItem(eItem cat)
        {
            foreach (Cl_ItemsShown cItem in m_items_list)
            {
                if (String.Equals(cItem.ItemCategory.ToString(), cat.ToString(), StringComparison.CurrentCulture))
                    return cItem;
            }
            return null;
        }

    }
}
