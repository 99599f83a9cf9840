using System;
using System.Collections.Generic;

namespace EvnoMex
{
    /// <summary>
    /// Array helpers and time-series work: copies, resizing, gap filling, resampling in time,
    /// daily averages, and the output grid fitted to a set of points.
    /// </summary>
    public static class Math1D
    {
        /// <summary>
        /// A new array with the same entries (null stays null).
        /// </summary>
        public static T[] Copy<T>(T[] a)
        {
            if (a == null) return null;
            return (T[])a.Clone();
        }

        /// <summary>
        /// Entries istart..iend, both inclusive; iend below istart gives an empty array.
        /// </summary>
        public static T[] Copy<T>(T[] a, int istart, int iend)
        {
            T[] b = new T[Math.Max(iend - istart + 1, 0)];
            Array.Copy(a, istart, b, 0, b.Length);
            return b;
        }

        /// <summary>
        /// Count of entries equal to value to nDigitsPrecision significant digits, so a NoData
        /// of -1e-35 is not matched by a plain 0.
        /// </summary>
        public static int CountIf(double[] a, int nDigitsPrecision, double value)
        {
            double tol = Math.Abs(value) * Math.Pow(10, -nDigitsPrecision);
            int n = 0;
            foreach (double x in a) if (Math.Abs(x - value) <= tol) n++;
            return n;
        }

        /// <summary>
        /// Mean of the valid values of each item per calendar day, for every day from the first
        /// date to the last; a day without valid values gets noData. values is [item, step].
        /// Returns the number of days.
        /// </summary>
        public static int DailyAverage(float[,] values, DateTime[] t, float noData, out float[,] daily, out DateTime[] tDaily)
        {
            int nI = values.GetLength(0);
            int nT = Math.Min(values.GetLength(1), t.Length);
            if (nT == 0)
            {
                daily = new float[nI, 0];
                tDaily = new DateTime[0];
                return 0;
            }
            DateTime day0 = t[0].Date;
            int nDays = (int)t[nT - 1].Date.Subtract(day0).TotalDays + 1;
            double[,] sum = new double[nI, nDays];
            int[,] count = new int[nI, nDays];
            for (int k = 0; k < nT; k++)
            {
                int d = (int)t[k].Date.Subtract(day0).TotalDays;
                for (int i = 0; i < nI; i++)
                {
                    if (values[i, k] == noData) continue;
                    sum[i, d] += values[i, k];
                    count[i, d]++;
                }
            }
            daily = new float[nI, nDays];
            tDaily = new DateTime[nDays];
            for (int d = 0; d < nDays; d++)
            {
                tDaily[d] = day0.AddDays(d);
                for (int i = 0; i < nI; i++) daily[i, d] = count[i, d] > 0 ? (float)(sum[i, d] / count[i, d]) : noData;
            }
            return nDays;
        }

        /// <summary>
        /// Each time rounded to the nearest multiple of tolerance seconds.
        /// </summary>
        public static DateTime[] DateTimeRoundByTolerance(DateTime[] t, int tolerance)
        {
            DateTime[] r = (DateTime[])t.Clone();
            if (tolerance <= 0) return r;
            long step = tolerance * TimeSpan.TicksPerSecond;
            for (int i = 0; i < r.Length; i++)
                r[i] = new DateTime((long)Math.Round((double)r[i].Ticks / step) * step, r[i].Kind);
            return r;
        }

        /// <summary>
        /// Drops NoData entries and entries at the time of the entry kept before them. Returns
        /// the number kept, the length of x1 and t1.
        /// </summary>
        public static int DeleteRepeated(float[] x, DateTime[] t, float noData, out float[] x1, out DateTime[] t1)
        {
            List<float> xs = new List<float>();
            List<DateTime> ts = new List<DateTime>();
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] == noData) continue;
                if (ts.Count > 0 && ts[ts.Count - 1] == t[i]) continue;
                xs.Add(x[i]);
                ts.Add(t[i]);
            }
            x1 = xs.ToArray();
            t1 = ts.ToArray();
            return x1.Length;
        }

        /// <summary>
        /// The distinct values, in the order they first appear.
        /// </summary>
        public static long[] DeleteRepeated(long[] a)
        {
            List<long> r = new List<long>();
            HashSet<long> seen = new HashSet<long>();
            foreach (long x in a) if (seen.Add(x)) r.Add(x);
            return r.ToArray();
        }

        /// <summary>
        /// Fills the NoData entries of v (times t) with the Julian-day average of the daily
        /// series vDays (dates tDays): the mean of the valid daily values whose day of the year
        /// lies within nDays of that of t, counted around the year end, taken only from years
        /// from limitJulian on. Entries without such values stay NoData. Days are counted in a
        /// year of 365 (29 February shares the day of 28 February).
        /// </summary>
        public static double[] GapFillingJD(double[] vDays, DateTime[] tDays, double[] v, DateTime[] t, int nDays, float noData, int limitJulian)
        {
            double[] sum = new double[366];
            int[] count = new int[366];
            for (int i = 0; i < vDays.Length; i++)
            {
                if (vDays[i] == noData || tDays[i].Year < limitJulian) continue;
                sum[JulianDay(tDays[i])] += vDays[i];
                count[JulianDay(tDays[i])]++;
            }
            double[] r = (double[])v.Clone();
            for (int k = 0; k < r.Length; k++)
            {
                if (r[k] != noData) continue;
                int day = JulianDay(t[k]);
                double s = 0;
                int c = 0;
                int half = Math.Min(nDays, 182);   // a wider window takes each day once
                for (int o = -half; o <= half; o++)
                {
                    int d = ((day - 1 + o) % 365 + 365) % 365 + 1;
                    s += sum[d];
                    c += count[d];
                }
                if (c > 0) r[k] = s / c;
            }
            return r;
        }

        private static int JulianDay(DateTime d)
        {
            return DateTime.IsLeapYear(d.Year) && d.DayOfYear > 59 ? d.DayOfYear - 1 : d.DayOfYear;
        }

        /// <summary>
        /// Output grid fitted to the points: square cells of a round size (1, 2, 2.5 or 5 times
        /// a power of ten) giving about nCells cells over the longer side squared, one free cell
        /// around the points, north-up (orientation 0). x0, y0 are the south-west corner of the
        /// grid, or the centre of its first cell when okCentre. Returns the number of points
        /// used; message tells when there are none.
        /// </summary>
        public static int GetGridParameters(float[] x, float[] y, int nCells, bool okCentre, out float x0, out float y0, out float cellSize, out float orientation, out int nX, out int nY, out string message)
        {
            double xmin = double.MaxValue, xmax = double.MinValue, ymin = double.MaxValue, ymax = double.MinValue;
            int n = 0;
            for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
            {
                if (float.IsNaN(x[i]) || float.IsInfinity(x[i]) || float.IsNaN(y[i]) || float.IsInfinity(y[i])) continue;
                xmin = Math.Min(xmin, x[i]);
                xmax = Math.Max(xmax, x[i]);
                ymin = Math.Min(ymin, y[i]);
                ymax = Math.Max(ymax, y[i]);
                n++;
            }
            orientation = 0;
            message = "";
            if (n == 0)
            {
                x0 = 0; y0 = 0; cellSize = 1; nX = 1; nY = 1;
                message = "No points with coordinates to fit a grid to.";
                return 0;
            }
            double size = Math.Max(xmax - xmin, ymax - ymin) / Math.Sqrt(Math.Max(nCells, 1));
            double c = 1;
            if (size > 0)
            {
                double p = Math.Pow(10, Math.Floor(Math.Log10(size)));
                c = 10 * p;
                foreach (double f in new[] { 1, 2, 2.5, 5 }) if (f * p >= size) { c = f * p; break; }
            }
            double ix0 = Math.Floor(xmin / c) - 1, iy0 = Math.Floor(ymin / c) - 1;
            nX = (int)(Math.Floor(xmax / c) + 1 - ix0) + 1;
            nY = (int)(Math.Floor(ymax / c) + 1 - iy0) + 1;
            x0 = (float)(ix0 * c + (okCentre ? c / 2 : 0));
            y0 = (float)(iy0 * c + (okCentre ? c / 2 : 0));
            cellSize = (float)c;
            return n;
        }

        /// <summary>
        /// A copy resized to n entries; the first entries are kept.
        /// </summary>
        public static T[] ReDim<T>(T[] a, long n)
        {
            T[] b = new T[n];
            Array.Copy(a, b, Math.Min(a.LongLength, n));
            return b;
        }

        /// <summary>
        /// A reversed copy.
        /// </summary>
        public static T[] Reflection<T>(T[] a)
        {
            T[] b = (T[])a.Clone();
            Array.Reverse(b);
            return b;
        }

        /// <summary>
        /// Values of v (at the ascending times tIn, days) at the ascending times tOut: the mean
        /// of the valid values within widthFactorT days of the output time (the upper end
        /// excluded); where there are none, linear between the valid values before and after
        /// when they are at most width0 days apart; otherwise NoData.
        /// </summary>
        public static double[] Resampling(this double[] v, double[] tIn, double[] tOut, double width0, double widthFactorT, float NoData)
        {
            List<double> tv = new List<double>(), vv = new List<double>();
            for (int i = 0; i < v.Length; i++)
            {
                if (v[i] == NoData || double.IsNaN(v[i])) continue;
                tv.Add(tIn[i]);
                vv.Add(v[i]);
            }
            int n = tv.Count;
            double[] r = new double[tOut.Length];
            for (int k = 0; k < tOut.Length; k++)
            {
                double t = tOut[k];
                r[k] = NoData;
                double sum = 0;
                int count = 0;
                for (int j = FirstAtOrAfter(tv, t - widthFactorT); j < n && (tv[j] < t + widthFactorT || tv[j] == t); j++)
                {
                    sum += vv[j];
                    count++;
                }
                if (count > 0)
                {
                    r[k] = sum / count;
                    continue;
                }
                int a = FirstAtOrAfter(tv, t);
                if (a > 0 && a < n && tv[a] - tv[a - 1] <= width0 + 1e-9)
                    r[k] = Math0D.Interpolate(t, tv[a - 1], vv[a - 1], tv[a], vv[a]);
            }
            return r;
        }

        private static int FirstAtOrAfter(List<double> t, double x)
        {
            int lo = 0, hi = t.Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                if (t[mid] < x) lo = mid + 1;
                else hi = mid;
            }
            return lo;
        }

        public static double[] ToDouble(this float[] a)
        {
            double[] b = new double[a.Length];
            for (int i = 0; i < a.Length; i++) b[i] = a[i];
            return b;
        }

        public static float[] ToFloat(double[] a)
        {
            float[] b = new float[a.Length];
            for (int i = 0; i < a.Length; i++) b[i] = (float)a[i];
            return b;
        }

        /// <summary>
        /// Days after t0 of each time.
        /// </summary>
        public static double[] ToTotalDays(this DateTime[] t, DateTime t0)
        {
            double[] d = new double[t.Length];
            for (int i = 0; i < t.Length; i++) d[i] = t[i].Subtract(t0).TotalDays;
            return d;
        }

        public static T[] Uniform<T>(int n, T value)
        {
            T[] a = new T[n];
            for (int i = 0; i < n; i++) a[i] = value;
            return a;
        }
    }
}
