using System;
using DHI.Generic.MikeZero;
using DHI.Projections;
using DHI.Generic.MikeZero.DFS;
using DHI.Generic.MikeZero.DFS.dfs123;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DHI.Mike.Install;


namespace EvnoMex
{
    /// <summary>
    /// Holds one three-dimensional dfs3 file: its header, projection, items and the current item,
    /// time step and layer values.
    /// </summary>
    public class DFS3_2016r
    {
        public string FileName;                 // File name
        public string FilePath;                 // File path (without file name)
        public Dfs3File Dfs3File;               // DHI three dimensional data file
        public Dfs3Builder Builder;             // DHI three dimensional data builder

        // Data type
        public int dataType;                    // Data type (0 = time variable, 1 = bathymetry, 2 = wind, 3 = mesh)
        // Dimensions and current time step number (from 1)
        public int nX;                          // Along X
        public float X0;                        // X0 (LL corner) [in m]
        public float dX;                        // Grid spacing along X
        public int nY;                          // Along Y
        public float Y0;                        // Y0 (LL corner) [in m]
        public float dY;                        // Grid spacing along Y
        public int nZ;                          // Along Z

        public float Z0;                        // Z0 (LL corner) [in m]
        public float dZ;                        // Grid spacing along Z

        public int nT;                          // Time step count
        public double T0;                       // Start time from origin [in s] 
        public double dT;                       // Time step [in s]
        public DateTime[] T;                    // Reference dates and times

        // Projection
        public ProjectionType projectionType;   // Projection type
        public string ProjName;                 // Projection name
        public double Longitude;                // Reference Longitude
        public double Latitude;                 // Reference Latitude
        public double Orientation;              // Grid Orientation
        public double Easting;                  // Grid origin Easting [in m]
        public double Northing;                 // Grid origin Northing [in m]
        public double Rotation;                 // Rotation (with respect to the grid)
        public double Southing;                 // Grid lower left Southing [in m]


        public Cartography MzCart;              // Mike Zero South angle calc for rotation.

        // File items
        public float NoDataValue;               // No data value
        public int nI;                          // Time variable item count
        public string[] NameI;                  // Items labels
        public eumQuantity[] QuantityI;         // Items quantities

        public string[] ListI;                  // List of items names and quantities
        // Static file items
        public int nIs;                         // Static item count
        public string[] NameIs;                 // Static Items labels
        public eumQuantity[] QuantityIs;        // Static Items quantities
        public string[] ListIs;                 // List of items names and quantities
        // Header values
        public bool OkHeader;                   // True if the header has been read/checked
        // Matrix values for I (Z, T)
        public int kZ;                          // kZ is the current layer number inside the three dimensional matrix (from 0) 
        public int kI;                          // kI is the current item number (from 0)
        public int kT;                          // kT is the current time step number (from 0)
        public float[,] Values;                 // Current item matrix values
        public bool OkValues;                   // True if the current item matrix is read or computed
        public float Vmin;                      // Current matrix minimum value inside the matrix
        public float Vmax;                      // Current matrix maximum value inside the matrix
        public int nNoData;                     // No data value count
        public Image Preview;                   // Display image

        // Matrix values (3D) for I (X, Y, Z, T)
        public float[,,] Values3;               // Current item matrix 3D values
        public bool OkValues3;                  // True if the current item 3D matrix is read



        // Default class constructor
        public DFS3_2016r()
        {
            Dfs3File = null;
            Builder = null;

            dataType = 0;
            nI = 0;         // Time variable items count
            nIs = 0;        // Static items count
            nT = 0;
            T0 = 0;
            nX = 0;
            nY = 0;
            nZ = 0;
            projectionType = ProjectionType.Undefined;
            ProjName = "NON-UTM";
            OkHeader = false;
            OkValues = false;
            OkValues3 = false;
        }




        // Clone current class
        public DFS3_2016r Clone()
        {
            // Shallow clone: arrays, the open file, builder and image are shared with the
            // original, so edits to Values or Values3 show in both.
            DFS3_2016r comp = new DFS3_2016r();
            comp.FileName = FileName;
            comp.FilePath = FilePath;
            comp.Dfs3File = Dfs3File;
            comp.Builder = Builder;
            comp.dataType = dataType;
            comp.nX = nX;
            comp.X0 = X0;
            comp.dX = dX;
            comp.nY = nY;
            comp.Y0 = Y0;
            comp.dY = dY;
            comp.nZ = nZ;
            comp.Z0 = Z0;
            comp.dZ = dZ;
            comp.nT = nT;
            comp.T0 = T0;
            comp.dT = dT;
            comp.T = T;
            comp.projectionType = projectionType;
            comp.ProjName = ProjName;
            comp.Longitude = Longitude;
            comp.Latitude = Latitude;
            comp.Orientation = Orientation;
            comp.Easting = Easting;
            comp.Northing = Northing;
            comp.Rotation = Rotation;
            comp.Southing = Southing;
            comp.MzCart = MzCart;
            comp.NoDataValue = NoDataValue;
            comp.nI = nI;
            comp.NameI = NameI;
            comp.QuantityI = QuantityI;
            comp.ListI = ListI;
            comp.nIs = nIs;
            comp.NameIs = NameIs;
            comp.QuantityIs = QuantityIs;
            comp.ListIs = ListIs;
            comp.OkHeader = OkHeader;
            comp.kZ = kZ;
            comp.kI = kI;
            comp.kT = kT;
            comp.Values = Values;
            comp.OkValues = OkValues;
            comp.Vmin = Vmin;
            comp.Vmax = Vmax;
            comp.nNoData = nNoData;
            comp.Preview = Preview;
            comp.Values3 = Values3;
            comp.OkValues3 = OkValues3;
            return comp;
        }


        // Copy file parameters and values from another instance
        public void Copy(DFS3_2016r source)
        {
            // Shares the same references as Clone, so both instances then drive one open file
            // handle.
            FileName = source.FileName;
            FilePath = source.FilePath;
            Dfs3File = source.Dfs3File;
            Builder = source.Builder;
            dataType = source.dataType;
            nX = source.nX;
            X0 = source.X0;
            dX = source.dX;
            nY = source.nY;
            Y0 = source.Y0;
            dY = source.dY;
            nZ = source.nZ;
            Z0 = source.Z0;
            dZ = source.dZ;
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
            kZ = source.kZ;
            kI = source.kI;
            kT = source.kT;
            Values = source.Values;
            OkValues = source.OkValues;
            Vmin = source.Vmin;
            Vmax = source.Vmax;
            nNoData = source.nNoData;
            Preview = source.Preview;
            Values3 = source.Values3;
            OkValues3 = source.OkValues3;
        }


        // Read the file header
        public void ReadHeader(bool okClose, bool okEdit)
        {
            // File closing
            if (Dfs3File != null)
            {
                // Closes any previous handle first so a file is not left open when the same
                // instance is re-read.
                try { Dfs3File.Close(); }
                catch { }
            }

            // DHI file header reading with DHI DLL
            try
            {
                // A failed open only leaves OkHeader false; callers must test it before using the
                // parsed fields.
                FilePath = Math0D.CleanFilePath(FilePath);
                FileName = Math0D.CleanFileName(FileName, false, false);
                if (okEdit) { Dfs3File = DfsFileFactory.Dfs3FileOpenEdit(Path.Combine(FilePath, FileName)); }
                else { Dfs3File = DfsFileFactory.Dfs3FileOpen(Path.Combine(FilePath, FileName)); }
                OkHeader = true;
            }
            catch (Exception) { OkHeader = false; }


            // Everything below depends on Dfs3File being open, so it runs only after a successful
            // open.
            if (OkHeader)
            {
                // Three dimensional spatial axis parameters
                IDfsAxisEqD3 SptAxis = Dfs3File.SpatialAxis;

                // Number of grid cells along X
                
                nX = SptAxis.XCount; 

                // X coordinate of the origin of the LL corner grid cell [in m]
                X0 = Convert.ToSingle(SptAxis.X0); 

                // Grid spaceing [in m] along X.
                dX = Convert.ToSingle(SptAxis.Dx); 

                // Number of grid cells along Y
                nY = SptAxis.YCount; 

                // Y coordinate of the origin of the LL corner grid cell [in m] 
                Y0 = Convert.ToSingle(SptAxis.Y0); 

                // Grid spaceing [in m] along Y.
                dY = Convert.ToSingle(SptAxis.Dy); 

                // Number of grid cells along Z
                nZ = (int)SptAxis.ZCount; 
                // Z coordinate of the origin of the LL corner grid cell [in m] 
                Z0 = Convert.ToSingle(SptAxis.Z0); 

                // Grid spaceing [in m] along Z.
                dZ = Convert.ToSingle(SptAxis.Dz); 

                // File infos
                IDfsFileInfo FileInfo = Dfs3File.FileInfo;

                // Data type
                dataType = FileInfo.DataType;                           
                nT = FileInfo.TimeAxis.NumberOfTimeSteps;               // File time length
                T0 = FileInfo.TimeAxis.StartTimeOffset;                 // Time from origin
                dT = FileInfo.TimeAxis.TimeStepInSeconds();             // Delta time in s
                T = FileInfo.TimeAxis.GetDateTimes();                   // Reference dates and times
                projectionType = FileInfo.Projection.Type;              // Projection type
                ProjName = FileInfo.Projection.WKTString;               // Projection name
                Longitude = FileInfo.Projection.Longitude;              // Reference Longitude
                Latitude = FileInfo.Projection.Latitude;                // Reference Latitude
                Orientation = FileInfo.Projection.Orientation;          // Grid Orientation

                // Test of the projection name this is not a string before, so it could throw an exception
                if (!MapProjection.IsValid(ProjName)) ProjName = "NON-UTM";

                //Easting(m), Northing(m)
                MapProjection proj = new MapProjection(ProjName, true);
                // Easting and Northing come from the reference longitude and latitude projected
                // with the file's projection string.
                proj.Geo2Proj(Longitude, Latitude, out Easting, out Northing);

                // Mike Zero angle south calc.
                this.MzCart = new Cartography(ProjName, Longitude, Latitude, Orientation, true);

                // Rotation (with respect to the grid)
                Rotation = MzCart.OrientationProj;
                // Must run after Northing, dY and nY are set, since the southing is derived from
                // them.
                GetSouthing();
                NoDataValue = FileInfo.DeleteValueFloat;

                // Basic items
                nI = Dfs3File.ItemInfo.Count;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                ListI = new string[nI];

                for (int i = 0; i < nI; i++)
                {
                    NameI[i] = Dfs3File.ItemInfo[i].Name;
                    QuantityI[i] = Dfs3File.ItemInfo[i].Quantity;
                    ListI[i] = NameI[i] + " : " + QuantityI[i].ItemDescription;

                    // A dimensionless unit is appended bare; any other unit is wrapped in spaces
                    // and parentheses, e.g. "Depth : Water Depth ( m )".
                    if (QuantityI[i].UnitAbbreviation.Equals(@"()", StringComparison.OrdinalIgnoreCase)) 
                    {
                        ListI[i] += QuantityI[i].UnitAbbreviation;
                    }
                    else 
                    { 
                        ListI[i] += @" ( " + QuantityI[i].UnitAbbreviation + @" )"; 
                    }
                }

                // Static items
                nIs = 0;        // Static items count
                // nIs is forced to zero just above, so this block is not entered and the static
                // arrays stay null.
                if (nIs > 0)
                {
                    NameIs = new string[nIs];
                    QuantityIs = new eumQuantity[nIs];
                    ListIs = new string[nIs];

                    for (int i = 0; i < nIs; i++)
                    {
                        IDfsStaticItem ItemsStatic = Dfs3File.ReadStaticItem(i);
                        NameIs[i] = ItemsStatic.Name;
                        QuantityIs[i] = ItemsStatic.Quantity;
                        ListIs[i] = NameIs[i] + " : " + QuantityIs[i].ItemDescription;

                        if (QuantityIs[i].UnitAbbreviation.Equals(@"()", StringComparison.OrdinalIgnoreCase)) 
                        { 
                            ListIs[i] += QuantityIs[i].UnitAbbreviation; 
                        }
                        else 
                        { 
                            ListIs[i] += @" ( " + QuantityIs[i].UnitAbbreviation + @" )"; 
                        }
                    }
                }

                // Default matrix
                kI = 0;             // Current item number
                kT = 0;             // Current time step number
                // Starts on the top layer, the highest Z index.
                kZ = nZ - 1;        // Current layer = surface number

                // File closing
                
                if (okClose) Dfs3File.Close();
                
                

            }
        }





        
        // 2020 version
        #region Open file methods


        // Read the 3D dynamic matrix from the opened file and store in the current values
        public void ReadMatrix_dynamic()
        {
            // File reading
            IDfsItemData3D<float> data = (IDfsItemData3D<float>)Dfs3File.ReadItemTimeStep(kI + 1, kT);

            //Creat array to store the item. note ZYX Format!!
            //File read is in xyz, and you should create reverse array
            float[, ,] ValuesFromFile = data.To3DArray();

            // Matrix storage
            Values3 = new float[nZ, nY, nX];

            //convert the array to the correct format matrix
            for (int z = 0; z < nZ; z++)
            {
                // The library array is indexed [x, y, z]; it is transposed into [z, y, x] to match
                // Values3 and the layer extraction in GetValues.
                for (int y = 0; y < nY; y++)
                {
                    for (int x = 0; x < nX; x++)
                    {
                        Values3[z, y, x] = ValuesFromFile[x, y, z];

                        // No data value test
                        if (float.IsNaN(Values3[z, y, x])) Values3[z, y, x] = NoDataValue;
                    }
                }
            }

            OkValues3 = true;
            // Refreshes the 2D Values of layer kZ from the new 3D block.
            GetValues();
        }

        // 2016 version
        public void ReadMatrix()
        {
            Array data;

            // Item numbers in the file start at 1, hence kI + 1; kT starts at 0.
            if (kI < nI) { data = Dfs3File.ReadItemTimeStep(kI + 1, kT).Data; }     // Read the 1 to n time variable item in the file at step kT
            else { data = ((Dfs123File)Dfs3File).ReadStaticItem(kI - nI + 1).Data; }    // Read the static item m = I - n in the file

            Values3 = new float[nZ, nY, nX];

            // The flat data is laid out with X varying fastest, then Y, then Z, so one running
            // index walks it in the same order as the loops.
            int i = 0;
            for (int kz = 0; kz < nZ; kz++)
            {
                for (int ky = 0; ky < nY; ky++)
                {
                    for (int kx = 0; kx < nX; kx++)
                    {
                        Values3[kz, ky, kx] = Convert.ToSingle(data.GetValue(i));

                        // No data value test
                        if (float.IsNaN(Values3[kz, ky, kx])) Values3[kz, ky, kx] = NoDataValue;

                        i += 1;
                    }
                }
            }
            OkValues3 = true;
            GetValues();
        }

        #endregion



        // Close the opened file
        public void Close()
        {
            // Exceptions on close are swallowed so closing an already closed handle does not fail.
            if (Dfs3File != null)
            {
                try { Dfs3File.Close(); }
                catch { }
            }
        }


        // Read the current layer matrix
        public void GetValues()
        {
            // Values is only rebuilt when a 3D block is loaded; otherwise OkValues is cleared so
            // stale data is not used.
            if (OkValues3)
            {
                Values = new float[nY, nX];
                for (int ky = 0; ky < nY; ky++)
                {
                    for (int kx = 0; kx < nX; kx++) Values[ky, kx] = Values3[kZ, ky, kx];
                }
                OkValues = true;
            }
            else { OkValues = false; }
        }


        // Store the current matrix intop the current layer of the current 3D matrix
        public void CopyToValue3()
        {
            // Allocates an empty block on first use so a single layer can be stored before any 3D
            // read.
            if (Values3 == null) { Values3 = new float[nZ, nY, nX]; }
            for (int ky = 0; ky < nY; ky++)
            {
                for (int kx = 0; kx < nX; kx++) Values3[kZ, ky, kx] = Values[ky, kx];
            }
        }


        // Grid lower left Southing (m)
        public void GetSouthing()
        {
            // Adds the grid height to Northing, e.g. Northing 1000, dY 10, nY 50 gives 1500.
            Southing = Northing + dY * nY;
        }


        // Get the min, max and number of no data values inside th current matrix
        public void GetParam()
        {
            // Returns the no-data count while filling Vmin and Vmax for the current 2D layer.
            nNoData = Math2D.GetMinMax(Values, NoDataValue, out Vmin, out Vmax);
        }


        // Create a dfs3 writter and a new empty file
        public bool CreateEmptyFile(string fileTitle, string appTitle, int appVersionNo, bool okForceOverWrite, bool okFillNoDataValues)
        {
            // Already existing file cleaning
            if (File.Exists(Path.Combine(FilePath, FileName)))
            {
                // Unless forced, an existing file is only replaced after the user answers Yes; No
                // returns false with nothing changed.
                if (!okForceOverWrite)
                {
                    // File exists = user asking
                    if (MessageBox.Show(
                        "Do you want to overwrite the file " + FileName + Environment.NewLine +
                        "at " + FilePath,
                        "Overwrite file notification", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                        == DialogResult.No) { return false; }
                }
                // File deletion
                try { File.Delete(Path.Combine(FilePath, FileName)); }
                catch { return false; }
            }

            // The factory builds the projection and axis objects the builder needs.
            DfsFactory fact = new DfsFactory();

            // Create the 3D builder
            Builder = Dfs3Builder.Create(fileTitle, appTitle, appVersionNo);

            // Copy of all header and item parameters in the builder
            Builder.SetDataType(dataType);                                          // Type

            // Geographical projection
            Builder.SetGeographicalProjection(fact.CreateProjectionGeoOrigin(
                ProjName, Longitude, Latitude, Orientation));                       // Geographical projection

            // Temporal axis
            double dT = this.dT;
            // T[0] is read, so the header must hold at least one date; an empty time axis throws
            // here.
            Builder.SetTemporalAxis(fact.CreateTemporalEqCalendarAxis(
                eumUnit.eumUsec, T[0], T0, dT));                                    // Time axis

            // Spatial axis
            Builder.SetSpatialAxis(fact.CreateAxisEqD3(eumUnit.eumUmeter,
                nX, X0, dX, nY, Y0, dY, nZ, Z0, dZ));                               // Spatial (3D) axis

            // No data value
            Builder.DeleteValueFloat = NoDataValue;                                 // No data value

            // Items
            for (int i = 0; i < nI; i++)                                            // I items
            {
                // Blank item names are replaced with "Item n" so every dynamic item gets a label,
                // and NameI itself is changed.
                if (string.IsNullOrEmpty(NameI[i])) NameI[i] = @"Item " + i.ToString();    // Void item labels

                Builder.AddDynamicItem(
                    NameI[i],
                    QuantityI[i],
                    DfsSimpleType.Float,
                    DataValueType.Instantaneous);                                   // Scalar values
            }

            // File header construction
            try
            {
                // File creation
                Builder.CreateFile(Path.Combine(FilePath, FileName));

                // If there are no static items, we need to add one,
                // or no data will be written for time series
                if (okFillNoDataValues)
                {
                    // Creation of an empty item
                    Array data = new float[nX * nY * nZ];
                    // Every cell starts as the no-data value so the prefilled file holds no real
                    // data.
                    for (int i = 0; i < data.Length; i++)
                    {
                        data.SetValue(NoDataValue, i);
                    }
                    for (int i = 0; i < nIs; i++)                                       // Static items
                    {
                        Builder.AddStaticItem(NameIs[i], QuantityIs[i], data);
                    }


                    // Filling all steps with the static layer
                    Dfs3File = Builder.GetFile();
                    for (int i = 0; i < nI; i++)
                    {
                        // Writes one step per item per time step in the order the file expects:
                        // items cycle within each time step as WriteItemTimeStepNext advances.
                        for (int kt = 0; kt < nT; kt++) Dfs3File.WriteItemTimeStepNext(kt * dT, data);
                    }

                    // Close the file and reopen it
                    Dfs3File.Close();
                    // Reopened in edit mode so later WriteMatrix calls can overwrite the prefilled
                    // steps.
                    Dfs3File = DfsFileFactory.Dfs3FileOpenEdit(Path.Combine(FilePath, FileName));
                }
                // When okFillNoDataValues is false the file is created but Dfs3File is not set by
                // this method.
                return true;
            }
            catch { return false; }
        }


        // Write the current values inside the 3D matrix in the current layer
        public void WriteMatrix(bool okCodeVerified, int nMaxFree)
        {
            // Matrix to datas
            if (Values3 != null)
            {
                // Data is flattened with X fastest, then Y, then Z, matching the order ReadMatrix
                // expects.
                Array data = new float[nX * nY * nZ];

                int i = 0;
                for (int kz = 0; kz < nZ; kz++)                     // Each layer
                {
                    for (int ky = 0; ky < nY; ky++)                 // Each row
                    {
                        for (int kx = 0; kx < nX; kx++)             // Each column
                        {
                            // A cell keeps its value only when it is finite and either
                            // okCodeVerified is set or both its column and row indices are below
                            // nMaxFree; every other cell becomes NoDataValue.
                            var v = Values3[kz, ky, kx];
                            // valid and not to delete
                            if (((okCodeVerified || ((kx < nMaxFree) && (ky < nMaxFree)))
                                && (!float.IsNaN(v) && (!float.IsInfinity(v))))) 
                            {
                                data.SetValue(v, i);
                            }
                            else                                    // To delete
                            {
                            data.SetValue(NoDataValue, i);
                            }
                            i += 1;
                        }
                    }
                }

                // Written sequentially, so calls must follow the file's item and time step order;
                // kT * dT is the step's time in seconds.
                if (kI < nI) { Dfs3File.WriteItemTimeStepNext(kT * dT, data); }     // Write a one ti n time variable item into the file
                else
                {
                    // Write one static item and save in the file
                    int kI = nI - this.kI;
                    Builder.AddStaticItem(NameIs[kI], QuantityIs[kI], data);
                }
            }
        }



        // Compare the current 3D value with another instance
        public bool Compare(DFS3_2016r comp)
        {
            // Checks header fields in turn and stops at the first difference before reading any
            // values.
            if (!FileName.Equals(comp.FileName)) return false;

            // Spatial axis
            if (!Dfs3File.SpatialAxis.AxisType.Equals(comp.Dfs3File.SpatialAxis.AxisType)) return false;
            if (!Dfs3File.SpatialAxis.AxisUnit.Equals(comp.Dfs3File.SpatialAxis.AxisUnit)) return false;
            if (!Dfs3File.SpatialAxis.Dimension.Equals(comp.Dfs3File.SpatialAxis.Dimension)) return false;
            if (!Dfs3File.SpatialAxis.SizeOfData.Equals(comp.Dfs3File.SpatialAxis.SizeOfData)) return false;

            if (!(nX == comp.nX)) return false;
            if (!(this.X0 == comp.X0)) return false;
            if (!(dX == comp.dX)) return false;
            if (!(nY == comp.nY)) return false;
            if (!(this.Y0 == comp.Y0)) return false;
            if (!(dY == comp.dY)) return false;
            if (!(nZ == comp.nZ)) return false;
            if (!(this.Z0 == comp.Z0)) return false;
            if (!(dZ == comp.dZ)) return false;

            // Dates
            if (!(nT == comp.nT)) return false;
            if (!(T0 == comp.T0)) return false;
            if (!(dT == comp.dT)) return false;
            // A comp with more dates than this instance is not detected here; only nT equality
            // above covers that.
            for (int i = 0; i < this.T.Length; i++)
            {
                if (!(i < comp.T.Length)) return false;
                if (!T[i].Equals(comp.T[i])) return false;
            }

            // Projections
            if (!ProjName.Equals(comp.ProjName)) return false;
            if (!(Latitude == comp.Latitude)) return false;
            if (!(Longitude == comp.Longitude)) return false;
            if (!(this.Orientation == comp.Orientation)) return false;
            if (!(this.Easting == comp.Easting)) return false;
            if (!(Northing == comp.Northing)) return false;
            if (!(Rotation == comp.Rotation)) return false;
            if (!(Southing == comp.Southing)) return false;

            // Time variable items
            if (!(nI == comp.nI)) return false;
            // Item lists are compared by position, so the same items in another order count as
            // different.
            if (nI > 0)
            {
                for (int i = 0; i < this.NameI.Length; i++)
                {
                    if (!NameI[i].Equals(comp.NameI[i])) return false;
                    if (!QuantityI[i].Item.Equals(comp.QuantityI[i].Item)) return false;
                    if (!QuantityI[i].ItemDescription.Equals(comp.QuantityI[i].ItemDescription)) return false;
                    if (!QuantityI[i].ItemInt.Equals(comp.QuantityI[i].ItemInt)) return false;
                    if (!QuantityI[i].Unit.Equals(comp.QuantityI[i].Unit)) return false;
                    if (!QuantityI[i].UnitAbbreviation.Equals(comp.QuantityI[i].UnitAbbreviation)) return false;
                    if (!QuantityI[i].UnitDescription.Equals(comp.QuantityI[i].UnitDescription)) return false;
                    if (!QuantityI[i].UnitInt.Equals(comp.QuantityI[i].UnitInt)) return false;
                    if (!ListI[i].Equals(comp.ListI[i])) return false;
                }
            }

            // Static items
            if (!(nIs == comp.nIs)) return false;
            if (nIs > 0)
            {
                for (int i = 0; i < this.NameIs.Length; i++)
                {
                    if (!NameIs[i].Equals(comp.NameIs[i])) return false;
                    if (!QuantityIs[i].Item.Equals(comp.QuantityIs[i].Item)) return false;
                    if (!QuantityIs[i].ItemDescription.Equals(comp.QuantityIs[i].ItemDescription)) return false;
                    if (!QuantityIs[i].ItemInt.Equals(comp.QuantityIs[i].ItemInt)) return false;
                    if (!QuantityIs[i].Unit.Equals(comp.QuantityIs[i].Unit)) return false;
                    if (!QuantityIs[i].UnitAbbreviation.Equals(comp.QuantityIs[i].UnitAbbreviation)) return false;
                    if (!QuantityIs[i].UnitDescription.Equals(comp.QuantityIs[i].UnitDescription)) return false;
                    if (!QuantityIs[i].UnitInt.Equals(comp.QuantityIs[i].UnitInt)) return false;
                    if (!ListIs[i].Equals(comp.ListIs[i])) return false;
                }
            }

            // Matrix value test for the test time step and item
            for (int kT = 0; kT < this.nT; kT++)                  
            {
                // Overwrites kT and kI on both instances; after a full comparison they point at
                // the last step and item.
                this.kT = kT;
                comp.kT = kT;
                for (int kI = 0; kI < nI; kI++)       
                {
                    this.kI = kI;
                    comp.kI = kI;
                    // Both files must still be open, so headers have to be read with okClose
                    // false.
                    ReadMatrix();
                    comp.ReadMatrix();
                    for (int kZ = 0; kZ < nZ; kZ++)            
                    {
                        for (int ky = 0; ky < nY; ky++)                   
                        {
                            for (int kx = 0; kx < nX; kx++)
                                if (Values3[kZ, ky, kx] != comp.Values3[kZ, ky, kx]) return false;
                        }
                    }
                }
            }

            // All OK if still there
            return true;
        }


        // Compare a file and its copy given their paths
        public static bool Compare(string fn, string path1, string path2)
        {
            // Both headers are read with okClose false so the file handles stay open for the value
            // reads inside Compare.
            DFS3_2016r DFS1 = new DFS3_2016r();
            DFS1.FileName = fn;
            DFS1.FilePath = path1;
            DFS1.ReadHeader(false, false);

            DFS3_2016r DFS2 = new DFS3_2016r();
            DFS2.FileName = fn;
            DFS2.FilePath = path2;
            DFS2.ReadHeader(false, false);

            try
            {
                if (!DFS1.OkHeader || !DFS2.OkHeader) return false;
                return DFS1.Compare(DFS2);
            }
            finally
            {
                DFS1.Close();
                DFS2.Close();
            }
        }

    }
}
