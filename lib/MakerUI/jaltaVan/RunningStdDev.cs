using System;

namespace jaltaVan
{
    /// <summary>Running mean and sample standard deviation of the readings pushed (and not popped again).</summary>
    public static class RunningStdDev
    {
        private static int n;
        private static double sum, sumSq;

        public static void Clear() { n = 0; sum = sumSq = 0; }

        public static void Push(double x) { n++; sum += x; sumSq += x * x; }

        /// <summary>Takes a reading pushed before out again.</summary>
        public static void Pop(double x) { if (n == 0) return; n--; sum -= x; sumSq -= x * x; }

        public static double Mean() { return n > 0 ? sum / n : 0; }

        public static double StandardDeviation()
        {
            if (n < 2) return 0;
            double var = (sumSq - sum * sum / n) / (n - 1);
            return var > 0 ? Math.Sqrt(var) : 0;
        }
    }
}
