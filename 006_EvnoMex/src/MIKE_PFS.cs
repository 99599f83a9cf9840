/*
 * Keeps a tree of labelled sections in one flat MIKE_PFS_node array, where each node points to its
 * children by array index, and writes that tree as indented "[Label]" ... "EndSect" text.
 * AppendSubNode grows the array and records the link, so callers must keep the array it passes
 * back by ref. Write walks a node's SubNodeIndexes in order, recursing into child nodes and
 * printing label-value lines from the parallel Array* lists; WriteArray starts that walk at every
 * level-0 node after a comment header. The static and instance lookups match labels ignoring case,
 * optionally by prefix. RelativePath converts paths to and from "."-prefixed relative form by
 * splitting on Path.DirectorySeparatorChar.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EvnoMex
{
    // MIKE_PFS_node ***************************************************************
    public class MIKE_PFS_node
    {
        public string     Label;
        public int        Level; // Node level: zero based; 0 - section "Main".
        public int        Index; // Index of itself.
        public List<int>  SubNodeIndexes; // -1: a pair Label-value; 0: unknown or missing sub node; >0, real indexes of Sub-nodes.
        /// <summary>
        /// ArrayLabels, ArrayValuesCount, ArrayValuesType, ArrayValuesS and ArrayValuesD are
        /// parallel lists with one entry per -1 in SubNodeIndexes, taken in the same order, so the
        /// k-th -1 uses entry k of each list.
        /// </summary>
        public List<string>   ArrayLabels;
        /// <summary>
        /// Write prints only the first ArrayValuesCount[k] values, so the arrays at entry k must
        /// hold at least that many.
        /// </summary>
        public List<int>      ArrayValuesCount;
        /// <summary>
        /// Per-value kind: 0 takes the number from ArrayValuesD; 1, 2 and 3 take the text from
        /// ArrayValuesS, written in apostrophes, in pipes, or bare.
        /// </summary>
        public List<byte[]>   ArrayValuesType;
        public List<string[]> ArrayValuesS;
        public List<double[]> ArrayValuesD;

        // for automatic creation.
        public MIKE_PFS_node(int newNodeIndex)
        {
            Label = "";
            Level = 0;
            // Level stays 0, so the node counts as a root for WriteArray unless AppendSubNode
            // later sets its level.
            Index = newNodeIndex;
            SubNodeIndexes    = new List<int>();
            ArrayLabels       = new List<string>();
            ArrayValuesCount  = new List<int>();
            ArrayValuesType   = new List<byte[]>();
            ArrayValuesS      = new List<string[]>();
            ArrayValuesD      = new List<double[]>();
        }//

        // Line / element / word functions.
        private void ReadLine(StreamReader reader, ref string s, ref bool oks, ref long linesCount, ref long bytesCount)
        {
            // When oks is already true, s and the counters are left as they are.
            if (!oks)
            {
                s = "";
                string apostrophe = "'";
                while (!oks && !reader.Peek().Equals(-1))
                {
                    string line = reader.ReadLine();
                    linesCount++;
                    bytesCount += line.Length;
                    // Trimmed lines are joined with no separator, so a quoted value that spans
                    // lines is rebuilt as one string.
                    s += line.Trim();
                    oks = (s.Length > 0);
                    // A joined text that starts with "//" is dropped whole and reading goes on.
                    if (s.Length > 1 && s.Substring(0, 2).Equals("//"))
                    { oks = false; s = ""; }
                    else if (oks)
                    {
                        int appoCountA = Math0D.CountChar(s, apostrophe[0]);
                        // An odd apostrophe count means a quote is still open, so the next line is
                        // appended before s is accepted.
                        oks = (appoCountA % 2 == 0);
                    }
                }
            }//
        }//

        // public functions.
        public bool Write(StreamWriter writer, MIKE_PFS_node[] nodesArray)
        {
            bool oks = true;
            // Each level indents by 3 spaces, and pair lines get 3 more than their section header;
            // for example, a level-2 header has 6 spaces and its pairs have 9.
            string blk0 = "".PadLeft(Level * 3);
            string blk = blk0 + "".PadLeft(3);
            try
            {
                writer.WriteLine(blk0 + "[" + Label + "]");
                // ii counts only the -1 entries, so it indexes the parallel Array* lists while the
                // foreach walks SubNodeIndexes.
                int ii = 0;
                foreach (int i1 in SubNodeIndexes)
                {
                    if (oks)
                    {
                        // An entry of 0 matches neither branch and writes nothing. Once a child
                        // write fails, oks stays false, and the remaining entries and the EndSect
                        // line are skipped.
                        if (i1 > 0) oks = nodesArray[i1].Write(writer, nodesArray);
                        else if (i1 == (-1))
                        {
                            string s = blk + ArrayLabels[ii] + " = ";
                            for (int i = 0; i < ArrayValuesCount[ii]; i++)
                            {
                                if (i > 0) s += ", ";
                                if (ArrayValuesType[ii][i] == 0) // D
                                {
                                    // Nonzero magnitudes below 0.0001 or above 10000 use exponent
                                    // form; for example, 0.00005 becomes "5e-005" and 12345.6
                                    // becomes "1.23456e+004", while 2.5 stays "2.5".
                                    if ((ArrayValuesD[ii][i] != 0 && Math.Abs(ArrayValuesD[ii][i]) < 0.0001) || Math.Abs(ArrayValuesD[ii][i]) > 10000)
                                        s += ArrayValuesD[ii][i].ToString("0.###############e+000");
                                    else
                                        s += ArrayValuesD[ii][i].ToString("0.###############");
                                }
                                else
                                {
                                    // The stored strings are changed here: null becomes "" and
                                    // each apostrophe becomes a space, so no value can close its
                                    // own quotes early.
                                    if (ArrayValuesS[ii][i] == null) ArrayValuesS[ii][i] = "";
                                    ArrayValuesS[ii][i] = ArrayValuesS[ii][i].Replace("'", " ");
                                    if (ArrayValuesType[ii][i] == 1) s += "'" + ArrayValuesS[ii][i] + "'";
                                    else if (ArrayValuesType[ii][i] == 2) s += "|" + ArrayValuesS[ii][i] + "|";
                                    else if (ArrayValuesType[ii][i] == 3) s += ArrayValuesS[ii][i]; 
                                }
                            }                            
                            // A pair with no values leaves only "label = " and is skipped, but ii
                            // still advances so later pairs stay aligned.
                            if (!s.Equals(blk + ArrayLabels[ii] + " = ")) writer.WriteLine(s);
                            ii++;
                        }                        
                    }
                }
                if (oks)
                {
                    writer.WriteLine(blk0 + "EndSect  // " + Label);
                    writer.WriteLine();
                    writer.Flush();
                }
            }
            catch (Exception)
            {
                // Any exception during writing is reported only as false, and the section is left
                // without its EndSect line.
                oks = false;
            }                
            return oks;
        }//
        public int AppendSubNode(ref MIKE_PFS_node[] nodesArray)
        {
            int nodesCount = nodesArray.Length;
            // The new node's index is the old array length. When the calling node is itself in the
            // array, that length is at least 1, so the index never collides with the 0 marker.
            SubNodeIndexes.Add(nodesCount);
            // add node.
            MIKE_PFS_node[] newArray = new MIKE_PFS_node[nodesCount + 1];
            // The array grows by one copied element per call. For example, a level-1 node
            // appending to a 3-node array gets back 3, and nodesArray[3] is a new level-2 node.
            for (int i = 0; i < nodesCount; i++) newArray[i] = nodesArray[i];
            nodesArray = newArray;
            nodesArray[nodesCount] = new MIKE_PFS_node(nodesCount);
            nodesArray[nodesCount].Level = Level + 1;
            return nodesCount;
        }//
        // Second part of signature 'get' 'first' is 'index' in singular.
        public int GetLabelFirstIndex(string label)
        {
            int result = -1;
            for (int i = 0; i < ArrayLabels.Count; i++)
            {
                if (ArrayLabels[i].Equals(label, StringComparison.OrdinalIgnoreCase))
                {
                    // The result is a position in ArrayLabels, not in SubNodeIndexes. Setting i to
                    // Count ends the loop at the first match, so -1 means no label matched.
                    result = i;
                    i = ArrayLabels.Count;
                }
            }
            return result;
        }//
        public int GetSubNodeFirstIndex(MIKE_PFS_node[] nodesArray, string label)
        {
            int result = -1; // not found.
            for (int i = 0; i < SubNodeIndexes.Count; i++)
            {
                int iNode = SubNodeIndexes[i];
                if (!iNode.Equals(-1)) // is not a pair label-value, but a node.
                {
                    if (nodesArray[iNode].Label.Equals(label, StringComparison.OrdinalIgnoreCase))
                    {
                        // The result is the child's index in nodesArray, not its position in
                        // SubNodeIndexes.
                        result = iNode;
                        i = SubNodeIndexes.Count;
                    }
                }
            }
            return result;
        }//
        // Second part of signature for 'get' function is 'indexes' in plural.
        public int[] GetSubNodeIndexes(MIKE_PFS_node[] nodesArray, string label, bool okLabelFirstPart)
        {
            int[] result = new int[SubNodeIndexes.Count];
            int k = 0;
            int len = label.Length;
            foreach (int i in SubNodeIndexes)
            {
                if (!i.Equals(-1)) // is not a 'Label-value' pair, but a node.
                {
                    // A child matches when its label equals label, or, if okLabelFirstPart is
                    // true, when it is strictly longer and starts with label; for label "Source",
                    // both "Source" and "Source_2" match.
                    if (nodesArray[i].Label.Equals(label, StringComparison.OrdinalIgnoreCase) ||
                        (okLabelFirstPart && nodesArray[i].Label.Length > len && nodesArray[i].Label.Substring(0, len).Equals(label, StringComparison.OrdinalIgnoreCase) ))
                    {
                        result[k] = i;
                        k += 1;
                    }
                }
            }
            // The buffer is sized for the case where every entry matches; the k indexes found are
            // kept through Math1D.Copy with bounds 0 and k - 1.
            result = Math1D.Copy(result, 0, k - 1);
            return result;
        }//

        // public static functions, to use MIKE_PFS_node as an array.
        public static bool WriteArray(MIKE_PFS_node[] nodesArray, string FilePath, string FileName)
        {
            bool oks = true;
            // The false argument makes StreamWriter overwrite any existing file rather than
            // append.
            StreamWriter writer = new StreamWriter(Path.Combine(FilePath, FileName), false);
            writer.WriteLine("// Created     : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            writer.WriteLine("// By          : EvnoMex");
            writer.WriteLine("// PFS version : Mar 15 2009 20:08:49");
            writer.WriteLine();
            // solve sections.
            foreach (MIKE_PFS_node node in nodesArray)
            {
                // Each root's Write recurses into its children, so the whole tree is written from
                // the level-0 nodes. Because of the && short-circuit, roots after the first
                // failure are not written at all.
                if (node.Level == 0) oks = oks && node.Write(writer, nodesArray);
            }
            writer.Close();
            return oks;
        }//
        public static int GetNodeFirstIndex(MIKE_PFS_node[] nodesArray, string label)
        {
            int result = -1; // not found.
            // The search covers every node at any level, and setting i to the length stops the
            // loop at the first match.
            for (int i = 0; i < nodesArray.Length; i++)
            {
                if (nodesArray[i].Label.Equals(label, StringComparison.OrdinalIgnoreCase))
                {
                    result = i;
                    i = nodesArray.Length;
                }
            }
            return result;
        }//
        public static int[] GetNodeIndexes(MIKE_PFS_node[] nodesArray, string label, bool okLabelFirstPart)
        {
            int[] result = new int[nodesArray.Length];
            int k = 0;
            int len = label.Length;
            for (int i = 0; i < nodesArray.Length; i++)
            {
                // The matching rule is the same as in GetSubNodeIndexes, applied to the whole
                // array; the returned indexes are in ascending order.
                if (nodesArray[i].Label.Equals(label, StringComparison.OrdinalIgnoreCase) ||
                    (okLabelFirstPart && nodesArray[i].Label.Length > len && nodesArray[i].Label.Substring(0, len).Equals(label, StringComparison.OrdinalIgnoreCase)) )
                {
                    result[k] = i;
                    k += 1;
                }
            }
            result = Math1D.Copy(result, 0, k - 1);
            return result;
        }//
        public static int CountNodes(MIKE_PFS_node[] nodesArray, string label, bool okLabelFirstPart)
        {
            int result = 0;
            int len = label.Length;
            
            foreach (MIKE_PFS_node node in nodesArray)
            {
                // The same rule as GetNodeIndexes is used, so this count equals the number of
                // indexes GetNodeIndexes would return.
                if (node.Label.Equals(label, StringComparison.OrdinalIgnoreCase) ||
                    (okLabelFirstPart && node.Label.Length > len && node.Label.Substring(0, len).Equals(label, StringComparison.OrdinalIgnoreCase)))
                    result += 1;
            }
            return result;
        }//
    }//

    // RelativePath for files ******************************************************
    public class RelativePath
    {
        // Implements the same functionality as: im.dotnet.util.File.FindRelativePath, im.dotnet.util.File.CombineRelativePath and im.dotnet.util.File.ChangeRelativePath from DHI IM.
        // Almost all functions work similarly.
        public static string FindRelativePathDHI(string sPath0, string sPath1, bool okPath1FileName)
        {
            string sResult = "";
            string ssPath0 = RelativePath.RemoveLastDirectorySeparatorChar(sPath0);
            // Path.DirectorySeparatorChar is '\' on Windows and '/' on Unix; the examples below
            // use '\'.
            string[] sDir0 = ssPath0.Split(Path.DirectorySeparatorChar);
            int sDir0Count = sDir0.Length;

            string ssPath1 = RelativePath.RemoveLastDirectorySeparatorChar(sPath1);
            string[] sDir1 = ssPath1.Split(Path.DirectorySeparatorChar);
            int sDir1Count = sDir1.Length;

            int maxParts = Math.Max(sDir0Count, sDir1Count);
            bool identicalTillNow = true;
            for (int i = 0; i < maxParts; i++)
            {
                // Once a part differs or one path runs out, identicalTillNow stays false for all
                // later parts.
                identicalTillNow = identicalTillNow && (i < sDir0Count) && (i < sDir1Count) && sDir0[i].Equals(sDir1[i], StringComparison.OrdinalIgnoreCase);
                if (! identicalTillNow)
                {
                    if (i < sDir0Count)
                    {
                        // Each remaining sPath0 part prepends "\..", so all ups come before the
                        // sPath1 parts already appended. For example, "C:\a\b\" and "C:\a\c\d.txt"
                        // give "\..\c\d.txt" and then ".\..\c\d.txt".
                        sResult = Path.DirectorySeparatorChar + ".." + sResult;
                    }
                    if (i < sDir1Count)
                    {
                        sResult = sResult + Path.DirectorySeparatorChar + sDir1[i];
                    }
                }
            }
            // Identical paths leave sResult empty, which gives "." here, or ".\" once the
            // separator is added below.
            sResult = "." + sResult;
            if (!okPath1FileName && !RelativePath.IsLastDirectorySeparatorChar(sResult)) sResult = sResult + Path.DirectorySeparatorChar; // Add it always, as in DHI IM. The reason: we do not know for sure, if sPath1 is a directory or a file name.
            return sResult;
        }//
        public static string CombineRelativePathDHI(string sPath0, string sPath1, bool okPath1FileName)
        {
            // Please, note: 
            // 1. if okPath1FileName=true, then sPath1 is always considered a filename, never a directory.
            // 2. Depending on the function parameter of okPath1FileName, this function can end with a DirectoryChar or not.
            string sResult = "";
            string ssPath0 = RelativePath.RemoveLastDirectorySeparatorChar(sPath0);
            string[] sDir0 = ssPath0.Split(Path.DirectorySeparatorChar);
            int sDir0Count = sDir0.Length;

            string ssPath1 = RelativePath.RemoveLastDirectorySeparatorChar(sPath1);
            string[] sDir1 = ssPath1.Split(Path.DirectorySeparatorChar);
            int sDir1Count = sDir1.Length;

            // iCopyStop is the last sPath0 part to keep, and iCopyPast is the first sPath1 part to
            // copy, past a leading ".".
            int iCopyStop = sDir0Count - 1;
            int iCopyPast = (sDir1[0].Equals(".")) ? 1 : 0;
            // Each leading ".." drops one sPath0 part, but the first part is always kept; ".."
            // parts further inside sPath1 are copied as they are. For example, "C:\a\b" with
            // ".\..\c\d.txt" keeps "C:\a" and yields "C:\a\c\d.txt".
            while (iCopyStop > 0 && iCopyPast < sDir1Count && sDir1[iCopyPast].Equals(".."))
            {
                iCopyStop -= 1;
                iCopyPast += 1;
            }
            // from sDir0
            for (int i = 0; i <= iCopyStop; i++)
            {
                if (i > 0) sResult = sResult + Path.DirectorySeparatorChar;
                sResult = sResult + sDir0[i];
            }
            // from sDir1
            for (int i = iCopyPast; i < sDir1Count; i++)
            {
                // A separator goes before each part that follows the sPath0 folders or another part.
                if (sResult.Length > 0) sResult = sResult + Path.DirectorySeparatorChar;
                sResult = sResult + sDir1[i];
            }
            if (!okPath1FileName && !RelativePath.IsLastDirectorySeparatorChar(sResult)) sResult = sResult + Path.DirectorySeparatorChar; // The last slash is always added, as in DHI IM.
            return sResult;
        }//
        public static string ChangeRelativePathDHI(string sPath0, string sPathRel0, string sPath1, bool okPathRel0FileName)
        {
            if (String.IsNullOrEmpty(sPathRel0))
                return "";
            else
            {
                // sPathRel0 is first resolved against its old base sPath0, then expressed relative
                // to the new base sPath1, with the same file-name flag used in both steps.
                string sPathReal0 = RelativePath.CombineRelativePathDHI(sPath0, sPathRel0, okPathRel0FileName);
                string sPathRel1 = RelativePath.FindRelativePathDHI(sPath1, sPathReal0, okPathRel0FileName);
                return sPathRel1;
            }
        }//
        // Treatment of the last DirectoryChar.
        public static string RemoveLastDirectorySeparatorChar(string sPath0)
        {
            string result = sPath0;
            if (RelativePath.IsLastDirectorySeparatorChar(sPath0))
                result = sPath0.Substring(0, sPath0.Length - 1);
            return result;
        }//
        public static bool IsLastDirectorySeparatorChar(string sPath0)
        {
            // An empty string makes the indexer throw IndexOutOfRangeException, so an empty path
            // passed to the path methods above throws here.
            return sPath0[sPath0.Length-1].Equals(Path.DirectorySeparatorChar);
        }//
    }//
}//
