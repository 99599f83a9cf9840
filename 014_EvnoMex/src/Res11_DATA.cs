/*
 * Reads a MIKE 1D result file through the DHI result data API and turns it into plain arrays of
 * reaches and grid points. The constructor first checks that both MIKE Zero and MIKE 1D installs
 * can be set up with a year of 2019 or later. It then calls ReadHeader, which loads the file and
 * copies the time, reach and quantity counts. ReadReaches reloads the header when the loaded data
 * reference is null, then builds one RES11_GridPoint per grid point with its quantity time series.
 * Either reader can drop that reference afterwards through Close.
 */
using System;
using System.Collections.Generic;
using DHI.Mike.Install;
using DHI.Mike1D.Generic;
using DHI.Mike1D.ResultDataAccess;
using DHI.Mike1D.Generic.Spatial;
using DHI.Mike1D.Generic.Spatial.Geometry;



namespace EvnoMex
{
    public class RES11_File
    {
        /// <summary>
        /// Loaded result data shared by ReadHeader and ReadReaches; it is null before loading and
        /// after Close.
        /// </summary>
        IResultData Res11Data;

        public string FileName;
        public string FilePath;
        public float DeleteValueFloat;

        public bool okMikeInstall;
        public int nTimeSteps;
        public IListDateTimes DateTimeList;
        public DateTime DateTimeS;
        public DateTime DateTimeE;

        public int nReaches;
        public int nQHPoints;
        public int nQuantities;

        public IQuantities Quantities;
        public MIKE11_Branch[] Reaches;
        public RES11_GridPoint[] QHPoints;


        /// <summary>
        /// Tries version numbers from 20 down to 0, so the newest install that sets up wins.
        /// Numbers with no year mapping are skipped without calling Setup, and -1 means none
        /// succeeded. For example, if 20 fails and 19 succeeds, the result is 2021.
        /// </summary>
        int detectMZVersion()
        {
            for (int MikeZeroVersionNumber = 20; MikeZeroVersionNumber >= 0; MikeZeroVersionNumber--)
                if (Version2Year(MikeZeroVersionNumber) != "" && MikeImport.Setup(MikeZeroVersionNumber, "MIKE Zero")) return Convert.ToInt32(Version2Year(MikeZeroVersionNumber));
            return -1;
        }
        /// <summary>
        /// Same newest-first search as detectMZVersion, but for the MIKE 1D product.
        /// </summary>
        int detectM1DVersion()
        {
            for (int MikeZeroVersionNumber = 20; MikeZeroVersionNumber >= 0; MikeZeroVersionNumber--)
                if (Version2Year(MikeZeroVersionNumber) != "" && MikeImport.Setup(MikeZeroVersionNumber, "MIKE 1D")) return Convert.ToInt32(Version2Year(MikeZeroVersionNumber));
            return -1;
        }

        /// <summary>
        /// Any number outside 12 to 20 gives an empty string, which the detect methods treat as no
        /// such version.
        /// </summary>
        string Version2Year(int vN)
        {
            switch (vN)
            {
                case 20: return "2022"; 
                case 19: return "2021";
                case 18: return "2020";
                case 17: return "2019";
                case 16: return "2017";
                case 15: return "2016";
                case 14: return "2014";
                case 13: return "2012";
                case 12: return "2011";
                default: return "";
            }
        }

        /// <summary>
        /// okClose is passed to ReadHeader; when it is true the loaded data is dropped again, so a
        /// later ReadReaches has to reload it.
        /// </summary>
        public RES11_File(string fp, string fn, bool okClose)
        {
            // Both searches must reach 2019 or later; otherwise okMikeInstall is false and the
            // fields keep their defaults, because no file is read.
            if (detectMZVersion() >= 2019 && detectM1DVersion() >= 2019) { okMikeInstall = true; }
            else { okMikeInstall = false; return; }
            FileName = Math0D.CleanFileName(fn, false, false);
            FilePath = Math0D.CleanFilePath(fp);
            ReadHeader(okClose);
        }

        private void Close()
        {
            if (Res11Data != null)
            {
                try { Res11Data = null; } catch { }
            }
        }

        public void ReadHeader(bool okClose)
        {
            // Setup is called with version 19 for MIKE 1D whatever version was detected; a failure
            // clears okMikeInstall and skips loading.
            if (!MikeImport.Setup(19, "MIKE 1D")) { okMikeInstall = false; return; }

            okMikeInstall = true;
            Res11Data = new ResultData();
            Res11Data.Connection = Connection.Create(System.IO.Path.Combine(FilePath, FileName));
            Diagnostics diagnostics = new Diagnostics("Example");
            Res11Data.Load(diagnostics);
            // Any load error ends the method before a field is copied, so counts and times keep
            // their earlier values.
            if (diagnostics.ErrorCountRecursive > 0) { return; }


            DeleteValueFloat = Res11Data.DeleteValue;

            nTimeSteps = Res11Data.NumberOfTimeSteps;
            DateTimeList = Res11Data.TimesList;
            DateTimeS = Res11Data.StartTime;
            DateTimeE = Res11Data.EndTime;

            nReaches = Res11Data.Reaches.Count;
            // Reach and grid point arrays are reset here and are only filled by ReadReaches.
            Reaches = null;
            nQHPoints = 0;
            QHPoints = null;

            nQuantities = Res11Data.Quantities.Count;
            Quantities = Res11Data.Quantities;


            if (okClose) Close();
        }

        /// <summary>
        /// QHPoints ends up holding every reach's grid points one after another in reach order, and
        /// nQHPoints counts them. okClose works as in ReadHeader.
        /// </summary>
        public void ReadReaches(bool okClose)
        {
            if (Res11Data == null) ReadHeader(false);
            List<RES11_GridPoint> ListP = new List<RES11_GridPoint>();
            Reaches = new MIKE11_Branch[nReaches];
            nQHPoints = 0;
            RES11_GridPoint PP;
            for (int i = 0; i < nReaches; i++)
            {
                IRes1DReach R = (Res11Data.Reaches[i]);
                Reaches[i] = new MIKE11_Branch();
                // Name and chainage range come from the location span when there is one. Otherwise
                // they come from the reach name and the M values of the first and last digi
                // points.
                Reaches[i].Name = (R.LocationSpan != null) ? R.LocationSpan.ID : R.Name;
                Reaches[i].ChainUp = (R.LocationSpan != null) ? R.LocationSpan.StartChainage : R.DigiPoints[0].M;
                Reaches[i].ChainDn = (R.LocationSpan != null) ? R.LocationSpan.EndChainage : R.DigiPoints[R.DigiPoints.Count - 1].M;

                RES11_GridPoint[] lQp = new RES11_GridPoint[R.GridPoints.Count];
                for (int ii = 0; ii < R.GridPoints.Count; ii++)
                {
                    nQHPoints += 1;
                    // H grid points also get their index so their constructor can look up bank
                    // coordinates; every other grid point is built as a Q point.
                    if (R.GridPoints[ii] is IRes1DHGridPoint) { PP = new RES11_GridPoint((IRes1DHGridPoint)(R.GridPoints[ii]), R, ii); }
                    else { PP = new RES11_GridPoint((IRes1DQGridPoint)R.GridPoints[ii], R); }
                    lQp[ii] = PP;
                }

                foreach (DataItem d in R.DataItems)
                {
                    // Each data item lists the grid point indices it covers, and the position in
                    // that list is the element index into its time data. For example, with
                    // IndexList {0, 2, 4}, element 1 holds the values for grid point 2.
                    int i_list = 0;
                    foreach (int idp in d.IndexList)
                    {
                        lQp[idp].QList.Add(d.Quantity);
                        // One array per quantity per point, with one value per time step of that
                        // data item.
                        double[] vv = new double[d.TimeData.NumberOfTimeSteps];
                        for (int tt = 0; tt < d.TimeData.NumberOfTimeSteps; tt++) vv[tt] = d.TimeData.GetValue(tt, i_list);
                        lQp[idp].VList.Add(vv);
                        i_list++;
                    }
                }

                foreach (RES11_GridPoint QQ in lQp)
                {
                    // Moves the collected series into VArray; QList stays a list in the same
                    // order.
                    QQ.FinalizeDataItems();
                    ListP.Add(QQ);
                }

            }
            QHPoints = ListP.ToArray();
            if (okClose ) Close();
        }


    }

    /// <summary>
    /// One grid point: its branch and chainage, an optional cross section with bank markers and
    /// far-edge map coordinates, and its quantity time series.
    /// </summary>
    public class RES11_GridPoint
    {
        public string BranchName;   // Branch
        public double Chainage; // Chainage
        public int type;                    // type = 0 H-point; 1 is not gridpoint; 2 = q-point

        public MIKE11_Xsection Xns;

        public double XMarker2;        // x coordinate
        public double YMarker2;        // y coordinate
        public double ZMarker2;        // z coordinate

        public double XMarker1;       // XMarker1
        public double YMarker1;       // YMarker1
        public double ZMarker1;       // ZMarker1

        public double XMarker3;       // XMarker3
        public double YMarker3;       // YMarker3
        public double ZMarker3;       // ZMarker3


        public double XFarLeft;
        public double YFarLeft;

        public double XFarRight; 
        public double YFarRight;

        public List<IQuantity> QList;
        public List<double[]> VList;

        public IQuantity[] QArray;
        public double[][] VArray;


        public RES11_GridPoint()
        {
            BranchName = "";
            Chainage = 0.0;
            type = -1;
            XMarker2 = 0.0;
            YMarker2 = 0.0;
            // Z markers start at -9999 and keep that value unless a grid point or cross section
            // supplies one.
            ZMarker2 = -9999;
            XMarker1 = 0.0;
            YMarker1 = 0.0;
            ZMarker1 = -9999;
            XMarker3 = 0.0;
            YMarker3 = 0.0;
            ZMarker3 = -9999;
            XFarLeft= 0.0;
            YFarLeft= 0.0;
            XFarRight= 0.0;
            YFarRight= 0.0;

            QList = new List<IQuantity>();
            VList = new List<double[]>();
        }

        /// <summary>
        /// Built from coordinates alone, so type stays -1 and there are no cross section or series.
        /// </summary>
        public RES11_GridPoint(double x, double y, double ch) : this()  // x y and chainage
        {
            Chainage = ch;
            XMarker2 = x;
            YMarker2 = y;
        }
 
        public RES11_GridPoint(IRes1DQGridPoint QP, IRes1DReach R) : this()      // Q GridPoint
        {
            BranchName = R.Name;
            Chainage = QP.Chainage;
            XMarker2 = QP.X;
            YMarker2 = QP.Y;
            ZMarker2 = QP.Z;
            type = 2;
        }

        /// <summary>
        /// Only an open cross section with at least one point sets type 0; every other case sets
        /// type 1.
        /// </summary>
        public RES11_GridPoint(IRes1DHGridPoint HP, IRes1DReach R, int kp) : this()   // H GridPoint
        {
            BranchName = R.Name;
            Chainage = HP.Chainage;
            XMarker2 = (HP.X);
            YMarker2 = (HP.Y);
            ZMarker2 = (HP.Z);

            Coordinate LL = new Coordinate();
            Coordinate RR = new Coordinate();

            IRes1DCrossSection XX = (HP.CrossSection);
            if (XX is IRes1DOpenCrossSection)
            {
                IRes1DOpenCrossSection XnS = (XX as IRes1DOpenCrossSection);
                if (XnS.Points.Count > 0)
                {
                    Xns = new MIKE11_Xsection();
                    Xns.ProfileC1_X = new double[XnS.Points.Count];
                    Xns.ProfileC2_Z = new double[XnS.Points.Count];
                    Xns.ProfileC4_M = new byte[XnS.Points.Count];
                    int ict = 0;
                    foreach (IRes1DCrossSectionPoint p in (XnS.Points))
                    {
                        Xns.ProfileC1_X[ict] = p.X;
                        Xns.ProfileC2_Z[ict] = p.Z;
                        ict++;
                    }
                    // The marker array is 1 at the left levee bank, 2 at the lowest point and 3 at
                    // the right levee bank, and 0 elsewhere. If two of these indices are the same,
                    // the later assignment wins.
                    Xns.ProfileC4_M[XnS.LeftLeveeBank] = 1;
                    Xns.ProfileC4_M[XnS.LowestPoint] = 2;
                    Xns.ProfileC4_M[XnS.RightLeveeBank] = 3;
                    ZMarker1 = XnS.Points[XnS.LeftLeveeBank].Z;
                    ZMarker3 = XnS.Points[XnS.RightLeveeBank].Z;
                    type = 0;

                    // Errors from the bank coordinate lookup or the vector math are swallowed. The
                    // X and Y markers and far edges then stay 0, while type and the Z markers are
                    // already set.
                    try
                    {
                        R.GetLeftRightCoordinates(kp, out LL, out RR);
                        Vector lv = SpatialExtensions.CreateUnitVector(RR, LL);
                        // dl and dr are the profile X offsets from each bank to the first and last
                        // profile point. Stepping from each bank coordinate along lv by the
                        // negated offset places the far edges on the map. For example, first X 0
                        // and left bank X 10 give dl = -10, so the far-left point lies 10 units
                        // along lv from LL.
                        double dl = XnS.Points[0].X - XnS.Points[XnS.LeftLeveeBank].X;
                        double dr = XnS.Points[XnS.Points.Count-1].X - XnS.Points[XnS.RightLeveeBank].X;
                        Coordinate XFL = LL + lv * (-dl);
                        Coordinate XFR = RR + lv * (-dr);
                        XFarLeft = XFL.X ;
                        YFarLeft = XFL.Y ;
                        XFarRight = XFR.X ;
                        YFarRight = XFR.Y ;
                        XMarker1 = LL.X ;
                        YMarker1 = LL.Y ;
                        XMarker3 = RR.X ;
                        YMarker3 = RR.Y ;
                    }
                    catch { }

                }
                else { type = 1; }
            }
            else { type = 1; }

        }

        /// <summary>
        /// Call once, after all values have been added: VList is null afterwards, so a second call
        /// or a later Add would throw.
        /// </summary>
        public void FinalizeDataItems()
        {
            VArray = VList.ToArray();
            VList = null;
        }
    }

}
