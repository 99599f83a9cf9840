/*
 * Holds one river branch as parallel point arrays (index, coordinates, user-defined flag,
 * chainage), together with its chainage span and its upstream and downstream connections, and
 * keeps a PolylineL built from Px and Py for geometric work. Chainage lookups map a chainage to a
 * fractional point index through PChainage, then to a position at the same fraction of the
 * matching polyline segment's length. So PChainage and PolyLine must describe the same points in
 * the same order, and methods that change points call EvalPolyline afterwards. The static methods
 * find branches by name, collect connection points lying inside other branches, and split branches
 * there into reaches with Copy(Chain1, Chain2, chainTol), which interpolates new end points.
 */
namespace EvnoMex
{
    /// <summary>
    /// Original structure taken from HD file.
    /// In EvnoMex it can contain user-defined interpolated points
    /// </summary>
    public class MIKE11_Branch
    {
        public string   Name;               //From HD11
        public string   TopoId;
        public double   ChainUp;
        public double   ChainDn;
        public int      FlowDir;
        public double   MaxDx;
        public int      Type;

        //Points from Branch.XY0
        public int      nP;
        /// <summary>
        /// Points interpolated by the range Copy get -1 here instead of an index from the source
        /// point list.
        /// </summary>
        public int[]    PI;                 //Original <0
        public double[] Px;
        public double[] Py;
        public bool[]   PokUserDefined;
        /// <summary>
        /// Expected to be ascending and in step with Px and Py: GetPointFromChainage searches it
        /// linearly and interpolates between neighbours, and SortPChainages restores the order.
        /// </summary>
        public double[] PChainage;          //ChainUp <= Ch_i <= ChainDn

        //Additional connection data
        public bool     OkConnUp;
        public string   BranchNameConnUp;
        public double   BranchChainConnUp;

        public bool     OkConnDn;
        public string   BranchNameConnDn;
        public double   BranchChainConnDn;








        //tmp
        public PolylineL PolyLine;
        /// <summary>
        /// Coordinate tolerance passed to the PolylineL constructor and to GetClosestPointToPoint.
        /// </summary>
        public double presXY;
        /// <summary>
        /// Polyline length cached by EvalPolyline; it goes stale after any change to Px or Py until
        /// EvalPolyline runs again.
        /// </summary>
        public double perimeter;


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
        /// Builds a new branch with the same scalar fields, the point arrays passed through
        /// Math1D.Copy and the polyline through PolyLine.Copy, so PolyLine must be non-null when
        /// this is called.
        /// </summary>
        public MIKE11_Branch Copy()
        {
            MIKE11_Branch tmp = new MIKE11_Branch();

            tmp.Name = Name;
            tmp.TopoId = TopoId;
            tmp.ChainUp = ChainUp;
            tmp.ChainDn = ChainDn;
            tmp.FlowDir = FlowDir;
            tmp.MaxDx = MaxDx;
            tmp.Type = Type;
            tmp.nP = nP;
            tmp.PI = Math1D.Copy(PI);
            tmp.Px = Math1D.Copy(Px);
            tmp.Py = Math1D.Copy(Py);
            tmp.PokUserDefined = Math1D.Copy(PokUserDefined);
            tmp.PChainage = Math1D.Copy(PChainage);
            tmp.OkConnUp = OkConnUp;
            tmp.BranchNameConnUp = BranchNameConnUp;
            tmp.BranchChainConnUp = BranchChainConnUp;
            tmp.OkConnDn = OkConnDn;
            tmp.BranchNameConnDn = BranchNameConnDn;
            tmp.BranchChainConnDn = BranchChainConnDn;
            
            tmp.PolyLine = PolyLine.Copy();

            tmp.presXY = presXY;

            return tmp;
        }
        public MIKE11_Branch Copy(double Chain1, double Chain2, double chainTol)
        {
            // Normalises the range so Chain1 <= Chain2, then clamps it into the branch span, so an
            // inverted or overhanging range still yields a piece inside the branch.
            if (Chain1 > Chain2) Math0D.Swapping(ref Chain1, ref Chain2);

            if (Chain1 < ChainUp) Chain1 = ChainUp;
            if (ChainDn < Chain2) Chain2 = ChainDn;

            // Tells whether each requested end lands on the branch's own end; only such ends
            // inherit the connection data below.
            bool okByBranchBreakStart = Math0D.IsEqualTol(ChainUp, Chain1, chainTol);
            bool okByBranchBreakEnd  = Math0D.IsEqualTol(ChainDn, Chain2, chainTol);

            MIKE11_Branch tmp = new MIKE11_Branch();

            // When both ends coincide with the branch ends, the result is a full copy with points
            // and connections unchanged.
            if (okByBranchBreakStart && okByBranchBreakEnd) tmp = Copy();
            else
            {
                tmp.Name = Name;
                tmp.TopoId = TopoId;
                tmp.ChainUp = Chain1;
                tmp.ChainDn = Chain2;
                tmp.FlowDir = FlowDir;
                tmp.MaxDx = MaxDx;
                tmp.Type = Type;

                double ac1, ac2;
                // ac1 and ac2 come back as fractional point indices: the integer part is the
                // segment start and the fraction is the position within that segment.
                PointL Pc1 = GetPointFromChainage(Chain1, out ac1);
                PointL Pc2 = GetPointFromChainage(Chain2, out ac2);

                // kc1 is the first original point at or after Chain1 and kc2 the last at or before
                // Chain2. Example with PChainage {0, 100, 250, 400}, Chain1 = 50 and Chain2 = 300:
                // ac1 = 0.5 gives kc1 = 1, and ac2 = 2 + 50/150 = 2.33 gives kc2 = 2.
                int kc1 = (int)System.Math.Ceiling(ac1);
                int kc2 = (int)System.Math.Floor(ac2);

                // A new end point is added only when no original point already sits at that
                // chainage within chainTol, so cutting exactly at a vertex adds no duplicate.
                bool okAppendPc1 = !Math0D.IsEqualTol(PChainage[kc1], Chain1, chainTol);
                bool okAppendPc2 = !Math0D.IsEqualTol(PChainage[kc2], Chain2, chainTol);

                // Original points kc1 to kc2 plus any interpolated ends; in the example 2 - 1 + 1
                // + 2 = 4 points, at chainages 50, 100, 250 and 300.
                tmp.nP = kc2 - kc1 + 1 + (okAppendPc1 ? 1 : 0) + (okAppendPc2 ? 1 : 0);
                tmp.PI = new int[tmp.nP];
                tmp.Px = new double[tmp.nP];
                tmp.Py = new double[tmp.nP];
                tmp.PokUserDefined = new bool[tmp.nP];
                tmp.PChainage = new double[tmp.nP];


                int kp = 0;
                if (okAppendPc1)
                {
                    tmp.PI[kp] = -1;
                    tmp.Px[kp] = Pc1.X;
                    tmp.Py[kp] = Pc1.Y;
                    // An interpolated point lies between kc1 - 1 and kc1 and counts as
                    // user-defined if either neighbour is.
                    tmp.PokUserDefined[kp] = PokUserDefined[kc1] || PokUserDefined[kc1 - 1];
                    tmp.PChainage[kp] = Chain1;
                    kp++;
                }

                for (int kc = kc1; kc <= kc2; kc++)
                {
                    tmp.PI[kp] = PI[kc]; 
                    tmp.Px[kp] = Px[kc];
                    tmp.Py[kp] = Py[kc];
                    tmp.PokUserDefined[kp] = PokUserDefined[kc];
                    tmp.PChainage[kp] = PChainage[kc];
                    kp++;
                }

                if (okAppendPc2)
                {
                    tmp.PI[kp] = -1;
                    tmp.Px[kp] = Pc2.X;
                    tmp.Py[kp] = Pc2.Y;
                    tmp.PokUserDefined[kp] = PokUserDefined[kc2] || PokUserDefined[kc2 + 1];
                    tmp.PChainage[kp] = Chain2;
                    kp++;
                }

                tmp.PokUserDefined[0] = true;   //From Break to Break
                tmp.PokUserDefined[tmp.nP - 1] = true;   //From Break to Break


                // Connections are copied only for ends that coincide with the original branch
                // ends; a cut end is left unconnected here, and SubDivideBranchesInBreaks links
                // consecutive pieces itself.
                if (okByBranchBreakStart)
                {
                    tmp.OkConnUp = OkConnUp;
                    tmp.BranchNameConnUp = BranchNameConnUp;
                    tmp.BranchChainConnUp = BranchChainConnUp;
                }

                if (okByBranchBreakEnd)
                {
                    tmp.OkConnDn = OkConnDn;
                    tmp.BranchNameConnDn = BranchNameConnDn;
                    tmp.BranchChainConnDn = BranchChainConnDn;
                }

                tmp.presXY = presXY;
                // Rebuilds the polyline from the new point arrays, which the chainage methods
                // need.
                tmp.EvalPolyline();
            }
            
            return tmp;
        } 
        /// <summary>
        /// Registers the points in the network file, then creates the branch node from the returned
        /// point indices; the chainage span is taken from the first and last points rather than
        /// from ChainUp and ChainDn.
        /// </summary>
        public void ToNWK(MIKE11_NWK_file NWKF)
        {
            int[] PIni = NWKF.AddPoints(Px, Py, PokUserDefined, PChainage, nP);

            NWKF.CreateNode_branch(Name, TopoId,
                PChainage[0], PChainage[nP - 1],
                FlowDir, MaxDx, Type, 
                OkConnUp, BranchNameConnUp, BranchChainConnUp,
                OkConnDn, BranchNameConnDn, BranchChainConnDn,
                PIni);
        }


        //This will also change the PolyLine of Branch
        public int SortPChainages()
        {
            // Bubble sort on PChainage that moves all five parallel arrays together and repeats
            // passes until one makes no swap; nx counts the swaps, so a return of 0 means the
            // points were already in order.
            int nx = 0;

            bool okSorted = false;
            while (!okSorted)
            {
                okSorted = true;

                for (int k = 0; k < nP - 1; k++)
                {
                    if (PChainage[k] > PChainage[k + 1])
                    {
                        //They are misorted
                        Math1D.Swapping(PI, k, k + 1);
                        Math1D.Swapping(Px, k, k + 1);
                        Math1D.Swapping(Py, k, k + 1);
                        Math1D.Swapping(PokUserDefined, k, k + 1);
                        Math1D.Swapping(PChainage, k, k + 1);

                        nx++;

                        okSorted = false;
                    }
                }
            }

            // The polyline follows the point order, so it is rebuilt only when something moved.
            if (nx > 0) EvalPolyline();

            return nx;
        }

        /// <summary>
        /// Removes point kP from every parallel array. Since nP has already been decremented, kP ==
        /// nP means the old last point was removed; ChainUp or ChainDn then moves to the new end
        /// chainage, while removing an inner point leaves the span unchanged.
        /// </summary>
        public void DeletePoint(int kP)
        {
            nP = nP - 1;

            PI = Math1D.Delete(PI, kP);
            Px = Math1D.Delete(Px, kP);
            Py = Math1D.Delete(Py, kP);
            PokUserDefined = Math1D.Delete(PokUserDefined, kP);
            PChainage = Math1D.Delete(PChainage, kP);

            if (kP == 0) ChainUp = PChainage[0];
            else if (kP == nP) ChainDn = PChainage[nP - 1];

            EvalPolyline();
        }

        //Polyline
        public void EvalPolyline()
        {
            // Builds the polyline from the current Px and Py and caches its length in perimeter.
            PolyLine = new PolylineL(Px, Py, presXY);

            perimeter = PolyLine.GetPerimeter();
        }
        /// <summary>
        /// Copies the first nP vertex coordinates of PolyLine back into Px and Py, so PolyLine must
        /// hold at least nP points.
        /// </summary>
        public void EvalPxPy()
        {
            //To be done after PolyLine was changed
            //instead of changing Px and Py all the time

            for (int k = 0; k < nP; k++)
            {
                Px[k] = PolyLine.P[k].X;
                Py[k] = PolyLine.P[k].Y;
            }
        }


        //Chainage
        public PointL GetPointFromChainage(double chainage0, out double kc)
        {
            // A single point has no segment, so it is returned with index 0.
            if (nP == 1)
            {
                kc = 0;
                return new PointL(Px[0], Py[0]);
            }

            // Chainages outside the point range are clamped to the nearest end point.
            if (chainage0 < PChainage[0]) chainage0 = PChainage[0];
            else if (chainage0 > PChainage[nP - 1]) chainage0 = PChainage[nP - 1];

            // Finds the first segment whose end chainage is at or past chainage0; k stops at nP -
            // 2, the last segment, so k + 1 is always a valid point.
            int k = 0;
            while (k < nP - 2 && PChainage[k + 1] < chainage0) k++;

            // The position is taken as a fraction of the segment's chainage span and applied to
            // the segment's geometric length D12, so chainage and distance along the line need
            // only be proportional within each segment. Example: chainages 250 and 400 with
            // chainage0 = 300 and D12 = 120 give a fraction of 1/3, d = 40 and kc = k + 1/3.
            kc = (chainage0 - PChainage[k]) / (PChainage[k + 1] - PChainage[k]);
            double d = kc * PolyLine.SE[k].D12;
            kc = kc + k;

            return PolyLine.SE[k].GetPointAtDistance(d);
        }
        /// <summary>
        /// Distance along the polyline to the given chainage: the full lengths of all segments
        /// before the one holding kc, plus the fraction of that segment. With kc = 2.33 it adds
        /// SE[0] and SE[1], then 0.33 of SE[2]; an integer kc such as 2 gives SE[0] plus 1.0 of
        /// SE[1], the same total as reaching the end of SE[1].
        /// </summary>
        public double GetPerimeterFromChainage(double chainage0)
        {
            if (nP == 1) return 0;

            double kc;
            PointL Pc = GetPointFromChainage(chainage0, out kc);

            double perim = 0;

            int k = 0;
            while ((k + 1 < kc) && (k + 1 < nP))
            {
                perim = perim + PolyLine.SE[k].D12;
                k++;
            }

            perim = perim + (kc - k) * PolyLine.SE[k].D12;

            return perim;
        }


        /// <summary>
        /// Projects P0 onto the nearest polyline segment iseg and converts the distance from that
        /// segment's start into chainage by linear interpolation between the segment's two
        /// PChainage values; okInternal is passed on from the polyline search.
        /// </summary>
        public double GetChainageFromPoint(PointL P0, out bool okInternal, out PointL Pc)
        {
            int iseg;
            Pc = PolyLine.GetClosestPointToPoint(P0, presXY, out iseg, out okInternal);
            double c = PChainage[iseg] + (PChainage[iseg + 1] - PChainage[iseg]) / PolyLine.SE[iseg].D12 * PolyLine.P[iseg].Distance(Pc);

            return c;
        }





        //Static methods to manage all branches easily
        public static int FindBranchNameIndex(MIKE11_Branch[] br, string sName)
        {
            // Returns the first branch whose name matches case-insensitively, or -1; setting k to
            // br.Length ends the loop at the first match.
            int kBr = -1;
            for (int k = 0; k < br.Length; k++)
                if (br[k].Name.Equals(sName, System.StringComparison.OrdinalIgnoreCase))
                {
                    kBr = k;
                    k = br.Length;      //To force the cycle ending
                }


            return kBr;
        }
        /// <summary>
        /// Like the name-only search, but it also requires chain to lie within the branch span
        /// widened by chainTol on each side, so reaches sharing one name can be told apart by
        /// chainage.
        /// </summary>
        public static int FindBranchNameIndex(MIKE11_Branch[] br, string sName, double chain, double chainTol)
        {
            int kBr = -1;
            for (int k = 0; k < br.Length; k++)
            {
                bool okBranchName = br[k].Name.Equals(sName, System.StringComparison.OrdinalIgnoreCase);
                bool okWithinBranch = br[k].ChainUp <= chain + chainTol && chain - chainTol <= br[k].ChainDn;

                if (okBranchName && okWithinBranch)
                {
                    kBr = k;
                    k = br.Length;      //To force the cycle ending
                }
            }

            return kBr;
        }
        public static int FindBranchNameIndex(MIKE11_Branch[] br, MIKE11_Xsection xs, double chainTol)
        {
            int kBr = -1;
            for (int k = 0; k < br.Length; k++)
            {
                bool okBranchName = br[k].Name.Equals(xs.BranchName, System.StringComparison.OrdinalIgnoreCase);
                // TopoId matches if it is equal after doubled apostrophes become single ones, or
                // failing that after all apostrophes are dropped; A''B matches A'B in the first
                // test, and AB matches A'B only in the second.
                bool okTopoId = br[k].TopoId.Replace("''", "'").Equals(xs.TopoId, System.StringComparison.OrdinalIgnoreCase);
                if (!okTopoId) okTopoId = br[k].TopoId.Replace("'", "").Equals(xs.TopoId.Replace("'", ""), System.StringComparison.OrdinalIgnoreCase);
                bool okWithinBranch = br[k].ChainUp <= xs.Chainage + chainTol && xs.Chainage - chainTol <= br[k].ChainDn;

                if (okBranchName && okTopoId)
                {
                    if (okWithinBranch)
                    {
                        kBr = k;
                        k = br.Length;      //To force the cycle ending
                    }
                }
            }

            return kBr;
        }




        /// <summary>
        /// Returns the point (0, 0) when no branch has the name.
        /// </summary>
        public static PointL GetPointFromChainage(MIKE11_Branch[] br, string sName, double chainage0)
        {
            int kBr = FindBranchNameIndex(br, sName);
            double kc;
            return kBr != -1 ? br[kBr].GetPointFromChainage(chainage0, out kc) : new PointL(0, 0);
        }
        /// <summary>
        /// For each connection that ends on another branch of br away from that branch's ends,
        /// collects the pair (target branch index, chainage), skipping pairs already listed within
        /// chainTol. Connections to names not in br are ignored. The result is sorted by branch
        /// index and then by chainage, which SubDivideBranchesInBreaks depends on, and the count is
        /// returned.
        /// </summary>
        public static int FindReachBreaks(MIKE11_Branch[] br, double chainTol, out int[] KBr, out double[] Chain)
        {
            //Finds breaks within branches and not by extreme Chainages
            int nbr = br.Length * 2;    //Something in between going up to all breaks are inside branches
            // Each branch adds at most two breaks, one per connection, so twice the branch count
            // is enough capacity before the arrays are trimmed with ReDim.
            KBr = new int[nbr];
            Chain = new double[nbr];

            //Find
            //Break points
            nbr = 0;     //Just count breaks in middle of branches (not at chainages)
            foreach (MIKE11_Branch Br in br)
            {
                if (Br.OkConnUp)
                {
                    // kBr is the first branch with that name; -1 means the connection leads
                    // outside br.
                    int kBr = FindBranchNameIndex(br, Br.BranchNameConnUp);
                    if (kBr > -1) //Not an external branch and not more than 1 connection
                    {
                        // A connection at the target's ChainUp or ChainDn joins it at an end and
                        // needs no split.
                        if (!Math0D.IsEqualTol(br[kBr].ChainDn, Br.BranchChainConnUp, chainTol) &&
                            !Math0D.IsEqualTol(br[kBr].ChainUp, Br.BranchChainConnUp, chainTol))
                        {
                            //Not in extremes

                            bool ok = false;
                            // Checks against the breaks found so far, so the same point reached
                            // from two branches is kept once.
                            for (int k = 0; k < nbr; k++)
                            {
                                ok = KBr[k] == kBr && Math0D.IsEqualTol(Chain[k], Br.BranchChainConnUp, chainTol);
                                if (ok) k = nbr;
                            }


                            if (!ok)
                            {
                                KBr[nbr] = kBr;
                                Chain[nbr] = Br.BranchChainConnUp;
                                nbr++;
                            }
                        }
                    }
                }


                if (Br.OkConnDn)
                {
                    int kBr = FindBranchNameIndex(br, Br.BranchNameConnDn);
                    if (kBr > -1) //Not an external branch and not more than 1 connection
                    {
                        if (!Math0D.IsEqualTol(br[kBr].ChainDn, Br.BranchChainConnDn, chainTol) &&
                            !Math0D.IsEqualTol(br[kBr].ChainUp, Br.BranchChainConnDn, chainTol))
                        {
                            //Not in extremes

                            bool ok = false;
                            for (int k = 0; k < nbr; k++)
                            {
                                ok = KBr[k] == kBr && Math0D.IsEqualTol(Chain[k], Br.BranchChainConnDn, chainTol);
                                if (ok) k = nbr;
                            }

                            if (!ok)
                            {
                                KBr[nbr] = kBr;
                                Chain[nbr] = Br.BranchChainConnDn;
                                nbr++;
                            }
                        }
                    }
                }

            }
            KBr = Math1D.ReDim(KBr, nbr);
            Chain = Math1D.ReDim(Chain, nbr);









            //Sort reaches in increasing order along branches
            System.Array.Sort(KBr, Chain);


            // Array.Sort orders only by branch index and need not keep the chainages of one branch
            // in order, so this pass bubble-sorts chainages within each run of equal KBr.
            bool okswap = true;
            while (okswap)
            {
                okswap = false;
                for (int k = 0; k < nbr - 1; k++) if (KBr[k] == KBr[k + 1] && Chain[k] > Chain[k + 1])
                    {
                        Math0D.Swapping(ref Chain[k], ref Chain[k + 1]);
                        okswap = true;
                    }
            }






            return nbr;

        }
        /// <summary>
        /// Splits every branch at its internal breaks into consecutive reaches, in the order of
        /// br0. nBreaks starts at one piece per branch and gains one per break, which gives
        /// br0.Length + nbr pieces in all. KM11Br holds each piece's source branch index, RN its
        /// position within that branch, and chainDn0 the source branch's ChainDn.
        /// </summary>
        public static MIKE11_Branch[] SubDivideBranchesInBreaks(MIKE11_Branch[] br0, double chainTol,
            float GapBetweenReaches, out int[] KM11Br, out int[] RN, out double[] chainDn0)
        {
            int[] KBr;
            double[] Chain;
            int nbr = FindReachBreaks(br0, chainTol, out KBr, out Chain);


            //Extract branch sections within breaks
            int[] nBreaks = Math1D.Uniform(br0.Length, 1);

            for (int k = 0; k < nbr; k++) nBreaks[KBr[k]]++;

            int nbr2 = br0.Length + nbr;
            MIKE11_Branch[] br2 = new MIKE11_Branch[nbr2];
            KM11Br = new int[nbr2];
            RN = new int[nbr2];
            double[] chainUp = new double[nbr2];
            double[] chainDn = new double[nbr2];
            chainDn0 = new double[nbr2];

            // km1 walks the output pieces and km2 walks the sorted breaks; because breaks are
            // ordered by branch index and then chainage, the breaks of branch k are used upstream
            // to downstream as its pieces are built.
            for (int k = 0, km1 = 0, km2 = 0; k < br0.Length; k++)
            {
                for (int kNewBranch = 0; kNewBranch < nBreaks[k]; kNewBranch++)
                {
                    KM11Br[km1] = k;                      //To know the corresponding global branch
                    RN[km1] = kNewBranch;

                    //ChainUp
                    if (kNewBranch == 0) chainUp[km1] = br0[k].ChainUp;
                    else chainUp[km1] = chainDn[km1 - 1] + GapBetweenReaches;

                    //ChainDn
                    if (kNewBranch == nBreaks[k] - 1) chainDn[km1] = br0[k].ChainDn;
                    else
                    {
                        chainDn[km1] = Chain[km2];
                        km2++;
                    }


                    // Each piece runs from the previous piece's end plus GapBetweenReaches to the
                    // next break, the first starting at ChainUp and the last ending at ChainDn.
                    // Example: span 0 to 1000, one break at 400 and a gap of 1 give pieces 0 to
                    // 400 and 401 to 1000, where Copy adds an interpolated point at 401 unless a
                    // point already sits there.
                    br2[km1] = br0[k].Copy(chainUp[km1], chainDn[km1], chainTol);

                    // Pieces after the first connect upstream to the previous piece's ChainDn; all
                    // pieces keep the source branch's Name, so the link is told apart by chainage
                    // alone.
                    if (kNewBranch > 0)
                    {
                        br2[km1].OkConnUp = true;
                        br2[km1].BranchNameConnUp = br2[km1 - 1].Name;
                        br2[km1].BranchChainConnUp = br2[km1 - 1].ChainDn;
                    }

                    chainDn0[km1] = br0[k].ChainDn;
                    km1++;
                }
            }




            return br2;
        }

    }
}
