using System;
using System.IO;

namespace EvnoMex
{
    public class RelativePath
    {
        // ************************************************************************
        //  this class allows to find the relative path to sPath0 seen from sPath1
        // ************************************************************************

        public static string FindRelativePathDHI(string sPath0, string sPath1, bool okPath1FileName)
        {
            string sPathRelative = "";
            string s0 = RemoveLastDirectorySeparatorChar(sPath0);
            string[] s0split = s0.Split(Path.DirectorySeparatorChar); int ns0 = s0split.Length;
            string s1 = RemoveLastDirectorySeparatorChar(sPath1);
            string[] s1split = s1.Split(Path.DirectorySeparatorChar); int ns1 = s1split.Length;

            int n = Math.Max(ns0, ns1);

            bool ok = true;
            for (int i = 0; i < n; i++)
            {
                // Once one segment differs, ok stays false, so later segments that happen to match
                // are still treated as different.
                ok = ok && i < ns0 && i < ns1 && s0split[i].Equals(s1split[i], StringComparison.OrdinalIgnoreCase);

                if (!ok)
                {
                    if (i < ns0)
                    {
                        sPathRelative = Path.DirectorySeparatorChar + ".." + sPathRelative;
                    }
                    if (i < ns1)
                    {
                        sPathRelative += Path.DirectorySeparatorChar + s1split[i];
                    }
                }
            }

            sPathRelative = "." + sPathRelative;  // windows strips off the leading '\' for relative paths because no drive is signified.

            if (!okPath1FileName && !IsLastDirectorySeparatorChar(sPathRelative)) sPathRelative += Path.DirectorySeparatorChar;

            return sPathRelative;
        }

        public static string CombineRelativePathDHI(string sPath0, string sPath1, bool okPath1FileName)
        {
            // combine sPath0 with relative path sPath1 (relative to file name sPath0 i.e. NOT relative to the directory sPath0)

            string sPathCombined = "";
            string s0 = RemoveLastDirectorySeparatorChar(sPath0);
            string[] s0split = s0.Split(Path.DirectorySeparatorChar); int ns0 = s0split.Length;
            string s1 = RemoveLastDirectorySeparatorChar(sPath1);
            string[] s1split = s1.Split(Path.DirectorySeparatorChar); int ns1 = s1split.Length;

            // find the last folder in sPath0 that needs to be included (i.e. remove the reversed folders "..")
            int iend_s0 = ns0 - 1;   // example "c:\a\b\c0.dfs0"+rel. path "..\..\cfolder\c1.dfs0" ==> ".." signifies to remove the folders b and a and use the path cfolder\c1.dfs0
            int is1_start = s1split[0].Equals(".") ? 1 : 0;
            // Each leading ".." drops one trailing segment of sPath0, starting with the file name.
            // iend_s0 never goes below 0, so the first segment is always kept.
            while (iend_s0 > 0 && is1_start < ns1 && s1split[is1_start].Equals(".."))
            {
                iend_s0--;
                is1_start++;
            }

            for (int i0 = 0; i0 <= iend_s0; i0++)
            {
                if (i0 > 0) sPathCombined += Path.DirectorySeparatorChar;
                sPathCombined += s0split[i0];
            }
            for (int i1 = is1_start; i1 < ns1; i1++)
            {
                // A separator always goes before each relative segment, including the first one.
                sPathCombined += Path.DirectorySeparatorChar;
                sPathCombined += s1split[i1];
            }

            if (!okPath1FileName && !IsLastDirectorySeparatorChar(sPathCombined)) sPathCombined += Path.DirectorySeparatorChar;

            return sPathCombined;
        }

        public static string ChangeRelativePathDHI(string sPath0, string sPathRel0, string sPath1, bool okPathRel0FileName)
        {
            // change the path sPath0 (which contains a relative path sPathRel0) such that sPathRel0 fits with the new folder sPath1

            if (string.IsNullOrEmpty(sPathRel0)) return "";

            string sPathCombined = CombineRelativePathDHI(sPath0, sPathRel0, okPathRel0FileName);

            string sPathRelative = FindRelativePathDHI(sPath1, sPathCombined, okPathRel0FileName);

            return sPathRelative;
        }

        /// <summary>
        /// Only one trailing separator is removed.
        /// </summary>
        public static string RemoveLastDirectorySeparatorChar(string sPath0)
        {
            string s0 = sPath0;
            if (IsLastDirectorySeparatorChar(sPath0)) s0 = sPath0.Substring(0, sPath0.Length - 1);
            return s0;
        }

        /// <summary>
        /// Throws on an empty string.
        /// </summary>
        public static bool IsLastDirectorySeparatorChar(string sPath0)
        {
            return sPath0[sPath0.Length - 1].Equals(Path.DirectorySeparatorChar);
        }
    }
}
