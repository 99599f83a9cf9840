using System;

namespace EvnoMex
{
    /// <summary>
    /// Scalar helpers: parsing with a default, linear interpolation, dates, file names and the
    /// remaining-time estimate of the progress labels.
    /// </summary>
    public static class Math0D
    {
        /// <summary>
        /// The day held within the month: 31 in February 2021 becomes 28, 0 becomes 1.
        /// </summary>
        public static decimal CheckDayOfMonth(int year, int month, int day)
        {
            int daysInMonth = DateTime.DaysInMonth(Math.Min(Math.Max(year, 1), 9999), Math.Min(Math.Max(month, 1), 12));
            return Math.Min(Math.Max(day, 1), daysInMonth);
        }

        /// <summary>
        /// The name without surrounding blanks or quotes, so that a pasted "name.dfs2" still
        /// opens the same file. okTitleOnly drops the extension; okPascal joins the words with
        /// capital initials.
        /// </summary>
        public static string CleanFileName(string fileName, bool okTitleOnly, bool okPascal)
        {
            string name = Unquote(fileName);
            if (okTitleOnly) name = System.IO.Path.GetFileNameWithoutExtension(name);
            if (okPascal)
            {
                string[] words = name.Split(new[] { ' ', '_', '-' }, StringSplitOptions.RemoveEmptyEntries);
                name = "";
                foreach (string w in words) name += char.ToUpperInvariant(w[0]) + w.Substring(1);
            }
            return name;
        }

        /// <summary>
        /// The folder without surrounding blanks or quotes.
        /// </summary>
        public static string CleanFilePath(string filePath)
        {
            return Unquote(filePath);
        }

        private static string Unquote(string s)
        {
            s = s.Trim();
            if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2).Trim();
            return s;
        }

        public static int CountChar(string s, char c)
        {
            int n = 0;
            foreach (char ch in s) if (ch == c) n++;
            return n;
        }

        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>
        /// Time still needed at the pace so far, as hours:minutes:seconds; e.g. 2 of 10 steps
        /// done in 30 s gives "00:02:00".
        /// </summary>
        public static string GetRemainingTime(int stepsDone, int stepsTotal, DateTime start)
        {
            double elapsed = DateTime.Now.Subtract(start).TotalSeconds;
            double remaining = stepsDone > 0 ? elapsed * (stepsTotal - stepsDone) / stepsDone : 0;
            if (remaining < 0) remaining = 0;
            long s = (long)Math.Round(remaining);
            return (s / 3600).ToString("00") + ":" + (s / 60 % 60).ToString("00") + ":" + (s % 60).ToString("00");
        }

        /// <summary>
        /// Linear interpolation at x between (x1, y1) and (x2, y2).
        /// </summary>
        public static double Interpolate(double x, double x1, double y1, double x2, double y2)
        {
            if (x2 == x1) return y1;
            return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }

        public static double Interpolate(DateTime x, DateTime x1, double y1, DateTime x2, double y2)
        {
            return Interpolate((double)x.Ticks, x1.Ticks, y1, x2.Ticks, y2);
        }

        public static float Interpolate(long x, long x1, float y1, long x2, float y2)
        {
            return (float)Interpolate((double)x, x1, y1, x2, y2);
        }

        public static void Swapping(ref double a, ref double b)
        {
            double c = a;
            a = b;
            b = c;
        }

        /// <summary>
        /// Parses s (current culture); when it is not a number, value is defaultValue and the
        /// result false.
        /// </summary>
        public static bool TryParse(string s, float defaultValue, out float value)
        {
            if (float.TryParse(s, out value)) return true;
            value = defaultValue;
            return false;
        }

        public static bool TryParse(string s, double defaultValue, out double value)
        {
            if (double.TryParse(s, out value)) return true;
            value = defaultValue;
            return false;
        }
    }
}
