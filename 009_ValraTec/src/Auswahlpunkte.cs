/*
 * Holds a point together with an angle in one mutable object; the constructor takes the angle
 * first, and both values can also be reached through the internal fields m_Punkt and m_Winkel.
 */
using VectorDraw.Geometry;

namespace ValraTec
{
    class Auswahlpunkte
    {
        internal gPoint m_Punkt;
        internal double m_Winkel;
        public Auswahlpunkte(double Winkel, gPoint Punkt)
        {
            m_Punkt = Punkt;
            m_Winkel = Winkel;
        }
        public gPoint Punkt
        {
            get
            {
                return m_Punkt;
            }
            set
            {
                m_Punkt = value;
            }
        }
        public double Winkel
        {
            get
            {
                return m_Winkel;
            }
            set
            {
                m_Winkel = value;
            }
        }
    }
}
