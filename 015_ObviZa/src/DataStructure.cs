/*
 * Declares two mutable value types: one groups an id, a use flag, raw and scaled angles and three
 * MathNet vectors; the other holds a delta and a coefficient array.
 */
using MathNet.Numerics.LinearAlgebra;

namespace ObviZa
{
    public struct sData
    {
        public string id;
        public bool use;
        public double angleRaw;
        public double angleScaled;
        /// <summary>
        /// MathNet vectors are reference objects, so copying an sData shares these vectors rather
        /// than duplicating them.
        /// </summary>
        public Vector<double> swivelBoom;
        public Vector<double> bucketRef;
        public Vector<double> bucketMid;
    }

    public struct sDataForNavi
    {
        public double delta;
        public double [] coefficients;
    }
}
