/*
 * Models a network branch as a polyline whose points each carry a chainage, with optional upstream
 * and downstream connections to other branches given by name and chainage. Static helpers find
 * branches by name (optionally also by topo id and chainage range), collect the chainages where
 * other branches join a branch away from its ends, and split branches at those points through the
 * partial Copy. Instance methods keep the parallel point arrays (PI, Px, Py, PokUserDefined,
 * PChainage) and nP in step, rebuild PolyLine and perimeter through EvalPolyline after geometry
 * changes, and convert between chainage, fractional point index, plan distance and coordinates.
 * ToNWK hands the points and connection data to an NWK file object.
 */
using System;
using System.Windows.Forms;

namespace EvnoMex
{
    public class MIKE11_Branch
    {
        /// <summary>
        /// Linear, case-insensitive ordinal search for the first branch whose Name equals sName;
        /// returns -1 when none matches or br is empty. Setting i to br.Length ends the loop at the
        /// first hit.
        /// </summary>
        public static int FindBranchNameIndex(MIKE11_Branch[] br, string sName)
        {
            int k = -1;
            for (int i = 0; i < br.Length; i++)
                if (br[i].Name.Equals(sName, StringComparison.OrdinalIgnoreCase))
                {
                    k = i; i = br.Length;
                }
            return k;
        }

        /// <summary>
        /// Same first-match search, but the branch must also span chain, so branches sharing a name
        /// can be told apart by their chainage ranges.
        /// </summary>
        public static int FindBranchNameIndex(MIKE11_Branch[] br, string sName, double chain, double chainTol)
        {
            int k = -1;
            for (int i = 0; i < br.Length; i++)
            {
                bool ok1 = br[i].Name.Equals(sName, StringComparison.OrdinalIgnoreCase);
                // The tolerance widens the range at both ends. With ChainUp 0, ChainDn 1000 and
                // tol 1, a chain of 1000.5 matches and 1002 does not.
                bool ok2 = (br[i].ChainUp <= (chain + chainTol) && (chain - chainTol) <= br[i].ChainDn);
                if (ok1 & ok2)
                {
                    k = i; i = br.Length;
                }
            }
            return k;
        }

        /// <summary>
        /// Matches a cross section to its branch by name, topo id and chainage, and returns the
        /// first index that meets all three, or -1.
        /// </summary>
        public static int FindBranchNameIndex(MIKE11_Branch[] br, MIKE11_Xsection xs, double chainTol)
        {
            int k = -1;
            for (int i = 0; i < br.Length; i++)
            {
                bool ok1 = br[i].Name.Equals(xs.BranchName, StringComparison.OrdinalIgnoreCase);
                // First compares the branch topo id with doubled apostrophes reduced to single
                // ones. The next line then compares both ids with every apostrophe removed, so
                // differences in quoting do not block a match.
                bool ok2 = br[i].TopoId.Replace( "''","'").Equals(xs.TopoId, StringComparison.OrdinalIgnoreCase);
                if (!ok2) ok2 = br[i].TopoId.Replace("'", "").Equals(xs.TopoId.Replace("'", ""), StringComparison.OrdinalIgnoreCase);
                // Uses the same tolerance-widened range as the overload above, and counts only
                // once name and topo id agree.
                bool ok3 = br[i].ChainUp <= (xs.Chainage + chainTol) && (xs.Chainage - chainTol) <= br[i].ChainDn; 

                if (ok1 & ok2)
                {
                    if (ok3)
                    {
                        k = i;
                        i = br.Length;
                    }
                }
            }
            return k;
        }

        /// <summary>
        /// Finds the branch by name only and interpolates a point at chainage0 on it. Returns (0,0)
        /// when no branch has that name, and discards the fractional point index.
        /// </summary>
        public static PointL GetPointFromChainage(MIKE11_Branch[] br, string sName, double chainage0)
        {
            int k = FindBranchNameIndex(br, sName);
            double kd;
            return k != -1 ? br[k].GetPointFromChainage(chainage0, out kd) : new PointL(0, 0);
        }

        /// <summary>
        /// Collects the junctions that fall inside a branch: chainages where another branch's
        /// upstream or downstream connection attaches away from the target branch's two ends. It
        /// returns their count and fills KBr (index of the receiving branch) and Chain, ordered by
        /// branch index and then by chainage. Near-duplicates (same branch, chainage within
        /// chainTol) are kept once.
        /// </summary>
        public static int FindReachBreaks(MIKE11_Branch[] br, double chainTol, out int[] KBr, out double[] Chain)
        {
            // Each branch contributes at most one upstream and one downstream connection, so twice
            // the branch count bounds the number of breaks. M is then reused as the fill count.
            int M = br.Length * 2;

            KBr = new int[M];
            Chain = new double[M];
            M = 0;

            foreach (MIKE11_Branch Br in br)
            {
                // Connections whose target name is not found are ignored.
                if (Br.OkConnUp)
                {
                    int i = FindBranchNameIndex(br, Br.BranchNameConnUp);
                    if (i > -1)
                    {
                        // A connection at either end of the target branch (within chainTol) is a
                        // plain end-to-end link and needs no split. Example: for a target spanning
                        // 0 to 1000 with tol 0.5, a connection at 999.8 is skipped and one at 400
                        // is recorded.
                        if (!(Math0D.IsEqualTol(br[i].ChainDn, Br.BranchChainConnUp, chainTol) || Math0D.IsEqualTol(br[i].ChainUp, Br.BranchChainConnUp, chainTol)))
                        {
                            bool ok = false;
                            // Checks the breaks already stored for a duplicate. Setting k to M
                            // stops the loop at the first match, so ok stays true.
                            for (int k = 0; k < M; k++)
                            {
                                ok = KBr[k] == i && Math0D.IsEqualTol(Chain[k], Br.BranchChainConnUp, chainTol);
                                if (ok) k = M;
                            }
                            if (!ok)
                            {
                                KBr[M] = i;
                                Chain[M] = Br.BranchChainConnUp;
                                M++;
                            }
                        }
                    }
                }
                // Same handling for the downstream connection.
                if (Br.OkConnDn)
                {
                    int i = FindBranchNameIndex(br, Br.BranchNameConnDn);
                    if (i > -1)
                    {
                        if (!(Math0D.IsEqualTol(br[i].ChainDn, Br.BranchChainConnDn, chainTol) || Math0D.IsEqualTol(br[i].ChainUp, Br.BranchChainConnDn, chainTol)))
                        {
                            bool ok = false;
                            for (int k = 0; k < M; k++)
                            {
                                ok = KBr[k] == i && Math0D.IsEqualTol(Chain[k], Br.BranchChainConnDn, chainTol);
                                if (ok) k = M;
                            }
                            if (!ok)
                            {
                                KBr[M] = i;
                                Chain[M] = Br.BranchChainConnDn;
                                M++;
                            }
                        }
                    }
                }
            }

            KBr = Math1D.ReDim(KBr, M);
            Chain = Math1D.ReDim(Chain, M);
            // Sorts by branch index and carries the chainages along. Array.Sort is not stable, so
            // one branch's chainages may still be out of order; the pass below fixes that.
            Array.Sort(KBr, Chain);

            // Bubble sort limited to neighbours on the same branch, repeated until a pass makes no
            // swap. It leaves each branch's chainages ascending, which is the order
            // SubDivideBranchesInBreaks consumes them in. Example: KBr [2,2] with Chain [700,400]
            // becomes Chain [400,700].
            bool okSwap = true;
            while (okSwap)
            {
                okSwap = false;
                for (int i = 0; i < M - 1; i++)
                    if (KBr[i] == KBr[i + 1] && Chain[i] > Chain[i + 1])
                    {
                        Math0D.Swapping(ref Chain[i], ref Chain[i + 1]);
                        okSwap = true;
                    }
            }

            return M;
        }
        /// <summary>
        /// Splits every branch at its junctions from FindReachBreaks. For each piece k it returns
        /// the new branch together with KM11Br[k] (source index in br0), RN[k] (piece number within
        /// that branch, from 0) and chainDn0[k] (the source branch's downstream chainage). Example:
        /// a branch spanning 0 to 1000 with breaks at 400 and 700 and GapBetweenReaches 1 yields
        /// pieces 0–400, 401–700 and 701–1000.
        /// </summary>
        public static MIKE11_Branch[] SubDivideBranchesInBreaks(MIKE11_Branch[] br0, double chainTol, float GapBetweenReaches, out int[] KM11Br, out int[] RN, out double[] chainDn0)
        {
            int[] KBr;
            double[] chain;

            int nKBr = FindReachBreaks(br0, chainTol, out KBr, out chain);

            // SubDiv holds the piece count per source branch: the value from Math1D.Uniform plus
            // one per break on that branch. n counts one piece per branch plus one per break,
            // which matches the loop below when every start count is 1.
            int[] SubDiv = Math1D.Uniform(br0.Length, 1);
            for (int i = 0; i < nKBr; i++) SubDiv[KBr[i]]++;
            int n = br0.Length + nKBr;

            MIKE11_Branch[] br = new MIKE11_Branch[n];
            KM11Br = new int[n];
            RN = new int[n];
            double[] cUp = new double[n];
            double[] cDn = new double[n];
            chainDn0= new double[n];

            // k indexes the output pieces. K walks the sorted break list and is shared across all
            // branches, so it relies on breaks being grouped by ascending branch index and
            // ascending chainage, the order this loop visits them.
            int k = 0,K=0;
            for (int i = 0; i < br0.Length; i++)
            {
                for (int j = 0; j < SubDiv[i]; j++)
                {
                    KM11Br[k] = i;
                    RN[k] = j;
                    // The first piece starts at the source ChainUp. Later pieces start
                    // GapBetweenReaches after the previous piece's end, so adjacent pieces do not
                    // share a chainage.
                    if (j == 0) cUp[k] = br0[i].ChainUp;
                    else cUp[k] = cDn[k - 1] + GapBetweenReaches;

                    // The last piece ends at the source ChainDn; every other piece ends at the
                    // next break.
                    if (j == SubDiv[i] - 1) cDn[k] = br0[i].ChainDn;
                    else
                    {
                        cDn[k] = chain[K];
                        K++;
                    }
                    // Copy clamps the range to the source branch and inserts interpolated end
                    // points where needed.
                    br[k] = br0[i].Copy(cUp[k], cDn[k], chainTol);

                    // Each later piece is tied upstream to the previous piece, which keeps the
                    // source name, at that piece's downstream chainage.
                    if (j > 0)
                    {
                        br[k].OkConnUp = true;
                        br[k].BranchNameConnUp = br[k - 1].Name;
                        br[k].BranchChainConnUp = br[k - 1].ChainDn;
                    }
                    chainDn0[k] = br0[i].ChainDn;
                    k++;
                }
            }

            return br;
        }

        /// <summary>
        /// Branch Name.
        /// </summary>
        public string Name;
        /// <summary>
        /// Topo Chainage Id.
        /// </summary>
        public string TopoId;
        /// <summary>
        /// Chainage of upstream end the branch.
        /// </summary>
        public double ChainUp;
        /// <summary>
        /// Chainage of downstream end of the branch.
        /// </summary>
        public double ChainDn;
        /// <summary>
        /// Flow Direction Constraint -1=ChainUp>ChainDn 1 = ChainDn>ChainUp 0=both.
        /// </summary>
        public int FlowDir;
        /// <summary>
        /// Maximum reach length allowed to calculations in the branch, if total length > MaxDx should be divided in several reaches.
        /// Value <=0: single reach
        /// </summary>
        public double MaxDx; //MaxDx
        /// <summary>
        /// 0: River
        /// 1: Canal
        /// 2: Tunnel
        /// 3: Drain
        /// 4: Spillway.
        /// </summary>
        public int Type;
        /// <summary>
        /// number of points of the polyline describing plan geometry.
        /// </summary>
        public int nP;
        /// <summary>
        /// Relation between points of the polyline and TOPO IDs: -1=User defined, other values indicates index to TOPO IDs.
        /// </summary>
        public int[] PI;
        /// <summary>
        /// geometry coordinate x of points of the polyline describing plan geometry.
        /// </summary>
        public double[] Px;
        /// <summary>
        /// geometry coordinate y of points of the polyline describing plan geometry.
        /// </summary>
        public double[] Py;
        /// <summary>
        /// Indicates if the point is defined by the user (not necessary a cross section) 
        /// </summary>
        public bool[] PokUserDefined;
        /// <summary>
        /// Chainage of each polyline point, parallel to Px and Py; the interpolation methods expect
        /// it ascending.
        /// </summary>
        public double[] PChainage;
        /// <summary>
        /// Upstream connection: whether it exists, the connected branch name, and the chainage on
        /// that branch.
        /// </summary>
        public bool OkConnUp;
        public string BranchNameConnUp;
        public double BranchChainConnUp;
        /// <summary>
        /// Downstream connection, with the same layout as the upstream one.
        /// </summary>
        public bool OkConnDn;
        public string BranchNameConnDn;
        public double BranchChainConnDn;

        /// <summary>
        /// Plan polyline built from Px and Py by EvalPolyline. Its segments SE supply the plan
        /// lengths used in chainage interpolation.
        /// </summary>
        public PolylineL PolyLine;
        /// <summary>
        /// Precision passed to PolylineL, both when building it and when searching for the closest
        /// point.
        /// </summary>
        public double presXY;
        /// <summary>
        /// Plan length of PolyLine, refreshed by EvalPolyline.
        /// </summary>
        public double perimeter;

        /// <summary>
        /// Leaves all point arrays and PolyLine null with nP 0. They must be filled, and
        /// EvalPolyline called, before any geometry method is used.
        /// </summary>
        public MIKE11_Branch()
        {
            Name = "";
            TopoId = "";
            ChainUp = 0;
            ChainDn = 0;
            FlowDir = 0;
            MaxDx = 1000;
            Type = 0;
            nP = 0;
            PI = null;
            Px = null;
            Py = null;
            PokUserDefined = null;
            PChainage = null;
            OkConnUp = false;
            BranchNameConnUp = "";
            BranchChainConnUp = 0;
            OkConnDn = false;
            BranchNameConnDn = "";
            BranchChainConnDn = 0;
            PolyLine = null;
            presXY = 0.0001;

        }
        /// <summary>
        /// Field-by-field duplicate. Point arrays go through Math1D.Copy and PolyLine through its
        /// own Copy, so PolyLine must be built before this is called.
        /// </summary>
        public MIKE11_Branch Copy()
        {
            MIKE11_Branch br = new MIKE11_Branch();

            br.Name = Name;
            br.TopoId = TopoId;

            br.ChainUp = ChainUp;
            br.ChainDn = ChainDn;

            br.FlowDir = FlowDir;
            br.MaxDx = MaxDx;
            br.Type = Type;

            br.nP = nP;
            br.PI = Math1D.Copy(PI);
            br.Px = Math1D.Copy(Px);
            br.Py = Math1D.Copy(Py);
            br.PokUserDefined = Math1D.Copy(PokUserDefined);
            br.PChainage = Math1D.Copy(PChainage);

            br.OkConnUp = OkConnUp;
            br.BranchNameConnUp = BranchNameConnUp;
            br.BranchChainConnUp = BranchChainConnUp;

            br.OkConnDn = OkConnDn;
            br.BranchNameConnDn = BranchNameConnDn;
            br.BranchChainConnDn = BranchChainConnDn;


            br.PolyLine = PolyLine.Copy();
            br.presXY = presXY;

            return br;
        }
        /// <summary>
        /// Copy a part of the branch
        /// </summary>
        /// <param name="Chain1"></param>
        /// <param name="Chain2"></param>
        /// <returns></returns>
        public MIKE11_Branch Copy(double Chain1, double Chain2, double chainTol)
        {
            // Normalises the range: the ends are swapped into ascending order and clamped to
            // ChainUp..ChainDn.
            if (Chain1 > Chain2) Math0D.Swapping(ref Chain1, ref Chain2);
            if (Chain1 < ChainUp) Chain1 = ChainUp;
            if (ChainDn < Chain2) Chain2 = ChainDn;
            // When both ends coincide with the branch ends within chainTol, the whole branch is
            // duplicated together with its connections.
            bool okStart = Math0D.IsEqualTol(ChainUp, Chain1, chainTol);
            bool okEnd = Math0D.IsEqualTol(ChainDn, Chain2, chainTol);
            MIKE11_Branch br = new MIKE11_Branch();
            if (okStart & okEnd)
                br = Copy();
            else
            {
                br.Name = Name;
                br.TopoId = TopoId;

                br.ChainUp = Chain1;
                br.ChainDn = Chain2;

                br.FlowDir = FlowDir;
                br.MaxDx = MaxDx;
                br.Type = Type;

                double k1;
                // k1 and k2 are fractional point indices: segment index plus position within the
                // segment.
                PointL P1 = GetPointFromChainage(Chain1, out k1);
                double k2;
                PointL P2 = GetPointFromChainage(Chain2, out k2);

                // kStart is the first existing point at or after Chain1, and kEnd the last at or
                // before Chain2. Example: with PChainage [0,100,250,400], Chain1 150 gives k1
                // 1.333 and kStart 2, and Chain2 400 gives k2 3 and kEnd 3.
                int kStart = (int)Math.Ceiling(k1);
                int kEnd = (int)Math.Floor(k2);

                // An interpolated point is added at an end only when the nearest kept point lies
                // farther than chainTol from it. In the example, 250 differs from 150, so nP
                // becomes 2 + 1 + 0 = 3, with chainages 150, 250 and 400.
                bool ok1 = !Math0D.IsEqualTol(PChainage[kStart], Chain1, chainTol);
                bool ok2 = !Math0D.IsEqualTol(PChainage[kEnd], Chain2, chainTol);
                br.nP = kEnd - kStart + 1 + (ok1 ? 1 : 0) + (ok2 ? 1 : 0);
                br.PI = new int[br.nP];
                br.Px = new double[br.nP];
                br.Py = new double[br.nP];
                br.PokUserDefined = new bool[br.nP];
                br.PChainage = new double[br.nP];

                int k = 0;
                if (ok1)
                {
                    // An inserted point gets PI -1 (not tied to a topo id). It is flagged
                    // user-defined if either neighbouring original point was.
                    br.PI[k] = -1;
                    br.Px[k] = P1.X;
                    br.Py[k] = P1.Y;
                    br.PokUserDefined[k] = PokUserDefined[kStart] || PokUserDefined[kStart-1];
                    br.PChainage[k] = Chain1;
                    k++;
                }
                for (int i = kStart; i <= kEnd; i++)
                {
                    br.PI[k] = PI[i];
                    br.Px[k] = Px[i];
                    br.Py[k] = Py[i];
                    br.PokUserDefined[k] = PokUserDefined[i];
                    br.PChainage[k] = PChainage[i];
                    k++;
                }
                if (ok2)
                {
                    br.PI[k] = -1;
                    br.Px[k] = P2.X;
                    br.Py[k] = P2.Y;
                    br.PokUserDefined[k] = PokUserDefined[kEnd] || PokUserDefined[kEnd + 1];
                    br.PChainage[k] = Chain2;
                    k++;
                }
                //first and last points are always user defined
                br.PokUserDefined[0] = true;
                br.PokUserDefined[br.nP - 1] = true;


                // Connections are kept only for ends that are the original ends. Cut ends get none
                // here; SubDivideBranchesInBreaks sets the upstream one.
                if (okStart)
                {
                    br.OkConnUp = OkConnUp;
                    br.BranchNameConnUp = BranchNameConnUp;
                    br.BranchChainConnUp = BranchChainConnUp;
                }
                if (okEnd)
                {
                    br.OkConnDn = OkConnDn;
                    br.BranchNameConnDn = BranchNameConnDn;
                    br.BranchChainConnDn = BranchChainConnDn;
                }



                br.presXY = presXY;

                // Rebuilds PolyLine and perimeter from the new points.
                br.EvalPolyline();
            }
            return br;
        }
        /// <summary>
        /// Registers the points with the NWK file and passes the returned array to
        /// CreateNode_branch. The branch node uses the chainages of the first and last points
        /// rather than ChainUp and ChainDn.
        /// </summary>
        public void ToNWK(MIKE11_NWK_file NWKF)
        {
            int[] TopoID = NWKF.AddPoints(Px, Py, PokUserDefined, PChainage, nP);
            NWKF.CreateNode_branch(Name, TopoId, PChainage[0], PChainage[nP - 1], FlowDir, MaxDx, Type, OkConnUp, BranchNameConnUp, BranchChainConnUp, OkConnDn, BranchNameConnDn, BranchChainConnDn, TopoID);
        }
        /// <summary>
        /// Bubble sort of the points by chainage that swaps all five parallel arrays together, so
        /// each point stays intact. It repeats until a pass makes no swap and returns the total
        /// number of swaps. PolyLine is rebuilt only when something moved, and ChainUp and ChainDn
        /// are left unchanged.
        /// </summary>
        public int SortPChainages()
        {
            int nSwitch = 0;
            bool okLoop = true;
            while (okLoop)
            {
                okLoop = false;
                for (int i = 0; i < nP - 1; i++)
                {
                    if (PChainage[i] > PChainage[i + 1])
                    {
                        Math1D.Swapping(PI, i, i + 1);
                        Math1D.Swapping(Px, i, i + 1);
                        Math1D.Swapping(Py, i, i + 1);
                        Math1D.Swapping(PokUserDefined, i, i + 1);
                        Math1D.Swapping(PChainage, i, i + 1);
                        nSwitch++;
                        okLoop = true;
                    }
                }
            }
            if (nSwitch > 0) EvalPolyline();
            return nSwitch;
        }
        /// <summary>
        /// Removes point kP from all parallel arrays. nP is decremented first, so afterwards kP ==
        /// nP identifies the removed old last point. Removing the first or last point moves ChainUp
        /// or ChainDn to the new end chainage.
        /// </summary>
        public void DeletePoint(int kP)
        {
            nP--;
            PI = Math1D.Delete(PI, kP);
            Px = Math1D.Delete(Px, kP);
            Py = Math1D.Delete(Py, kP);
            PokUserDefined = Math1D.Delete(PokUserDefined, kP);
            PChainage = Math1D.Delete(PChainage, kP);
            if (kP == 0) ChainUp = PChainage[0];
            else if (kP == nP) ChainDn = PChainage[nP - 1];

            EvalPolyline();
        }
        /// <summary>
        /// Must be called after Px, Py or presXY change, since chainage interpolation reads segment
        /// lengths from PolyLine.
        /// </summary>
        public void EvalPolyline()
        {

            PolyLine = new PolylineL(Px, Py, presXY);
            perimeter = PolyLine.GetPerimeter();
        }
        /// <summary>
        /// Reverse of EvalPolyline: copies the first nP polyline vertices back into Px and Py.
        /// </summary>
        public void EvalPxPy()
        {
            for (int i = 0; i < nP; i++)
            {
                Px[i] = PolyLine.P[i].X;
                Py[i] = PolyLine.P[i].Y;
            }
        }

        /// <summary>
        /// Clamps chainage0 to the first and last point chainages, finds the segment k that
        /// contains it, and applies the fraction of that segment's chainage span to its plan
        /// length. kd returns k plus that fraction. Example: PChainage [0,100,250] and chainage 175
        /// give k 1, fraction 0.5, kd 1.5, and the point halfway along segment 1.
        /// </summary>
        public PointL GetPointFromChainage(double chainage0, out double kd)
        {
            if (nP == 1)
            {
                kd = 0;
                return new PointL(Px[0], Py[0]);
            }
            else
            {
                if (chainage0 < PChainage[0]) chainage0 = PChainage[0];
                else if (chainage0 > PChainage[nP - 1]) chainage0 = PChainage[nP - 1];

                // Advances while the next point is still below the chainage, never past the last
                // segment. This needs ascending chainages; equal consecutive chainages would make
                // the division below a division by zero.
                int k = 0;
                while (k < nP - 2 && PChainage[k + 1] < chainage0) k++;

                kd = (chainage0 - PChainage[k]) / (PChainage[k + 1] - PChainage[k]);
                double D = kd * PolyLine.SE[k].D12;
                kd = kd + k;

                return PolyLine.SE[k].GetPointAtDistance(D);
            }
        }

        /// <summary>
        /// Plan distance along the polyline from the first point to the point at chainage0, built
        /// from the fractional index given by GetPointFromChainage: whole segments before it plus
        /// the fraction of the segment it lies in. Example: kd 1.5 adds SE[0].D12 plus half of
        /// SE[1].D12, and kd 2 adds all of SE[0] and SE[1]. A single point gives 0.
        /// </summary>
        public double GetPerimeterFromChainage(double chainage0)
        {
            if (nP == 1)
            {
                return 0;
            }
            else
            {
                double kd;
                GetPointFromChainage(chainage0, out kd);
                double per = 0;
                int k = 0;
                while (k + 1 < kd && k + 1 < nP)
                {
                    per += PolyLine.SE[k].D12;
                    k++;
                }
                per += (kd - k) * PolyLine.SE[k].D12;
                return per;
            }
        }

        /// <summary>
        /// Inverse of GetPointFromChainage. It projects P0 onto the polyline (Pc, segment k and
        /// okInternal as reported by GetClosestPointToPoint), then converts the plan distance from
        /// point k to Pc into chainage in proportion to the segment's chainage span. Example: for
        /// segment chainages 100 to 250 with plan length 300, Pc lying 100 along the segment gives
        /// 100 + 150/300 × 100 = 150.
        /// </summary>
        public double GetChainageFromPoint(PointL P0, out bool okInternal, out PointL Pc)
        {
            int k;
            Pc = PolyLine.GetClosestPointToPoint(P0, presXY, out k, out okInternal);
            double chain = PChainage[k] + (PChainage[k + 1] - PChainage[k]) / PolyLine.SE[k].D12 * PolyLine.P[k].Distance(Pc);
            return chain;
        }


    }
}
