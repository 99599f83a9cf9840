using System;
using System.Collections.Generic;

namespace EvnoMex
{
    /// <summary>
    /// Grid helpers. Grids are float[y, x] with explicit nY, nX. The resampling methods take
    /// the source grid and its geometry, then the target geometry: origin (a grid corner) and
    /// signed cell size per axis, so cell k spans origin + k*d to origin + (k+1)*d. Row 0 is the
    /// southern row when dY is positive and the northern row when it is negative.
    ///
    /// Interpolation of scattered points onto a grid [nY, nX]. Point k lies at the grid position
    /// kY[k] (row), kX[k] (column); cell [i, j] lies at y0 + i dY, x0 + j dX in the same units, so
    /// with the 0, 1, 0, 1 of the callers cell [i, j] is at row i, column j, and distances and
    /// searchR are in cells. A point whose value is noData is left out; a cell that gets no value
    /// is noDataOut.
    /// </summary>
    public static class Math2D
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

        /// <summary>
        /// Each cell takes the value of the nearest point within searchR. eightCells measures the
        /// distance as the larger of the row and column distances (the eight cells around a cell
        /// are all one cell away), otherwise straight; equal distances go to the straight-nearer
        /// point, then to the first. grid puts each point at the centre of the cell that holds it
        /// (its position rounded to the nearest cell), so that cell takes its value.
        /// </summary>
        public static float[,] NearestNeighbor(float[] v, float[] kY, float[] kX, int n, float noData, bool eightCells, float searchR, bool grid,
                                               int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut)
        {
            return Interpolate(v, kY, kX, n, noData, true, eightCells, searchR, grid, nY, nX, y0, dY, x0, dX, noDataOut);
        }

        /// <summary>
        /// Each cell takes the mean of the points within searchR weighted by 1 / distance^2; a
        /// cell at the place of points takes their plain mean. grid as in NearestNeighbor. The
        /// second array is not used.
        /// </summary>
        public static float[,] InverseSquaredDistance(float[] v, float[] unused, float[] kY, float[] kX, int n, float noData, float searchR, bool grid,
                                                      int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut)
        {
            return Interpolate(v, kY, kX, n, noData, false, false, searchR, grid, nY, nX, y0, dY, x0, dX, noDataOut);
        }

        /// <summary>
        /// The weights of NearestNeighbor for the points with a value in v, to be used with
        /// InterpolateMatrixFromWeights while the points keep their values: entry e gives cell
        /// [rows[e], cols[e]] point w3[e] with weight weights[e], entries of a cell in a row.
        /// </summary>
        public static void NearestNeighborFastInitialize(float[] v, float[] kY, float[] kX, int n, float noData, bool eightCells, float searchR, bool grid,
                                                         int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut,
                                                         out int[] rows, out int[] cols, out int[] w3, out float[] weights, out int nWeights)
        {
            GetWeights(v, kY, kX, n, noData, true, eightCells, searchR, grid, nY, nX, y0, dY, x0, dX, out rows, out cols, out w3, out weights, out nWeights);
        }

        /// <summary>
        /// As the other overload, with the point index of each entry as a float in w3 (exact for
        /// up to 16 777 216 points).
        /// </summary>
        public static void NearestNeighborFastInitialize(float[] v, float[] kY, float[] kX, int n, float noData, bool eightCells, float searchR, bool grid,
                                                         int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut,
                                                         out int[] rows, out int[] cols, out float[] w3, out float[] weights, out int nWeights)
        {
            int[] points;
            GetWeights(v, kY, kX, n, noData, true, eightCells, searchR, grid, nY, nX, y0, dY, x0, dX, out rows, out cols, out points, out weights, out nWeights);
            w3 = ToFloat(points);
        }

        /// <summary>
        /// The weights of InverseSquaredDistance, laid out as in NearestNeighborFastInitialize.
        /// </summary>
        public static void InverseSquaredDistanceFastInitialize(float[] v, float[] unused, float[] kY, float[] kX, int n, float noData, float searchR, bool grid,
                                                                int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut,
                                                                out int[] rows, out int[] cols, out int[] w3, out float[] weights, out int nWeights)
        {
            GetWeights(v, kY, kX, n, noData, false, false, searchR, grid, nY, nX, y0, dY, x0, dX, out rows, out cols, out w3, out weights, out nWeights);
        }

        public static void InverseSquaredDistanceFastInitialize(float[] v, float[] unused, float[] kY, float[] kX, int n, float noData, float searchR, bool grid,
                                                                int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut,
                                                                out int[] rows, out int[] cols, out float[] w3, out float[] weights, out int nWeights)
        {
            int[] points;
            GetWeights(v, kY, kX, n, noData, false, false, searchR, grid, nY, nX, y0, dY, x0, dX, out rows, out cols, out points, out weights, out nWeights);
            w3 = ToFloat(points);
        }

        /// <summary>
        /// The grid from weights of a FastInitialize: each cell takes the weighted mean of its
        /// entries' values, those equal to noData left out; the same sums in the same order as the
        /// direct method, so the same result while the same points have values.
        /// </summary>
        public static float[,] InterpolateMatrixFromWeights(float[] v, float noData, int nY, int nX, float noDataOut,
                                                            int[] rows, int[] cols, int[] w3, float[] weights, int nWeights)
        {
            double[,] sumW = new double[nY, nX], sumWV = new double[nY, nX];
            for (int e = 0; e < nWeights; e++)
            {
                float value = v[w3[e]];
                if (value == noData) continue;
                sumW[rows[e], cols[e]] += weights[e];
                sumWV[rows[e], cols[e]] += weights[e] * (double)value;
            }
            float[,] m = new float[nY, nX];
            for (int i = 0; i < nY; i++)
                for (int j = 0; j < nX; j++)
                    m[i, j] = sumW[i, j] > 0 ? (float)(sumWV[i, j] / sumW[i, j]) : noDataOut;
            return m;
        }

        public static float[,] InterpolateMatrixFromWeights(float[] v, float noData, int nY, int nX, float noDataOut,
                                                            int[] rows, int[] cols, float[] w3, float[] weights, int nWeights)
        {
            int[] points = new int[nWeights];
            for (int e = 0; e < nWeights; e++) points[e] = (int)w3[e];
            return InterpolateMatrixFromWeights(v, noData, nY, nX, noDataOut, rows, cols, points, weights, nWeights);
        }

        /// <summary>
        /// The plane around each cell is cut into nDirections equal sectors; in each sector that
        /// holds points, their mean weighted by 1 / distance^2; the cell takes the plain mean of
        /// the sectors' values. A cell at the place of points takes their plain mean. The second
        /// array is not used.
        /// </summary>
        public static float[,] InverseSquaredDistanceDir(float[] v, float[] unused, float[] kY, float[] kX, int n, float noData, int nDirections,
                                                         int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut)
        {
            float[,] m = new float[nY, nX];
            double[] sumW = new double[nDirections], sumWV = new double[nDirections];
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    double cy = y0 + i * dY, cx = x0 + j * dX;
                    Array.Clear(sumW, 0, nDirections);
                    Array.Clear(sumWV, 0, nDirections);
                    int nHere = 0;
                    double sumHere = 0;
                    for (int k = 0; k < n; k++)
                    {
                        if (v[k] == noData) continue;
                        double ry = kY[k] - cy, rx = kX[k] - cx;
                        double d2 = ry * ry + rx * rx;
                        if (d2 == 0)
                        {
                            nHere++;
                            sumHere += v[k];
                            continue;
                        }
                        int s = Math.Min((int)((Math.Atan2(ry, rx) + Math.PI) / (2 * Math.PI) * nDirections), nDirections - 1);
                        sumW[s] += 1 / d2;
                        sumWV[s] += v[k] / d2;
                    }
                    int nSectors = 0;
                    double sum = 0;
                    for (int s = 0; s < nDirections; s++)
                    {
                        if (sumW[s] == 0) continue;
                        nSectors++;
                        sum += sumWV[s] / sumW[s];
                    }
                    m[i, j] = nHere > 0 ? (float)(sumHere / nHere) : nSectors > 0 ? (float)(sum / nSectors) : noDataOut;
                }
            }
            return m;
        }

        /// <summary>
        /// Simple kriging with the mean of the values as the known mean and the exponential
        /// covariance exp(-3 h / L), L = the largest distance between two points with values (the
        /// correlation falls to 5 % there), no nugget, so each point keeps its value at its place.
        /// The sill cancels out of the estimate. The system is solved by Gaussian elimination
        /// with partial pivoting. error is empty when all went well; with no value, or a singular
        /// system (two points at one place), the grid is noDataOut and error tells why.
        /// </summary>
        public static float[,] SimpleKriging(float[] v, float[] kY, float[] kX, int n, float noData, int nY, int nX, int y0, int dY, int x0, int dX,
                                             float noDataOut, out string error)
        {
            error = "";
            float[,] m = new float[nY, nX];
            for (int i = 0; i < nY; i++)
                for (int j = 0; j < nX; j++)
                    m[i, j] = noDataOut;
            List<int> pts = new List<int>();
            double mean = 0;
            for (int k = 0; k < n; k++)
            {
                if (v[k] == noData) continue;
                pts.Add(k);
                mean += v[k];
            }
            int np = pts.Count;
            if (np == 0)
            {
                error = "Simple Kriging: no point has a value.";
                return m;
            }
            mean /= np;
            double range = 0;
            for (int a = 0; a < np; a++)
                for (int b = a + 1; b < np; b++)
                    range = Math.Max(range, Distance(kY[pts[a]], kX[pts[a]], kY[pts[b]], kX[pts[b]]));
            double scale = range > 0 ? 3 / range : 0;

            // Covariances between the points (a), the values less the mean (alpha) -> weights.
            double[,] a2 = new double[np, np];
            double[] alpha = new double[np];
            for (int a = 0; a < np; a++)
            {
                alpha[a] = v[pts[a]] - mean;
                for (int b = 0; b < np; b++)
                    a2[a, b] = Math.Exp(-scale * Distance(kY[pts[a]], kX[pts[a]], kY[pts[b]], kX[pts[b]]));
            }
            for (int c = 0; c < np; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < np; r++)
                    if (Math.Abs(a2[r, c]) > Math.Abs(a2[pivot, c])) pivot = r;
                if (Math.Abs(a2[pivot, c]) < 1e-12)
                {
                    error = "Simple Kriging: the system of the points cannot be solved (two points with values at the same place?).";
                    return m;
                }
                if (pivot != c)
                {
                    for (int b = c; b < np; b++)
                    {
                        double swap = a2[c, b]; a2[c, b] = a2[pivot, b]; a2[pivot, b] = swap;
                    }
                    double swapA = alpha[c]; alpha[c] = alpha[pivot]; alpha[pivot] = swapA;
                }
                for (int r = c + 1; r < np; r++)
                {
                    double f = a2[r, c] / a2[c, c];
                    if (f == 0) continue;
                    for (int b = c; b < np; b++) a2[r, b] -= f * a2[c, b];
                    alpha[r] -= f * alpha[c];
                }
            }
            for (int c = np - 1; c >= 0; c--)
            {
                for (int b = c + 1; b < np; b++) alpha[c] -= a2[c, b] * alpha[b];
                alpha[c] /= a2[c, c];
            }

            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    double z = mean;
                    for (int a = 0; a < np; a++)
                        z += alpha[a] * Math.Exp(-scale * Distance(kY[pts[a]], kX[pts[a]], y0 + i * dY, x0 + j * dX));
                    m[i, j] = (float)z;
                }
            }
            return m;
        }

        /// <summary>
        /// Linear interpolation on the plane of the Delaunay triangle that holds each cell
        /// (PointL1D.TriangulationSweeplineFlip with zoom factor 1 over the points with a value;
        /// points within 1e-6 of an earlier point are not used). Cells in no triangle, or in one
        /// with a vertex without value, are noDataOut, or with okExtrapolate the value of the
        /// nearest point. points gets every point (X = kX, Y = kY), triangles the triangles (their
        /// vertex indices index points and v), subject the triangle of each cell i nX + j (-1 for
        /// none). With okReuse they are taken as they come from an earlier call and only the values
        /// are new. error is the triangulation's error text, empty when all went well.
        /// </summary>
        public static float[,] TriangularBased(float[] v, float[] kY, float[] kX, int n, float noData, int nY, int nX, int y0, int dY, int x0, int dX,
                                               float noDataOut, out string error, bool okExtrapolate, bool okReuse,
                                               ref TriangleL[] triangles, ref PointL[] points, ref int[] subject)
        {
            error = "";
            if (!okReuse)
            {
                points = new PointL[n];
                List<int> withValue = new List<int>();
                for (int k = 0; k < n; k++)
                {
                    points[k] = new PointL(kX[k], kY[k]);
                    if (v[k] != noData) withValue.Add(k);
                }
                PointL[] p = new PointL[withValue.Count];
                for (int k = 0; k < p.Length; k++) p[k] = points[withValue[k]];
                error = PointL1D.TriangulationSweeplineFlip(p, 1e-6, 1, out triangles);
                foreach (TriangleL t in triangles)
                    for (int c = 0; c < 3; c++) t.K[c] = withValue[t.K[c]];

                subject = new int[nY * nX];
                for (int c = 0; c < subject.Length; c++) subject[c] = -1;
                for (int t = 0; t < triangles.Length; t++)
                {
                    PointL[] tp = triangles[t].V;
                    int iLo, iHi, jLo, jHi;
                    CellRange(Math.Min(tp[0].Y, Math.Min(tp[1].Y, tp[2].Y)), Math.Max(tp[0].Y, Math.Max(tp[1].Y, tp[2].Y)), y0, dY, nY, out iLo, out iHi);
                    CellRange(Math.Min(tp[0].X, Math.Min(tp[1].X, tp[2].X)), Math.Max(tp[0].X, Math.Max(tp[1].X, tp[2].X)), x0, dX, nX, out jLo, out jHi);
                    for (int i = iLo; i <= iHi; i++)
                    {
                        for (int j = jLo; j <= jHi; j++)
                        {
                            double[] w = Barycentric(tp, y0 + i * dY, x0 + j * dX);
                            if (subject[i * nX + j] < 0 && w[0] >= -1e-9 && w[1] >= -1e-9 && w[2] >= -1e-9) subject[i * nX + j] = t;
                        }
                    }
                }
            }

            double[] py, px;
            GetPositions(kY, kX, n, false, y0, dY, x0, dX, out py, out px);
            float[,] m = new float[nY, nX];
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    m[i, j] = noDataOut;
                    int t = subject[i * nX + j];
                    if (t >= 0)
                    {
                        int[] k = triangles[t].K;
                        if (v[k[0]] != noData && v[k[1]] != noData && v[k[2]] != noData)
                        {
                            double[] w = Barycentric(triangles[t].V, y0 + i * dY, x0 + j * dX);
                            m[i, j] = (float)(w[0] * v[k[0]] + w[1] * v[k[1]] + w[2] * v[k[2]]);
                        }
                    }
                    if (m[i, j] == noDataOut && okExtrapolate)
                    {
                        int nearest = NearestPoint(y0 + i * dY, x0 + j * dX, py, px, v, n, noData, false, float.MaxValue);
                        if (nearest >= 0) m[i, j] = v[nearest];
                    }
                }
            }
            return m;
        }

        /// <summary>
        /// The entries (point, weight) of one cell: the nearest point with weight 1, or the points
        /// within searchR with weight 1 / distance^2, or weight 1 for those at the cell's place.
        /// </summary>
        private static void GetCellEntries(double cy, double cx, double[] py, double[] px, float[] v, int n, float noData, bool nearest, bool eightCells,
                                           float searchR, List<int> points, List<float> weights)
        {
            points.Clear();
            weights.Clear();
            if (nearest)
            {
                int k = NearestPoint(cy, cx, py, px, v, n, noData, eightCells, searchR);
                if (k < 0) return;
                points.Add(k);
                weights.Add(1);
                return;
            }
            bool here = false;
            for (int k = 0; k < n; k++)
            {
                if (v[k] == noData) continue;
                double d2 = (py[k] - cy) * (py[k] - cy) + (px[k] - cx) * (px[k] - cx);
                if (d2 > (double)searchR * searchR) continue;
                if (d2 == 0 && !here)
                {
                    here = true;
                    points.Clear();
                    weights.Clear();
                }
                if (d2 == 0 || !here)
                {
                    points.Add(k);
                    weights.Add(d2 == 0 ? 1 : (float)(1 / d2));
                }
            }
        }

        private static int NearestPoint(double cy, double cx, double[] py, double[] px, float[] v, int n, float noData, bool eightCells, float searchR)
        {
            int best = -1;
            double bestD = 0, bestE = 0;
            for (int k = 0; k < n; k++)
            {
                if (v[k] == noData) continue;
                double ay = Math.Abs(py[k] - cy), ax = Math.Abs(px[k] - cx);
                double e = Math.Sqrt(ay * ay + ax * ax);
                double d = eightCells ? Math.Max(ay, ax) : e;
                if (d > searchR) continue;
                if (best < 0 || d < bestD || (d == bestD && e < bestE))
                {
                    best = k;
                    bestD = d;
                    bestE = e;
                }
            }
            return best;
        }

        /// <summary>
        /// The points' positions used for distances: with grid, the centre of the cell that holds
        /// each point.
        /// </summary>
        private static void GetPositions(float[] kY, float[] kX, int n, bool grid, int y0, int dY, int x0, int dX, out double[] py, out double[] px)
        {
            py = new double[n];
            px = new double[n];
            for (int k = 0; k < n; k++)
            {
                py[k] = grid ? y0 + Math.Round((kY[k] - y0) / (double)dY) * dY : kY[k];
                px[k] = grid ? x0 + Math.Round((kX[k] - x0) / (double)dX) * dX : kX[k];
            }
        }

        private static float[,] Interpolate(float[] v, float[] kY, float[] kX, int n, float noData, bool nearest, bool eightCells, float searchR, bool grid,
                                            int nY, int nX, int y0, int dY, int x0, int dX, float noDataOut)
        {
            double[] py, px;
            GetPositions(kY, kX, n, grid, y0, dY, x0, dX, out py, out px);
            List<int> points = new List<int>();
            List<float> weights = new List<float>();
            float[,] m = new float[nY, nX];
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    GetCellEntries(y0 + i * dY, x0 + j * dX, py, px, v, n, noData, nearest, eightCells, searchR, points, weights);
                    double sumW = 0, sumWV = 0;
                    for (int e = 0; e < points.Count; e++)
                    {
                        sumW += weights[e];
                        sumWV += weights[e] * (double)v[points[e]];
                    }
                    m[i, j] = sumW > 0 ? (float)(sumWV / sumW) : noDataOut;
                }
            }
            return m;
        }

        private static void GetWeights(float[] v, float[] kY, float[] kX, int n, float noData, bool nearest, bool eightCells, float searchR, bool grid,
                                       int nY, int nX, int y0, int dY, int x0, int dX,
                                       out int[] rows, out int[] cols, out int[] w3, out float[] weights, out int nWeights)
        {
            double[] py, px;
            GetPositions(kY, kX, n, grid, y0, dY, x0, dX, out py, out px);
            List<int> points = new List<int>(), allRows = new List<int>(), allCols = new List<int>(), allPoints = new List<int>();
            List<float> cellWeights = new List<float>(), allWeights = new List<float>();
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    GetCellEntries(y0 + i * dY, x0 + j * dX, py, px, v, n, noData, nearest, eightCells, searchR, points, cellWeights);
                    for (int e = 0; e < points.Count; e++)
                    {
                        allRows.Add(i);
                        allCols.Add(j);
                        allPoints.Add(points[e]);
                        allWeights.Add(cellWeights[e]);
                    }
                }
            }
            rows = allRows.ToArray();
            cols = allCols.ToArray();
            w3 = allPoints.ToArray();
            weights = allWeights.ToArray();
            nWeights = rows.Length;
        }

        private static float[] ToFloat(int[] a)
        {
            float[] f = new float[a.Length];
            for (int e = 0; e < a.Length; e++) f[e] = a[e];
            return f;
        }

        private static double Distance(double y1, double x1, double y2, double x2)
        {
            return Math.Sqrt((y2 - y1) * (y2 - y1) + (x2 - x1) * (x2 - x1));
        }

        /// <summary>
        /// The cells lo..hi (within 0..n-1) whose position o + i d lies between a and b.
        /// </summary>
        private static void CellRange(double a, double b, int o, int d, int n, out int lo, out int hi)
        {
            double ia = (a - o) / d, ib = (b - o) / d;
            lo = Math.Max(0, (int)Math.Ceiling(Math.Min(ia, ib) - 1e-9));
            hi = Math.Min(n - 1, (int)Math.Floor(Math.Max(ia, ib) + 1e-9));
        }

        /// <summary>
        /// The weights of the three vertices for the position (y, x).
        /// </summary>
        private static double[] Barycentric(PointL[] t, double y, double x)
        {
            double area = (t[1].X - t[0].X) * (t[2].Y - t[0].Y) - (t[1].Y - t[0].Y) * (t[2].X - t[0].X);
            double w0 = ((t[1].X - x) * (t[2].Y - y) - (t[1].Y - y) * (t[2].X - x)) / area;
            double w1 = ((t[2].X - x) * (t[0].Y - y) - (t[2].Y - y) * (t[0].X - x)) / area;
            return new double[] { w0, w1, 1 - w0 - w1 };
        }
    }
}
