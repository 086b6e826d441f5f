/*
 * Maps a signed deviation x onto the geometry of a light bar with start position pos and length L.
 * f gives the offset of the slide centre from the bar middle, and g gives the slide window length.
 * getTopRight* describes the segment [pos, pos+height], and getBottomLeft* describes a segment
 * that always ends at pos+L. Between limSensitive and -limSensitive, the gap between the two
 * segments is exactly g(|x|), centred at pos+L/2−f(x) for positive x and pos+L/2+f(|x|) for
 * negative x. Outside that range both clamp to fixed sizes of 0.8·L and 0.01.
 */
using System;

namespace zendeNia.Lichtbalken
{
    public class LogScale
    {
        int pos11 = 0;
        int pos12 = 0;
        int pos21 = 0;
        int pos22 = 0;
        int len1 = 0;
        int len2 = 0;
        int m_laengeLichtbalken;
        int m_posLichtbalken;
        double limSensitive = 0;
        double limMini = 0;
        double limMicro = 0;
        public LogScale(int PosLichtbalken, int LaengeLichtbalken, double LimSensitive, double LimMini, double LimMicro)
        {
            m_laengeLichtbalken = LaengeLichtbalken;
            m_posLichtbalken = PosLichtbalken;
            limSensitive = LimSensitive;
            limMini = LimMini;
            limMicro = LimMicro;
        }
        public double f(double x)// height for slideMid
        {
            double result = 0;
            // Below limMicro the curve is linear, scaled by f(limMicro)/limMicro so it meets the
            // logarithmic branch at limMicro. Above it, f =
            // limSensitive·√(24·ln(limMini·|x|+1))·L/2.
            if (Math.Abs(x) < limMicro)
                result = (Math.Abs(x)) * f(limMicro) / limMicro;
            else
                result = limSensitive * Math.Sqrt(24 * Math.Log(limMini * Math.Abs(x) + 1)) * (m_laengeLichtbalken / 2d);
            return result;
        }
        public double g(double x)// height for slideWindow
        {
            double result = 0;
            if (Math.Abs(x) < limMicro)
            {
                // x = 0 gives 23. For 0 < |x| < limMicro the length runs linearly from 23 at x = 0
                // to 23 + (g(limMicro) − 25) at |x| = limMicro.
                if (x == 0) result = 23;
                else result = 23 + Math.Abs(x) * (g(limMicro) - 25) / limMicro;
            }
            else if (x == limMicro)
            {
                // Only exactly +limMicro takes this branch; −limMicro falls through to the
                // branches below.
                result = g(limSensitive) / 5;
            }
            else if (Math.Abs(x) >= limMini)
            {
                // For |x| ≥ limSensitive the formula uses limSensitive instead of |x|, so the
                // window length stops growing.
                if (Math.Abs(x) >= limSensitive)
                    result = 25 + limSensitive * Math.Sqrt(24 * Math.Log(limMini * Math.Abs(limSensitive) + 1)) * (m_laengeLichtbalken / 4d);
                else
                    result = 25 + limSensitive * Math.Sqrt(24 * Math.Log(limMini * Math.Abs(x) + 1)) * (m_laengeLichtbalken / 4d);
            }
            else
            {
                // Linear interpolation between g(limMicro) and g(limMini); a value halfway between
                // the two limits gets the average of both lengths.
                result = g(limMicro) + (g(limMini) - g(limMicro)) * (Math.Abs(x) - limMicro) / (limMini - limMicro);
            }
            return result;
        }
        public double getSlideWindowLength(double val)
        {
            return g(val);
        }
        public double getSlideMid(double val)
        {
            return f(val);
        }
        public double getBottomLeftHeight(double x)
        {
            // Clamped cases: the height is 0.8·L above the range and 0.01 below it. Together with
            // getBottomLeftLocation this keeps location + height = pos + L.
            if (x >= limSensitive)
            {
                return m_laengeLichtbalken * 0.8;
            }
            else if (x <= -limSensitive)
            {
                return 0.01;
            }
            else if (x < 0)
            {
                return (m_laengeLichtbalken / 2d - f(-x) - g(-x) / 2);
            }
            else return (m_laengeLichtbalken / 2d + f(x) - g(x) / 2);
        }
        public double getBottomLeftLocation(double x)
        {
            if (x >= limSensitive)
            {
                // Each branch returns pos + L − getBottomLeftHeight(x), so the segment always ends
                // at the bar's far end.
                return m_posLichtbalken + m_laengeLichtbalken - m_laengeLichtbalken * 0.8;
            }
            else if (x <= -limSensitive)
            {
                return ((double)m_posLichtbalken + (double)(m_laengeLichtbalken) - (0.01));
            }
            else if (x < 0)
            {
                return (m_posLichtbalken + m_laengeLichtbalken / 2d + f(-x) + g(-x) / 2);
            }
            else return (m_posLichtbalken + m_laengeLichtbalken / 2d - f(x) + g(x) / 2);
        }

        public double getTopRightHeight(double x)
        {
            if (x >= limSensitive)
            {
                return 0.01;
            }
            else if (x <= -limSensitive)
            {
                return m_laengeLichtbalken * 0.8;
            }
            else if (x < 0)
            {
                return (m_laengeLichtbalken / 2d + f(-x) - g(-x) * 0.5);
            }
            else return (m_laengeLichtbalken / 2d - f(x) - g(x) * 0.5);
        }
        public double getTopRightLocation()
        {
            // The top segment always starts at the bar position, whatever x is.
            return m_posLichtbalken;
        }
    }
}
