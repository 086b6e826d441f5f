/*
 * Holds a machine's excavator and its bucket container, and checks whether the excavator
 * definition is usable. DefComplete checks the excavator's type, then its dimensions, then its
 * bucket, and stops at the first missing piece. A type name containing "over" passes before the
 * dimensions are looked at. Clone gives a shallow copy.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using aldenor.GEO;
using aldenor.Tools;

namespace zendeNia
{
    public class Cl_Maschine : Cl_Object_Base
    {
        private Cl_Bagger m_Bagger = null;
        private Cl_Loeffel_Container m_clLoeffelContainer = null;

        public Cl_Maschine() : base()
        {        }

        public Cl_Maschine(string name)
            : base(name)
        {          
        }

        public Cl_Bagger Bagger
        {
            get { return m_Bagger; }
            set { m_Bagger = value; }
        }

        public Cl_Loeffel_Container LoeffelContainer
        {
            get { return m_clLoeffelContainer; }
            set { m_clLoeffelContainer = value; }
        }

        public Boolean DefComplete()
        {
            if (m_Bagger == null)
            {
                return false;
            }
            else 
            {
                if (m_Bagger.BaggerTyp == null || String.IsNullOrEmpty(m_Bagger.BaggerTyp.Name))  return false;
                if (m_Bagger.BaggerTyp.Name.Contains("over"))  return true;
                if (m_Bagger.Baggerabmessung == null) return false;
                // Multiplying the seven measurements gives zero when any one of them is zero, so a
                // single unset value fails the check; e.g. stick 2.5, boom 0 and everything else
                // set yields 0.0 and false.
                if (m_Bagger.Baggerabmessung.m_clStiel.Length * m_Bagger.Baggerabmessung.m_clAusleger.Length * m_Bagger.Baggerabmessung.m_dMaschinenbreite * m_Bagger.Baggerabmessung.Point_Drehachse_Ausleger.X *
                    m_Bagger.Baggerabmessung.Point_Drehachse_Gps.X * m_Bagger.Baggerabmessung.Point_Drehachse_Ausleger.Y * m_Bagger.Baggerabmessung.Point_Drehachse_Gps.Y == 0.0) 
                {
                    return false; 
                }
                if (m_Bagger.Löffel == null) { return false; }
                return true;
            }
        }

        public object Clone()
        {
            // MemberwiseClone copies references, so the clone shares the same Bagger and container
            // objects as the original.
            return this.MemberwiseClone();
        }
    }
}
