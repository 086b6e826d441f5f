/*
 * Holds one compressor entry: its type, two numeric values and the WA flag, with a Clone that
 * copies all four properties into a new instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Schüttlagenassistent
{
    public class CL_Verdichter
    {
        /// <summary>
        /// None is 0 and the rest count up from 1 implicitly, so inserting a member renumbers every
        /// later one wherever the numbers are stored.
        /// </summary>
        public enum eAV_Typ
        {
            None = 0,
            OBMENO_V3_mini,
            OBMENO_V3, 
            OBMENO_V4, 
            OBMENO_V6,
            OBMENO_V6_WA,
            OBMENO_V7,
            OBMENO_V7_X2,
            OBMENO_V7_city,
            OBMENO_V7_city_X2,
            OBMENO_V8,
            OBMENO_V8_X2,
            OBMENO_V8_WA,
            OBMENO_V10,
            OBMENO_V10_WA,
            OBMENO_US_8_2
        }

        /// <summary>
        /// The plate picker looks only at the three *_WA values to choose which plate flag to test.
        /// </summary>
        public eAV_Typ Typ { get; set; }
        public double Platte { get; set; }
        public double Schüttlage { get; set; }
        public bool WA { get; set; }

        public CL_Verdichter()
        {
            Typ = eAV_Typ.None;
            Platte = 0;
            Schüttlage = 0;
            WA = false;
        }

        public CL_Verdichter(eAV_Typ typ, double platte, double schüttlage, bool wa)
        {
            Typ = typ;           
            Platte = platte;
            Schüttlage = schüttlage;
            WA = wa;
        }

        public CL_Verdichter Clone()
        {
            CL_Verdichter neuerEintrag = new CL_Verdichter();
            neuerEintrag.Typ = Typ;
            neuerEintrag.Platte = Platte;
            neuerEintrag.Schüttlage = Schüttlage;
            neuerEintrag.WA = WA;

            return neuerEintrag;
        }
    }
}
