/*
 * Holds one cross-section record, read from and written to a text block of labelled entries
 * (COORDINATES, FLOW DIRECTION, PROFILE, LEVEL PARAMS, optional CLOSED SECTION and H-LEVELS) that
 * ends with a row of asterisks. Read parses one block from a StreamReader in a fixed label order
 * into the public fields, and Write emits the same entries in the same order with fixed-width
 * columns, so written data reads back, rounded to the written decimals. Check scans the profile
 * points and their marker bit flags, filling KMarkers, sMarkers and five problem slots;
 * GetErrorMsg turns those slots into a report, so Check must run first. Invert mirrors the profile
 * in place, Copy duplicates a section, and the static GetParametersFromWaterLevel sums wet width,
 * wetted length and area below a water level along the marked part of a profile.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace EvnoMex
{
    //-------------------------------------------------------------------------------
    // Class MIKE11_Xsection
    //
    //-------------------------------------------------------------------------------
    public class MIKE11_Xsection
    {
        //
        //-------------------------------------------------------------------------------
        // Data fields:
        // TopoId, BranchName, Chainage, CoordOp, coordXY[], FlowDirOp, ProtectDataOp, Datum,
        // RadiusType, DivideOp, DivideX, XsId, InterpOp, AngleOp, AngleX, ResistanceNuOp[2],
        // ResistanceNuX[5], ProfileN, C1(1..N), C2(1..N), C3(1..N), C4(1..N), C5(1..N), C6(1..N), C7(1..N),
        // LevelParam[6], nHLevels, HLevels(1..n), OkRead
        //
        public string TopoId;
        public string BranchName;
        public double Chainage;
        /// <summary>
        /// 0 when the coordinates line carries no coordinates, 2 when coordXY holds the four values
        /// Read took from that line; Read stops with an error for any other option.
        /// </summary>
        public int CoordOp;
        public double[] coordXY; // original coord from file, later shifted according to inversion, op.
        public int FlowDirOp;
        public int ProtectDataOp;
        public double Datum;
        /// <summary>
        /// Nonzero only when the optional CLOSED SECTION entry was present; a nonzero value also
        /// switches off the monotonic-X check and the missing-marker-1/2/3 checks in Check.
        /// </summary>
        public int ClosedSection;
        public int RadiusType;
        /// <summary>
        /// 0 for no division, 1 when DivideX holds the divide value; Read rejects other options.
        /// </summary>
        public int DivideOp;
        public double DivideX;
        public string XsId;
        public int InterpOp;
        /// <summary>
        /// Read takes AngleX from the first value of the ANGLE line and AngleOp from the second,
        /// the reverse of the declaration order here.
        /// </summary>
        public int AngleOp;
        public double AngleX;
        /// <summary>
        /// Two integer options and five numbers from the RESISTANCE NUMBERS line; Invert swaps
        /// ResistanceNuX[1] and ResistanceNuX[3].
        /// </summary>
        public int[] ResistanceNuOp;
        public double[] ResistanceNuX;
        /// <summary>
        /// Number of profile points. The seven Profile arrays below are parallel, indexed by point,
        /// and Read sizes each to exactly this length.
        /// </summary>
        public int ProfileN;
        public double[] ProfileC1_X;
        public double[] ProfileC2_Z;
        public double[] ProfileC3_R;
        /// <summary>
        /// Marker bit flags per point, written in the file as &lt;#n&gt;. Check reads 0x01 as
        /// marker 1, 0x02 as marker 2, 0x04 as 3, 0x08 as 4 and 0x10 as 5, so a value of 5 means
        /// markers 1 and 3 sit on that point.
        /// </summary>
        public byte[] ProfileC4_M;
        public int[] ProfileC5;
        public double[] ProfileC6;
        public int[] ProfileC7;
        /// <summary>
        /// The six values of the LEVEL PARAMS line; Write prints indices 0, 1, 3 and 5 without
        /// decimals and indices 2 and 4 with three.
        /// </summary>
        public double[] LevelParam;
        /// <summary>
        /// Zero when the optional H-LEVELS entry is absent, and Write then omits that entry.
        /// </summary>
        public int nHLevels;
        public double[] HLevels;
        //
        public bool OkRead;
        //
        public bool[] OkPotentialProblems;
        /// <summary>
        /// Parallel to OkPotentialProblems: slot i holds the detail text for the problem kind that
        /// GetErrorMsgType(i) names, with several findings joined by a comma and a new line.
        /// </summary>
        public string[] sPotentialProblems;
        //
        public string sMarkers;
        /// <summary>
        /// KMarkers[m-1] is the index of the first point carrying marker m, or -1 when no point
        /// carries it.
        /// </summary>
        public int[] KMarkers;


        //
        //-------------------------------------------------------------------------------
        // Create MIKE11_Xsection
        //-------------------------------------------------------------------------------
        public MIKE11_Xsection()
        {
            //
            // initialize fields
            TopoId = "";
            BranchName = "";
            Chainage = 0D;
            CoordOp = 0;
            coordXY = new double[4];
            FlowDirOp = 0;
            ProtectDataOp = 0;
            Datum = 0D;
            ClosedSection = 0;
            RadiusType = 0;
            DivideOp = 0;
            DivideX = 0D;
            XsId = "";
            InterpOp = 0;
            AngleOp = 0;
            AngleX = 0D;
            ResistanceNuOp = new int[] { 2, 2 };
            ResistanceNuX = new double[] { 1D, 1D, 1D, 1D, 1D };
            ProfileN = 0;
            // Profile arrays start at length one as placeholders; Read replaces them with arrays
            // of ProfileN entries, and the loops in Check, Write and Invert run by ProfileN, not
            // by array length.
            ProfileC1_X = new double[1];
            ProfileC2_Z = new double[1];
            ProfileC3_R = new double[1];
            ProfileC4_M = new byte[1];
            ProfileC5 = new int[1];
            ProfileC6 = new double[1];
            ProfileC7 = new int[1];
            LevelParam = new double[6];
            nHLevels = 0;
            HLevels = new double[1];
            OkRead = false;
            // Five problem slots, one for each message kind of GetErrorMsgType.
            OkPotentialProblems = new bool[5];
            sPotentialProblems = new string[5];
            sMarkers = "";
            // -1 stands for an absent marker in every test of Check, which rebuilds this array on
            // each call.
            KMarkers = Math1D.Uniform(5, -1);
        }
        //
        //-------------------------------------------------------------------------------
        // Copy xsection
        //-------------------------------------------------------------------------------
        public MIKE11_Xsection Copy()
        {
            // Starts from a fresh instance and overwrites every field: array fields go through
            // Math1D.Copy instead of being assigned directly, while numbers and strings are
            // assigned (strings are immutable).
            MIKE11_Xsection M11_xsCopy = new MIKE11_Xsection();
            //
            // copy values
            M11_xsCopy.TopoId = TopoId;
            M11_xsCopy.BranchName = BranchName;
            M11_xsCopy.Chainage = Chainage;
            M11_xsCopy.CoordOp = CoordOp;
            M11_xsCopy.coordXY = Math1D.Copy(coordXY);
            M11_xsCopy.FlowDirOp = FlowDirOp;
            M11_xsCopy.ProtectDataOp = ProtectDataOp;
            M11_xsCopy.Datum = Datum;
            M11_xsCopy.ClosedSection = ClosedSection;
            M11_xsCopy.RadiusType = RadiusType;
            M11_xsCopy.DivideOp = DivideOp;
            M11_xsCopy.DivideX = DivideX;
            M11_xsCopy.XsId = XsId;
            M11_xsCopy.InterpOp = InterpOp;
            M11_xsCopy.AngleOp = AngleOp;
            M11_xsCopy.AngleX = AngleX;
            M11_xsCopy.ResistanceNuOp = Math1D.Copy(ResistanceNuOp);
            M11_xsCopy.ResistanceNuX = Math1D.Copy(ResistanceNuX);
            M11_xsCopy.ProfileN = ProfileN;
            M11_xsCopy.ProfileC1_X = Math1D.Copy(ProfileC1_X);
            M11_xsCopy.ProfileC2_Z = Math1D.Copy(ProfileC2_Z);
            M11_xsCopy.ProfileC3_R = Math1D.Copy(ProfileC3_R);
            M11_xsCopy.ProfileC4_M = Math1D.Copy(ProfileC4_M);
            M11_xsCopy.ProfileC5 = Math1D.Copy(ProfileC5);
            M11_xsCopy.ProfileC6 = Math1D.Copy(ProfileC6);
            M11_xsCopy.ProfileC7 = Math1D.Copy(ProfileC7);
            M11_xsCopy.LevelParam = Math1D.Copy(LevelParam);
            M11_xsCopy.nHLevels = nHLevels;
            M11_xsCopy.HLevels = Math1D.Copy(HLevels);
            // OkRead and the results of the last Check are carried over too, so a copy can be
            // reported with GetErrorMsg without running Check again.
            M11_xsCopy.OkRead = OkRead;
            M11_xsCopy.OkPotentialProblems = Math1D.Copy(OkPotentialProblems);
            M11_xsCopy.sPotentialProblems = Math1D.Copy(sPotentialProblems);
            M11_xsCopy.sMarkers = sMarkers;
            M11_xsCopy.KMarkers = Math1D.Copy(KMarkers);
            //
            return M11_xsCopy;
        }
        //
        //-------------------------------------------------------------------------------
        // Read xsection, interpret and assign values to fields and arrays.
        //-------------------------------------------------------------------------------
        public string Read(StreamReader reader)
        {
            //
            //
            string sLine = reader.ReadLine();
            // Return contract: an empty first line gives OkRead false and an empty message; a
            // format error gives OkRead false and a message quoting the line found; success gives
            // OkRead true and either an empty message or a count of stray lines skipped. Callers
            // must test OkRead, not the message. A number that fails to parse throws instead of
            // returning a message.
            TopoId = sLine.Trim();
            OkRead = TopoId.Length > 0;
            if (!OkRead)
            {
                return "";
            }
            //
            sLine = reader.ReadLine();
            BranchName = sLine.Trim();
            //
            sLine = reader.ReadLine();
            // Decimal numbers are parsed with the invariant culture, so a decimal point is
            // expected whatever the machine's locale.
            Chainage = Double.Parse(sLine.Trim(), CultureInfo.InvariantCulture);
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            // Each entry is a label line compared case-insensitively after trimming, followed by
            // its value line; a label out of order stops reading and quotes the line actually
            // found.
            OkRead = sLine.Equals("COORDINATES", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label COORDINATES not found in " + sLine;
            }
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            // Values on a line may be separated by any run of spaces or tabs; empty entries are
            // dropped.
            char[] chDelimiters = new char[] { ' ', '\t' };
            string[] sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            OkRead = sLineValues.Length == 1 || sLineValues.Length == 2 ||
                sLineValues.Length == 5;
            if (!OkRead)
            {
                return "Number of coordinates != 1, 2, 5 in " + sLine;
            }
            //
            if (sLineValues.Length == 2)
            {
                CoordOp = 0;
                int j = Int32.Parse(sLineValues[0]);
                int i = Int32.Parse(sLineValues[1]);
                for (int u = 0; u < i; u++) sLine = reader.ReadLine();
            }
            else
            {
                CoordOp = Int32.Parse(sLineValues[0]);
                // Only option 2 with five values stores coordinates. Option 0 passes with one
                // value, or with five while leaving coordXY unchanged; any other option, or option
                // 2 with one value, is an error.
                if (CoordOp == 2 && sLineValues.Length == 5)
                {
                    coordXY[0] = Double.Parse(sLineValues[1], CultureInfo.InvariantCulture);
                    coordXY[1] = Double.Parse(sLineValues[2], CultureInfo.InvariantCulture);
                    coordXY[2] = Double.Parse(sLineValues[3], CultureInfo.InvariantCulture);
                    coordXY[3] = Double.Parse(sLineValues[4], CultureInfo.InvariantCulture);
                }
                else if (CoordOp != 0)
                {
                    OkRead = false;
                    return "coordinates option !=0 in " + sLine;
                }
            }
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("FLOW DIRECTION", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label FLOW DIRECTION not found in " + sLine;
            }
            sLine = reader.ReadLine();
            FlowDirOp = Int32.Parse(sLine.Trim());
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("PROTECT DATA", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label PROTECT DATA not found in " + sLine;
            }
            sLine = reader.ReadLine();
            ProtectDataOp = Int32.Parse(sLine.Trim());
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("DATUM", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label DATUM not found in " + sLine;
            }
            sLine = reader.ReadLine();
            Datum = Double.Parse(sLine.Trim(), CultureInfo.InvariantCulture);
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            // CLOSED SECTION is optional. ClosedSection is reset to 0, and only when the label
            // matches are its value and the next line read, so on both paths sLine holds the line
            // that must be RADIUS TYPE.
            ClosedSection = 0;
            OkRead = sLine.Equals("CLOSED SECTION", StringComparison.OrdinalIgnoreCase);
            if (OkRead)
            {
                sLine = reader.ReadLine();
                ClosedSection = Int32.Parse(sLine.Trim());
                //
                sLine = reader.ReadLine();
                sLine = sLine.Trim();
            }
            OkRead = sLine.Equals("RADIUS TYPE", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label RADIUS TYPE not found in " + sLine;
            }
            sLine = reader.ReadLine();
            RadiusType = Int32.Parse(sLine.Trim());
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("DIVIDE X-Section", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label DIVIDE X-Section not found in " + sLine;
            }
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            // Option 1 needs two values, the second being DivideX. Option 0 is accepted with one
            // or two values and leaves DivideX as it was; option 1 with one value, or any other
            // option, is an error.
            OkRead = sLineValues.Length == 1 || sLineValues.Length == 2;
            if (!OkRead)
            {
                return "Number of DIVIDE X-Section !=1 || !=2 in " + sLine;
            }
            DivideOp = Int32.Parse(sLineValues[0]);
            if (DivideOp == 1 && sLineValues.Length == 2)
            {
                DivideX = Double.Parse(sLineValues[1], CultureInfo.InvariantCulture);
            }
            else if (DivideOp != 0)
            {
                OkRead = false;
                return "DIVIDE X-Section option !=0 in " + sLine;
            }
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("SECTION ID", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label SECTION ID not found in " + sLine;
            }
            sLine = reader.ReadLine();
            // Kept as trimmed text; Write pads an empty id to five spaces, which trims back to
            // empty on the next Read.
            XsId = sLine.Trim();
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("INTERPOLATED", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label INTERPOLATED not found in " + sLine;
            }
            sLine = reader.ReadLine();
            InterpOp = Int32.Parse(sLine.Trim());
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("ANGLE", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label ANGLE not found in " + sLine;
            }
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            OkRead = sLineValues.Length == 2;
            if (!OkRead)
            {
                return "Number of ANGLE !=2 in " + sLine;
            }
            AngleX = Double.Parse(sLineValues[0], CultureInfo.InvariantCulture);
            AngleOp = Int32.Parse(sLineValues[1]);
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("RESISTANCE NUMBERS", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label RESISTANCE NUMBERS not found in " + sLine;
            }
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            // Exactly seven values: two integer options first, then the five numbers of
            // ResistanceNuX.
            OkRead = sLineValues.Length == 7;
            if (!OkRead)
            {
                return "Number of RESISTANCE NUMBERS !=7 in " + sLine;
            }
            //
            ResistanceNuOp[0] = Int32.Parse(sLineValues[0]);
            ResistanceNuOp[1] = Int32.Parse(sLineValues[1]);
            ResistanceNuX[0] = Double.Parse(sLineValues[2], CultureInfo.InvariantCulture);
            ResistanceNuX[1] = Double.Parse(sLineValues[3], CultureInfo.InvariantCulture);
            ResistanceNuX[2] = Double.Parse(sLineValues[4], CultureInfo.InvariantCulture);
            ResistanceNuX[3] = Double.Parse(sLineValues[5], CultureInfo.InvariantCulture);
            ResistanceNuX[4] = Double.Parse(sLineValues[6], CultureInfo.InvariantCulture);
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            // The header is "PROFILE n" with n the point count. All seven arrays are reallocated
            // to n before any point is read, so a failure partway leaves them sized n with only
            // the earlier points filled.
            OkRead = sLineValues.Length == 2 &&
                sLineValues[0].Equals("PROFILE", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "PROFILE header not recognized in " + sLine;
            }
            ProfileN = Int32.Parse(sLineValues[1]);
            ProfileC1_X = new double[ProfileN];
            ProfileC2_Z = new double[ProfileN];
            ProfileC3_R = new double[ProfileN];
            ProfileC4_M = new byte[ProfileN];
            ProfileC5 = new int[ProfileN];
            ProfileC6 = new double[ProfileN];
            ProfileC7 = new int[ProfileN];
            //
            for (int i = 0; i < ProfileN; i++)
            {
                sLine = reader.ReadLine();
                sLine = sLine.Trim();
                sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
                OkRead = sLineValues.Length == 7;
                if (!OkRead)
                {
                    return "In point " + i.ToString("0") + ", number of values !=7 in " + sLine;
                }
                ProfileC1_X[i] = Double.Parse(sLineValues[0], CultureInfo.InvariantCulture);
                ProfileC2_Z[i] = Double.Parse(sLineValues[1], CultureInfo.InvariantCulture);
                ProfileC3_R[i] = Double.Parse(sLineValues[2], CultureInfo.InvariantCulture);
                // The fourth column is written as <#n>; stripping "<#" and ">" leaves n, e.g.
                // "<#5>" gives 5. Byte.Parse throws for values outside 0 to 255.
                ProfileC4_M[i] = Byte.Parse(sLineValues[3].Replace("<#", "").Replace(">", ""));
                ProfileC5[i] = Int32.Parse(sLineValues[4]);
                ProfileC6[i] = Double.Parse(sLineValues[5], CultureInfo.InvariantCulture);
                ProfileC7[i] = Int32.Parse(sLineValues[6]);
            }
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            OkRead = sLine.Equals("LEVEL PARAMS", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                return "label LEVEL PARAMS not found in " + sLine;
            }
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            // All six values are parsed as decimal numbers, even though Write prints four of them
            // without decimals.
            OkRead = sLineValues.Length == 6;
            if (!OkRead)
            {
                return "Number of LEVEL PARAMS !=6 in " + sLine;
            }
            //
            for (int i = 0; i < 6; i++)
            {
                LevelParam[i] = Double.Parse(sLineValues[i], CultureInfo.InvariantCulture);
            }
            //
            sLine = reader.ReadLine();
            sLine = sLine.Trim();
            // H-LEVELS is optional and is recognised by a line with exactly two values ("H-LEVELS
            // n"). A line with another count goes straight to the terminator test, while a
            // two-value line with another first word is an error.
            nHLevels = 0;
            sLineValues = sLine.Split(chDelimiters, StringSplitOptions.RemoveEmptyEntries);
            OkRead = sLineValues.Length == 2;
            if (OkRead)
            {
                OkRead = sLineValues[0].Equals("H-LEVELS", StringComparison.OrdinalIgnoreCase);
                if (!OkRead)
                {
                    return "label H-LEVELS not found in " + sLine;
                }
                nHLevels = Int32.Parse(sLineValues[1]);
                HLevels = new double[nHLevels];
                // Each of the n following lines holds one level; after them the next line is read,
                // so sLine again holds the candidate terminator.
                for (int i = 0; i < nHLevels; i++)
                {
                    sLine = reader.ReadLine();
                    HLevels[i] = Double.Parse(sLine.Trim(), CultureInfo.InvariantCulture);
                }
                sLine = reader.ReadLine();
                sLine = sLine.Trim();
            }
            // If the expected terminator is not found here, following lines are consumed until it
            // appears or the stream ends. j counts the lines read in that search, the terminator
            // included, which equals the number of stray lines because the first one was already
            // read; one stray line gives "1 extra lines read." with OkRead true.
            OkRead = sLine.Equals("*******************************", StringComparison.OrdinalIgnoreCase);
            if (!OkRead)
            {
                int j = 0;
                while (reader.Peek() != -1 && !OkRead)
                {
                    sLine = reader.ReadLine();
                    sLine = sLine.Trim();
                    OkRead = sLine.Equals("*******************************", StringComparison.OrdinalIgnoreCase);
                    j++;
                }
                if (!OkRead) return "label ******************************* not found in " + sLine;
                else return j.ToString("0") + " extra lines read.";
            }
            else return "";
        }
        //
        //-------------------------------------------------------------------------------
        // Check xsection for problems, etc.
        //-------------------------------------------------------------------------------
        public void Check()
        {
            int i, k;
            //
            for (i = 0; i < OkPotentialProblems.Length; i++)
            {
                OkPotentialProblems[i] = false;
                sPotentialProblems[i] = "";
            }
            //
            sMarkers = "";
            KMarkers = Math1D.Uniform(5, -1);
            // One pass records non-monotonic X and, for each marker bit of a point, the first
            // index holding it. Bits are examined in the order 1, 4, 2, 5, 3, so a point with
            // flags 0x0D (0x01, 0x04, 0x08) adds "1-4-3" to sMarkers.
            for (i = 0; i < ProfileN; i++)
            {
                // X must not decrease between neighbours in an open section; equal X values pass.
                // Messages use 1-based positions, so a drop from index 2 to index 3 is reported as
                // between X(3) and X(4).
                if (i < ProfileN - 1 && ProfileC1_X[i] > ProfileC1_X[i + 1] &&
                    ClosedSection == 0)
                {
                    // The slot's flag also means the slot already has text, so the separator goes
                    // only before the second and later findings.
                    if (OkPotentialProblems[0]) sPotentialProblems[0] += "," + System.Environment.NewLine;
                    sPotentialProblems[0] += "  between X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") +
                        " and X(" + (i + 2).ToString("0") + ")= " + ProfileC1_X[i + 1].ToString("0.000");
                    OkPotentialProblems[0] = true;
                }
                if ((ProfileC4_M[i] & 0x01) == 1)
                {
                    if (sMarkers.Length > 0) sMarkers += "-";
                    sMarkers += "1";
                    // The first point carrying a marker stays in KMarkers; each later one is
                    // reported against that first position as a duplicate, and the stored index is
                    // never replaced. The four blocks below follow the same pattern.
                    if (KMarkers[0] == -1)
                    {
                        KMarkers[0] = i;
                    }
                    else // repeated marker
                    {
                        if (OkPotentialProblems[1]) sPotentialProblems[1] += "," + System.Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[0] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[0]].ToString("0.000") +
                            " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 1";
                        OkPotentialProblems[1] = true;
                    }
                }
                if ((ProfileC4_M[i] & 0x08) == 8)
                {
                    if (sMarkers.Length > 0) sMarkers += "-";
                    sMarkers += "4";
                    if (KMarkers[3] == -1)
                    {
                        KMarkers[3] = i;
                    }
                    else // repeated marker
                    {
                        if (OkPotentialProblems[1]) sPotentialProblems[1] += "," + System.Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[3] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[3]].ToString("0.000") +
                            " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 4";
                        OkPotentialProblems[1] = true;
                    }
                }
                if ((ProfileC4_M[i] & 0x02) == 2)
                {
                    if (sMarkers.Length > 0) sMarkers += "-";
                    sMarkers += "2";
                    if (KMarkers[1] == -1)
                    {
                        KMarkers[1] = i;
                    }
                    else // repeated marker
                    {
                        if (OkPotentialProblems[1]) sPotentialProblems[1] += "," + System.Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") +
                            " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 2";
                        OkPotentialProblems[1] = true;
                    }
                }
                if ((ProfileC4_M[i] & 0x10) == 16)
                {
                    if (sMarkers.Length > 0) sMarkers += "-";
                    sMarkers += "5";
                    if (KMarkers[4] == -1)
                    {
                        KMarkers[4] = i;
                    }
                    else // repeated marker
                    {
                        if (OkPotentialProblems[1]) sPotentialProblems[1] += "," + System.Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[4] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[4]].ToString("0.000") +
                            " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 5";
                        OkPotentialProblems[1] = true;
                    }
                }
                if ((ProfileC4_M[i] & 0x04) == 4)
                {
                    if (sMarkers.Length > 0) sMarkers += "-";
                    sMarkers += "3";
                    if (KMarkers[2] == -1)
                    {
                        KMarkers[2] = i;
                    }
                    else // repeated marker
                    {
                        if (OkPotentialProblems[1]) sPotentialProblems[1] += "," + System.Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[2] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[2]].ToString("0.000") +
                            " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 3";
                        OkPotentialProblems[1] = true;
                    }
                }
            }
            // Marker 2 is compared with the lowest Z between marker 1 and marker 3, falling back
            // to the first or last point when either is missing. With markers 1 and 3 at indices 2
            // and 8 and marker 2 at 5, the minimum of Math1D.Copy(ProfileC2_Z, 2, 8) is compared
            // with Z[5] and a lower value is reported. Nothing is checked when marker 2 is missing
            // or the range is empty, e.g. with no points. Slot 2 holds one finding, so it is
            // assigned, not appended.
            k = KMarkers[0];
            if (k == -1) k = 0;
            int lastk = KMarkers[2];
            if (lastk == -1) lastk = ProfileN - 1;
            if (k < lastk && KMarkers[1] != -1)
            {
                double minC2 = Math1D.Copy(ProfileC2_Z, k, lastk).Min();
                if (minC2 < ProfileC2_Z[KMarkers[1]])
                {
                    sPotentialProblems[2] = "  marker 2 at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") +
                        " Z(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC2_Z[KMarkers[1]].ToString("0.000") +
                        ", but minimum Z = " + minC2.ToString("0.000");
                    OkPotentialProblems[2] = true;
                }
            }
            // Markers 1, 2 and 3 are required only in open sections (ClosedSection 0); markers 4
            // and 5 must appear together in any section, so exactly one of them present is
            // reported.
            if (KMarkers[0] == -1 && ClosedSection == 0)
            {
                if (OkPotentialProblems[3]) sPotentialProblems[3] += "," + System.Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 1";
                OkPotentialProblems[3] = true;
            }
            if (KMarkers[1] == -1 && ClosedSection == 0)
            {
                if (OkPotentialProblems[3]) sPotentialProblems[3] += "," + System.Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 2";
                OkPotentialProblems[3] = true;
            }
            if (KMarkers[2] == -1 && ClosedSection == 0)
            {
                if (OkPotentialProblems[3]) sPotentialProblems[3] += "," + System.Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 3";
                OkPotentialProblems[3] = true;
            }
            if (KMarkers[3] == -1 && KMarkers[4] != -1)
            {
                if (OkPotentialProblems[3]) sPotentialProblems[3] += "," + System.Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 4 with marker 5 present";
                OkPotentialProblems[3] = true;
            }
            else if (KMarkers[3] != -1 && KMarkers[4] == -1)
            {
                if (OkPotentialProblems[3]) sPotentialProblems[3] += "," + System.Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 5 with marker 4 present";
                OkPotentialProblems[3] = true;
            }
            // The order checks 1 before 3, 1 before 2 and 2 before 3 form an else-if chain, so at
            // most one of them is reported per call. Marker 1 on the same point as marker 3 counts
            // as wrong order, while equal positions of markers 1 and 2, or 2 and 3, pass.
            if (KMarkers[0] != -1 && KMarkers[2] != -1 &&
                KMarkers[0] >= KMarkers[2])
            {
                if (OkPotentialProblems[4]) sPotentialProblems[4] += "," + System.Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[0] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[0]].ToString("0.000") + " marker 1 and at X(" +
                    (KMarkers[2] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[2]].ToString("0.000") + " marker 3";
                OkPotentialProblems[4] = true;
            }
            else if (KMarkers[0] != -1 && KMarkers[1] != -1 &&
                KMarkers[0] > KMarkers[1])
            {
                if (OkPotentialProblems[4]) sPotentialProblems[4] += "," + System.Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[0] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[0]].ToString("0.000") + " marker 1 and at X(" +
                    (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") + " marker 2";
                OkPotentialProblems[4] = true;
            }
            else if (KMarkers[1] != -1 && KMarkers[2] != -1 &&
                KMarkers[1] > KMarkers[2])
            {
                if (OkPotentialProblems[4]) sPotentialProblems[4] += "," + System.Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") + " marker 2 and at X(" +
                    (KMarkers[2] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[2]].ToString("0.000") + " marker 3";
                OkPotentialProblems[4] = true;
            }
            // The 4-before-5 check runs outside that chain and can add a second finding to slot 4;
            // equal positions pass.
            if (KMarkers[3] != -1 && KMarkers[4] != -1 &&
                KMarkers[3] > KMarkers[4])
            {
                if (OkPotentialProblems[4]) sPotentialProblems[4] += "," + System.Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[3] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[3]].ToString("0.000") + " marker 4 and at X(" +
                    (KMarkers[4] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[4]].ToString("0.000") + " marker 5";
                OkPotentialProblems[4] = true;
            }
        }
        //
        //-------------------------------------------------------------------------------
        // Report marker check
        //-------------------------------------------------------------------------------
        public static string GetErrorMsgType(int index)
        {
            // Index matches the slot numbers of OkPotentialProblems and sPotentialProblems; any
            // other index gives an empty string.
            string sMsg = "";
            if (index == 0) sMsg = "Non-monotonic profile";
            else if (index == 1) sMsg = "Duplicated marker";
            else if (index == 2) sMsg = "Marker 2 not at the minimum elevation";
            else if (index == 3) sMsg = "Marker missing";
            else if (index == 4) sMsg = "Unexpected marker order";
            return sMsg;
        }
        //
        //-------------------------------------------------------------------------------
        // Report marker check
        //-------------------------------------------------------------------------------
        public string GetErrorMsg(bool okBasic, bool okDetails)
        {
            // Reports the results of the last Check. The header names branch, topo id and
            // chainage; okDetails adds the point count, the marker list and the text of each
            // flagged problem. The result is empty unless okBasic is true or some problem text was
            // produced, so okBasic false with okDetails true reports only sections with problems,
            // and both false always give an empty string.
            string sMsg = "";
            string sMsg1;
            int i;
            sMsg1 = "Branch: " + BranchName + ", Topo ID: " + TopoId + ", Chain: " + Chainage.ToString("0.000");
            if (okDetails) sMsg1 += ", No. of Points: " + ProfileN.ToString("0") + ", Markers: " + sMarkers;
            sMsg1 += Environment.NewLine;
            string sMsg2 = "";
            if (okDetails)
            {
                for (i = 0; i < OkPotentialProblems.Length; i++)
                    if (OkPotentialProblems[i])
                    {
                        sMsg2 += " Potential problem: " + MIKE11_Xsection.GetErrorMsgType(i) + Environment.NewLine;
                        sMsg2 += sPotentialProblems[i] + Environment.NewLine;
                    }
            }
            if (sMsg2.Length > 0 || okBasic) sMsg = sMsg1 + sMsg2;
            //
            return sMsg;
        }
        //
        //-------------------------------------------------------------------------------
        // Write xsection and data in file.
        //-------------------------------------------------------------------------------
        public void Write(StreamWriter writer)
        {
            //
            writer.WriteLine(TopoId);
            // Writes labels and values in the order Read expects. Numbers use the invariant
            // culture and fixed decimals, so a Datum of 12.34567 is written as 12.346 and reads
            // back rounded.
            writer.WriteLine(BranchName);
            // Chainage uses the default invariant format rather than fixed decimals, right-aligned
            // in 20 characters.
            writer.WriteLine(Chainage.ToString(CultureInfo.InvariantCulture).PadLeft(20));
            //
            writer.WriteLine("COORDINATES");
            // Any nonzero CoordOp writes the option followed by four coordinates, a layout Read
            // accepts only for option 2.
            if (CoordOp == 0) writer.WriteLine(CoordOp.ToString("0").PadLeft(5));
            else writer.WriteLine(CoordOp.ToString("0").PadLeft(5) + " " +
                    coordXY[0].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(11) + " " +
                    coordXY[1].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(11) + " " +
                    coordXY[2].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(10) + " " +
                    coordXY[3].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(11));
            //
            writer.WriteLine("FLOW DIRECTION");
            // The trailing spaces after these values are trimmed away again by Read.
            writer.WriteLine(FlowDirOp.ToString("0").PadLeft(5) + "      ");
            writer.WriteLine("PROTECT DATA");
            writer.WriteLine("    " + ProtectDataOp.ToString("0") + "      ");
            //
            //
            writer.WriteLine("DATUM");
            writer.WriteLine(Datum.ToString("0.000", CultureInfo.InvariantCulture).PadLeft(10));
            // The CLOSED SECTION entry is written only for a positive value; Read then restores 0
            // when the entry is absent.
            if (ClosedSection > 0)
            {
                writer.WriteLine("CLOSED SECTION");
                writer.WriteLine(ClosedSection.ToString("0"));
            }
            //
            writer.WriteLine("RADIUS TYPE");
            writer.WriteLine(RadiusType.ToString("0").PadLeft(5));
            //
            writer.WriteLine("DIVIDE X-Section");
            // Option 0 is written alone; any other option is followed by DivideX with two
            // decimals.
            if (DivideOp == 0) writer.WriteLine(DivideOp.ToString("0"));
            else writer.WriteLine(DivideOp.ToString("0") + " " +
                    DivideX.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(5));
            //
            writer.WriteLine("SECTION ID");
            if (XsId.Length == 0) writer.WriteLine("     ");
            else writer.WriteLine("    " + XsId);
            //
            writer.WriteLine("INTERPOLATED");
            writer.WriteLine(InterpOp.ToString("0").PadLeft(5));
            //
            writer.WriteLine("ANGLE");
            // Angle value before option, matching what Read expects.
            writer.WriteLine(AngleX.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(8) + " " +
                AngleOp.ToString("0").PadLeft(3));
            //
            writer.WriteLine("RESISTANCE NUMBERS");
            // Column widths differ from value to value; Read splits on whitespace and does not
            // depend on them.
            writer.WriteLine(ResistanceNuOp[0].ToString("0").PadLeft(4) + " " +
                ResistanceNuOp[1].ToString("0").PadLeft(2) + " " +
                ResistanceNuX[0].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " +
                ResistanceNuX[1].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " +
                ResistanceNuX[2].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " +
                ResistanceNuX[3].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8) + " " +
                ResistanceNuX[4].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8));
            //
            writer.WriteLine("PROFILE        " + ProfileN.ToString("0"));
            for (int i = 0; i < ProfileN; i++)
                writer.WriteLine(ProfileC1_X[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(10) + " " +
                    ProfileC2_Z[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " +
                    ProfileC3_R[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) +
                    "     <#" + ProfileC4_M[i].ToString("0") + "> " +
                    ProfileC5[i].ToString("0").PadLeft(5) + " " +
                    ProfileC6[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " +
                    ProfileC7[i].ToString("0").PadLeft(5));
            //
            writer.WriteLine("LEVEL PARAMS");
            // Indices 0, 1, 3 and 5 are written without decimals, so a value of 2.6 comes back as
            // 3 on the next Read.
            writer.WriteLine(LevelParam[0].ToString("0").PadLeft(4) + " " +
                LevelParam[1].ToString("0").PadLeft(2) + " " +
                LevelParam[2].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8) + " " +
                LevelParam[3].ToString("0").PadLeft(2) + " " +
                LevelParam[4].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8) + " " +
                LevelParam[5].ToString("0").PadLeft(3));
            //
            if (nHLevels > 0)
            {
                // Written only when nHLevels is positive, matching Read's optional handling;
                // levels keep two decimals.
                writer.WriteLine("H-LEVELS        " + nHLevels.ToString("0"));
                for (int i = 0; i < nHLevels; i++)
                    writer.WriteLine(HLevels[i].ToString("0.00", CultureInfo.InvariantCulture).PadLeft(10));
            }
            // The terminator line Read looks for to close the record.
            writer.WriteLine("*******************************");
        }
        //
        //-------------------------------------------------------------------------------
        // Mirror the profile, reversing the order of its points.
        //-------------------------------------------------------------------------------
        public void Invert()
        {
            //
            // switch sides
            Math0D.Swapping(ref ResistanceNuX[1], ref ResistanceNuX[3]);
            //
            // copy reverted
            if (ProfileN > 0)
            {
                // The swap of ResistanceNuX[1] and [3] above runs even with no points. leftzero
                // marks a profile straddling zero, with its first X negative and its last
                // positive; it must be taken before the arrays are reordered, because afterwards
                // the end values have changed places.
                bool leftzero = (ProfileC1_X[0] < 0D && ProfileC1_X[ProfileN - 1] > 0D);
                //
                ProfileC1_X = Math1D.Reflection(ProfileC1_X);
                ProfileC2_Z = Math1D.Reflection(ProfileC2_Z);
                ProfileC3_R = Math1D.Reflection(ProfileC3_R);
                ProfileC4_M = Math1D.Reflection(ProfileC4_M);
                ProfileC5 = Math1D.Reflection(ProfileC5);
                ProfileC6 = Math1D.Reflection(ProfileC6);
                ProfileC7 = Math1D.Reflection(ProfileC7);
                //
                double xmax = 0D;
                // xmax is read after reordering, so it holds the old last X. A straddling profile
                // is negated about zero: -5,0,5 becomes 5,0,-5 and then -5,0,5. Any other profile
                // is measured back from its old end: 0,4,10 becomes 10,4,0 and then 0,6,10. Then
                // the radii move one point to the right, looping from the end so each value is
                // read before it is overwritten: a,b,c becomes a,a,b, and the first radius keeps
                // its value.
                if (!leftzero) xmax = ProfileC1_X[0];
                //
                for (int i = 0; i < ProfileN; i++)
                    ProfileC1_X[i] = xmax - ProfileC1_X[i];
                //
                // shift radii by one point
                for (int i = ProfileN - 1; i > 0; i--)
                    ProfileC3_R[i] = ProfileC3_R[i - 1];
            }
        }
        //
        //-------------------------------------------------------------------------------
        // GetParametersFromWaterLevel
        //-------------------------------------------------------------------------------
        public static double[] GetParametersFromWaterLevel(double[] X, double[] Z, byte[] M, int nXZM,
            double WL)
        {
            //
            double[] A = new double[3];
            // hy and hz are the lower and higher ends of the current segment.
            double hy, hz;
            bool okM12 = false; // considering section between markers1 and 2
            //
            for (int i = 0; i < nXZM - 1; i++)
            {
                // Counting starts with the segment leaving the first point flagged 0x01 and,
                // through the test at the end of the loop, stops after the segment ending at a
                // point flagged 0x04, so segments from marker 1 to marker 3 are summed. A later
                // 0x01 point starts counting again.
                if ((M[i] & 0x01) == 1) okM12 = true;
                //
                if (okM12)
                {
                    if (Z[i] < Z[i + 1])
                    {
                        hy = Z[i];
                        hz = Z[i + 1];
                    }
                    else
                    {
                        hy = Z[i + 1];
                        hz = Z[i];
                    }
                    //
                    // segment
                    if (hy < WL)
                    {
                        // Each segment is placed at a local x from 0 to its horizontal length.
                        // Only segments whose lower end is below WL count, and a segment crossing
                        // WL is cut where it reaches WL, with hz lowered to WL.
                        double hx1 = 0.0d;
                        double hx2 = Math.Abs(X[i + 1] - X[i]);
                        if (WL < hz)
                        {
                            hx2 = Math0D.Interpolate(WL, hy, hx1, hz, hx2);
                            hz = WL;
                        }
                        // The sign is -1 when X decreases and 0 for a vertical segment, so a
                        // vertical wall adds nothing to width or area, but its length still enters
                        // A[1].
                        int sgn = Math.Sign(X[i + 1] - X[i]); // in case represented from right to left
                        //
                        A[0] += sgn * (hx2 - hx1);
                        A[1] += Math0D.Distance(hx1, hy, hx2, hz);
                        // Area adds the strip width times the mean depth below WL. Example: X 0 to
                        // 2, Z 1 to 3, WL 2 gives hy=1 and hz=3, cut to 2; if the cut gives hx2=1,
                        // then A[0] grows by 1 and A[2] by 1*(2-(2+1)/2)=0.5.
                        A[2] += sgn * (hx2 - hx1) * (WL - (hz + hy) / 2.0d);
                    }
                }
                //
                if ((M[i + 1] & 0x04) == 4) okM12 = false;
            }
            //
            return A;
        }
    }
}
