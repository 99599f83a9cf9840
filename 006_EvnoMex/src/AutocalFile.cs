/*
 * Loads, checks, edits and writes an Autocal parameter file held as a flat array of MIKE_PFS_node
 * objects, where node 0 is the root and each node lists its children by index into that same
 * array. Read replaces the array with a lone root, lets the node parser grow it, then checks that
 * the expected sections are present. Write passes the whole array to the node writer.
 * CreateOutputMeasures adds objective-function measures to the tree and needs FilePath set,
 * because it makes file paths relative to it. Status text builds up in sMessages across calls.
 */
using System;
using System.Text;
using System.IO;

namespace EvnoMex
{
    public class AutocalFile
    {
        public string FileName;
        public string FilePath;
        /// <summary>
        /// True only after Read parsed without messages and found both required sections.
        /// </summary>
        public bool OkRead;
        public string sMessages;
        /// <summary>
        /// When set, a successful Read also writes the parsed tree to a side copy so it can be
        /// compared with the source.
        /// </summary>
        public bool OkWriteTest;

        /// <summary>
        /// Indices stored in SubNodeIndexes point into this array, so existing entries must keep
        /// their positions; the array is passed by ref so it can be reallocated when nodes are
        /// appended.
        /// </summary>
        public MIKE_PFS_node[] AC;              // The nodes of the opened Autocal

        /// <summary>
        /// Builds an empty skeleton: root AUTOCAL_PARAMETERS at level 0 with the nine other labels
        /// as its level-1 children at indices 1 to 9.
        /// </summary>
        public AutocalFile()
        {
            FileName = "";
            FilePath = "";
            OkRead = false;
            sMessages = "";
            OkWriteTest = false;

            string[] s = new string[] { "AUTOCAL_PARAMETERS",
                "DocVersion",
                "AUTOCAL_SIMULATION_OPTION",
                "MODEL_PARAMETERS",
                "ObjectiveFunctions",
                "SCENARIOS",
                "OPTIMISATION_ALGORITHM",
                "SENSITIVITY_ANALYSIS",
                "SAVE_OUTPUT_FILES",
                "SimultaneousSimulations" };

            AC = new MIKE_PFS_node[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                AC[i] = new MIKE_PFS_node(i);
                AC[i].Label = s[i];
                AC[i].Level = (i == 0) ? 0 : 1;
                if (i > 0)
                    AC[0].SubNodeIndexes.Add(i);
            }
        }

        public string Read(string sPath, string sFile)
        {
            // Stored in the fields because Read, Write and the relative paths in
            // CreateOutputMeasures all take the location from them.
            FileName = sFile;
            FilePath = sPath;
            return Read();
        }

        public string Read()
        {
            string sFile = Path.Combine(FilePath, FileName);
            long nLine = 0, nChar = 0;
            string sNodeName = "";
            bool isOpeningArray = false;
            // Reset to a single root; the parser appends nodes through the ref argument,
            // discarding any tree from the constructor or an earlier read.
            AC = new MIKE_PFS_node[1] { new MIKE_PFS_node(0) };

            sMessages = "";
            try
            {
                // Encoding.Default is only the fallback; the true flag lets a byte order mark pick
                // the encoding.
                StreamReader sr = new StreamReader(sFile, Encoding.Default, true);
                sMessages = AC[0].Read(sr, ref sNodeName, ref isOpeningArray, ref nLine, ref nChar, 0, ref AC);
                sr.Close();

                // The parser reports problems as text, so any returned message counts as a failed
                // read.
                OkRead = (sMessages.Length == 0);
                if (OkRead)
                {
                    if (OkWriteTest) // Enable this test to check if EvnoMex deletes all lines in the original and whether the deleted lines are understood
                    {
                        // Write takes the name from the field, so it is swapped for the copy and
                        // restored afterwards; for "a.autocal" the copy is
                        // "a.autocal_writeTest.txt".
                        string s = FileName;
                        FileName += "_writeTest.txt";
                        Write();
                        FileName = s;
                    }

                    // Check wether it has the basic structure of an Autocal file
                    int n1 = 0, n2 = 0;
                    for (int i=0; i<AC.Length; i++)
                    {
                        if (AC[i].Label.Equals("AUTOCAL_SIMULATION_OPTION", StringComparison.OrdinalIgnoreCase))
                            n1++;
                        if (AC[i].Label.Equals("MODEL_PARAMETERS", StringComparison.OrdinalIgnoreCase))
                            n2++;

                        // Recomputed at every node, and the loop stops at the first node where
                        // each label has been counted exactly once; if the loop runs out first,
                        // the file is rejected.
                        OkRead = (n1 == 1) && (n2 == 1);
                        if (OkRead)
                            i = AC.Length;  // exit loop, if ok
                    }

                    if (!OkRead)
                        sMessages = "Error: The file does not seem to contain the basic structure of an Autocal file.";
                }
            }
            catch (Exception Ex)
            {
                // Appended rather than assigned, so messages gathered before the exception are
                // kept.
                sMessages += Environment.NewLine + "  Error while reading the file. " + Ex.Message;
            }

            return sMessages;
        }

        /// <summary>
        /// Writes AC to FilePath and FileName; sMessages is not cleared, so the returned text also
        /// holds messages from earlier calls.
        /// </summary>
        public string Write()
        {
            try
            {
                if (MIKE_PFS_node.WriteArray(AC, FilePath, FileName))
                {
                }
                else
                {
                    sMessages += Environment.NewLine + "  Error while writing the file.";
                }
            }
            catch (Exception Ex)
            {
                sMessages += Environment.NewLine + "  Error while writing the file. " + Ex.Message;
            }

            return sMessages;
        }

        public int GetNodeIndex(string label)
        {
            // CreateOutputMeasures treats a result of -1 as "no node with this label".
            return MIKE_PFS_node.GetNodeFirstIndex(AC, label);
        }

        /// <summary>
        /// Each of the six arrays must hold at least nS entries, one per station, in matching
        /// order.
        /// </summary>
        public void CreateOutputMeasures(string[] sStationName, string[] sDfs0SimFiles, string[] sDfs0SimLabels, Int32[] nDFS0SimItems, string[] sDfs0ObsFiles, string[] sDfs0ObsLabels, Int32[] nDFS0ObsItems, int nS)
        {
            int iNode = GetNodeIndex("ObjectiveFunctions");
            if (iNode == -1)
            {
                // Index, not reference, is kept because AppendSubNode can reallocate AC.
                iNode = AC[0].AppendSubNode(ref AC);
                AC[iNode].Label = "ObjectiveFunctions";
            }
            int iOM = AC[iNode].AppendSubNode(ref AC);
            AC[iOM].Label = "OUTPUT_MEASURES";
            // Every keyword adds one entry to each parallel Array list plus a -1 in
            // SubNodeIndexes, while child nodes add their own index there. Type byte 0 goes with a
            // value in ArrayValuesD, 1 with labels and 2 with file names, both held in
            // ArrayValuesS.
            AC[iOM].SubNodeIndexes.Add(-1);
            AC[iOM].ArrayLabels.Add("MzSEPfsListItemCount");
            AC[iOM].ArrayValuesCount.Add(1);
            AC[iOM].ArrayValuesType.Add(new byte[1]);
            AC[iOM].ArrayValuesS.Add(new string[1]);
            // The list item count equals nS, the number of measures appended below.
            AC[iOM].ArrayValuesD.Add(new double[1] { nS });

            for (int i=0; i<nS; i++)
            {
                int iMe = AC[iOM].AppendSubNode(ref AC);
                // Numbered from 1, so nS = 3 gives MEASURE_1, MEASURE_2 and MEASURE_3.
                AC[iMe].Label = "MEASURE_" + (i + 1);
                AC[iMe].SubNodeIndexes.Add(-1);
                AC[iMe].ArrayLabels.Add("Name");
                AC[iMe].ArrayValuesCount.Add(1);
                AC[iMe].ArrayValuesType.Add(new byte[1] { 1 });
                AC[iMe].ArrayValuesS.Add(new string[1] { sStationName[i] });
                AC[iMe].ArrayValuesD.Add(new double[1]);

                int iSF = AC[iMe].AppendSubNode(ref AC);
                AC[iSF].Label = "SIMULATION_FILE";
                AC[iSF].SubNodeIndexes.Add(-1);
                AC[iSF].ArrayLabels.Add("File_Name");
                AC[iSF].ArrayValuesCount.Add(1);
                AC[iSF].ArrayValuesType.Add(new byte[1] { 2 });
                // Stored relative to the folder of this Autocal file.
                AC[iSF].ArrayValuesS.Add(new string[1] { RelativePath.FindRelativePathDHI(FilePath, sDfs0SimFiles[i], true) });
                AC[iSF].ArrayValuesD.Add(new double[1]);

                AC[iSF].SubNodeIndexes.Add(-1);
                AC[iSF].ArrayLabels.Add("Item_Label");
                AC[iSF].ArrayValuesCount.Add(1);
                AC[iSF].ArrayValuesType.Add(new byte[1] { 1 });
                AC[iSF].ArrayValuesS.Add(new string[1] { sDfs0SimLabels[i] });
                AC[iSF].ArrayValuesD.Add(new double[1]);

                AC[iSF].SubNodeIndexes.Add(-1);
                AC[iSF].ArrayLabels.Add("Item_No");
                AC[iSF].ArrayValuesCount.Add(1);
                AC[iSF].ArrayValuesType.Add(new byte[1]);
                AC[iSF].ArrayValuesS.Add(new string[1]);
                AC[iSF].ArrayValuesD.Add(new double[1] { nDFS0SimItems[i] });

                // Same three keywords as SIMULATION_FILE, filled from the observation arrays.
                int iOF = AC[iMe].AppendSubNode(ref AC);
                AC[iOF].Label = "OBSERVATION_FILE";
                AC[iOF].SubNodeIndexes.Add(-1);
                AC[iOF].ArrayLabels.Add("File_Name");
                AC[iOF].ArrayValuesCount.Add(1);
                AC[iOF].ArrayValuesType.Add(new byte[1] { 2 });
                AC[iOF].ArrayValuesS.Add(new string[1] { RelativePath.FindRelativePathDHI(FilePath, sDfs0ObsFiles[i], true) });
                AC[iOF].ArrayValuesD.Add(new double[1]);

                AC[iOF].SubNodeIndexes.Add(-1);
                AC[iOF].ArrayLabels.Add("Item_Label");
                AC[iOF].ArrayValuesCount.Add(1);
                AC[iOF].ArrayValuesType.Add(new byte[1] { 1 });
                AC[iOF].ArrayValuesS.Add(new string[1] { sDfs0ObsLabels[i] });
                AC[iOF].ArrayValuesD.Add(new double[1]);

                AC[iOF].SubNodeIndexes.Add(-1);
                AC[iOF].ArrayLabels.Add("Item_No");
                AC[iOF].ArrayValuesCount.Add(1);
                AC[iOF].ArrayValuesType.Add(new byte[1]);
                AC[iOF].ArrayValuesS.Add(new string[1]);
                AC[iOF].ArrayValuesD.Add(new double[1] { nDFS0ObsItems[i] });
            }
        }
    }
}
