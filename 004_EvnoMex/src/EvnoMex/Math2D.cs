using System;
using System.Collections.Generic;

namespace EvnoMex
{
    /// <summary>
    /// Grid helpers. Grids are float[y, x] with explicit nY, nX. The resampling methods take
    /// the source grid and its geometry, then the target geometry: origin (a grid corner) and
    /// signed cell size per axis, so cell k spans origin + k*d to origin + (k+1)*d. Row 0 is the
    /// southern row when dY is positive and the northern row when it is negative.
    /// </summary>
    public static partial class Math2D
    {
        /// <summary>
        /// Area-weighted average of the valid source cells that the target cell overlaps; NoData
        /// where it overlaps none.
        /// </summary>
        public static float[,] AreaAverage(float[,] src, int nYs, int nXs, float y0s, float dYs, float x0s, float dXs, float noDataS, int nY, int nX, float y0, float dY, float x0, float dX, float noData)
        {
            List<int>[] ky, kx;
            List<double>[] ly, lx;
            Overlaps(nYs, y0s, dYs, nY, y0, dY, out ky, out ly);
            Overlaps(nXs, x0s, dXs, nX, x0, dX, out kx, out lx);
            float[,] r = Uniform(nY, nX, noData);
            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX; x++)
                {
                    double sv = 0, sw = 0;
                    for (int i = 0; i < ky[y].Count; i++)
                    {
                        for (int j = 0; j < kx[x].Count; j++)
                        {
                            float v = src[ky[y][i], kx[x][j]];
                            if (v == noDataS) continue;
                            double w = ly[y][i] * lx[x][j];
                            sv += v * w;
                            sw += w;
                        }
                    }
                    if (sw > 0) r[y, x] = (float)(sv / sw);
                }
            }
            return r;
        }

        /// <summary>
        /// The valid source value whose cells cover the largest part of the target cell (areas
        /// of cells with the same value add up); NoData where no valid cell overlaps.
        /// </summary>
        public static float[,] BiggestArea(float[,] src, int nYs, int nXs, float y0s, float dYs, float x0s, float dXs, float noDataS, int nY, int nX, float y0, float dY, float x0, float dX, float noData)
        {
            List<int>[] ky, kx;
            List<double>[] ly, lx;
            Overlaps(nYs, y0s, dYs, nY, y0, dY, out ky, out ly);
            Overlaps(nXs, x0s, dXs, nX, x0, dX, out kx, out lx);
            float[,] r = Uniform(nY, nX, noData);
            Dictionary<float, double> area = new Dictionary<float, double>();
            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX; x++)
                {
                    area.Clear();
                    double best = 0;
                    for (int i = 0; i < ky[y].Count; i++)
                    {
                        for (int j = 0; j < kx[x].Count; j++)
                        {
                            float v = src[ky[y][i], kx[x][j]];
                            if (v == noDataS) continue;
                            double a;
                            area.TryGetValue(v, out a);
                            a += ly[y][i] * lx[x][j];
                            area[v] = a;
                            if (a > best)
                            {
                                best = a;
                                r[y, x] = v;
                            }
                        }
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// For each target cell along one axis: the source cells it overlaps and the overlap
        /// lengths, in source cells.
        /// </summary>
        private static void Overlaps(int nS, float o0s, float ds, int n, float o0, float d, out List<int>[] k, out List<double>[] len)
        {
            k = new List<int>[n];
            len = new List<double>[n];
            for (int c = 0; c < n; c++)
            {
                k[c] = new List<int>();
                len[c] = new List<double>();
                double a = ((double)o0 + c * (double)d - o0s) / ds;
                double b = ((double)o0 + (c + 1) * (double)d - o0s) / ds;
                double lo = Math.Min(a, b), hi = Math.Max(a, b);
                for (int j = Math.Max(0, (int)Math.Floor(lo)); j < nS && j < hi; j++)
                {
                    double l = Math.Min(hi, j + 1) - Math.Max(lo, j);
                    if (l <= 1e-9) continue;
                    k[c].Add(j);
                    len[c].Add(l);
                }
            }
        }

        /// <summary>
        /// Source cell of each target cell centre along one axis, in source cells from the
        /// source origin; NaN when the centre is outside the source grid.
        /// </summary>
        private static double[] CentrePositions(int nS, float o0s, float ds, int n, float o0, float d)
        {
            double[] f = new double[n];
            for (int c = 0; c < n; c++)
            {
                f[c] = ((double)o0 + (c + 0.5) * d - o0s) / ds;
                if (f[c] < -1e-6 || f[c] > nS + 1e-6) f[c] = double.NaN;
            }
            return f;
        }

        /// <summary>
        /// Linear in both directions between the centres of the four source cells around the
        /// target cell centre; NoData corners are left out and the others weighted up. Within
        /// the outer half cell the edge values are used. NoData outside the source grid.
        /// </summary>
        public static float[,] Bilinear(float[,] src, int nYs, int nXs, float y0s, float dYs, float x0s, float dXs, float noDataS, int nY, int nX, float y0, float dY, float x0, float dX, float noData)
        {
            double[] fy = CentrePositions(nYs, y0s, dYs, nY, y0, dY);
            double[] fx = CentrePositions(nXs, x0s, dXs, nX, x0, dX);
            float[,] r = Uniform(nY, nX, noData);
            for (int y = 0; y < nY; y++)
            {
                if (double.IsNaN(fy[y])) continue;
                double py = fy[y] - 0.5;
                int iy = (int)Math.Floor(py);
                double wy = py - iy;
                int[] rows = { Math.Min(Math.Max(iy, 0), nYs - 1), Math.Min(Math.Max(iy + 1, 0), nYs - 1) };
                double[] wr = { 1 - wy, wy };
                for (int x = 0; x < nX; x++)
                {
                    if (double.IsNaN(fx[x])) continue;
                    double px = fx[x] - 0.5;
                    int ix = (int)Math.Floor(px);
                    double wx = px - ix;
                    int[] cols = { Math.Min(Math.Max(ix, 0), nXs - 1), Math.Min(Math.Max(ix + 1, 0), nXs - 1) };
                    double[] wc = { 1 - wx, wx };
                    double sv = 0, sw = 0;
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            float v = src[rows[i], cols[j]];
                            if (v == noDataS) continue;
                            sv += v * wr[i] * wc[j];
                            sw += wr[i] * wc[j];
                        }
                    }
                    if (sw > 0) r[y, x] = (float)(sv / sw);
                }
            }
            return r;
        }

        /// <summary>
        /// The source cell under the target cell centre (on a cell border, the cell with the
        /// higher index); NoData outside the source grid.
        /// </summary>
        public static float[,] NearestNeighbor(float[,] src, int nYs, int nXs, float y0s, float dYs, float x0s, float dXs, float noDataS, int nY, int nX, float y0, float dY, float x0, float dX, float noData)
        {
            double[] fy = CentrePositions(nYs, y0s, dYs, nY, y0, dY);
            double[] fx = CentrePositions(nXs, x0s, dXs, nX, x0, dX);
            float[,] r = Uniform(nY, nX, noData);
            for (int y = 0; y < nY; y++)
            {
                if (double.IsNaN(fy[y])) continue;
                int iy = Math.Min(Math.Max((int)Math.Floor(fy[y] + 1e-6), 0), nYs - 1);
                for (int x = 0; x < nX; x++)
                {
                    if (double.IsNaN(fx[x])) continue;
                    int ix = Math.Min(Math.Max((int)Math.Floor(fx[x] + 1e-6), 0), nXs - 1);
                    float v = src[iy, ix];
                    if (v != noDataS) r[y, x] = v;
                }
            }
            return r;
        }

        /// <summary>
        /// Values below lower are set to lower and values above higher to higher; NoData stays.
        /// nBelow and nAbove are set to the counts.
        /// </summary>
        public static float[,] Capping(float[,] m, int nY, int nX, float noData, float lower, float higher, ref int nBelow, ref int nAbove)
        {
            float[,] r = Copy(m, nY, nX);
            nBelow = 0;
            nAbove = 0;
            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX; x++)
                {
                    if (r[y, x] == noData) continue;
                    if (r[y, x] < lower)
                    {
                        r[y, x] = lower;
                        nBelow++;
                    }
                    else if (r[y, x] > higher)
                    {
                        r[y, x] = higher;
                        nAbove++;
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// A new grid with the same values (null stays null).
        /// </summary>
        public static float[,] Copy(float[,] m, int nY, int nX)
        {
            if (m == null) return null;
            float[,] r = new float[nY, nX];
            for (int y = 0; y < nY; y++) for (int x = 0; x < nX; x++) r[y, x] = m[y, x];
            return r;
        }

        /// <summary>
        /// The grid with one more cell on every side, [nY + 2, nX + 2], holding the value of the
        /// nearest edge cell (NoData where that is NoData).
        /// </summary>
        public static float[,] ExtendBoundary(float[,] m, int nY, int nX, float noData)
        {
            float[,] r = new float[nY + 2, nX + 2];
            for (int y = 0; y < nY + 2; y++)
                for (int x = 0; x < nX + 2; x++)
                    r[y, x] = m[Math.Min(Math.Max(y - 1, 0), nY - 1), Math.Min(Math.Max(x - 1, 0), nX - 1)];
            return r;
        }

        /// <summary>
        /// Smallest and largest valid value (both noData when there is none); returns the number
        /// of NoData cells.
        /// </summary>
        public static int GetMinMax(float[,] m, float noData, out float vmin, out float vmax)
        {
            int nNoData = 0;
            vmin = float.MaxValue;
            vmax = float.MinValue;
            foreach (float v in m)
            {
                if (v == noData)
                {
                    nNoData++;
                    continue;
                }
                if (v < vmin) vmin = v;
                if (v > vmax) vmax = v;
            }
            if (nNoData == m.Length)
            {
                vmin = noData;
                vmax = noData;
            }
            return nNoData;
        }

        /// <summary>
        /// The valid values, only those where sel is true when sel has the grid's size (a
        /// placeholder of another size selects every cell), sorted.
        /// </summary>
        private static float[] SortedValues(float[,] m, int nY, int nX, float noData, bool[,] sel)
        {
            bool okSel = sel != null && sel.GetLength(0) == nY && sel.GetLength(1) == nX;
            List<float> v = new List<float>();
            for (int y = 0; y < nY; y++)
                for (int x = 0; x < nX; x++)
                    if (m[y, x] != noData && (!okSel || sel[y, x])) v.Add(m[y, x]);
            v.Sort();
            return v.ToArray();
        }

        /// <summary>
        /// Linear between the sorted values: position fraction * (n - 1); noData for none.
        /// </summary>
        private static float Percentile(float[] sorted, float noData, float fraction)
        {
            if (sorted.Length == 0) return noData;
            double p = Math.Min(Math.Max(fraction, 0f), 1f) * (sorted.Length - 1);
            int i = (int)Math.Floor(p);
            if (i >= sorted.Length - 1) return sorted[sorted.Length - 1];
            return (float)(sorted[i] + (p - i) * (sorted[i + 1] - sorted[i]));
        }

        /// <summary>
        /// Percentile (fraction 0..1, linear between values) of the valid selected values.
        /// </summary>
        public static float GetPercentile(float[,] m, int nY, int nX, float noData, bool[,] sel, float fraction)
        {
            return Percentile(SortedValues(m, nY, nX, noData, sel), noData, fraction);
        }

        public static float GetPercentile(float[,] m, float noData, float fraction)
        {
            return Percentile(SortedValues(m, m.GetLength(0), m.GetLength(1), noData, null), noData, fraction);
        }

        /// <summary>
        /// {min, max, mean, standard deviation (population), median} of the valid selected
        /// values; all noData when there is none.
        /// </summary>
        public static float[] GetStats(float[,] m, int nY, int nX, float noData, bool[,] sel)
        {
            float[] v = SortedValues(m, nY, nX, noData, sel);
            if (v.Length == 0) return new float[] { noData, noData, noData, noData, noData };
            double sum = 0, sum2 = 0;
            foreach (float x in v) sum += x;
            double mean = sum / v.Length;
            foreach (float x in v) sum2 += (x - mean) * (x - mean);
            return new float[] { v[0], v[v.Length - 1], (float)mean, (float)Math.Sqrt(sum2 / v.Length), Percentile(v, noData, 0.5f) };
        }

        /// <summary>
        /// Valid values times factor; NoData stays.
        /// </summary>
        public static float[,] MultFactor(float[,] m, int nY, int nX, float noData, float factor)
        {
            float[,] r = Copy(m, nY, nX);
            for (int y = 0; y < nY; y++) for (int x = 0; x < nX; x++) if (r[y, x] != noData) r[y, x] *= factor;
            return r;
        }

        /// <summary>
        /// Every NoData cell takes the value of the nearest valid cell (distance between cell
        /// centres), found with an exact distance transform. The value is copied, so integer
        /// codes stay codes; isFloat does not change the result.
        /// </summary>
        public static float[,] NearestNeighborFilling(float[,] m, int nY, int nX, float noData, bool isFloat)
        {
            float[,] r = Copy(m, nY, nX);
            const double inf = double.MaxValue;
            // per column: squared distance to, and row of, the nearest valid cell in the column
            double[,] g = new double[nY, nX];
            int[,] gy = new int[nY, nX];
            for (int x = 0; x < nX; x++)
            {
                int last = -1;
                for (int y = 0; y < nY; y++)
                {
                    if (m[y, x] != noData) last = y;
                    g[y, x] = last < 0 ? inf : (double)(y - last) * (y - last);
                    gy[y, x] = last;
                }
                last = -1;
                for (int y = nY - 1; y >= 0; y--)
                {
                    if (m[y, x] != noData) last = y;
                    if (last >= 0 && (double)(last - y) * (last - y) < g[y, x])
                    {
                        g[y, x] = (double)(last - y) * (last - y);
                        gy[y, x] = last;
                    }
                }
            }
            // per row: lower envelope of the parabolas (x - q)^2 + g[y, q]
            int[] v = new int[nX];
            double[] z = new double[nX + 1];
            for (int y = 0; y < nY; y++)
            {
                int k = -1;
                for (int q = 0; q < nX; q++)
                {
                    if (g[y, q] == inf) continue;
                    if (k < 0)
                    {
                        k = 0;
                        v[0] = q;
                        z[0] = double.NegativeInfinity;
                        z[1] = double.PositiveInfinity;
                        continue;
                    }
                    double s;
                    while (true)
                    {
                        // where the parabola of q gets below that of v[k]; z[0] = -infinity ends the loop
                        s = ((g[y, q] + (double)q * q) - (g[y, v[k]] + (double)v[k] * v[k])) / (2.0 * (q - v[k]));
                        if (s > z[k]) break;
                        k--;
                    }
                    k++;
                    v[k] = q;
                    z[k] = s;
                    z[k + 1] = double.PositiveInfinity;
                }
                if (k < 0) continue;
                int e = 0;
                for (int x = 0; x < nX; x++)
                {
                    while (z[e + 1] < x) e++;
                    if (r[y, x] == noData) r[y, x] = m[gy[y, v[e]], v[e]];
                }
            }
            return r;
        }

        /// <summary>
        /// The same filling as NearestNeighborFilling, used for small grids.
        /// </summary>
        public static float[,] NearestNeighborFillingS(float[,] m, int nY, int nX, float noData)
        {
            return NearestNeighborFilling(m, nY, nX, noData, false);
        }

        /// <summary>
        /// Mirrored copy: okXaxis reverses the rows, okYaxis the columns.
        /// </summary>
        public static float[,] Reflection(float[,] m, int nY, int nX, bool okXaxis, bool okYaxis)
        {
            float[,] r = new float[nY, nX];
            for (int y = 0; y < nY; y++)
                for (int x = 0; x < nX; x++)
                    r[y, x] = m[okXaxis ? nY - 1 - y : y, okYaxis ? nX - 1 - x : x];
            return r;
        }

        /// <summary>
        /// Moving-window average over the cells whose centres lie within radius cells of the
        /// cell. averaging 0 = unweighted, 1 = weights 1/r, 2 = weights 1/r^2, where the cell
        /// itself counts at centralRadius. NoData cells are left out of the averages. Without
        /// onlyNoData the valid cells are smoothed and NoData stays; with onlyNoData only NoData
        /// cells are filled, from the valid cells within the radius. maxCount and meanCount are
        /// set to the largest and mean number of cells averaged.
        /// </summary>
        public static float[,] Smoothing(float[,] m, int nY, int nX, float noData, float radius, bool onlyNoData, int averaging, float centralRadius, ref int maxCount, ref float meanCount)
        {
            int R = (int)Math.Floor(Math.Max(radius, 0f) + 1e-6);
            List<int> oy = new List<int>(), ox = new List<int>();
            List<double> ow = new List<double>();
            for (int dy = -R; dy <= R; dy++)
            {
                for (int dx = -R; dx <= R; dx++)
                {
                    double d = Math.Sqrt(dy * dy + dx * dx);
                    if (d > radius + 1e-6) continue;
                    if (d == 0) d = centralRadius;
                    oy.Add(dy);
                    ox.Add(dx);
                    ow.Add(averaging == 1 ? 1 / d : averaging == 2 ? 1 / (d * d) : 1);
                }
            }
            float[,] r = Copy(m, nY, nX);
            maxCount = 0;
            long nCells = 0, nTotal = 0;
            for (int y = 0; y < nY; y++)
            {
                for (int x = 0; x < nX; x++)
                {
                    if ((m[y, x] == noData) != onlyNoData) continue;
                    double sv = 0, sw = 0;
                    int count = 0;
                    for (int i = 0; i < oy.Count; i++)
                    {
                        int yy = y + oy[i], xx = x + ox[i];
                        if (yy < 0 || yy >= nY || xx < 0 || xx >= nX || m[yy, xx] == noData) continue;
                        sv += m[yy, xx] * ow[i];
                        sw += ow[i];
                        count++;
                    }
                    if (count > 0) r[y, x] = (float)(sv / sw);
                    if (count > maxCount) maxCount = count;
                    nCells++;
                    nTotal += count;
                }
            }
            meanCount = nCells > 0 ? (float)nTotal / nCells : 0;
            return r;
        }

        /// <summary>
        /// A grid of the given size filled with uniformValue: new float[nX, nY], the first
        /// argument being the first dimension.
        /// </summary>
        public static float[,] Uniform(int nX, int nY, float uniformValue)
        {
            float[,] r = new float[nX, nY];
            for (int i = 0; i < nX; i++) for (int j = 0; j < nY; j++) r[i, j] = uniformValue;
            return r;
        }

        /// <summary>
        /// Each cell repeated factor x factor times: [nY * factor, nX * factor].
        /// </summary>
        public static float[,] ZoomIn(float[,] m, int nY, int nX, int factor)
        {
            float[,] r = new float[nY * factor, nX * factor];
            for (int y = 0; y < nY * factor; y++)
                for (int x = 0; x < nX * factor; x++)
                    r[y, x] = m[y / factor, x / factor];
            return r;
        }
    }
}
