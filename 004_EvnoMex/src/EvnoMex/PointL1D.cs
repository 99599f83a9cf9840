using System;
using System.Collections.Generic;

namespace EvnoMex
{
    /// <summary>
    /// Work on arrays of points: duplicates, Thiessen polygons and Delaunay triangles. The
    /// polygons and triangles are closed at a frame: the points' bounding box with every side
    /// moved out by zoomFactor times the box's larger side (1 when all points coincide).
    /// </summary>
    public static class PointL1D
    {
        // The point array of the last GetThiessenPoly call and the polygons found for it so far.
        private static PointL[] _thiessenPoints;
        private static PointL[][] _thiessenPolygons;

        /// <summary>
        /// The points in their order, without those that Equal (within precXY) a point kept
        /// before them.
        /// </summary>
        public static PointL[] DeletePoints(PointL[] p, double precXY)
        {
            int n = p.Length;
            double[] x = new double[n];
            int[] order = new int[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = p[i].X;
                order[i] = i;
            }
            Array.Sort(x, order);
            int[] pos = new int[n];
            for (int s = 0; s < n; s++) pos[order[s]] = s;

            bool[] keep = new bool[n];
            for (int i = 0; i < n; i++) keep[i] = true;
            for (int i = 0; i < n; i++)
            {
                if (!keep[i]) continue;
                // Only the neighbours in the order by X that are within precXY in X can be equal.
                for (int s = pos[i] + 1; s < n && x[s] - p[i].X <= precXY; s++)
                    if (order[s] > i && p[i].Equal(p[order[s]], precXY)) keep[order[s]] = false;
                for (int s = pos[i] - 1; s >= 0 && p[i].X - x[s] <= precXY; s--)
                    if (order[s] > i && p[i].Equal(p[order[s]], precXY)) keep[order[s]] = false;
            }
            List<PointL> kept = new List<PointL>();
            for (int i = 0; i < n; i++)
                if (keep[i]) kept.Add(p[i]);
            return kept.ToArray();
        }

        /// <summary>
        /// The Thiessen polygon of each point i..i2: the part of the frame closer to the point than
        /// to any other point (points that Equal it within precXY aside), as a closed clockwise
        /// ring. The polygons array has an entry per point of p. A call with i = 0 or with another
        /// point array starts a new array; the calls that follow for the same array fill it
        /// further, so after the chunks 0..n-1 it holds the polygon of every point. Returns an
        /// error text, empty when every polygon was formed.
        /// </summary>
        public static string GetThiessenPoly(PointL[] p, int i, int i2, double precXY, double zoomFactor, out PointL[][] polygons)
        {
            if (i == 0 || p != _thiessenPoints)
            {
                _thiessenPoints = p;
                _thiessenPolygons = new PointL[p.Length][];
            }
            polygons = _thiessenPolygons;
            double xMin, yMin, xMax, yMax;
            GetFrame(p, zoomFactor, out xMin, out yMin, out xMax, out yMax);

            string error = "";
            int n = p.Length;
            const int nFirst = 16;
            double[] d2 = new double[n];
            bool[] used = new bool[n];
            for (int k = i; k <= i2; k++)
            {
                // The polygon is kept counter-clockwise, relative to the point.
                double sx = p[k].X, sy = p[k].Y;
                List<double[]> poly = new List<double[]>();
                poly.Add(new double[] { xMin - sx, yMin - sy });
                poly.Add(new double[] { xMax - sx, yMin - sy });
                poly.Add(new double[] { xMax - sx, yMax - sy });
                poly.Add(new double[] { xMin - sx, yMax - sy });

                // The nearest points cut first; they leave the polygon small, and a point farther
                // than twice the polygon's farthest vertex cannot cut it any more.
                List<int> nearest = new List<int>();
                for (int j = 0; j < n; j++)
                {
                    used[j] = j == k || p[k].Equal(p[j], precXY);
                    double dx = p[j].X - sx, dy = p[j].Y - sy;
                    d2[j] = dx * dx + dy * dy;
                    if (used[j] || (nearest.Count == nFirst && d2[j] >= d2[nearest[nFirst - 1]])) continue;
                    int s = nearest.Count;
                    while (s > 0 && d2[nearest[s - 1]] > d2[j]) s--;
                    nearest.Insert(s, j);
                    if (nearest.Count > nFirst) nearest.RemoveAt(nFirst);
                }
                foreach (int j in nearest)
                {
                    poly = ClipByBisector(poly, p[j].X - sx, p[j].Y - sy);
                    used[j] = true;
                }
                double r2 = MaxRadius2(poly);
                for (int j = 0; j < n; j++)
                {
                    if (used[j] || d2[j] >= 4 * r2) continue;
                    poly = ClipByBisector(poly, p[j].X - sx, p[j].Y - sy);
                    r2 = MaxRadius2(poly);
                }

                if (poly.Count < 3)
                    error += "Thiessen polygon of point " + k.ToString("0") + " could not be formed. ";
                PointL[] ring = new PointL[poly.Count + 1];
                for (int v = 0; v < poly.Count; v++)
                    ring[poly.Count - 1 - v] = new PointL(poly[v][0] + sx, poly[v][1] + sy);
                ring[poly.Count] = ring[0];
                polygons[k] = ring;
            }
            return error.Trim();
        }

        /// <summary>
        /// The Delaunay triangles of the points. The points are swept in the order of X (then Y),
        /// together with the four corners of the frame: the first point not yet swept is joined to
        /// every edge of the hull it sees. Edges are then flipped until the circle through each
        /// triangle holds no other point. The triangles with a frame corner are left out; so are
        /// the slivers along the hull whose circle reaches a corner (an angle near 180 degrees;
        /// the larger zoomFactor, the fewer). Points that Equal an earlier point within precXY are
        /// not used. Returns an error text, empty when triangles were formed.
        /// </summary>
        public static string TriangulationSweeplineFlip(PointL[] p, double precXY, double zoomFactor, out TriangleL[] triangles)
        {
            triangles = new TriangleL[0];
            string noTriangle = "No Delaunay triangle was formed: fewer than three distinct points, or all points on one line.";
            int n = p.Length;
            if (n < 3) return noTriangle;

            // Points 0..n-1, then the frame's corners n..n+3.
            double xMin, yMin, xMax, yMax;
            GetFrame(p, zoomFactor, out xMin, out yMin, out xMax, out yMax);
            double[] x = new double[n + 4], y = new double[n + 4];
            for (int i = 0; i < n; i++)
            {
                x[i] = p[i].X;
                y[i] = p[i].Y;
            }
            x[n] = xMin; y[n] = yMin;
            x[n + 1] = xMin; y[n + 1] = yMax;
            x[n + 2] = xMax; y[n + 2] = yMin;
            x[n + 3] = xMax; y[n + 3] = yMax;
            int[] order = new int[n + 4];
            for (int i = 0; i < n + 4; i++) order[i] = i;
            Array.Sort(order, (a, b) => x[a] != x[b] ? x[a].CompareTo(x[b]) : y[a].CompareTo(y[b]));
            List<int> sweep = new List<int>();
            foreach (int i in order)
            {
                bool repeated = false;
                for (int s = sweep.Count - 1; s >= 0 && x[i] - x[sweep[s]] <= precXY && !repeated; s--)
                    repeated = i < n && sweep[s] < n && p[i].Equal(p[sweep[s]], precXY);
                if (!repeated) sweep.Add(i);
            }

            // Triangle t has the vertices tv[3t..3t+2] counter-clockwise; tn[3t+k] is the
            // triangle across the edge opposite vertex k (-1 on the hull).
            List<int> tv = new List<int>(), tn = new List<int>();
            // The hull, counter-clockwise: the edge v -> next[v] belongs to triangle hullTri[v].
            int[] next = new int[n + 4], prev = new int[n + 4], hullTri = new int[n + 4];
            int a0 = sweep[0], b0 = sweep[1], c0 = sweep[2];
            if (Orient(x, y, a0, b0, c0) < 0)
            {
                int swap = b0; b0 = c0; c0 = swap;
            }
            AddTriangle(tv, tn, a0, b0, c0);
            next[a0] = b0; next[b0] = c0; next[c0] = a0;
            prev[b0] = a0; prev[c0] = b0; prev[a0] = c0;
            hullTri[a0] = hullTri[b0] = hullTri[c0] = 0;
            for (int s = 3; s < sweep.Count; s++)
            {
                int q = sweep[s], last = sweep[s - 1];
                // The last point swept is on the hull, and the edges that q sees run through it.
                int lo = last, hi = last;
                while (Orient(x, y, prev[lo], lo, q) < 0) lo = prev[lo];
                while (Orient(x, y, hi, next[hi], q) < 0) hi = next[hi];
                int tPrev = -1, tFirst = -1;
                for (int a = lo; a != hi; a = next[a])
                {
                    int b = next[a];
                    int t = AddTriangle(tv, tn, b, a, q);
                    Link(tv, tn, t, hullTri[a], a, b);
                    if (tPrev >= 0) Link(tv, tn, t, tPrev, a, q);
                    else tFirst = t;
                    tPrev = t;
                }
                next[lo] = q; prev[q] = lo;
                next[q] = hi; prev[hi] = q;
                hullTri[lo] = tFirst;
                hullTri[q] = tPrev;
            }

            // Lawson's flips: an edge whose opposite vertex lies inside the circle of the triangle
            // on the other side is replaced by the other diagonal of the two triangles.
            Stack<int> edges = new Stack<int>();
            for (int e = 0; e < tv.Count; e++) edges.Push(e);
            while (edges.Count > 0)
            {
                int e = edges.Pop();
                int t = e / 3, k = e % 3;
                int u = tn[e];
                if (u < 0) continue;
                int a = tv[3 * t + k], b = tv[3 * t + (k + 1) % 3], c = tv[3 * t + (k + 2) % 3];
                int ku = 0;
                while (tv[3 * u + ku] == b || tv[3 * u + ku] == c) ku++;
                int d = tv[3 * u + ku];
                if (!InCircle(x, y, a, b, c, d)) continue;
                int nAB = tn[3 * t + (k + 2) % 3], nCA = tn[3 * t + (k + 1) % 3];
                int nDC = tn[3 * u + (ku + 2) % 3], nBD = tn[3 * u + (ku + 1) % 3];
                SetTriangle(tv, tn, t, a, b, d, nBD, u, nAB);
                SetTriangle(tv, tn, u, a, d, c, nDC, nCA, t);
                Relink(tn, nBD, u, t);
                Relink(tn, nCA, t, u);
                edges.Push(3 * t); edges.Push(3 * t + 2);
                edges.Push(3 * u); edges.Push(3 * u + 1);
            }

            List<TriangleL> found = new List<TriangleL>();
            for (int t = 0; t < tv.Count / 3; t++)
                if (tv[3 * t] < n && tv[3 * t + 1] < n && tv[3 * t + 2] < n)
                    found.Add(new TriangleL(p, tv[3 * t], tv[3 * t + 1], tv[3 * t + 2]));
            triangles = found.ToArray();
            return triangles.Length > 0 ? "" : noTriangle;
        }

        private static void GetFrame(PointL[] p, double zoomFactor, out double xMin, out double yMin, out double xMax, out double yMax)
        {
            xMin = yMin = double.MaxValue;
            xMax = yMax = double.MinValue;
            foreach (PointL q in p)
            {
                xMin = Math.Min(xMin, q.X);
                xMax = Math.Max(xMax, q.X);
                yMin = Math.Min(yMin, q.Y);
                yMax = Math.Max(yMax, q.Y);
            }
            double size = Math.Max(xMax - xMin, yMax - yMin);
            double margin = zoomFactor * (size > 0 ? size : 1);
            xMin -= margin;
            yMin -= margin;
            xMax += margin;
            yMax += margin;
        }

        /// <summary>
        /// The part of the polygon (relative to a point at the origin) that is not farther from the
        /// origin than from (ax, ay): a x + a y &lt;= |a|^2 / 2.
        /// </summary>
        private static List<double[]> ClipByBisector(List<double[]> poly, double ax, double ay)
        {
            double c = 0.5 * (ax * ax + ay * ay);
            List<double[]> clipped = new List<double[]>();
            for (int v = 0; v < poly.Count; v++)
            {
                double[] p0 = poly[v], p1 = poly[(v + 1) % poly.Count];
                double f0 = ax * p0[0] + ay * p0[1] - c, f1 = ax * p1[0] + ay * p1[1] - c;
                if (f0 <= 0) clipped.Add(p0);
                if ((f0 < 0 && f1 > 0) || (f0 > 0 && f1 < 0))
                {
                    double f = f0 / (f0 - f1);
                    clipped.Add(new double[] { p0[0] + f * (p1[0] - p0[0]), p0[1] + f * (p1[1] - p0[1]) });
                }
            }
            return clipped;
        }

        private static double MaxRadius2(List<double[]> poly)
        {
            double r2 = 0;
            foreach (double[] v in poly) r2 = Math.Max(r2, v[0] * v[0] + v[1] * v[1]);
            return r2;
        }

        /// <summary>
        /// Twice the signed area of triangle a, b, c: positive when counter-clockwise.
        /// </summary>
        private static double Orient(double[] x, double[] y, int a, int b, int c)
        {
            return (x[b] - x[a]) * (y[c] - y[a]) - (y[b] - y[a]) * (x[c] - x[a]);
        }

        /// <summary>
        /// True when d lies inside the circle through the counter-clockwise triangle a, b, c (by
        /// more than the rounding of the test, so that points on one circle are not flipped back
        /// and forth).
        /// </summary>
        private static bool InCircle(double[] x, double[] y, int a, int b, int c, int d)
        {
            double adx = x[a] - x[d], ady = y[a] - y[d];
            double bdx = x[b] - x[d], bdy = y[b] - y[d];
            double cdx = x[c] - x[d], cdy = y[c] - y[d];
            double ad = adx * adx + ady * ady, bd = bdx * bdx + bdy * bdy, cd = cdx * cdx + cdy * cdy;
            double det = ad * (bdx * cdy - cdx * bdy) + bd * (cdx * ady - adx * cdy) + cd * (adx * bdy - bdx * ady);
            double size = ad * (Math.Abs(bdx * cdy) + Math.Abs(cdx * bdy)) + bd * (Math.Abs(cdx * ady) + Math.Abs(adx * cdy)) +
                          cd * (Math.Abs(adx * bdy) + Math.Abs(bdx * ady));
            return det > 1e-12 * size;
        }

        private static int AddTriangle(List<int> tv, List<int> tn, int a, int b, int c)
        {
            tv.Add(a); tv.Add(b); tv.Add(c);
            tn.Add(-1); tn.Add(-1); tn.Add(-1);
            return tv.Count / 3 - 1;
        }

        private static void SetTriangle(List<int> tv, List<int> tn, int t, int a, int b, int c, int na, int nb, int nc)
        {
            tv[3 * t] = a; tv[3 * t + 1] = b; tv[3 * t + 2] = c;
            tn[3 * t] = na; tn[3 * t + 1] = nb; tn[3 * t + 2] = nc;
        }

        /// <summary>
        /// Makes t and u neighbours across their common edge v-w.
        /// </summary>
        private static void Link(List<int> tv, List<int> tn, int t, int u, int v, int w)
        {
            for (int k = 0; k < 3; k++)
            {
                if (tv[3 * t + k] != v && tv[3 * t + k] != w) tn[3 * t + k] = u;
                if (tv[3 * u + k] != v && tv[3 * u + k] != w) tn[3 * u + k] = t;
            }
        }

        private static void Relink(List<int> tn, int t, int from, int to)
        {
            if (t < 0) return;
            for (int k = 0; k < 3; k++)
                if (tn[3 * t + k] == from) tn[3 * t + k] = to;
        }
    }
}
