/*
 * Models a MIKE Autocal settings file as a flat array AC of PFS nodes, where each node lists its
 * children by index into the same array. The constructor seeds a skeleton root with nine section
 * children. Read replaces that skeleton with whatever the node reader parses, then checks for the
 * core sections. Write hands the array to the node writer, and CreateOutputMeasures grows the tree
 * in place. FileName and FilePath must be set before the parameterless Read or Write, and
 * sMessages carries error text back from each of them.
 */
using System;
using System.Text;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// This class enables the manipulation of MIKE Autocal files.
    /// </summary>
    public class AutocalFile
    {
        public string FileName;
        public string FilePath;
        public bool OkRead;
        public string sMessages;
        /// <summary>
        /// When true, a successful Read immediately writes the parsed tree to FileName plus
        /// "_writeTest.txt" in the same folder.
        /// </summary>
        public bool OkWriteTest;

        /// <summary>
        /// Flat node store with the root at index 0; because appends take the array by ref, the
        /// code keeps node indexes rather than node references across appends.
        /// </summary>
        public MIKE_PFS_node[] AC;

        /// <summary>Constructor
        /// </summary>
        public AutocalFile()
        {
            FileName = "";
            FilePath = "";
            OkRead = false;
            sMessages = "";
            OkWriteTest = false;

            string[] s = new string[] {
                "AUTOCAL_PARAMETERS",
                "DocVersion",
                "AUTOCAL_SIMULATION_OPTION",
                "MODEL_PARAMETERS",
                "ObjectiveFunctions",
                "SCENARIOS",
                "OPTIMISATION_ALGORITHM",
                "SENSITIVITY_ANALYSIS",
                "SAVE_OUTPUT_FILES",
                "SimultaneousSimulations"
            };

            AC = new MIKE_PFS_node[s.Length];

            // Builds the default skeleton: entry 0 is the level-0 root labelled
            // AUTOCAL_PARAMETERS, and entries 1 to 9 are level-1 sections registered as its
            // children in list order.
            for (int i = 0; i < s.Length; i++)
            {
                AC[i] = new MIKE_PFS_node(i);
                AC[i].Label = s[i];
                AC[i].Level = (i == 0) ? 0 : 1;
                if (i > 0)
                    AC[0].SubNodeIndexes.Add(i);
            }
        }

        /// <summary>
        /// Read the AC file only by providing the path and filename.
        /// </summary>
        public string Read(string sPath, string sFile)
        {
            FileName = sFile;
            FilePath = sPath;

            return Read();
        }
        /// <summary>
        /// Read the AutocCal file.
        /// </summary>
        public string Read()
        { 
            string FilePathName = Path.Combine(FilePath, FileName);
            long nL = 0;
            long nA = 0;
            string sT = "";
            bool okP = false;
            // Discards any existing tree, including the constructor's skeleton, and starts from a
            // single root that the node reader fills and may enlarge through the ref array.
            AC = new MIKE_PFS_node[1] { new MIKE_PFS_node(0) };
            sMessages = "";

            try
            {
                // Encoding.Default is only a fallback; the true flag lets a byte-order mark choose
                // the encoding.
                StreamReader r = new StreamReader(FilePathName, Encoding.Default, true);
                // An empty returned string means the parse succeeded; sT, okP, nL and nA are
                // starting values passed by ref to the node reader and are not used again here.
                sMessages = AC[0].Read(r, ref sT, ref okP, ref nL, ref nA, 0, ref AC);
                r.Close();
                OkRead = sMessages.Length == 0;

                if (OkRead)
                {
                    if (OkWriteTest)
                    {
                        // FileName is swapped temporarily so Write targets a sibling file, then
                        // restored; a write error is appended to sMessages but does not by itself
                        // change OkRead.
                        string sF = FileName;
                        FileName += "_writeTest.txt";
                        Write();
                        FileName = sF;
                    }

                    int nS = 0;
                    int nM = 0;
                    // Structure check that stops as soon as both section labels have each been
                    // counted exactly once, comparing case-insensitively. For labels [root,
                    // MODEL_PARAMETERS, AUTOCAL_SIMULATION_OPTION] it passes at i = 2; a second
                    // MODEL_PARAMETERS before any AUTOCAL_SIMULATION_OPTION pushes nM to 2, and
                    // the check then fails.
                    for (int i = 0; i < AC.Length; i++)
                    {
                        if (AC[i].Label.Equals("AUTOCAL_SIMULATION_OPTION", StringComparison.OrdinalIgnoreCase))
                            nS++;
                        if (AC[i].Label.Equals("MODEL_PARAMETERS", StringComparison.OrdinalIgnoreCase))
                            nM++;
                        OkRead = (nS == 1) & (nM == 1);
                        // Setting i to AC.Length ends the loop with OkRead still true.
                        if (OkRead) i = AC.Length;
                    }
                    if(!OkRead)
                        sMessages = "Error: The file does not seem to contain the basic structure of an Autocal file.";
                }
            }
            catch (Exception e)
            {
                // Opening or reading failures land here; OkRead is not assigned on this path, so
                // it keeps its earlier value.
                sMessages = sMessages + Environment.NewLine + "  Error while reading the file. " + e.Message;
            }
            return sMessages;
        }
        /// <summary>
        /// Write the AutocCal file.
        /// </summary>
        public string Write()
        {
            // sMessages is not cleared here, so the returned text also includes messages left by
            // an earlier Read or Write; a false result from WriteArray and a thrown exception each
            // append a line.
            try
            {
                if (MIKE_PFS_node.WriteArray(AC, FilePath, FileName))
                {
                }
                else
                {
                    sMessages = sMessages + Environment.NewLine + "  Error while writing the file.";
                }
            }
            catch (Exception e)
            {
                sMessages = sMessages + Environment.NewLine + "  Error while writing the file. " + e.Message;
            }
            return sMessages;
        }

        /// <summary>
        /// Returns the index of the first node whose label matches; CreateOutputMeasures treats -1
        /// as no match.
        /// </summary>
        public int GetNodeIndex(string label)
        {
            return MIKE_PFS_node.GetNodeFirstIndex(AC, label);
        }
        /// <summary>
        /// Appends one OUTPUT_MEASURES block under ObjectiveFunctions, creating that section under
        /// the root if needed. The seven arrays are read in parallel at indexes 0 to nS-1, so each
        /// needs at least nS elements. Calling it again adds another OUTPUT_MEASURES block rather
        /// than replacing the first one.
        /// </summary>
        public void CreateOutputMeasures(string[] sStationName, string[] sDfs0SimFiles, string[] sDfs0SimLabels, int[] nDFS0SimItems, string[] sDfs0ObsFiles, string[] sDfs0ObsLabels, int[] nDFS0ObsItems, int nS)
        {
            //Append a new ObjectiveFunctions node, unless it exists already.

            int nODiFi = GetNodeIndex("ObjectiveFunctions");
            if (nODiFi == -1) //If it does not exist
            {
                nODiFi = AC[0].AppendSubNode(ref AC);
                AC[nODiFi].Label = "ObjectiveFunctions";
            }

            //Append the OUTPUT_MEASURES node.

            int nOMea = AC[nODiFi].AppendSubNode(ref AC);
            AC[nOMea].Label = "OUTPUT_MEASURES";
            // Each parameter adds one entry to each of six parallel lists (SubNodeIndexes,
            // ArrayLabels, counts, types, string values, numeric values), with -1 in
            // SubNodeIndexes at its position; the unused string or numeric slot gets a default
            // one-element array.
            AC[nOMea].SubNodeIndexes.Add(-1);
            AC[nOMea].ArrayLabels.Add("MzSEPfsListItemCount");
            AC[nOMea].ArrayValuesCount.Add(1);
            AC[nOMea].ArrayValuesType.Add(new byte[1]); //0 integer; 1 float; 2 string
            AC[nOMea].ArrayValuesS.Add(new string[1]);
            // The list item count equals nS and matches the MEASURE_ children added below; for nS
            // = 3 they are MEASURE_1 to MEASURE_3.
            AC[nOMea].ArrayValuesD.Add(new double[] { nS });

            //Append MEASURE_ nodes for each station.

            for (int i = 0; i < nS; i++)
            {
                // Every node is reached through AC[index] after each append, because the ref
                // parameter lets AppendSubNode replace the AC array.
                int nM = AC[nOMea].AppendSubNode(ref AC);
                AC[nM].Label = "MEASURE_" + (i + 1).ToString();
                AC[nM].SubNodeIndexes.Add(-1);
                AC[nM].ArrayLabels.Add("Name");
                AC[nM].ArrayValuesCount.Add(1);
                AC[nM].ArrayValuesType.Add(new byte[] { 1 }); //0 integer; 1 float; 2 string
                AC[nM].ArrayValuesS.Add(new string[] { sStationName[i] });
                AC[nM].ArrayValuesD.Add(new double[1]);

                //Add SIMULATION_FILE node and its children.

                int nG2 = AC[nM].AppendSubNode(ref AC);
                AC[nG2].Label = "SIMULATION_FILE";
                AC[nG2].SubNodeIndexes.Add(-1);
                AC[nG2].ArrayLabels.Add("File_Name");
                AC[nG2].ArrayValuesCount.Add(1);
                AC[nG2].ArrayValuesType.Add(new byte[] { 2 }); //0 integer; 1 float; 2 string
                // The simulation file is stored relative to FilePath, the Autocal file's folder.
                AC[nG2].ArrayValuesS.Add(new string[] { RelativePath.FindRelativePathDHI(FilePath, sDfs0SimFiles[i], true) });
                AC[nG2].ArrayValuesD.Add(new double[1]);
                
                AC[nG2].SubNodeIndexes.Add(-1);
                AC[nG2].ArrayLabels.Add("Item_Label");
                AC[nG2].ArrayValuesCount.Add(1);
                AC[nG2].ArrayValuesType.Add(new byte[] { 1 }); //0 integer; 1 float; 2 string
                AC[nG2].ArrayValuesS.Add(new string[] { sDfs0SimLabels[i] });
                AC[nG2].ArrayValuesD.Add(new double[1]);
                
                AC[nG2].SubNodeIndexes.Add(-1);
                AC[nG2].ArrayLabels.Add("Item_No");
                AC[nG2].ArrayValuesCount.Add(1);
                AC[nG2].ArrayValuesType.Add(new byte[1]); //0 integer; 1 float; 2 string
                AC[nG2].ArrayValuesS.Add(new string[1]);
                AC[nG2].ArrayValuesD.Add(new double[] { nDFS0SimItems[i] });

                //Add OBSERVATION_FILE node and its children.

                nODiFi = AC[nM].AppendSubNode(ref AC);
                AC[nODiFi].Label = "OBSERVATION_FILE";
                AC[nODiFi].SubNodeIndexes.Add(-1);
                AC[nODiFi].ArrayLabels.Add("File_Name");
                AC[nODiFi].ArrayValuesCount.Add(1);
                AC[nODiFi].ArrayValuesType.Add(new byte[] { 2 }); //0 integer; 1 float; 2 string
                AC[nODiFi].ArrayValuesS.Add(new string[] { RelativePath.FindRelativePathDHI(FilePath, sDfs0ObsFiles[i], true) });
                AC[nODiFi].ArrayValuesD.Add(new double[1]);

                AC[nODiFi].SubNodeIndexes.Add(-1);
                AC[nODiFi].ArrayLabels.Add("Item_Label");
                AC[nODiFi].ArrayValuesCount.Add(1);
                AC[nODiFi].ArrayValuesType.Add(new byte[] { 1 }); //0 integer; 1 float; 2 string
                AC[nODiFi].ArrayValuesS.Add(new string[] { sDfs0ObsLabels[i] });
                AC[nODiFi].ArrayValuesD.Add(new double[1]);
             
                AC[nODiFi].SubNodeIndexes.Add(-1);
                AC[nODiFi].ArrayLabels.Add("Item_No");
                AC[nODiFi].ArrayValuesCount.Add(1);
                AC[nODiFi].ArrayValuesType.Add(new byte[1]); //0 integer; 1 float; 2 string
                AC[nODiFi].ArrayValuesS.Add(new string[1]);
                AC[nODiFi].ArrayValuesD.Add(new double[] { nDFS0ObsItems[i] });
            }              
        }
    }
}
