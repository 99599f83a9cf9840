/*
 * Parses, checks, reports, writes and mirrors one river cross-section record kept in a
 * label-driven text layout, and offers a static routine that sums geometric quantities below a
 * water level. Read consumes one record from a stream, taking each value line after its label,
 * filling the public fields and leaving OkRead plus a message that tell whether parsing got
 * through; Write emits the same layout back. Check must run after Read, Invert or manual edits,
 * because it rebuilds KMarkers, sMarkers and the five problem slots that GetErrorMsg reports.
 * Profile data lives in seven parallel arrays sharing the index range 0 to ProfileN-1.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
namespace EvnoMex
{
    //Class to manage MIKE survey and design cross sections
    public class MIKE11_Xsection
    {

        /// <summary>
        /// Taken from the first line of a record; a blank one makes Read stop with OkRead false and
        /// an empty message.
        /// </summary>
        public string TopoId;
        public string BranchName;
        /// <summary>
        /// Read parses this with the invariant culture, so a dot is always the decimal separator.
        /// </summary>
        public double Chainage;
        /// <summary>
        /// Read sets this to 0 when the coordinate line has two numbers, otherwise to the first
        /// number; only 0 and 2 survive a successful Read.
        /// </summary>
        public int CoordOp;//0, 2
        /// <summary>
        /// Filled by Read only when CoordOp is 2 and the line carries five numbers; Write prints
        /// all four whenever CoordOp is not 0.
        /// </summary>
        public double[] coordXY;//1X 1Y 2X 2Y
        public int FlowDirOp;//? -1,0,1
        public int ProtectDataOp;//? 0,1
        public double Datum;
        public int ClosedSection;//?
        public int RadiusType;//0,1,2

        public int DivideOp;//0,1
        public double DivideX;
        public string XsId;
        public int InterpOp;//0,1
        public int AngleOp;//0,1
        public double AngleX;
        /// <summary>
        /// Read fills both from the first two integers of the RESISTANCE NUMBERS line; the
        /// constructor default is 2 and 2.
        /// </summary>
        public int[] ResistanceNuOp;//2 items labeled 0 and 1
        /// <summary>
        /// Filled from the last five numbers of that line; Invert swaps entries 1 and 3.
        /// </summary>
        public double[] ResistanceNuX;//5 values: upstream = 1, main = 2, downstream = 3, left overbank =4, right overbank =5

        /// <summary>
        /// Number of profile points; the seven Profile arrays are indexed 0 to ProfileN-1, and
        /// every loop bounds itself by this count rather than by array length.
        /// </summary>
        public int ProfileN;
        /// <summary>
        /// Horizontal positions; for open sections Check expects them to be non-decreasing and
        /// reports each place where they go back.
        /// </summary>
        public double[] ProfileC1_X;
        /// <summary>
        /// Elevations; Check compares the lowest one between markers 1 and 3 with the elevation at
        /// marker 2.
        /// </summary>
        public double[] ProfileC2_Z;
        public double[] ProfileC3_R;
        /// <summary>
        /// Marker bit flags per point, read from tokens such as &lt;#5&gt;: bit 1 is marker 1, 2 is
        /// marker 2, 4 is marker 3, 8 is marker 4 and 16 is marker 5, so 5 means markers 1 and 3.
        /// </summary>
        public byte[] ProfileC4_M;
        public int[] ProfileC5;
        public double[] ProfileC6;
        public int[] ProfileC7;

        /// <summary>
        /// Six numbers from the LEVEL PARAMS line; Write prints entries 0, 1, 3 and 5 with no
        /// decimals and entries 2 and 4 with three.
        /// </summary>
        public double[] LevelParam;//0->5

        /// <summary>
        /// Zero means no H-LEVELS block; Write then omits it, and Read resets this to 0 when the
        /// block is absent, though HLevels keeps whatever array it had.
        /// </summary>
        public int nHLevels;
        public double[] HLevels;

        /// <summary>
        /// Result of the last Read step that ran: false means the returned message names the step
        /// that failed, while true can still come with a note about extra lines skipped.
        /// </summary>
        public bool OkRead;
        /// <summary>
        /// Five slots indexed the same way as GetErrorMsgType: 0 non-monotonic X, 1 duplicated
        /// marker, 2 marker 2 above the minimum, 3 missing marker, 4 marker order;
        /// sPotentialProblems holds the matching detail text.
        /// </summary>
        public bool[] OkPotentialProblems;
        public string[] sPotentialProblems;
        /// <summary>
        /// Dash-joined marker numbers in the order Check meets them, for example "1-2-3".
        /// </summary>
        public string sMarkers;
        /// <summary>
        /// KMarkers[k] is the index of the first point carrying marker k+1, or -1 when no point
        /// does.
        /// </summary>
        public int[] KMarkers;


        /// <summary>
        /// Builds an empty section: ProfileN and nHLevels are 0, so the one-element profile and
        /// level arrays are never read, and every marker slot starts at -1.
        /// </summary>
        public MIKE11_Xsection()
        {
            TopoId = "";
            BranchName = "";
            Chainage = 0;
            CoordOp = 0;
            coordXY = new double[4];
            FlowDirOp = 0;
            ProtectDataOp = 0;
            Datum = 0;
            ClosedSection = 0;
            RadiusType = 0;
            DivideOp = 0;
            DivideX = 0;
            XsId = "";
            InterpOp = 0;
            AngleOp = 0; AngleX = 0;
            ResistanceNuOp = new int[] { 2, 2 };
            ResistanceNuX = new double[] { 1, 1, 1, 1, 1 };
            ProfileN = 0;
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
            OkPotentialProblems = new bool[5];
            sPotentialProblems = new string[5];
            sMarkers = "";
            KMarkers = Math1D.Uniform(5, -1);
        }


        /// <summary>
        /// Returns a new section with every field carried over, including the Check results, so the
        /// copy can be reported without calling Check again; scalars and strings are assigned, and
        /// each array is passed through Math1D.Copy.
        /// </summary>
        public MIKE11_Xsection Copy()
        {
            MIKE11_Xsection item = new MIKE11_Xsection();
            item.TopoId = TopoId;
            item.BranchName = BranchName;
            item.Chainage = Chainage;

            item.CoordOp = CoordOp;
            item.coordXY = Math1D.Copy(coordXY);
            item.FlowDirOp = FlowDirOp;
            item.ProtectDataOp = ProtectDataOp;
            item.Datum = Datum;
            item.ClosedSection = ClosedSection;
            item.RadiusType = RadiusType;

            item.DivideOp = DivideOp;
            item.DivideX = DivideX;
            item.XsId = XsId;
            item.InterpOp = InterpOp;
            item.AngleOp = AngleOp;
            item.AngleX = AngleX;
            item.ResistanceNuOp = Math1D.Copy(ResistanceNuOp);
            item.ResistanceNuX = Math1D.Copy(ResistanceNuX);

            item.ProfileN = ProfileN;
            item.ProfileC1_X = Math1D.Copy(ProfileC1_X);
            item.ProfileC2_Z = Math1D.Copy(ProfileC2_Z);
            item.ProfileC3_R = Math1D.Copy(ProfileC3_R);
            item.ProfileC4_M = Math1D.Copy(ProfileC4_M);
            item.ProfileC5 = Math1D.Copy(ProfileC5);
            item.ProfileC6 = Math1D.Copy(ProfileC6);
            item.ProfileC7 = Math1D.Copy(ProfileC7);

            item.LevelParam = Math1D.Copy(LevelParam);
            item.nHLevels = nHLevels;
            item.HLevels = Math1D.Copy(HLevels);
            item.OkRead = OkRead;
            item.OkPotentialProblems = Math1D.Copy(OkPotentialProblems);
            item.sPotentialProblems = Math1D.Copy(sPotentialProblems);

            item.sMarkers = sMarkers;
            item.KMarkers = Math1D.Copy(KMarkers);

            return item;
        }

        /// <summary>
        /// Reads one record line by line, checking each label before parsing the value line under
        /// it. Returns an empty string on success, a description of the first mismatch otherwise,
        /// or a note on how many stray lines were skipped before the terminator. The caller must
        /// look at OkRead and not only at the message, because a blank first line gives "" with
        /// OkRead false. Malformed numbers and a stream that ends mid-record throw instead of
        /// returning a message.
        /// </summary>
        public string Read(StreamReader reader)
        {
            string q = reader.ReadLine();
            TopoId = q.Trim();
            OkRead = TopoId.Length > 0;
            if (OkRead == false)
                return "";
            q = reader.ReadLine();//3
            BranchName = q.Trim();
            q = reader.ReadLine();//4
            Chainage = double.Parse(q.Trim(), CultureInfo.InvariantCulture);
            q = reader.ReadLine();//5
            q = q.Trim();
            OkRead = q.Equals("COORDINATES", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label COORDINATES not found in " + q;
            q = reader.ReadLine();//6
            q = q.Trim();

            // Separators are spaces and tabs, and empty tokens from repeated blanks are dropped,
            // so column alignment does not matter.
            string[] ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            OkRead = (ss.Length == 1 || ss.Length == 2 || ss.Length == 5);
            if (OkRead == false)
                return "Number of coordinates != 1, 2, 5 in " + q;

            // Two numbers mean a block of coordinate lines follows; the second number says how
            // many lines to skip, and their contents are discarded.
            if (ss.Length == 2)
            {
                CoordOp = 0;
                int np = int.Parse(ss[0]);
                int ny = int.Parse(ss[1]);
                for (int j = 0; j < ny; j++)
                    q = reader.ReadLine();
            }
            else
            {
                // With one or five numbers, "0" alone is accepted, "2 100 200 150 250" stores the
                // four values, and any other leading option, such as "2" alone, fails. Five
                // numbers starting with 0 are accepted, but the coordinates are not kept.
                CoordOp = int.Parse(ss[0]);
                if (CoordOp == 2 && ss.Length == 5)
                {
                    coordXY[0] = double.Parse(ss[1], CultureInfo.InvariantCulture);
                    coordXY[1] = double.Parse(ss[2], CultureInfo.InvariantCulture);
                    coordXY[2] = double.Parse(ss[3], CultureInfo.InvariantCulture);
                    coordXY[3] = double.Parse(ss[4], CultureInfo.InvariantCulture);
                }
                else if (CoordOp != 0)
                {
                    OkRead = false;
                    return "coordinates option !=0 in " + q;
                }
            }


            q = reader.ReadLine();//7
            q = q.Trim();
            OkRead = q.Equals("FLOW DIRECTION", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label FLOW DIRECTION not found in " + q;
            q = reader.ReadLine();//8
            FlowDirOp = int.Parse(q.Trim());
            q = reader.ReadLine();//9
            q = q.Trim();
            OkRead = q.Equals("PROTECT DATA", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label PROTECT DATA not found in " + q;
            q = reader.ReadLine();//10
            ProtectDataOp = int.Parse(q.Trim());
            q = reader.ReadLine();//11
            q = q.Trim();
            OkRead = q.Equals("DATUM", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label DATUM not found in " + q;
            q = reader.ReadLine();//12
            Datum = double.Parse(q.Trim(), CultureInfo.InvariantCulture);
            q = reader.ReadLine();//13
            q = q.Trim();
            // The CLOSED SECTION pair is optional: when present its value line is consumed and the
            // next line read, so q always holds the candidate RADIUS TYPE label below.
            ClosedSection = 0;
            OkRead = q.Equals("CLOSED SECTION", StringComparison.OrdinalIgnoreCase);
            if (OkRead)
            {
                q = reader.ReadLine();//14 optional
                ClosedSection = int.Parse(q.Trim());
                q = reader.ReadLine();//15
                q = q.Trim();
            }
            OkRead = q.Equals("RADIUS TYPE", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label RADIUS TYPE not found in " + q;
            q = reader.ReadLine();//16
            RadiusType = int.Parse(q.Trim());
            q = reader.ReadLine();//17
            q = q.Trim();
            OkRead = q.Equals("DIVIDE X-Section", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label DIVIDE X-Section not found in " + q;
            q = reader.ReadLine();//18
            q = q.Trim();

            ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            OkRead = (ss.Length == 1 || ss.Length == 2);
            if (OkRead == false)
                return "Number of DIVIDE X-Section !=1 || !=2 in " + q;

            // "0" and "1 2.5" are accepted, the second storing DivideX 2.5; "1" alone, or any
            // option other than 0 and 1, fails.
            DivideOp = int.Parse(ss[0]);
            if (DivideOp == 1 && ss.Length == 2)
            {
                DivideX = double.Parse(ss[1], CultureInfo.InvariantCulture);
            }
            else if (DivideOp != 0)
            {
                OkRead = false;
                return "DIVIDE X-Section option !=0 in " + q;
            }


            q = reader.ReadLine();//19
            q = q.Trim();
            OkRead = q.Equals("SECTION ID", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label SECTION ID not found in " + q;
            q = reader.ReadLine();//20
            XsId = q.Trim();
            q = reader.ReadLine();//21
            q = q.Trim();
            OkRead = q.Equals("INTERPOLATED", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label INTERPOLATED not found in " + q;
            q = reader.ReadLine();//22
            InterpOp = int.Parse(q.Trim());
            q = reader.ReadLine();//23
            q = q.Trim();
            OkRead = q.Equals("ANGLE", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label ANGLE not found in " + q;
            q = reader.ReadLine();//24
            q = q.Trim();
            ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            OkRead = ss.Length == 2;
            if (OkRead == false)
                return "Number of ANGLE !=2 in " + q;
            // On this line the angle value comes first and the option second.
            AngleX = double.Parse(ss[0], CultureInfo.InvariantCulture);
            AngleOp = int.Parse(ss[1]);
            q = reader.ReadLine();//25
            q = q.Trim();
            OkRead = q.Equals("RESISTANCE NUMBERS", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label RESISTANCE NUMBERS not found in " + q;
            q = reader.ReadLine();//26
            q = q.Trim();
            ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            OkRead = ss.Length == 7;
            if (OkRead == false)
                return "Number of RESISTANCE NUMBERS !=7 in " + q;
            ResistanceNuOp[0] = int.Parse(ss[0]);
            ResistanceNuOp[1] = int.Parse(ss[1]);
            ResistanceNuX[0] = double.Parse(ss[2], CultureInfo.InvariantCulture);
            ResistanceNuX[1] = double.Parse(ss[3], CultureInfo.InvariantCulture);
            ResistanceNuX[2] = double.Parse(ss[4], CultureInfo.InvariantCulture);
            ResistanceNuX[3] = double.Parse(ss[5], CultureInfo.InvariantCulture);
            ResistanceNuX[4] = double.Parse(ss[6], CultureInfo.InvariantCulture);
            q = reader.ReadLine();//27
            q = q.Trim();
            ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // The header carries the point count, for example "PROFILE 12", which sizes all seven
            // arrays before any point is read.
            OkRead = ss.Length == 2 && ss[0].Equals("PROFILE", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "PROFILE header not recognized in " + q;

            ProfileN = int.Parse(ss[1]);
            ProfileC1_X = new double[ProfileN];
            ProfileC2_Z = new double[ProfileN];
            ProfileC3_R = new double[ProfileN];
            ProfileC4_M = new byte[ProfileN];
            ProfileC5 = new int[ProfileN];
            ProfileC6 = new double[ProfileN];
            ProfileC7 = new int[ProfileN];
            for (int i = 0; i < ProfileN; i++)
            {
                q = reader.ReadLine();//28+i
                q = q.Trim();
                ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length != 7)
                {
                    OkRead = false;
                    return "In point " + i.ToString("0") + ", number of values !=7 in " + q;
                }
                ProfileC1_X[i] = double.Parse(ss[0], CultureInfo.InvariantCulture);
                ProfileC2_Z[i] = double.Parse(ss[1], CultureInfo.InvariantCulture);
                ProfileC3_R[i] = double.Parse(ss[2], CultureInfo.InvariantCulture);
                // The marker token is written as <#n>; stripping the wrapper leaves the number,
                // which must fit in a byte.
                ProfileC4_M[i] = byte.Parse(ss[3].Replace("<#","").Replace(">",""));
                ProfileC5[i] = int.Parse(ss[4]);
                ProfileC6[i] = double.Parse(ss[5], CultureInfo.InvariantCulture);
                ProfileC7[i] = int.Parse(ss[6]);
            }
            q = reader.ReadLine();//28+ProfileN
            q = q.Trim();
            OkRead = q.Equals("LEVEL PARAMS", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
                return "label LEVEL PARAMS not found in " + q;
            q = reader.ReadLine();//29+ProfileN
            q = q.Trim();
            ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            OkRead = ss.Length == 6;
            if (OkRead == false)
                return "Number of LEVEL PARAMS !=6 in " + q;
            for (int i = 0; i < 6; i++)
            {
                LevelParam[i] = double.Parse(ss[i], CultureInfo.InvariantCulture);
            }
            q = reader.ReadLine();//30+ProfileN
            q = q.Trim();
            nHLevels = 0;
            // A line with exactly two tokens is taken as the H-LEVELS header; any other line skips
            // the block and is tested as the terminator below. The terminator Write emits is a
            // single token, so it is never mistaken for a header.
            ss = q.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            OkRead = ss.Length == 2;
            if (OkRead)
            {
                OkRead = ss[0].Equals("H-LEVELS", StringComparison.OrdinalIgnoreCase);
                if (OkRead == false)
                    return "label H-LEVELS not found in " + q;
                nHLevels = int.Parse(ss[1]);
                HLevels = new double[nHLevels];
                for (int j = 0; j < nHLevels; j++)
                {
                    q = reader.ReadLine();
                    HLevels[j] = double.Parse(q.Trim(), CultureInfo.InvariantCulture);
                }
                q = reader.ReadLine();
                q = q.Trim();
            }
            // If the terminator is not where expected, the reader scans ahead for it. Finding it
            // sets OkRead true and reports how many lines were passed; reaching the end of the
            // stream without it fails.
            OkRead = q.Equals("*******************************", StringComparison.OrdinalIgnoreCase);
            if (OkRead == false)
            {
                int np = 0;
                while (reader.Peek() != -1 && OkRead == false)
                {
                    q = reader.ReadLine();
                    q = q.Trim();
                    OkRead = q.Equals("*******************************", StringComparison.OrdinalIgnoreCase);
                    np++;
                }
                if (OkRead == false)
                    return "label ******************************* not found in " + q;
                else
                    return np.ToString("0") + " extra lines read.";
            }

            return "";
        }

        /// <summary>
        /// Rebuilds the marker index and all problem texts from the current profile. It clears
        /// earlier results, scans points in order recording each marker's first position, then runs
        /// section-wide checks that rely on those positions. Each problem slot collects several
        /// entries separated by a comma and newline, and the slot's flag doubles as the test for
        /// whether text is already there.
        /// </summary>
        public void Check()
        {
            for (int i = 0; i < OkPotentialProblems.Length; i++)
            {
                OkPotentialProblems[i] = false;
                sPotentialProblems[i] = "";
            }
            sMarkers = "";
            KMarkers = Math1D.Uniform(5, -1);

            for (int i = 0; i < ProfileN; i++)
            {
                // Only open sections (ClosedSection 0) need X to be non-decreasing, and equal
                // neighbours pass. Reports are 1-based, so a drop between indices 2 and 3 shows as
                // X(3) and X(4).
                if (i < ProfileN - 1 && ProfileC1_X[i] > ProfileC1_X[i + 1] && ClosedSection == 0)
                {
                    if (OkPotentialProblems[0])
                        sPotentialProblems[0] += "," + Environment.NewLine;
                    sPotentialProblems[0] += "  between X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + " and X(" + (i + 2).ToString("0") + ")= " + ProfileC1_X[i + 1].ToString("0.000");
                    OkPotentialProblems[0] = true;
                }
                // Bits are tested in the order 1, 8, 2, 16, 4, so a point whose flags are 9 adds
                // "1-4" to sMarkers. A repeated marker is reported against the first point that
                // had it, and KMarkers keeps that first index.
                if ((ProfileC4_M[i] & 1) == 1)
                {
                    if (sMarkers.Length > 0)
                        sMarkers += "-";
                    sMarkers += "1";
                    if (KMarkers[0] != -1)
                    {
                        if (OkPotentialProblems[1])
                            sPotentialProblems[1] += "," + Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[0] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[0]].ToString("0.000") + " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 1";
                        OkPotentialProblems[1] = true;
                    }
                    else
                    {
                        KMarkers[0] = i;
                    }
                }
                if ((ProfileC4_M[i] & 8) == 8)
                {
                    if (sMarkers.Length > 0)
                        sMarkers += "-";
                    sMarkers += "4";
                    if (KMarkers[3] != -1)
                    {
                        if (OkPotentialProblems[1])
                            sPotentialProblems[1] += "," + Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[3] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[3]].ToString("0.000") + " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 4";
                        OkPotentialProblems[1] = true;
                    }
                    else
                    {
                        KMarkers[3] = i;
                    }
                }

                if ((ProfileC4_M[i] & 2) == 2)
                {
                    if (sMarkers.Length > 0)
                        sMarkers += "-";
                    sMarkers += "2";
                    if (KMarkers[1] != -1)
                    {
                        if (OkPotentialProblems[1])
                            sPotentialProblems[1] += "," + Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") + " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 2";
                        OkPotentialProblems[1] = true;
                    }
                    else
                    {
                        KMarkers[1] = i;
                    }
                }
                if ((ProfileC4_M[i] & 16) == 16)
                {
                    if (sMarkers.Length > 0)
                        sMarkers += "-";
                    sMarkers += "5";
                    if (KMarkers[4] != -1)
                    {
                        if (OkPotentialProblems[1])
                            sPotentialProblems[1] += "," + Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[4] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[4]].ToString("0.000") + " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 5";
                        OkPotentialProblems[1] = true;
                    }
                    else
                    {
                        KMarkers[4] = i;
                    }
                }

                if ((ProfileC4_M[i] & 4) == 4)
                {
                    if (sMarkers.Length > 0)
                        sMarkers += "-";
                    sMarkers += "3";
                    if (KMarkers[2] != -1)
                    {
                        if (OkPotentialProblems[1])
                            sPotentialProblems[1] += "," + Environment.NewLine;
                        sPotentialProblems[1] += "  at X(" + (KMarkers[2] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[2]].ToString("0.000") + " and X(" + (i + 1).ToString("0") + ")= " + ProfileC1_X[i].ToString("0.000") + ", duplicated marker 3";
                        OkPotentialProblems[1] = true;
                    }
                    else
                    {
                        KMarkers[2] = i;
                    }
                }
            }
            // Without marker 1 the search starts at the first point, and without marker 3 it ends
            // at the last.
            int ni = KMarkers[0];
            if (ni == -1)
                ni = 0;
            int nf = KMarkers[2];
            if (nf == -1)
                nf = ProfileN - 1;
            // Needs marker 2 and a non-empty range; the minimum comes from Math1D.Copy of
            // ProfileC2_Z between ni and nf. Example: Z = {5, 2, 3, 1, 6} with markers 1, 2 and 3
            // at points 0, 2 and 4 gives a minimum of 1, below the marker 2 elevation of 3, so
            // slot 2 is set.
            if (ni < nf && KMarkers[1] != -1)
            {
                double m = Math1D.Copy(ProfileC2_Z,ni,nf).Min();
                if (m < ProfileC2_Z[KMarkers[1]])
                {
                    sPotentialProblems[2] = "  marker 2 at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") + " Z(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC2_Z[KMarkers[1]].ToString("0.000") + ", but minimum Z = " + m.ToString("0.000");
                    OkPotentialProblems[2] = true;
                }

            }
            // Markers 1, 2 and 3 are required only for open sections; markers 4 and 5 must appear
            // together or not at all, whether the section is closed or not.
            if (KMarkers[0] == -1 && ClosedSection == 0)
            {
                if (OkPotentialProblems[3])
                    sPotentialProblems[3] += "," + Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 1";
                OkPotentialProblems[3] = true;
            }
            if (KMarkers[1] == -1 && ClosedSection == 0)
            {
                if (OkPotentialProblems[3])
                    sPotentialProblems[3] += "," + Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 2";
                OkPotentialProblems[3] = true;
            }
            if (KMarkers[2] == -1 && ClosedSection == 0)
            {
                if (OkPotentialProblems[3])
                    sPotentialProblems[3] += "," + Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 3";
                OkPotentialProblems[3] = true;
            }
            if (KMarkers[3] == -1 && KMarkers[4] != -1)
            {
                if (OkPotentialProblems[3])
                    sPotentialProblems[3] += "," + Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 4 with marker 5 present";
                OkPotentialProblems[3] = true;
            }
            else if (KMarkers[3] != -1 && KMarkers[4] == -1)
            {
                if (OkPotentialProblems[3])
                    sPotentialProblems[3] += "," + Environment.NewLine;
                sPotentialProblems[3] += "  missing marker 5 with marker 4 present";
                OkPotentialProblems[3] = true;
            }

            // This chain reports at most one of the 1-3, 1-2 and 2-3 order problems. Markers 1 and
            // 3 on the same point count as wrong order, while markers 1 and 2, or 2 and 3, sharing
            // a point do not.
            if (KMarkers[0] != -1 && KMarkers[2] != -1 && KMarkers[0] >= KMarkers[2])
            {
                if (OkPotentialProblems[4])
                    sPotentialProblems[4] += "," + Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[0] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[0]].ToString("0.000") + " marker 1 and at X(" + (KMarkers[2] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[2]].ToString("0.000") + " marker 3";
                OkPotentialProblems[4] = true;
            }
            else if (KMarkers[0] != -1 && KMarkers[1] != -1 && KMarkers[0] > KMarkers[1])
            {
                if (OkPotentialProblems[4])
                    sPotentialProblems[4] += "," + Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[0] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[0]].ToString("0.000") + " marker 1 and at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") + " marker 2";
                OkPotentialProblems[4] = true;
            }
            else if (KMarkers[1] != -1 && KMarkers[2] != -1 && KMarkers[1] > KMarkers[2])
            {
                if (OkPotentialProblems[4])
                    sPotentialProblems[4] += "," + Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[1] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[1]].ToString("0.000") + " marker 2 and at X(" + (KMarkers[2] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[2]].ToString("0.000") + " marker 3";
                OkPotentialProblems[4] = true;
            }
            // Markers 4 and 5 are checked apart from the chain above, so this entry can be added
            // next to one of those.
            if (KMarkers[3] != -1 && KMarkers[4] != -1 && KMarkers[3] > KMarkers[4])
            {
                if (OkPotentialProblems[4])
                    sPotentialProblems[4] += "," + Environment.NewLine;
                sPotentialProblems[4] += "  at X(" + (KMarkers[3] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[3]].ToString("0.000") + " marker 4 and at X(" + (KMarkers[4] + 1).ToString("0") + ")= " + ProfileC1_X[KMarkers[4]].ToString("0.000") + " marker 5";
                OkPotentialProblems[4] = true;
            }
        }

        /// <summary>
        /// Maps a problem slot index to its title; any index outside 0 to 4 gives an empty string.
        /// </summary>
        public static string GetErrorMsgType(int index)
        {
            string st = "";
            if (index == 0)
            {
                st = "Non-monotonic profile";
            }
            else if (index == 1)
            {
                st = "Duplicated marker";
            }
            else if (index == 2)
            {
                st = "Marker 2 not at the minimum elevation";
            }
            else if (index == 3)
            {
                st = "Marker missing";
            }
            else if (index == 4)
            {
                st = "Unexpected marker order";
            }

            return st;
        }

        /// <summary>
        /// Builds a report block for this section from the results of the last Check. The header
        /// line is always assembled, and okDetails adds the point count, the marker list and every
        /// flagged problem. The block is returned only when there are details to show or okBasic is
        /// set; otherwise the result is empty, so false and false always yield "".
        /// </summary>
        public string GetErrorMsg(bool okBasic, bool okDetails)
        {
            string st = "";

            string st0 = "Branch: " + BranchName + ", Topo ID: " + TopoId + ", Chain: " + Chainage.ToString("0.000");
            if (okDetails)
                st0 += ", No. of Points: " + ProfileN.ToString("0") + ", Markers: " + sMarkers;
            st0 += Environment.NewLine;
            string st1 = "";
            if (okDetails)
            {
                for (int i = 0; i < OkPotentialProblems.Length; i++)
                    if (OkPotentialProblems[i])
                    {
                        st1 += " Potential problem: " + GetErrorMsgType(i) + Environment.NewLine;
                        st1 += sPotentialProblems[i] + Environment.NewLine;
                    }
            }
            if (st1.Length > 0 | okBasic)
                st = st0 + st1;

            return st;
        }

        /// <summary>
        /// Writes the record in the layout Read expects, ending with the asterisk terminator, so
        /// Read can take back what this writes. Padding is ignored on reading, but fixed formats
        /// round values: "0.00" for DivideX, AngleX and HLevels turns 1.2345 into 1.23, and several
        /// LevelParam entries lose all decimals.
        /// </summary>
        public void Write(StreamWriter writer)
        {
            writer.WriteLine(TopoId);//1
            writer.WriteLine(BranchName);//2
            // Chainage uses the invariant culture's default format, matching the reader.
            writer.WriteLine(Chainage.ToString(CultureInfo.InvariantCulture).PadLeft(20));//3
            writer.WriteLine("COORDINATES");//4
            // With CoordOp 0 only the option is written; any other option writes four coordinates,
            // which Read takes back only when the option is 2.
            if (CoordOp == 0)
                writer.WriteLine(CoordOp.ToString("0").PadLeft(5));//5
            else
                writer.WriteLine(CoordOp.ToString("0").PadLeft(5) + " " + coordXY[0].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(11) + " " + coordXY[1].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(11) + " " + coordXY[2].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(10) + " " + coordXY[3].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(11));//5

            writer.WriteLine("FLOW DIRECTION");//6
            writer.WriteLine(FlowDirOp.ToString("0").PadLeft(5) + "      ");//7
            writer.WriteLine("PROTECT DATA");//8
            writer.WriteLine("    " + ProtectDataOp.ToString("0") + "      ");//9
            writer.WriteLine("DATUM");//10
            writer.WriteLine(Datum.ToString("0.000", CultureInfo.InvariantCulture).PadLeft(10));//11
            // The CLOSED SECTION pair is written only for a positive value, and Read treats its
            // absence as 0.
            if (ClosedSection > 0)
            {
                writer.WriteLine("CLOSED SECTION");//12
                writer.WriteLine(ClosedSection.ToString("0"));//13 optional
            }
            writer.WriteLine("RADIUS TYPE");//14
            writer.WriteLine(RadiusType.ToString("0").PadLeft(5));//15
            writer.WriteLine("DIVIDE X-Section");//16
            if (DivideOp == 0)
                writer.WriteLine(DivideOp.ToString("0"));//17
            else
                writer.WriteLine(DivideOp.ToString("0") + " " + DivideX.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(5));//17
            writer.WriteLine("SECTION ID");//18
            // A blank ID is written as spaces so the line still exists; Read trims it back to "".
            if (XsId.Length == 0)
                writer.WriteLine("     ");
            else
                writer.WriteLine("    " + XsId);//19
            writer.WriteLine("INTERPOLATED");//20
            writer.WriteLine(InterpOp.ToString("0").PadLeft(5));//21
            writer.WriteLine("ANGLE");//22
            writer.WriteLine(AngleX.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(8) + " " + AngleOp.ToString("0").PadLeft(3));//23
            writer.WriteLine("RESISTANCE NUMBERS");//24
            writer.WriteLine(ResistanceNuOp[0].ToString("0").PadLeft(4) + " " + ResistanceNuOp[1].ToString("0").PadLeft(2) + " " + ResistanceNuX[0].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " + ResistanceNuX[1].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " + ResistanceNuX[2].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " + ResistanceNuX[3].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8) + " " + ResistanceNuX[4].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8));//25
            writer.WriteLine("PROFILE        " + ProfileN.ToString("0"));//26
            for (int i = 0; i < ProfileN; i++)
            {
                // The marker byte goes out wrapped as <#n>, the form Read strips.
                writer.WriteLine(ProfileC1_X[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(10) + " " + ProfileC2_Z[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " + ProfileC3_R[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + "     <#" + ProfileC4_M[i].ToString("0") + "> " + ProfileC5[i].ToString("0").PadLeft(5) + " " + ProfileC6[i].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(9) + " " + ProfileC7[i].ToString("0").PadLeft(5));
            }
            writer.WriteLine("LEVEL PARAMS");//27+ProfileN
            writer.WriteLine(LevelParam[0].ToString("0", CultureInfo.InvariantCulture).PadLeft(4) + " " + LevelParam[1].ToString("0", CultureInfo.InvariantCulture).PadLeft(2) + " " + LevelParam[2].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8) + " " + LevelParam[3].ToString("0", CultureInfo.InvariantCulture).PadLeft(2) + " " + LevelParam[4].ToString("0.000", CultureInfo.InvariantCulture).PadLeft(8) + " " + LevelParam[5].ToString("0", CultureInfo.InvariantCulture).PadLeft(3));//28+ProfileN
            // With no levels the block is skipped entirely and the terminator follows the LEVEL
            // PARAMS values, which Read accepts.
            if (nHLevels > 0)
            {
                writer.WriteLine("H-LEVELS        " + nHLevels.ToString("0"));//29+ProfileN example: H-LEVELS           5
                for (int i = 0; i < nHLevels; i++)
                    writer.WriteLine(HLevels[i].ToString("0.00", CultureInfo.InvariantCulture).PadLeft(10));
            }
            writer.WriteLine("*******************************");
        }

        /// <summary>
        /// Mirrors the section in place. The second and fourth resistance values swap, the seven
        /// profile arrays pass through Math1D.Reflection, and the positions are then remapped. An
        /// empty profile gets only the resistance swap.
        /// </summary>
        public void Invert()
        {
            Math0D.Swapping(ref ResistanceNuX[1],  ref ResistanceNuX[3]);//3, upper roughness
            if (ProfileN > 0)
            {
                // Decided before reflection, from the original first and last positions: a profile
                // running from negative to positive keeps 0 as its origin.
                bool okCross0 = ProfileC1_X[0] < 0 && ProfileC1_X[ProfileN-1]>0;
                ProfileC1_X = Math1D.Reflection(ProfileC1_X);
                ProfileC2_Z = Math1D.Reflection(ProfileC2_Z);
                ProfileC3_R = Math1D.Reflection(ProfileC3_R);
                ProfileC4_M = Math1D.Reflection(ProfileC4_M);
                ProfileC5 = Math1D.Reflection(ProfileC5);
                ProfileC6 = Math1D.Reflection(ProfileC6);
                ProfileC7 = Math1D.Reflection(ProfileC7);
                // Each position becomes x0 - X. With okCross0 that is plain negation, so -3
                // becomes 3; otherwise x0 is the first position after reflection, so that point
                // lands at 0 and the others are measured from it.
                double x0 = okCross0 ? 0.0 : ProfileC1_X[0];
                for (int i = 0; i < ProfileN; i++)
                    ProfileC1_X[i] = x0 - ProfileC1_X[i];
                // Shifts the resistance column one point toward the end, top index first so each
                // step reads a value not yet overwritten; point 0 keeps its own value, so {a, b,
                // c} becomes {a, a, b} and the old last value is dropped.
                for (int i = ProfileN-1; i > 0; i--)
                    ProfileC3_R[i] = ProfileC3_R[i - 1];
            }
        }

        /// <summary>
        /// Sums three quantities over the profile segments below water level WL, with X, Z and M as
        /// parallel point arrays and nXZM the number of points used. q[0] collects signed
        /// horizontal widths, q[1] segment lengths from Math0D.Distance, and q[2] signed width
        /// times depth below WL at the segment's mid-elevation. If no point carries marker bit 1,
        /// the result stays all zeros.
        /// </summary>
        public static double[] GetParametersFromWaterLevel(double[] X, double[] Z, byte[] M, int nXZM,double WL)
        {
            double[] q = new double[3];
            double x, z, x2, z2;
            bool okMarker1=false;
            // Only segments from the point carrying marker bit 1 up to the point carrying bit 4
            // are counted. The segment that starts at the bit-4 point is not included: the flag is
            // cleared once a segment ends on it.
            for (int j = 0; j < nXZM - 1; j++)
            {
                if ((M[j] & 1) == 1)
                    okMarker1 = true;

                if (okMarker1)
                {
                    // Each segment is reordered so z is its lower end and z2 its higher, and the
                    // lower end is placed at local x 0; only lengths are summed, so it does not
                    // matter which end was lower.
                    if (Z[j] < Z[j + 1])
                    {
                        z = Z[j]; z2 = Z[j + 1];
                    }
                    else
                    {
                        z= Z[j + 1]; z2 = Z[j];
                    }

                    // A segment whose lower end is at or above WL contributes nothing.
                    if (z < WL)
                    {
                        x = 0.0;
                        x2 = Math.Abs(X[j + 1] - X[j]);
                        // When the segment rises above the water, its upper end is cut back to WL
                        // through Math0D.Interpolate, so only the wet part counts.
                        if (WL < z2)
                        {
                            x2 = Math0D.Interpolate(WL, z, x, z2, x2);
                            z2 = WL;
                        }
                        // The sign follows the direction of X, so a segment running back toward
                        // smaller X subtracts width and area. Example: X 0 to 4 and Z 1 to 3 with
                        // WL 5 is fully wet and adds 4 to q[0] and 4 × (5 − 2) = 12 to q[2].
                        int sgn = Math.Sign(X[j + 1] - X[j]);
                        q[0] +=sgn* (x2 - x);
                        q[1] += Math0D.Distance(x, z, x2, z2);
                        q[2] += sgn * (x2 - x) * (WL - (z2 + z) / 2);
                    }
                }
                if ((M[j + 1] & 4) == 4)
                    okMarker1 = false;

            }

            return q;
        }
    }
}
