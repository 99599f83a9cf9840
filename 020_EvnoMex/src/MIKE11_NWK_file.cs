/*
 * Reads, builds and writes an nwk11 network file held as a flat array of nodes, where each node
 * lists its children by index, and converts that tree to and from typed branch and structure
 * objects. The constructor lays out an empty skeleton. Read replaces that skeleton with the parsed
 * tree. The CreateNode methods and AddPoints find a node by label, creating it under the root if
 * absent, and append value lines to it. ToArrays builds branches first, because every structure
 * conversion positions itself against brA. It can then sort the structures and write them into a
 * fresh file for inspection.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EvnoMex;

namespace EvnoMex
{
    /// <summary>
    /// One instance owns one node tree (NWK11) plus the arrays extracted from it. Methods share the
    /// fields below, so calls on one instance are expected to run one after another.
    /// </summary>
    public class MIKE11_NWK_file
    {
        /// <summary>
        /// File name without folder. Read, Write and PlainTextCompare join it to FilePath with
        /// Path.Combine.
        /// </summary>
        public string FileName;
        public string FilePath;

        /// <summary>
        /// True only after a Read whose parser returned no message and whose tree passed the
        /// POINTS/BRANCHES/STRUCTURE_MODULE check.
        /// </summary>
        public bool OkRead;
        /// <summary>
        /// Accumulated message text from Read, Write and Nodes2M11Branches. Write and
        /// Nodes2M11Branches append to it rather than clearing it; only Read resets it.
        /// </summary>
        public string sMessages;

        /// <summary>
        /// When true, Read and Write set ToolStripProgressBar1 to 0 of 100 at the start and to the
        /// maximum on success, so the bar must be non-null before this is switched on.
        /// </summary>
        public bool OkToolStripProgressBar;
        public ToolStripProgressBar ToolStripProgressBar1;

        /// <summary>
        /// When true, a successful Read immediately writes the parsed tree back under a derived
        /// name so it can be compared with the input.
        /// </summary>
        public bool OkWriteTest;

//====================
// data
//====================

        public MIKE_PFS_node[] NWK11;

        /// <summary>
        /// Decimal places used by Math.Round on coordinates, chainages and levels; with 3, a value
        /// of 12.34567 is stored as 12.346.
        /// </summary>
        public int dDec;
        /// <summary>
        /// Last point number handed out by AddPoints. New points continue from here, and Read does
        /// not change it.
        /// </summary>
        public int nPointLast;

//====================
// constructor/destructor
//====================

        public MIKE11_NWK_file()
        {
            FileName = "";
            FilePath = "";

            OkRead = false;
            sMessages = "";

            OkToolStripProgressBar = false;
            ToolStripProgressBar1 = null;

            OkWriteTest = false;

            // Top-level sections: index 0 becomes the root and the other 18 become its children at
            // indexes 1 to 18.
            string[] labelsLevel1 = { "MIKE_11_Network_editor", "FORMAT_VERSION", "DATA_AREA", "POINTS", "BRANCHES", "STRUCTURE_MODULE"
                     , "CATCHMENT", "COMPUTATIONAL_SETUP", "MIKESHECOUPLING", "CHANNELROUTING", "FLOOD_QQ", "FLOOD_HQ", "FLOOD_ORIFICE"
                     , "DIVERSION", "ALIGNMENTLINE", "JUNCTION", "MIKE11_ROUTING", "MODFLOW", "LAYER_FILES" };
            // Structure kinds nested under STRUCTURE_MODULE; they are placed after the top-level
            // nodes, at indexes 19 to 30.
            string[] labelsLevel2 = { "CROSSSECTIONS", "WEIR", "CULVERTS", "PUMPS", "REGULATING_STR", "CONTROL_STR"
                     , "DAMBREAK_STR", "BRIDGE", "USER_DEFINED", "TABULATED", "ENERGYBALANCE", "MIKE12_HYDRAU" };

            // 19 + 12 = 31 nodes. Each node's position in the array equals the index given to its
            // constructor, and parents refer to children by that position.
            NWK11 = new MIKE_PFS_node[labelsLevel1.Length + labelsLevel2.Length];
            for (int ni = 0; ni < labelsLevel1.Length; ni++)
            {
                NWK11[ni] = new MIKE_PFS_node(ni);
                NWK11[ni].Label = labelsLevel1[ni];
                NWK11[ni].Level = ni == 0 ? 0 : 1;
                // Only the root's child list receives the level-1 indexes, so the root itself is
                // never listed as a child.
                if (ni > 0) NWK11[0].SubNodeIndexes.Add(ni);
                // STRUCTURE_MODULE is the sixth label (index 5); when the loop reaches it, the 12
                // structure nodes are created and linked as its children.
                if (labelsLevel1[ni].Equals("STRUCTURE_MODULE", StringComparison.OrdinalIgnoreCase))
                {
                    for (int j = 0; j < labelsLevel2.Length; j++)
                    {
                        // Level-2 nodes follow the level-1 block, so j = 0 lands at 19 and j = 11
                        // at 30.
                        int nj = labelsLevel1.Length + j;
                        NWK11[nj] = new MIKE_PFS_node(nj);
                        NWK11[nj].Label = labelsLevel2[j];
                        NWK11[nj].Level = 2;
                        NWK11[ni].SubNodeIndexes.Add(nj);
                    }
                }
            }

            dDec = 3;
            nPointLast = 0;

            // Starting value for bridge IDs; CreateNode_bridge_data increments before use, so the
            // first bridge created gets 1000.
            nBridgeID = 999;
        } 

        /// <summary>
        /// Running bridge counter shared by every CreateNode_bridge_data call on this instance.
        /// </summary>
        public int nBridgeID;

//====================
// read & write routines
//====================

        public string Read(string sPath, string sFile)
        {
            // Name and path pass through Math0D helpers before they are stored, and the
            // parameterless Read then uses the stored fields.
            FileName = Math0D.CleanFileName(sFile, false, false);
            FilePath = Math0D.CleanFilePath(sPath);
            return Read();
        }
        public string Read() 
        {
            // Reads the file at FilePath/FileName into a new tree and returns the message text; an
            // empty return means the parse and the structure check both passed.
            string sFileNameFull = Path.Combine(FilePath, FileName);

            // Length counters and the s1/okIsLastEntry pair are state threaded by ref through the
            // recursive node parser, so they start fresh on every Read.
            long nLenTot = 0;
            long nLenRest = 0;

            if (OkToolStripProgressBar)
            {
                ToolStripProgressBar1.Maximum = 100;
                ToolStripProgressBar1.Value = 0;
            }

            string s1 = "";
            bool okIsLastEntry = false;
            // Discards the constructor's skeleton: the tree starts as a lone root and the parser
            // grows NWK11 through the ref parameter, so indexes from before this Read no longer
            // apply.
            NWK11 = new MIKE_PFS_node[1] { new MIKE_PFS_node(0) };
            sMessages = "";

            try
            {
                // Encoding.Default is used unless the file starts with a byte order mark, which
                // the true flag lets StreamReader detect.
                StreamReader file = new StreamReader(sFileNameFull , Encoding.Default, true);
                sMessages  = NWK11[0].Read(file, ref s1, ref okIsLastEntry, ref nLenTot, ref nLenRest, 0, ref NWK11);
                file.Close();

                OkRead = sMessages.Length == 0;
                if (OkRead)
                {
                    // The copy is written as FileName plus "_writeTest.txt", e.g. "river.nwk11"
                    // gives "river.nwk11_writeTest.txt". Write(true) skips the overwrite prompt,
                    // and FileName is restored afterwards.
                    if (OkWriteTest)
                    {
                        string sFilenameOld = FileName;
                        FileName = FileName + "_writeTest.txt";
                        Write(true);
                        FileName = sFilenameOld;
                    }
                    // Counts the three required section labels while scanning the nodes. OkRead is
                    // recomputed on every step and the loop stops as soon as each has been seen
                    // exactly once.
                    int nMustHavePoints  = 0, nMustHaveBranch = 0, nMustHaveStructureModule = 0;
                    for (int i=0; i<NWK11.Length; i++)
                    {
                        if (NWK11[i].Label.Equals("POINTS", StringComparison.OrdinalIgnoreCase)) nMustHavePoints++;
                        if (NWK11[i].Label.Equals("BRANCHES", StringComparison.OrdinalIgnoreCase)) nMustHaveBranch++;
                        if (NWK11[i].Label.Equals("STRUCTURE_MODULE", StringComparison.OrdinalIgnoreCase)) nMustHaveStructureModule++;
                        // A second POINTS seen before BRANCHES and STRUCTURE_MODULE pushes its
                        // count to 2, so the condition can never hold again and OkRead ends false.
                        OkRead = (nMustHavePoints == 1 && nMustHaveBranch == 1 && nMustHaveStructureModule == 1);
                        if (OkRead) i = NWK11.Length;
                    }
                    if (OkRead == false) sMessages = "Error: The file does not seem to contain the basic structure of a nwk11 file.";
                    else if (OkToolStripProgressBar) ToolStripProgressBar1.Value = ToolStripProgressBar1.Maximum;
                }
            }
            catch (Exception exp)
            {
               // Any exception from opening, parsing or the write test is appended to whatever
               // message already exists and returned; OkRead is not reassigned on this path.
               sMessages = sMessages +Environment.NewLine + "  Error while reading the file. " + exp.Message;
            }
            return sMessages ;
        }

        /// <summary>
        /// With okForceOverWrite false, an existing file triggers a Yes/No dialog, and No returns a
        /// fixed text without touching sMessages or the file.
        /// </summary>
        public string Write(bool okForceOverWrite)
        {
            string sFileNameFull = Path.Combine(FilePath, FileName);
            if ((okForceOverWrite == false) && File.Exists(sFileNameFull))
            {
                if (MessageBox.Show("Do you want to overwrite the file " + FileName + Environment.NewLine + "at " + FilePath
                     , "Overwrite file notification", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    return "NWK11 file overwriting aborted!";
            }
            if (OkToolStripProgressBar)
            {
                ToolStripProgressBar1.Maximum = 100;
                ToolStripProgressBar1.Value = 0;
            }
            try
            {
                // The tree is written through MIKE_PFS_node.WriteArray; a false result or an
                // exception appends an error to sMessages.
                if (MIKE_PFS_node.WriteArray(NWK11, FilePath, FileName))
                {
                    if (OkToolStripProgressBar) ToolStripProgressBar1.Value = ToolStripProgressBar1.Maximum;
                }
                else
                {
                    sMessages = sMessages + Environment.NewLine + "  Error while writing the file.";
                }
            }
            catch (Exception exp)
            {
                sMessages = sMessages + Environment.NewLine + "  Error while writing the file. " + exp.Message;
            }
            // Returns the accumulated sMessages, so messages left by an earlier Read or conversion
            // are returned here too.
            return sMessages;
        }


//===================
// create nodes
//===================

        public int GetNodeIndex(string label)
        {
           // Returns the array index of the first node with this label; the create methods treat
           // -1 as "not present".
           return MIKE_PFS_node.GetNodeFirstIndex(NWK11, label);
        }

        /// <summary>
        /// Adds a verno = 115 value line to FORMAT_VERSION, creating the node under the root if it
        /// is missing. Calling it twice adds a second verno line.
        /// </summary>
        public void CreateNodeFORMAT_VERSION()
        {
            int nIndex = GetNodeIndex("FORMAT_VERSION");
            if (nIndex == -1)
            {
                // AppendSubNode takes NWK11 by ref so it can replace the array while adding a
                // child of the root; the returned index is the new node.
                nIndex = NWK11[0].AppendSubNode( ref NWK11);
                NWK11[nIndex].Label = "FORMAT_VERSION";
            }
            int verno = 115;

            // Every value line is stored as one entry in six parallel lists: -1 in SubNodeIndexes
            // marks a value rather than a child node, followed by label, value count, per-value
            // type, string values and double values.
            NWK11[nIndex].SubNodeIndexes.Add(-1);
            NWK11[nIndex].ArrayLabels.Add("verno");
            NWK11[nIndex].ArrayValuesCount.Add(1);
            // Type 0 pairs with a number in ArrayValuesD and an empty string slot; type 1 pairs
            // with a string in ArrayValuesS, as the projection line below shows.
            NWK11[nIndex].ArrayValuesType.Add(new byte[]{0});
            NWK11[nIndex].ArrayValuesS.Add(new string[]{""});
            NWK11[nIndex].ArrayValuesD.Add(new double[]{verno});
        }

        /// <summary>
        /// Appends x0, y0, x1, y1 rounded to dDec and the projection text to DATA_AREA. Existing
        /// lines are kept, so repeated calls add duplicate keys.
        /// </summary>
        public void CreateNodeDATA_AREA(double x0, double y0, double x1, double y1, string sProjection )
        {
            int nIndex = GetNodeIndex("DATA_AREA");
            if (nIndex == -1)
            {
                nIndex = NWK11[0].AppendSubNode( ref NWK11);
                NWK11[nIndex].Label = "DATA_AREA";
            }
            NWK11[nIndex].SubNodeIndexes.Add(-1);
            NWK11[nIndex].ArrayLabels.Add("x0");
            NWK11[nIndex].ArrayValuesCount.Add(1);
            NWK11[nIndex].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[nIndex].ArrayValuesS.Add(new string[] { "" });
            NWK11[nIndex].ArrayValuesD.Add(new double[] { Math.Round(x0, dDec) });

            NWK11[nIndex].SubNodeIndexes.Add(-1);
            NWK11[nIndex].ArrayLabels.Add("y0");
            NWK11[nIndex].ArrayValuesCount.Add(1);
            NWK11[nIndex].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[nIndex].ArrayValuesS.Add(new string[] { "" });
            NWK11[nIndex].ArrayValuesD.Add(new double[] { Math.Round(y0, dDec) });

            NWK11[nIndex].SubNodeIndexes.Add(-1);
            NWK11[nIndex].ArrayLabels.Add("x1");
            NWK11[nIndex].ArrayValuesCount.Add(1);
            NWK11[nIndex].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[nIndex].ArrayValuesS.Add(new string[] { "" });
            NWK11[nIndex].ArrayValuesD.Add(new double[] { Math.Round(x1, dDec) });

            NWK11[nIndex].SubNodeIndexes.Add(-1);
            NWK11[nIndex].ArrayLabels.Add("y1");
            NWK11[nIndex].ArrayValuesCount.Add(1);
            NWK11[nIndex].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[nIndex].ArrayValuesS.Add(new string[] { "" });
            NWK11[nIndex].ArrayValuesD.Add(new double[] { Math.Round(y1, dDec) });

            NWK11[nIndex].SubNodeIndexes.Add(-1);
            NWK11[nIndex].ArrayLabels.Add("projection");
            NWK11[nIndex].ArrayValuesCount.Add(1);
            // The projection is the only string-typed value here, so its double slot holds a 0
            // placeholder.
            NWK11[nIndex].ArrayValuesType.Add(new byte[] { 1 });
            NWK11[nIndex].ArrayValuesS.Add(new string[] { sProjection });
            NWK11[nIndex].ArrayValuesD.Add(new double[] { 0 });
        }

        /// <summary>
        /// Appends nP "point" lines to POINTS and returns the numbers assigned to them. pX, pY,
        /// okUserDefined and chainage must each hold at least nP entries.
        /// </summary>
        public int[] AddPoints(double[] pX, double[] pY, bool[] okUserDefined, double[] chainage, int nP)
        {
            int nIndex = GetNodeIndex("POINTS");
            if (nIndex == -1)
            {
                nIndex = NWK11[0].AppendSubNode(ref NWK11);
                NWK11[nIndex].Label = "POINTS";
            }
            int[] Point = new int[nP];
            for (int i = 0; i < nP; i++)
            {
                // Numbering continues across calls: with nPointLast 0, a first call with nP = 3
                // returns {1, 2, 3} and a following call with nP = 2 returns {4, 5}.
                nPointLast++;
                Point[i] = nPointLast;
                int ok = okUserDefined[i] ? 1 : 0;
                NWK11[nIndex].SubNodeIndexes.Add(-1);
                NWK11[nIndex].ArrayLabels.Add("point");
                NWK11[nIndex].ArrayValuesCount.Add(6);
                NWK11[nIndex].ArrayValuesType.Add(new byte[] { 0, 0, 0, 0, 0, 0 });
                NWK11[nIndex].ArrayValuesS.Add(new string[] { "", "", "", "", "", "" });
                // Row layout read back by Nodes2M11Branches: number, x, y, user-defined flag as
                // 1/0, chainage, then a trailing 0.
                NWK11[nIndex].ArrayValuesD.Add(new double[] { nPointLast, Math.Round(pX[i], dDec), Math.Round(pY[i], dDec), ok, Math.Round(chainage[i], dDec), 0 });
            }
            return Point;
        }

        /// <summary>
        /// Each call appends a new "branch" child under BRANCHES, creating BRANCHES if needed, with
        /// definitions, connections and points value lines. pointNumbers should be numbers returned
        /// by AddPoints.
        /// </summary>
        public void CreateNode_branch(string branchName, string topoId, double chainageUp, double chainageDn, int flowDir, double maxDx, int type, bool okConUp, string branchNameConUp, double chainageConUp, bool okConDn, string branchNameConDn, double chainageConDn, int[] pointNumbers)
        {
            int nIndex = GetNodeIndex("BRANCHES");
            if (nIndex == -1)
            {
                nIndex = NWK11[0].AppendSubNode( ref NWK11);
                NWK11[nIndex].Label = "BRANCHES";
            }
            int nIndexBranch = NWK11[nIndex].AppendSubNode(ref NWK11);
            NWK11[nIndexBranch].Label = "branch";

            NWK11[nIndexBranch].SubNodeIndexes.Add(-1);
            NWK11[nIndexBranch].ArrayLabels.Add("definitions");
            NWK11[nIndexBranch].ArrayValuesCount.Add(7);
            //                                                          branchName  topoId  
            NWK11[nIndexBranch].ArrayValuesType.Add(new byte[] { 1, 1, 0, 0, 0, 0, 0 });
            NWK11[nIndexBranch].ArrayValuesS.Add(new string[] { branchName, topoId, "", "", "", "", "" });
            // The first two slots are the string-typed name and topoId, so their double slots are
            // 0; chainages, flow direction, max dx and type follow as numbers.
            NWK11[nIndexBranch].ArrayValuesD.Add(new double[] { 0, 0, chainageUp, chainageDn, flowDir, maxDx, type });

            NWK11[nIndexBranch].SubNodeIndexes.Add(-1);
            NWK11[nIndexBranch].ArrayLabels.Add("connections");
            NWK11[nIndexBranch].ArrayValuesCount.Add(4);
            // Layout is upstream branch name, upstream chainage, downstream branch name,
            // downstream chainage.
            NWK11[nIndexBranch].ArrayValuesType.Add(new byte[] { 1, 0, 1, 0 });
            string[] s = new string[] { "", "", "", "" };
            // When a side has no connection, its name stays "" and its chainage keeps the fixed
            // value -1e-155. Nodes2M11Branches treats an empty name as "not connected".
            double[] d = new double[] {0, -1e-155, 0, -1e-155 };
            if (okConUp)
            {
                s[0] = branchNameConUp;
                d[1] = chainageConUp;
            }
            if (okConDn)
            {
                s[2] = branchNameConDn;
                d[3] = chainageConDn;
            }
            NWK11[nIndexBranch].ArrayValuesS.Add(s);
            NWK11[nIndexBranch].ArrayValuesD.Add(d);

            int nP = pointNumbers.Length;
            NWK11[nIndexBranch].SubNodeIndexes.Add(-1);
            NWK11[nIndexBranch].ArrayLabels.Add("points");
            NWK11[nIndexBranch].ArrayValuesCount.Add(nP);
            // The point list has one slot per point, and every type byte defaults to 0, so all
            // entries are numeric.
            NWK11[nIndexBranch].ArrayValuesType.Add(new byte[nP]);
            NWK11[nIndexBranch].ArrayValuesS.Add(new string[nP]);
            NWK11[nIndexBranch].ArrayValuesD.Add(Math1D.ToDouble(pointNumbers));
        }

        /// <summary>
        /// Fills a MIKE11_Weir from the arguments, rounding chainage and geometry to dDec, and
        /// appends it under STRUCTURE_MODULE.
        /// </summary>
        public void CreateNode_weir_data(string branchName, double chainage, string name, string topoId, int weirType, float elev0, float[] dataD, float[] dataW, float heightMin, float[] headLossFactorsPos, float[] headLossFactorsNeg)
        {
            MIKE11_Weir w = new MIKE11_Weir();

            w.branchName = branchName;
            w.chainage = Math.Round(chainage, dDec);
            w.label = name;
            w.topoId = topoId;

            w.type = weirType;
            // The head loss factor slots 0 to 2 come from the positive array and 3 to 5 from the
            // negative array. When an array is null, those slots keep whatever MIKE11_Weir starts
            // with, and a non-null array must have at least 3 entries.
            if (headLossFactorsPos != null)
            {
                w.headLossFactors[0] = headLossFactorsPos[0];
                w.headLossFactors[1] = headLossFactorsPos[1];
                w.headLossFactors[2] = headLossFactorsPos[2];
            }
            if (headLossFactorsNeg != null)
            {
                w.headLossFactors[3] = headLossFactorsNeg[0];
                w.headLossFactors[4] = headLossFactorsNeg[1];
                w.headLossFactors[5] = headLossFactorsNeg[2];
            }
            w.geometryDatum = Math.Round((double)elev0, dDec);
            // Geometry is set only when both level and width arrays are given; dataW must be at
            // least as long as dataD.
            if ((dataD != null) && (dataW != null))
            {
                w.nGeometryLevelWidth = dataD.Length;
                w.geometryLevels = Math1D.RoundD(Math1D.ToDouble(dataD), dDec);
                w.geometryWidths = Math1D.RoundD(Math1D.ToDouble(dataW), dDec);
                // If the level range is shorter than heightMin, an extra row is appended at the
                // first level plus heightMin, using the last width. Example: levels {10, 10.2},
                // widths {4, 6}, heightMin 0.5 gives levels {10, 10.2, 10.5} and widths {4, 6, 6}.
                if ((dataD[dataD.Length-1]-dataD[0])<heightMin)
                {
                    w.nGeometryLevelWidth = w.nGeometryLevelWidth +1;
                    w.geometryLevels = Math1D.Concate(w.geometryLevels, Math.Round((double)(dataD[0] + heightMin),dDec));
                    w.geometryWidths = Math1D.Concate(w.geometryWidths, Math.Round((double)dataW[dataD.Length-1],dDec));
                }
            }

            // Adds the weir under the STRUCTURE_MODULE node found by label.
            w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Fills a MIKE11_Culvert from the arguments, rounding lengths and levels to dDec, and
        /// appends it under STRUCTURE_MODULE.
        /// </summary>
        public void CreateNode_culvert_data(string branchName, double chainage, string name, string topoId, float elevUp, float elevDn, float len, float nManning, int nCulverts
            , int geometryType, float rectW, float rectH, float circD, float[] dataD, float[] dataW, float[] headLossFactorsPos, float[] headLossFactorsNeg)
        {
            MIKE11_Culvert w = new MIKE11_Culvert();

            w.branchName = branchName;
            w.chainage = Math.Round(chainage, dDec);
            w.label = name;
            w.topoId = topoId;

            w.upStreamInvert = Math.Round((double)elevUp, dDec);
            w.dnStreamInvert = Math.Round((double)elevDn, dDec);
            w.length= Math.Round((double)len, dDec);

            w.mannings_n= Math.Round((double)nManning, dDec);
            w.number = nCulverts;
            w.geometryType = geometryType;
            w.rectangularWidth= Math.Round((double)rectW, dDec);
            w.rectangularHeight= Math.Round((double)rectH, dDec);
            w.circularDiameter  = Math.Round((double)circD, dDec);

            // A null dataD means no irregular section; with dataD given, dataW is read as well and
            // must not be null.
            if (dataD == null) w.nIrregularLevelWidth = 0;
            else
            {
                w.nIrregularLevelWidth = dataD.Length;
                w.irregularLevels = Math1D.RoundD(Math1D.ToDouble(dataD), dDec);
                w.irregularWidths = Math1D.RoundD(Math1D.ToDouble(dataW), dDec);
            }

            // Head loss factors are stored as the positive factors followed by the negative ones
            // in one array, rounded to dDec.
            w.headLossFactors = Math1D.RoundD( Math1D.ToDouble(Math1D.Concate(headLossFactorsPos, headLossFactorsNeg)), dDec );

            w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Fills a MIKE11_Bridge with the next ID, its option flags and its upstream and downstream
        /// station/elevation profiles, then appends it under STRUCTURE_MODULE.
        /// </summary>
        public void CreateNode_bridge_data(string branchName, double chainage, string name, string topoId, int bridgeType, bool okSubmergence, bool okOverflow, bool okSkewness, bool okEccentricity
            , bool okMultiWayOpen, bool okAsymmOpen, bool okSpurDykes, bool okPiers, bool okPiersPiles, int modeSubmergence, int modeOverflow, float levelBottom, float levelTop
            , float waterWayLength, float[] staUp, float[] elevUp,  int[] markUp, int nStaElevUp, bool okUseSlope , float[] staDn, float[] elevDn, int[] markDn, int nStaElevDn
            , float pierBp)
        {
            MIKE11_Bridge w = new MIKE11_Bridge();

            w.branchName = branchName;
            w.chainage = Math.Round(chainage, dDec);
            w.label = name;
            w.topoId = topoId;
            w.type = bridgeType;

            // Each call takes the next ID from the shared counter, so bridges created in one
            // session get 1000, 1001 and so on.
            nBridgeID = nBridgeID + 1;
            w.bridgeID = nBridgeID;

            w.okSubmergence= okSubmergence;
            w.okOverflow= okOverflow;
            w.okSkewness= okSkewness;
            w.okEccentricity= okEccentricity;
            w.okMultiWayOpen= okMultiWayOpen;
            w.okAsymmOpen= okAsymmOpen;
            w.okSpurDykes= okSpurDykes;
            w.okPiers= okPiers;
            w.okPiersPiles= okPiersPiles;

            w.submergenceMode= modeSubmergence;
            w.submergenceLevelBottom= Math.Round((double)levelBottom, dDec);
            w.overflowMode= modeOverflow;
            w.overflowLevelTop= Math.Round((double)levelTop, dDec);
            w.overflowLength = Math.Round((double)waterWayLength, dDec);
            // The waterway length is written to both the overflow length and
            // geoFHW_OneWaterLength.
            w.geoFHW_OneWaterLength = w.overflowLength;

            // The loop reads nStaElevUp entries from staUp and elevUp, so both must be at least
            // that long. markUp is stored as the array passed in, and the R column is filled with
            // 1.0.
            w.nXZResMark = nStaElevUp;
            w.aXZResMarkX = new double[nStaElevUp];
            w.aXZResMarkZ = new double[nStaElevUp];
            w.aXZResMarkR = new double[nStaElevUp];
            w.aXZResMarkM = markUp;
            for (int i = 0; i < nStaElevUp; i++)
            {
                w.aXZResMarkX[i] = Math.Round((double)staUp[i], dDec);
                w.aXZResMarkZ[i] = Math.Round((double)elevUp[i], dDec);
                w.aXZResMarkR[i] = 1.0;
            }

            w.geoFHW_UseSlope  = okUseSlope;
            // Same layout for the downstream profile, driven by nStaElevDn.
            w.nXZResMarkDown = nStaElevDn;
            w.aXZResMarkDownX = new double[nStaElevDn];
            w.aXZResMarkDownZ = new double[nStaElevDn];
            w.aXZResMarkDownR = new double[nStaElevDn];
            w.aXZResMarkDownM = markDn;
            for (int i = 0; i < nStaElevDn; i++)
            {
                w.aXZResMarkDownX[i] = Math.Round((double)staDn[i], dDec);
                w.aXZResMarkDownZ[i] = Math.Round((double)elevDn[i], dDec);
                w.aXZResMarkDownR[i] = 1.0;
            }

            // The pier value is rounded to 5 decimals rather than dDec and is used for both the
            // FHWA and USBPR pier entries.
            w.lossFHWA_PierBp = Math.Round((double)pierBp, 5);
            w.lossUSBPR_PierBp = w.lossFHWA_PierBp;

            w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Fills a MIKE11_ControlStructure from gate geometry: the initial value is the sill level,
        /// and the maximum is the sill plus a gate-type-dependent height.
        /// </summary>
        public void CreateNode_control_str_data(string branchName, double chainage, string name, string topoId, int gType, int nOpenings, float gCoef, float rectW, float rectH, float invElev, float trunnionHeight)
        {
            MIKE11_ControlStructure w = new MIKE11_ControlStructure();

            w.branchName = branchName;
            w.chainage = Math.Round(chainage, dDec);
            w.label = name;
            w.topoId = topoId;

            w.Param_GateType = gType;
            w.Param_NoGates = nOpenings;
            w.Param_UnderflowCC = Math.Round((double)gCoef, 3);
            w.Param_GateWidth = Math.Round((double)rectW, dDec);
            w.Param_SillLevel = Math.Round((double)invElev, dDec);
            w.Param_MaxSpeed = 0.0005;
            w.Param_OkInitialValue = true;
            w.Param_InitialValue = Math.Round((double)invElev, dDec);
            w.Param_OkMaxValue = true;
            // Gate type 3 uses the trunnion height, other types the rectangle height. Example:
            // invElev 100, rectH 2, trunnionHeight 3 gives 103 for type 3 and 102 otherwise.
            w.Param_MaxValue = Math.Round((double)(invElev + ( (gType==3) ?  trunnionHeight: rectH)), dDec);
            w.Param_GateHeight = Math.Round ( (double)rectH, dDec);
            // Radial gate entries 1 to 3 are derived from the trunnion height; with 3 they become
            // 3.3, 4.2 and 3, while entry 0 keeps whatever MIKE11_ControlStructure starts with.
            w.radialGateParam[1] = Math.Round(trunnionHeight * 1.1, dDec);
            w.radialGateParam[2] = Math.Round(trunnionHeight * 1.4, dDec);
            w.radialGateParam[3] = Math.Round((double)trunnionHeight, dDec);

            w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Fills a MIKE11_Pump and widens its head/discharge table so it spans -dHm to dHm before
        /// appending it under STRUCTURE_MODULE.
        /// </summary>
        public void CreateNode_Pump_data(string branchName, double chainage, string name, string topoId, bool okQ0, float q0, float[] dH, float[] q, int nQ, float dHm, float startLevel , float stopLevel, float startHours, float closeHours)
        {
            MIKE11_Pump w = new MIKE11_Pump();

            w.branchName = branchName;
            w.chainage = Math.Round(chainage, dDec);
            w.label = name;
            w.topoId = topoId;

            w.PumpData_okDischarge = okQ0;
            w.PumpData_Discharge = (float)q0;
            // With nQ 0 the pump table is left as MIKE11_Pump sets it. Otherwise dH and q must
            // hold at least nQ entries, and the table is sized for up to two extra rows.
            if (nQ> 0)
            {
                w.nQDH = 0;
                w.dH = new double[nQ + 2];
                w.q = new double[nQ + 2];
                // Rows are added at both ends with the edge discharges repeated. Example: dH {-1,
                // 0, 2}, q {5, 4, 1}, dHm 3 gives dH {-3, -1, 0, 2, 3}, q {5, 5, 4, 1, 1} and nQDH
                // 5.
                if (-dHm < dH[0])
                {
                    w.dH[w.nQDH] = -dHm;
                    w.q[w.nQDH] = q[0];
                    w.nQDH++;
                }
                for (int i = 0; i < nQ; i++)
                {
                    w.dH[w.nQDH] = dH[i];
                    w.q[w.nQDH] = q[i];
                    w.nQDH++;
                }
                if (dH[nQ-1] < dHm)
                {
                    w.dH[w.nQDH] = dHm;
                    w.q[w.nQDH] = q[nQ - 1];
                    w.nQDH++;
                }
            }
            // start level, stop level, start hours, close hours
            w.controlParameters = new double[4];
            // Levels are rounded to dDec; the hour values are stored unrounded.
            w.controlParameters[0] = Math.Round((double)startLevel, dDec);
            w.controlParameters[1] = Math.Round((double)stopLevel, dDec);
            w.controlParameters[2] = startHours;
            w.controlParameters[3] = closeHours;

            w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

//====================
// extract data by nodes
//====================

        public MIKE11_Branch[] brA;

        /// <summary>
        /// Builds brA from BRANCHES, looking each branch's point numbers up in POINTS to fill
        /// coordinates, flags and chainages. Both nodes must be present, and every structure
        /// conversion needs brA first.
        /// </summary>
        public void Nodes2M11Branches()
        {
            int nIndexPt = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "POINTS");
            // Every value line of POINTS is taken as one point row, in the layout written by
            // AddPoints.
            int nPmax = NWK11[nIndexPt].ArrayLabels.Count;
            int[] pi = new int[nPmax];
            double[] px = new double[nPmax];
            double[] py = new double[nPmax];
            bool[] pkB = new bool[nPmax];
            double[] pCh = new double[nPmax];
            for (int i = 0; i < nPmax; i++)
            {
                pi[i] = (int)NWK11[nIndexPt].ArrayValuesD[i][0];
                px[i] = NWK11[nIndexPt].ArrayValuesD[i][1];
                py[i] = NWK11[nIndexPt].ArrayValuesD[i][2];
                // The stored 1/0 user-defined flag is turned back into a bool with a 0.5
                // threshold.
                pkB[i] = (NWK11[nIndexPt].ArrayValuesD[i][3] > 0.5);
                pCh[i] = NWK11[nIndexPt].ArrayValuesD[i][4];
            }

            int nIndex = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "BRANCHES");
            int[] branchNodeIndexes = NWK11[nIndex].GetSubNodeIndexes(NWK11, "branch", false);

            int nBr = branchNodeIndexes.Length;
            brA = new MIKE11_Branch[nBr];
            for (int ib= 0; ib<nBr; ib++)
            {
                brA[ib] = new MIKE11_Branch();
                int nLabelIndex;
                nLabelIndex = NWK11[branchNodeIndexes[ib]].GetLabelFirstIndex("definitions");
                brA[ib].Name = NWK11[branchNodeIndexes[ib]].ArrayValuesS[nLabelIndex][0];
                brA[ib].TopoId = NWK11[branchNodeIndexes[ib]].ArrayValuesS[nLabelIndex][1];
                brA[ib].ChainUp = NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][2];
                brA[ib].ChainDn = NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][3];
                brA[ib].FlowDir = (int)NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][4];
                brA[ib].MaxDx = NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][5];
                brA[ib].Type = (int)NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][6];

                nLabelIndex = NWK11[branchNodeIndexes[ib]].GetLabelFirstIndex("connections");
                brA[ib].BranchNameConnUp = NWK11[branchNodeIndexes[ib]].ArrayValuesS[nLabelIndex][0];
                brA[ib].BranchChainConnUp = NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][1];
                // A branch counts as connected on a side only when its stored name is non-empty,
                // matching the "" written by CreateNode_branch.
                brA[ib].OkConnUp = (brA[ib].BranchNameConnUp.Length > 0);
                brA[ib].BranchNameConnDn = NWK11[branchNodeIndexes[ib]].ArrayValuesS[nLabelIndex][2];
                brA[ib].BranchChainConnDn = NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][3];
                brA[ib].OkConnDn = (brA[ib].BranchNameConnDn.Length > 0);

                nLabelIndex = NWK11[branchNodeIndexes[ib]].GetLabelFirstIndex("points");
                brA[ib].nP = NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex].Length;
                brA[ib].PI = new int[brA[ib].nP];
                brA[ib].Px = new double[brA[ib].nP];
                brA[ib].Py = new double[brA[ib].nP];
                brA[ib].PokUserDefined = new bool[brA[ib].nP];
                brA[ib].PChainage = new double[brA[ib].nP];
                // The search always starts at 0, so the first POINTS row with a matching number is
                // used.
                int nStart = 0;
                for (int i = 0; i < brA[ib].nP; i++)
                {
                    brA[ib].PI[i] = (int)NWK11[branchNodeIndexes[ib]].ArrayValuesD[nLabelIndex][i];
                    int ii = Math1D.FindFirstIndex(pi, nPmax, brA[ib].PI[i], nStart);
                    if (ii> -1)
                    {
                        brA[ib].Px[i] = px[ii];
                        brA[ib].Py[i] = py[ii];
                        brA[ib].PokUserDefined[i] = pkB[ii];
                        brA[ib].PChainage[i] = pCh[ii];
                        // The polyline is re-evaluated after each matched point is filled in.
                        brA[ib].EvalPolyline();
                    }
                    else
                    {
                        // A missing point leaves zeros in that slot and adds one line to
                        // sMessages; conversion carries on with the rest of the branch.
                        if (sMessages.Length > 0) sMessages = sMessages + Environment.NewLine;
                        sMessages = sMessages + "Error: Point index " + brA[ib].PI[i].ToString("0") + " at branch '" + brA[ib].Name + "' not found in POINTS";
                    }
                }
                // After all points are filled, SortPChainages is called on the branch.
                brA[ib].SortPChainages();
            }
        }

        public MIKE11_Weir[] wA;
        /// <summary>
        /// Collects every "weir_data" child of the WEIR node into wA and positions each weir
        /// against brA, so Nodes2M11Branches must already have run.
        /// </summary>
        public void Nodes2M11Weirs()
        {
            int nIndexWeir = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "WEIR");
            int[] weirNodeIndexes = NWK11[nIndexWeir].GetSubNodeIndexes(NWK11, "weir_data", false);

            int nW = weirNodeIndexes.Length;
            wA = new MIKE11_Weir[nW];
            for (int i = 0; i < nW; i++)
            {
                wA[i] = new MIKE11_Weir(NWK11, weirNodeIndexes[i]);
                wA[i].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Returns a reordered copy of wA, grouped by branch name and ordered by chainage, then
        /// label rank; wA itself is not changed.
        /// </summary>
        public MIKE11_Weir[] SortM11Weirs()
        {
            int nW = wA.Length;
            string[] wLowerBranch = new string[nW];
            double[] wK = new double[nW];
            string[] wL = new string[nW];
            for (int i = 0; i < nW; i++)
            {
                wLowerBranch[i] = wA[i].branchName;
                wK[i] = wA[i].chainage;
                wL[i] = wA[i].label.Trim();
            }

            int[] idx = SortStructures(wLowerBranch, wK, wL);

            MIKE11_Weir[] sortA = new MIKE11_Weir[nW];
            for (int i = 0; i < nW; i++) sortA[i] = wA[idx[i]];

            return sortA;
        }

        /// <summary>
        /// Returns a permutation: result[i] is the index of the item that goes at position i. Items
        /// are grouped by branch name and, within a branch, ordered by chainage, with equal
        /// chainages ordered by label.
        /// </summary>
        public static int[] SortStructures(string[] branchNames, double[] chainages, string[] labels)
        {
            int n = branchNames.Length;

            int[] sortIndex = Math1D.Index(n);
            string[] b = Math1D.Copy(branchNames);
            // Sorting the copied names carries the identity indexes along, putting items with the
            // same branch name next to each other.
            Array.Sort(b, sortIndex);

            int[] biIndex = Math1D.Index(n);
            string[] l = Math1D.Copy(labels);
            Array.Sort(l, biIndex);
            // biIndex lists items in label order; invBiIndex is used below as each item's rank in
            // that order to break chainage ties.
            int[] invBiIndex = Math1D.InvIndex(biIndex);

            bool okSorted = true;
            // Alternating forward and backward passes of neighbour swaps repeat until neither pass
            // swaps anything. Example: A(R1, 500), B(R1, 100), C(R0, 50) sorted by branch gives C,
            // A, B; the forward pass swaps A and B, and the result is {2, 1, 0}.
            while (okSorted)
            {
                okSorted = false;
                int nChange = 0;
                for (int i = 0; i < n - 1; i++)
                {
                    int ia = sortIndex[i];
                    int ib = sortIndex[i + 1];
                    // Swaps neighbours on the same branch (case-insensitive) whose chainages are
                    // out of order. Neighbours on the same branch with equal chainage are swapped
                    // when their label rank is out of order.
                    if (branchNames[ia].Equals(branchNames[ib], StringComparison.OrdinalIgnoreCase) && ((chainages[ia] > chainages[ib]) || ((chainages[ia] == chainages[ib]) && invBiIndex[ia] > invBiIndex[ib])))
                    {
                        sortIndex[i] = ib;
                        sortIndex[i + 1] = ia;
                        okSorted = true;
                        nChange++;
                    }
                }
                // The backward pass applies the same test from the end, so an item far out of
                // place moves in both directions within each loop.
                for (int i = n - 1; i > 0; i--)
                {
                    int ia = sortIndex[i - 1];
                    int ib = sortIndex[i];
                    if (branchNames[ia].Equals(branchNames[ib], StringComparison.OrdinalIgnoreCase) && ((chainages[ia] > chainages[ib]) || ((chainages[ia] == chainages[ib]) && invBiIndex[ia] > invBiIndex[ib])))
                    {
                        sortIndex[i - 1] = ib;
                        sortIndex[i] = ia;
                        okSorted = true;
                        nChange++;
                    }
                }
            }
            return sortIndex;
        }

        /// <summary>
        /// Appends each given weir under this file's STRUCTURE_MODULE, in array order.
        /// </summary>
        public void M11Weirs2Nodes(MIKE11_Weir[] wA1)
        {
            foreach (MIKE11_Weir w in wA1)
                w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        public MIKE11_Culvert[] cA;
        /// <summary>
        /// Collects every "culvert_data" child of CULVERTS into cA and positions each culvert
        /// against brA.
        /// </summary>
        public void Nodes2M11Culverts()
        {
            int nIndexW = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "CULVERTS");
            int[] culvertNodeIndexes = NWK11[nIndexW].GetSubNodeIndexes(NWK11, "culvert_data", false);

            int nC = culvertNodeIndexes.Length;
            cA = new MIKE11_Culvert[nC];
            for (int i = 0; i < nC; i++)
            {
                cA[i] = new MIKE11_Culvert(NWK11, culvertNodeIndexes[i]);
                cA[i].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Returns cA reordered by branch, chainage and label through SortStructures.
        /// </summary>
        public MIKE11_Culvert[] SortM11Culverts()
        {
            int nC = cA.Length;
            string[] cUpBranch = new string[nC];
            double[] cK = new double[nC];
            string[] cL = new string[nC];
            for (int i = 0; i < nC; i++)
            {
                cUpBranch[i] = cA[i].branchName;
                cK[i] = cA[i].chainage;
                cL[i] = cA[i].label.Trim();
            }

            int[] idx = SortStructures(cUpBranch, cK, cL);

            MIKE11_Culvert[] sortA = new MIKE11_Culvert[nC];
            for (int i = 0; i < nC; i++) sortA[i] = cA[idx[i]];

            return sortA;
        }

        /// <summary>
        /// Appends each given culvert under STRUCTURE_MODULE, in array order.
        /// </summary>
        public void M11Culverts2Nodes(MIKE11_Culvert[] cA1)
        {
            foreach (MIKE11_Culvert c in cA1)
                c.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        public MIKE11_Bridge[] bA;
        /// <summary>
        /// Collects every "bridge_data" child of BRIDGE into bA and positions each bridge against
        /// brA.
        /// </summary>
        public void Nodes2M11Bridges()
        {
            int nIndexW = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "BRIDGE");
            int[] bridgeNodeIndexes = NWK11[nIndexW].GetSubNodeIndexes(NWK11, "bridge_data", false);

            int nB = bridgeNodeIndexes.Length;
            bA = new MIKE11_Bridge[nB];
            for (int i = 0; i < nB; i++)
            {
                bA[i] = new MIKE11_Bridge(NWK11, bridgeNodeIndexes[i]);
                bA[i].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Returns bA reordered by branch, chainage and label through SortStructures.
        /// </summary>
        public MIKE11_Bridge[] SortM11Bridges()
        {
            int nB = bA.Length;
            string[] bUpBranch = new string[nB];
            double[] bK = new double[nB];
            string[] bL = new string[nB];
            for (int i = 0; i < nB; i++)
            {
                bUpBranch[i] = bA[i].branchName;
                bK[i] = bA[i].chainage;
                bL[i] = bA[i].label.Trim();
            }

            int[] idx = SortStructures(bUpBranch, bK, bL);

            MIKE11_Bridge[] sortA = new MIKE11_Bridge[nB];
            for (int i = 0; i < nB; i++) sortA[i] = bA[idx[i]];

            return sortA;
        }

        /// <summary>
        /// Appends each given bridge under STRUCTURE_MODULE, in array order.
        /// </summary>
        public void M11Bridges2Nodes(MIKE11_Bridge[] bA1)
        {
            foreach (MIKE11_Bridge b in bA1)
                b.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        public MIKE11_ControlStructure[] csA;
        /// <summary>
        /// Collects every "control_str_data" child of CONTROL_STR into csA and positions each one
        /// against brA.
        /// </summary>
        public void Nodes2M11ControlStructures()
        {
            int nIndexW = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "CONTROL_STR");
            int[] gateNodeIndexes = NWK11[nIndexW].GetSubNodeIndexes(NWK11, "control_str_data", false);

            int nG = gateNodeIndexes.Length;
            csA = new MIKE11_ControlStructure[nG];
            for (int i = 0; i < nG; i++)
            {
                csA[i] = new MIKE11_ControlStructure(NWK11, gateNodeIndexes[i]);
                csA[i].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Returns csA reordered by branch, chainage and label through SortStructures.
        /// </summary>
        public MIKE11_ControlStructure[] SortM11ControlStructures()
        {
            int n = csA.Length;
            string[] upBranch = new string[n];
            double[] k = new double[n];
            string[] l = new string[n];
            for (int i = 0; i < n; i++)
            {
                upBranch[i] = csA[i].branchName;
                k[i] = csA[i].chainage;
                l[i] = csA[i].label.Trim();
            }

            int[] idx = SortStructures(upBranch, k, l);

            MIKE11_ControlStructure[] sortA = new MIKE11_ControlStructure[n];
            for (int i = 0; i < n; i++) sortA[i] = csA[idx[i]];

            return sortA;
        }

        /// <summary>
        /// Appends each given control structure under STRUCTURE_MODULE, in array order.
        /// </summary>
        public void M11ControlStructures2Nodes(MIKE11_ControlStructure[] csA1)
        {
            foreach (MIKE11_ControlStructure gs in csA1)
                gs.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        public MIKE11_Pump[] pA;
        /// <summary>
        /// Collects every "Pump_data" child of PUMPS into pA and positions each pump against brA.
        /// </summary>
        public void Nodes2M11Pumps()
        {
            int nIndexW = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "PUMPS");
            int[] pumpNodeIndexes = NWK11[nIndexW].GetSubNodeIndexes(NWK11, "Pump_data", false);

            int nP = pumpNodeIndexes.Length;
            pA = new MIKE11_Pump[nP];
            for (int i = 0; i < nP; i++)
            {
                pA[i] = new MIKE11_Pump(NWK11, pumpNodeIndexes[i]);
                pA[i].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Returns pA reordered by branch, chainage and label through SortStructures.
        /// </summary>
        public MIKE11_Pump[] SortM11Pumps()
        {
            int n = pA.Length;
            string[] upBranch = new string[n];
            double[] k = new double[n];
            string[] l = new string[n];
            for (int i = 0; i < n; i++)
            {
                upBranch[i] = pA[i].branchName;
                k[i] = pA[i].chainage;
                l[i] = pA[i].label.Trim();
            }
            int[] idx = SortStructures(upBranch, k, l);

            MIKE11_Pump[] sortA = new MIKE11_Pump[n];
            for (int i = 0; i < n; i++) sortA[i] = pA[idx[i]];

            return sortA;
        }

        /// <summary>
        /// Appends each given pump under STRUCTURE_MODULE, in array order.
        /// </summary>
        public void M11Pumps2Nodes(MIKE11_Pump[] pA1)
        {
            foreach (MIKE11_Pump p in pA1)
                p.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        public MIKE11_MIKESHELinks[] mslA;
        /// <summary>
        /// Builds one link per value line of MIKESHECOUPLING, pairing each line's number and string
        /// arrays by position.
        /// </summary>
        public void Nodes2M11MikeSheLinks()
        {
            int nIndexW = GetNodeIndex("MIKESHECOUPLING");

            double[][] ArrayValuesD = NWK11[nIndexW].ArrayValuesD.ToArray();
            string[][] ArrayValuesS = NWK11[nIndexW].ArrayValuesS.ToArray();
            mslA = new MIKE11_MIKESHELinks[NWK11[nIndexW].ArrayValuesD.Count];
            for (int i = 0; i < ArrayValuesD.Length; i++)
            {
                mslA[i] = new MIKE11_MIKESHELinks(ArrayValuesD[i], ArrayValuesS[i]);
            }
        }

        public MIKE11_GridPoints[] gpA;
        /// <summary>
        /// The first child index of COMPUTATIONAL_SETUP is skipped. Each later entry i is paired
        /// with the node stored right after it in NWK11, so entries {a, b, c} give two items built
        /// from (b, b+1) and (c, c+1).
        /// </summary>
        public void Nodes2M11GridPoints()
        {
            int nIndexW = GetNodeIndex("COMPUTATIONAL_SETUP");
            int[] gridNodeIndexes = NWK11[nIndexW].SubNodeIndexes.ToArray();

            if (gridNodeIndexes.Length>1)
            {
                gpA = new MIKE11_GridPoints[gridNodeIndexes.Length - 1];
                for (int i = 1; i < gridNodeIndexes.Length; i++)
                {
                    gpA[i-1] = new MIKE11_GridPoints(NWK11[gridNodeIndexes[i]], NWK11[gridNodeIndexes[i]+1]);
                }
            }
            else gpA = new MIKE11_GridPoints[0];
        }

//====================
// arrays to NWK11
//====================

        public void ToArrays(bool okSort, bool okDebug)
        {
            // Branches are converted first because every structure conversion after it calls
            // EvaluateXY(brA).
            Nodes2M11Branches();
            Nodes2M11Weirs();
            Nodes2M11Culverts();
            Nodes2M11Bridges();
            Nodes2M11ControlStructures();
            Nodes2M11Pumps();
            Nodes2M11MikeSheLinks();
            Nodes2M11GridPoints();

            // Sorting replaces wA, cA, bA, csA and pA with reordered copies of the same objects.
            if (okSort)
            {
                wA = SortM11Weirs();
                cA = SortM11Culverts();
                bA = SortM11Bridges();
                csA = SortM11ControlStructures();
                pA = SortM11Pumps();
            }

            if (okDebug)
            {
                // Writes a separate file holding only format version, a fixed 0 to 10000 NON-UTM
                // data area and the structures, with no points or branches. Its constructor
                // skeleton supplies the STRUCTURE_MODULE node.
                MIKE11_NWK_file nwk = new MIKE11_NWK_file();
                nwk.FilePath = FilePath;
                // String.Replace is case-sensitive: "river.nwk11" becomes
                // "river_with_Structures_Sorted.nwk11", but a name ending ".NWK11" stays
                // unchanged.
                nwk.FileName = FileName.Replace(".nwk11", (okSort?"_with_Structures_Sorted":"_Debugging") + ".nwk11");
                nwk.CreateNodeFORMAT_VERSION();
                nwk.CreateNodeDATA_AREA(0, 0, 10000, 10000, "NON-UTM");
                nwk.M11Weirs2Nodes(wA);
                nwk.M11Culverts2Nodes(cA);
                nwk.M11Bridges2Nodes(bA);
                nwk.M11ControlStructures2Nodes(csA);
                nwk.M11Pumps2Nodes(pA);

                // Write(false) asks before overwriting an existing file, and its messages stay in
                // nwk, not in this instance.
                nwk.Write(false);
            }
        }

//====================
// comparison for testing
//====================

        public bool PlainTextCompare(MIKE11_NWK_file comp)
        {
            // Only the bare file names must match; the folders may differ.
            if (!Path.GetFileName(FileName).Equals(Path.GetFileName(comp.FileName))) return false;
            
            using (StreamReader l1 = new StreamReader(Path.Combine(FilePath, FileName)))
            using (StreamReader l2 = new StreamReader(Path.Combine(comp.FilePath, comp.FileName)))
            {

            string s1 = "";
            while ((s1 = l1.ReadLine()) != null)
            {
                string s2 = l2.ReadLine();
                if (s2 == null) return false;

                // Lines where both sides start with "//" are skipped, so differing comment lines
                // still count as equal.
                if (s1.StartsWith("//") && s2.StartsWith("//")) { }
                else if (!s1.Equals(s2)) return false;
            }
            // Returns true once the first file ends, even if the second still has lines left.
            return true;
            }
        }

        /// <summary>
        /// Compares files of the same name in two folders, using throwaway instances that only
        /// carry name and path.
        /// </summary>
        public static bool PlainTextCompare(string fn, string path1, string path2)
        {
            MIKE11_NWK_file nwa1 = new MIKE11_NWK_file();
            nwa1.FileName = fn;
            nwa1.FilePath = path1;

            MIKE11_NWK_file nwa2 = new MIKE11_NWK_file();
            nwa2.FileName = fn;
            nwa2.FilePath = path2;

            return nwa1.PlainTextCompare(nwa2);
        }

    }
}
