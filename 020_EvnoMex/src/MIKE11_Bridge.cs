/*
 * Holds every parameter of one MIKE 11 bridge structure and moves it between these public fields
 * and a flat array of PFS nodes, where nodes refer to their children by array index. The
 * constructor that takes NWK11 and kBr starts from the defaults of the parameterless constructor,
 * then looks up labelled values and named sub-nodes below node kBr and overwrites only the fields
 * it finds. AppendNWK11 works the other way: it appends a new bridge_data node under the first
 * BRIDGE node, creating that node if needed, writes the fields back under the same labels and
 * sub-node names, and adds three fixed tables. Because the node array is passed by ref wherever
 * nodes are appended, both directions keep integer indexes into it rather than node references.
 * EvaluateXY and GetTypeS are small helpers that need branchName, chainage and type to be set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace EvnoMex
{
    /// <summary>
    /// The fields are public and are filled and read directly by the two conversion methods. Their
    /// prefixes follow the sub-node layout: ok* come from Options, submergence* from Submergence,
    /// overflow* from Overflow, geoFHW_* from GeoFHWA, lossFHWA_* from LossFHWA, lossUSBPR_* from
    /// LossUSBPR, and geoBiery_/lossBiery_ from GeoBiery and LossBiery. One, Left and Right in a
    /// name mark the sub-node of the same name inside GeoFHWA or LossFHWA.
    /// </summary>
    public class MIKE11_Bridge
    {
        /// <summary>
        /// Names the branch that EvaluateXY searches, together with chainage, to place the bridge
        /// on the map. It is read from and written to the "BranchName" entry as a string.
        /// </summary>
        public String branchName;
        public double chainage;
        /// <summary>
        /// Holds the value of the "ID" entry, not an entry called "Label". The reader and the
        /// writer both use "ID", so the value makes the round trip unchanged.
        /// </summary>
        public String label;
        public String topoId;
        public double horizOffset;
        /// <summary>
        /// Index into sType, so GetTypeS needs it to stay within 0 to 8. The file stores it as a
        /// number; the reader truncates it with an (Int32) cast, so a stored 3 gives 3 and a stored
        /// 3.9 also gives 3.
        /// </summary>
        public Int32 type;
        /// <summary>
        /// Six plain numbers, each stored as a single value under the entry of the same name on the
        /// bridge_data node. They default to 0 when the entry is missing.
        /// </summary>
        public double channelWidth, sectionArea, dragCoef, cConst, upstreamWidth, totalWidth;
        /// <summary>
        /// bridgeID, culvertRow and weirRow are integers here but are written as doubles. The
        /// reader casts them back with (Int32), so any whole number within Int32 range round-trips
        /// exactly.
        /// </summary>
        public Int32 bridgeID;
        public Int32 culvertRow, weirRow;

        /// <summary>
        /// The nine ok* flags mirror the nine entries of the Options sub-node. They default to
        /// false and are stored in the file as the strings "true" or "false".
        /// </summary>
        public Boolean okSubmergence;
        public Boolean okOverflow;
        public Boolean okSkewness;
        public Boolean okEccentricity;
        public Boolean okMultiWayOpen;
        public Boolean okAsymmOpen;
        public Boolean okSpurDykes;
        public Boolean okPiers;
        public Boolean okPiersPiles;

        /// <summary>
        /// Settings of the Submergence sub-node. The three deck coefficients live one level deeper,
        /// in its CoefDeck sub-node, and keep their defaults of 0.3, 0.5 and 0.8 when CoefDeck is
        /// absent.
        /// </summary>
        public Int32 submergenceMode;
        public double submergenceLevelBottom;
        public Boolean submergenceUseDef;
        public double submergenceCoefDeckContLoss, submergenceCoefDeckExpLoss, submergenceCoefDeckCoefDis;

        /// <summary>
        /// Low-chord profile as two parallel arrays of X and Z values with nXZLowChord as their
        /// shared length. AppendNWK11 loops nXZLowChord times and indexes both arrays, so a count
        /// larger than either array length raises IndexOutOfRangeException. The reader always sets
        /// the count and both arrays together.
        /// </summary>
        public Int32 nXZLowChord;
        public double[] aXZLowChordX, aXZLowChordZ;

        /// <summary>
        /// Settings of the Overflow sub-node; overflowMode is an integer and overflowUseDef a
        /// boolean, while the rest are plain numbers defaulting to 0.
        /// </summary>
        public Int32 overflowMode;
        public double overflowLevelTop, overflowLength, overflowSurface;
        public Boolean overflowUseDef;

        /// <summary>
        /// Geometry values read from and written to the One, Left and Right sub-nodes of GeoFHWA.
        /// Each row uses the same four labels, so the three sub-nodes share an identical layout.
        /// </summary>
        public double geoFHW_OneOpeningNb, geoFHW_OneEmbSlope1, geoFHW_OneWaterLength, geoFHW_OneAtLevel;
        public double geoFHW_LeftOpeningNb, geoFHW_LeftEmbSlope1, geoFHW_LeftWaterLength, geoFHW_LeftAtLevel;
        public double geoFHW_RightOpeningNb, geoFHW_RightEmbSlope1, geoFHW_RightWaterLength, geoFHW_RightAtLevel;
        /// <summary>
        /// Values stored directly on the GeoFHWA node, next to its One, Left and Right sub-nodes
        /// rather than inside them.
        /// </summary>
        public double geoFHW_Datum;
        public Boolean geoFHW_StagPt;
        public double geoFHW_StagDown, geoFHW_StagUp;
        public Boolean geoFHW_UseSlope;
        public double geoFHW_Slope, geoFHW_DatumDown;

        /// <summary>
        /// Rows of the XZResMark table, kept as four parallel arrays with nXZResMark as their
        /// shared length. Each row holds X, Z and R as doubles and M as an integer, which the
        /// writer stores as the fourth number of the row.
        /// </summary>
        public Int32 nXZResMark;
        public double[] aXZResMarkX, aXZResMarkZ, aXZResMarkR;
        public Int32[] aXZResMarkM;
        /// <summary>
        /// Same four-column layout as the XZResMark arrays, filled from and written to the
        /// XZResMarkDown sub-node instead.
        /// </summary>
        public Int32 nXZResMarkDown;
        public double[] aXZResMarkDownX, aXZResMarkDownZ, aXZResMarkDownR;
        public Int32[] aXZResMarkDownM;

        /// <summary>
        /// Seven on/off switches for the One sub-node of LossFHWA, followed by its angle, radius,
        /// width, spur and wing values. EntType and SpurType are integers and are truncated with a
        /// cast when read.
        /// </summary>
        public Boolean lossFHWA_OneAveD, lossFHWA_OneBaco, lossFHWA_OneEmba, lossFHWA_OneEntr, lossFHWA_OneFrou, lossFHWA_OneSpur, lossFHWA_OneWing;
        public double lossFHWA_OneEntAngle, lossFHWA_OneEntRad;
        public Int32 lossFHWA_OneEntType;
        public double lossFHWA_OneEntWidth;
        public double lossFHWA_OneSpurAngle, lossFHWA_OneSpurLeng, lossFHWA_OneSpurOff;
        public Int32 lossFHWA_OneSpurType;
        public double lossFHWA_OneWingAngle;

        /// <summary>
        /// Left-side counterpart of the One group, stored in the Left sub-node of LossFHWA under
        /// the same labels.
        /// </summary>
        public Boolean lossFHWA_LeftAveD, lossFHWA_LeftBaco, lossFHWA_LeftEmba, lossFHWA_LeftEntr, lossFHWA_LeftFrou, lossFHWA_LeftSpur, lossFHWA_LeftWing;
        public double lossFHWA_LeftEntAngle, lossFHWA_LeftEntRad;
        public Int32 lossFHWA_LeftEntType;
        public double lossFHWA_LeftEntWidth;
        public double lossFHWA_LeftSpurAngle, lossFHWA_LeftSpurLeng, lossFHWA_LeftSpurOff;
        public Int32 lossFHWA_LeftSpurType;
        public double lossFHWA_LeftWingAngle;

        /// <summary>
        /// Right-side counterpart of the One group, stored in the Right sub-node of LossFHWA under
        /// the same labels.
        /// </summary>
        public Boolean lossFHWA_RightAveD, lossFHWA_RightBaco, lossFHWA_RightEmba, lossFHWA_RightEntr, lossFHWA_RightFrou, lossFHWA_RightSpur, lossFHWA_RightWing;
        public double lossFHWA_RightEntAngle, lossFHWA_RightEntRad;
        public Int32 lossFHWA_RightEntType;
        public double lossFHWA_RightEntWidth;
        public double lossFHWA_RightSpurAngle, lossFHWA_RightSpurLeng, lossFHWA_RightSpurOff;
        public Int32 lossFHWA_RightSpurType;
        public double lossFHWA_RightWingAngle;

        /// <summary>
        /// Values stored directly on the LossFHWA node rather than in a side sub-node. PierType and
        /// ResistType are integers; ResistValue defaults to 70.
        /// </summary>
        public Boolean lossFHWA_Eccen;
        public Boolean lossFHWA_Pier;
        public double lossFHWA_DisCoef, lossFHWA_PierBp;
        public Int32 lossFHWA_PierType;
        public Int32 lossFHWA_ResistType;
        public double lossFHWA_ResistValue;
        public double lossFHWA_Skew;

        /// <summary>
        /// Values of the single LossUSBPR node, which has no side sub-nodes. Its booleans and
        /// numbers are interleaved in the file in the same order as the fields here.
        /// </summary>
        public Boolean lossUSBPR_Baco;
        public Int32 lossUSBPR_OpenType;
        public Boolean lossUSBPR_Velo, lossUSBPR_Skew;
        public double lossUSBPR_SkewAngle;
        public Boolean lossUSBPR_Eccen;
        public double lossUSBPR_DisCoef;
        public Boolean lossUSBPR_Pier;
        public double lossUSBPR_PierBp;
        public Int32 lossUSBPR_PierType;
        public Int32 lossUSBPR_ResistType;
        public double lossUSBPR_ResistValue;
        public double lossUSBPR_ContLoss, lossUSBPR_ExpLoss;

        /// <summary>
        /// Geometry values of the GeoBiery node. Arches is kept as a double even though it is a
        /// count in name only; the code never converts it.
        /// </summary>
        public double geoBiery_LevelBottom, geoBiery_LevelTop, geoBiery_Arches, geoBiery_OpenWidth, geoBiery_Radius;
        /// <summary>
        /// lossBiery_DisCoef is a number stored under "DisCoef", while lossBiery_CoefDis is a
        /// boolean stored under "CoefDis"; the two labels differ only in word order.
        /// </summary>
        public double lossBiery_Piers, lossBiery_DisCoef;
        public Boolean lossBiery_CoefDis;

        /// <summary>
        /// One element per child node of the Tables sub-node, in the order the reader visits them.
        /// Element k of tableValuesD and element k of tableValuesS come from the same table; each
        /// is that table's array of entries, one inner array per labelled line.
        /// </summary>
        public List<double[][]> tableValuesD;
        public List<string[][]> tableValuesS;

        /// <summary>
        /// Display names indexed by type. There are nine names, so valid types are 0 to 8; the
        /// default type of 2 names "Submerged".
        /// </summary>
        readonly string[] sType = new string[] { "FHWA WSPRO", "USBPR", "Submerged", "Arch (Biery and Delleur)", "Arch (HR)", "Piers (DAubuisson)", "Piers (Nagler)", "Piers (Yarnell)", "Energy Equation" };

        /// <summary>
        /// Map coordinates of the bridge. Neither conversion method reads or writes them; only
        /// EvaluateXY fills them.
        /// </summary>
        public double x, y;

        /// <summary>
        /// Sets the defaults for every field. The reading constructor chains to this one with :
        /// this(), so any value that the file leaves out keeps the value given here.
        /// </summary>
        public MIKE11_Bridge()
        {
            branchName = "";
            chainage = 0;
            label = "";
            topoId = "";
            horizOffset = 0;

            // Default type 2, which GetTypeS turns into "Submerged" through sType.
            type = 2;
            channelWidth = 0;
            sectionArea = 0;
            dragCoef = 0;
            cConst = 0;
            upstreamWidth = 0;
            totalWidth = 0;
            bridgeID = 0;
            culvertRow = 0;
            weirRow = 0;

            okSubmergence = false;
            okOverflow = false;
            okSkewness = false;
            okEccentricity = false;
            okMultiWayOpen = false;
            okAsymmOpen = false;
            okSpurDykes = false;
            okPiers = false;
            okPiersPiles = false;

            submergenceMode = 0;
            submergenceLevelBottom = 0;
            // UseDef starts as true, so a file without a Submergence node or without its UseDef
            // entry yields true.
            submergenceUseDef = true;
            // These three defaults survive whenever the CoefDeck sub-node or one of its entries is
            // missing.
            submergenceCoefDeckContLoss = 0.3;
            submergenceCoefDeckExpLoss = 0.5;
            submergenceCoefDeckCoefDis = 0.8;

            nXZLowChord = 0;
            // Empty arrays rather than null, so AppendNWK11's loop runs zero times and any Length
            // read is valid for a bridge with no low-chord points.
            aXZLowChordX = new double[0];
            aXZLowChordZ = new double[0];

            overflowMode = 0;
            overflowLevelTop = 0;
            overflowLength = 0;
            overflowSurface = 0;
            // Overflow UseDef starts as true, matching the submergence default.
            overflowUseDef = true;

            geoFHW_OneOpeningNb = 0;
            // Each side starts with an embankment slope of 1, while its other three geometry
            // values start at 0.
            geoFHW_OneEmbSlope1 = 1;
            geoFHW_OneWaterLength = 0;
            geoFHW_OneAtLevel = 0;
            geoFHW_LeftOpeningNb = 0;
            geoFHW_LeftEmbSlope1 = 1;
            geoFHW_LeftWaterLength = 0;
            geoFHW_LeftAtLevel = 0;
            geoFHW_RightOpeningNb = 0;
            geoFHW_RightEmbSlope1 = 1;
            geoFHW_RightWaterLength = 0;
            geoFHW_RightAtLevel = 0;
            geoFHW_Datum = 0;
            // StagPt and UseSlope both default to true, the only booleans in the GeoFHWA group.
            geoFHW_StagPt = true;
            geoFHW_StagDown = 0;
            geoFHW_StagUp = 0;
            geoFHW_UseSlope = true;
            geoFHW_Slope = 0;
            geoFHW_DatumDown = 0;

            nXZResMark = 0;
            // All eight result-mark arrays start empty with counts of 0, so writing a bridge that
            // has no marks produces empty XZResMark and XZResMarkDown nodes.
            aXZResMarkX = new double[0];
            aXZResMarkZ = new double[0];
            aXZResMarkR = new double[0];
            aXZResMarkM = new Int32[0];
            nXZResMarkDown = 0;
            aXZResMarkDownX = new double[0];
            aXZResMarkDownZ = new double[0];
            aXZResMarkDownR = new double[0];
            aXZResMarkDownM = new Int32[0];

            // All seven switches of each side default to true, so a file with no One, Left or
            // Right sub-node under LossFHWA leaves every switch of that side on.
            lossFHWA_OneAveD = true;
            lossFHWA_OneBaco = true;
            lossFHWA_OneEmba = true;
            lossFHWA_OneEntr = true;
            lossFHWA_OneFrou = true;
            lossFHWA_OneSpur = true;
            lossFHWA_OneWing = true;
            lossFHWA_OneEntAngle = 0;
            lossFHWA_OneEntRad = 0;
            lossFHWA_OneEntType = 0;
            lossFHWA_OneEntWidth = 0;
            lossFHWA_OneSpurAngle = 0;
            lossFHWA_OneSpurLeng = 0;
            lossFHWA_OneSpurOff = 0;
            lossFHWA_OneSpurType = 0;
            lossFHWA_OneWingAngle = 0;

            lossFHWA_LeftAveD = true;
            lossFHWA_LeftBaco = true;
            lossFHWA_LeftEmba = true;
            lossFHWA_LeftEntr = true;
            lossFHWA_LeftFrou = true;
            lossFHWA_LeftSpur = true;
            lossFHWA_LeftWing = true;
            lossFHWA_LeftEntAngle = 0;
            lossFHWA_LeftEntRad = 0;
            lossFHWA_LeftEntType = 0;
            lossFHWA_LeftEntWidth = 0;
            lossFHWA_LeftSpurAngle = 0;
            lossFHWA_LeftSpurLeng = 0;
            lossFHWA_LeftSpurOff = 0;
            lossFHWA_LeftSpurType = 0;
            lossFHWA_LeftWingAngle = 0;

            lossFHWA_RightAveD = true;
            lossFHWA_RightBaco = true;
            lossFHWA_RightEmba = true;
            lossFHWA_RightEntr = true;
            lossFHWA_RightFrou = true;
            lossFHWA_RightSpur = true;
            lossFHWA_RightWing = true;
            lossFHWA_RightEntAngle = 0;
            lossFHWA_RightEntRad = 0;
            lossFHWA_RightEntType = 0;
            lossFHWA_RightEntWidth = 0;
            lossFHWA_RightSpurAngle = 0;
            lossFHWA_RightSpurLeng = 0;
            lossFHWA_RightSpurOff = 0;
            lossFHWA_RightSpurType = 0;
            lossFHWA_RightWingAngle = 0;

            // Eccentricity and pier switches default to true, like the side switches.
            lossFHWA_Eccen = true;
            lossFHWA_Pier = true;
            lossFHWA_DisCoef = 0;
            lossFHWA_PierBp = 0;
            lossFHWA_PierType = 0;
            lossFHWA_ResistType = 0;
            // Default resistance value for the FHWA method, used when the file has no
            // "ResistValue" entry under LossFHWA.
            lossFHWA_ResistValue = 70;
            lossFHWA_Skew = 0;

            lossUSBPR_Baco = true;
            lossUSBPR_OpenType = 0;
            lossUSBPR_Velo = true;
            lossUSBPR_Skew = true;
            lossUSBPR_SkewAngle = 0;
            lossUSBPR_Eccen = true;
            lossUSBPR_DisCoef = 0;
            lossUSBPR_Pier = true;
            lossUSBPR_PierBp = 0;
            lossUSBPR_PierType = 0;
            lossUSBPR_ResistType = 0;
            // Default resistance value for the USBPR method; it differs from the FHWA default of
            // 70.
            lossUSBPR_ResistValue = 30;
            // Contraction and expansion defaults of 0.3 and 0.5, the same pair used for the deck
            // coefficients under Submergence.
            lossUSBPR_ContLoss = 0.3;
            lossUSBPR_ExpLoss = 0.5;

            geoBiery_LevelBottom = 0;
            geoBiery_LevelTop = 0;
            geoBiery_Arches = 0;
            geoBiery_OpenWidth = 0;
            geoBiery_Radius = 0;

            lossBiery_Piers = 0;
            lossBiery_DisCoef = 0;

            // CoefDis defaults to true, while the numeric DisCoef next to it defaults to 0.
            lossBiery_CoefDis = true;

            // The table lists start empty; the reader replaces them only when the Tables node has
            // at least one child.
            tableValuesD = new List<double[][]>();
            tableValuesS = new List<string[][]>();

            // Coordinates stay at 0 until EvaluateXY is called.
            x = 0;
            y = 0;
        }

        /// <summary>
        /// Builds a bridge from the node at index kBr, the node whose own labelled entries hold
        /// BranchName, Chainage and the rest. Every lookup follows one pattern: find the first
        /// index of a label, skip it if the result is -1, and take element [0] of that entry.
        /// Numbers come from ArrayValuesD and strings or booleans from ArrayValuesS, matching where
        /// AppendNWK11 stores them.
        /// </summary>
        public MIKE11_Bridge(MIKE_PFS_node[] NWK11, Int32 kBr) : this()
        {
            // parameter data
            Int32 iOff = NWK11[kBr].GetLabelFirstIndex("BranchName");
            // BranchName is taken from the string column; the writer puts it there with type code
            // 1 and leaves a zero in the number column.
            if (iOff != -1) { branchName = NWK11[kBr].ArrayValuesS[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("Chainage");
            if (iOff != -1) { chainage = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("ID");
            if (iOff != -1) { label = NWK11[kBr].ArrayValuesS[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("TopoID");
            if (iOff != -1) { topoId = NWK11[kBr].ArrayValuesS[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("Type");
            // The stored number is truncated to an integer, so the value must be a valid sType
            // index for GetTypeS to work later.
            if (iOff != -1) { type = (Int32)NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("ChannelWidth");
            if (iOff != -1) { channelWidth = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("SectionArea");
            if (iOff != -1) { sectionArea = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("DragCoef");
            if (iOff != -1) { dragCoef = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("CConst");
            if (iOff != -1) { cConst = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("UpstreamWidth");
            if (iOff != -1) { upstreamWidth = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("TotalWidth");
            if (iOff != -1) { totalWidth = NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("BridgeID");
            // The three integer fields below are cast the same way as type; for example a stored 4
            // gives 4.
            if (iOff != -1) { bridgeID = (Int32)NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("CulvertRow");
            if (iOff != -1) { culvertRow = (Int32)NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("WeirRow");
            if (iOff != -1) { weirRow = (Int32)NWK11[kBr].ArrayValuesD[iOff][0]; }
            iOff = NWK11[kBr].GetLabelFirstIndex("HorizOffset");
            // HorizOffset is read last here but written last among the top-level values as well,
            // so reader and writer agree on the set of labels.
            if (iOff != -1) { horizOffset = NWK11[kBr].ArrayValuesD[iOff][0]; }

            // Sub-nodes are searched from NWK11[kBr] and need the whole array to resolve child
            // indexes. If no Options child exists, all nine ok* flags keep their default of false.
            Int32 iOptions = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Options");
            if (iOptions != -1)
            {
                iOff = NWK11[iOptions].GetLabelFirstIndex("Submergence");
                // A flag becomes true only when the stored string equals "true" ignoring case:
                // "TRUE" and "True" give true, while "1", "yes" or "false" give false.
                if (iOff != -1) { okSubmergence = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("Overflow");
                if (iOff != -1) { okOverflow = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("Skewness");
                if (iOff != -1) { okSkewness = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("Eccentricity");
                if (iOff != -1) { okEccentricity = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("MultiWayOpen");
                if (iOff != -1) { okMultiWayOpen = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("AsymmOpen");
                if (iOff != -1) { okAsymmOpen = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("SpurDykes");
                if (iOff != -1) { okSpurDykes = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("Piers");
                if (iOff != -1) { okPiers = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iOptions].GetLabelFirstIndex("PiersPiles");
                if (iOff != -1) { okPiersPiles = NWK11[iOptions].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
            }

            // Submergence is read in three nested levels, Submergence, then CoefDeck inside it,
            // then XZLowChord inside CoefDeck; each inner level is searched only when its parent
            // was found, so a CoefDeck at another depth is ignored.
            Int32 iSubmergence = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Submergence");
            if (iSubmergence != -1)
            {
                iOff = NWK11[iSubmergence].GetLabelFirstIndex("Mode");
                if (iOff != -1) { submergenceMode = (Int32)NWK11[iSubmergence].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iSubmergence].GetLabelFirstIndex("LevelBottom");
                if (iOff != -1) { submergenceLevelBottom = NWK11[iSubmergence].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iSubmergence].GetLabelFirstIndex("UseDef");
                if (iOff != -1) { submergenceUseDef = NWK11[iSubmergence].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }

                // The deck coefficients are searched inside the Submergence node just found, not
                // inside the bridge_data node.
                Int32 iCoefDeck = NWK11[iSubmergence].GetSubNodeFirstIndex(NWK11, "CoefDeck");
                if (iCoefDeck != -1)
                {
                    iOff = NWK11[iCoefDeck].GetLabelFirstIndex("ContLoss");
                    if (iOff != -1) { submergenceCoefDeckContLoss = NWK11[iCoefDeck].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iCoefDeck].GetLabelFirstIndex("ExpLoss");
                    if (iOff != -1) { submergenceCoefDeckExpLoss = NWK11[iCoefDeck].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iCoefDeck].GetLabelFirstIndex("CoefDis");
                    if (iOff != -1) { submergenceCoefDeckCoefDis = NWK11[iCoefDeck].ArrayValuesD[iOff][0]; }

                    // The low-chord rows sit one level below CoefDeck, matching the nesting that
                    // AppendNWK11 creates.
                    Int32 iXZLowChord = NWK11[iCoefDeck].GetSubNodeFirstIndex(NWK11, "XZLowChord");
                    if (iXZLowChord != -1)
                    {
                        // Reading starts at the first "Row" label. If the node has no "Row"
                        // entries, the count stays 0 and the arrays stay empty from the default
                        // constructor.
                        iOff = NWK11[iXZLowChord].GetLabelFirstIndex("Row");
                        if (iOff != -1)
                        {
                            // Points are gathered in lists because the number of rows is not known
                            // until the run of "Row" labels ends.
                            List<double> x_lc = new List<double>();
                            List<double> z_lc = new List<double>();
                            // Only a contiguous run of "Row" labels is read. The bounds test comes
                            // first so the && stops before indexing past the last label. With
                            // labels Row, Row, Other, Row the loop reads two points and ignores
                            // the last row.
                            while (iOff < NWK11[iXZLowChord].ArrayLabels.Count &&
                                   NWK11[iXZLowChord].ArrayLabels[iOff].Equals("Row", StringComparison.OrdinalIgnoreCase))
                            {
                                // Each row must carry at least two numbers: element 0 is X and
                                // element 1 is Z.
                                x_lc.Add(NWK11[iXZLowChord].ArrayValuesD[iOff][0]);
                                z_lc.Add(NWK11[iXZLowChord].ArrayValuesD[iOff][1]);
                                iOff++;
                            }
                            // The count and both arrays are assigned together from the same lists,
                            // which keeps nXZLowChord equal to both array lengths.
                            nXZLowChord = x_lc.Count;
                            aXZLowChordX = x_lc.ToArray();
                            aXZLowChordZ = z_lc.ToArray();
                        }
                    }
                }
            }

            // Overflow is a single flat node; absent entries keep their defaults, including
            // overflowUseDef = true.
            Int32 iOverflow = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Overflow");
            if (iOverflow != -1)
            {
                iOff = NWK11[iOverflow].GetLabelFirstIndex("Mode");
                if (iOff != -1) { overflowMode = (Int32)NWK11[iOverflow].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iOverflow].GetLabelFirstIndex("LevelTop");
                if (iOff != -1) { overflowLevelTop = NWK11[iOverflow].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iOverflow].GetLabelFirstIndex("Length");
                if (iOff != -1) { overflowLength = NWK11[iOverflow].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iOverflow].GetLabelFirstIndex("Surface");
                if (iOff != -1) { overflowSurface = NWK11[iOverflow].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iOverflow].GetLabelFirstIndex("UseDef");
                if (iOff != -1) { overflowUseDef = NWK11[iOverflow].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
            }

            // GeoFHWA holds three side sub-nodes with the same four labels plus its own values and
            // two row tables. Each part is looked up separately, so any part may be missing
            // without affecting the rest.
            Int32 iGeoFHWA = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "GeoFHWA");
            if (iGeoFHWA != -1)
            {
                // The One sub-node is searched inside GeoFHWA. LossFHWA also has a child called
                // "One", and searching from the right parent keeps the two apart.
                Int32 iOne = NWK11[iGeoFHWA].GetSubNodeFirstIndex(NWK11, "One");
                if (iOne != -1)
                {
                    iOff = NWK11[iOne].GetLabelFirstIndex("OpeningNb");
                    if (iOff != -1) { geoFHW_OneOpeningNb = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("EmbSlope1");
                    if (iOff != -1) { geoFHW_OneEmbSlope1 = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("WaterLength");
                    if (iOff != -1) { geoFHW_OneWaterLength = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("AtLevel");
                    if (iOff != -1) { geoFHW_OneAtLevel = NWK11[iOne].ArrayValuesD[iOff][0]; }
                }
                Int32 iLeft = NWK11[iGeoFHWA].GetSubNodeFirstIndex(NWK11, "Left");
                if (iLeft != -1)
                {
                    iOff = NWK11[iLeft].GetLabelFirstIndex("OpeningNb");
                    if (iOff != -1) { geoFHW_LeftOpeningNb = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("EmbSlope1");
                    if (iOff != -1) { geoFHW_LeftEmbSlope1 = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("WaterLength");
                    if (iOff != -1) { geoFHW_LeftWaterLength = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("AtLevel");
                    if (iOff != -1) { geoFHW_LeftAtLevel = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                }
                Int32 iRight = NWK11[iGeoFHWA].GetSubNodeFirstIndex(NWK11, "Right");
                if (iRight != -1)
                {
                    iOff = NWK11[iRight].GetLabelFirstIndex("OpeningNb");
                    if (iOff != -1) { geoFHW_RightOpeningNb = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("EmbSlope1");
                    if (iOff != -1) { geoFHW_RightEmbSlope1 = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("WaterLength");
                    if (iOff != -1) { geoFHW_RightWaterLength = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("AtLevel");
                    if (iOff != -1) { geoFHW_RightAtLevel = NWK11[iRight].ArrayValuesD[iOff][0]; }
                }

                // These values are looked up on the GeoFHWA node itself, after its side sub-nodes.
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("Datum");
                if (iOff != -1) { geoFHW_Datum = NWK11[iGeoFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("StagPt");
                // StagPt uses the same case-insensitive "true" test as the other booleans; its
                // default stays true when the entry is absent.
                if (iOff != -1) { geoFHW_StagPt = NWK11[iGeoFHWA].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("StagDown");
                if (iOff != -1) { geoFHW_StagDown = NWK11[iGeoFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("StagUp");
                if (iOff != -1) { geoFHW_StagUp = NWK11[iGeoFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("UseSlope");
                if (iOff != -1) { geoFHW_UseSlope = NWK11[iGeoFHWA].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("Slope");
                if (iOff != -1) { geoFHW_Slope = NWK11[iGeoFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoFHWA].GetLabelFirstIndex("DatumDown");
                if (iOff != -1) { geoFHW_DatumDown = NWK11[iGeoFHWA].ArrayValuesD[iOff][0]; }

                // Result marks are rows of four numbers. They are read with the same contiguous
                // "Row" scan as the low chord.
                Int32 iXZResMark = NWK11[iGeoFHWA].GetSubNodeFirstIndex(NWK11, "XZResMark");
                if (iXZResMark != -1)
                {
                    iOff = NWK11[iXZResMark].GetLabelFirstIndex("Row");
                    if (iOff != -1)
                    {
                        List<double> x_rm = new List<double>();
                        List<double> z_rm = new List<double>();
                        List<double> r_rm = new List<double>();
                        List<Int32> m_rm = new List<Int32>();
                        // Same stopping rule as the low-chord loop: the scan ends at the first
                        // label that is not "Row" or at the end of the labels.
                        while (iOff < NWK11[iXZResMark].ArrayLabels.Count &&
                               NWK11[iXZResMark].ArrayLabels[iOff].Equals("Row", StringComparison.OrdinalIgnoreCase))
                        {
                            x_rm.Add(NWK11[iXZResMark].ArrayValuesD[iOff][0]);
                            z_rm.Add(NWK11[iXZResMark].ArrayValuesD[iOff][1]);
                            r_rm.Add(NWK11[iXZResMark].ArrayValuesD[iOff][2]);
                            // The fourth column is truncated into an integer, so a stored 2 gives
                            // 2 and a stored 1.7 gives 1.
                            m_rm.Add((Int32)NWK11[iXZResMark].ArrayValuesD[iOff][3]);
                            iOff++;
                        }
                        // All four arrays and the count come from lists filled in the same pass,
                        // so they always share one length.
                        nXZResMark = x_rm.Count;
                        aXZResMarkX = x_rm.ToArray();
                        aXZResMarkZ = z_rm.ToArray();
                        aXZResMarkR = r_rm.ToArray();
                        aXZResMarkM = m_rm.ToArray();
                    }
                }

                // The downstream marks use the same four-column layout but fresh lists, so their
                // rows never mix with the upstream ones.
                Int32 iXZResMarkDown = NWK11[iGeoFHWA].GetSubNodeFirstIndex(NWK11, "XZResMarkDown");
                if (iXZResMarkDown != -1)
                {
                    iOff = NWK11[iXZResMarkDown].GetLabelFirstIndex("Row");
                    if (iOff != -1)
                    {
                        List<double> x_rm = new List<double>();
                        List<double> z_rm = new List<double>();
                        List<double> r_rm = new List<double>();
                        List<Int32> m_rm = new List<Int32>();
                        while (iOff < NWK11[iXZResMarkDown].ArrayLabels.Count &&
                               NWK11[iXZResMarkDown].ArrayLabels[iOff].Equals("Row", StringComparison.OrdinalIgnoreCase))
                        {
                            x_rm.Add(NWK11[iXZResMarkDown].ArrayValuesD[iOff][0]);
                            z_rm.Add(NWK11[iXZResMarkDown].ArrayValuesD[iOff][1]);
                            r_rm.Add(NWK11[iXZResMarkDown].ArrayValuesD[iOff][2]);
                            m_rm.Add((Int32)NWK11[iXZResMarkDown].ArrayValuesD[iOff][3]);
                            iOff++;
                        }
                        nXZResMarkDown = x_rm.Count;
                        aXZResMarkDownX = x_rm.ToArray();
                        aXZResMarkDownZ = z_rm.ToArray();
                        aXZResMarkDownR = r_rm.ToArray();
                        aXZResMarkDownM = m_rm.ToArray();
                    }
                }
            }

            // LossFHWA has One, Left and Right sub-nodes, each with seven booleans and nine
            // numbers, followed by shared values on LossFHWA itself. A missing side sub-node
            // leaves that side's switches all true and its numbers at 0.
            Int32 iLossFHWA = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "LossFHWA");
            if (iLossFHWA != -1)
            {
                // One
                Int32 iOne = NWK11[iLossFHWA].GetSubNodeFirstIndex(NWK11, "One");
                if (iOne != -1)
                {
                    iOff = NWK11[iOne].GetLabelFirstIndex("AveD");
                    if (iOff != -1) { lossFHWA_OneAveD = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("Baco");
                    if (iOff != -1) { lossFHWA_OneBaco = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("Emba");
                    if (iOff != -1) { lossFHWA_OneEmba = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("Entr");
                    if (iOff != -1) { lossFHWA_OneEntr = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("Frou");
                    if (iOff != -1) { lossFHWA_OneFrou = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("Spur");
                    if (iOff != -1) { lossFHWA_OneSpur = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("Wing");
                    if (iOff != -1) { lossFHWA_OneWing = NWK11[iOne].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iOne].GetLabelFirstIndex("EntAngle");
                    if (iOff != -1) { lossFHWA_OneEntAngle = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("EntRad");
                    if (iOff != -1) { lossFHWA_OneEntRad = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("EntType");
                    // EntType and, further down, SpurType are the two integer fields of each side
                    // and are truncated by the cast.
                    if (iOff != -1) { lossFHWA_OneEntType = (Int32)NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("EntWidth");
                    if (iOff != -1) { lossFHWA_OneEntWidth = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("SpurAngle");
                    if (iOff != -1) { lossFHWA_OneSpurAngle = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("SpurLeng");
                    if (iOff != -1) { lossFHWA_OneSpurLeng = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("SpurOff");
                    if (iOff != -1) { lossFHWA_OneSpurOff = NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("SpurType");
                    if (iOff != -1) { lossFHWA_OneSpurType = (Int32)NWK11[iOne].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iOne].GetLabelFirstIndex("WingAngle");
                    if (iOff != -1) { lossFHWA_OneWingAngle = NWK11[iOne].ArrayValuesD[iOff][0]; }
                }

                // Left
                Int32 iLeft = NWK11[iLossFHWA].GetSubNodeFirstIndex(NWK11, "Left");
                if (iLeft != -1)
                {
                    iOff = NWK11[iLeft].GetLabelFirstIndex("AveD");
                    if (iOff != -1) { lossFHWA_LeftAveD = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("Baco");
                    if (iOff != -1) { lossFHWA_LeftBaco = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("Emba");
                    if (iOff != -1) { lossFHWA_LeftEmba = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("Entr");
                    if (iOff != -1) { lossFHWA_LeftEntr = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("Frou");
                    if (iOff != -1) { lossFHWA_LeftFrou = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("Spur");
                    if (iOff != -1) { lossFHWA_LeftSpur = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("Wing");
                    if (iOff != -1) { lossFHWA_LeftWing = NWK11[iLeft].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("EntAngle");
                    if (iOff != -1) { lossFHWA_LeftEntAngle = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("EntRad");
                    if (iOff != -1) { lossFHWA_LeftEntRad = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("EntType");
                    if (iOff != -1) { lossFHWA_LeftEntType = (Int32)NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("EntWidth");
                    if (iOff != -1) { lossFHWA_LeftEntWidth = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("SpurAngle");
                    if (iOff != -1) { lossFHWA_LeftSpurAngle = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("SpurLeng");
                    if (iOff != -1) { lossFHWA_LeftSpurLeng = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("SpurOff");
                    if (iOff != -1) { lossFHWA_LeftSpurOff = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("SpurType");
                    if (iOff != -1) { lossFHWA_LeftSpurType = (Int32)NWK11[iLeft].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iLeft].GetLabelFirstIndex("WingAngle");
                    if (iOff != -1) { lossFHWA_LeftWingAngle = NWK11[iLeft].ArrayValuesD[iOff][0]; }
                }

                // Right
                Int32 iRight = NWK11[iLossFHWA].GetSubNodeFirstIndex(NWK11, "Right");
                if (iRight != -1)
                {
                    iOff = NWK11[iRight].GetLabelFirstIndex("AveD");
                    if (iOff != -1) { lossFHWA_RightAveD = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("Baco");
                    if (iOff != -1) { lossFHWA_RightBaco = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("Emba");
                    if (iOff != -1) { lossFHWA_RightEmba = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("Entr");
                    if (iOff != -1) { lossFHWA_RightEntr = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("Frou");
                    if (iOff != -1) { lossFHWA_RightFrou = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("Spur");
                    if (iOff != -1) { lossFHWA_RightSpur = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("Wing");
                    if (iOff != -1) { lossFHWA_RightWing = NWK11[iRight].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                    iOff = NWK11[iRight].GetLabelFirstIndex("EntAngle");
                    if (iOff != -1) { lossFHWA_RightEntAngle = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("EntRad");
                    if (iOff != -1) { lossFHWA_RightEntRad = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("EntType");
                    if (iOff != -1) { lossFHWA_RightEntType = (Int32)NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("EntWidth");
                    if (iOff != -1) { lossFHWA_RightEntWidth = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("SpurAngle");
                    if (iOff != -1) { lossFHWA_RightSpurAngle = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("SpurLeng");
                    if (iOff != -1) { lossFHWA_RightSpurLeng = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("SpurOff");
                    if (iOff != -1) { lossFHWA_RightSpurOff = NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("SpurType");
                    if (iOff != -1) { lossFHWA_RightSpurType = (Int32)NWK11[iRight].ArrayValuesD[iOff][0]; }
                    iOff = NWK11[iRight].GetLabelFirstIndex("WingAngle");
                    if (iOff != -1) { lossFHWA_RightWingAngle = NWK11[iRight].ArrayValuesD[iOff][0]; }
                }

                // Additional parameters of FHWA losses
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("Eccen");
                if (iOff != -1) { lossFHWA_Eccen = NWK11[iLossFHWA].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("Pier");
                if (iOff != -1) { lossFHWA_Pier = NWK11[iLossFHWA].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("DisCoef");
                if (iOff != -1) { lossFHWA_DisCoef = NWK11[iLossFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("PierBp");
                if (iOff != -1) { lossFHWA_PierBp = NWK11[iLossFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("PierType");
                if (iOff != -1) { lossFHWA_PierType = (Int32)NWK11[iLossFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("ResistType");
                if (iOff != -1) { lossFHWA_ResistType = (Int32)NWK11[iLossFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("ResistValue");
                if (iOff != -1) { lossFHWA_ResistValue = NWK11[iLossFHWA].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossFHWA].GetLabelFirstIndex("Skew");
                if (iOff != -1) { lossFHWA_Skew = NWK11[iLossFHWA].ArrayValuesD[iOff][0]; }
            }

            // LossUSBPR is one flat node mixing booleans and numbers. OpenType, PierType and
            // ResistType are truncated to integers.
            Int32 iLossUSBPR = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "LossUSBPR");
            if (iLossUSBPR != -1)
            {
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("Baco");
                if (iOff != -1) { lossUSBPR_Baco = NWK11[iLossUSBPR].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("OpenType");
                if (iOff != -1) { lossUSBPR_OpenType = (Int32)NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("Velo");
                if (iOff != -1) { lossUSBPR_Velo = NWK11[iLossUSBPR].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("Skew");
                if (iOff != -1) { lossUSBPR_Skew = NWK11[iLossUSBPR].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("SkewAngle");
                if (iOff != -1) { lossUSBPR_SkewAngle = NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("Eccen");
                if (iOff != -1) { lossUSBPR_Eccen = NWK11[iLossUSBPR].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("DisCoef");
                if (iOff != -1) { lossUSBPR_DisCoef = NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("Pier");
                if (iOff != -1) { lossUSBPR_Pier = NWK11[iLossUSBPR].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("PierBp");
                if (iOff != -1) { lossUSBPR_PierBp = NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("PierType");
                if (iOff != -1) { lossUSBPR_PierType = (Int32)NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("ResistType");
                if (iOff != -1) { lossUSBPR_ResistType = (Int32)NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("ResistValue");
                if (iOff != -1) { lossUSBPR_ResistValue = NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("ContLoss");
                if (iOff != -1) { lossUSBPR_ContLoss = NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossUSBPR].GetLabelFirstIndex("ExpLoss");
                if (iOff != -1) { lossUSBPR_ExpLoss = NWK11[iLossUSBPR].ArrayValuesD[iOff][0]; }
            }

            // GeoBiery holds only numbers; each absent entry leaves its field at 0.
            Int32 iGeoBiery = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "GeoBiery");
            if (iGeoBiery != -1)
            {
                iOff = NWK11[iGeoBiery].GetLabelFirstIndex("LevelBottom");
                if (iOff != -1) { geoBiery_LevelBottom = NWK11[iGeoBiery].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoBiery].GetLabelFirstIndex("LevelTop");
                if (iOff != -1) { geoBiery_LevelTop = NWK11[iGeoBiery].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoBiery].GetLabelFirstIndex("Arches");
                if (iOff != -1) { geoBiery_Arches = NWK11[iGeoBiery].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoBiery].GetLabelFirstIndex("OpenWidth");
                if (iOff != -1) { geoBiery_OpenWidth = NWK11[iGeoBiery].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iGeoBiery].GetLabelFirstIndex("Radius");
                if (iOff != -1) { geoBiery_Radius = NWK11[iGeoBiery].ArrayValuesD[iOff][0]; }
            }

            // LossBiery has a numeric "DisCoef" and a boolean "CoefDis"; each label is looked up
            // separately, so the two never overwrite each other.
            Int32 iLossBiery = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "LossBiery");
            if (iLossBiery != -1)
            {
                iOff = NWK11[iLossBiery].GetLabelFirstIndex("Piers");
                if (iOff != -1) { lossBiery_Piers = NWK11[iLossBiery].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossBiery].GetLabelFirstIndex("DisCoef");
                if (iOff != -1) { lossBiery_DisCoef = NWK11[iLossBiery].ArrayValuesD[iOff][0]; }
                iOff = NWK11[iLossBiery].GetLabelFirstIndex("CoefDis");
                if (iOff != -1) { lossBiery_CoefDis = NWK11[iLossBiery].ArrayValuesS[iOff][0].Equals("true", StringComparison.OrdinalIgnoreCase); }
            }

            // Tables are stored as raw entry arrays, not parsed into named fields, so their layout
            // is kept as found.
            Int32 iTables = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Tables");
            if (iTables != -1)
            {
                // The lists are replaced only when Tables has children; an empty Tables node
                // leaves the empty lists from the default constructor in place.
                if (NWK11[iTables].SubNodeIndexes.Count > 0)
                {
                    tableValuesD = new List<double[][]>();
                    tableValuesS = new List<string[][]>();
                    // Every value in the Tables node's SubNodeIndexes is used directly as a node
                    // index. This relies on Tables holding only child nodes and no value lines;
                    // AppendNWK11 adds none to it.
                    foreach (Int32 iTable in NWK11[iTables].SubNodeIndexes)
                    {
                        // Values and strings of one table are added in the same iteration, which
                        // keeps index k of both lists pointing at the same table.
                        tableValuesD.Add(NWK11[iTable].ArrayValuesD.ToArray());
                        tableValuesS.Add(NWK11[iTable].ArrayValuesS.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Writes this bridge as a new bridge_data node, building its sub-nodes in a fixed order:
        /// top-level values, Options, Submergence, Overflow, GeoFHWA, LossFHWA, LossUSBPR,
        /// GeoBiery, LossBiery and Tables. subOf picks the parent of a new BRIDGE node; -1 means
        /// node 0. Every call appends another bridge_data, so writing the same object twice yields
        /// two copies.
        /// </summary>
        public void AppendNWK11(ref MIKE_PFS_node[] NWK11, int subOf)
        {
            // The first BRIDGE node found anywhere in the array is reused, so successive calls
            // place every bridge under that one node.
            Int32 iBridge = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "BRIDGE");
            if (iBridge == -1)
            { // add extra node of BRIDGE
                // With subOf = -1 the new BRIDGE node becomes a child of node 0; with subOf = 5 it
                // becomes a child of node 5.
                iBridge = NWK11[(subOf != -1 ? subOf : 0)].AppendSubNode(ref NWK11);
                NWK11[iBridge].Label = "BRIDGE";
            }
            // Indexes returned by AppendSubNode stay valid after later appends because the code
            // holds only integers, while NWK11 itself may be replaced through ref.
            Int32 iData = NWK11[iBridge].AppendSubNode(ref NWK11);
            NWK11[iData].Label = "bridge_data";

            // parameter data
            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("BranchName");
            NWK11[iData].ArrayValuesCount.Add(1);
            // String values use type code 1, carry the text in ArrayValuesS and leave a
            // one-element zero array in ArrayValuesD.
            NWK11[iData].ArrayValuesType.Add(new byte[] { 1 });
            NWK11[iData].ArrayValuesS.Add(new string[] { branchName });
            NWK11[iData].ArrayValuesD.Add(new double[1]);

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("Chainage");
            NWK11[iData].ArrayValuesCount.Add(1);
            // Numeric values use new byte[1], a single zero type code, with a one-element null
            // string array and the number in ArrayValuesD.
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { chainage });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("ID");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[] { 1 });
            NWK11[iData].ArrayValuesS.Add(new string[] { label });
            NWK11[iData].ArrayValuesD.Add(new double[1]);

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("TopoID");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[] { 1 });
            NWK11[iData].ArrayValuesS.Add(new string[] { topoId });
            NWK11[iData].ArrayValuesD.Add(new double[1]);

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("Type");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            // type is an Int32 and is widened to double here; the reader casts it back.
            NWK11[iData].ArrayValuesD.Add(new double[] { type });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("ChannelWidth");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { channelWidth });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("SectionArea");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { sectionArea });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("DragCoef");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { dragCoef });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("CConst");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { cConst });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("UpstreamWidth");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { upstreamWidth });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("TotalWidth");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { totalWidth });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("BridgeID");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            // bridgeID, culvertRow and weirRow are widened to double the same way as type.
            NWK11[iData].ArrayValuesD.Add(new double[] { bridgeID });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("CulvertRow");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { culvertRow });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("WeirRow");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { weirRow });

            NWK11[iData].SubNodeIndexes.Add(-1);
            NWK11[iData].ArrayLabels.Add("HorizOffset");
            NWK11[iData].ArrayValuesCount.Add(1);
            NWK11[iData].ArrayValuesType.Add(new byte[1]);
            NWK11[iData].ArrayValuesS.Add(new string[1]);
            NWK11[iData].ArrayValuesD.Add(new double[] { horizOffset });

            // Options
            int iOptions = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iOptions].Label = "Options";

            // bTmp is reused for every boolean. Booleans are written as lowercase "true" or
            // "false" with type code 3 and a zero number; the reader accepts any case.
            string bTmp = okSubmergence ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("Submergence");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okOverflow ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("Overflow");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okSkewness ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("Skewness");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okEccentricity ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("Eccentricity");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okMultiWayOpen ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("MultiWayOpen");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okAsymmOpen ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("AsymmOpen");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okSpurDykes ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("SpurDykes");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okPiers ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("Piers");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            bTmp = okPiersPiles ? "true" : "false";
            NWK11[iOptions].SubNodeIndexes.Add(-1);
            NWK11[iOptions].ArrayLabels.Add("PiersPiles");
            NWK11[iOptions].ArrayValuesCount.Add(1);
            NWK11[iOptions].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOptions].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOptions].ArrayValuesD.Add(new double[1]);

            // Submergence is appended after Options; the reader finds each part by name, so this
            // order matters only for the layout of the written nodes.
            Int32 iSubmergence = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iSubmergence].Label = "Submergence";

            NWK11[iSubmergence].SubNodeIndexes.Add(-1);
            NWK11[iSubmergence].ArrayLabels.Add("Mode");
            NWK11[iSubmergence].ArrayValuesCount.Add(1);
            // new byte[] { 0 } holds the same single zero as new byte[1], so these entries carry
            // the same type code as the other numeric lines.
            NWK11[iSubmergence].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iSubmergence].ArrayValuesS.Add(new string[1]);
            NWK11[iSubmergence].ArrayValuesD.Add(new double[] { submergenceMode });

            NWK11[iSubmergence].SubNodeIndexes.Add(-1);
            NWK11[iSubmergence].ArrayLabels.Add("LevelBottom");
            NWK11[iSubmergence].ArrayValuesCount.Add(1);
            NWK11[iSubmergence].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iSubmergence].ArrayValuesS.Add(new string[1]);
            NWK11[iSubmergence].ArrayValuesD.Add(new double[] { submergenceLevelBottom });

            bTmp = submergenceUseDef ? "true" : "false";
            NWK11[iSubmergence].SubNodeIndexes.Add(-1);
            NWK11[iSubmergence].ArrayLabels.Add("UseDef");
            NWK11[iSubmergence].ArrayValuesCount.Add(1);
            NWK11[iSubmergence].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iSubmergence].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iSubmergence].ArrayValuesD.Add(new double[1]);

            // CoefDeck is nested inside Submergence, as the reader expects.
            Int32 iCoefDeck = NWK11[iSubmergence].AppendSubNode(ref NWK11);
            NWK11[iCoefDeck].Label = "CoefDeck";
            
            NWK11[iCoefDeck].SubNodeIndexes.Add(-1);
            NWK11[iCoefDeck].ArrayLabels.Add("ContLoss");
            NWK11[iCoefDeck].ArrayValuesCount.Add(1);
            NWK11[iCoefDeck].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iCoefDeck].ArrayValuesS.Add(new string[1]);
            NWK11[iCoefDeck].ArrayValuesD.Add(new double[] { submergenceCoefDeckContLoss });

            NWK11[iCoefDeck].SubNodeIndexes.Add(-1);
            NWK11[iCoefDeck].ArrayLabels.Add("ExpLoss");
            NWK11[iCoefDeck].ArrayValuesCount.Add(1);
            NWK11[iCoefDeck].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iCoefDeck].ArrayValuesS.Add(new string[1]);
            NWK11[iCoefDeck].ArrayValuesD.Add(new double[] { submergenceCoefDeckExpLoss });

            NWK11[iCoefDeck].SubNodeIndexes.Add(-1);
            NWK11[iCoefDeck].ArrayLabels.Add("CoefDis");
            NWK11[iCoefDeck].ArrayValuesCount.Add(1);
            NWK11[iCoefDeck].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iCoefDeck].ArrayValuesS.Add(new string[1]);
            NWK11[iCoefDeck].ArrayValuesD.Add(new double[] { submergenceCoefDeckCoefDis });

            // XZLowChord is always created, even with no points; the reader then finds no "Row"
            // and keeps empty arrays, so an empty profile round-trips as empty.
            Int32 iXZ_lc = NWK11[iCoefDeck].AppendSubNode(ref NWK11);
            NWK11[iXZ_lc].Label = "XZLowChord";

            // Each point becomes one "Row" line with two numbers and two zero type codes;
            // nXZLowChord must not exceed either array's length.
            for (Int32 i = 0; i < nXZLowChord; i++)
            {
                NWK11[iXZ_lc].SubNodeIndexes.Add(-1);
                NWK11[iXZ_lc].ArrayLabels.Add("Row");
                NWK11[iXZ_lc].ArrayValuesCount.Add(2);
                NWK11[iXZ_lc].ArrayValuesType.Add(new byte[2]);
                NWK11[iXZ_lc].ArrayValuesS.Add(new string[2]);
                NWK11[iXZ_lc].ArrayValuesD.Add(new double[] { aXZLowChordX[i], aXZLowChordZ[i] });
            }

            // Overflow
            Int32 iOverflow = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iOverflow].Label = "Overflow";

            NWK11[iOverflow].SubNodeIndexes.Add(-1);
            NWK11[iOverflow].ArrayLabels.Add("Mode");
            NWK11[iOverflow].ArrayValuesCount.Add(1);
            NWK11[iOverflow].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iOverflow].ArrayValuesS.Add(new string[1]);
            NWK11[iOverflow].ArrayValuesD.Add(new double[] { overflowMode });

            NWK11[iOverflow].SubNodeIndexes.Add(-1);
            NWK11[iOverflow].ArrayLabels.Add("LevelTop");
            NWK11[iOverflow].ArrayValuesCount.Add(1);
            NWK11[iOverflow].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iOverflow].ArrayValuesS.Add(new string[1]);
            NWK11[iOverflow].ArrayValuesD.Add(new double[] { overflowLevelTop });

            NWK11[iOverflow].SubNodeIndexes.Add(-1);
            NWK11[iOverflow].ArrayLabels.Add("Length");
            NWK11[iOverflow].ArrayValuesCount.Add(1);
            NWK11[iOverflow].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iOverflow].ArrayValuesS.Add(new string[1]);
            NWK11[iOverflow].ArrayValuesD.Add(new double[] { overflowLength });

            NWK11[iOverflow].SubNodeIndexes.Add(-1);
            NWK11[iOverflow].ArrayLabels.Add("Surface");
            NWK11[iOverflow].ArrayValuesCount.Add(1);
            NWK11[iOverflow].ArrayValuesType.Add(new byte[] { 0 });
            NWK11[iOverflow].ArrayValuesS.Add(new string[1]);
            NWK11[iOverflow].ArrayValuesD.Add(new double[] { overflowSurface });

            bTmp = overflowUseDef ? "true" : "false";
            NWK11[iOverflow].SubNodeIndexes.Add(-1);
            NWK11[iOverflow].ArrayLabels.Add("UseDef");
            NWK11[iOverflow].ArrayValuesCount.Add(1);
            NWK11[iOverflow].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOverflow].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOverflow].ArrayValuesD.Add(new double[1]);

            // GeoFHWA gets its three side sub-nodes first, then its own values and finally two row
            // tables. iOne, iLeft and iRight are declared here and reused later for the LossFHWA
            // side nodes.
            Int32 iGeoFHWA = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iGeoFHWA].Label = "GeoFHWA";

            // The four geometry values of One are written as numbers with single zero type codes.
            Int32 iOne = NWK11[iGeoFHWA].AppendSubNode(ref NWK11);
            NWK11[iOne].Label = "One";

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("OpeningNb");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { geoFHW_OneOpeningNb });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("EmbSlope1");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { geoFHW_OneEmbSlope1 });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("WaterLength");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { geoFHW_OneWaterLength });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("AtLevel");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { geoFHW_OneAtLevel });

            // Left repeats the four labels of One with the left-side fields.
            Int32 iLeft = NWK11[iGeoFHWA].AppendSubNode(ref NWK11);
            NWK11[iLeft].Label = "Left";

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("OpeningNb");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftOpeningNb });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("EmbSlope1");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftEmbSlope1 });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("WaterLength");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftWaterLength });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("AtLevel");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftAtLevel });

            // Right repeats the four labels of One with the right-side fields.
            Int32 iRight = NWK11[iGeoFHWA].AppendSubNode(ref NWK11);
            NWK11[iRight].Label = "Right";

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("OpeningNb");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { geoFHW_RightOpeningNb });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("EmbSlope1");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { geoFHW_RightEmbSlope1 });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("WaterLength");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { geoFHW_RightWaterLength });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("AtLevel");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { geoFHW_RightAtLevel });

            // These values go on the GeoFHWA node itself; the reader looks them up there by label.
            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("Datum");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[] { geoFHW_Datum });

            // StagPt and UseSlope are the two booleans of GeoFHWA and follow the "true"/"false"
            // text pattern.
            bTmp = geoFHW_StagPt ? "true" : "false";
            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("StagPt");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[1]);

            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("StagDown");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[] { geoFHW_StagDown });

            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("StagUp");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[] { geoFHW_StagUp });

            bTmp = geoFHW_UseSlope ? "true" : "false";
            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("UseSlope");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[1]);

            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("Slope");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[] { geoFHW_Slope });

            NWK11[iGeoFHWA].SubNodeIndexes.Add(-1);
            NWK11[iGeoFHWA].ArrayLabels.Add("DatumDown");
            NWK11[iGeoFHWA].ArrayValuesCount.Add(1);
            NWK11[iGeoFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoFHWA].ArrayValuesD.Add(new double[] { geoFHW_DatumDown });

            // Upstream result marks; the node is created even when nXZResMark is 0.
            Int32 iXZ_rm = NWK11[iGeoFHWA].AppendSubNode(ref NWK11);
            NWK11[iXZ_rm].Label = "XZResMark";

            for (Int32 i = 0; i < nXZResMark; i++)
            {
                NWK11[iXZ_rm].SubNodeIndexes.Add(-1);
                NWK11[iXZ_rm].ArrayLabels.Add("Row");
                NWK11[iXZ_rm].ArrayValuesCount.Add(4);
                NWK11[iXZ_rm].ArrayValuesType.Add(new byte[4]);
                NWK11[iXZ_rm].ArrayValuesS.Add(new string[4]);
                // Each row stores X, Z, R and the integer M widened to double, matching the four
                // columns the reader takes back.
                NWK11[iXZ_rm].ArrayValuesD.Add(new double[] { aXZResMarkX[i], aXZResMarkZ[i], aXZResMarkR[i], aXZResMarkM[i] });
            }

            // Downstream marks use the same four-value rows under XZResMarkDown.
            Int32 iXZ_rm_Down = NWK11[iGeoFHWA].AppendSubNode(ref NWK11);
            NWK11[iXZ_rm_Down].Label = "XZResMarkDown";

            for (Int32 i = 0; i < nXZResMarkDown; i++)
            {
                NWK11[iXZ_rm_Down].SubNodeIndexes.Add(-1);
                NWK11[iXZ_rm_Down].ArrayLabels.Add("Row");
                NWK11[iXZ_rm_Down].ArrayValuesCount.Add(4);
                NWK11[iXZ_rm_Down].ArrayValuesType.Add(new byte[4]);
                NWK11[iXZ_rm_Down].ArrayValuesS.Add(new string[4]);
                NWK11[iXZ_rm_Down].ArrayValuesD.Add(new double[] { aXZResMarkDownX[i], aXZResMarkDownZ[i], aXZResMarkDownR[i], aXZResMarkDownM[i] });
            }


            // LossFHWA (fhw)
            int iLossFHWA = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iLossFHWA].Label = "LossFHWA";

            // One
            iOne = NWK11[iLossFHWA].AppendSubNode(ref NWK11);
            NWK11[iOne].Label = "One";

           
            // The seven side switches are written first, each as "true" or "false" text with type
            // code 3.
            bTmp = lossFHWA_OneAveD ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("AveD");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_OneBaco ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("Baco");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_OneEmba ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("Emba");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_OneEntr ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("Entr");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_OneFrou ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("Frou");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_OneSpur ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("Spur");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_OneWing ? "true" : "false";
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("Wing");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iOne].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iOne].ArrayValuesD.Add(new double[1]);

            // After the switches come nine numbers per side; EntType and SpurType are integers
            // widened to double.
            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("EntAngle");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntAngle });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("EntRad");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntRad });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("EntType");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntType });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("EntWidth");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntWidth });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("SpurAngle");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurAngle });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("SpurLeng");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurLeng });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("SpurOff");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurOff });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("SpurType");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurType });

            NWK11[iOne].SubNodeIndexes.Add(-1);
            NWK11[iOne].ArrayLabels.Add("WingAngle");
            NWK11[iOne].ArrayValuesCount.Add(1);
            NWK11[iOne].ArrayValuesType.Add(new byte[1]);
            NWK11[iOne].ArrayValuesS.Add(new string[1]);
            NWK11[iOne].ArrayValuesD.Add(new double[] { lossFHWA_OneWingAngle });

            // Left
            iLeft = NWK11[iLossFHWA].AppendSubNode(ref NWK11);
            NWK11[iLeft].Label = "Left";

           
            bTmp = lossFHWA_LeftAveD ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("AveD");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_LeftBaco ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("Baco");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_LeftEmba ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("Emba");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_LeftEntr ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("Entr");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_LeftFrou ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("Frou");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_LeftSpur ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("Spur");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_LeftWing ? "true" : "false";
            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("Wing");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLeft].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLeft].ArrayValuesD.Add(new double[1]);

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("EntAngle");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntAngle });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("EntRad");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntRad });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("EntType");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntType });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("EntWidth");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntWidth });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("SpurAngle");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurAngle });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("SpurLeng");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurLeng });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("SpurOff");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurOff });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("SpurType");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurType });

            NWK11[iLeft].SubNodeIndexes.Add(-1);
            NWK11[iLeft].ArrayLabels.Add("WingAngle");
            NWK11[iLeft].ArrayValuesCount.Add(1);
            NWK11[iLeft].ArrayValuesType.Add(new byte[1]);
            NWK11[iLeft].ArrayValuesS.Add(new string[1]);
            NWK11[iLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftWingAngle });

            // Right
            iRight = NWK11[iLossFHWA].AppendSubNode(ref NWK11);
            NWK11[iRight].Label = "Right";

            
            bTmp = lossFHWA_RightAveD ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("AveD");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_RightBaco ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("Baco");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_RightEmba ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("Emba");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_RightEntr ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("Entr");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_RightFrou ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("Frou");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_RightSpur ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("Spur");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_RightWing ? "true" : "false";
            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("Wing");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iRight].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iRight].ArrayValuesD.Add(new double[1]);

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("EntAngle");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntAngle });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("EntRad");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntRad });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("EntType");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntType });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("EntWidth");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntWidth });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("SpurAngle");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurAngle });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("SpurLeng");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurLeng });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("SpurOff");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurOff });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("SpurType");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurType });

            NWK11[iRight].SubNodeIndexes.Add(-1);
            NWK11[iRight].ArrayLabels.Add("WingAngle");
            NWK11[iRight].ArrayValuesCount.Add(1);
            NWK11[iRight].ArrayValuesType.Add(new byte[1]);
            NWK11[iRight].ArrayValuesS.Add(new string[1]);
            NWK11[iRight].ArrayValuesD.Add(new double[] { lossFHWA_RightWingAngle });

            // The shared FHWA values go on LossFHWA itself after the three side nodes: two
            // booleans, then five numbers.
            bTmp = lossFHWA_Eccen ? "true" : "false";
            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("Eccen");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[1]);

            bTmp = lossFHWA_Pier ? "true" : "false";
            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("Pier");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[1]);

            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("DisCoef");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_DisCoef });

            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("PierBp");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_PierBp });

            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("PierType");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_PierType });

            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("ResistType");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_ResistType });

            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("ResistValue");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_ResistValue });

            NWK11[iLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[iLossFHWA].ArrayLabels.Add("Skew");
            NWK11[iLossFHWA].ArrayValuesCount.Add(1);
            NWK11[iLossFHWA].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossFHWA].ArrayValuesS.Add(new string[1]);
            NWK11[iLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_Skew });

            // LossUSBPR
            Int32 iLossUSBPR = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iLossUSBPR].Label = "LossUSBPR";
            
            bTmp = lossUSBPR_Baco ? "true" : "false";
            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("Baco");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[1]);

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("OpenType");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_OpenType });

            bTmp = lossUSBPR_Velo ? "true" : "false";
            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("Velo");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[1]);

            bTmp = lossUSBPR_Skew ? "true" : "false";
            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("Skew");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[1]);

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("SkewAngle");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_SkewAngle });

            bTmp = lossUSBPR_Eccen ? "true" : "false";
            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("Eccen");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[1]);

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("DisCoef");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_DisCoef });

            bTmp = lossUSBPR_Pier ? "true" : "false";
            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("Pier");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[1]);

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("PierBp");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_PierBp });

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("PierType");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_PierType });

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("ResistType");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ResistType });

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("ResistValue");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ResistValue });

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("ContLoss");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ContLoss });

            NWK11[iLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[iLossUSBPR].ArrayLabels.Add("ExpLoss");
            NWK11[iLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[iLossUSBPR].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossUSBPR].ArrayValuesS.Add(new string[1]);
            NWK11[iLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ExpLoss });

            // GeoBiery
            int iGeoBiery = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iGeoBiery].Label = "GeoBiery";

            NWK11[iGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[iGeoBiery].ArrayLabels.Add("LevelBottom");
            NWK11[iGeoBiery].ArrayValuesCount.Add(1);
            NWK11[iGeoBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_LevelBottom });

            NWK11[iGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[iGeoBiery].ArrayLabels.Add("LevelTop");
            NWK11[iGeoBiery].ArrayValuesCount.Add(1);
            NWK11[iGeoBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_LevelTop });

            NWK11[iGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[iGeoBiery].ArrayLabels.Add("Arches");
            NWK11[iGeoBiery].ArrayValuesCount.Add(1);
            NWK11[iGeoBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_Arches });

            NWK11[iGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[iGeoBiery].ArrayLabels.Add("OpenWidth");
            NWK11[iGeoBiery].ArrayValuesCount.Add(1);
            NWK11[iGeoBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_OpenWidth });

            NWK11[iGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[iGeoBiery].ArrayLabels.Add("Radius");
            NWK11[iGeoBiery].ArrayValuesCount.Add(1);
            NWK11[iGeoBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iGeoBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_Radius });

            // LossBiery
            int iLossBiery = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iLossBiery].Label = "LossBiery";

            NWK11[iLossBiery].SubNodeIndexes.Add(-1);
            NWK11[iLossBiery].ArrayLabels.Add("Piers");
            NWK11[iLossBiery].ArrayValuesCount.Add(1);
            NWK11[iLossBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iLossBiery].ArrayValuesD.Add(new double[] { lossBiery_Piers });

            NWK11[iLossBiery].SubNodeIndexes.Add(-1);
            NWK11[iLossBiery].ArrayLabels.Add("DisCoef");
            NWK11[iLossBiery].ArrayValuesCount.Add(1);
            NWK11[iLossBiery].ArrayValuesType.Add(new byte[1]);
            NWK11[iLossBiery].ArrayValuesS.Add(new string[1]);
            NWK11[iLossBiery].ArrayValuesD.Add(new double[] { lossBiery_DisCoef });

            bTmp = lossBiery_CoefDis ? "true" : "false";
            NWK11[iLossBiery].SubNodeIndexes.Add(-1);
            NWK11[iLossBiery].ArrayLabels.Add("CoefDis");
            NWK11[iLossBiery].ArrayValuesCount.Add(1);
            NWK11[iLossBiery].ArrayValuesType.Add(new byte[] { 3 });
            NWK11[iLossBiery].ArrayValuesS.Add(new string[] { bTmp });
            NWK11[iLossBiery].ArrayValuesD.Add(new double[1]);

            // The Tables node receives three fixed tables built from constants, not from
            // tableValuesD or tableValuesS, so whatever the reader stored in those lists does not
            // reach the output.
            Int32 iTables = NWK11[iData].AppendSubNode(ref NWK11);
            NWK11[iTables].Label = "Tables";

            

            // Each table is a "Table" child with six lines: TableType, AxisLabels, Content_Name,
            // size, i and tab.
            Int32 iTable = NWK11[iTables].AppendSubNode(ref NWK11);
            NWK11[iTable].Label = "Table";

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("TableType");
            // Three-number lines need ArrayValuesCount 3, three type codes and three string slots
            // so the parallel lists stay consistent.
            NWK11[iTable].ArrayValuesCount.Add(3);
            NWK11[iTable].ArrayValuesType.Add(new byte[3]);
            NWK11[iTable].ArrayValuesS.Add(new string[3]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 71, 1, 0 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("AxisLabels");
            NWK11[iTable].ArrayValuesCount.Add(2);
            // Two-string lines use type codes 1 and 1; the second string is empty.
            NWK11[iTable].ArrayValuesType.Add(new byte[] { 1, 1 });
            NWK11[iTable].ArrayValuesS.Add(new string[] { "hs/Lr", "" });
            NWK11[iTable].ArrayValuesD.Add(new double[2]);

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("Content_Name");
            NWK11[iTable].ArrayValuesCount.Add(2);
            NWK11[iTable].ArrayValuesType.Add(new byte[] { 1, 1 });
            NWK11[iTable].ArrayValuesS.Add(new string[] { "Coefficient of discharge Cf", "Road overflow #1" });
            NWK11[iTable].ArrayValuesD.Add(new double[2]);

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("size");
            NWK11[iTable].ArrayValuesCount.Add(3);
            NWK11[iTable].ArrayValuesType.Add(new byte[3]);
            NWK11[iTable].ArrayValuesS.Add(new string[3]);
            // The first number in size equals the number of values in i and in tab, 5 here.
            // Changing a table means updating that number together with both counts and the
            // lengths of the type and string arrays.
            NWK11[iTable].ArrayValuesD.Add(new double[] { 5, 0, 0 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("i");
            NWK11[iTable].ArrayValuesCount.Add(5);
            NWK11[iTable].ArrayValuesType.Add(new byte[5]);
            NWK11[iTable].ArrayValuesS.Add(new string[5]);
            // The i and tab lines each hold five numbers, as size declares.
            NWK11[iTable].ArrayValuesD.Add(new double[] { 0.15, 0.2, 0.25, 0.3, 0.35 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("tab");
            NWK11[iTable].ArrayValuesCount.Add(5);
            NWK11[iTable].ArrayValuesType.Add(new byte[5]);
            NWK11[iTable].ArrayValuesS.Add(new string[5]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 1.6839, 1.6921, 1.7004, 1.7032, 1.7059 });

            // Second fixed table, same six-line layout, with nine values.
            iTable = NWK11[iTables].AppendSubNode(ref NWK11);
            NWK11[iTable].Label = "Table";

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("TableType");
            NWK11[iTable].ArrayValuesCount.Add(3);
            NWK11[iTable].ArrayValuesType.Add(new byte[3]);
            NWK11[iTable].ArrayValuesS.Add(new string[3]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 72, 1, 0 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("AxisLabels");
            NWK11[iTable].ArrayValuesCount.Add(2);
            NWK11[iTable].ArrayValuesType.Add(new byte[] { 1, 1 });
            NWK11[iTable].ArrayValuesS.Add(new string[] { "H", "" });
            NWK11[iTable].ArrayValuesD.Add(new double[2]);

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("Content_Name");
            NWK11[iTable].ArrayValuesCount.Add(2);
            NWK11[iTable].ArrayValuesType.Add(new byte[] { 1, 1 });
            NWK11[iTable].ArrayValuesS.Add(new string[] { "Coefficient of discharge Cf", "Road overflow #2" });
            NWK11[iTable].ArrayValuesD.Add(new double[2]);

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("size");
            NWK11[iTable].ArrayValuesCount.Add(3);
            NWK11[iTable].ArrayValuesType.Add(new byte[3]);
            NWK11[iTable].ArrayValuesS.Add(new string[3]);
            // size gives 9, matching the nine values in the i and tab lines below.
            NWK11[iTable].ArrayValuesD.Add(new double[] {9, 0, 0});

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("i");
            NWK11[iTable].ArrayValuesCount.Add(9);
            NWK11[iTable].ArrayValuesType.Add(new byte[9]);
            NWK11[iTable].ArrayValuesS.Add(new string[9]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 0, 0.025, 0.05, 0.1, 0.15, 0.2, 0.25, 0.9, 1.2 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("tab");
            NWK11[iTable].ArrayValuesCount.Add(9);
            NWK11[iTable].ArrayValuesType.Add(new byte[9]);
            NWK11[iTable].ArrayValuesS.Add(new string[9]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 1.5734, 1.6149, 1.6314, 1.6563, 1.6701, 1.6733, 1.6739, 1.6811, 1.6817 });

            // Third fixed table, same layout as the first two, again with nine values.
            iTable = NWK11[iTables].AppendSubNode(ref NWK11);
            NWK11[iTable].Label = "Table";

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("TableType");
            NWK11[iTable].ArrayValuesCount.Add(3);
            NWK11[iTable].ArrayValuesType.Add(new byte[3]);
            NWK11[iTable].ArrayValuesS.Add(new string[3]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 73, 1, 0 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("AxisLabels");
            NWK11[iTable].ArrayValuesCount.Add(2);
            NWK11[iTable].ArrayValuesType.Add(new byte[] { 1, 1 });
            NWK11[iTable].ArrayValuesS.Add(new string[] { "ht/H", "" });
            NWK11[iTable].ArrayValuesD.Add(new double[2]);

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("Content_Name");
            NWK11[iTable].ArrayValuesCount.Add(2);
            NWK11[iTable].ArrayValuesType.Add(new byte[] { 1, 1 });
            NWK11[iTable].ArrayValuesS.Add(new string[] { "Submergence factor kt", "Road overflow #3" });
            NWK11[iTable].ArrayValuesD.Add(new double[2]);

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("size");
            NWK11[iTable].ArrayValuesCount.Add(3);
            NWK11[iTable].ArrayValuesType.Add(new byte[3]);
            NWK11[iTable].ArrayValuesS.Add(new string[3]);
            // size gives 9, matching the nine values in the i and tab lines below.
            NWK11[iTable].ArrayValuesD.Add(new double[] { 9, 0, 0 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("i");
            NWK11[iTable].ArrayValuesCount.Add(9);
            NWK11[iTable].ArrayValuesType.Add(new byte[9]);
            NWK11[iTable].ArrayValuesS.Add(new string[9]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 0.6, 0.7, 0.8, 0.85, 0.9, 0.925, 0.95, 0.975, 1 });

            NWK11[iTable].SubNodeIndexes.Add(-1);
            NWK11[iTable].ArrayLabels.Add("tab");
            NWK11[iTable].ArrayValuesCount.Add(9);
            NWK11[iTable].ArrayValuesType.Add(new byte[9]);
            NWK11[iTable].ArrayValuesS.Add(new string[9]);
            NWK11[iTable].ArrayValuesD.Add(new double[] { 1, 1, 1, 0.98, 0.92, 0.88, 0.80, 0.65, 0.45 });
        }

        /// <summary>
        /// Sets x and y to the point found on the branch named branchName at this chainage, using
        /// the branch array passed in. It must run after branchName and chainage are set; until
        /// then x and y stay 0.
        /// </summary>
        public void EvaluateXY(MIKE11_Branch[] br)
        {
            PointL pL = MIKE11_Branch.GetPointFromChainage(br, branchName, chainage);
            x = pL.X;
            y = pL.Y;            
        }

        /// <summary>
        /// Returns the display name at position type in sType; for example type 0 gives "FHWA
        /// WSPRO" and the default 2 gives "Submerged". A type outside 0 to 8 makes the array index
        /// throw IndexOutOfRangeException.
        /// </summary>
        public String GetTypeS()
        {
            return sType[type];
        }
    }
}
