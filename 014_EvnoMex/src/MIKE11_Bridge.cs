/*
 * Holds one bridge record as public fields and converts it to and from a flat MIKE_PFS_node array
 * whose nodes point to each other by index. The parameterless constructor sets every default. The
 * array constructor chains to it, then overwrites only the values it finds while walking from the
 * bridge node into named child sections such as Options, Submergence, GeoFHWA, LossFHWA,
 * LossUSBPR, GeoBiery, LossBiery and Tables. AppendNWK11 goes the other way, writing a bridge_data
 * node with the same labels under a shared BRIDGE node. EvaluateXY needs branchName and chainage
 * loaded first, and GetTypeS turns type into a name.
 */
using System;
using System.Collections.Generic;
using DHI.Mike1D.Generic;

namespace EvnoMex
{
    /// <summary>
    /// A plain data holder: every setting is a public field that callers may read or change
    /// directly, and nothing checks that counts such as nXZLowChord match the lengths of their
    /// arrays. The ok-prefixed booleans are the option switches. Fields prefixed by a section name
    /// (submergence, overflow, geoFHW_, lossFHWA_, lossUSBPR_, geoBiery_, lossBiery_) map one to
    /// one onto labels inside the child node of that name. The One, Left and Right infixes pick
    /// which of three same-shaped child nodes a value lives in.
    /// </summary>
    public class MIKE11_Bridge
    {
        // {BranchName}
        public string branchName;

        // {Chainage}
        public double chainage;

        // {ID}
        public string label;

        // {TopoID}
        public string topoId;

        // {HorizOffset}
        public double horizOffset;


        // {.}
        public int type;

        // {ChannelWidth}
        public double channelWidth;

        // {SectionArea}
        public double sectionArea;

        // {DragCoef}
        public double dragCoef;

        // {CConst}
        public double cConst;

        // {UpstreamWidth}
        public double upstreamWidth;

        // {TotalWidth}
        public double totalWidth;

        // {BridgeID}
        public int bridgeID;

        // {CulvertRow}
        public int culvertRow;

        // {WeirRow}
        public int weirRow;


        // {Options}

        // {Submergence}
        public bool okSubmergence;

        // {Overflow}
        public bool okOverflow;

        // {Skewness}
        public bool okSkewness;

        // {Eccentricity}
        public bool okEccentricity;

        // {MultiWayOpen}
        public bool okMultiWayOpen;

        // {AsymmOpen}
        public bool okAsymmOpen;

        // {SpurDykes}
        public bool okSpurDykes;

        // {Piers}
        public bool okPiers;

        // {PiersPiles}
        public bool okPiersPiles;


        // {Submergence}

        // {Mode}
        public int submergenceMode;

        // {LevelBottom}
        public double submergenceLevelBottom;

        // {UseDef}
        public bool submergenceUseDef;

        // {ContLoss}
        public double submergenceCoefDeckContLoss;

        // {ExpLoss}
        public double submergenceCoefDeckExpLoss;

        // {CoefDis}
        public double submergenceCoefDeckCoefDis;

        // {Row}
        public int nXZLowChord;

        // -- reference values for up to nXZLowChord
        public double[] aXZLowChordX;
        /// <summary>
        /// Parallel to aXZLowChordX: entry k of both arrays forms one Row pair, X first and Z
        /// second. AppendNWK11 reads both arrays up to nXZLowChord, so any direct edit must keep
        /// both at least that long.
        /// </summary>
        public double[] aXZLowChordZ;


        // {Overflow}

        // {Mode}
        public int overflowMode;

        // {LevelTop}
        public double overflowLevelTop;

        // {Length}
        public double overflowLength;

        // {Surface}
        public double overflowSurface;

        // {UseDef}
        public bool overflowUseDef;    


        // {GeoFHWA}

        // {One}

        // {OpeningNb}
        public double geoFHW_OneOpeningNb;

        // {EmbSlope1}
        public double geoFHW_OneEmbSlope1;

        // {WaterLength}
        public double geoFHW_OneWaterLength;

        // {AtLevel}
        public double geoFHW_OneAtLevel;


        // {Left}

        // {OpeningNb}
        public double geoFHW_LeftOpeningNb;

        // {EmbSlope1}
        public double geoFHW_LeftEmbSlope1;

        // {WaterLength}
        public double geoFHW_LeftWaterLength;

        // {AtLevel}
        public double geoFHW_LeftAtLevel;


        // {Right}

        // {OpeningNb}
        public double geoFHW_RightOpeningNb;

        // {EmbSlope1}
        public double geoFHW_RightEmbSlope1;

        // {WaterLength}
        public double geoFHW_RightWaterLength;

        // {AtLevel}
        public double geoFHW_RightAtLevel;


        // {Datum}
        public double geoFHW_Datum;

        // {StagPt}
        public bool geoFHW_StagPt;

        // {StagDown}
        public double geoFHW_StagDown;

        // {StagUp}
        public double geoFHW_StagUp;

        // {UseSlope}
        public bool geoFHW_UseSlope;

        // {Slope}
        public double geoFHW_Slope;

        // {DatumDown}
        public double geoFHW_DatumDown;


        // {XZResMark}

        // -- up to nXZResMark
        public int nXZResMark;
        /// <summary>
        /// First of four parallel columns filled from the Row entries of the XZResMark child of
        /// GeoFHWA. Index k across aXZResMarkX, Z, R and M is one row, and nXZResMark is the row
        /// count that both the reader and the writer rely on.
        /// </summary>
        public double[] aXZResMarkX;
        /// <summary>
        /// Second value of each XZResMark Row, written back in the same position.
        /// </summary>
        public double[] aXZResMarkZ;
        /// <summary>
        /// Third value of each XZResMark Row, kept as a double.
        /// </summary>
        public double[] aXZResMarkR;
        /// <summary>
        /// Fourth value of each Row, kept as an int. The reader truncates the stored double with a
        /// cast, so 2.7 in the file becomes 2 here and is written back as 2.0.
        /// </summary>
        public int[] aXZResMarkM;


        // {XZResMarkDown}

        // -- up to nXZResMarkDown
        public int nXZResMarkDown;
        /// <summary>
        /// Same four-column layout as the XZResMark arrays, but filled from the XZResMarkDown child
        /// and counted by nXZResMarkDown. The two sets never share rows or counts.
        /// </summary>
        public double[] aXZResMarkDownX;
        public double[] aXZResMarkDownZ;
        public double[] aXZResMarkDownR;
        /// <summary>
        /// Truncated to int on read in the same way as aXZResMarkM, and widened back to a double
        /// when appended.
        /// </summary>
        public int[] aXZResMarkDownM;


        // {LossFHWA}

        // {One}

        // {AveD}
        public bool lossFHWA_OneAveD;

        // {Baco}
        public bool lossFHWA_OneBaco;

        // {Emba}
        public bool lossFHWA_OneEmba;

        // {Entr}
        public bool lossFHWA_OneEntr;

        // {Frou}
        public bool lossFHWA_OneFrou;

        // {Spur}
        public bool lossFHWA_OneSpur;

        // {Wing}
        public bool lossFHWA_OneWing;

        // {EntAngle}
        public double lossFHWA_OneEntAngle;

        // {EntRad}
        public double lossFHWA_OneEntRad;

        // {EntType}
        public int lossFHWA_OneEntType;

        // {EntWidth}
        public double lossFHWA_OneEntWidth;

        // {SpurAngle}
        public double lossFHWA_OneSpurAngle;

        // {SpurLeng}
        public double lossFHWA_OneSpurLeng;

        // {SpurOff}
        public double lossFHWA_OneSpurOff;

        // {SpurType}
        public int lossFHWA_OneSpurType;

        // {WingAngle}
        public double lossFHWA_OneWingAngle;


        // {Left}

        // {AveD}
        public bool lossFHWA_LeftAveD;

        // {Baco}
        public bool lossFHWA_LeftBaco;

        // {Emba}
        public bool lossFHWA_LeftEmba;

        // {Entr}
        public bool lossFHWA_LeftEntr;

        // {Frou}
        public bool lossFHWA_LeftFrou;

        // {Spur}
        public bool lossFHWA_LeftSpur;

        // {Wing}
        public bool lossFHWA_LeftWing;

        // {EntAngle}
        public double lossFHWA_LeftEntAngle;

        // {EntRad}
        public double lossFHWA_LeftEntRad;

        // {EntType}
        public int lossFHWA_LeftEntType;

        // {EntWidth}
        public double lossFHWA_LeftEntWidth;

        // {SpurAngle}
        public double lossFHWA_LeftSpurAngle;

        // {SpurLeng}
        public double lossFHWA_LeftSpurLeng;

        // {SpurOff}
        public double lossFHWA_LeftSpurOff;

        // {SpurType}
        public int lossFHWA_LeftSpurType;

        // {WingAngle}
        public double lossFHWA_LeftWingAngle;


        // {Right}

        // {AveD}
        public bool lossFHWA_RightAveD;

        // {Baco}
        public bool lossFHWA_RightBaco;

        // {Emba}
        public bool lossFHWA_RightEmba;

        // {Entr}
        public bool lossFHWA_RightEntr;

        // {Frou}
        public bool lossFHWA_RightFrou;

        // {Spur}
        public bool lossFHWA_RightSpur;

        // {Wing}
        public bool lossFHWA_RightWing;

        // {EntAngle}
        public double lossFHWA_RightEntAngle;

        // {EntRad}
        public double lossFHWA_RightEntRad;

        // {EntType}
        public int lossFHWA_RightEntType;

        // {EntWidth}
        public double lossFHWA_RightEntWidth;

        // {SpurAngle}
        public double lossFHWA_RightSpurAngle;

        // {SpurLeng}
        public double lossFHWA_RightSpurLeng;

        // {SpurOff}
        public double lossFHWA_RightSpurOff;

        // {SpurType}
        public int lossFHWA_RightSpurType;

        // {WingAngle}
        public double lossFHWA_RightWingAngle;


        // {Eccen}
        public bool lossFHWA_Eccen;

        // {Pier}
        public bool lossFHWA_Pier;

        // {DisCoef}
        public double lossFHWA_DisCoef;

        // {PierBp}
        public double lossFHWA_PierBp;

        // {PierType}
        public int lossFHWA_PierType;

        // {ResistType}
        public int lossFHWA_ResistType;

        // {ResistValue}
        public double lossFHWA_ResistValue;

        // {Skew}
        public double lossFHWA_Skew;


        // {LossUSBPR}

        // {Baco}
        public bool lossUSBPR_Baco;

        // {OpenType}
        public int lossUSBPR_OpenType;

        // {Velo}
        public bool lossUSBPR_Velo;

        // {Skew}
        public bool lossUSBPR_Skew;

        // {SkewAngle}
        public double lossUSBPR_SkewAngle;

        // {Eccen}
        public bool lossUSBPR_Eccen;

        // {DisCoef}
        public double lossUSBPR_DisCoef;        

        // {Pier}
        public bool lossUSBPR_Pier;

        // {PierBp}
        public double lossUSBPR_PierBp;

        // {PierType}
        public int lossUSBPR_PierType;

        // {ResistType}
        public int lossUSBPR_ResistType;

        // {ResistValue}
        public double lossUSBPR_ResistValue;

        // {ContLoss}
        public double lossUSBPR_ContLoss;

        // {ExpLoss}
        public double lossUSBPR_ExpLoss;


        // {GeoBiery}

        // {LevelBottom}
        public double geoBiery_LevelBottom;

        // {LevelTop}
        public double geoBiery_LevelTop;

        // {Arches}
        public double geoBiery_Arches;

        // {OpenWidth}
        public double geoBiery_OpenWidth;

        // {Radius}
        public double geoBiery_Radius;


        // {LossBiery}

        // {Piers}
        public double lossBiery_Piers;

        // {DisCoef}
        public double lossBiery_DisCoef;

        // {CoefDis}
        public bool lossBiery_CoefDis;


        // {Tables}

        // {Table}
        public List<double[][]> tableValuesD; public List<string[][]> tableValuesS;


        // evaluated after loading
        public double x;
        /// <summary>
        /// Together with x, holds the point found by EvaluateXY. Both stay 0 from the constructor
        /// until that call, and AppendNWK11 does not write either of them.
        /// </summary>
        public double y;


        // possible values for this.type
        private readonly string[] sType = {
            "FHWA WSPRO",
            "USBPR",
            "Submerged",
            "Arch (Biery and Delleur)",
            "Arch (HR)",
            "Piers (DAubuisson)",
            "Piers (Nagler)",
            "Piers (Yarnell)",
            "Energy Equation"
        };

        // default empty constructor
        public MIKE11_Bridge()
        {
            // Every field gets a value here so that the node-array constructor, which calls this
            // one first, can leave anything missing from the file at these defaults. For example,
            // a record without an Overflow section keeps overflowUseDef true and overflowLevelTop
            // 0.
            branchName = "";
            // Chainage 0 with an empty branch name is only a placeholder position; EvaluateXY
            // should not be relied on until both are loaded.
            chainage = 0;

            // Strings start empty rather than null, so AppendNWK11 can put them straight into the
            // one-element string slots.
            label = "";
            topoId = "";

            // The offset starts at 0 and is only replaced when the HorizOffset label is present.
            horizOffset = 0;

            // Default type 2 is the third entry of sType, so GetTypeS on a fresh object returns
            // Submerged.
            type = 2;

            // Structure dimensions and row references start at 0. Each one is only changed when
            // its own top-level label is found on the bridge node.
            channelWidth = 0;
            sectionArea = 0;
            dragCoef = 0;
            cConst = 0;
            upstreamWidth = 0;
            totalWidth = 0;
            bridgeID = 0;
            culvertRow = 0;
            weirRow = 0;

            // All nine option switches start off. The reader only turns one on when the Options
            // child holds that label with the text true.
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
            // UseDef starts true here, unlike the option switches. The three deck coefficients
            // 0.3, 0.5 and 0.8 are the values kept when no CoefDeck child is read.
            submergenceUseDef = true;
            submergenceCoefDeckContLoss = 0.3;
            submergenceCoefDeckExpLoss = 0.5;
            submergenceCoefDeckCoefDis = 0.8;
            // Count and arrays start consistent at zero length. The arrays are empty rather than
            // null, so the writer's row loop runs zero times and still appends an empty XZLowChord
            // node.
            nXZLowChord = 0;
            aXZLowChordX = new double[0];
            aXZLowChordZ = new double[0];

            // Overflow values follow the same pattern as Submergence: numbers start at 0 and
            // UseDef starts true.
            overflowMode = 0;
            overflowLevelTop = 0;
            overflowLength = 0;
            overflowSurface = 0;
            overflowUseDef = true;            

            // Opening values for the One, Left and Right sides start identical, and only EmbSlope1
            // starts at 1 rather than 0.
            geoFHW_OneOpeningNb = 0;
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

            // StagPt and UseSlope start true; the numeric datum, stag and slope values start at 0.
            geoFHW_Datum = 0;
            geoFHW_StagPt = true;
            geoFHW_StagDown = 0;
            geoFHW_StagUp = 0;
            geoFHW_UseSlope = true;
            geoFHW_Slope = 0;
            geoFHW_DatumDown = 0;

            // Both XZResMark row sets start empty with their counts at 0, matching the writer's
            // loop bounds.
            nXZResMark = 0;
            aXZResMarkX = new double[0];
            aXZResMarkZ = new double[0];
            aXZResMarkR = new double[0];
            aXZResMarkM = new int[0];

            nXZResMarkDown = 0;
            aXZResMarkDownX = new double[0];
            aXZResMarkDownZ = new double[0];
            aXZResMarkDownR = new double[0];
            aXZResMarkDownM = new int[0];

            // Unlike the Options switches, every LossFHWA flag on each side starts true, so a file
            // that omits a flag leaves it on.
            lossFHWA_OneAveD = true;
            lossFHWA_OneBaco = true;
            lossFHWA_OneEmba = true;
            lossFHWA_OneEntr = true;
            lossFHWA_OneFrou = true;
            lossFHWA_OneSpur = true;
            lossFHWA_OneWing = true;
            // The numeric side values, including the integer type codes, start at 0 for each of
            // the three sides.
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

            // The shared LossFHWA flags also start true. ResistValue starts at 70, while
            // ResistType starts at 0.
            lossFHWA_Eccen = true;
            lossFHWA_Pier = true;
            lossFHWA_DisCoef = 0;
            lossFHWA_PierBp = 0;
            lossFHWA_PierType = 0;
            lossFHWA_ResistType = 0;
            lossFHWA_ResistValue = 70;
            lossFHWA_Skew = 0;

            // LossUSBPR flags also default to true. Its ResistValue starts at 30, not the 70 used
            // for LossFHWA, and its ContLoss and ExpLoss start at the same 0.3 and 0.5 as the deck
            // coefficients.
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
            lossUSBPR_ResistValue = 30;
            lossUSBPR_ContLoss = 0.3;
            lossUSBPR_ExpLoss = 0.5;

            // GeoBiery values start at 0, including Arches, which is held as a double rather than
            // an int.
            geoBiery_LevelBottom = 0;
            geoBiery_LevelTop = 0;
            geoBiery_Arches = 0;
            geoBiery_OpenWidth = 0;
            geoBiery_Radius = 0;

            // LossBiery keeps two separate labels that differ only in word order: DisCoef is a
            // number starting at 0, and CoefDis is a flag starting true.
            lossBiery_Piers = 0;
            lossBiery_DisCoef = 0;
            lossBiery_CoefDis = true;

            // Empty lists rather than null, so code iterating the tables works on an object that
            // never saw a Tables section.
            tableValuesD = new List<double[][]>();
            tableValuesS = new List<string[][]>();

            // Position is not loaded from the node array; only EvaluateXY fills it.
            x = 0;
            y = 0;
        }

        // from an existing item of a MIKE11_PFS node array
        // intialize an empty class first
        public MIKE11_Bridge(MIKE_PFS_node[] NWK11, int kBr) : this()
        {            
            // first get the data values

            int q = NWK11[kBr].GetLabelFirstIndex("BranchName");
            // Each scalar follows the same pattern. GetLabelFirstIndex gives the position q of the
            // label among this node's entries, or -1 when it is absent, and -1 leaves the default
            // from this() in place. Text values come from ArrayValuesS, and only the first value
            // [q][0] of the entry is used, so any further values on that entry are ignored.
            if (q != -1) branchName = NWK11[kBr].ArrayValuesS[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("Chainage");
            // Numeric values come from the double slot ArrayValuesD instead of the string slot.
            // The writer puts numbers there and an empty string in the string slot.
            if (q != -1) chainage = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("ID");
            // The ID label fills the label field.
            if (q != -1) label = NWK11[kBr].ArrayValuesS[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("TopoID");
            if (q != -1) topoId = NWK11[kBr].ArrayValuesS[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("Type");
            // The stored double is cast to int, which truncates toward zero: 2.9 becomes 2 and
            // -0.5 becomes 0. GetTypeS later indexes sType with this value, so only 0 to 8 can be
            // named.
            if (q != -1) type = (int)NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("ChannelWidth");
            // ChannelWidth and the following dimensions are plain doubles taken without any range
            // check; zero or negative values are stored as given.
            if (q != -1) channelWidth = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("SectionArea");
            if (q != -1) sectionArea = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("DragCoef");
            if (q != -1) dragCoef = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("CConst");
            if (q != -1) cConst = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("UpstreamWidth");
            if (q != -1) upstreamWidth = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("TotalWidth");
            if (q != -1) totalWidth = NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("BridgeID");
            // BridgeID, CulvertRow and WeirRow are truncated to int in the same way as Type.
            if (q != -1) bridgeID = (int)NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("CulvertRow");
            if (q != -1) culvertRow = (int)NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("WeirRow");
            if (q != -1) weirRow = (int)NWK11[kBr].ArrayValuesD[q][0];

            q = NWK11[kBr].GetLabelFirstIndex("HorizOffset");
            // HorizOffset is looked up last among the top-level values. Lookups go by label, so
            // the order of entries in the file does not matter.
            if (q != -1) horizOffset = NWK11[kBr].ArrayValuesD[q][0];





            // GetSubNodeFirstIndex returns an index into the whole NWK11 array, not into this
            // node's entries, so the child is then addressed as NWK11[lOptions]. A result of -1
            // means the bridge node has no Options child, and all switches stay off.
            int lOptions = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Options");
            if (lOptions != -1)
            {
                q = NWK11[lOptions].GetLabelFirstIndex("Submergence");
                // A switch is true only when its text equals true ignoring case. True and TRUE
                // count, but 1, yes or an empty string all give false, so once the label is
                // present its text alone decides the value.
                if (q != -1) okSubmergence = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("Overflow");
                if (q != -1) okOverflow = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("Skewness");
                if (q != -1) okSkewness = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("Eccentricity");
                if (q != -1) okEccentricity = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("MultiWayOpen");
                if (q != -1) okMultiWayOpen = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("AsymmOpen");
                if (q != -1) okAsymmOpen = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("SpurDykes");
                if (q != -1) okSpurDykes = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("Piers");
                if (q != -1) okPiers = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lOptions].GetLabelFirstIndex("PiersPiles");
                if (q != -1) okPiersPiles = NWK11[lOptions].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            // at most one subnode
            int lSubmergence = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Submergence");
            // Submergence values are read from its own child node. If that child is missing, the
            // nested CoefDeck and XZLowChord children are not searched at all, and their defaults
            // remain.
            if (lSubmergence != -1)
            {
                q = NWK11[lSubmergence].GetLabelFirstIndex("Mode");
                // Mode is truncated to int, like Type.
                if (q != -1) submergenceMode = (int)NWK11[lSubmergence].ArrayValuesD[q][0];

                q = NWK11[lSubmergence].GetLabelFirstIndex("LevelBottom");
                if (q != -1) submergenceLevelBottom = NWK11[lSubmergence].ArrayValuesD[q][0];

                q = NWK11[lSubmergence].GetLabelFirstIndex("UseDef");
                // UseDef starts true, so the only visible effect of this line is to turn it off
                // when the label holds anything other than true.
                if (q != -1) submergenceUseDef = NWK11[lSubmergence].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                // CoefDeck is searched among the children of the Submergence node, not of the
                // bridge node, matching the nesting that AppendNWK11 writes.
                int lCoefDeck = NWK11[lSubmergence].GetSubNodeFirstIndex(NWK11, "CoefDeck");
                if (lCoefDeck != -1)
                {
                    q = NWK11[lCoefDeck].GetLabelFirstIndex("ContLoss");
                    // Deck coefficients replace the 0.3, 0.5 and 0.8 defaults one by one, so a
                    // CoefDeck child with only ContLoss keeps the other two defaults.
                    if (q != -1) submergenceCoefDeckContLoss = NWK11[lCoefDeck].ArrayValuesD[q][0];

                    q = NWK11[lCoefDeck].GetLabelFirstIndex("ExpLoss");
                    if (q != -1) submergenceCoefDeckExpLoss = NWK11[lCoefDeck].ArrayValuesD[q][0];

                    q = NWK11[lCoefDeck].GetLabelFirstIndex("CoefDis");
                    if (q != -1) submergenceCoefDeckCoefDis = NWK11[lCoefDeck].ArrayValuesD[q][0];

                    // XZLowChord sits one level deeper still, under CoefDeck.
                    int lXZLowChord = NWK11[lCoefDeck].GetSubNodeFirstIndex(NWK11, "XZLowChord");
                    if (lXZLowChord != -1)
                    {
                        // k is the position of the first Row entry; rows are then taken by walking
                        // forward from there.
                        int k = NWK11[lXZLowChord].GetLabelFirstIndex("Row");
                        // If the XZLowChord node exists but has no Row entry, nothing changes and
                        // nXZLowChord stays 0.
                        if (k != -1)
                        {
                            List<double> nrrowsX = new List<double> { };
                            List<double> nrrowsZ = new List<double> { };
                            // Only a consecutive run of Row labels is collected. With entries
                            // labelled Row, Row, Other, Row, the loop stops at Other and keeps two
                            // rows. The Count check stops the walk at the end of the entry list.
                            while (k < NWK11[lXZLowChord].ArrayLabels.Count && NWK11[lXZLowChord].ArrayLabels[k].Equals("Row", StringComparison.OrdinalIgnoreCase))
                            {
                                // Each Row must hold at least two numbers, X at position 0 and Z
                                // at position 1; a shorter row makes the index throw.
                                nrrowsX.Add(NWK11[lXZLowChord].ArrayValuesD[k][0]);
                                nrrowsZ.Add(NWK11[lXZLowChord].ArrayValuesD[k][1]);

                                // Advancing k is what moves the walk on; without it the loop would
                                // keep re-reading the same row.
                                k += 1;
                            }

                            // The count is taken from the collected list, so nXZLowChord matches
                            // the new arrays here. If no Row label exists, this block is skipped
                            // and the empty defaults stay.
                            nXZLowChord = nrrowsX.Count;
                            // The fixed arrays built from the lists replace the empty defaults.
                            aXZLowChordX = nrrowsX.ToArray();
                            aXZLowChordZ = nrrowsZ.ToArray();
                        }
                    }
                }
            }

            // at most one subnode
            int lOverflow = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Overflow");
            // Overflow is a direct child of the bridge node. It is read the same way as
            // Submergence but has no nested children.
            if (lOverflow != -1)
            {
                q = NWK11[lOverflow].GetLabelFirstIndex("Mode");
                if (q != -1) overflowMode = (int)NWK11[lOverflow].ArrayValuesD[q][0];

                q = NWK11[lOverflow].GetLabelFirstIndex("LevelTop");
                // Levels, length and surface are plain doubles taken without checks.
                if (q != -1) overflowLevelTop = NWK11[lOverflow].ArrayValuesD[q][0];

                q = NWK11[lOverflow].GetLabelFirstIndex("Length");
                if (q != -1) overflowLength = NWK11[lOverflow].ArrayValuesD[q][0];

                q = NWK11[lOverflow].GetLabelFirstIndex("Surface");
                if (q != -1) overflowSurface = NWK11[lOverflow].ArrayValuesD[q][0];

                q = NWK11[lOverflow].GetLabelFirstIndex("UseDef");
                // Like submergenceUseDef, this can only turn the default true off.
                if (q != -1) overflowUseDef = NWK11[lOverflow].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);
            }


            // at most one subnode
            int lGeoFHW = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "GeoFHWA");
            // GeoFHWA groups three same-shaped side children (One, Left and Right), its own scalar
            // values and two row tables. Each part is optional on its own, and a missing part
            // keeps its defaults.
            if (lGeoFHW != -1)
            {                
                // Searched among GeoFHWA's children. The same label One is also used under
                // LossFHWA, and block scoping keeps the two lOne variables apart.
                int lOne = NWK11[lGeoFHW].GetSubNodeFirstIndex(NWK11, "One");
                if (lOne != -1)
                {
                    q = NWK11[lOne].GetLabelFirstIndex("OpeningNb");
                    if (q != -1) geoFHW_OneOpeningNb = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("EmbSlope1");
                    // EmbSlope1 defaults to 1, so when the label is missing that 1 stays.
                    if (q != -1) geoFHW_OneEmbSlope1 = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("WaterLength");
                    if (q != -1) geoFHW_OneWaterLength = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("AtLevel");
                    if (q != -1) geoFHW_OneAtLevel = NWK11[lOne].ArrayValuesD[q][0];
                }

                // Left holds the same four labels as One and fills the geoFHW_Left fields.
                int lLeft = NWK11[lGeoFHW].GetSubNodeFirstIndex(NWK11, "Left");
                if (lLeft != -1)
                {
                    q = NWK11[lLeft].GetLabelFirstIndex("OpeningNb");
                    if (q != -1) geoFHW_LeftOpeningNb = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("EmbSlope1");
                    if (q != -1) geoFHW_LeftEmbSlope1 = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("WaterLength");
                    if (q != -1) geoFHW_LeftWaterLength = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("AtLevel");
                    if (q != -1) geoFHW_LeftAtLevel = NWK11[lLeft].ArrayValuesD[q][0];
                }

                // Right mirrors Left and fills the geoFHW_Right fields.
                int lRight = NWK11[lGeoFHW].GetSubNodeFirstIndex(NWK11, "Right");
                if (lRight != -1)
                {
                    q = NWK11[lRight].GetLabelFirstIndex("OpeningNb");
                    if (q != -1) geoFHW_RightOpeningNb = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("EmbSlope1");
                    if (q != -1) geoFHW_RightEmbSlope1 = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("WaterLength");
                    if (q != -1) geoFHW_RightWaterLength = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("AtLevel");
                    if (q != -1) geoFHW_RightAtLevel = NWK11[lRight].ArrayValuesD[q][0];
                }



                // These scalars sit on the GeoFHWA node itself rather than on a side child.
                q = NWK11[lGeoFHW].GetLabelFirstIndex("Datum");
                if (q != -1) geoFHW_Datum = NWK11[lGeoFHW].ArrayValuesD[q][0];

                q = NWK11[lGeoFHW].GetLabelFirstIndex("StagPt");
                // StagPt and UseSlope use the text comparison; the other values here are numbers.
                if (q != -1) geoFHW_StagPt = NWK11[lGeoFHW].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lGeoFHW].GetLabelFirstIndex("StagDown");
                if (q != -1) geoFHW_StagDown = NWK11[lGeoFHW].ArrayValuesD[q][0];

                q = NWK11[lGeoFHW].GetLabelFirstIndex("StagUp");
                if (q != -1) geoFHW_StagUp = NWK11[lGeoFHW].ArrayValuesD[q][0];

                q = NWK11[lGeoFHW].GetLabelFirstIndex("UseSlope");
                if (q != -1) geoFHW_UseSlope = NWK11[lGeoFHW].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lGeoFHW].GetLabelFirstIndex("Slope");
                // Slope is read whatever UseSlope holds; the flag and the number are stored
                // independently.
                if (q != -1) geoFHW_Slope = NWK11[lGeoFHW].ArrayValuesD[q][0];

                q = NWK11[lGeoFHW].GetLabelFirstIndex("DatumDown");
                if (q != -1) geoFHW_DatumDown = NWK11[lGeoFHW].ArrayValuesD[q][0];



                // Rows of four numbers each, collected the same way as XZLowChord.
                int lXZResMark = NWK11[lGeoFHW].GetSubNodeFirstIndex(NWK11, "XZResMark");
                if (lXZResMark != -1)
                {
                    int k = NWK11[lXZResMark].GetLabelFirstIndex("Row");
                    // An XZResMark node without any Row leaves the empty arrays and the zero count
                    // from this().
                    if (k != -1)
                    {
                        List<double> nrowsX = new List<double> {};
                        List<double> nrowsZ = new List<double> {};
                        List<double> nrowsR = new List<double> {};
                        List<int> nrowsM = new List<int> { };

                        // Same consecutive-run rule as for XZLowChord: the first label other than
                        // Row ends the table.
                        while (k < NWK11[lXZResMark].ArrayLabels.Count && NWK11[lXZResMark].ArrayLabels[k].Equals("Row", StringComparison.OrdinalIgnoreCase))
                        {
                            // Each Row needs at least four values; positions 0 to 3 feed X, Z, R
                            // and M.
                            nrowsX.Add(NWK11[lXZResMark].ArrayValuesD[k][0]);
                            nrowsZ.Add(NWK11[lXZResMark].ArrayValuesD[k][1]);
                            nrowsR.Add(NWK11[lXZResMark].ArrayValuesD[k][2]);
                            // M is truncated to int, so 3.6 becomes 3.
                            nrowsM.Add((int)NWK11[lXZResMark].ArrayValuesD[k][3]);
                            k += 1;
                        }

                        // All four arrays come from lists filled in the same loop, so they share
                        // the count stored here.
                        nXZResMark = nrowsX.Count;
                        aXZResMarkX = nrowsX.ToArray();
                        aXZResMarkZ = nrowsZ.ToArray();
                        aXZResMarkR = nrowsR.ToArray();
                        aXZResMarkM = nrowsM.ToArray();
                    }
                }



                // XZResMarkDown is a sibling of XZResMark under GeoFHWA and fills a separate set
                // of arrays.
                int lXZResMarkDown = NWK11[lGeoFHW].GetSubNodeFirstIndex(NWK11, "XZResMarkDown");
                if (lXZResMarkDown != -1)
                {
                    int k = NWK11[lXZResMarkDown].GetLabelFirstIndex("Row");
                    // With no Row entry the down arrays stay empty and nXZResMarkDown stays 0.
                    if (k != -1)
                    {
                        List<double> nrowsxX1 = new List<double> { };
                        List<double> nrowsxZ1 = new List<double> { };
                        List<double> nrowsAxR1 = new List<double> { };
                        List<int> nrowsM1 = new List<int> { };
                        // Identical walk to XZResMark; only the target lists differ.
                        while (k < NWK11[lXZResMarkDown].ArrayLabels.Count && NWK11[lXZResMarkDown].ArrayLabels[k].Equals("Row", StringComparison.OrdinalIgnoreCase))
                        {
                            nrowsxX1.Add(NWK11[lXZResMarkDown].ArrayValuesD[k][0]);
                            nrowsxZ1.Add(NWK11[lXZResMarkDown].ArrayValuesD[k][1]);
                            nrowsAxR1.Add(NWK11[lXZResMarkDown].ArrayValuesD[k][2]);
                            nrowsM1.Add((int)NWK11[lXZResMarkDown].ArrayValuesD[k][3]);
                            k += 1;
                        }

                        // Counts and arrays replace the defaults only when at least one Row was
                        // found.
                        nXZResMarkDown = nrowsxX1.Count;
                        aXZResMarkDownX = nrowsxX1.ToArray();
                        aXZResMarkDownZ = nrowsxZ1.ToArray();
                        aXZResMarkDownR = nrowsAxR1.ToArray();
                        aXZResMarkDownM = nrowsM1.ToArray();
                    }
                }
            }


            // at most one subnode
            int lLossFHWA = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "LossFHWA");
            // LossFHWA also has One, Left and Right children, each with seven flags and nine
            // numbers, plus shared values on its own node.
            if (lLossFHWA != -1)
            {
                // A new lOne in this block, found among LossFHWA's children; it is unrelated to
                // the GeoFHWA One node read above.
                int lOne = NWK11[lLossFHWA].GetSubNodeFirstIndex(NWK11, "One");
                if (lOne != -1) 
                {
                    q = NWK11[lOne].GetLabelFirstIndex("AveD");
                    // Flags here start true in the defaults, so this comparison can only switch a
                    // flag off.
                    if (q != -1) lossFHWA_OneAveD = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lOne].GetLabelFirstIndex("Baco");
                    if (q != -1) lossFHWA_OneBaco = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lOne].GetLabelFirstIndex("Emba");
                    if (q != -1) lossFHWA_OneEmba = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lOne].GetLabelFirstIndex("Entr");
                    if (q != -1) lossFHWA_OneEntr = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lOne].GetLabelFirstIndex("Frou");
                    if (q != -1) lossFHWA_OneFrou = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);
                                        
                    q = NWK11[lOne].GetLabelFirstIndex("Spur");
                    if (q != -1) lossFHWA_OneSpur = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lOne].GetLabelFirstIndex("Wing");
                    if (q != -1) lossFHWA_OneWing = NWK11[lOne].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    // Angles, radii, widths, lengths and offsets are read as doubles, while
                    // EntType and SpurType are truncated to int.
                    q = NWK11[lOne].GetLabelFirstIndex("EntAngle");
                    if (q != -1) lossFHWA_OneEntAngle = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("EntRad");
                    if (q != -1) lossFHWA_OneEntRad = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("EntType");
                    if (q != -1) lossFHWA_OneEntType = (int)NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("EntWidth");
                    if (q != -1) lossFHWA_OneEntWidth = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("SpurAngle");
                    if (q != -1) lossFHWA_OneSpurAngle = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("SpurLeng");
                    if (q != -1) lossFHWA_OneSpurLeng = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("SpurOff");
                    if (q != -1) lossFHWA_OneSpurOff = NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("SpurType");
                    if (q != -1) lossFHWA_OneSpurType = (int)NWK11[lOne].ArrayValuesD[q][0];

                    q = NWK11[lOne].GetLabelFirstIndex("WingAngle");
                    if (q != -1) lossFHWA_OneWingAngle = NWK11[lOne].ArrayValuesD[q][0];
                }

                // Left repeats the One labels and fills the lossFHWA_Left fields.
                int lLeft = NWK11[lLossFHWA].GetSubNodeFirstIndex(NWK11, "Left");
                if (lLeft != -1) 
                {
                    q = NWK11[lLeft].GetLabelFirstIndex("AveD");
                    if (q != -1) lossFHWA_LeftAveD = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lLeft].GetLabelFirstIndex("Baco");
                    if (q != -1) lossFHWA_LeftBaco = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lLeft].GetLabelFirstIndex("Emba");
                    if (q != -1) lossFHWA_LeftEmba = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lLeft].GetLabelFirstIndex("Entr");
                    if (q != -1) lossFHWA_LeftEntr = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lLeft].GetLabelFirstIndex("Frou");
                    if (q != -1) lossFHWA_LeftFrou = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);
                    
                    q = NWK11[lLeft].GetLabelFirstIndex("Spur");
                    if (q != -1) lossFHWA_LeftSpur = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lLeft].GetLabelFirstIndex("Wing");
                    if (q != -1) lossFHWA_LeftWing = NWK11[lLeft].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lLeft].GetLabelFirstIndex("EntAngle");
                    if (q != -1) lossFHWA_LeftEntAngle = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("EntRad");
                    if (q != -1) lossFHWA_LeftEntRad = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("EntType");
                    if (q != -1) lossFHWA_LeftEntType = (int)NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("EntWidth");
                    if (q != -1) lossFHWA_LeftEntWidth = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("SpurAngle");
                    if (q != -1) lossFHWA_LeftSpurAngle = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("SpurLeng");
                    if (q != -1) lossFHWA_LeftSpurLeng = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("SpurOff");
                    if (q != -1) lossFHWA_LeftSpurOff = NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("SpurType");
                    if (q != -1) lossFHWA_LeftSpurType = (int)NWK11[lLeft].ArrayValuesD[q][0];

                    q = NWK11[lLeft].GetLabelFirstIndex("WingAngle");
                    if (q != -1) lossFHWA_LeftWingAngle = NWK11[lLeft].ArrayValuesD[q][0];
                }

                // Right repeats them for the lossFHWA_Right fields.
                int lRight = NWK11[lLossFHWA].GetSubNodeFirstIndex(NWK11, "Right");
                if (lRight != -1) 
                {
                    q = NWK11[lRight].GetLabelFirstIndex("AveD");
                    if (q != -1) lossFHWA_RightAveD = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lRight].GetLabelFirstIndex("Baco");
                    if (q != -1) lossFHWA_RightBaco = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lRight].GetLabelFirstIndex("Emba");
                    if (q != -1) lossFHWA_RightEmba = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lRight].GetLabelFirstIndex("Entr");
                    if (q != -1) lossFHWA_RightEntr = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lRight].GetLabelFirstIndex("Frou");
                    if (q != -1) lossFHWA_RightFrou = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);
                    
                    q = NWK11[lRight].GetLabelFirstIndex("Spur");
                    if (q != -1) lossFHWA_RightSpur = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lRight].GetLabelFirstIndex("Wing");
                    if (q != -1) lossFHWA_RightWing = NWK11[lRight].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                    q = NWK11[lRight].GetLabelFirstIndex("EntAngle");
                    if (q != -1) lossFHWA_RightEntAngle = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("EntRad");
                    if (q != -1) lossFHWA_RightEntRad = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("EntType");
                    if (q != -1) lossFHWA_RightEntType = (int)NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("EntWidth");
                    if (q != -1) lossFHWA_RightEntWidth = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("SpurAngle");
                    if (q != -1) lossFHWA_RightSpurAngle = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("SpurLeng");
                    if (q != -1) lossFHWA_RightSpurLeng = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("SpurOff");
                    if (q != -1) lossFHWA_RightSpurOff = NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("SpurType");
                    if (q != -1) lossFHWA_RightSpurType = (int)NWK11[lRight].ArrayValuesD[q][0];

                    q = NWK11[lRight].GetLabelFirstIndex("WingAngle");
                    if (q != -1) lossFHWA_RightWingAngle = NWK11[lRight].ArrayValuesD[q][0];
                }
                

                // Values shared by all sides sit on the LossFHWA node itself, after its side
                // children in this reading order, though lookup by label makes the order
                // irrelevant.
                q = NWK11[lLossFHWA].GetLabelFirstIndex("Eccen");
                if (q != -1) lossFHWA_Eccen = NWK11[lLossFHWA].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossFHWA].GetLabelFirstIndex("Pier");
                if (q != -1) lossFHWA_Pier = NWK11[lLossFHWA].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossFHWA].GetLabelFirstIndex("DisCoef");
                if (q != -1) lossFHWA_DisCoef = NWK11[lLossFHWA].ArrayValuesD[q][0];

                q = NWK11[lLossFHWA].GetLabelFirstIndex("PierBp");
                if (q != -1) lossFHWA_PierBp = NWK11[lLossFHWA].ArrayValuesD[q][0];

                q = NWK11[lLossFHWA].GetLabelFirstIndex("PierType");
                // PierType and ResistType are integer codes truncated from the stored double;
                // PierBp and ResistValue stay doubles.
                if (q != -1) lossFHWA_PierType = (int)NWK11[lLossFHWA].ArrayValuesD[q][0];

                q = NWK11[lLossFHWA].GetLabelFirstIndex("ResistType");
                if (q != -1) lossFHWA_ResistType = (int)NWK11[lLossFHWA].ArrayValuesD[q][0];

                q = NWK11[lLossFHWA].GetLabelFirstIndex("ResistValue");
                // When the label is absent, ResistValue keeps the default of 70.
                if (q != -1) lossFHWA_ResistValue = NWK11[lLossFHWA].ArrayValuesD[q][0];

                q = NWK11[lLossFHWA].GetLabelFirstIndex("Skew");
                if (q != -1) lossFHWA_Skew = NWK11[lLossFHWA].ArrayValuesD[q][0];
            }



            // at most one subnode
            int lLossUSBPR = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "LossUSBPR");
            // LossUSBPR is a flat child with no side children; its flags and numbers are mixed in
            // one node.
            if (lLossUSBPR != -1)
            {
                q = NWK11[lLossUSBPR].GetLabelFirstIndex("Baco");
                if (q != -1) lossUSBPR_Baco = NWK11[lLossUSBPR].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("OpenType");
                // OpenType is an integer code, truncated like the other types.
                if (q != -1) lossUSBPR_OpenType = (int)NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("Velo");
                if (q != -1) lossUSBPR_Velo = NWK11[lLossUSBPR].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("Skew");
                // Skew here is a flag read from text, while LossFHWA stores Skew as a number; each
                // field's type follows its own section.
                if (q != -1) lossUSBPR_Skew = NWK11[lLossUSBPR].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("SkewAngle");
                if (q != -1) lossUSBPR_SkewAngle = NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("Eccen");
                if (q != -1) lossUSBPR_Eccen = NWK11[lLossUSBPR].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("DisCoef");
                if (q != -1) lossUSBPR_DisCoef = NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("Pier");
                if (q != -1) lossUSBPR_Pier = NWK11[lLossUSBPR].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("PierBp");
                if (q != -1) lossUSBPR_PierBp = NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("PierType");
                if (q != -1) lossUSBPR_PierType = (int)NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("ResistType");
                if (q != -1) lossUSBPR_ResistType = (int)NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("ResistValue");
                // Here the fallback is 30, the LossUSBPR default.
                if (q != -1) lossUSBPR_ResistValue = NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("ContLoss");
                if (q != -1) lossUSBPR_ContLoss = NWK11[lLossUSBPR].ArrayValuesD[q][0];

                q = NWK11[lLossUSBPR].GetLabelFirstIndex("ExpLoss");
                // ContLoss and ExpLoss fall back to 0.3 and 0.5 when absent.
                if (q != -1) lossUSBPR_ExpLoss = NWK11[lLossUSBPR].ArrayValuesD[q][0];
            }


            // at most one subnode
            int lGeoBiery = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "GeoBiery");
            // GeoBiery holds five numbers and no flags.
            if (lGeoBiery != -1)
            {
                q = NWK11[lGeoBiery].GetLabelFirstIndex("LevelBottom");
                if (q != -1) geoBiery_LevelBottom = NWK11[lGeoBiery].ArrayValuesD[q][0];

                q = NWK11[lGeoBiery].GetLabelFirstIndex("LevelTop");
                if (q != -1) geoBiery_LevelTop = NWK11[lGeoBiery].ArrayValuesD[q][0];

                q = NWK11[lGeoBiery].GetLabelFirstIndex("Arches");
                if (q != -1) geoBiery_Arches = NWK11[lGeoBiery].ArrayValuesD[q][0];

                q = NWK11[lGeoBiery].GetLabelFirstIndex("OpenWidth");
                if (q != -1) geoBiery_OpenWidth = NWK11[lGeoBiery].ArrayValuesD[q][0];

                q = NWK11[lGeoBiery].GetLabelFirstIndex("Radius");
                if (q != -1) geoBiery_Radius = NWK11[lGeoBiery].ArrayValuesD[q][0];
            }
       
            // at most one subnode
            int lLossBiery = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "LossBiery");
            // LossBiery reads Piers as a double.
            if (lLossBiery != -1)
            {
                q = NWK11[lLossBiery].GetLabelFirstIndex("Piers");
                if (q != -1) lossBiery_Piers = NWK11[lLossBiery].ArrayValuesD[q][0];

                q = NWK11[lLossBiery].GetLabelFirstIndex("DisCoef");
                if (q != -1) lossBiery_DisCoef = NWK11[lLossBiery].ArrayValuesD[q][0];
                
                q = NWK11[lLossBiery].GetLabelFirstIndex("CoefDis");
                // CoefDis is the flag; DisCoef above is the number.
                if (q != -1) lossBiery_CoefDis = NWK11[lLossBiery].ArrayValuesS[q][0].Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            // Tables keeps its data in child nodes rather than in labelled values, so each child's
            // value lists are taken whole.
            int lTables = NWK11[kBr].GetSubNodeFirstIndex(NWK11, "Tables");
            if (lTables != -1)
            {
                // With no children, the empty lists from this() are kept; otherwise fresh lists
                // replace them.
                if (NWK11[lTables].SubNodeIndexes.Count > 0)
                {
                    tableValuesD = new List<double[][]> { };
                    tableValuesS = new List<string[][]> { };

                    // The Tables node's SubNodeIndexes holds NWK11 indices of its children, so
                    // each element addresses one child node directly. Children are taken in that
                    // list's order.
                    foreach (int kCol in NWK11[lTables].SubNodeIndexes)
                    {
                        // tableValuesD and tableValuesS grow together, so index i of both
                        // describes the same child: its numeric and its text values, with one
                        // inner array per entry.
                        tableValuesD.Add(NWK11[kCol].ArrayValuesD.ToArray());
                        tableValuesS.Add(NWK11[kCol].ArrayValuesS.ToArray());
                    }
                }

            }
        }

        /// <summary>
        /// Appends this bridge to NWK11. The array is passed by ref because AppendSubNode also
        /// takes it by ref and can hand back a different array, which must reach the caller. subOf
        /// is the index of the node that should own the BRIDGE section when none exists yet, and -1
        /// means node 0. Every section is written on every call, even the ones the reader treats as
        /// optional, so a written record always holds every label the reader looks for.
        /// </summary>
        public void AppendNWK11(ref MIKE_PFS_node[] NWK11, int subOf)
        {
            // find a previous key, or append a key with label BRIDGE
            int iRootSection = MIKE_PFS_node.GetNodeFirstIndex(NWK11, "BRIDGE");
            // When GetNodeFirstIndex already finds a BRIDGE node it is reused, so several calls
            // put several bridge_data nodes under one BRIDGE section.
            if (iRootSection == -1)
            {
                // A subOf of -1 selects node 0 as the parent. Any other value is used as a node
                // index directly; for example, subOf 4 puts BRIDGE under NWK11[4].
                iRootSection = NWK11[subOf == -1 ? 0 : subOf].AppendSubNode(ref NWK11);
                // Setting the label lets later calls on this array find this node by the BRIDGE
                // label and reuse it.
                NWK11[iRootSection].Label = "BRIDGE";
            }

            // append a subnode to the previous
            int iBridge = NWK11[iRootSection].AppendSubNode(ref NWK11);
            // Each call appends a new bridge_data child even if the same object was appended
            // before, so calling twice writes the bridge twice.
            NWK11[iBridge].Label = "bridge_data";

            // {BranchName}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            // Each value entry adds exactly one item to each of six lists: SubNodeIndexes gets -1,
            // then come the label, the value count, one type byte per value, the string values and
            // the double values. The reader finds an entry by one index q and reads
            // ArrayValuesS[q] or ArrayValuesD[q], so all six lists must grow together.
            NWK11[iBridge].ArrayLabels.Add("BranchName");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            // Text entries put the value in the string slot and a 0.0 placeholder in the double
            // slot; the reader takes them from ArrayValuesS.
            NWK11[iBridge].ArrayValuesType.Add(new byte[] { (byte)VAR.text });
            NWK11[iBridge].ArrayValuesS.Add(new string[] { branchName });
            // Even text entries store a one-element double array, so ArrayValuesD[q][0] exists for
            // every entry written here.
            NWK11[iBridge].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Chainage}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("Chainage");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            // Numeric entries do the opposite, with an empty-string placeholder and the value in
            // the double slot.
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            // Chainage is written exactly as held, with no rounding.
            NWK11[iBridge].ArrayValuesD.Add(new double[] { chainage });

            // {ID}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("ID");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[] { (byte)VAR.text });
            // The label field is written under the ID label, the same pairing the reader uses.
            NWK11[iBridge].ArrayValuesS.Add(new string[] { label });
            NWK11[iBridge].ArrayValuesD.Add(new double[1] { 0.0 });

            // {TopoID}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("TopoID");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[] { (byte)VAR.text });
            NWK11[iBridge].ArrayValuesS.Add(new string[] { topoId });
            NWK11[iBridge].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Type}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("Type");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            // type is an int widened to double here. The reader truncates it back, so integers
            // round-trip unchanged.
            NWK11[iBridge].ArrayValuesD.Add(new double[] { type });

            // {ChannelWidth}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("ChannelWidth");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { channelWidth });

            // {SectionArea}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("SectionArea");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { sectionArea });

            // {DragCoef}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("DragCoef");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { dragCoef });

            // {CConst}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("CConst");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { cConst });

            // {UpstreamWidth}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("UpstreamWidth");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { upstreamWidth });

            // {TotalWidth}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("TotalWidth");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { totalWidth });

            // {BridgeID}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("BridgeID");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            // Integer fields such as bridgeID are widened to double like type.
            NWK11[iBridge].ArrayValuesD.Add(new double[] { bridgeID });

            // {CulvertRow}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("CulvertRow");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { culvertRow });

            // {WeirRow}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("WeirRow");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            NWK11[iBridge].ArrayValuesD.Add(new double[] { weirRow });

            // {HorizOffset}
            NWK11[iBridge].SubNodeIndexes.Add(-1);
            NWK11[iBridge].ArrayLabels.Add("HorizOffset");
            NWK11[iBridge].ArrayValuesCount.Add(1);
            NWK11[iBridge].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[iBridge].ArrayValuesS.Add(new string[1] { "" });
            // Written after WeirRow; the reader finds it by label, so this position is not
            // significant.
            NWK11[iBridge].ArrayValuesD.Add(new double[] { horizOffset });

            // {Options}
            int lOptions = NWK11[iBridge].AppendSubNode(ref NWK11);
            // Options is written even when every switch is false, so the reader always finds the
            // child.
            NWK11[lOptions].Label = "Options";

            // {Submergence}
            string cVal = okSubmergence ? "true" : "false";
            // cVal holds lowercase true or false, which the reader's case-insensitive comparison
            // turns back into the same bool.
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("Submergence");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            // Flags use the logical type byte but, like text, store their value in the string slot
            // with 0.0 in the double slot.
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            // The 0.0 keeps the double slot non-empty for flag entries as well.
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Overflow}
            cVal = okOverflow ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("Overflow");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Skewness}
            cVal = okSkewness ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("Skewness");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Eccentricity}
            cVal = okEccentricity ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("Eccentricity");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {MultiWayOpen}
            cVal = okMultiWayOpen ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("MultiWayOpen");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {AsymmOpen}
            cVal = okAsymmOpen ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("AsymmOpen");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {SpurDykes}
            cVal = okSpurDykes ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("SpurDykes");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Piers}
            cVal = okPiers ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("Piers");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // {PiersPiles}
            cVal = okPiersPiles ? "true" : "false";
            NWK11[lOptions].SubNodeIndexes.Add(-1);
            NWK11[lOptions].ArrayLabels.Add("PiersPiles");
            NWK11[lOptions].ArrayValuesCount.Add(1);
            NWK11[lOptions].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOptions].ArrayValuesS.Add(new string[] { cVal });
            // PiersPiles is the last of the nine switches, and the Options child ends here.
            NWK11[lOptions].ArrayValuesD.Add(new double[1] { 0.0 });

            // Submergence
            int lSubmergence = NWK11[iBridge].AppendSubNode(ref NWK11);
            // Submergence is appended as a child of the bridge node, with CoefDeck and XZLowChord
            // nested below it to match the reader's search path.
            NWK11[lSubmergence].Label = "Submergence";

            // {Mode}
            NWK11[lSubmergence].SubNodeIndexes.Add(-1);
            NWK11[lSubmergence].ArrayLabels.Add("Mode");
            NWK11[lSubmergence].ArrayValuesCount.Add(1);
            NWK11[lSubmergence].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lSubmergence].ArrayValuesS.Add(new string[1] { "" });
            // submergenceMode is an int widened to double.
            NWK11[lSubmergence].ArrayValuesD.Add(new double[] { submergenceMode });

            // {LevelBottom}
            NWK11[lSubmergence].SubNodeIndexes.Add(-1);
            NWK11[lSubmergence].ArrayLabels.Add("LevelBottom");
            NWK11[lSubmergence].ArrayValuesCount.Add(1);
            NWK11[lSubmergence].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lSubmergence].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lSubmergence].ArrayValuesD.Add(new double[] { submergenceLevelBottom });

            // {UseDef}
            cVal = submergenceUseDef ? "true" : "false";
            NWK11[lSubmergence].SubNodeIndexes.Add(-1);
            NWK11[lSubmergence].ArrayLabels.Add("UseDef");
            NWK11[lSubmergence].ArrayValuesCount.Add(1);
            NWK11[lSubmergence].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lSubmergence].ArrayValuesS.Add(new string[] { cVal });
            // submergenceUseDef is written as text so that it round-trips through the reader's
            // text comparison.
            NWK11[lSubmergence].ArrayValuesD.Add(new double[1] { 0.0 });

            // CoefDeck
            int lCoefDeck = NWK11[lSubmergence].AppendSubNode(ref NWK11);
            // CoefDeck is appended to the Submergence node, not the bridge node.
            NWK11[lCoefDeck].Label = "CoefDeck";

            // {ContLoss}
            NWK11[lCoefDeck].SubNodeIndexes.Add(-1);
            NWK11[lCoefDeck].ArrayLabels.Add("ContLoss");
            NWK11[lCoefDeck].ArrayValuesCount.Add(1);
            NWK11[lCoefDeck].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lCoefDeck].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lCoefDeck].ArrayValuesD.Add(new double[] { submergenceCoefDeckContLoss });

            // {ExpLoss}
            NWK11[lCoefDeck].SubNodeIndexes.Add(-1);
            NWK11[lCoefDeck].ArrayLabels.Add("ExpLoss");
            NWK11[lCoefDeck].ArrayValuesCount.Add(1);
            NWK11[lCoefDeck].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lCoefDeck].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lCoefDeck].ArrayValuesD.Add(new double[] { submergenceCoefDeckExpLoss });

            // {CoefDis}
            NWK11[lCoefDeck].SubNodeIndexes.Add(-1);
            NWK11[lCoefDeck].ArrayLabels.Add("CoefDis");
            NWK11[lCoefDeck].ArrayValuesCount.Add(1);
            NWK11[lCoefDeck].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lCoefDeck].ArrayValuesS.Add(new string[1] { "" });
            // CoefDis is the last value on CoefDeck before its XZLowChord child is appended.
            NWK11[lCoefDeck].ArrayValuesD.Add(new double[] { submergenceCoefDeckCoefDis });

            // XZLowChord
            int lXZLowChord = NWK11[lCoefDeck].AppendSubNode(ref NWK11);
            // XZLowChord is always appended, and with zero rows it is an empty child.
            NWK11[lXZLowChord].Label = "XZLowChord";

            // The loop trusts nXZLowChord: both arrays must have at least that many elements. With
            // the defaults the count is 0, so nothing is written.
            for (int k = 0; k < nXZLowChord; k++)
            {
                NWK11[lXZLowChord].SubNodeIndexes.Add(-1);
                NWK11[lXZLowChord].ArrayLabels.Add("Row");
                // Each Row carries two values, so the count is 2, with two type bytes and two
                // placeholder strings to match.
                NWK11[lXZLowChord].ArrayValuesCount.Add(2);
                NWK11[lXZLowChord].ArrayValuesType.Add(new byte[2] { (byte)VAR.normal, (byte)VAR.normal });
                // Two empty strings fill the string slot so its length matches the value count.
                NWK11[lXZLowChord].ArrayValuesS.Add(new string[2] { "", "" });
                // X and Z from the same index k form one row, in the order the reader expects.
                NWK11[lXZLowChord].ArrayValuesD.Add(new double[] { aXZLowChordX[k], aXZLowChordZ[k] });
            }


            // Overflow
            int lOverflow = NWK11[iBridge].AppendSubNode(ref NWK11);
            // Overflow is a direct child of the bridge node, written with four numbers and one
            // flag.
            NWK11[lOverflow].Label = "Overflow";

            // {Mode}
            NWK11[lOverflow].SubNodeIndexes.Add(-1);
            NWK11[lOverflow].ArrayLabels.Add("Mode");
            NWK11[lOverflow].ArrayValuesCount.Add(1);
            NWK11[lOverflow].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOverflow].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOverflow].ArrayValuesD.Add(new double[] { overflowMode });

            // {LevelTop}
            NWK11[lOverflow].SubNodeIndexes.Add(-1);
            NWK11[lOverflow].ArrayLabels.Add("LevelTop");
            NWK11[lOverflow].ArrayValuesCount.Add(1);
            NWK11[lOverflow].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOverflow].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOverflow].ArrayValuesD.Add(new double[] { overflowLevelTop });

            // {Length}
            NWK11[lOverflow].SubNodeIndexes.Add(-1);
            NWK11[lOverflow].ArrayLabels.Add("Length");
            NWK11[lOverflow].ArrayValuesCount.Add(1);
            NWK11[lOverflow].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOverflow].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOverflow].ArrayValuesD.Add(new double[] { overflowLength });

            // {Surface}
            NWK11[lOverflow].SubNodeIndexes.Add(-1);
            NWK11[lOverflow].ArrayLabels.Add("Surface");
            NWK11[lOverflow].ArrayValuesCount.Add(1);
            NWK11[lOverflow].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOverflow].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOverflow].ArrayValuesD.Add(new double[] { overflowSurface });

            // {UseDef}
            cVal = overflowUseDef ? "true" : "false";
            NWK11[lOverflow].SubNodeIndexes.Add(-1);
            NWK11[lOverflow].ArrayLabels.Add("UseDef");
            NWK11[lOverflow].ArrayValuesCount.Add(1);
            NWK11[lOverflow].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOverflow].ArrayValuesS.Add(new string[] { cVal });
            // overflowUseDef is written as lowercase text with a 0.0 placeholder.
            NWK11[lOverflow].ArrayValuesD.Add(new double[1] { 0.0 });

            // GeoFHWA
            int lGeoFHW = NWK11[iBridge].AppendSubNode(ref NWK11);
            // GeoFHWA is written as three side children first, then its own scalars, then two row
            // tables.
            NWK11[lGeoFHW].Label = "GeoFHWA";

            // One
            int lOne = NWK11[lGeoFHW].AppendSubNode(ref NWK11);
            // One, Left and Right each get the same four numeric labels.
            NWK11[lOne].Label = "One";

            // {OpeningNb}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("OpeningNb");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { geoFHW_OneOpeningNb });

            // {EmbSlope1}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("EmbSlope1");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { geoFHW_OneEmbSlope1 });

            // {WaterLength}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("WaterLength");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { geoFHW_OneWaterLength });

            // {AtLevel}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("AtLevel");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { geoFHW_OneAtLevel });


            // Left
            int lLeft = NWK11[lGeoFHW].AppendSubNode(ref NWK11);
            // Left repeats the One layout with the geoFHW_Left values.
            NWK11[lLeft].Label = "Left";

            // {OpeningNb}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("OpeningNb");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftOpeningNb });

            // {EmbSlope1}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("EmbSlope1");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftEmbSlope1 });

            // {WaterLength}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("WaterLength");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftWaterLength });

            // {AtLevel}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("AtLevel");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { geoFHW_LeftAtLevel });


            // Right
            int lRight = NWK11[lGeoFHW].AppendSubNode(ref NWK11);
            // Right repeats it with the geoFHW_Right values.
            NWK11[lRight].Label = "Right";

            // {OpeningNb}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("OpeningNb");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { geoFHW_RightOpeningNb });

            // {EmbSlope1}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("EmbSlope1");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { geoFHW_RightEmbSlope1 });

            // {WaterLength}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("WaterLength");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { geoFHW_RightWaterLength });

            // {AtLevel}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("AtLevel");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { geoFHW_RightAtLevel });




            // {Datum}
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            // These scalars are added to the GeoFHWA node itself after its side children were
            // appended; the reader finds them by label.
            NWK11[lGeoFHW].ArrayLabels.Add("Datum");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[] { geoFHW_Datum });

            // {StagPt}
            cVal = geoFHW_StagPt ? "true" : "false";
            // StagPt is a flag, stored as the text true or false.
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            NWK11[lGeoFHW].ArrayLabels.Add("StagPt");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[1] { 0.0 });

            // {StagDown}
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            NWK11[lGeoFHW].ArrayLabels.Add("StagDown");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[] { geoFHW_StagDown });

            // {StagUp}
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            NWK11[lGeoFHW].ArrayLabels.Add("StagUp");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[] { geoFHW_StagUp });

            // {UseSlope}
            cVal = geoFHW_UseSlope ? "true" : "false";
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            NWK11[lGeoFHW].ArrayLabels.Add("UseSlope");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[] { cVal });
            // UseSlope is written as a flag even when Slope is zero; the two are independent.
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Slope}
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            NWK11[lGeoFHW].ArrayLabels.Add("Slope");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[] { geoFHW_Slope });

            // {DatumDown}
            NWK11[lGeoFHW].SubNodeIndexes.Add(-1);
            NWK11[lGeoFHW].ArrayLabels.Add("DatumDown");
            NWK11[lGeoFHW].ArrayValuesCount.Add(1);
            NWK11[lGeoFHW].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoFHW].ArrayValuesS.Add(new string[1] { "" });
            // DatumDown is the last GeoFHWA scalar before the row tables are appended.
            NWK11[lGeoFHW].ArrayValuesD.Add(new double[] { geoFHW_DatumDown });



            // XZResMark
            int lXZResMark = NWK11[lGeoFHW].AppendSubNode(ref NWK11);
            // XZResMark is appended under GeoFHWA, always present, possibly with no rows.
            NWK11[lXZResMark].Label = "XZResMark";

            // nXZResMark bounds all four arrays, and each must hold at least that many elements.
            for (int k = 0; k < nXZResMark; k++)
            {
                NWK11[lXZResMark].SubNodeIndexes.Add(-1);
                NWK11[lXZResMark].ArrayLabels.Add("Row");
                // Four values per Row, matching the four positions the reader takes.
                NWK11[lXZResMark].ArrayValuesCount.Add(4);
                NWK11[lXZResMark].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
                // Four empty strings keep the string slot as long as the value count.
                NWK11[lXZResMark].ArrayValuesS.Add(new string[] { "", "", "", "" });
                // aXZResMarkM[k] is an int placed in a double array, so it is widened; the reader
                // truncates it back.
                NWK11[lXZResMark].ArrayValuesD.Add(new double[] { aXZResMarkX[k], aXZResMarkZ[k], aXZResMarkR[k], aXZResMarkM[k] });
            }


            // XZResMarkDown
            int lXZResMarkDown = NWK11[lGeoFHW].AppendSubNode(ref NWK11);
            // XZResMarkDown follows the same layout from its own arrays and count.
            NWK11[lXZResMarkDown].Label = "XZResMarkDown";

            // Bounded by nXZResMarkDown, independent of nXZResMark.
            for(int k=0; k< nXZResMarkDown; k ++)
            {
                NWK11[lXZResMarkDown].SubNodeIndexes.Add(-1);
                NWK11[lXZResMarkDown].ArrayLabels.Add("Row");
                NWK11[lXZResMarkDown].ArrayValuesCount.Add(4);
                NWK11[lXZResMarkDown].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
                NWK11[lXZResMarkDown].ArrayValuesS.Add(new string[] { "", "", "", "" });
                // Column order X, Z, R, M matches the reader.
                NWK11[lXZResMarkDown].ArrayValuesD.Add(new double[] { aXZResMarkDownX[k], aXZResMarkDownZ[k], aXZResMarkDownR[k], aXZResMarkDownM[k] });
            }





            // LossFHWA
            int lLossFHWA = NWK11[iBridge].AppendSubNode(ref NWK11);
            // LossFHWA gets One, Left and Right children with seven flags and nine numbers each,
            // then its own shared values.
            NWK11[lLossFHWA].Label = "LossFHWA";

            // One
            lOne = NWK11[lLossFHWA].AppendSubNode(ref NWK11);
            // lOne is reused for the new LossFHWA child; the GeoFHWA One node was finished above
            // and is not touched again.
            NWK11[lOne].Label = "One";

            // {AveD}
            cVal = lossFHWA_OneAveD ? "true" : "false";
            // Each of the seven flags becomes lowercase text in the string slot.
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("AveD");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Baco}
            cVal = lossFHWA_OneBaco ? "true" : "false";
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("Baco");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Emba}
            cVal = lossFHWA_OneEmba ? "true" : "false";
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("Emba");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Entr}
            cVal = lossFHWA_OneEntr ? "true" : "false";
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("Entr");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Frou}
            cVal = lossFHWA_OneFrou ? "true" : "false";
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("Frou");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Spur}
            cVal = lossFHWA_OneSpur ? "true" : "false";
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("Spur");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Wing}
            cVal = lossFHWA_OneWing ? "true" : "false";
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("Wing");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lOne].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lOne].ArrayValuesD.Add(new double[1] { 0.0 });

            // {EntAngle}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            // The numeric side values follow the flags, in the same order as the reader.
            NWK11[lOne].ArrayLabels.Add("EntAngle");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntAngle });

            // {EntRad}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("EntRad");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntRad });

            // {EntType}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("EntType");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            // EntType is an int code widened to double.
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntType });

            // {EntWidth}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("EntWidth");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneEntWidth });

            // {SpurAngle}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("SpurAngle");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurAngle });

            // {SpurLeng}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("SpurLeng");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurLeng });

            // {SpurOff}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("SpurOff");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurOff });

            // {SpurType}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("SpurType");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            // SpurType is widened in the same way.
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneSpurType });

            // {WingAngle}
            NWK11[lOne].SubNodeIndexes.Add(-1);
            NWK11[lOne].ArrayLabels.Add("WingAngle");
            NWK11[lOne].ArrayValuesCount.Add(1);
            NWK11[lOne].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lOne].ArrayValuesS.Add(new string[1] { "" });
            // WingAngle closes the One child; Left starts again with the same label order.
            NWK11[lOne].ArrayValuesD.Add(new double[] { lossFHWA_OneWingAngle });


            // Left
            lLeft = NWK11[lLossFHWA].AppendSubNode(ref NWK11);
            // lLeft is reused for the LossFHWA Left child.
            NWK11[lLeft].Label = "Left";

            // {AveD}
            cVal = lossFHWA_LeftAveD ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("AveD");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Baco}
            cVal = lossFHWA_LeftBaco ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("Baco");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Emba}
            cVal = lossFHWA_LeftEmba ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("Emba");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Entr}
            cVal = lossFHWA_LeftEntr ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("Entr");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Frou}
            cVal = lossFHWA_LeftFrou ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("Frou");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Spur}
            cVal = lossFHWA_LeftSpur ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("Spur");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Wing}
            cVal = lossFHWA_LeftWing ? "true" : "false";
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("Wing");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLeft].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLeft].ArrayValuesD.Add(new double[1] { 0.0 });

            // {EntAngle}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("EntAngle");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntAngle });

            // {EntRad}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("EntRad");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntRad });

            // {EntType}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("EntType");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntType });

            // {EntWidth}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("EntWidth");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftEntWidth });

            // {SpurAngle}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("SpurAngle");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurAngle });

            // {SpurLeng}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("SpurLeng");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurLeng });

            // {SpurOff}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("SpurOff");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurOff });

            // {SpurType}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("SpurType");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftSpurType });

            // {WingAngle}
            NWK11[lLeft].SubNodeIndexes.Add(-1);
            NWK11[lLeft].ArrayLabels.Add("WingAngle");
            NWK11[lLeft].ArrayValuesCount.Add(1);
            NWK11[lLeft].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLeft].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLeft].ArrayValuesD.Add(new double[] { lossFHWA_LeftWingAngle });


            // Right
            lRight = NWK11[lLossFHWA].AppendSubNode(ref NWK11);
            // lRight is reused for the LossFHWA Right child.
            NWK11[lRight].Label = "Right";

            // {AveD}
            cVal = lossFHWA_RightAveD ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("AveD");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Baco}
            cVal = lossFHWA_RightBaco ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("Baco");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Emba}
            cVal = lossFHWA_RightEmba ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("Emba");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Entr}
            cVal = lossFHWA_RightEntr ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("Entr");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Frou}
            cVal = lossFHWA_RightFrou ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("Frou");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Spur}
            cVal = lossFHWA_RightSpur ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("Spur");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Wing}
            cVal = lossFHWA_RightWing ? "true" : "false";
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("Wing");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lRight].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lRight].ArrayValuesD.Add(new double[1] { 0.0 });

            // {EntAngle}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("EntAngle");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntAngle });

            // {EntRad}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("EntRad");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntRad });

            // {EntType}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("EntType");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntType });

            // {EntWidth}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("EntWidth");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightEntWidth });

            // {SpurAngle}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("SpurAngle");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurAngle });

            // {SpurLeng}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("SpurLeng");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurLeng });

            // {SpurOff}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("SpurOff");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurOff });

            // {SpurType}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("SpurType");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightSpurType });

            // {WingAngle}
            NWK11[lRight].SubNodeIndexes.Add(-1);
            NWK11[lRight].ArrayLabels.Add("WingAngle");
            NWK11[lRight].ArrayValuesCount.Add(1);
            NWK11[lRight].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lRight].ArrayValuesS.Add(new string[1] { "" });
            // WingAngle closes the Right child.
            NWK11[lRight].ArrayValuesD.Add(new double[] { lossFHWA_RightWingAngle });



            // {Eccen}
            cVal = lossFHWA_Eccen ? "true" : "false";
            // Shared LossFHWA values go on the LossFHWA node after its three side children.
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("Eccen");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Pier}
            cVal = lossFHWA_Pier ? "true" : "false";
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("Pier");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[1] { 0.0 });

            // {DisCoef}
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("DisCoef");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_DisCoef });

            // {PierBp}
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("PierBp");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_PierBp });

            // {PierType}
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("PierType");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[1] { "" });
            // PierType and ResistType are int codes widened to double.
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_PierType });

            // {ResistType}
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("ResistType");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_ResistType });

            // {ResistValue}
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("ResistValue");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[1] { "" });
            // ResistValue is written as stored, 70 if it was never changed.
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_ResistValue });

            // {Skew}
            NWK11[lLossFHWA].SubNodeIndexes.Add(-1);
            NWK11[lLossFHWA].ArrayLabels.Add("Skew");
            NWK11[lLossFHWA].ArrayValuesCount.Add(1);
            NWK11[lLossFHWA].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossFHWA].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossFHWA].ArrayValuesD.Add(new double[] { lossFHWA_Skew });


            // LossUSBPR
            int lLossUSBPR = NWK11[iBridge].AppendSubNode(ref NWK11);
            // LossUSBPR is a flat child of the bridge node with five flags and nine numbers,
            // interleaved in the reader's order.
            NWK11[lLossUSBPR].Label = "LossUSBPR";

            // {Baco}
            cVal = lossUSBPR_Baco ? "true" : "false";
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("Baco");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[1] { 0.0 });

            // {OpenType}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("OpenType");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            // OpenType is an int widened to double.
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_OpenType });

            // {Velo}
            cVal = lossUSBPR_Velo ? "true" : "false";
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("Velo");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[1] { 0.0 });

            // {Skew}
            cVal = lossUSBPR_Skew ? "true" : "false";
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            // Skew is written as a flag here, unlike the numeric Skew under LossFHWA.
            NWK11[lLossUSBPR].ArrayLabels.Add("Skew");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[1] { 0.0 });

            // {SkewAngle}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("SkewAngle");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_SkewAngle });

            // {Eccen}
            cVal = lossUSBPR_Eccen ? "true" : "false";
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("Eccen");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[1] { 0.0 });

            // {DisCoef}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("DisCoef");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_DisCoef });

            // {Pier}
            cVal = lossUSBPR_Pier ? "true" : "false";
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("Pier");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[] { cVal });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[1] { 0.0 });

            // {PierBp}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("PierBp");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_PierBp });

            // {PierType}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("PierType");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_PierType });

            // {ResistType}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("ResistType");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ResistType });

            // {ResistValue}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("ResistValue");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ResistValue });

            // {ContLoss}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("ContLoss");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            // ContLoss and ExpLoss end the LossUSBPR child.
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ContLoss });

            // {ExpLoss}
            NWK11[lLossUSBPR].SubNodeIndexes.Add(-1);
            NWK11[lLossUSBPR].ArrayLabels.Add("ExpLoss");
            NWK11[lLossUSBPR].ArrayValuesCount.Add(1);
            NWK11[lLossUSBPR].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossUSBPR].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossUSBPR].ArrayValuesD.Add(new double[] { lossUSBPR_ExpLoss });


            // GeoBiery
            int lGeoBiery = NWK11[iBridge].AppendSubNode(ref NWK11);
            // GeoBiery holds five numbers and no flags.
            NWK11[lGeoBiery].Label = "GeoBiery";

            // {LevelBottom}
            NWK11[lGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[lGeoBiery].ArrayLabels.Add("LevelBottom");
            NWK11[lGeoBiery].ArrayValuesCount.Add(1);
            NWK11[lGeoBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_LevelBottom });

            // {LevelTop}
            NWK11[lGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[lGeoBiery].ArrayLabels.Add("LevelTop");
            NWK11[lGeoBiery].ArrayValuesCount.Add(1);
            NWK11[lGeoBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_LevelTop });

            // {Arches}
            NWK11[lGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[lGeoBiery].ArrayLabels.Add("Arches");
            NWK11[lGeoBiery].ArrayValuesCount.Add(1);
            NWK11[lGeoBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_Arches });

            // {OpenWidth}
            NWK11[lGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[lGeoBiery].ArrayLabels.Add("OpenWidth");
            NWK11[lGeoBiery].ArrayValuesCount.Add(1);
            NWK11[lGeoBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_OpenWidth });

            // {Radius}
            NWK11[lGeoBiery].SubNodeIndexes.Add(-1);
            NWK11[lGeoBiery].ArrayLabels.Add("Radius");
            NWK11[lGeoBiery].ArrayValuesCount.Add(1);
            NWK11[lGeoBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lGeoBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lGeoBiery].ArrayValuesD.Add(new double[] { geoBiery_Radius });


            // LossBiery
            int lLossBiery = NWK11[iBridge].AppendSubNode(ref NWK11);
            // LossBiery holds two numbers and one flag.
            NWK11[lLossBiery].Label = "LossBiery";

            // {Piers}
            NWK11[lLossBiery].SubNodeIndexes.Add(-1);
            NWK11[lLossBiery].ArrayLabels.Add("Piers");
            NWK11[lLossBiery].ArrayValuesCount.Add(1);
            NWK11[lLossBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossBiery].ArrayValuesD.Add(new double[] { lossBiery_Piers });

            // {DisCoef}
            NWK11[lLossBiery].SubNodeIndexes.Add(-1);
            NWK11[lLossBiery].ArrayLabels.Add("DisCoef");
            NWK11[lLossBiery].ArrayValuesCount.Add(1);
            NWK11[lLossBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.normal });
            NWK11[lLossBiery].ArrayValuesS.Add(new string[1] { "" });
            NWK11[lLossBiery].ArrayValuesD.Add(new double[] { lossBiery_DisCoef });

            // {CoefDis}
            cVal = lossBiery_CoefDis ? "true" : "false";
            NWK11[lLossBiery].SubNodeIndexes.Add(-1);
            // CoefDis is the logical entry; DisCoef above is numeric.
            NWK11[lLossBiery].ArrayLabels.Add("CoefDis");
            NWK11[lLossBiery].ArrayValuesCount.Add(1);
            NWK11[lLossBiery].ArrayValuesType.Add(new byte[1] { (byte)VAR.logical });
            NWK11[lLossBiery].ArrayValuesS.Add(new string[] { cVal });
            // CoefDis closes the LossBiery child.
            NWK11[lLossBiery].ArrayValuesD.Add(new double[1] { 0.0 });

            // Tables is always appended with three Table children whose entries are filled from
            // literal values in this method.
            int lTables = NWK11[iBridge].AppendSubNode(ref NWK11);
            NWK11[lTables].Label = "Tables";

            // lTable is reused for each of the three Table children in turn.
            int lTable;

            // First Table child, with six labelled entries.
            lTable = NWK11[lTables].AppendSubNode(ref NWK11);
            NWK11[lTable].Label = "Table";

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            // TableType holds three literal numbers, written as three normal values.
            NWK11[lTable].ArrayLabels.Add("TableType");
            NWK11[lTable].ArrayValuesCount.Add(3);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "" });
            // The numbers are copied as they are; the first value differs for each of the three
            // tables.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 71, 1, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            // AxisLabels holds two text values, and the second is empty.
            NWK11[lTable].ArrayLabels.Add("AxisLabels");
            NWK11[lTable].ArrayValuesCount.Add(2);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.text, (byte)VAR.text });
            // Two text type bytes mark both values as text, with two 0 placeholders in the double
            // slot.
            NWK11[lTable].ArrayValuesS.Add(new string[] { "hs/Lr", "" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            // Content_Name holds two fixed text values, copied as they are.
            NWK11[lTable].ArrayLabels.Add("Content_Name");
            NWK11[lTable].ArrayValuesCount.Add(2);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.text, (byte)VAR.text });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "Coefficient of discharge Cf", "Road overflow #1" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            // The first size value is the number of values in the i and tab entries that follow: 5
            // here, and both hold five numbers.
            NWK11[lTable].ArrayLabels.Add("size");
            NWK11[lTable].ArrayValuesCount.Add(3);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "" });
            // Only the first size value is non-zero.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 5, 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("i");
            // i lists five axis values, and value k of i pairs with value k of tab.
            NWK11[lTable].ArrayValuesCount.Add(5);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal }); 
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "", "", "" });
            // Ascending from 0.15 to 0.35 in steps of 0.05.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0.15, 0.2, 0.25, 0.3, 0.35 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("tab");
            // tab holds the five table values, in the same order as i.
            NWK11[lTable].ArrayValuesCount.Add(5);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "", "", "" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 1.68390, 1.69210, 1.70040, 1.70320, 1.70590 });

            // Second Table child, with the same six labels and nine points.
            lTable = NWK11[lTables].AppendSubNode(ref NWK11);
            NWK11[lTable].Label = "Table";

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("TableType");
            NWK11[lTable].ArrayValuesCount.Add(3);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 72, 1, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("AxisLabels");
            NWK11[lTable].ArrayValuesCount.Add(2);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.text, (byte)VAR.text });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "H", "" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("Content_Name");
            NWK11[lTable].ArrayValuesCount.Add(2);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.text, (byte)VAR.text });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "Coefficient of discharge Cf", "Road overflow #2" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("size");
            NWK11[lTable].ArrayValuesCount.Add(3);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "" });
            // size 9 matches the nine values in each of i and tab.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 9, 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("i");
            NWK11[lTable].ArrayValuesCount.Add(9);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "", "", "", "", "", "", "" });
            // i again ascends, from 0 to 1.2.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0.025, 0.05, 0.1, 0.15, 0.2, 0.25, 0.9, 1.2 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("tab");
            NWK11[lTable].ArrayValuesCount.Add(9);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "", "", "", "", "", "", "" });
            // tab pairs with i by position.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 1.57340, 1.61490, 1.63140, 1.65630, 1.67010, 1.67330, 1.67390, 1.68110, 1.68170 });

            // Third Table child, with the same layout and nine points.
            lTable = NWK11[lTables].AppendSubNode(ref NWK11);
            NWK11[lTable].Label = "Table";

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("TableType");
            NWK11[lTable].ArrayValuesCount.Add(3);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 73, 1, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("AxisLabels");
            NWK11[lTable].ArrayValuesCount.Add(2);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.text, (byte)VAR.text });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "ht/H", "" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("Content_Name");
            NWK11[lTable].ArrayValuesCount.Add(2);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.text, (byte)VAR.text });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "Submergence factor kt", "Road overflow #3" });
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("size");
            NWK11[lTable].ArrayValuesCount.Add(3);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "" });
            // size 9 matches the nine values in i and tab.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 9, 0, 0 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("i");
            NWK11[lTable].ArrayValuesCount.Add(9);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "", "", "", "", "", "", "" });
            // i ascends from 0.6 to 1.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 0.6, 0.7, 0.8, 0.85, 0.9, 0.925, 0.95, 0.975, 1 });

            // {.}
            NWK11[lTable].SubNodeIndexes.Add(-1);
            NWK11[lTable].ArrayLabels.Add("tab");
            NWK11[lTable].ArrayValuesCount.Add(9);
            NWK11[lTable].ArrayValuesType.Add(new byte[] { (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal, (byte)VAR.normal });
            NWK11[lTable].ArrayValuesS.Add(new string[] { "", "", "", "", "", "", "", "", "" });
            // tab pairs with i by position, with values running from 1.0 down to 0.45.
            NWK11[lTable].ArrayValuesD.Add(new double[] { 1.0, 1.0, 1.0, 0.98, 0.92, 0.88, 0.80, 0.65, 0.45 });
        }

        /// <summary>
        /// Locates the bridge on the network. It needs branchName and chainage already set and
        /// passes br straight through to the static MIKE11_Branch lookup.
        /// </summary>
        public void EvaluateXY(MIKE11_Branch[] br)
        {
            // The lookup by branch name and chainage happens inside
            // MIKE11_Branch.GetPointFromChainage; this method only copies the result.
            PointL p = MIKE11_Branch.GetPointFromChainage(br, branchName, chainage);
            // x and y are overwritten on every call, and until the first call they keep the
            // constructor's 0.
            x = p.X;
            y = p.Y;
        }

        /// <summary>
        /// Returns the name for type by its position in sType.
        /// </summary>
        public string GetTypeS()
        {
            // A direct array index with no check: type 0 gives FHWA WSPRO, the default 2 gives
            // Submerged and 8 gives Energy Equation, while any value below 0 or above 8 throws
            // IndexOutOfRangeException.
            return sType[type];
        }
    }
}
