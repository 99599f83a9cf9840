/*
 * Holds one weir structure and converts it to and from an array of MIKE_PFS_node entries. In that
 * array, nodes refer to sub-nodes by index, and each node keeps parallel lists of labels, value
 * counts, value types, string values, numeric values and sub-node indexes. The reading constructor
 * first takes the defaults of the parameterless one, then overwrites them from the node at kw and
 * its Geometry, Level_Width, ReservoirData, Elevation and QH_Relations sub-nodes. AppendNWK11
 * writes the same labels and column orders back, so an appended weir_data node can be read again
 * by the constructor. Neither constructor sets x and y; only EvaluateXY fills them, from branch
 * geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvnoMex
{
    public class MIKE11_Weir
    {
        public string branchName;
        /// <summary>
        /// Together with branchName, gives the position along a branch that EvaluateXY turns into x
        /// and y.
        /// </summary>
        public double chainage;
        public string label;
        public string topoId;
        public double horizOffset;
        /// <summary>
        /// Used by GetTypeS as an index into sType, so it must stay within 0 to 4.
        /// </summary>
        public int type;
        public int valve;
        /// <summary>
        /// AppendNWK11 declares six values for this row whatever the array's actual length.
        /// </summary>
        public double[] headLossFactors;
        public double[] weirFormulaParam;
        public double[] weirFormula2Param;
        public double[] weirFormula3Param;
        public int geometryType;
        public double geometryDatum;
        /// <summary>
        /// Counts only the kept Level_Width rows; AppendNWK11 loops this many times over
        /// geometryLevels and geometryWidths, so all three must agree.
        /// </summary>
        public int nGeometryLevelWidth;
        public double[] geometryLevels;
        public double[] geometryWidths;
        /// <summary>
        /// Both bytes are read through Convert.ToByte, which rounds the stored double and throws
        /// OverflowException outside 0 to 255.
        /// </summary>
        public byte structureType;
        public byte storageType;
        public double applyXY;
        /// <summary>
        /// The reading constructor replaces this with the node's own array rather than a copy, so
        /// later edits reach that node too.
        /// </summary>
        public double[] coordXY;
        public double initArea;
        /// <summary>
        /// Stays null unless an Elevation sub-node with at least one row is read; each row is the
        /// node's own array.
        /// </summary>
        public double[][] elevationData;
        /// <summary>
        /// Parallel arrays of equal length; index i holds the columns of the i-th QH_Relations Data
        /// row.
        /// </summary>
        public double[] Qs;
        public double[] H_Pos, H_Neg, H_Weir, Width, Area;
        /// <summary>
        /// Only EvaluateXY sets x and y; both stay 0 until it is called.
        /// </summary>
        public double x;
        public double y;
        /// <summary>
        /// Display names indexed by type: 0 is the first entry, 4 the last.
        /// </summary>
        private readonly string[] sType = { "broad crested weir", "special", "Formula 1", "Formula 2", "Formula 3" };

        public MIKE11_Weir()
        {
            branchName = "";
            chainage = 0;
            label = "";
            topoId = "";
            horizOffset = 0;
            type = 0;
            valve = 0;
            // These defaults match the fallbacks in the reading constructor, and each instance
            // gets its own arrays.
            headLossFactors = new double[] { 0.5, 1, 1, 0.5, 1, 1 };
            weirFormulaParam = new double[] { 1, 1, 1.838, 1.5, 1 };
            weirFormula2Param = new double[3];
            weirFormula3Param = new double[] { 0, 0, 0, 0.6, 1.02, 1.37, 1, 0.03, 1.018, 1, 0, 2.6, 1, 0.7 };
            geometryType = 0;
            geometryDatum = 0;
            nGeometryLevelWidth = 0;
            geometryLevels = new double[0];
            geometryWidths = new double[0];
            structureType = 0;
            storageType = 0;
            applyXY = 0;
            coordXY = new double[2];
            initArea = 0;
            Qs = new double[0];
            H_Pos = new double[0];
            H_Neg = new double[0];
            H_Weir = new double[0];
            Width = new double[0];
            Area = new double[0];
            x = 0;
            y = 0;
        }

        // set default values
        public MIKE11_Weir(MIKE_PFS_node[] NWK11, int kw) : this()
        {
            // ii is reused for every label lookup and later as the loop counter for Elevation and
            // QH rows.
            int ii;

            // basic node information Location
            ii = NWK11[kw].GetLabelFirstIndex("Location");
            // When Location is absent, the four location fields keep the empty or zero defaults
            // set by this().
            if (ii != -1)
            {
                // Slots 0, 2 and 3 are taken as strings and slot 1 as a number, matching the type
                // codes AppendNWK11 writes for Location.
                branchName = NWK11[kw].ArrayValuesS[ii][0];
                chainage = NWK11[kw].ArrayValuesD[ii][1];
                label = NWK11[kw].ArrayValuesS[ii][2];
                topoId = NWK11[kw].ArrayValuesS[ii][3];
            }

            ii = NWK11[kw].GetLabelFirstIndex("HorizOffset");
            horizOffset = (ii != -1) ? NWK11[kw].ArrayValuesD[ii][0] : 0;

            ii = NWK11[kw].GetLabelFirstIndex("Attributes");

            if (ii != -1)
            {
                // The cast truncates toward zero, so a stored 2.9 becomes type 2.
                type = (int)NWK11[kw].ArrayValuesD[ii][0];
                valve = (int)NWK11[kw].ArrayValuesD[ii][1];
            }

            ii = NWK11[kw].GetLabelFirstIndex("HeadLossFactors");
            // ToArray copies the row, so later changes to headLossFactors do not touch the source
            // node.
            headLossFactors = (ii != -1) ? NWK11[kw].ArrayValuesD[ii].ToArray() : new double[] { 0.5, 1, 1, 0.5, 1, 1 };

            ii = NWK11[kw].GetLabelFirstIndex("WeirFormulaParam");
            weirFormulaParam = (ii != -1) ? NWK11[kw].ArrayValuesD[ii].ToArray() : new double[] { 1, 1, 1.838, 1.5, 1 };

            ii = NWK11[kw].GetLabelFirstIndex("WeirFormula2Param");
            // With no WeirFormula2Param label, three zeros are used.
            weirFormula2Param = (ii != -1) ? NWK11[kw].ArrayValuesD[ii].ToArray() : new double[3];

            ii = NWK11[kw].GetLabelFirstIndex("WeirFormula3Param");
            weirFormula3Param = (ii != -1) ? NWK11[kw].ArrayValuesD[ii].ToArray() : new double[] { 0, 0, 0, 0.6, 1.02, 1.37, 1, 0.03, 1.018, 1, 0, 2.6, 1, 0.7 };

            int kg = NWK11[kw].GetSubNodeFirstIndex(NWK11, "Geometry");
            int ka = NWK11[kg].GetLabelFirstIndex("Attributes");
            // Geometry Attributes hold the geometry type first and the datum second.
            geometryType = (int)NWK11[kg].ArrayValuesD[ka][0];
            geometryDatum = NWK11[kg].ArrayValuesD[ka][1];

            int klw = NWK11[kg].GetSubNodeFirstIndex(NWK11, "Level_Width");
            // Reading starts at the first Data label and stops at the end or at the first label
            // that is not Data.
            int kdata = NWK11[klw].GetLabelFirstIndex("Data");
            if (kdata != -1)
            {
                var lvl = new List<double>();
                var wth = new List<double>();
                // keep going until reach the end, or a point where the label is no longer Data
                while (kdata < NWK11[klw].ArrayLabels.Count && NWK11[klw].ArrayLabels[kdata].Equals("Data", StringComparison.OrdinalIgnoreCase))
                {

                    double clvl = NWK11[klw].ArrayValuesD[kdata][0];
                    double cwth = NWK11[klw].ArrayValuesD[kdata][1];
                    // Rows where either value equals -1E-155 are dropped, so three rows with that
                    // value in the middle one give nGeometryLevelWidth 2.
                    if ((clvl != -1E-155) && (cwth != -1E-155))
                    {
                        lvl.Add(clvl); wth.Add(cwth);
                    }
                    kdata++;
                }
                nGeometryLevelWidth = lvl.Count;
                geometryLevels = lvl.ToArray();
                geometryWidths = wth.ToArray();
            }

            // When ReservoirData is absent, the reservoir fields keep their defaults and
            // elevationData stays null.
            int krd = NWK11[kw].GetSubNodeFirstIndex(NWK11, "ReservoirData");
                        if (krd != -1)
            {
                int istr = NWK11[krd].GetLabelFirstIndex("StructureType");
                structureType = Convert.ToByte(NWK11[krd].ArrayValuesD[istr][0]);

                int istors = NWK11[krd].GetLabelFirstIndex("StorageType");
                storageType = Convert.ToByte(NWK11[krd].ArrayValuesD[istors][0]);

                int iapply = NWK11[krd].GetLabelFirstIndex("ApplyXY");
                applyXY = NWK11[krd].ArrayValuesD[iapply][0];

                int icoord = NWK11[krd].GetLabelFirstIndex("CoordXY");
                // The node's row is assigned directly, not copied.
                coordXY = NWK11[krd].ArrayValuesD[icoord];

                int iarea = NWK11[krd].GetLabelFirstIndex("InitialArea");
                initArea = NWK11[krd].ArrayValuesD[iarea][0];

                int ii_env = NWK11[krd].GetSubNodeFirstIndex(NWK11, "Elevation");
                if (ii_env != -1)
                {
                    // An Elevation node with no rows leaves elevationData null; AppendNWK11 writes
                    // such an empty node when elevationData is null.
                    if (NWK11[ii_env].ArrayValuesD.Count > 0)
                    {
                        elevationData = new double[NWK11[ii_env].ArrayValuesD.Count][];
                        for (ii = 0; ii < NWK11[ii_env].ArrayValuesD.Count; ii++)
                        {
                            // Row references are stored, so elevationData and the node share the
                            // same arrays.
                            elevationData[ii] = NWK11[ii_env].ArrayValuesD[ii];
                        }
                    }
                }
            }

            // Each QH_Relations row must hold at least six values, ordered Q, H_Pos, H_Neg,
            // H_Weir, Width, Area.
            int kr = NWK11[kw].GetSubNodeFirstIndex(NWK11, "QH_Relations");
            if (kr != -1)
            {
                // Array length comes from SubNodeIndexes.Count; AppendNWK11 adds one -1 there per
                // Data row, so the two counts match for nodes it wrote.
                Qs = new double[NWK11[kr].SubNodeIndexes.Count];
                H_Neg = new double[NWK11[kr].SubNodeIndexes.Count];
                H_Pos = new double[NWK11[kr].SubNodeIndexes.Count];
                H_Weir = new double[NWK11[kr].SubNodeIndexes.Count];
                Width = new double[NWK11[kr].SubNodeIndexes.Count];
                Area = new double[NWK11[kr].SubNodeIndexes.Count];
                for (ii = 0; ii < NWK11[kr].SubNodeIndexes.Count; ii++)
                {
                    double[] curr = NWK11[kr].ArrayValuesD[ii];
                    Qs[ii] = curr[0];
                    H_Pos[ii] = curr[1];
                    H_Neg[ii] = curr[2];
                    H_Weir[ii] = curr[3];
                    Width[ii] = curr[4];
                    Area[ii] = curr[5];
                }
            }
        }

        /// <summary>
        /// Adds this weir as a new weir_data node under the first WEIR node found in the array. The
        /// array is passed by ref because AppendSubNode takes it by ref, so nodes are always
        /// reached again through NWK11.
        /// </summary>
        public void AppendNWK11(ref MIKE_PFS_node[] NWK11, int subOf)
        {
            int iwf = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "WEIR");
            if (iwf == -1)
            {
                // With no WEIR node, one is created under subOf, or under node 0 when subOf is -1.
                iwf = NWK11[subOf != -1 ? subOf : 0].AppendSubNode(ref NWK11);
                NWK11[iwf].Label = "WEIR";
            }

            // Every call appends another weir_data node, so calling twice for one weir writes it
            // twice.
            int iwd = NWK11[iwf].AppendSubNode(ref NWK11);
            NWK11[iwd].Label = "weir_data";

            // Location
            NWK11[iwd].SubNodeIndexes.Add(-1);
            // Every label row pushes one entry onto each parallel list, with -1 in SubNodeIndexes,
            // keeping the lists aligned by position.
            NWK11[iwd].ArrayLabels.Add("Location");
            NWK11[iwd].ArrayValuesCount.Add(4);
            // Type code 1 marks string slots 0, 2 and 3 and code 0 the numeric slot 1. The unused
            // slots hold "" in the string row and 0 in the numeric row.
            NWK11[iwd].ArrayValuesType.Add(new byte[] { 1, 0, 1, 1 });
            NWK11[iwd].ArrayValuesS.Add(new string[4] { branchName, "", label, topoId });
            NWK11[iwd].ArrayValuesD.Add(new double[4] { 0, chainage, 0, 0 });

            // ReservoirData
            int itank = NWK11[iwd].AppendSubNode(ref NWK11);
            // ReservoirData is always written, with default values when none was read.
            NWK11[itank].Label = "ReservoirData";

            NWK11[itank].ArrayLabels.Add("StructureType");
            NWK11[itank].ArrayValuesCount.Add(1);
            // The byte is widened back to double, the form the reading constructor converts from.
            NWK11[itank].ArrayValuesD.Add(new double[1] { Convert.ToDouble(structureType) });
            NWK11[itank].ArrayValuesS.Add(new string[1]);
            NWK11[itank].ArrayValuesType.Add(new byte[1]);
            NWK11[itank].SubNodeIndexes.Add(-1);

            NWK11[itank].ArrayLabels.Add("StorageType");
            NWK11[itank].ArrayValuesCount.Add(1);
            NWK11[itank].ArrayValuesD.Add(new double[1] { Convert.ToDouble(storageType) });
            NWK11[itank].ArrayValuesS.Add(new string[1]);
            NWK11[itank].ArrayValuesType.Add(new byte[1]);
            NWK11[itank].SubNodeIndexes.Add(-1);

            NWK11[itank].ArrayLabels.Add("ApplyXY");
            NWK11[itank].ArrayValuesCount.Add(1);
            NWK11[itank].ArrayValuesD.Add(new double[1] { applyXY });
            NWK11[itank].ArrayValuesS.Add(new string[1]);
            NWK11[itank].ArrayValuesType.Add(new byte[1]);
            NWK11[itank].SubNodeIndexes.Add(-1);

            NWK11[itank].ArrayLabels.Add("CoordXY");
            NWK11[itank].ArrayValuesCount.Add(2);
            // coordXY is added by reference, so the node and this object share the array.
            NWK11[itank].ArrayValuesD.Add(coordXY);
            NWK11[itank].ArrayValuesS.Add(new string[2]);
            NWK11[itank].ArrayValuesType.Add(new byte[2]);
            NWK11[itank].SubNodeIndexes.Add(-1);

            NWK11[itank].ArrayLabels.Add("InitialArea");
            NWK11[itank].ArrayValuesCount.Add(1);
            NWK11[itank].ArrayValuesD.Add(new double[1] { initArea });
            NWK11[itank].ArrayValuesS.Add(new string[1]);
            NWK11[itank].ArrayValuesType.Add(new byte[1]);
            NWK11[itank].SubNodeIndexes.Add(-1);

            // The Elevation sub-node is always created but gets Data rows only when elevationData
            // is set.
            int ienv = NWK11[itank].AppendSubNode(ref NWK11);
            NWK11[ienv].Label = "Elevation";
            if (elevationData != null)
            {
                foreach (double[] row in elevationData)
                {
                    NWK11[ienv].ArrayLabels.Add("Data");
                    NWK11[ienv].ArrayValuesCount.Add(2);
                    // Each row array is shared with elevationData rather than copied.
                    NWK11[ienv].ArrayValuesD.Add(row);
                    NWK11[ienv].ArrayValuesS.Add(new string[2]);
                    NWK11[ienv].ArrayValuesType.Add(new byte[2]);
                    NWK11[ienv].SubNodeIndexes.Add(-1);
                }
            }

            // HorizOffset
            NWK11[iwd].SubNodeIndexes.Add(-1);
            NWK11[iwd].ArrayLabels.Add("HorizOffset");
            NWK11[iwd].ArrayValuesCount.Add(1);
            NWK11[iwd].ArrayValuesType.Add(new byte[1]);
            NWK11[iwd].ArrayValuesS.Add(new string[1]);
            NWK11[iwd].ArrayValuesD.Add(new double[1] { horizOffset });

            // Attributes
            NWK11[iwd].SubNodeIndexes.Add(-1);
            NWK11[iwd].ArrayLabels.Add("Attributes");
            NWK11[iwd].ArrayValuesCount.Add(2);
            NWK11[iwd].ArrayValuesType.Add(new byte[2]);
            NWK11[iwd].ArrayValuesS.Add(new string[2]);
            // type and valve are widened to double, and the reading constructor casts them back to
            // int.
            NWK11[iwd].ArrayValuesD.Add(new double[2] { type, valve});

            // HeadLossFactors
            NWK11[iwd].SubNodeIndexes.Add(-1);
            NWK11[iwd].ArrayLabels.Add("HeadLossFactors");
            // The count is fixed at 6, while the value row is headLossFactors itself, of whatever
            // length.
            NWK11[iwd].ArrayValuesCount.Add(6);
            NWK11[iwd].ArrayValuesType.Add(new byte[6]);
            NWK11[iwd].ArrayValuesS.Add(new string[6]);
            NWK11[iwd].ArrayValuesD.Add(headLossFactors);

            // WeirFormulaParam
            NWK11[iwd].SubNodeIndexes.Add(-1);
            NWK11[iwd].ArrayLabels.Add("WeirFormulaParam");
            // The count follows the actual array length, so parameter rows of any length read from
            // input are written back unchanged.
            NWK11[iwd].ArrayValuesCount.Add(weirFormulaParam.Length);
            NWK11[iwd].ArrayValuesType.Add(new byte[weirFormulaParam.Length]);
            NWK11[iwd].ArrayValuesS.Add(new string[weirFormulaParam.Length]);
            NWK11[iwd].ArrayValuesD.Add(weirFormulaParam);

            // WeirFormula2Param
            NWK11[iwd].SubNodeIndexes.Add(-1);
            NWK11[iwd].ArrayLabels.Add("WeirFormula2Param");
            NWK11[iwd].ArrayValuesCount.Add(weirFormula2Param.Length);
            NWK11[iwd].ArrayValuesType.Add(new byte[weirFormula2Param.Length]);
            NWK11[iwd].ArrayValuesS.Add(new string[weirFormula2Param.Length]);
            NWK11[iwd].ArrayValuesD.Add(weirFormula2Param);

            // WeirFormula3Param
            NWK11[iwd].SubNodeIndexes.Add(-1);
            NWK11[iwd].ArrayLabels.Add("WeirFormula3Param");
            NWK11[iwd].ArrayValuesCount.Add(weirFormula3Param.Length);
            NWK11[iwd].ArrayValuesType.Add(new byte[weirFormula3Param.Length]);
            NWK11[iwd].ArrayValuesS.Add(new string[weirFormula3Param.Length]);
            NWK11[iwd].ArrayValuesD.Add(weirFormula3Param);

            // Geometry
            int igeo = NWK11[iwd].AppendSubNode(ref NWK11);
            NWK11[igeo].Label = "Geometry";

            NWK11[igeo].SubNodeIndexes.Add(-1);
            NWK11[igeo].ArrayLabels.Add("Attributes");
            NWK11[igeo].ArrayValuesCount.Add(2);
            NWK11[igeo].ArrayValuesType.Add(new byte[2]);
            NWK11[igeo].ArrayValuesS.Add(new string[2]);
            // Same order the reading constructor expects: geometry type, then datum.
            NWK11[igeo].ArrayValuesD.Add(new double[2] { geometryType, geometryDatum });

            int ighw = NWK11[igeo].AppendSubNode(ref NWK11);
            NWK11[ighw].Label = "Level_Width";
            // geometryLevels and geometryWidths must each hold at least nGeometryLevelWidth
            // values, or indexing throws IndexOutOfRangeException.
            for (int i = 0; i < nGeometryLevelWidth; i++)
            {
                NWK11[ighw].SubNodeIndexes.Add(-1);
                NWK11[ighw].ArrayLabels.Add("Data");
                NWK11[ighw].ArrayValuesCount.Add(2);
                NWK11[ighw].ArrayValuesType.Add(new byte[2]);
                NWK11[ighw].ArrayValuesS.Add(new string[2]);
                NWK11[ighw].ArrayValuesD.Add(new double[2] { geometryLevels[i], geometryWidths[i] });
            }

            // QH Relations
            int iqh = NWK11[iwd].AppendSubNode(ref NWK11);
            NWK11[iqh].Label = "QH_Relations";
            // The node's label, count, value and type lists start empty before the QH rows are
            // added.
            NWK11[iqh].ArrayLabels = new List<string>();
            NWK11[iqh].ArrayValuesCount = new List<int>();
            NWK11[iqh].ArrayValuesD = new List<double[]>();
            NWK11[iqh].ArrayValuesS = new List<string[]>();
            NWK11[iqh].ArrayValuesType = new List<byte[]>();
            // Qs.Length sets the row count; the other five arrays must be at least as long.
            for (int i = 0; i < Qs.Length; i++)
            {
                NWK11[iqh].SubNodeIndexes.Add(-1);
                NWK11[iqh].ArrayLabels.Add("Data");
                NWK11[iqh].ArrayValuesCount.Add(6);
                // Column order matches the reading constructor, so row i reads back into index i
                // of each array.
                NWK11[iqh].ArrayValuesD.Add(new double[6] { Qs[i], H_Pos[i], H_Neg[i], H_Weir[i], Width[i], Area[i] });
                NWK11[iqh].ArrayValuesS.Add(new string[6]);
                NWK11[iqh].ArrayValuesType.Add(new byte[6]);
            }
        }

        /// <summary>
        /// Asks MIKE11_Branch for the point at chainage along the branch named branchName in br,
        /// and copies its X and Y into x and y.
        /// </summary>
        public void EvaluateXY(MIKE11_Branch[] br)
        {
            PointL cp = MIKE11_Branch.GetPointFromChainage(br, branchName, chainage);
            x = cp.X; y = cp.Y;
        }

        public String GetTypeS()
        {
            // For example, type 2 gives "Formula 2"; any type outside 0 to 4 throws
            // IndexOutOfRangeException.
            return sType[type];
        }
    }
}
