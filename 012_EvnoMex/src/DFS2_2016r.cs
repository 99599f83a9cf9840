/*
 * Wraps one dfs2 grid file (a 2D grid with dynamic items over time) through the DHI MIKE Zero DFS
 * library so the program can read it, write it, resample it and draw a preview of it. ReadHeader
 * opens the file and loads the grid, time axis, projection and item list into public fields.
 * Callers then set kI and kT and call ReadMatrix, which fills Values as a [nY, nX] array with NaN
 * replaced by NoDataValue. New files are built with CreateEmptyFile and then filled one matrix at
 * a time by WriteMatrix. The resampling, statistics and preview methods all work on Values and the
 * header fields, and end by refreshing Vmin, Vmax and nNoData through GetParam.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using DHI.Generic.MikeZero.DFS.dfs123;
using DHI.Projections;

namespace EvnoMex
{
    // EvnoMex.DFS2_2016r
    public class DFS2_2016r
    {
        // fields
        public string FileName;
        public string FilePath;
        /// <summary>
        /// Open DFS handle shared by the read, write and compare methods; null until ReadHeader
        /// opens a file or CreateEmptyFile fills a new one.
        /// </summary>
        public Dfs2File Dfs2File = null;
        /// <summary>
        /// Set by CreateEmptyFile and used again by WriteMatrix, which adds static items through
        /// it.
        /// </summary>
        public Dfs2Builder Builder = null;
        /// <summary>
        /// Taken from the file info in ReadHeader and passed unchanged to the builder when a new
        /// file is created.
        /// </summary>
        public int dataType = 0;
        public int nX;                      // X-direction of the geographical axis
        public float X0;                    // Lower X-value of x-axis in system units meters
        public float dX;                    // element size in x-direction in system units meters
        public int nY;                      // Y-direction of the geographical axis
        public float Y0;                    // Lower Y-value of y-axis in system units meters 
        public float dY;                    // element size in y-direction in system units meters 
        public int nT = 0;                  // Number of time steps
        public double T0 = 0f;              // Start time in seconds from reference date
        public double dT;                   // Time step in seconds
        /// <summary>
        /// One entry per time step; CreateEmptyFile uses T[0] as the calendar start, so it needs at
        /// least one entry.
        /// </summary>
        public DateTime[] T;                // Time array
        public ProjectionType projectionType;
        /// <summary>
        /// WKT projection string, replaced by "NON-UTM" when the file's string is empty or invalid.
        /// </summary>
        public string ProjName = "NON-UTM";
        /// <summary>
        /// Longitude, Latitude and Orientation give the geographic origin of the grid as stored in
        /// the file's projection.
        /// </summary>
        public double Longitude;
        public double Latitude;
        public double Orientation;
        /// <summary>
        /// Easting and Northing are the origin projected into ProjName coordinates; grid matching
        /// and the offset-based resampling use them.
        /// </summary>
        public double Easting;
        public double Northing;
        /// <summary>
        /// Orientation expressed in the projected system, as computed by the Cartography object.
        /// </summary>
        public double Rotation;
        /// <summary>
        /// Set only by GetSouthing, as Northing plus the full grid height.
        /// </summary>
        public double Southing;
        /// <summary>
        /// Converts between local grid metres and longitude/latitude; NearestNeighbor and Bilinear
        /// call it on both grids.
        /// </summary>
        public Cartography MzCart;
        /// <summary>
        /// Marks empty cells; NaN values read from the file are replaced by it and most methods
        /// skip cells equal to it.
        /// </summary>
        public float NoDataValue;
        public int nI = 0;                  // Number of dynamic items
        /// <summary>
        /// NameI, QuantityI and ListI run parallel with one entry per dynamic item; ListI holds a
        /// display label "name : description ( unit )".
        /// </summary>
        public string[] NameI;
        public eumQuantity[] QuantityI;
        public string[] ListI;
        public int nIs = 0;                 // Number of static items
        public string[] NameIs;
        public eumQuantity[] QuantityIs;
        public string[] ListIs;
        public bool OkHeader = false;       // Header found
        /// <summary>
        /// kI and kT pick what ReadMatrix reads and WriteMatrix writes; a kI of nI or more selects
        /// static item kI - nI.
        /// </summary>
        public int kI;                      // Dynamic item counter
        public int kT;                      // Time counter
        /// <summary>
        /// Indexed [kY, kX], row first, which is the transpose of the x-first order used in the
        /// file buffers.
        /// </summary>
        public float[,] Values;             // Array of data
        public bool OkValues = false;       // Values read correctly
        // parameters
        public float Vmin;
        /// <summary>
        /// Vmin, Vmax and nNoData are only refreshed by GetParam from the current Values.
        /// </summary>
        public float Vmax;
        public int nNoData;
        // grid preview
        public Image Preview;
        /// <summary>
        /// For each grid column (and, in PreviewKYc, each grid row), a pixel position in Preview,
        /// set by GetPreview.
        /// </summary>
        public int[] PreviewKXc;
        public int[] PreviewKYc;

        // constructor
        public DFS2_2016r()
        {
            // Resets the object to an empty state; FileName and FilePath must be set afterwards
            // before ReadHeader or CreateEmptyFile.
            Dfs2File = null;
            Builder = null;
            dataType = 0;
            nI = 0;
            nIs = 0;
            nT = 0;
            T0 = 0d;
            nX = 0;
            nY = 0;
            projectionType = ProjectionType.Undefined;
            ProjName = "NON-UTM";
            OkHeader = false;
            OkValues = false;
        }

        // clone
        public DFS2_2016r Clone()
        {
            // Arrays, the file handle, the builder, the cartography object and the image are
            // shared by reference, so writing into clone.Values also changes this object's Values.
            DFS2_2016r clone = new DFS2_2016r();
            clone.FileName = FileName;
            clone.FilePath = FilePath;
            clone.Dfs2File = Dfs2File;
            clone.Builder = Builder;
            clone.dataType = dataType;
            clone.nX = nX;
            clone.X0 = X0;
            clone.dX = dX;
            clone.nY = nY;
            clone.Y0 = Y0;
            clone.dY = dY;
            clone.nT = nT;
            clone.T0 = T0;
            clone.dT = dT;
            clone.T = T;
            clone.projectionType = projectionType;
            clone.ProjName = ProjName;
            clone.Longitude = Longitude;
            clone.Latitude = Latitude;
            clone.Orientation = Orientation;
            clone.Easting = Easting;
            clone.Northing = Northing;
            clone.Rotation = Rotation;
            clone.Southing = Southing;
            clone.MzCart = MzCart;
            clone.NoDataValue = NoDataValue;
            clone.nI = nI;
            clone.NameI = NameI;
            clone.QuantityI = QuantityI;
            clone.ListI = ListI;
            clone.nIs = nIs;
            clone.NameIs = NameIs;
            clone.QuantityIs = QuantityIs;
            clone.ListIs = ListIs;
            clone.OkHeader = OkHeader;
            clone.kI = kI;
            clone.kT = kT;
            clone.Values = Values;
            clone.OkValues = OkValues;
            clone.Vmin = Vmin;
            clone.Vmax = Vmax;
            clone.nNoData = nNoData;
            clone.Preview = Preview;
            return clone;
        }

        // copy
        public void Copy(DFS2_2016r source)
        {
            // Like Clone, this shares every array and handle with the source instead of
            // duplicating them.
            FileName = source.FileName;
            FilePath = source.FilePath;
            Dfs2File = source.Dfs2File;
            Builder = source.Builder;
            dataType = source.dataType;
            nX = source.nX;
            X0 = source.X0;
            dX = source.dX;
            nY = source.nY;
            Y0 = source.Y0;
            dY = source.dY;
            nT = source.nT;
            T0 = source.T0;
            dT = source.dT;
            T = source.T;
            projectionType = source.projectionType;
            ProjName = source.ProjName;
            Longitude = source.Longitude;
            Latitude = source.Latitude;
            Orientation = source.Orientation;
            Easting = source.Easting;
            Northing = source.Northing;
            Rotation = source.Rotation;
            Southing = source.Southing;
            MzCart = source.MzCart;
            NoDataValue = source.NoDataValue;
            nI = source.nI;
            NameI = source.NameI;
            QuantityI = source.QuantityI;
            ListI = source.ListI;
            nIs = source.nIs;
            NameIs = source.NameIs;
            QuantityIs = source.QuantityIs;
            ListIs = source.ListIs;
            OkHeader = source.OkHeader;
            kI = source.kI;
            kT = source.kT;
            Values = source.Values;
            OkValues = source.OkValues;
            Vmin = source.Vmin;
            Vmax = source.Vmax;
            nNoData = source.nNoData;
            Preview = source.Preview;
        }

        // copy
        public void Copy(DFS3_2016r source)
        {
            // Takes the grid, time, projection and item fields of a 3D object and gives the name a
            // .dfs2 extension, e.g. "depth.dfs3" becomes "depth.dfs2"; Dfs2File and Builder are
            // left unchanged.
            FileName = Path.GetFileNameWithoutExtension(source.FileName) + ".dfs2";
            FilePath = source.FilePath;
            dataType = source.dataType;
            nX = source.nX;
            X0 = source.X0;
            dX = source.dX;
            nY = source.nY;
            Y0 = source.Y0;
            dY = source.dY;
            nT = source.nT;
            T0 = source.T0;
            dT = source.dT;
            T = source.T;
            projectionType = source.projectionType;
            ProjName = source.ProjName;
            Longitude = source.Longitude;
            Latitude = source.Latitude;
            Orientation = source.Orientation;
            Easting = source.Easting;
            Northing = source.Northing;
            Rotation = source.Rotation;
            Southing = source.Southing;
            MzCart = source.MzCart;
            NoDataValue = source.NoDataValue;
            nI = source.nI;
            NameI = source.NameI;
            QuantityI = source.QuantityI;
            ListI = source.ListI;
            nIs = source.nIs;
            NameIs = source.NameIs;
            QuantityIs = source.QuantityIs;
            ListIs = source.ListIs;
            OkHeader = source.OkHeader;
            kI = source.kI;
            kT = source.kT;
            Values = source.Values;
            OkValues = source.OkValues;
            Vmin = source.Vmin;
            Vmax = source.Vmax;
            nNoData = source.nNoData;
            Preview = source.Preview;
        }

        // toStr
        public string ToStr()
        {
            // Builds a multi-line dump for inspection; it indexes T, NameI, QuantityI, NameIs and
            // ListIs by their counts, so those arrays must match nT, nI and nIs.
            string ms = "";
            ms += "FileName = " + FileName + Environment.NewLine;
            ms += "FilePath = " + FilePath + Environment.NewLine;
            if (Dfs2File == null) ms += "dfs2File = null" + Environment.NewLine;
            else ms += "dfs2File = NOT null" + Environment.NewLine;
            if (Builder == null) ms += "builder = null" + Environment.NewLine;
            else ms += "builder = NOT null" + Environment.NewLine;
            ms += "dataType = " + dataType.ToString("0") + Environment.NewLine;
            ms += "nX = " + nX.ToString("0") + Environment.NewLine;
            ms += "X0 = " + X0.ToString() + Environment.NewLine;
            ms += "dX = " + dX.ToString() + Environment.NewLine;
            ms += "nY = " + nY.ToString("0") + Environment.NewLine;
            ms += "Y0 = " + Y0.ToString() + Environment.NewLine;
            ms += "dY = " + dY.ToString() + Environment.NewLine;
            ms += "nT = " + nT.ToString("0") + Environment.NewLine;
            ms += "T0 = " + T0.ToString() + Environment.NewLine;
            ms += "dT = " + dT.ToString() + Environment.NewLine;
            for (int kT = 0; kT < nT; kT++) ms += "T[" + kT.ToString("0") + "] = " + T[kT].ToString(CultureInfo.CurrentCulture) + Environment.NewLine;
            ms += "ProjectionType = " + projectionType.ToString() + Environment.NewLine;
            ms += "ProjName = " + ProjName + Environment.NewLine;
            ms += "Longitude = " + Longitude.ToString() + Environment.NewLine;
            ms += "Latitude = " + Latitude.ToString() + Environment.NewLine;
            ms += "Orientation = " + Orientation.ToString() + Environment.NewLine;
            ms += "Easting = " + Easting.ToString() + Environment.NewLine;
            ms += "Northing = " + Northing.ToString() + Environment.NewLine;
            ms += "Rotation = " + Rotation.ToString() + Environment.NewLine;
            ms += "Southing = " + Southing.ToString() + Environment.NewLine;
            ms += "MzCart = " + MzCart?.ToString() + Environment.NewLine;
            ms += "NODATA_value = " + NoDataValue.ToString() + Environment.NewLine;
            ms += "nI = " + nI.ToString("0") + Environment.NewLine;
            for (int kI = 0; kI < nI; kI++)
            {
                ms += "nameI[" + kI.ToString("0") + "] = " + NameI[kI] + Environment.NewLine;
                ms += "QuantityI[" + kI.ToString("0") + "] = " + QuantityI[kI]?.ToString() + Environment.NewLine;
            }
            ms += "nIs = " + nIs.ToString("0") + Environment.NewLine;
            for (int kI = 0; kI < nIs; kI++)
            {
                ms += "nameIs[" + kI.ToString("0") + "] = " + NameIs[kI] + Environment.NewLine;
                ms += "QuantityIs[" + kI.ToString("0") + "] = " + QuantityIs[kI]?.ToString() + Environment.NewLine;
                ms += "listIs[" + kI.ToString("0") + "] = " + ListIs[kI] + Environment.NewLine;
            }
            ms += "okHeader = " + OkHeader.ToString() + Environment.NewLine;
            ms += "kI = " + kI.ToString("0") + Environment.NewLine;
            ms += "kT = " + kT.ToString("0") + Environment.NewLine;
            if (Values != null)
            {
                for (int kX = 0; kX < nX; kX++)
                {
                    // Cells are listed column by column, with kX in the outer loop.
                    for (int kY = 0; kY < nY; kY++) ms += "Values[" + kY.ToString("0") + "," + kX.ToString("0") + "] = " + Values[kY, kX].ToString() + Environment.NewLine;
                }
            }
            else
            {
                ms += "Values = null" + Environment.NewLine;
            }
            ms += "okValues = " + OkValues.ToString() + Environment.NewLine;
            ms += "vmin = " + Vmin.ToString() + Environment.NewLine;
            ms += "vmax = " + Vmax.ToString() + Environment.NewLine;
            ms += "nNODATA = " + nNoData.ToString() + Environment.NewLine;
            return ms;
        }
        // read header
        public void ReadHeader(bool okClose, bool okEdit)
        {
            // close if open
            if (Dfs2File != null)
            {
                // Any earlier handle is closed first and close errors are ignored, so a stale or
                // already closed handle does not stop the reopen.
                try
                {
                    Dfs2File.Close();
                }
                catch
                {
                }
            }
            // open
            try
            {
                // Name and path pass through the Math0D cleaners before opening, so the fields may
                // hold changed strings afterwards.
                FilePath = Math0D.CleanFilePath(FilePath);
                FileName = Math0D.CleanFileName(FileName, okTitleOnly: false, okPascal: false);
                string fn = Path.Combine(FilePath, FileName);
                // okEdit opens the file for writing into existing time steps; otherwise it is
                // read-only.
                Dfs2File = okEdit ? DfsFileFactory.Dfs2FileOpenEdit( fn) : DfsFileFactory.Dfs2FileOpen(fn);
                OkHeader = true;
            }
            catch (Exception)
            {
                // On failure every other header field keeps its previous value, so callers must
                // check OkHeader before using them.
                OkHeader = false;
            }
            if (OkHeader)
            {
                // geographical axis
                IDfsAxisEqD2 spatialAxis = (IDfsAxisEqD2)Dfs2File.SpatialAxis;
                nX = spatialAxis.XCount;                        // X-direction of the geographical axis
                X0 = Convert.ToSingle(spatialAxis.X0);          // Lower X-value of x-axis in system units meters
                dX = Convert.ToSingle(spatialAxis.Dx);          // element size in x-direction in system units meters
                nY = spatialAxis.YCount;                        // Y-direction of the geographical axis
                Y0 = Convert.ToSingle(spatialAxis.Y0);           // Lower Y-value of y-axis in system units meters
                dY = Convert.ToSingle(spatialAxis.Dy);          // element size in y-direction in system units meters
                // file info
                IDfsFileInfo fileInfo = Dfs2File.FileInfo;
                dataType = fileInfo.DataType;
                nT = fileInfo.TimeAxis.NumberOfTimeSteps;       // Number of time steps
                T0 = fileInfo.TimeAxis.StartTimeOffset;         // First time step in second with respect to the reference date
                dT = fileInfo.TimeAxis.TimeStepInSeconds();     // Time step in seconds
                T = fileInfo.TimeAxis.GetDateTimes();           // Time array
                // geographical projection
                projectionType = fileInfo.Projection.Type;
                ProjName = fileInfo.Projection.WKTString;
                Longitude = fileInfo.Projection.Longitude;
                Latitude = fileInfo.Projection.Latitude;
                Orientation = fileInfo.Projection.Orientation;
                // Keeps ProjName usable by MapProjection and Cartography below, which both need a
                // valid projection string.
                if (!MapProjection.IsValid(ProjName) || ProjName.Equals(""))  ProjName = "NON-UTM";
                MapProjection mp = new MapProjection(ProjName, true);
                // Projects the origin into the file projection, giving Easting and Northing in its
                // metres.
                mp.Geo2Proj(Longitude, Latitude, out Easting, out Northing);
                MzCart = new Cartography(ProjName, Longitude, Latitude, Orientation, true);
                Rotation = MzCart.OrientationProj;
                // Must run after Northing is set here, because Southing is derived from it.
                GetSouthing();                                  // Lower Y-value of y-axis in true value with respect to north coordinates in system units meters
                NoDataValue = fileInfo.DeleteValueFloat;        // NODATA value
                // dynamic items
                nI = Dfs2File.ItemInfo.Count;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                ListI = new string[nI];
                for (int kI = 0; kI < nI; kI++)
                {
                    NameI[kI] = Dfs2File.ItemInfo[kI].Name;
                    QuantityI[kI] = Dfs2File.ItemInfo[kI].Quantity;
                    // For a unit abbreviation of "()" the abbreviation is appended directly,
                    // giving "name : description()"; any other unit is wrapped with spaces, e.g.
                    // "name : description ( m )".
                    ListI[kI] = NameI[kI] + " : " + QuantityI[kI].ItemDescription;
                    if (QuantityI[kI].UnitAbbreviation.Equals("()", StringComparison.OrdinalIgnoreCase)) ListI[kI] += QuantityI[kI].UnitAbbreviation;
                    else ListI[kI] += " ( " + QuantityI[kI].UnitAbbreviation + " )";
                }
                // static items
                nIs = 0;
                if (nIs > 0)
                {
                    NameIs = new string[nIs];
                    QuantityIs = new eumQuantity[nIs];
                    ListIs = new string[nIs];
                    for (int kI = 0; kI < nIs; kI++)
                    {
                        IDfsStaticItem item = Dfs2File.ReadStaticItem(kI);
                        NameIs[kI] = item.Name;
                        QuantityIs[kI] = item.Quantity;
                        ListIs[kI] = NameIs[kI] + " : " + QuantityIs[kI].ItemDescription;
                        if (QuantityIs[kI].UnitAbbreviation.Equals("()", StringComparison.OrdinalIgnoreCase)) ListIs[kI] += QuantityIs[kI].UnitAbbreviation;
                        else ListIs[kI] += " ( " + QuantityIs[kI].UnitAbbreviation + " )";
                    }
                }
                // Resets the selection so the next ReadMatrix returns the first dynamic item at
                // the first time step.
                kI = 0;
                kT = 0;
                // Callers that read values afterwards pass okClose false, since ReadMatrix uses
                // the open handle.
                if (okClose) Dfs2File.Close();
            }
        }
        // readMatrix dynamic
        public void ReadMatrix_dynamic()
        {
            // DFS item numbers start at 1, hence kI + 1; the returned array is indexed x first and
            // is transposed into Values[kY, kX].
            IDfsItemData2D<float> data = (IDfsItemData2D<float>)Dfs2File.ReadItemTimeStep(kI + 1, kT);
            float[,] m = data.To2DArray();
            Values = new float[nY, nX];
            for (int kY = 0; kY < nY; kY++)
            {
                for (int kX = 0; kX < nX; kX++)
                {
                    Values[kY, kX] = m[kX, kY];
                    if (float.IsNaN(Values[kY, kX])) Values[kY, kX] = NoDataValue;
                }
            }
            OkValues = true;
        }
        // readMatrix
        public void ReadMatrix()
        {
            // For kI below nI it reads dynamic item kI + 1 at step kT; otherwise static item kI -
            // nI + 1, e.g. nI = 3 and kI = 4 read static item 2.
            Array buffer;
            if (kI < nI)
            {
                // we want a dynamic item
                buffer = Dfs2File.ReadItemTimeStep(kI + 1, kT).Data;
            }
            else
            {
                // we want a static item
                buffer = Dfs2File.ReadStaticItem(kI - nI + 1).Data;
            }
            Values = new float[nY, nX];
            // The buffer is flat with x varying fastest, so cell (kY, kX) sits at k = kY * nX +
            // kX.
            int k = 0;
            for (int kY = 0; kY < nY; kY++)
            {
                for (int kX = 0; kX < nX; kX++)
                {
                    // Convert.ToSingle accepts whatever numeric element type the item buffer
                    // holds.
                    Values[kY, kX] = Convert.ToSingle(buffer.GetValue(k));
                    if (float.IsNaN(Values[kY, kX])) Values[kY, kX] = NoDataValue;
                    k++;
                }
            }
            OkValues = true;
        }
        // close
        public void Close()
        {
            // Close errors are ignored and the field is not cleared, so Dfs2File stays non-null
            // after this call.
            if (Dfs2File != null)
            {
                try
                {
                    Dfs2File.Close();
                }
                catch
                {
                }
            }
        }
        // getSouthing
        public void GetSouthing()
        {
            // Adds the grid height to Northing, e.g. Northing 1000, dY 50 and nY 20 give 2000.
            Southing = Northing + dY * nY;
        }
        // get parameters
        public void GetParam()
        {
            // Vmin, Vmax and nNoData all come from Math2D.GetMinMax over Values, with NoDataValue
            // passed in; nNoData receives its return value.
            nNoData = Math2D.GetMinMax(Values, NoDataValue, out Vmin, out Vmax);
        }
        // get preview
        public void GetPreview(int nXmax, int nYmax, float zmin, float zmax, int opColor)
        {
            // The zoom factor m is the smaller of the two fit ratios, rounded, e.g. nX 100, nY 50,
            // nXmax 400 and nYmax 300 give ratios 6 and 4, so m is 4.
            double[] f = { Convert.ToDouble(nYmax) / Convert.ToDouble(nY), Convert.ToDouble(nXmax) / Convert.ToDouble(nX) };
            int m = Convert.ToInt32(Math.Round(f.Min()));
            float[,] mat = Math2D.Reflection(Values, nY, nX, okXaxis: true, okYaxis: false);
            // A ratio that rounds to 0 or 1 leaves the matrix unzoomed and m set to 1, so the
            // bitmap size stays at nY * m by nX * m.
            if (m > 1) mat = Math2D.ZoomIn(mat, nY, nX, m);
            else m = 1;
            Bitmap p;
            if (opColor == 0) p = JetColor.GetBitMapJet(mat, nY * m, nX * m, NoDataValue, zmin, zmax);
            else p = MzColor.GetBitMapMz(mat, nY * m, nX * m, NoDataValue, zmin, zmax);
            PreviewKXc = Math1D.Uniform(nX, -1);
            PreviewKYc = Math1D.Uniform(nY, -1);
            // Each grid column is written m times and the last write wins; with m 4, column 0 ends
            // at 3 + 2 = 5 and column 1 at 7 + 2 = 9.
            for (int kX = 0; kX < nX * m; kX++) PreviewKXc[kX / m] = Convert.ToInt32(Math.Truncate(kX + m / 2.0));
            // Rows are filled from the last grid row down, since row 0 is the bottom of the grid;
            // with m 4, grid row nY - 1 gets ceil(3 + 2) = 5.
            for (int kY = 0; kY < nY * m; kY++) PreviewKYc[nY - 1 - kY / m] = Convert.ToInt32(Math.Ceiling(kY + m / 2.0));
            Preview = p;
        }
        // get preview
        public void GetPreview(int nXmax, float x0r, float x1r, int nYmax, float y0r, float y1r, float zmin, float zmax, int opColor)
        {
            // An empty grid gives a null preview instead of a division by zero in the ratios
            // below.
            if (nX == 0 || nY == 0)
            {
                Preview = null;
            }
            else
            {
                float[,] mat = Math2D.Reflection(Values, nY, nX, okXaxis: true, okYaxis: false);
                // x0r, x1r, y0r and y1r are used as fractions of the grid extent; the visible part
                // is scaled to the target size, e.g. nXmax 400, x0r 0.25, x1r 0.75 and nX 100 give
                // 400 / 0.5 / 100 = 8.
                float[] f = { Convert.ToSingle(nYmax / (y1r - y0r) / nY), Convert.ToSingle(nXmax / (x1r - x0r) / nX) };
                // Equal lower and upper fractions make a ratio infinite, and Convert.ToInt32
                // throws on the rounded result.
                int m = Convert.ToInt32(Math.Round(f.Min()));
                if (m > 1)
                {
                    // keep "long" integers (2^31=2147483647) within range!
                    if ((long)m * (long)nX > 2147483647L) m = int.MaxValue / nX;
                    if ((long)m * (long)nY > 2147483647L) m = int.MaxValue / nY;
                    mat = Math2D.ZoomIn(mat, nY, nX, m);
                }
                else m = 1;
                // Inclusive pixel window of the zoomed matrix, e.g. nX 100, m 8, x0r 0.25 and x1r
                // 0.75 give columns 200 to 599.
                int kXr0 = Convert.ToInt32(Math.Round(nX * m * x0r));
                int kXr1 = Convert.ToInt32(Math.Round(nX * m * x1r)) - 1;
                int kYr0 = Convert.ToInt32(Math.Round(nY * m * y0r));
                int kYr1 = Convert.ToInt32(Math.Round(nY * m * y1r)) - 1;
                Bitmap p;
                if (opColor == 0) p = JetColor.GetBitMapJet(mat, kYr0, kYr1, kXr0, kXr1, NoDataValue, zmin, zmax);
                else p = MzColor.GetBitMapMz(mat, kYr0, kYr1, kXr0, kXr1, NoDataValue, zmin, zmax);
                PreviewKXc = Math1D.Uniform(nX, -1);
                PreviewKYc = Math1D.Uniform(nY, -1);
                for (int kX = kXr0; kX <= kXr1; kX++)
                {
                    // Positions are measured from the left edge of the window; with m 8, grid
                    // column 25 covers pixels 200 to 207 and ends at 207 - 200 + 4 = 11.
                    PreviewKXc[kX / m] = Convert.ToInt32(Math.Truncate(kX - kXr0 + m / 2.0));
                }
                for (int kY = kYr0; kY <= kYr1; kY++)
                {
                    // Rows are flipped as in the full preview and measured from kYr0; grid rows
                    // outside the window keep their initial values.
                    PreviewKYc[nY - 1 - kY / m] = Convert.ToInt32(Math.Ceiling(kY - kYr0 + m / 2.0));
                }
                Preview = p;
            }
        }

        /// <summary>
        /// Short form: version 0, no forced overwrite and no no-data filling, so only the builder
        /// is prepared.
        /// </summary>
        public bool CreateEmptyFile(string fileTitle, string appTitle) { return CreateEmptyFile(fileTitle, appTitle, 0, false, false); }

        // create an empty file to be filled by builder
        public bool CreateEmptyFile(string fileTitle, string appTitle, int appVersionNo, bool okForceOverWrite, bool okFillNoDataValues)
        {
            // An existing file is replaced only after the user confirms or okForceOverWrite is
            // set; a refusal or a failed delete returns false before anything is built.
            if (File.Exists(Path.Combine(FilePath, FileName)))
            {
                if (!okForceOverWrite)
                {
                    if (MessageBox.Show("Do you want to overwrite the file " + FileName + Environment.NewLine + "at " + FilePath, "Overwrite file notification", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        return false;
                    }
                }
                // forced creation of new file
                try
                {
                    File.Delete(Path.Combine(FilePath, FileName));
                }
                catch
                {
                    return false;
                }
            }
            DfsFactory dfsBuild = new DfsFactory();
            Builder = Dfs2Builder.Create(fileTitle, appTitle, appVersionNo);
            Builder.SetDataType(dataType);
            Builder.SetGeographicalProjection(dfsBuild.CreateProjectionGeoOrigin( ProjName, Longitude, Latitude, Orientation));
            // Equidistant calendar axis in seconds starting at T[0], with T0 as the offset and dT
            // as the step.
            Builder.SetTemporalAxis(dfsBuild.CreateTemporalEqCalendarAxis( eumUnit.eumUsec, T[0], T0, dT));
            // The spatial axis is written in metres from the grid fields, so nX, X0, dX, nY, Y0
            // and dY must be set beforehand.
            Builder.SetSpatialAxis(dfsBuild.CreateAxisEqD2(eumUnit.eumUmeter, nX, X0, dX, nY, Y0, dY));
            Builder.DeleteValueFloat = NoDataValue;
            // Custom block written with Orientation as its first value; the other values are
            // written as they stand.
            Builder.AddCustomBlock(dfsBuild.CreateCustomBlock("M21_Misc", new float[] { Convert.ToSingle(Orientation), 0.2f, -dX, 10.0f, 0.0f, 0.0f, 0.0f }));
            for (int k = 0; k < nI; k++)
            {
                // Unnamed items are named by position, e.g. "Item 2"; this changes NameI on the
                // object as well.
                if (NameI[k] == null || NameI[k].Length == 0) NameI[k] = "Item " + k;
                Builder.AddDynamicItem(NameI[k], QuantityI[k], DfsSimpleType.Float, DataValueType.Instantaneous);
            }
            try
            {
                // Any exception from here to the end, including while filling, returns false.
                Builder.CreateFile(Path.Combine(FilePath, FileName));
                // fill no-data
                if (okFillNoDataValues)
                {
                    // One no-data buffer of nX * nY cells is reused for every static item and
                    // every time step.
                    Array buffer = new float[nX * nY];
                    for (int k = 0; k < buffer.Length; k++)
                    {
                        buffer.SetValue( NoDataValue, k);
                    }
                    // write static items
                    for (int kI = 0; kI < nIs; kI++)
                    {
                        Builder.AddStaticItem(NameIs[kI], QuantityIs[kI], buffer);
                    }
                    Dfs2File = Builder.GetFile();
                    for (int kI = 0; kI < nI; kI++)
                    {
                        // Writes nI * nT identical buffers in sequence, so every dynamic item at
                        // every step holds only NoDataValue.
                        for (int kT = 0; kT < nT; kT++) Dfs2File.WriteItemTimeStepNext(kT * dT, buffer);
                    }
                    Dfs2File.Close();
                    // reading: edit mode
                    Dfs2File = DfsFileFactory.Dfs2FileOpenEdit(Path.Combine(FilePath, FileName));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        // write values
        public void WriteMatrix(bool okCodeVerified, int nMaxFree)
        {
            // A null Values writes nothing; the buffer is filled row by row, in the same layout
            // that ReadMatrix reads.
            if (Values != null)
            {
                Array buffer = new float[nX * nY];
                int k = 0;
                for (int kY = 0; kY < nY; kY++)
                {
                    for (int kX = 0; kX < nX; kX++)
                    {
                        float vij = Values[kY, kX];
                        // A value is kept only if it is finite and either okCodeVerified is set or
                        // both indices are below nMaxFree; with nMaxFree 10 and no verification,
                        // only cells [0..9, 0..9] keep data.
                        if ((okCodeVerified || (kX < nMaxFree) && kY < nMaxFree) && !float.IsNaN(vij) && !float.IsInfinity(vij)) buffer.SetValue( vij, k);
                        else buffer.SetValue( NoDataValue, k);
                        k++;
                    }
                }
                if (kI < nI)
                {
                    // we want a dynamic item
                    Dfs2File.WriteItemTimeStepNext(kT * dT, buffer);
                }
                else
                {
                    // we want a static item
                    int i = kI - nI;
                    Builder.AddStaticItem(NameIs[i], QuantityIs[i], buffer);
                }
            }
        }
        // ckeckGridMatch
        public bool CheckGridMatch(DFS2_2016r other)
        {
            // Projection names are compared ignoring case; Orientation, Easting, Northing and dX
            // may differ by up to 0.1, while nX and nY must be equal; dY and Y0 are not checked.
            string ms = "";
            if (!ProjName.Equals(other.ProjName, StringComparison.OrdinalIgnoreCase)) ms += Environment.NewLine + "Projection: " + ProjName + " != " + other.ProjName;
            if (Math.Abs( Orientation - other.Orientation) > 0.1) ms += Environment.NewLine + "Orientation: " + Orientation.ToString() + " != " + other.Orientation.ToString();
            if (Math.Abs(Easting - other.Easting) > 0.1) ms += Environment.NewLine + "Easting: " + Easting.ToString() + " != " + other.Easting.ToString();
            if (Math.Abs(Northing - other.Northing) > 0.1) ms += Environment.NewLine + "Northing: " + Northing.ToString() + " != " + other.Northing.ToString();
            if (nX != other.nX) ms += Environment.NewLine + "nX: " + nX.ToString() + " != " + other.nX.ToString();
            if (nY != other.nY) ms += Environment.NewLine + "nY: " + nY.ToString() + " != " + other.nY.ToString();
            if (Math.Abs(dX - other.dX) > 0.1) ms += Environment.NewLine + "dX: " + dX.ToString() + " != " + other.dX.ToString();
            bool rslt = ms.Length == 0;
            if (!rslt)
            {
                // Each mismatch adds its own line, e.g. "nX: 100 != 120", under a heading naming
                // both files, and the message is shown before false is returned.
                ms = "Grid mismatch between:" + Environment.NewLine + Environment.NewLine + FileName + Environment.NewLine + Environment.NewLine + "and" + Environment.NewLine + Environment.NewLine + other.FileName + Environment.NewLine + ms;
                MessageBox.Show(ms, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return rslt;
        }
        // nearestNeighbor0
        public void NearestNeighbor0(DFS2_2016r original)
        {
            // Southing is refreshed on both grids first; the original's origin is passed as 0 and
            // this grid's origin as its Easting and Northing offset, e.g. an Easting 500 larger
            // gives an x offset of 500.
            GetSouthing();
            original.GetSouthing();
            Values = Math2D.NearestNeighbor(original.Values, original.nY, original.nX, 0f, original.dY, 0f, original.dX, original.NoDataValue, nY, nX, Convert.ToSingle(Northing - original.Northing), dY, Convert.ToSingle(Easting - original.Easting), dX, NoDataValue);
            GetParam();
            // Set after GetParam so the flag only marks Values once the statistics match them.
            OkValues = true;
        }
        // bilinear0
        public void Bilinear0(DFS2_2016r original)
        {
            // Same offset setup as NearestNeighbor0, but the values come from Math2D.Bilinear.
            GetSouthing();
            original.GetSouthing();
            Values = Math2D.Bilinear(original.Values, original.nY, original.nX, 0f, original.dY, 0f, original.dX, original.NoDataValue, nY, nX, Convert.ToSingle(Northing - original.Northing), dY, Convert.ToSingle(Easting - original.Easting), dX, NoDataValue);
            GetParam();
            OkValues = true;
        }
        // isFloat
        public bool IsFloat()
        {
            // Returns true as soon as one valid cell is more than 0.01 from the nearest whole
            // number, e.g. 3.005 counts as whole and 3.02 does not; it needs Values to be set.
            float dv = 0.01f;
            float[,] a = Values;
            int lowerBound = a.GetUpperBound(0);
            int uppperBound = a.GetUpperBound(1);
            for (int i = a.GetLowerBound(0); i <= lowerBound; i++)
            {
                for (int j = a.GetLowerBound(1); j <= uppperBound; j++)
                {
                    float z = a[i, j];
                    if (z != NoDataValue && Math.Abs(z - Math.Round(z)) > dv) return true;
                }
            }
            return false;
        }
        // extrapolation
        public void Extrapolation()
        {
            // Grids over 200 * 200 = 40000 cells use NearestNeighborFilling with the IsFloat
            // result, e.g. 250 by 200 = 50000 cells; smaller grids use NearestNeighborFillingS.
            Values = (nY * nX > (200 * 200)) ? Math2D.NearestNeighborFilling(Values, nY, nX, NoDataValue, IsFloat()) : Math2D.NearestNeighborFillingS(Values, nY, nX, NoDataValue);
            GetParam();
            OkValues = true;
        }
        // nearestNeighbor
        public void NearestNeighbor(DFS2_2016r original)
        {
            // Cells start as NoDataValue and stay so unless their centre maps inside the original
            // grid onto a valid cell.
            Values = Math2D.Uniform(nY, nX, NoDataValue);
            for (int kY0 = 0; kY0 < nY; kY0++)
            {
                // Cell centres are taken in local metres from the grid's origin, e.g. kY0 2 with
                // dY 50 gives 125.
                double y0 = dY * (kY0 + 0.5);
                for (int kX0 = 0; kX0 < nX; kX0++)
                {
                    double x0 = dX * (kX0 + 0.5);
                    double lon0, lat0;
                    // Maps the centre to longitude/latitude with this grid's cartography, then
                    // into the original grid's local metres, so both MzCart objects must be set.
                    MzCart.Xy2Geo(x0, y0, out lon0, out lat0);
                    double x1, y1;
                    original.MzCart.Geo2Xy(lon0, lat0, out x1, out y1);
                    // Subtracting 0.5 turns a distance into the index of the containing cell, e.g.
                    // x1 125 with dX 50 gives round(2.0) = 2.
                    int kX1 = Convert.ToInt32(Math.Round(x1 / original.dX - 0.5));
                    int kY1 = Convert.ToInt32(Math.Round(y1 / original.dY - 0.5));
                    if (0 <= kX1 && kX1 <= original.nX - 1 && 0 <= kY1 && kY1 <= original.nY - 1)
                    {
                        if (original.Values[kY1, kX1] != original.NoDataValue)
                        {
                            Values[kY0, kX0] = original.Values[kY1, kX1];
                        }
                    }
                }
            }
            GetParam();
            OkValues = true;
        }
        // bilinear
        public void Bilinear(DFS2_2016r original)
        {
            // Cells start as NoDataValue; the original is padded by Math2D.ExtendBoundary, and nYo
            // and nXo take the padded grid as two cells larger in each direction.
            Values = Math2D.Uniform(nY, nX, NoDataValue);
            float[,] bo = Math2D.ExtendBoundary(original.Values, original.nY, original.nX, original.NoDataValue);
            int nYo = original.nY + 2;
            int nXo = original.nX + 2;
            for (int kY0 = 0; kY0 < nY; kY0++)
            {
                double y0 = dY * (kY0 + 0.5);
                for (int kX0 = 0; kX0 < nX; kX0++)
                {
                    double x0 = dX * (kX0 + 0.5);
                    double lon, lat;
                    MzCart.Xy2Geo(x0, y0, out lon, out lat);
                    double x1, y1;
                    original.MzCart.Geo2Xy(lon, lat, out x1, out y1);
                    // Fractional index into the padded grid: +1 skips the pad and -0.5 moves to
                    // cell centres, e.g. x1 125 with dX 50 gives 3.0.
                    float f_kXint = Convert.ToSingle(x1 / original.dX + 1.0 - 0.5);
                    float f_kYint = Convert.ToSingle(y1 / original.dY + 1.0 - 0.5);
                    int kXint = (int)f_kXint;
                    int kYint = (int)f_kYint;
                    // The range is tested on the fractional index, so points just outside the
                    // original still blend with the padded edge cells.
                    if (0 <= f_kXint && f_kXint <= nXo - 1 && 0 <= f_kYint && f_kYint <= nYo - 1)
                    {
                        // An index on the last padded row or column is moved back one so that the
                        // +1 neighbours stay inside the array.
                        if (kXint == nXo - 1) kXint = nXo - 2;
                        if (kYint == nYo - 1) kYint = nYo - 2;
                        float vv = 0f, ww = 0f, w;
                        if (bo[kYint, kXint] != original.NoDataValue)
                        {
                            // Each corner's weight is the area opposite it, e.g. f_kX 3.25 and
                            // f_kY 2.5 give this corner 0.5 * 0.75 = 0.375.
                            w = (kYint + 1 - f_kYint) * (kXint + 1 - f_kXint);
                            vv += bo[kYint, kXint] * w;
                            ww += w;
                        }
                        if (bo[kYint, kXint + 1] != original.NoDataValue)
                        {
                            w = (kYint + 1 - f_kYint) * (f_kXint - kXint);
                            vv += bo[kYint, kXint + 1] * w;
                            ww += w;
                        }
                        if (bo[kYint + 1, kXint] != original.NoDataValue)
                        {
                            w = (f_kYint - kYint) * (kXint + 1 - f_kXint);
                            vv += bo[kYint + 1, kXint] * w;
                            ww += w;
                        }
                        if (bo[kYint + 1, kXint + 1] != original.NoDataValue)
                        {
                            w = (f_kYint - kYint) * (f_kXint - kXint);
                            vv += bo[kYint + 1, kXint + 1] * w;
                            ww += w;
                        }
                        // Dividing by ww rescales the weights of the valid corners; if all four
                        // are no-data, ww stays 0 and the cell keeps NoDataValue.
                        if (ww > 0f)
                        {
                            Values[kY0, kX0] = vv / ww;
                        }
                    }
                }
            }
            GetParam();
            OkValues = true;
        }
        // add values
        public void AddValuesFrom(float[,] m0, float m0_NoDataValueF, float m0_ScaleFactor)
        {
            // Where both cells are valid the scaled value is added, e.g. 2 + 0.5 * 4 = 4;
            // otherwise the cell becomes NoDataValue; m0 must be at least nY by nX.
            for (int kY = 0; kY < nY; kY++)
            {
                for (int kX = 0; kX < nX; kX++) if (Values[kY, kX] != NoDataValue && m0[kY, kX] != m0_NoDataValueF)
                    {
                        Values[kY, kX] += m0_ScaleFactor * m0[kY, kX];
                    }
                    else Values[kY, kX] = NoDataValue;
            }
        }
        // lowerReplace
        public void LowerReplace(float v0, float v1)
        {
            // Valid cells at or below v0 become v1, e.g. v0 0 and v1 0.01 lift every non-positive
            // cell to 0.01; no-data cells are untouched.
            for (int kY = 0; kY < nY; kY++)
            {
                for (int kX = 0; kX < nX; kX++) if (Values[kY, kX] != NoDataValue && Values[kY, kX] <= v0) Values[kY, kX] = v1;
            }
        }
        // get selection
        public bool[,] GetSelection()
        {
            // True marks valid, non-zero cells; when OkValues is false the whole mask is false.
            bool[,] m = new bool[nY, nX];
            if (OkValues)
            {
                for (int kY = 0; kY < nY; kY++)
                {
                    for (int kX = 0; kX < nX; kX++) m[kY, kX] = Values[kY, kX] != NoDataValue && Values[kY, kX] != 0f;
                }
            }
            return m;
        }
        // get grid codes array
        public int[] GetGridCodesArray()
        {
            // Collects each distinct rounded value of the valid cells by linear search, then trims
            // to the k found and sorts, e.g. 3.0, 1.2 and 3.4 give [1, 3].
            int[] p = new int[nY * nX];
            int k = 0;
            for (int kY = 0; kY < nY; kY++)
            {
                for (int kX = 0; kX < nX; kX++)
                {
                    if (Values[kY, kX] != NoDataValue)
                    {
                        // Math.Round rounds halves to the even number, so 2.5 becomes 2 and 3.5
                        // becomes 4.
                        int p0 = (int)Math.Round(Values[kY, kX]);
                        bool found = false;
                        for (int i = 0; i < k; i++)
                        {
                            found = p0 == p[i];
                            // Setting i to k ends the search once a match is found.
                            if (found) i = k;
                        }
                        if (!found)
                        {
                            p[k] = p0;
                            k++;
                        }
                    }
                }
            }
            p = Math1D.Copy(p, istart: 0, iend: k - 1);
            Array.Sort(p);
            return p;
        }
        // get grid codes indexes
        public int[,] GetGridCodesIndexes(int[] GC, out int[] GCN)
        {
            // GC is expected to be the sorted code list from GetGridCodesArray; each valid cell
            // gets its position in GC, e.g. 3.2 with GC [1, 3] gives 1, and GCN counts cells per
            // code.
            int nGC = GC.Length;
            GCN = new int[nGC];
            int[,] index = new int[nY, nX];
            for (int kY = 0; kY < nY; kY++)
            {
                for (int kX = 0; kX < nX; kX++)
                {
                    // Cells that are no-data or whose code is not in GC keep -1.
                    index[kY, kX] = -1;
                    if (Values[kY, kX] != NoDataValue)
                    {
                        int p0 = (int)Math.Round(Values[kY, kX]);
                        for (int i = 0; i < nGC; i++)
                        {
                            if (p0 == GC[i])
                            {
                                index[kY, kX] = i;
                                GCN[i]++;
                                i = nGC;
                            }
                        }
                    }
                }
            }
            return index;
        }
        // compare
        public bool Compare(DFS2_2016r comp)
        {
            // Both objects need an open Dfs2File, because the axis checks read it and the value
            // loop calls ReadMatrix.
            if (!FileName.Equals(comp.FileName)) return false;
            if (!ProjName.Equals(comp.ProjName)) return false;
            // Geographic origins are compared to 9 decimals and projected values to 3, while grid
            // spacing and time fields must be exactly equal.
            if (Math.Round(Latitude, 9) != Math.Round(comp.Latitude, 9)) return false;
            if (Math.Round(Longitude, 9) != Math.Round(comp.Longitude, 9)) return false;
            if (Orientation != comp.Orientation) return false;
            if (Math.Round(Easting, 3) != Math.Round(comp.Easting, 3)) return false;
            if (Math.Round(Northing, 3) != Math.Round(comp.Northing, 3)) return false;
            if (Math.Round(Rotation, 3) != Math.Round(comp.Rotation, 3)) return false;
            if (Math.Round(Southing, 3) != Math.Round(comp.Southing, 3)) return false;
            if (!Dfs2File.SpatialAxis.AxisType.Equals(comp.Dfs2File.SpatialAxis.AxisType)) return false;
            if (!Dfs2File.SpatialAxis.AxisUnit.Equals(comp.Dfs2File.SpatialAxis.AxisUnit)) return false;
            if (!Dfs2File.SpatialAxis.Dimension.Equals(comp.Dfs2File.SpatialAxis.Dimension)) return false;
            if (!Dfs2File.SpatialAxis.SizeOfData.Equals(comp.Dfs2File.SpatialAxis.SizeOfData)) return false;
            if (nX != comp.nX) return false;
            if (nY != comp.nY) return false;
            if (dX != comp.dX) return false;
            if (dY != comp.dY) return false;
            if (nX != comp.nX) return false;
            if (nY != comp.nY) return false;
            if (X0 != comp.X0) return false;
            if (Y0 != comp.Y0) return false;
            if (nT != comp.nT) return false;
            if (T0 != comp.T0) return false;
            if (dT != comp.dT) return false;
            for (int kt = 0; kt < T.Length; kt++)
            {
                if (kt >= comp.T.Length) return false;
                if (!T[kt].Equals(comp.T[kt])) return false;
            }
            if (nI != comp.nI) return false;
            if (nI > 0)
            {
                for (int ki = 0; ki < NameI.Length; ki++)
                {
                    if (!NameI[ki].Equals(comp.NameI[ki])) return false;
                    if (!QuantityI[ki].Item.Equals(comp.QuantityI[ki].Item)) return false;
                    if (!QuantityI[ki].ItemDescription.Equals(comp.QuantityI[ki].ItemDescription)) return false;
                    if (!QuantityI[ki].ItemInt.Equals(comp.QuantityI[ki].ItemInt)) return false;
                    if (!QuantityI[ki].Unit.Equals(comp.QuantityI[ki].Unit)) return false;
                    if (!QuantityI[ki].UnitAbbreviation.Equals(comp.QuantityI[ki].UnitAbbreviation)) return false;
                    if (!QuantityI[ki].UnitDescription.Equals(comp.QuantityI[ki].UnitDescription)) return false;
                    if (!QuantityI[ki].UnitInt.Equals(comp.QuantityI[ki].UnitInt)) return false;
                    if (!ListI[ki].Equals(comp.ListI[ki])) return false;
                }
            }
            if (nIs != comp.nIs) return false;
            if (nIs > 0)
            {
                for (int ksi = 0; ksi < NameIs.Length; ksi++)
                {
                    if (!NameIs[ksi].Equals(comp.NameIs[ksi])) return false;
                    if (!QuantityIs[ksi].Item.Equals(comp.QuantityIs[ksi].Item)) return false;
                    if (!QuantityIs[ksi].ItemDescription.Equals(comp.QuantityIs[ksi].ItemDescription)) return false;
                    if (!QuantityIs[ksi].ItemInt.Equals(comp.QuantityIs[ksi].ItemInt)) return false;
                    if (!QuantityIs[ksi].Unit.Equals(comp.QuantityIs[ksi].Unit)) return false;
                    if (!QuantityIs[ksi].UnitAbbreviation.Equals(comp.QuantityIs[ksi].UnitAbbreviation)) return false;
                    if (!QuantityIs[ksi].UnitDescription.Equals(comp.QuantityIs[ksi].UnitDescription)) return false;
                    if (!QuantityIs[ksi].UnitInt.Equals(comp.QuantityIs[ksi].UnitInt)) return false;
                    if (!ListIs[ksi].Equals(comp.ListIs[ksi])) return false;
                }
            }
            // Reads every dynamic item at every time step on both objects, so kI, kT and Values
            // are left at the last pair read; static item values are not compared.
            for (int t1 = 0; t1 < nT; t1++)
            {
                kT = t1;
                comp.kT = t1;
                for (int i1 = 0; i1 < nI; i1++)
                {
                    kI = i1;
                    comp.kI = i1;
                    ReadMatrix();
                    comp.ReadMatrix();
                    for (int j = 0; j < nY; j++)
                    {
                        // A cell fails only if it differs by more than 0.001 and still differs
                        // after rounding both to 3 decimals.
                        for (int i = 0; i < nX; i++) if (Math.Abs(Values[j, i] - comp.Values[j, i]) > 1.0e-3) if (Math.Round(Values[j, i], 3) != Math.Round(comp.Values[j, i], 3)) return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Opens the same file name in two folders read-only and keeps both open so the value
        /// comparison can read from them.
        /// </summary>
        public static bool Compare(string fn, string path1, string path2)
        {
            DFS2_2016r dfs21 = new DFS2_2016r();
            dfs21.FileName = fn;
            dfs21.FilePath = path1;
            dfs21.ReadHeader(false, false);
            DFS2_2016r dfs22 = new DFS2_2016r();
            dfs22.FileName = fn;
            dfs22.FilePath = path2;
            dfs22.ReadHeader(false, false);
            try
            {
                // A failed header on either side returns false before any comparison is made.
                return dfs21.OkHeader && dfs22.OkHeader && dfs21.Compare(dfs22);
            }
            finally
            {
                // Both handles are closed in the finally block, even if the comparison throws.
                dfs21.Close();
                dfs22.Close();
            }
        }
    }
}
