/*
 * Fits a plane z = a + b·(y − ȳ) + c·(x − x̄) to measured points by least squares and returns its
 * heights at the corners of a square around the points' mean position, plus the residual standard
 * deviation. The constructor only builds the centred design matrix and the height vector; Get4
 * solves the fit, so it must run before GetStdDeviation, which otherwise returns 0. Aktion wraps
 * an eAktion as event arguments.
 */
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace obmeno.Schüttlagenassistent
{
    public enum eMessungMethode
    {
        Rohrscheitel,
        Schüttlage,
        None
    }

    public class Plane
    {
        /// <summary>
        /// Berechne einen Kleinste Quadrate Fehlerminimierung einer Ebene.
        /// </summary>
        /// <param name="distance"> Der Abstand der Ebene vom Mittelpunkt.</param>
        /// <param name="list"> Die Koordinaten als aldenor.GEO.Point3D-Array.</param>
        public Plane(double distance, params aldenor.GEO.Point3D[] list)
        {
            // Fewer than three points, or points all on one line in the x-y plane, make AᵀA in
            // Get4 singular; an empty array makes the means below divide by zero.
            Dim = list.Length;
            Distance = distance;
    
            Matrix<double> InputMatrix = Matrix<double>.Build.Dense(Dim, 3);
            Matrix<double> DesignMatrix = Matrix<double>.Build.Dense(Dim, 3);
            Vector<double> SolutionVector = Vector<double>.Build.Dense(Dim);
            for (int Reihe = 0; Reihe < Dim; Reihe++)
            {
                InputMatrix[Reihe, 0] = list[Reihe].X;
                InputMatrix[Reihe, 1] = list[Reihe].Y;
                InputMatrix[Reihe, 2] = list[Reihe].Z;
                SolutionVector[Reihe] = list[Reihe].Z;
            }
            this.InputMatrix = InputMatrix;

            // barycenterX is the mean of the Y column and barycenterY the mean of the X column;
            // the design matrix and Get4 use them in this same crossed way.
            barycenterX = InputMatrix.Column(1).Sum() / Dim;
            barycenterY = InputMatrix.Column(0).Sum() / Dim;

            for (int Reihe = 0; Reihe < Dim; Reihe++)
            {   
                // Because the slopes act on centred offsets, the fitted intercept equals the mean
                // height.
                DesignMatrix[Reihe, 0] = 1;
                DesignMatrix[Reihe, 1] = InputMatrix[Reihe, 1] - barycenterX;
                DesignMatrix[Reihe, 2] = InputMatrix[Reihe, 0] - barycenterY;
            }
            this.SolutionVector = SolutionVector;
            this.DesignMatrix = DesignMatrix;
        }

        private Vector<double> SolutionVector;
        private Matrix<double> DesignMatrix;
        private Matrix<double> InputMatrix;

        private double barycenterX = 0;
        private double barycenterY = 0;
        private int Dim = 0;
        private double stdDeviation = 0;
        private double Distance = 0;


        /// <summary>
        /// Gebe den Schnittpunkt der Ebene am Prüfraster Rändern als aldenor.GEO.Point3D-Array zurück.
        /// </summary>
        /// <returns></returns>
        public aldenor.GEO.Point3D[] Get4()
        {
            aldenor.GEO.Point3D[] Points = new aldenor.GEO.Point3D[4];
            Vector<double> X = Vector<double>.Build.Dense(3);
            Vector<double> v = Vector<double>.Build.Dense(Dim);

            Matrix<double> CoefficientMatrix = DesignMatrix.Transpose().Multiply(DesignMatrix);
            double Det_CoefficientMatrix = DesignMatrix.Transpose().Multiply(DesignMatrix).Determinant();

            // Normal equations (AᵀA)⁻¹·Aᵀ·z: X[0] is the height at the mean position, X[1] the
            // slope along Y, X[2] the slope along X.
            X = DesignMatrix.Transpose().Multiply(DesignMatrix).Inverse().Multiply(
                DesignMatrix.Transpose()).Multiply(SolutionVector);
            v = -DesignMatrix.Multiply(X) + SolutionVector;
            // Dim − 3 degrees of freedom for three parameters; with exactly three points the
            // divisor is zero and the result is not finite.
            stdDeviation = Math.Sqrt(v.DotProduct(v) / (Dim - 3));

            //Berechnen die Ecken der Schnittpunkte
            Points[0] = new aldenor.GEO.Point3D(barycenterY - Distance, barycenterX + Distance, 
                         X[0] + Distance * X[1] + -Distance * X[2]);
            // Each corner lies Distance off the mean in X and Y; e.g. Distance 1 and X = (2, 0.5,
            // 0.1) give Points[0] 2 + 0.5 − 0.1 = 2.4 and Points[1] 2.6.
            Points[1] = new aldenor.GEO.Point3D(barycenterY + Distance, barycenterX + Distance,
                         X[0] + Distance * X[1] + Distance * X[2]);
            Points[2] = new aldenor.GEO.Point3D(barycenterY - Distance, barycenterX - Distance,
                         X[0] + -Distance * X[1] + -Distance * X[2]);
            Points[3] = new aldenor.GEO.Point3D(barycenterY + Distance, barycenterX - Distance,
                         X[0] + -Distance * X[1] + Distance * X[2]);
            return Points;
        }

        /// <summary>
        /// Gebe die Standardabweichung zurück.
        /// </summary>
        /// <returns></returns>
        public double GetStdDeviation()
        {
            return stdDeviation;
        }

    }
}

namespace obmeno.Schüttlagenassistent
{
    /// <summary>What the window asks of the host's compaction log.</summary>
    public enum eAktion { None, Sollschuettgetrobt, StoppAvo, StartAvo, StopVisualize, StartVisualize }

    /// <summary>
    /// Carries one eAktion request, fixed at construction.
    /// </summary>
    public class Aktion : System.EventArgs
    {
        public eAktion Response { get; }
        public Aktion(eAktion response) { Response = response; }
    }
}
