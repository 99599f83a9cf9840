/*
 * Holds one weir taken from a flat array of parsed network nodes and can write it back into such
 * an array. The second constructor reads the node at index kw. It copies its Location,
 * HorizOffset, Attributes and formula parameter labels, then its Geometry, ReservoirData and
 * QH_Relations sub-nodes, into public fields, and falls back to the same defaults the
 * parameterless constructor sets when a label is absent. AppendNWK11 reverses that path by growing
 * the node array and laying out one weir_data node with the same labels and sub-nodes. EvaluateXY
 * turns branch name and chainage into map coordinates, and GetTypeS names the type code.
 */
using DHI.Mike1D.ResultDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvnoMex
{
    public class MIKE11_Weir
    {
        /// <summary>
        /// The reader takes the Location fields from value slots 0 to 3, with the three strings
        /// from the string slots and chainage from numeric slot 1.
        /// </summary>
        public string branchName;
        public double chainage;
        public string label;
        public string topoId;
        public double horizOffset;
        /// <summary>
        /// type is an index into sType for GetTypeS. Both codes are kept as doubles in the node
        /// tree and truncated to int on read.
        /// </summary>
        public int type;
        public int valve;
        public double[] headLossFactors;
        public double[] weirFormulaParam;
        public double[] weirFormula2Param;
        public double[] weirFormula3Param;
        public int geometryType;
        public double geometryDatum;
        /// <summary>
        /// This is the count of level/width pairs. AppendNWK11 loops this many times over
        /// geometryLevels and geometryWidths, so all three must agree when they are set by hand.
        /// </summary>
        public int nGeometryLevelWidth;
        public double[] geometryLevels;
        public double[] geometryWidths;
        /// <summary>
        /// Convert.ToByte rounds the stored double and throws for values outside 0 to 255.
        /// </summary>
        public byte structureType;
        public byte storageType;
        public double applyXY;
        public double[] coordXY;
        public double initArea; //initial area
        /// <summary>
        /// Holds one row per value entry of the Elevation sub-node. It stays null when
        /// ReservoirData or Elevation is missing or empty, and the writer then emits an empty
        /// Elevation node.
        /// </summary>
        public double[][] elevationData;
        /// <summary>
        /// These are parallel arrays with one slot per QH relation row, filled from value slots 0
        /// to 5 in the order Qs, H_Pos, H_Neg, H_Weir, Width, Area.
        /// </summary>
        public double[] Qs;
        public double[] H_Pos;
        public double[] H_Neg;
        public double[] H_Weir;
        public double[] Width;
        public double[] Area;
        /// <summary>
        /// Names for type codes 0 to 4, looked up by GetTypeS.
        /// </summary>
        readonly string[] sType = new string[] { "broad crested weir", "special", "Formula 1", "Formula 2", "Formula 3" };
        /// <summary>
        /// Map coordinates, set by EvaluateXY and zero until it runs.
        /// </summary>
        public double x, y;

        /// <summary>
        /// Sets defaults for a weir that has not been read: empty strings and arrays, and fixed
        /// parameter sets that the reading constructor also uses when a label is absent.
        /// </summary>
        public MIKE11_Weir()
        {
            branchName = "";
            chainage = 0d;
            label = "";
            topoId = "";
            horizOffset = 0d;
            type = 0;
            valve = 0;
            headLossFactors = new double[6] { 0.5, 1d, 1d, 0.5, 1d, 1d };
            weirFormulaParam = new double[5] { 1d, 1d, 1.838, 1.5, 1d };
            weirFormula2Param = new double[3] { 0d, 0d, 0d };
            weirFormula3Param = new double[14] { 0d, 0d, 0d, 0.6, 1.02, 1.37, 1d, 0.03, 1.018, 1d, 0d, 2.6, 1d, 0.7 };
            geometryType = 0;
            geometryDatum = 0d;
            nGeometryLevelWidth = 0;
            geometryLevels = new double[0] { };
            geometryWidths = new double[0] { };
            structureType = 0;
            storageType = 0;
            applyXY = 0d;
            coordXY = new double[2];
            initArea = 0d;
            Qs = new double[0] { };
            H_Pos = new double[0] { };
            H_Neg = new double[0] { };
            H_Weir = new double[0] { };
            Width = new double[0] { };
            Area = new double[0] { };
            x = 0;
            y = 0;
        }
        /// <summary>
        /// Builds the weir from node kw of NWK11. Sub-nodes are found as indexes into the same
        /// array, so every lookup goes through NWK11[index].
        /// </summary>
        public MIKE11_Weir(MIKE_PFS_node[] NWK11, int kw)
        {
            MIKE11_Weir Weir = new MIKE11_Weir();
            //label: Location
            int ka = NWK11[kw].GetLabelFirstIndex("Location");
            // GetLabelFirstIndex gives -1 for an absent label. The Location fields then keep their
            // type defaults, null strings and zero chainage.
            if (ka != -1)
            {
                branchName = NWK11[kw].ArrayValuesS[ka][0];
                chainage = NWK11[kw].ArrayValuesD[ka][1];
                label = NWK11[kw].ArrayValuesS[ka][2];
                topoId = NWK11[kw].ArrayValuesS[ka][3];
            }
            //label: HorizOffset
            int kb = NWK11[kw].GetLabelFirstIndex("HorizOffset");
            horizOffset = kb != -1 ? NWK11[kw].ArrayValuesD[kb][0] : 0d;
            //label: Attributes
            int kc = NWK11[kw].GetLabelFirstIndex("Attributes");
            if (kc != -1)
            {
                type = (int)NWK11[kw].ArrayValuesD[kc][0];
                valve = (int)NWK11[kw].ArrayValuesD[kc][1];
            }
            //label: HeadLossFactors
            int kd = NWK11[kw].GetLabelFirstIndex("HeadLossFactors");
            // ToArray copies the parsed values, so later edits to these arrays do not reach the
            // node tree.
            headLossFactors = kd != -1 ? NWK11[kw].ArrayValuesD[kd].ToArray() : new double[6] { 0.5, 1d, 1d, 0.5, 1d, 1d };
            //label: WeirFormulaParam
            int ke = NWK11[kw].GetLabelFirstIndex("WeirFormulaParam");
            weirFormulaParam = ke != -1 ? NWK11[kw].ArrayValuesD[ke].ToArray() : new double[5] { 1.0, 1.0, 1.838, 1.5, 1.0 };
            //label: WeirFormula2Param
            int kf = NWK11[kw].GetLabelFirstIndex("WeirFormula2Param");
            weirFormula2Param = kf != -1 ? NWK11[kw].ArrayValuesD[kf].ToArray() : new double[3];
            //label: WeirFormula3Param
            int kg = NWK11[kw].GetLabelFirstIndex("WeirFormula3Param");
            weirFormula3Param = kg != -1 ? NWK11[kw].ArrayValuesD[kg].ToArray() : new double[14] { 0d, 0d, 0d, 0.6, 1.02, 1.37, 1d, 0.03, 1.018, 1d, 0d, 2.6, 1d, 0.7 };
            //sub-node: Geometry
            int kh = NWK11[kw].GetSubNodeFirstIndex(NWK11, "Geometry");
            int ki = NWK11[kh].GetLabelFirstIndex("Attributes");
            geometryType = (int)NWK11[kh].ArrayValuesD[ki][0];
            geometryDatum = NWK11[kh].ArrayValuesD[ki][1];
            int kj = NWK11[kh].GetSubNodeFirstIndex(NWK11, "Level_Width");
            int kk = NWK11[kj].GetLabelFirstIndex("Data");
            if (kk != -1)
            {
                List<double> ll = new List<double>();
                List<double> lm = new List<double>();
                // Reads consecutive Data labels from the first one and stops at the first
                // differently named label or at the end of the list. The name comparison ignores
                // case.
                while (kk < NWK11[kj].ArrayLabels.Count && NWK11[kj].ArrayLabels[kk].Equals("Data", StringComparison.OrdinalIgnoreCase))
                {
                    double ln = NWK11[kj].ArrayValuesD[kk][0];
                    double lo = NWK11[kj].ArrayValuesD[kk][1];
                    // A pair is skipped when either value equals -1E-155, so nGeometryLevelWidth
                    // counts only kept pairs. For example, rows (10, 5), (-1E-155, 3) and (12, 8)
                    // give levels 10 and 12 with widths 5 and 8.
                    if (ln != -1E-155 && lo != -1E-155)
                    {
                        ll.Add(ln);
                        lm.Add(lo);
                    }
                    kk++;
                }
                nGeometryLevelWidth = ll.Count;
                geometryLevels = ll.ToArray();
                geometryWidths = lm.ToArray();
            }
            //sub-node: ReservoirData
            int lp = NWK11[kw].GetSubNodeFirstIndex(NWK11, "ReservoirData");
            // ReservoirData is optional, but when it is present each of its five labels is indexed
            // without a -1 test, so all five must be there.
            if (lp != -1)
            {
                int lq = NWK11[lp].GetLabelFirstIndex("StructureType");
                structureType = Convert.ToByte(NWK11[lp].ArrayValuesD[lq][0]);
                int lr = NWK11[lp].GetLabelFirstIndex("StorageType");
                storageType = Convert.ToByte(NWK11[lp].ArrayValuesD[lr][0]);
                int ls = NWK11[lp].GetLabelFirstIndex("ApplyXY");
                applyXY = NWK11[lp].ArrayValuesD[ls][0];
                int lt = NWK11[lp].GetLabelFirstIndex("CoordXY");
                // coordXY takes the tree's own array reference, so the weir and that node share
                // it.
                coordXY = NWK11[lp].ArrayValuesD[lt];
                int lu = NWK11[lp].GetLabelFirstIndex("InitialArea");
                initArea = NWK11[lp].ArrayValuesD[lu][0];
                int lv = NWK11[lp].GetSubNodeFirstIndex(NWK11, "Elevation");
                if (lv != -1)
                {
                    if (NWK11[lv].ArrayValuesD.Count > 0)
                    {
                        // Each row is the node's own value array, one for each value entry in
                        // Elevation, whatever its label.
                        elevationData = new double[NWK11[lv].ArrayValuesD.Count][];
                        for (int lw = 0; lw < NWK11[lv].ArrayValuesD.Count; lw++)
                        {
                            elevationData[lw] = NWK11[lv].ArrayValuesD[lw];
                        }
                    }
                }
            }
            //sub-node: QH_Relations
            int lx = NWK11[kw].GetSubNodeFirstIndex(NWK11, "QH_Relations");
            if (lx != -1)
            {
                // The row count comes from SubNodeIndexes.Count. The writer keeps that count equal
                // to the number of Data rows by adding one -1 per row, and each row must hold at
                // least six values.
                int ly = NWK11[lx].SubNodeIndexes.Count;
                Qs = new double[ly];
                H_Neg = new double[ly];
                H_Pos = new double[ly];
                H_Weir = new double[ly];
                Width = new double[ly];
                Area = new double[ly];
                for (int lz = 0; lz < NWK11[lx].SubNodeIndexes.Count; lz++)
                {
                    double[] ma = NWK11[lx].ArrayValuesD[lz];
                    Qs[lz] = ma[0];
                    H_Pos[lz] = ma[1];
                    H_Neg[lz] = ma[2];
                    H_Weir[lz] = ma[3];
                    Width[lz] = ma[4];
                    Area[lz] = ma[5];
                }
            }
        }
        /// <summary>
        /// Adds this weir under the first node labelled WEIR. If no such node exists, it creates
        /// one under subOf, or under node 0 when subOf is -1.
        /// </summary>
        public void AppendNWK11(ref MIKE_PFS_node[] NWK11, int subOf)
        {
            int k = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "WEIR");
            if (k == -1)
            {
                // AppendSubNode receives the array by ref and returns the new node's index, so
                // nodes are always addressed as NWK11[index] after an append.
                k = NWK11[subOf != -1 ? subOf : 0].AppendSubNode(ref NWK11);
                NWK11[k].Label = "WEIR";
            }
            int kWeir = NWK11[k].AppendSubNode(ref NWK11);
            NWK11[kWeir].Label = "weir_data";
            // Each value line spans six parallel lists (SubNodeIndexes, ArrayLabels,
            // ArrayValuesCount, ArrayValuesType, ArrayValuesS, ArrayValuesD) that must grow
            // together. Slot 1 gets a different type code from slots 0, 2 and 3, matching the
            // reader, which takes strings from slots 0, 2, 3 and chainage from slot 1.
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("Location");
            NWK11[kWeir].ArrayValuesCount.Add(4);
            NWK11[kWeir].ArrayValuesType.Add(new byte[4] { 1, 0, 1, 1 });
            NWK11[kWeir].ArrayValuesS.Add(new string[4] { branchName, "", label, topoId });
            NWK11[kWeir].ArrayValuesD.Add(new double[4] { 0d, chainage, 0d, 0d });
            // ReservoirData and its Elevation child are always written, even for a weir read
            // without them, using the stored or default values.
            int kr = NWK11[kWeir].AppendSubNode(ref NWK11);
            NWK11[kr].Label = "ReservoirData";
            NWK11[kr].ArrayLabels.Add("StructureType");
            NWK11[kr].ArrayValuesCount.Add(1);
            NWK11[kr].ArrayValuesD.Add(new double[1] { Convert.ToDouble(structureType) });
            NWK11[kr].ArrayValuesS.Add(new string[1] { "" });
            NWK11[kr].ArrayValuesType.Add(new byte[1] { 0 });
            NWK11[kr].SubNodeIndexes.Add(-1);

            NWK11[kr].ArrayLabels.Add("StorageType");
            NWK11[kr].ArrayValuesCount.Add(1);
            NWK11[kr].ArrayValuesD.Add(new double[1] { Convert.ToDouble(storageType) });
            NWK11[kr].ArrayValuesS.Add(new string[1] { "" });
            NWK11[kr].ArrayValuesType.Add(new byte[1] { 0 });
            NWK11[kr].SubNodeIndexes.Add(-1);

            NWK11[kr].ArrayLabels.Add("ApplyXY");
            NWK11[kr].ArrayValuesCount.Add(1);
            NWK11[kr].ArrayValuesD.Add(new double[1] { applyXY });
            NWK11[kr].ArrayValuesS.Add(new string[1] { "" });
            NWK11[kr].ArrayValuesType.Add(new byte[1] { 0 });
            NWK11[kr].SubNodeIndexes.Add(-1);

            NWK11[kr].ArrayLabels.Add("CoordXY");
            NWK11[kr].ArrayValuesCount.Add(2);
            // coordXY is added by reference with a declared count of 2.
            NWK11[kr].ArrayValuesD.Add(coordXY);
            NWK11[kr].ArrayValuesS.Add(new string[2] { "", "" });
            NWK11[kr].ArrayValuesType.Add(new byte[2] { 0, 0 });
            NWK11[kr].SubNodeIndexes.Add(-1);

            NWK11[kr].ArrayLabels.Add("InitialArea");
            NWK11[kr].ArrayValuesCount.Add(1);
            NWK11[kr].ArrayValuesD.Add(new double[1] { initArea });
            NWK11[kr].ArrayValuesS.Add(new string[1] { "" });
            NWK11[kr].ArrayValuesType.Add(new byte[1] { 0 });
            NWK11[kr].SubNodeIndexes.Add(-1);

            int ke = NWK11[kr].AppendSubNode(ref NWK11);
            NWK11[ke].Label = "Elevation";
            // With no elevation rows the Elevation node stays empty.
            if (elevationData != null)
            {
                foreach (double[] datum in elevationData)
                {
                    NWK11[ke].ArrayLabels.Add("Data");
                    NWK11[ke].ArrayValuesCount.Add(2);
                    NWK11[ke].ArrayValuesD.Add(datum);
                    NWK11[ke].ArrayValuesS.Add(new string[2] { "", "" });
                    NWK11[ke].ArrayValuesType.Add(new byte[2] { 0, 0 });
                    NWK11[ke].SubNodeIndexes.Add(-1);
                }
            }


            // The remaining weir_data labels follow the reservoir sub-node: HorizOffset,
            // Attributes, HeadLossFactors and the three formula sets. The reader finds labels by
            // name, not by position.
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("HorizOffset");
            NWK11[kWeir].ArrayValuesCount.Add(1);
            // new byte[n] and new string[n] give zero type codes and null strings, unlike the
            // explicit empty strings used for Location and ReservoirData.
            NWK11[kWeir].ArrayValuesType.Add(new byte[1]);
            NWK11[kWeir].ArrayValuesS.Add(new string[1]);
            NWK11[kWeir].ArrayValuesD.Add(new double[1] { horizOffset });
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("Attributes");
            NWK11[kWeir].ArrayValuesCount.Add(2);
            NWK11[kWeir].ArrayValuesType.Add(new byte[2]);
            NWK11[kWeir].ArrayValuesS.Add(new string[2]);
            // type and valve are widened back to doubles, the form the reader truncates from.
            NWK11[kWeir].ArrayValuesD.Add(new double[2] { type, valve });
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("HeadLossFactors");
            // HeadLossFactors is declared as six values whatever headLossFactors.Length is, while
            // each formula set uses its own Length.
            NWK11[kWeir].ArrayValuesCount.Add(6);
            NWK11[kWeir].ArrayValuesType.Add(new byte[6]);
            NWK11[kWeir].ArrayValuesS.Add(new string[6]);
            NWK11[kWeir].ArrayValuesD.Add(headLossFactors);
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("WeirFormulaParam");
            NWK11[kWeir].ArrayValuesCount.Add(weirFormulaParam.Length);
            NWK11[kWeir].ArrayValuesType.Add(new byte[weirFormulaParam.Length]);
            NWK11[kWeir].ArrayValuesS.Add(new string[weirFormulaParam.Length]);
            NWK11[kWeir].ArrayValuesD.Add(weirFormulaParam);
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("WeirFormula2Param");
            NWK11[kWeir].ArrayValuesCount.Add(weirFormula2Param.Length);
            NWK11[kWeir].ArrayValuesType.Add(new byte[weirFormula2Param.Length]);
            NWK11[kWeir].ArrayValuesS.Add(new string[weirFormula2Param.Length]);
            NWK11[kWeir].ArrayValuesD.Add(weirFormula2Param);
            NWK11[kWeir].SubNodeIndexes.Add(-1);
            NWK11[kWeir].ArrayLabels.Add("WeirFormula3Param");
            NWK11[kWeir].ArrayValuesCount.Add(weirFormula3Param.Length);
            NWK11[kWeir].ArrayValuesType.Add(new byte[weirFormula3Param.Length]);
            NWK11[kWeir].ArrayValuesS.Add(new string[weirFormula3Param.Length]);
            NWK11[kWeir].ArrayValuesD.Add(weirFormula3Param);
            int kj = NWK11[kWeir].AppendSubNode(ref NWK11);
            NWK11[kj].Label = "Geometry";
            NWK11[kj].SubNodeIndexes.Add(-1);
            NWK11[kj].ArrayLabels.Add("Attributes");
            NWK11[kj].ArrayValuesCount.Add(2);
            NWK11[kj].ArrayValuesType.Add(new byte[2]);
            NWK11[kj].ArrayValuesS.Add(new string[2]);
            NWK11[kj].ArrayValuesD.Add(new double[2] { geometryType, geometryDatum });
            int kk = NWK11[kj].AppendSubNode(ref NWK11);
            NWK11[kk].Label = "Level_Width";
            // Writes one Data line per kept pair. Pairs dropped on read are not restored.
            for (int lp = 0; lp < nGeometryLevelWidth; lp++)
            {
                NWK11[kk].SubNodeIndexes.Add(-1);
                NWK11[kk].ArrayLabels.Add("Data");
                NWK11[kk].ArrayValuesCount.Add(2);
                NWK11[kk].ArrayValuesType.Add(new byte[2]);
                NWK11[kk].ArrayValuesS.Add(new string[2]);
                NWK11[kk].ArrayValuesD.Add(new double[2] { geometryLevels[lp], geometryWidths[lp] });
            }
            int kq = NWK11[kWeir].AppendSubNode(ref NWK11);
            NWK11[kq].Label = "QH_Relations";
            NWK11[kq].ArrayLabels = new List<string>();
            NWK11[kq].ArrayValuesCount = new List<int>();
            NWK11[kq].ArrayValuesD = new List<double[]>();
            NWK11[kq].ArrayValuesS = new List<string[]>();
            NWK11[kq].ArrayValuesType = new List<byte[]>();
            // Writes one six-value Data line per entry of Qs, so H_Pos, H_Neg, H_Weir, Width and
            // Area must be at least as long as Qs.
            for (int lr = 0; lr < Qs.Length; lr++)
            {
                NWK11[kq].SubNodeIndexes.Add(-1);
                NWK11[kq].ArrayLabels.Add("Data");
                NWK11[kq].ArrayValuesCount.Add(6);
                NWK11[kq].ArrayValuesD.Add(new double[6] { Qs[lr], H_Pos[lr], H_Neg[lr], H_Weir[lr], Width[lr], Area[lr] });
                NWK11[kq].ArrayValuesS.Add(new string[6] { "", "", "", "", "", "" });
                NWK11[kq].ArrayValuesType.Add(new byte[6] { 0, 0, 0, 0, 0, 0 });
            }
        }
        /// <summary>
        /// Looks up the point at this chainage along the named branch in br and stores its X and Y,
        /// so branchName and chainage must be set first.
        /// </summary>
        public void EvaluateXY(MIKE11_Branch[] br)
        {
            PointL p = MIKE11_Branch.GetPointFromChainage(br, branchName, chainage);
            x = p.X;
            y = p.Y;
        }
        public string GetTypeS()
        {
            // A type outside 0 to 4 makes this index throw.
            return sType[type];
        }
    }
}
