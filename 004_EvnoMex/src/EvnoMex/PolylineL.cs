using System;

namespace EvnoMex
{
    /// <summary>
    /// A polyline with a height per vertex; NaN marks a height that is not known.
    /// </summary>
    public class PolylineL
    {
        public int nP;
        public PointL[] P;
        public double[] Z;

        /// <summary>
        /// Keeps the vertices as given, in their order, each with an unknown height. precXY is
        /// not needed by the members here.
        /// </summary>
        public PolylineL(PointL[] p, double precXY)
        {
            nP = p.Length;
            P = (PointL[])p.Clone();
            Z = new double[nP];
            for (int i = 0; i < nP; i++) Z[i] = double.NaN;
        }

        /// <summary>
        /// Removes vertex index and its height. precXY is not needed here.
        /// </summary>
        public void DeletePoint(int index, double precXY)
        {
            PointL[] p = new PointL[nP - 1];
            double[] z = new double[nP - 1];
            int k = 0;
            for (int i = 0; i < nP; i++)
            {
                if (i == index) continue;
                p[k] = P[i];
                z[k] = Z[i];
                k++;
            }
            P = p;
            Z = z;
            nP--;
        }

        /// <summary>
        /// Fills every run of unknown heights that has a known height on both sides, linearly with
        /// the distance along the line (with the vertex count when the run has no length). Runs at
        /// the start or end stay unknown. Returns how many heights were filled.
        /// </summary>
        public int InterpolateZ()
        {
            int nFilled = 0;
            int a = -1;
            for (int b = 0; b < nP; b++)
            {
                if (double.IsNaN(Z[b])) continue;
                if (a >= 0 && b > a + 1)
                {
                    // s[i - a] is the distance from vertex a to vertex i along the line.
                    double[] s = new double[b - a + 1];
                    for (int i = a + 1; i <= b; i++) s[i - a] = s[i - a - 1] + P[i - 1].Distance(P[i]);
                    for (int i = a + 1; i < b; i++)
                    {
                        double f = s[b - a] > 0 ? s[i - a] / s[b - a] : (double)(i - a) / (b - a);
                        Z[i] = Z[a] + f * (Z[b] - Z[a]);
                        nFilled++;
                    }
                }
                a = b;
            }
            return nFilled;
        }
    }
}
