/*
 * Holds a MIKE 11 network file as one flat array of PFS nodes, NWK11, where each node lists its
 * children by array index, and converts between that tree and typed branch and structure arrays.
 * Read replaces the tree with whatever MIKE_PFS_node.Read parses and accepts it only if POINTS,
 * BRANCHES and STRUCTURE_MODULE each turn up once. Write hands the same array to
 * MIKE_PFS_node.WriteArray. The CreateNode and Add methods append keyword entries or subnodes to a
 * tree, adding the section under the root when it is missing. ToArrays must build brA first,
 * because every structure reader passes brA to EvaluateXY; the Sort and 2Nodes methods then
 * reorder structures and append them under STRUCTURE_MODULE of a tree.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EvnoMex;


namespace EvnoMex
{
    public class MIKE11_NWK_file
    {
        /// <summary>
        /// Combined with FilePath by Read, Write and PlainTextCompare. ToArrays also derives a
        /// debug file name from it by replacing ".nwk11".
        /// </summary>
        public string FileName;
        public string FilePath;
        /// <summary>
        /// Set true only when the parser returns no messages and the basic-section check in Read
        /// passes.
        /// </summary>
        public bool OkRead;
        /// <summary>
        /// Error text collected as lines. Read clears it first. Write and Nodes2M11Branches only
        /// append, so it can still hold older lines.
        /// </summary>
        public string sMessages;
        /// <summary>
        /// When true, ToolStripProgressBar1 is dereferenced by Read and Write with no null check,
        /// so a bar must be assigned first.
        /// </summary>
        public bool OkToolStripProgressBar;
        public ToolStripProgressBar ToolStripProgressBar1;

        /// <summary>
        /// When true, a successful Read writes the parsed tree back at once as FileName +
        /// "_writeTest.txt" in the same folder, overwriting without asking.
        /// </summary>
        public bool OkWriteTest;
        
        /// <summary>
        /// Element 0 is the root node. Children are referenced by position in this array, and
        /// methods that append nodes take it by ref so that a longer array can be put in its place.
        /// </summary>
        public MIKE_PFS_node[] NWK11;
        
        /// <summary>
        /// Number of decimals used to round coordinates, chainages and levels before they are
        /// stored. The constructor sets it to 3.
        /// </summary>
        public int dDec;
        
        /// <summary>
        /// Last point number handed out by AddPoints. It starts at 0, so the first point is
        /// numbered 1, and numbering carries on across calls on the same instance.
        /// </summary>
        public int nPointLast;
        /// <summary>
        /// Incremented before each use in CreateNode_bridge_data, so the first bridge of an
        /// instance gets 1000, the next 1001.
        /// </summary>
        public int nBridgeID;

        //after ToArryas()
        public MIKE11_Branch[] brA;
        public MIKE11_Weir[] wA;
        public MIKE11_Culvert[] cA;
        public MIKE11_Bridge[] bA;
        public MIKE11_ControlStructure[] csA;
        public MIKE11_Pump[] pA;
        public MIKE11_MIKESHELinks[] mslA;
        public MIKE11_GridPoints[] gpA;

        /// <summary>
        /// Builds an empty skeleton of 31 nodes. Index 0, MIKE_11_Network_editor, is the root at
        /// level 0, and indexes 1 to 18 are its level-1 sections. Indexes 19 to 30 hold the level-2
        /// structure types, all children of STRUCTURE_MODULE at index 5.
        /// </summary>
        public MIKE11_NWK_file()
        {
            FileName = "";
            FilePath = "";
            OkRead = false;
            sMessages = "";

            OkToolStripProgressBar = false;
            ToolStripProgressBar1 = null;

            OkWriteTest = false;

            string[] labels1 = new string[]{    "MIKE_11_Network_editor",
                                                "FORMAT_VERSION",
                                                "DATA_AREA",
                                                "POINTS",
                                                "BRANCHES",
                                                "STRUCTURE_MODULE",
                                                "CATCHMENT",
                                                "COMPUTATIONAL_SETUP",
                                                "MIKESHECOUPLING",
                                                "CHANNELROUTING",
                                                "FLOOD_QQ",
                                                "FLOOD_HQ",
                                                "FLOOD_ORIFICE",
                                                "DIVERSION",
                                                "ALIGNMENTLINE",
                                                "JUNCTION",
                                                "MIKE11_ROUTING",
                                                "MODFLOW",
                                                "LAYER_FILES"
                                                };

            string[] labels2 = new string[]{    "CROSSSECTIONS",
                                                "WEIR",
                                                "CULVERTS",
                                                "PUMPS",
                                                "REGULATING_STR",
                                                "CONTROL_STR",
                                                "DAMBREAK_STR",
                                                "BRIDGE",
                                                "USER_DEFINED",
                                                "TABULATED",
                                                "ENERGYBALANCE",
                                                "MIKE12_HYDRAU"
                                                };

            //create a basic network
            NWK11 = new MIKE_PFS_node[labels1.Length + labels2.Length];
            // Each node's index equals its array position. Only indexes above 0 are added to the
            // root's child list, so the root never lists itself.
            for (int n = 0; n < labels1.Length; n++)
            {
                NWK11[n] = new MIKE_PFS_node(n);
                NWK11[n].Label = labels1[n];
                NWK11[n].Level = n == 0 ? 0 : 1;
                if (n > 0) NWK11[0].SubNodeIndexes.Add(n);

                //add second level under struture_module
                if (labels1[n].Equals("STRUCTURE_MODULE", StringComparison.OrdinalIgnoreCase))
                {
                    // Runs once, when n reaches STRUCTURE_MODULE (n = 5). The structure nodes sit
                    // past the end of labels1, so later outer iterations never overwrite them.
                    for (int k = 0; k < labels2.Length; k++)
                    {
                        // For example, k = 0 puts CROSSSECTIONS at 19 and k = 7 puts BRIDGE at 26.
                        int iPos = labels1.Length + k;
                        NWK11[iPos] = new MIKE_PFS_node(iPos);
                        NWK11[iPos].Label = labels2[k];
                        NWK11[iPos].Level = 2;
                        NWK11[n].SubNodeIndexes.Add(iPos);
                    }
                }
            }

            //output decimals
            dDec = 3;

            nPointLast = 0;
            nBridgeID = 999;
        }


        /// <summary>
        /// Cleans the given name and folder through Math0D, stores them, then reads. The returned
        /// text is empty on success.
        /// </summary>
        public string Read(string sPath, string sFile)
        {
            FileName = Math0D.CleanFileName(sFile, false, false);
            FilePath = Math0D.CleanFilePath(sPath);

            return Read();
        }
        public string Read()
        {
            // The file path is built from the current FileName and FilePath. Callers of this
            // overload must set both fields first.
            String sFileName = System.IO.Path.Combine(FilePath, FileName); //Read mike11_nwk text file

            // Line counters passed by ref to the node reader, which advances them as it consumes
            // the stream.
            long iLine0 = 0, iLine = 0;

            if (this.OkToolStripProgressBar)
            {
                this.ToolStripProgressBar1.Maximum = 100;
                this.ToolStripProgressBar1.Value = 0;
            }
                
            string sLine = "";
            bool bRead = false;
            int n;

            // Drops the constructor's skeleton and any nodes added by CreateNode calls. Parsing
            // starts from a lone root that the reader fills and extends.
            NWK11 = new MIKE_PFS_node[] { new MIKE_PFS_node(0) }; //root

            sMessages = "";
            try
            {
                StreamReader sr1 = new StreamReader(sFileName, Encoding.Default, true);
                // The root node reads the whole stream. sLine and bRead carry the current line and
                // its state between node reads, and NWK11 goes by ref so new nodes can be
                // appended. Any returned text counts as failure.
                sMessages = NWK11[0].Read(sr1, ref sLine, ref bRead, ref iLine0, ref iLine, 0, ref NWK11);
                sr1.Close();

                this.OkRead = (sMessages.Length == 0);

                if (OkRead)
                {
                    // FileName is switched only for the duration of the write and then restored,
                    // so later calls use the original name.
                    if (OkWriteTest)
                    {
                        string sInput = FileName;
                        FileName += "_writeTest.txt";
                        Write(true);
                        FileName = sInput;
                    }

                    //test valid file
                    int nPoints = 0;
                    int nBranches = 0;
                    int nStructures = 0;
                    // OkRead is recomputed after each label and the loop stops at the first index
                    // where all three counts are exactly one. A label that repeats before the
                    // other two appear pushes its count to 2, so the check stays false to the end.
                    for (n = 0; n < NWK11.Length; n++)
                    {
                        if (NWK11[n].Label.Equals("POINTS",StringComparison.OrdinalIgnoreCase)) nPoints++;
                        if (NWK11[n].Label.Equals("BRANCHES", StringComparison.OrdinalIgnoreCase)) nBranches++;
                        if (NWK11[n].Label.Equals("STRUCTURE_MODULE", StringComparison.OrdinalIgnoreCase)) nStructures++;

                        OkRead = (nPoints == 1 && nBranches == 1 && nStructures == 1);
                        // Setting n to the array length ends the for loop after this pass.
                        if (OkRead) n = NWK11.Length;
                    }

                    if (!OkRead) sMessages = "Error: The file does not seem to contain the basic structure of a nwk11 file.";
                    else
                        if (this.OkToolStripProgressBar) this.ToolStripProgressBar1.Value = this.ToolStripProgressBar1.Maximum;
                }

            }
            catch (Exception ex)
            {
                // The exception text is appended after a newline and the method returns normally,
                // so callers see failures only through the returned text.
                sMessages += Environment.NewLine + "  Error while reading the file. " + ex.Message;
            }

            return sMessages;
        }
        /// <summary>
        /// Writes NWK11 to FilePath/FileName. When okForceOverWrite is false and the file exists, a
        /// Yes/No box asks first. Answering No returns the abort text without adding it to
        /// sMessages.
        /// </summary>
        public string Write(bool okForceOverWrite)
        {
            String sFile = System.IO.Path.Combine(FilePath, FileName); 

            if (!okForceOverWrite && System.IO.File.Exists(sFile))
            {
                
                DialogResult drr = MessageBox.Show("Do you want to overwrite the file " + FileName + System.Environment.NewLine +
                        "at " + FilePath, "Overwrite file notification", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (drr == System.Windows.Forms.DialogResult.No) return "NWK11 file overwriting aborted!";
            }

            if (this.OkToolStripProgressBar)
            {
                this.ToolStripProgressBar1.Maximum = 100;
                this.ToolStripProgressBar1.Value = 0;
            }

            try
            {
                // WriteArray reports success as a bool; false adds a generic error line. The
                // method returns sMessages as a whole, including lines from earlier calls.
                if (MIKE_PFS_node.WriteArray(NWK11, FilePath, FileName))
                {
                    if (this.OkToolStripProgressBar) this.ToolStripProgressBar1.Value = this.ToolStripProgressBar1.Maximum;
                }
                else
                {
                    sMessages += Environment.NewLine + "  Error while writing the file.";
                }

            }
            catch (Exception ex)
            {
                sMessages += Environment.NewLine + "  Error while writing the file. " + ex.Message;
            }
            return sMessages;
        }
        

        /// <summary>
        /// Returns the first node in NWK11 with this label. Every caller in this class treats -1 as
        /// "not present".
        /// </summary>
        public int GetNodeIndex(string label)
        {
            return MIKE_PFS_node.GetNodeFirstIndex(NWK11, label);
        }
        
        #region Node Creation

        // after receiving a clean network just insert data under the correct node

        public void CreateNodeFORMAT_VERSION()
        {
            // Appends FORMAT_VERSION under the root if absent, for example after Read of a file
            // without it. Calling this twice adds a second verno entry to the same node.
            int iList = GetNodeIndex("FORMAT_VERSION");
            if (iList == -1)
            {
                iList = NWK11[0].AppendSubNode(ref NWK11);
                NWK11[iList].Label = "FORMAT_VERSION";
            }

            int verno = 115;
            // A keyword entry adds one item to each of six parallel lists. A -1 in SubNodeIndexes
            // marks it as a value line rather than a child node. The other five lists hold the
            // label, value count, per-value type bytes, string slots and double slots, and all six
            // must stay the same length.
            NWK11[iList].SubNodeIndexes.Add(-1);
            NWK11[iList].ArrayLabels.Add("verno");
            NWK11[iList].ArrayValuesCount.Add(1);
            NWK11[iList].ArrayValuesType.Add(new byte[1]);
            NWK11[iList].ArrayValuesS.Add(new string[1]);
            NWK11[iList].ArrayValuesD.Add(new double[] {verno});
        }

        /// <summary>
        /// Writes four corner coordinates rounded to dDec, plus a projection string. For example,
        /// x0 = 1234.56789 is stored as 1234.568.
        /// </summary>
        public void CreateNodeDATA_AREA(double x0, double y0, double x1, double y1, string sProjection)
        {
            int iList = GetNodeIndex("DATA_AREA");
            if (iList == -1)
            {
                iList = NWK11[0].AppendSubNode(ref NWK11);
                NWK11[iList].Label = "DATA_AREA";
            }

            NWK11[iList].SubNodeIndexes.Add(-1);
            NWK11[iList].ArrayLabels.Add("x0");
            NWK11[iList].ArrayValuesCount.Add(1);
            NWK11[iList].ArrayValuesType.Add(new byte[1]);
            NWK11[iList].ArrayValuesS.Add(new string[1]);
            NWK11[iList].ArrayValuesD.Add(new double[] { Math.Round(x0,dDec)});

            NWK11[iList].SubNodeIndexes.Add(-1);
            NWK11[iList].ArrayLabels.Add("y0");
            NWK11[iList].ArrayValuesCount.Add(1);
            NWK11[iList].ArrayValuesType.Add(new byte[1]);
            NWK11[iList].ArrayValuesS.Add(new string[1]);
            NWK11[iList].ArrayValuesD.Add(new double[] {Math.Round(y0,dDec)});

            NWK11[iList].SubNodeIndexes.Add(-1);
            NWK11[iList].ArrayLabels.Add("x1");
            NWK11[iList].ArrayValuesCount.Add(1);
            NWK11[iList].ArrayValuesType.Add(new byte[1]);
            NWK11[iList].ArrayValuesS.Add(new string[1]);
            NWK11[iList].ArrayValuesD.Add(new double[] { Math.Round(x1, dDec) });

            NWK11[iList].SubNodeIndexes.Add(-1);
            NWK11[iList].ArrayLabels.Add("y1");
            NWK11[iList].ArrayValuesCount.Add(1);
            NWK11[iList].ArrayValuesType.Add(new byte[1]);
            NWK11[iList].ArrayValuesS.Add(new string[1]);
            NWK11[iList].ArrayValuesD.Add(new double[] { Math.Round(y1,dDec)});

            NWK11[iList].SubNodeIndexes.Add(-1);
            NWK11[iList].ArrayLabels.Add("projection");
            NWK11[iList].ArrayValuesCount.Add(1);
            // Type byte 1 pairs with a value held in the string list, while the numeric entries
            // above use 0 and keep their value in the double list.
            NWK11[iList].ArrayValuesType.Add(new byte[] {1});
            NWK11[iList].ArrayValuesS.Add(new string[] {sProjection});
            NWK11[iList].ArrayValuesD.Add(new double[1]);
        }
        
        //returns point numbers
        public int[] AddPoints(double[] pX, double[] pY, bool[] okUserDefined, double[] chainage, int nP)
        {
            // Appends one "point" entry per input. pX, pY, okUserDefined and chainage must each
            // have at least nP elements.
            int iList = GetNodeIndex("POINTS");
            if (iList == -1)
            {
                iList = NWK11[0].AppendSubNode(ref NWK11);
                NWK11[iList].Label = "POINTS";
            }
            int[] pointNumbers = new int[nP];
            for (int n = 0; n < nP; n++)
            {
                // Numbers are assigned before storing. With nPointLast = 5 and nP = 3, the points
                // get 6, 7 and 8, that array is returned, and nPointLast ends at 8.
                this.nPointLast++;
                pointNumbers[n] = this.nPointLast;
                double d1 = okUserDefined[n] ? 1 : 0;

                NWK11[iList].SubNodeIndexes.Add(-1);
                NWK11[iList].ArrayLabels.Add("point");
                NWK11[iList].ArrayValuesCount.Add(6);
                NWK11[iList].ArrayValuesType.Add(new byte[6]);
                NWK11[iList].ArrayValuesS.Add(new string[6]);
                // Six values per point: number, x, y, user-defined flag as 1 or 0, chainage, and a
                // trailing 0. Nodes2M11Branches reads slots 0 to 4 back by position.
                NWK11[iList].ArrayValuesD.Add(new double[] {
                                                this.nPointLast ,
                                                Math.Round(pX[n],dDec),
                                                Math.Round(pY[n],dDec),
                                                d1,
                                                Math.Round(chainage[n],dDec),
                                                0});
            }

            return pointNumbers;
        }

        /// <summary>
        /// Adds one new "branch" subnode under BRANCHES per call, with definitions, connections and
        /// points entries. Nodes2M11Branches reads these back by fixed slot positions, so the
        /// layouts must not change.
        /// </summary>
        public void CreateNode_branch(string branchName, string topoId, double chainageUp, double chainageDn, int flowDir, double maxDx, int type,
            bool okConUp, string branchNameConUp, double chainageConUp, bool okConDn, string branchNameConDn, double chainageConDn,
            int[] pointNumbers)
        {
            int iList = GetNodeIndex("BRANCHES");
            if (iList == -1)
            {
                iList = NWK11[0].AppendSubNode(ref NWK11);
                NWK11[iList].Label = "BRANCHES";
            }
            int iWeir = NWK11[iList].AppendSubNode(ref NWK11);
            NWK11[iWeir].Label = "branch";

            NWK11[iWeir].SubNodeIndexes.Add(-1);
            NWK11[iWeir].ArrayLabels.Add("definitions");
            NWK11[iWeir].ArrayValuesCount.Add(7);
            // Slots 0 and 1 are the strings branchName and topoId. Slots 2 to 6 are numeric, with
            // the matching double slots 0 and 1 left at 0.
            NWK11[iWeir].ArrayValuesType.Add(new byte[7] {1,1,0,0,0,0,0});
            NWK11[iWeir].ArrayValuesS.Add(new string[7] {branchName,topoId,"","","","","" });
            NWK11[iWeir].ArrayValuesD.Add(new double[] {0, 0, chainageUp, chainageDn, flowDir, maxDx, type});

            NWK11[iWeir].SubNodeIndexes.Add(-1);
            NWK11[iWeir].ArrayLabels.Add("connections");
            NWK11[iWeir].ArrayValuesCount.Add(4);
            NWK11[iWeir].ArrayValuesType.Add(new byte[4]{1,0,1,0});
            string[] strCon = new string[4] { "", "", "", "" };
            // Connections are name/chainage pairs for the upstream then downstream end. An end
            // that is not connected keeps an empty name and the chainage value -1e-155. On
            // reading, OkConnUp and OkConnDn are derived only from the name being non-empty.
            double[] dblCon = new double[4] { 0, -1e-155, 0, -1e-155 };
            if (okConUp)
            {
                strCon[0] = branchNameConUp;
                dblCon[1] = chainageConUp;
            }
            if (okConDn)
            {
                strCon[2] = branchNameConDn;
                dblCon[3] = chainageConDn;
            }
            NWK11[iWeir].ArrayValuesS.Add(strCon);
            NWK11[iWeir].ArrayValuesD.Add(dblCon);

            // The points entry stores the point numbers from AddPoints as doubles. An empty array
            // gives an entry with zero values.
            int nP = pointNumbers.Length;
            NWK11[iWeir].SubNodeIndexes.Add(-1);
            NWK11[iWeir].ArrayLabels.Add("points");
            NWK11[iWeir].ArrayValuesCount.Add(nP);
            NWK11[iWeir].ArrayValuesType.Add(new byte[nP]);
            NWK11[iWeir].ArrayValuesS.Add(new string[nP]);
            NWK11[iWeir].ArrayValuesD.Add(Math1D.ToDouble(pointNumbers));

        }
        /// <summary>
        /// Fills a MIKE11_Weir from the arguments and appends it under STRUCTURE_MODULE of this
        /// tree. The given headloss arrays need at least three elements each, and a null array
        /// leaves the weir's own values in those slots.
        /// </summary>
        public void CreateNode_weir_data(string branchName, double chainage, string name, string topoId, int weirType,
            float elev0, float[] dataD, float[] dataW, float heightMin, float[] headLossFactorsPos, float[] headLossFactorsNeg)
        {
            MIKE11_Weir w = new MIKE11_Weir();
            w.branchName = branchName;
            w.chainage = Math.Round(chainage, dDec);
            w.label = name;
            w.topoId = topoId;
            w.type = weirType;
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
            w.geometryDatum = Math.Round(elev0, dDec);
            // Geometry is set only when both arrays are given. dataW must be at least as long as
            // dataD, because its element at dataD's last index is read below.
            if (dataD != null && dataW != null)
            {
                w.nGeometryLevelWidth = dataD.Length;
                w.geometryLevels = Math1D.RoundD(Math1D.ToDouble(dataD), dDec);
                w.geometryWidths = Math1D.RoundD(Math1D.ToDouble(dataW), dDec);
                // Ensures the level table spans at least heightMin. Example: dataD = {10, 10.2}
                // and heightMin = 0.5 give a span of 0.2, so level 10.5 is appended with the last
                // width repeated, leaving three rows.
                if (dataD[dataD.Length - 1] - dataD[0] < heightMin)
                {
                    w.nGeometryLevelWidth++;
                    w.geometryLevels = Math1D.Concate(w.geometryLevels, Math.Round(dataD[0] + heightMin,dDec));
                    w.geometryWidths = Math1D.Concate(w.geometryWidths, Math.Round(dataW[dataD.Length-1],dDec));
                }
            }

            w.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        public void CreateNode_culvert_data(string branchName, double chainage, string name, string topoId, float elevUp, float elevDn, float len, float nManning, int nCulverts, int geometryType, 
            float rectW, float rectH, float circD, float[] dataD, float[] dataW,
            float[] headLossFactorsPos, float[] headLossFactorsNeg)
        {
            // The culvert is filled and appended like the weir. The positive headloss factors come
            // first in the concatenated array, then the negative ones.
            MIKE11_Culvert c = new MIKE11_Culvert();
            c.branchName = branchName;
            c.chainage = Math.Round(chainage, dDec);
            c.label = name;
            c.topoId = topoId;
            c.upStreamInvert = Math.Round(elevUp, dDec);
            c.dnStreamInvert = Math.Round(elevDn, dDec);
            c.length = Math.Round(len, dDec);
            c.mannings_n = Math.Round(nManning, dDec);
            c.number = nCulverts;
            c.geometryType = geometryType;
            c.rectangularWidth = Math.Round(rectW, dDec);
            c.rectangularHeight = Math.Round(rectH, dDec);
            c.circularDiameter = Math.Round(circD, dDec);
            // When dataD is given, dataW is read too and is expected to be of matching length.
            if (dataD == null) c.nIrregularLevelWidth = 0;
            else
            {
                c.nIrregularLevelWidth = dataD.Length;
                c.irregularLevels = Math1D.RoundD(Math1D.ToDouble(dataD), dDec);
                c.irregularWidths = Math1D.RoundD(Math1D.ToDouble(dataW), dDec);
            }
            c.headLossFactors = Math1D.RoundD(Math1D.ToDouble(Math1D.Concate(headLossFactorsPos, headLossFactorsNeg)),dDec);
             
            c.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }
        public void CreateNode_bridge_data(string branchName, double chainage, string name, string topoId, 
            int bridgeType, bool okSubmergence, bool okOverflow, bool okSkewness, bool okEccentricity, bool okMultiWayOpen, bool okAsymmOpen, bool okSpurDykes, bool okPiers, bool okPiersPiles,
            int modeSubmergence, int modeOverflow, float levelBottom, float levelTop, float waterWayLength,
            float[] staUp, float[] elevUp, int[] markUp, int nStaElevUp,
            bool okUseSlope, float[] staDn, float[] elevDn, int[] markDn, int nStaElevDn, 
            float pierBp )
        {
            // The mark arrays markUp and markDn are assigned, not copied, so the bridge shares
            // them with the caller. Only the first nStaElevUp and nStaElevDn entries of the
            // station and elevation arrays are used.
            MIKE11_Bridge b = new MIKE11_Bridge();
            b.branchName = branchName;
            b.chainage = Math.Round(chainage, dDec);
            b.label = name;
            b.topoId = topoId;
            b.type = bridgeType;
            
            // Each bridge added to this instance gets the next id, starting at 1000.
            this.nBridgeID++;
            b.bridgeID = this.nBridgeID;
            
            b.okSubmergence = okSubmergence;
            b.okOverflow = okOverflow;
            b.okSkewness = okSkewness;
            b.okEccentricity = okEccentricity;
            b.okMultiWayOpen = okMultiWayOpen;
            b.okAsymmOpen = okAsymmOpen;
            b.okSpurDykes = okSpurDykes;
            b.okPiers = okPiers;
            b.okPiersPiles=okPiersPiles;
             
            b.submergenceMode = modeSubmergence;
            b.submergenceLevelBottom = Math.Round(levelBottom, dDec);
            b.overflowMode = modeOverflow;
            b.overflowLevelTop = Math.Round(levelTop, dDec);
            b.overflowLength = Math.Round(waterWayLength,dDec);
            // The same waterway length is used for the overflow length and for
            // geoFHW_OneWaterLength.
            b.geoFHW_OneWaterLength = b.overflowLength;
            
            b.nXZResMark = nStaElevUp;
            b.aXZResMarkX = new double[nStaElevUp];
            b.aXZResMarkZ = new double[nStaElevUp];
            b.aXZResMarkR = new double[nStaElevUp];
            b.aXZResMarkM = markUp;
            for (int n = 0; n < nStaElevUp; n++)
            {
                b.aXZResMarkX[n] = Math.Round(staUp[n], dDec);
                b.aXZResMarkZ[n] = Math.Round(elevUp[n], dDec);
                // Every cross-section point gets the value 1 in the R array, both upstream and
                // downstream.
                b.aXZResMarkR[n] = 1;
            }

            b.geoFHW_UseSlope = okUseSlope;

            b.nXZResMarkDown = nStaElevDn;
            b.aXZResMarkDownX = new double[nStaElevDn];
            b.aXZResMarkDownZ = new double[nStaElevDn];
            b.aXZResMarkDownR = new double[nStaElevDn];
            b.aXZResMarkDownM = markDn;
            for (int n = 0; n < nStaElevDn; n++)
            {
                b.aXZResMarkDownX[n] = Math.Round(staDn[n], dDec);
                b.aXZResMarkDownZ[n] = Math.Round(elevDn[n], dDec);
                b.aXZResMarkDownR[n] = 1;
            }

            // Pier value is rounded to 5 decimals regardless of dDec, and the same value is used
            // for both the FHWA and the USBPR losses.
            b.lossFHWA_PierBp = Math.Round(pierBp, 5);
            b.lossUSBPR_PierBp = b.lossFHWA_PierBp;
           
            b.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }


        public void CreateNode_control_str_data(string branchName, double chainage, string name, string topoId,
            int gType, int nOpenings, float gCoef, float rectW, float rectH, float invElev, float trunnionHeight)
        {
            // Fills a control structure whose initial value is the sill level and whose maximum
            // adds the trunnion height for gate type 3, or the gate height otherwise.
            MIKE11_ControlStructure c = new MIKE11_ControlStructure();
            c.branchName = branchName;
            c.chainage = Math.Round(chainage, dDec);
            c.label = name;
            c.topoId = topoId;

            c.Param_GateType = gType;
            c.Param_NoGates = nOpenings;
            // Rounded to 3 decimals regardless of dDec.
            c.Param_UnderflowCC = Math.Round(gCoef, 3);
            c.Param_GateWidth = Math.Round(rectW, dDec);
            c.Param_SillLevel = Math.Round(invElev, dDec);
            c.Param_MaxSpeed = 0.0005;
            c.Param_OkInitialValue = true;
            c.Param_InitialValue = Math.Round(invElev, dDec);
            c.Param_OkMaxValue = true;
            // Example: invElev = 100, rectH = 2, trunnionHeight = 3 gives 103 for gType 3 and 102
            // for any other type.
            c.Param_MaxValue = Math.Round(invElev + (gType == 3 ? trunnionHeight : rectH), dDec);
            c.Param_GateHeight = Math.Round(rectH, dDec);

            // Slots 1 to 3 get 1.1, 1.4 and 1.0 times the trunnion height, for example 3.3, 4.2
            // and 3 when it is 3. Slot 0 keeps the structure's own value.
            c.radialGateParam[1] = Math.Round(trunnionHeight * 1.1, dDec);
            c.radialGateParam[2] = Math.Round(trunnionHeight * 1.4, dDec);
            c.radialGateParam[3] = Math.Round(trunnionHeight, dDec);

            c.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }
        
        public void CreateNode_Pump_data(string branchName, double chainage, string name, string topoId, 
            bool okQ0, float q0, float[] dH, float[] q, int nQ, float dHm, 
            float startLevel, float stopLevel, float startHours, float closeHours)
        {
            // Fills a pump and appends it under STRUCTURE_MODULE. q0 and the two hour values are
            // stored unrounded.
            MIKE11_Pump p = new MIKE11_Pump();
            p.branchName = branchName;
            p.chainage = Math.Round(chainage, dDec);
            p.label = name;
            p.topoId = topoId;

            
            p.PumpData_okDischarge = okQ0;
            p.PumpData_Discharge = q0;
            // Copies the head/discharge table, padding it to run from -dHm to dHm; the arrays
            // leave room for two extra rows. With nQ = 0 the pump keeps its own table.
            if (nQ > 0)
            {
                p.nQDH =0;
                p.dH = new double[nQ+2];
                p.q = new double[nQ + 2];
                // Example: dH = {-1, 0, 2}, q = {5, 4, 3}, dHm = 3. Row (-3, 5) is prepended, the
                // three rows are copied, and (3, 3) is appended because 2 < 3, so nQDH ends at 5.
                if (-dHm < dH[0])
                    {
                        p.dH[p.nQDH] = -dHm;
                        p.q[p.nQDH] = q[0];
                        p.nQDH++;
                    }
                    for (int n = 0; n < nQ; n++)
                    {
                        p.dH[p.nQDH] = dH[n];
                        p.q[p.nQDH] = q[n];
                        p.nQDH++;
                    }
                    if (dH[nQ - 1] < dHm)
                    {
                        p.dH[p.nQDH] = dHm;
                        p.q[p.nQDH] = q[nQ - 1];
                        p.nQDH++;
                    }
                
            }

            // Start and stop levels are rounded to dDec, while the start and close hours are
            // stored as given.
            p.controlParameters = new double[4] { Math.Round(startLevel, dDec), Math.Round(stopLevel, dDec), startHours, closeHours };
             
            p.AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }
        #endregion

        #region Arrays from Nodes

        public void Nodes2M11Branches()
        {
            // Both POINTS and BRANCHES must exist, since an index of -1 would throw here. Every
            // entry under POINTS is read as a point with at least five values.
            int iPoints = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "POINTS");
            int nP = NWK11[iPoints].ArrayLabels.Count;
            int[] pI = new int[nP];
            double[] pX = new double[nP];
            double[] pY = new double[nP];
            bool[] pUser = new bool[nP];
            double[] pChainage = new double[nP];
            for(int n=0; n<nP;n++)
            {
                pI[n] = (int)NWK11[iPoints].ArrayValuesD[n][0];
                pX[n] = NWK11[iPoints].ArrayValuesD[n][1];
                pY[n] = NWK11[iPoints].ArrayValuesD[n][2];
                // The user-defined flag is stored as 1 or 0 in a double, so it is tested against
                // 0.5.
                pUser[n] = NWK11[iPoints].ArrayValuesD[n][3] > 0.5;
                pChainage[n] = NWK11[iPoints].ArrayValuesD[n][4];
            }
            
            int  iBr = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "BRANCHES");
            // Each "branch" subnode under BRANCHES becomes one MIKE11_Branch, in the order the
            // subnodes are found.
            int[] brIx = NWK11[iBr].GetSubNodeIndexes(NWK11,"branch",false);
            int nB = brIx.Length;
            brA = new MIKE11_Branch[nB];
            for (int n = 0; n < nB; n++)
            {
                brA[n] = new MIKE11_Branch();
                int p1 = NWK11[brIx[n]].GetLabelFirstIndex("definitions");
                brA[n].Name = NWK11[brIx[n]].ArrayValuesS[p1][0];
                brA[n].TopoId = NWK11[brIx[n]].ArrayValuesS[p1][1];
                brA[n].ChainUp = NWK11[brIx[n]].ArrayValuesD[p1][2];
                brA[n].ChainDn = NWK11[brIx[n]].ArrayValuesD[p1][3];
                brA[n].FlowDir = (int)NWK11[brIx[n]].ArrayValuesD[p1][4];
                brA[n].MaxDx = NWK11[brIx[n]].ArrayValuesD[p1][5];
                brA[n].Type = (int)NWK11[brIx[n]].ArrayValuesD[p1][6];

                p1 = NWK11[brIx[n]].GetLabelFirstIndex("connections");
                brA[n].BranchNameConnUp = NWK11[brIx[n]].ArrayValuesS[p1][0];
                brA[n].BranchChainConnUp = NWK11[brIx[n]].ArrayValuesD[p1][1];
                brA[n].OkConnUp = brA[n].BranchNameConnUp.Length > 0;
                brA[n].BranchNameConnDn = NWK11[brIx[n]].ArrayValuesS[p1][2];
                brA[n].BranchChainConnDn = NWK11[brIx[n]].ArrayValuesD[p1][3];
                brA[n].OkConnDn = brA[n].BranchNameConnDn.Length > 0;

                p1 = NWK11[brIx[n]].GetLabelFirstIndex("points");
                brA[n].nP = NWK11[brIx[n]].ArrayValuesD[p1].Length;
                brA[n].PI = new int[brA[n].nP];
                brA[n].Px = new double[brA[n].nP];
                brA[n].Py = new double[brA[n].nP];
                brA[n].PokUserDefined = new bool[brA[n].nP];
                brA[n].PChainage = new double[brA[n].nP];
                
                // p0 stays 0, so each point number is searched for from the start of the POINTS
                // list.
                int p0 = 0;
                for (int j = 0; j < brA[n].nP; j++)
                {
                    brA[n].PI[j] = (int)NWK11[brIx[n]].ArrayValuesD[p1][j];
                    // Point numbers are matched against the POINTS entries. A number that is
                    // missing adds an error line and leaves that point's coordinates and chainage
                    // at 0.
                    int ix = Math1D.FindFirstIndex(pI, nP, brA[n].PI[j], p0);
                    if (ix > -1)
                    {
                        brA[n].Px[j] = pX[ix];
                        brA[n].Py[j] = pY[ix];
                        brA[n].PokUserDefined[j] = pUser[ix];
                        brA[n].PChainage[j] = pChainage[ix];
                        // The polyline is re-evaluated after each point that is found, so it
                        // reflects the points filled in so far.
                        brA[n].EvalPolyline();
                    }
                    else
                    {
                        if (sMessages.Length > 0) sMessages += Environment.NewLine;
                        sMessages += "Error: Point index " + brA[n].PI[j].ToString("0") + " at branch '" + brA[n].Name + "' not found in POINTS";
                    }
                }

                // Called once all of the branch's points have been filled in.
                brA[n].SortPChainages();
            }
        }


        /// <summary>
        /// Builds wA from every "weir_data" subnode under WEIR. Nodes2M11Branches must have run,
        /// because EvaluateXY uses brA.
        /// </summary>
        public void Nodes2M11Weirs()
        {
            int  iStr = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "WEIR");
            int[] sIx = NWK11[iStr].GetSubNodeIndexes(NWK11,"weir_data",false);
            int nS = sIx.Length;
            wA = new MIKE11_Weir[nS];
            for (int n = 0; n < nS; n++)
            {
                wA[n] = new MIKE11_Weir(NWK11, sIx[n]);

                wA[n].EvaluateXY(brA);
            }
        }


        /// <summary>
        /// Returns a new array ordered by SortStructures and leaves wA untouched; ToArrays assigns
        /// the result back. Labels are trimmed before they are ranked.
        /// </summary>
        public MIKE11_Weir[] SortM11Weirs()
        {
            int nW = wA.Length;
            string[] branch = new string[nW];
            double[] chain = new double[nW];
            string[] id = new string[nW];
            for (int n1 = 0; n1 < nW; n1++)
            {
                branch[n1] = wA[n1].branchName;
                chain[n1] = wA[n1].chainage;
                id[n1] = wA[n1].label.Trim();
            }

            int[] ix = SortStructures(branch, chain, id);

            MIKE11_Weir[] w2 = new MIKE11_Weir[nW];
            for (int n1 = 0; n1 < nW; n1++) w2[n1] = wA[ix[n1]];

            return w2;
        }

        /// <summary>
        /// Returns item indexes ordered by branch name, then chainage, then label rank. Array.Sort
        /// first groups indexes by branch name. Alternating forward and backward passes then swap
        /// adjacent items on the same branch until one full round makes no swap. Items on different
        /// branches are never swapped by those passes.
        /// </summary>
        public static int[] SortStructures(string[] branchNames, double[] chainages, string[] labels)
        {
            int nS = branchNames.Length;
            int[] iSS = Math1D.Index(nS);
            string[] sbN = Math1D.Copy(branchNames);
            Array.Sort(sbN, iSS);

            int[] iSS1 = Math1D.Index(nS);
            string[] sLa1 = Math1D.Copy(labels);
            Array.Sort(sLa1, iSS1);
            // iSS1inv is indexed by original item and compared as the rank of that item's label in
            // sorted label order. Equal chainages are ordered by this rank.
            int[] iSS1inv = Math1D.InvIndex(iSS1);

            //resort units with same chainage
            bool okFound = true;

            // Example: branches {"B", "A", "A"} with chainages {5, 20, 10}. The name sort gives
            // {1, 2, 0}, then the pair (1, 2) swaps because 20 > 10, which yields A@10, A@20, B@5.
            while (okFound)
            {
                okFound = false;
                int nSwap = 0;
                //forward
                for (int n1 = 0; n1 < nS - 1; n1++)
                {
                    int i1 = iSS[n1];
                    int i2 = iSS[n1 + 1];
                    // Units are swapped only on the same branch: by chainage, then by label rank
                    // for equal chainage.
                    if (branchNames[i1].Equals(branchNames[i2], StringComparison.OrdinalIgnoreCase) && (chainages[i1] > chainages[i2]
                        || (chainages[i1] == chainages[i2] && iSS1inv[i1] > iSS1inv[i2])))
                    {
                        iSS[n1] = i2;
                        iSS[n1 + 1] = i1;
                        okFound = true;
                        nSwap++;
                    }
                }
                //backward
                for (int n1 = nS - 1; n1 > 0; n1--)
                {
                    int i1 = iSS[n1 - 1];
                    int i2 = iSS[n1];
                    if (branchNames[i1].Equals(branchNames[i2], StringComparison.OrdinalIgnoreCase) && (chainages[i1] > chainages[i2]
                        || (chainages[i1] == chainages[i2] && iSS1inv[i1] > iSS1inv[i2])))
                    {
                        iSS[n1 - 1] = i2;
                        iSS[n1] = i1;
                        okFound = true;
                        nSwap++;
                    }
                }
            }

            return iSS;
        }


        /// <summary>
        /// Appends each weir under STRUCTURE_MODULE in array order, so a sorted array is written
        /// out in sorted order.
        /// </summary>
        public void M11Weirs2Nodes(MIKE11_Weir[] wA1)
        {
            for (int n = 0; n < wA1.Length; n++)
                wA1[n].AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Builds cA from the "culvert_data" subnodes under CULVERTS. It needs brA built first.
        /// </summary>
        public void Nodes2M11Culverts()
        {
            int iStr = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "CULVERTS");
            int[] sIx = NWK11[iStr].GetSubNodeIndexes(NWK11,"culvert_data",false);
            int nS = sIx.Length;
            cA = new MIKE11_Culvert[nS];
            for (int n = 0; n < nS; n++)
            {
                cA[n] = new MIKE11_Culvert(NWK11, sIx[n]);
                cA[n].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Same ordering as the weirs, through SortStructures; cA itself is not changed.
        /// </summary>
        public MIKE11_Culvert[] SortM11Culverts()
        {
            int nC = cA.Length;
            string[] branch = new string[nC];
            double[] chain = new double[nC];
            string[] id = new string[nC];
            for (int n1 = 0; n1 < nC; n1++)
            {
                branch[n1] = cA[n1].branchName;
                chain[n1] = cA[n1].chainage;
                id[n1] = cA[n1].label.Trim();
            }

            int[] ix = SortStructures(branch, chain, id);

            MIKE11_Culvert[] w2 = new MIKE11_Culvert[nC];
            for (int n1 = 0; n1 < nC; n1++) w2[n1] = cA[ix[n1]];

            return w2;
        }

        /// <summary>
        /// Appends in array order under STRUCTURE_MODULE of this tree.
        /// </summary>
        public void M11Culverts2Nodes(MIKE11_Culvert[] cA1)
        {
            for (int n = 0; n < cA1.Length; n++)
                cA1[n].AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }
        
        /// <summary>
        /// Builds bA from the "bridge_data" subnodes under BRIDGE. It needs brA built first.
        /// </summary>
        public void Nodes2M11Bridges()
        {
            int iStr = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "BRIDGE");
            int[] sIx = NWK11[iStr].GetSubNodeIndexes(NWK11, "bridge_data", false);
            int nS = sIx.Length;
            bA = new MIKE11_Bridge[nS];
            for (int n = 0; n < nS; n++)
            {
                bA[n] = new MIKE11_Bridge(NWK11, sIx[n]);
                bA[n].EvaluateXY(brA);
            }
        }
        /// <summary>
        /// Same ordering as the weirs; returns a new array.
        /// </summary>
        public MIKE11_Bridge[] SortM11Bridges()
        {
            int nC = bA.Length;
            string[] branch = new string[nC];
            double[] chain = new double[nC];
            string[] id = new string[nC];
            for (int n1 = 0; n1 < nC; n1++)
            {
                branch[n1] = bA[n1].branchName;
                chain[n1] = bA[n1].chainage;
                id[n1] = bA[n1].label.Trim();
            }

            int[] ix = SortStructures(branch, chain, id);

            MIKE11_Bridge[] w2 = new MIKE11_Bridge[nC];
            for (int n1 = 0; n1 < nC; n1++) w2[n1] = bA[ix[n1]];

            return w2;
        }
        /// <summary>
        /// Appends in array order under STRUCTURE_MODULE of this tree.
        /// </summary>
        public void M11Bridges2Nodes(MIKE11_Bridge[] bA1)
        {
            for (int n = 0; n < bA1.Length; n++)
                bA1[n].AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Builds csA from the "control_str_data" subnodes under CONTROL_STR. It needs brA built
        /// first.
        /// </summary>
        public void Nodes2M11ControlStructures()
        {
            int iStr = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "CONTROL_STR");
            int[] sIx = NWK11[iStr].GetSubNodeIndexes(NWK11, "control_str_data", false);
            int nS = sIx.Length;
            csA = new MIKE11_ControlStructure[nS];
            for (int n = 0; n < nS; n++)
            {
                csA[n] = new MIKE11_ControlStructure(NWK11, sIx[n]);
                csA[n].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Same ordering as the weirs; returns a new array.
        /// </summary>
        public MIKE11_ControlStructure[] SortM11ControlStructures()
        {
            int nC = csA.Length;
            string[] branch = new string[nC];
            double[] chain = new double[nC];
            string[] id = new string[nC];
            for (int n1 = 0; n1 < nC; n1++)
            {
                branch[n1] = csA[n1].branchName;
                chain[n1] = csA[n1].chainage;
                id[n1] = csA[n1].label.Trim();
            }

            int[] ix = SortStructures(branch, chain, id);

            MIKE11_ControlStructure[] w2 = new MIKE11_ControlStructure[nC];
            for (int n1 = 0; n1 < nC; n1++) w2[n1] = csA[ix[n1]];

            return w2;
        }
        /// <summary>
        /// Appends in array order under STRUCTURE_MODULE of this tree.
        /// </summary>
        public void M11ControlStructures2Nodes(MIKE11_ControlStructure[] csA1)
        {
            for (int n = 0; n < csA1.Length; n++)
                csA1[n].AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }

        /// <summary>
        /// Builds pA from the "Pump_data" subnodes under PUMPS. It needs brA built first.
        /// </summary>
        public void Nodes2M11Pumps()
        {
            int iStr = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "PUMPS");
            int[] sIx = NWK11[iStr].GetSubNodeIndexes(NWK11, "Pump_data", false);
            int nS = sIx.Length;
            pA = new MIKE11_Pump[nS];
            for (int n = 0; n < nS; n++)
            {
                pA[n] = new MIKE11_Pump(NWK11, sIx[n]);
                pA[n].EvaluateXY(brA);
            }
        }

        /// <summary>
        /// Same ordering as the weirs; returns a new array.
        /// </summary>
        public MIKE11_Pump[] SortM11Pumps()
        {
            int nC = pA.Length;
            string[] branch = new string[nC];
            double[] chain = new double[nC];
            string[] id = new string[nC];
            for (int n1 = 0; n1 < nC; n1++)
            {
                branch[n1] = pA[n1].branchName;
                chain[n1] = pA[n1].chainage;
                id[n1] = pA[n1].label.Trim();
            }

            int[] ix = SortStructures(branch, chain, id);

            MIKE11_Pump[] w2 = new MIKE11_Pump[nC];
            for (int n1 = 0; n1 < nC; n1++) w2[n1] = pA[ix[n1]];

            return w2;
        }
        /// <summary>
        /// Appends in array order under STRUCTURE_MODULE of this tree.
        /// </summary>
        public void M11Pumps2Nodes(MIKE11_Pump[] pA1)
        {
            for (int n = 0; n < pA1.Length; n++)
                pA1[n].AppendNWK11(ref NWK11, GetNodeIndex("STRUCTURE_MODULE"));
        }
        
        /// <summary>
        /// Each keyword entry under MIKESHECOUPLING becomes one link, built from that entry's
        /// double and string values. The array length equals the number of entries.
        /// </summary>
        public void Nodes2M11MikeSheLinks()
        {
            int iStr = GetNodeIndex("MIKESHECOUPLING");
            double[][] dd = NWK11[iStr].ArrayValuesD.ToArray();
            string[][] ss = NWK11[iStr].ArrayValuesS.ToArray();
            mslA = new MIKE11_MIKESHELinks[NWK11[iStr].ArrayValuesD.Count];
            for (int n = 0; n < dd.Length; n++)
            {
                mslA[n] = new MIKE11_MIKESHELinks(dd[n], ss[n]);
            }
        }

        /// <summary>
        /// Skips the first entry of COMPUTATIONAL_SETUP's child list. Each later index is paired
        /// with the node directly after it in NWK11. Example: children {a, 40, 42} give one
        /// grid-point set from nodes 40 and 41 and another from 42 and 43. With at most one entry,
        /// gpA is empty.
        /// </summary>
        public void Nodes2M11GridPoints()
        {
            int iCom = GetNodeIndex("COMPUTATIONAL_SETUP");
            int[] subIx = NWK11[iCom].SubNodeIndexes.ToArray();
            if (subIx.Length > 1)
            {
                gpA = new MIKE11_GridPoints[subIx.Length - 1];
                for (int n = 1; n < subIx.Length; n++)
                {
                    gpA[n - 1] = new MIKE11_GridPoints(NWK11[subIx[n]], NWK11[subIx[n] + 1]);
                }
            }
            else
                gpA = new MIKE11_GridPoints[0];
         
        }

        #endregion



        #region Helper Functions

        /// <summary>
        /// Branches are converted first because every structure reader uses brA. With okSort, the
        /// five structure arrays are replaced by their sorted copies.
        /// </summary>
        public void ToArrays(bool okSort, bool okDebug)
        {
            Nodes2M11Branches();
            Nodes2M11Weirs();
            Nodes2M11Culverts();
            Nodes2M11Bridges();
            Nodes2M11ControlStructures();
            Nodes2M11Pumps();
            Nodes2M11MikeSheLinks();
            Nodes2M11GridPoints();

            if (okSort)
            {
                wA = SortM11Weirs();
                cA = SortM11Culverts();
                bA = SortM11Bridges();
                csA = SortM11ControlStructures();
                pA = SortM11Pumps();
            }

            // With okDebug, a fresh instance gets a version, a fixed 0 to 10000 "NON-UTM" area and
            // the five structure arrays, and is written beside the source. String.Replace is
            // case-sensitive, so a name without ".nwk11" is kept as is. That name then points at
            // the source file, and Write(false) asks before overwriting it.
            if (okDebug)
            {
                MIKE11_NWK_file nwk11W = new MIKE11_NWK_file();
                nwk11W.FilePath = FilePath;
                nwk11W.FileName = FileName.Replace(".nwk11", (okSort ? "_with_Structures_Sorted" : "_Debugging") +  ".nwk11");
                nwk11W.CreateNodeFORMAT_VERSION();
                nwk11W.CreateNodeDATA_AREA(0, 0, 10000, 10000, "NON-UTM");
                nwk11W.M11Weirs2Nodes(wA);
                nwk11W.M11Culverts2Nodes(cA);
                nwk11W.M11Bridges2Nodes(bA);
                nwk11W.M11ControlStructures2Nodes(csA);
                nwk11W.M11Pumps2Nodes(pA);
                nwk11W.Write(false);
            }
            
        }

        /// <summary>
        /// Returns false when the bare file names differ (case-sensitive). Otherwise the files are
        /// compared line by line, and a pair of lines that both start with "//" is skipped whatever
        /// follows.
        /// </summary>
        public bool PlainTextCompare(MIKE11_NWK_file comp)
        {
            string sFile1 = System.IO.Path.GetFileName(FileName);
            string sFile2 = System.IO.Path.GetFileName(comp.FileName);
            if (!sFile1.Equals(sFile2)) return false;

            //text compare, not comparing comments, but the rest; should be sufficient for debugging
            using (StreamReader sr1 = new StreamReader(System.IO.Path.Combine(FilePath, FileName)))
            using (StreamReader sr2 = new StreamReader(System.IO.Path.Combine(comp.FilePath, comp.FileName)))
            {
            string s1;
            // Only the end of this instance's file stops the loop. Extra lines at the end of
            // comp's file are never read and do not affect the result.
            while ((s1 = sr1.ReadLine()) != null)
            {
                string s2 = sr2.ReadLine();
                if (s2 == null) return false;
                if (s1.StartsWith("//") && s2.StartsWith("//")) { }
                else
                    if (!s1.Equals(s2)) return false;
            }
            return true;
            }

        }
        
        /// <summary>
        /// Compares the same file name in two folders through two throwaway instances. Only
        /// FileName and FilePath of those instances are used.
        /// </summary>
        public static bool PlainTextCompare(string fn, string path1, string path2)
        {
            MIKE11_NWK_file nwk11_1 = new MIKE11_NWK_file();
            nwk11_1.FileName = fn;
            nwk11_1.FilePath = path1;
            MIKE11_NWK_file nwk11_2 = new MIKE11_NWK_file();
            nwk11_2.FileName = fn;
            nwk11_2.FilePath = path2;
            return nwk11_1.PlainTextCompare(nwk11_2);
        }

        #endregion
    }


    
}
