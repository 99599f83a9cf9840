/*
 * Parses one "label = value" line from a PFS file into a typed value. Each overload returns
 * whether the line starts with the label, compared case-insensitively as a prefix, so a label of
 * Item also matches an Item_No line. Each also reports through okParsed whether a value was taken.
 */
using System;
using System.Globalization;

namespace EvnoMex
{
    /// <summary>
    /// This class contains static methods for smaller tasks accomplished with MIKE_PFS_node methods.
    /// </summary>
    public class MIKE_PFS
    {

        /// <summary>
        /// The line must contain exactly one '='; with any other count TryParse is skipped and
        /// param keeps its input, while a failed TryParse sets it to 0. Parsing uses the current
        /// culture and allows surrounding spaces.
        /// </summary>
        public static bool ParseParameterLine(string sLine, string sLabel, ref int param, out bool okParsed)
        {
            bool okLabel = sLine.StartsWith(sLabel, StringComparison.OrdinalIgnoreCase);
            okParsed = false;

            if (okLabel)
            {
                string[] sLineSplit = sLine.Split(new char[] { '=' });
                okParsed = (sLineSplit.Length == 2) && (int.TryParse(sLineSplit[1], out param));
            }
            return okLabel;
        }
        public static bool ParseParameterLine(string sLine, string sLabel, ref long param, out bool okParsed)
        {
            bool okLabel = sLine.StartsWith(sLabel, StringComparison.OrdinalIgnoreCase);
            okParsed = false;

            if (okLabel)
            {
                string[] sLineSplit = sLine.Split(new char[] { '=' });
                okParsed = (sLineSplit.Length == 2) && (long.TryParse(sLineSplit[1], out param));
            }
            return okLabel;
        }
        public static bool ParseParameterLine(string sLine, string sLabel, ref double param, out bool okParsed)
        {
            bool okLabel = sLine.StartsWith(sLabel, StringComparison.OrdinalIgnoreCase);
            okParsed = false;

            if (okLabel)
            {
                string[] sLineSplit = sLine.Split(new char[] { '=' });
                // Invariant culture makes '.' the decimal mark and ',' a thousands separator, so
                // "1,000.5" gives 1000.5; exponents such as 2E-3 are accepted.
                okParsed = (sLineSplit.Length == 2) && (double.TryParse(sLineSplit[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out param));
            }
            return okLabel;
        }
        public static bool ParseParameterLine(string sLine, string sLabel, ref string param, out bool okParsed)
        {
            bool okLabel = sLine.StartsWith(sLabel, StringComparison.OrdinalIgnoreCase);
            // okParsed is always true for strings, whatever the line holds.
            okParsed = true;

            if (okLabel)
            {
                // Takes everything after the first '=', or the whole line when there is none since
                // nE is then -1, trimmed. param changes only for values wrapped in single quotes
                // or pipes, so 'abc' gives abc, while an unquoted value leaves param as passed in.
                int nE = sLine.IndexOf('=');
                string p = sLine.Substring(nE + 1, sLine.Length - 1 - nE).Trim();

                if (p.Length > 1)
                {
                    if (p.StartsWith("'") && p.EndsWith("'"))
                        param = p.Substring(1, p.Length - 2);
                    else if (p.StartsWith("|") && p.EndsWith("|"))
                        param = p.Substring(1, p.Length - 2);
                }
            }
            return okLabel;
        }
    }
}
