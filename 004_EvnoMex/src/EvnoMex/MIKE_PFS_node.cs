/*
 * Holds a parsed PFS text file as a flat array of nodes, one per bracketed section. Each node
 * keeps its own keyword lines plus the indexes of its sub-sections in that shared array. The
 * parsing constructor reads lines through ReadLine, recurses into each nested section and grows
 * the array by copying, so callers pass the array by ref and must keep using the reference handed
 * back. Write and WriteArray print the sections back in the order they were read, indenting three
 * spaces per level. The lookup methods find sections or keywords by label, ignoring case and
 * optionally matching on a prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EvnoMex
{
    public partial class MIKE_PFS_node
    {
        /// <summary>
        /// Section name without brackets, e.g. "Irrigation Area:1" for "[Irrigation Area:1]".
        /// </summary>
        public string Label       ;
        /// <summary>
        /// Nesting depth; WriteArray writes level-0 nodes directly, and Write indents by 3 spaces
        /// per level.
        /// </summary>
        public int Level          ;
        /// <summary>
        /// Position of this node in the shared nodes array.
        /// </summary>
        public int Index          ;
        /// <summary>
        /// Content of the section in file order. A non-negative entry is the nodes-array index of a
        /// sub-section, and -1 stands for the next keyword line in the Array* lists. The n-th -1
        /// maps to entry n of those lists, which is how Write keeps keyword lines and sub-sections
        /// interleaved as they were read.
        /// </summary>
        public List<int> SubNodeIndexes  ;
        /// <summary>
        /// Keyword names, one per keyword line; the same index is used for ArrayValuesCount,
        /// ArrayValuesType, ArrayValuesS and ArrayValuesD.
        /// </summary>
        public List<string> ArrayLabels  ;
        public List<int> ArrayValuesCount;
        /// <summary>
        /// One type code per value; Write uses it to choose between the double in ArrayValuesD and
        /// the string in ArrayValuesS at the same position.
        /// </summary>
        public List<byte[]> ArrayValuesType ; // type=0 double, type=1 string 'str', type=2 string |str|, type=3 string str
        public List<string[]> ArrayValuesS  ;
        public List<double[]> ArrayValuesD  ;

        /// <summary>
        /// Empty node for building sections in code, as AppendSubNode does; Level is 0 until the
        /// caller sets it.
        /// </summary>
        public MIKE_PFS_node(int newNodeIndex)
        {
            Label = "";
            Level = 0;
            Index = newNodeIndex;

            SubNodeIndexes = new List<int>();
            ArrayLabels = new List<string>();
            ArrayValuesCount = new List<int>();
            ArrayValuesType = new List<byte[]>();
            ArrayValuesS = new List<string[]>();
            ArrayValuesD = new List<double[]>();
        }

        /// <summary>
        /// Parses one section body, starting after its header line and stopping at a line beginning
        /// with EndSect (any case) or at the end of the stream. On return s holds that EndSect
        /// line, and the caller reads on from there. Any line without '=' is treated as the header
        /// of a nested section.
        /// </summary>
        public MIKE_PFS_node(ref StreamReader reader, int newNodeIndex, ref MIKE_PFS_node[] nodesArray, ref string s, ref bool oks, ref long linesCount, ref long bytesCount)
        {
            // reads node till end of branch

            string sTemp;
            char[] chararrComma = new char[] { ',' };
            char[] chararrEqual = new char[] { '=' };
            string ls;
            int i;

            Label = "";
            Level = 0;
            Index = newNodeIndex;

            SubNodeIndexes = new List<int>();
            ArrayLabels = new List<string>();
            ArrayValuesCount = new List<int>();
            ArrayValuesType = new List<byte[]>();
            ArrayValuesS = new List<string[]>();
            ArrayValuesD = new List<double[]>();

            this.ReadLine(reader, ref s, ref oks, ref linesCount, ref bytesCount);

            // oks is false when ReadLine ran out of input before finding a complete line, which
            // ends the section.
            while (oks && reader.Peek() != -1 && !s.Trim().ToLower().StartsWith("endsect"))
            {
                ls = s.Trim().ToLower();
                // Lines shorter than two characters and "//" comment lines are skipped.
                if (ls.Length>1 && !ls.Substring(0,2).Equals("//"))
                {
                    if (!ls.Contains("=")) // sub-node section 
                    {
                        // Brackets are removed only in this branch; the header line is recognised
                        // solely by having no '='.
                        sTemp = s.Replace("[", "").Replace("]", "").Trim();
                        // The new section takes the next free index; the array is then copied into
                        // one that is one slot larger, and the ref parameter passes it back to the
                        // caller.
                        SubNodeIndexes.Add(nodesArray.Length);
                        
                        MIKE_PFS_node[] nodesArrayLocal = new MIKE_PFS_node[nodesArray.Length + 1];
                        for (i = 0; i < nodesArray.Length; i++) nodesArrayLocal[i] = nodesArray[i];
                        nodesArray = nodesArrayLocal;

                        // Sections, have unique names by default ([1], [2]) instead of labels, so I replaces [ and ] with "". But some section are labeled (e.g. [Irrigation Area:1])
                        oks = false;
                        // oks was set false just above so that the nested constructor's first
                        // ReadLine fetches the line after the header.
                        nodesArray[SubNodeIndexes[SubNodeIndexes.Count - 1]] = new MIKE_PFS_node(ref reader, SubNodeIndexes[SubNodeIndexes.Count - 1], ref nodesArray, ref s, ref oks, ref linesCount, ref bytesCount);
                        nodesArray[SubNodeIndexes[SubNodeIndexes.Count - 1]].Label = sTemp;
                        nodesArray[SubNodeIndexes[SubNodeIndexes.Count - 1]].Level = this.Level + 1;
                    }
                    else // array values
                    {
                        
                        // The marker is added before the values so that this keyword line keeps
                        // its place among the sub-sections.
                        SubNodeIndexes.Add(-1);

                        string[] sArray;

                        // Split on every '='; sArray[0] is the keyword, and the parts are passed
                        // to ReadArrayValues together with the comma separator.
                        sArray = s.Trim().Split(chararrEqual);

                        ArrayLabels.Add(sArray[0].Trim());

                        // script = "variable = [variable '\' script];'  //  'Directory to DFS2:1'  VALUE STRING (FILENAME = dfsu)"  Can contain a '=', just cut off the remainder of that string.
                        if (ArrayLabels[ArrayLabels.Count-1].Equals("script", StringComparison.OrdinalIgnoreCase))
                        {
                            i = ArrayLabels[ArrayLabels.Count-1].IndexOf("//");
                            if (i <= 0) this.ReadArrayValues(chararrComma, sArray);
                            else ArrayValuesCount.Add(0);
                        }
                        else
                            this.ReadArrayValues(chararrComma, sArray);

                    }

                    // Reset so that ReadLine fetches the next line; ReadLine does nothing while
                    // oks is true.
                    oks = false;
                    this.ReadLine(reader, ref s, ref oks, ref linesCount, ref bytesCount);

                }
                else { oks = false; this.ReadLine(reader, ref s, ref oks, ref linesCount, ref bytesCount); }

            }

        }  // end of constructor MIKE_PFS_node

        /// <summary>
        /// Builds the next logical line into s when oks is false. Physical lines are trimmed and
        /// joined without a separator until the text is non-empty, is not a "//" comment and holds
        /// an even number of ' characters, so a quoted string broken across lines is read as one
        /// line. linesCount grows by one per physical line and bytesCount by its character count,
        /// newline excluded. If the stream ends first, oks stays false.
        /// </summary>
        private void ReadLine(StreamReader reader, ref string s, ref bool oks, ref long linesCount, ref long bytesCount)
        {
            if (!oks)
            {
                s = "";
                string squote = "'";
                while (!oks && reader.Peek() != -1)
                {
                    string appendString = reader.ReadLine(); linesCount++; bytesCount += appendString.Length;
                    s = s + appendString.Trim();
                    oks = s.Length > 0;
                    if (s.Length > 1 && s.Substring(0, 2).Equals("//")) // comment
                    {
                        oks = false; s = "";
                    }
                    if (oks)
                    {
                        int nq = Math0D.CountChar(s, squote[0]);
                        oks = nq % 2 == 0;
                    }
                }
            }
        }

        /// <summary>
        /// Writes this section and, recursively, its sub-sections in SubNodeIndexes order,
        /// advancing iarray once per -1 entry to pick the matching keyword line. Returns false if a
        /// write throws or a sub-section fails; after that, the remaining entries and this
        /// section's EndSect line are not written.
        /// </summary>
        public bool Write(StreamWriter writer, MIKE_PFS_node[] nodesArray)
        {
            bool ok = true;
            // Example: Level 2 gives 6 spaces before the header and 9 before each keyword.
            string Label_padleft = "".PadLeft(Level*3);
            string ArrayLabels_padleft = Label_padleft + "".PadLeft(3); // 3 spaces padding
            
            int iarray = 0;

            try
            {
                writer.WriteLine(Label_padleft + "[" + Label + "]");

                foreach (int isec in SubNodeIndexes) if (ok)
                {
                    if (isec > 0)
                        ok = nodesArray[isec].Write(writer, nodesArray);
                    else if (isec == -1) // array
                    {
                        string str = ArrayLabels_padleft + ArrayLabels[iarray] + " = ";

                        for (int ival = 0; ival < ArrayValuesCount[iarray]; ival++)
                        {
                            if (ival > 0) str += ", ";

                            // Values that are nonzero and below 1e-4 in magnitude, or above 1e4,
                            // use exponent form: 25000 becomes "2.5e+004" and 0.00005 becomes
                            // "5e-005", while 0.5 stays "0.5". Formatting follows the current
                            // culture.
                            if (ArrayValuesType[iarray][ival] == 0) // double / no quotes
                            {
                                if ((ArrayValuesD[iarray][ival] != 0.0 && Math.Abs(ArrayValuesD[iarray][ival]) < 1e-4) || Math.Abs(ArrayValuesD[iarray][ival]) > 1e4)
                                    str += ArrayValuesD[iarray][ival].ToString("0.###############e+000");
                                else
                                    str += ArrayValuesD[iarray][ival].ToString("0.###############");
                            }
                            else // strings
                            {
                                // A null string is stored back as empty, and any ' inside a value
                                // is replaced by a space in the stored data as well, so the
                                // quoting added below stays balanced.
                                if (ArrayValuesS[iarray][ival] == null) ArrayValuesS[iarray][ival] = "";
                                ArrayValuesS[iarray][ival] = ArrayValuesS[iarray][ival].Replace("'", " ");
                                if (ArrayValuesType[iarray][ival] == 1)      str += "'" + ArrayValuesS[iarray][ival] + "'"; // string with quotes
                                else if (ArrayValuesType[iarray][ival] == 2) str += "|" + ArrayValuesS[iarray][ival] + "|"; // string with |
                                else if (ArrayValuesType[iarray][ival] == 3) str += ArrayValuesS[iarray][ival];              // string pure
                            }
                        } // ival-values of the array's iarray element
                        // A keyword with no values is not written at all.
                        if (!str.Equals(ArrayLabels_padleft + ArrayLabels[iarray] + " = ")) writer.WriteLine(str);

                        iarray++;
                    } // array type
                } // sec-index
                if (ok)
                {
                    // The EndSect line repeats the label as a trailing comment and is followed by
                    // a blank line.
                    writer.WriteLine(Label_padleft + "EndSect  // " + Label);
                    writer.WriteLine();
                    writer.Flush();
                }
            }
            catch (System.Exception)
            {
                ok = false;
            }
            return ok;
        }  // end of func Write

        /// <summary>
        /// Adds an empty child section at the end of the array, copying the array into a new one
        /// that is one slot larger and replaces the caller's. Returns the new index; the caller
        /// then sets Label and fills in values.
        /// </summary>
        public int AppendSubNode(ref MIKE_PFS_node[] nodesArray)
        {
            int newNodeIndex = nodesArray.Length;

            SubNodeIndexes.Add(newNodeIndex);

            MIKE_PFS_node[] nodesArrayLocal = new MIKE_PFS_node[newNodeIndex + 1];
            for (int i = 0; i < newNodeIndex; i++) nodesArrayLocal[i] = nodesArray[i];
            nodesArray = nodesArrayLocal;

            nodesArray[newNodeIndex] = new MIKE_PFS_node(newNodeIndex);

            nodesArray[newNodeIndex].Level = this.Level + 1;

            return newNodeIndex;
        }

        /// <summary>
        /// Returns the position in ArrayLabels, and so in the other Array* lists, of the first
        /// keyword equal to label ignoring case, or -1. The loop is ended by moving i past the
        /// count.
        /// </summary>
        public int GetLabelFirstIndex(string label)
        {
            int labelIdx = -1;

            for (int i = 0; i < ArrayLabels.Count; i ++)
            {
                if (ArrayLabels[i].Equals(label, StringComparison.OrdinalIgnoreCase))
                {
                    labelIdx = i; i = ArrayLabels.Count + 10;
                }
            }
            return labelIdx;
        }

        /// <summary>
        /// Searches only the direct sub-sections of this node. Returns the nodes-array index of the
        /// first one whose label matches ignoring case (not its position in SubNodeIndexes), or -1.
        /// </summary>
        public int GetSubNodeFirstIndex(MIKE_PFS_node[] nodesArray, string label)
        {
            int subNodeIdx = -1;
            int isec;

            for (int i = 0; i < SubNodeIndexes.Count; i ++)
            {
                isec = SubNodeIndexes[i];
                if (isec != -1)
                {
                    if (nodesArray[isec].Label.Equals(label, StringComparison.OrdinalIgnoreCase))
                    {
                        subNodeIdx = isec;
                        i = SubNodeIndexes.Count + 10;
                    }
                }
            }
            return subNodeIdx;
        }

        /// <summary>
        /// With okLabelFirstPart, labels that start with label and are strictly longer also match:
        /// "Irrigation Area" matches "Irrigation Area:1", but "Area" does not match "Irrigation
        /// Area". Matches are gathered in an array sized to SubNodeIndexes, then cut down with
        /// Math1D.Copy, using subNodeIdxCount - 1 as the end position.
        /// </summary>
        public int[] GetSubNodeIndexes(MIKE_PFS_node[] nodesArray, string label, bool okLabelFirstPart)
        {
            int[] subNodeIdx = new int[SubNodeIndexes.Count];
            int subNodeIdxCount = 0;
            int isec;

            int labelLength = label.Length;
            foreach (int i in SubNodeIndexes)
            {
                isec = i;
                if (isec != -1)
                {
                    if (nodesArray[isec].Label.Equals(label, StringComparison.OrdinalIgnoreCase) 
                        || (okLabelFirstPart && nodesArray[isec].Label.Length > labelLength && nodesArray[isec].Label.Substring(0, labelLength).Equals(label, StringComparison.OrdinalIgnoreCase)))
                    {
                        subNodeIdx[subNodeIdxCount] = isec; subNodeIdxCount++;
                    }
                }
            }

            subNodeIdx = Math1D.Copy(subNodeIdx, 0, subNodeIdxCount - 1);
            return subNodeIdx;
        }

        /// <summary>
        /// Creates or overwrites FileName in FilePath and writes a header with the current time. It
        /// then writes every level-0 node, whose Write covers its sub-sections. Because of the
        /// &amp;&amp;, the first failure skips all remaining roots.
        /// </summary>
        public static bool WriteArray(MIKE_PFS_node[] nodesArray, string FilePath, string FileName)
        {
            bool ok = true;

            StreamWriter writer = new StreamWriter(System.IO.Path.Combine(FilePath, FileName), false);
            writer.WriteLine("// Created     : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            writer.WriteLine("// By          : EvnoMex");
            writer.WriteLine("// PFS version : Mar 15 2009 20:08:49");
            writer.WriteLine();

            foreach (MIKE_PFS_node node in nodesArray)
            {
                if (node.Level == 0) ok = ok && node.Write(writer, nodesArray);
            }

            writer.Close();

            return ok;
        }

        /// <summary>
        /// Searches the whole array, nested sections included, and returns the first index whose
        /// label matches ignoring case, or -1.
        /// </summary>
        public static int GetNodeFirstIndex(MIKE_PFS_node[] nodesArray, string label)
        {
            int nodeIdx = -1;

            for (int i = 0; i < nodesArray.Length; i++)
            {
                if (nodesArray[i].Label.Equals(label, StringComparison.OrdinalIgnoreCase))
                {
                    nodeIdx = i; i = nodesArray.Length + 10;
                }
            }
            return nodeIdx;
        }

        /// <summary>
        /// Uses the same matching rule as GetSubNodeIndexes, but over every node in the array, in
        /// index order.
        /// </summary>
        public static int[] GetNodeIndexes(MIKE_PFS_node[] nodesArray, string label, bool okLabelFirstPart)
        {
            int[] nodesIdx = new int[nodesArray.Length];
            int nodesIdxCount = 0;

            int labelLength = label.Length;
            for (int i = 0; i < nodesArray.Length; i++)
            {
                if (nodesArray[i].Label.Equals(label, StringComparison.OrdinalIgnoreCase)
                    || (okLabelFirstPart && nodesArray[i].Label.Length>labelLength && nodesArray[i].Label.Substring(0, labelLength).Equals(label, StringComparison.OrdinalIgnoreCase)))
                {
                    nodesIdx[nodesIdxCount] = i; nodesIdxCount ++;
                }
            }

            nodesIdx = Math1D.Copy(nodesIdx, 0, nodesIdxCount - 1);
            return nodesIdx;
        }

        /// <summary>
        /// Counts the nodes that match under the same rule as GetNodeIndexes, without building an
        /// array.
        /// </summary>
        public static int CountNodes(MIKE_PFS_node[] nodesArray, string label, bool okLabelFirstPart)
        {
            int nodesCount = 0;
            int labelLength = label.Length;

            foreach (MIKE_PFS_node node in nodesArray)
            {
                if (node.Label.Equals(label, StringComparison.OrdinalIgnoreCase)
                    || (okLabelFirstPart && node.Label.Length > labelLength && node.Label.Substring(0, labelLength).Equals(label, StringComparison.OrdinalIgnoreCase))) nodesCount++;
            }

            return nodesCount;
        }

    }  // end of class MIKE_PFS_node

}
