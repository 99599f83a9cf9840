/*
 * Wraps a dfs0 time-series file, with one header, a time axis and several items. It can read the
 * header, load every item at every time step into a float matrix, extract one item as a series,
 * and write a header plus matrix to a new file. Reading is ReadHeader, which opens the file and
 * leaves it open unless asked to close it, then ReadMatrix, which reads the open file in sequence
 * and fills Values, Vmin, Vmax and nNoData; GetTS, TResample and Compare work from that matrix.
 * Writing needs the header fields set first, then CreateEmptyFile, then WriteMatrix or WriteValue,
 * then closing Dfs0File. Static helpers chain these steps to build daily averages or to compare
 * two same-named files in different folders.
 */
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using System;
using DHI.Generic.MikeZero.DFS.dfs123;
using DHI.Generic.MikeZero.DFS.mesh;
using DHI.Generic.MikeZero.DFS.dfsu;
using System.IO;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Keeps all header fields, the open file handle and the loaded matrix as public mutable state;
    /// the kI and kT cursors pick the item and time step that the single-value and series methods
    /// act on.
    /// </summary>
    public class DFS0_2019r
    {
        /// <summary>
        /// ReadHeader(bool) passes this through Math0D.CleanFileName and stores the result before
        /// combining it with FilePath.
        /// </summary>
        public string FileName;             // without extension
        public string FilePath;             // without filename, no "\" at end

        // dfsG0 Properties
        public IDfsFile Dfs0File;        // General DFS0 File		
        /// <summary>
        /// Set only by CreateEmptyFile and kept after the file has been created.
        /// </summary>
        public DfsBuilder Builder;            // Dfs0 Builder

        /// <summary>
        /// Copied from the file header on read and passed back to SetDataType when a new file is
        /// built.
        /// </summary>
        public int dataType;
        public int nT;                      // number of data (how manay time steps)
        /// <summary>
        /// ReadHeader uses it to rebuild a non-equidistant axis: T[0] shifted back by T0 seconds
        /// gives the origin that step times are added to.
        /// </summary>
        public double T0;                    // T0 = T[0] - offset
        /// <summary>
        /// Always in seconds here; when the header reports zero, ReadHeader derives it from the
        /// span, e.g. 5 steps over 14400 s give 3600. WriteValue multiplies kT by it to get the
        /// time it writes.
        /// </summary>
        public double dT;                    // dT = T[k] - T[k-1], dT=86400 for daily data if data are missing
        /// <summary>
        /// One entry per time step, normally nT long; for non-equidistant files ReadHeader replaces
        /// the inner entries with times read from each step.
        /// </summary>
        public DateTime[] T;                // array of date times
        public TimeAxisType TType;             // Temporal, Equidistant Calendar
        public eumUnit TUnit;               // Time Unit (hour, seconds, day, etc.)
        /// <summary>
        /// Marks missing values in every array of this class: NaN read from the file becomes this
        /// value, GetParam counts it, and GetTS, TResample and WriteMatrix keep it unscaled.
        /// Replaced by the file's float delete value on read and after file creation.
        /// </summary>
        public float NoDataValue;           // Value Not Available
        public int nI;                      // Number of Items (different time series with same time axis)
        public string[] NameI;              // name of each item (time series)
        public eumQuantity[] QuantityI;     // Quantity, Units of each item 
        public DataValueType[] DataValueTypeI; // TimeStepInstantaneous, etc.
        /// <summary>
        /// Built by ReadHeader as "name : description ( unit ), value type", or with the unit
        /// appended without spaces when the abbreviation is "()".
        /// </summary>
        public string[] ListI;              // name of each item (time series) with quantity and units

        /// <summary>
        /// False when cleaning the names or opening the file threw; the other header fields then
        /// keep whatever values they had before.
        /// </summary>
        public bool OkHeader;
        /// <summary>
        /// ReadValue adds one to it because the DFS reader numbers items from 1.
        /// </summary>
        public int kI;              // selected item, starts with 0
        /// <summary>
        /// Zero-based; TResample also uses it as its search cursor, so its value changes after any
        /// resampling.
        /// </summary>
        public int kT;              // selected time step
        public float Value;
        public bool OkValue;
        /// <summary>
        /// Indexed [item, time step], nI by nT; stored as float even when the file holds doubles,
        /// which ReadMatrix narrows on load.
        /// </summary>
        public float[,] Values;
        /// <summary>
        /// Set by ReadMatrix from the element type of the first value read; WriteMatrix uses it to
        /// choose a double or a float write buffer.
        /// </summary>
        public bool OkDouble;
        public bool OkValues;       // Values are available = true
        /// <summary>
        /// Filled per item by GetParam from values that differ from NoDataValue; an item with no
        /// valid value keeps 0 in Vmin and Vmax.
        /// </summary>
        public float[] Vmin;
        public float[] Vmax;
        public int[] nNoData;

        //--------------------------------------------

        public DFS0_2019r()
        {
            // Leaves dT, T and the item arrays unset, so the header must be filled before
            // CreateEmptyFile or WriteMatrix is used.
            FileName = "";
            FilePath = "";
            Dfs0File = null;
            Builder = null;
            dataType = 0;
            nT = 0;
            T0 = 0;
            // A placeholder delete value that ReadHeader and CreateEmptyFile overwrite with the
            // one stored in the file.
            NoDataValue = (float)-1e-35;
            nI = 0;
            OkHeader = false;
            kI = 0;
            kT = 0;
            OkValue = false;
            OkValues = false;
        }
        //--------------------------------------------

        //--------------------------------------------
        public DFS0_2019r(string FilePath0, string FileName0, bool okClose)
        {
            // Same defaults as the parameterless constructor before the header is read.
            FileName = FileName0;
            FilePath = FilePath0;
            Dfs0File = null;
            Builder = null;
            dataType = 0;
            nT = 0;
            T0 = 0;
            NoDataValue = (float)-1e-35;
            nI = 0;
            OkHeader = false;
            kI = 0;
            kT = 0;
            OkValue = false;
            OkValues = false;
            // A failed open does not throw here, so callers must check OkHeader after
            // construction.
            this.ReadHeader(okClose);
        }
        //--------------------------------------------

        public DFS0_2019r(string FilePath0, string FileName0) : this(FilePath0, FileName0, false) { }

        /// <summary>
        /// The chained constructor has already read the header with the cleaned names; this second
        /// read reuses those names, closes any handle still open, and rounds the rebuilt axis by
        /// tolerance.
        /// </summary>
        public DFS0_2019r(string FilePath0, string FileName0, bool okClose, int tolerance)
            : this(FilePath0, FileName0, okClose)
        {
            this.ReadHeader(okClose, tolerance);
        }


        // Make a clone object
        public DFS0_2019r Clone()
        {
            // Shallow copy: the time and item arrays, the matrix, the file handle and the builder
            // are shared references, so changing the clone's Values or closing its Dfs0File also
            // affects this object.
            DFS0_2019r source = new DFS0_2019r();

            source.FileName = this.FileName;
            source.FilePath = this.FilePath;
            source.Dfs0File = this.Dfs0File;
            source.Builder = this.Builder;
            source.dataType = this.dataType;
            source.nT = this.nT;
            source.T0 = this.T0;
            source.dT = this.dT;
            source.T = this.T;
            source.TType = this.TType;
            source.TUnit = this.TUnit;
            source.NoDataValue = this.NoDataValue;
            source.nI = this.nI;
            source.NameI = this.NameI;
            source.QuantityI = this.QuantityI;
            source.DataValueTypeI = this.DataValueTypeI;
            source.ListI = this.ListI;
            source.OkHeader = this.OkHeader;
            source.kI = this.kI;
            source.kT = this.kT;
            source.Value = this.Value;
            source.OkValue = this.OkValue;
            source.Values = this.Values;
            source.OkDouble = this.OkDouble;
            source.OkValues = this.OkValues;
            source.Vmin = this.Vmin;
            source.Vmax = this.Vmax;
            source.nNoData = this.nNoData;

            return source;
        }
        //--------------------------------------------

        // make a copy of the source object
        public void Copy(DFS0_2019r source)
        {
            // Like Clone, this shares arrays and the file handle with source rather than
            // duplicating them.
            this.FileName = source.FileName;
            this.FilePath = source.FilePath;

            this.Dfs0File = source.Dfs0File;
            this.Builder = source.Builder;

            this.dataType = source.dataType;
            this.nT = source.nT;
            this.T0 = source.T0;
            this.dT = source.dT;
            this.T = source.T;
            this.TType = source.TType;
            this.TUnit = source.TUnit;
            this.NoDataValue = source.NoDataValue;
            this.nI = source.nI;
            this.NameI = source.NameI;
            this.QuantityI = source.QuantityI;
            this.DataValueTypeI = source.DataValueTypeI;
            this.ListI = source.ListI;
            this.OkHeader = source.OkHeader;
            this.kI = source.kI;
            this.kT = source.kT;
            this.Value = source.Value;
            this.OkValue = source.OkValue;
            this.Values = source.Values;
            this.OkDouble = source.OkDouble;
            this.OkValues = source.OkValues;
            this.Vmin = source.Vmin;
            this.Vmax = source.Vmax;
            this.nNoData = source.nNoData;
        }
        //--------------------------------------------

        // make a copy of the source object
        public void Copy(DFS2_2016r source)
        {
            // Takes header fields from the grid object but forces a calendar-equidistant axis in
            // seconds and leaves Dfs0File, Builder and Values as they were, so the matrix must be
            // loaded or built afresh before use.
            this.FileName = source.FileName;
            this.FilePath = source.FilePath;

            this.dataType = 0;
            this.nT = source.nT;
            this.T0 = source.T0;
            this.dT = source.dT;
            this.T = source.T;
            this.TType = TimeAxisType.CalendarEquidistant;
            this.TUnit = eumUnit.eumUsec;
            this.NoDataValue = source.NoDataValue;
            this.nI = source.nI;
            this.NameI = source.NameI;
            this.QuantityI = source.QuantityI;
            // A new array, so every item gets the enum's default value type rather than the
            // source's.
            this.DataValueTypeI = new DataValueType[nI];
            this.ListI = source.ListI;
            this.OkHeader = source.OkHeader;
            this.kI = source.kI;
            this.kT = source.kT;
            // Marks the matrix as not loaded, so GetTS will call ReadMatrix, which then needs
            // Dfs0File open on a file matching this header.
            this.OkValue = false;
            this.OkValues = false;
        }
        //--------------------------------------------

        public string ToStr()
        {
            // Builds a multi-line dump; T and the item arrays are indexed up to nT and nI, so they
            // must be at least that long.
            string line = "";
            line += "fileName = " + FileName + Environment.NewLine;
            line += "filePath = " + FilePath + Environment.NewLine;
            if (Dfs0File == null)
            { line += "dfs0File = null" + Environment.NewLine; }
            else
            { line += "dfs0File = NOT null" + Environment.NewLine; }
            if (Builder == null)
            { line += "builder = null" + Environment.NewLine; }
            else
            { line += "builder = NOT null" + Environment.NewLine; }
            line += "Data Type = " + dataType.ToString() + Environment.NewLine;
            line += "nT = " + nT.ToString("0") + Environment.NewLine;                          // number of measurments
            line += "T0 = " + T0.ToString() + Environment.NewLine;
            line += "dT = " + dT.ToString() + Environment.NewLine;
            for (int t = 0; t < nT; t++)                // time axis as dates
            {
                line += "T[" + t.ToString("0") + "] = " + T[t].ToString(System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine;
            }
            line += "TType = " + TType.ToString() + Environment.NewLine;
            line += "TUnit = " + TUnit.ToString() + Environment.NewLine;     // seconds
            line += "NoDataValue = " + NoDataValue.ToString() + Environment.NewLine;
            line += "nI = " + nI.ToString("0") + Environment.NewLine;
            for (int i = 0; i < nI; i++)
            {
                line += "NameI[" + i.ToString("0") + "] = " + NameI[i] + Environment.NewLine;
                line += "QuantityI[" + i.ToString("0") + "] = " + QuantityI[i].ItemDescription + "," + QuantityI[i].UnitDescription + Environment.NewLine;
                line += "TypeI[" + i.ToString("0") + "] = " + DataValueTypeI[i].ToString() + Environment.NewLine;
            }
            line += "OkHeader = " + OkHeader.ToString() + Environment.NewLine;
            // The matrix is listed only when its element count equals nI times nT, e.g. 3 items by
            // 24 steps needs 72.
            if ((Values != null) && (Values.Length == (nI * nT)))
            {
                for (int i = 0; i < nI; i++)
                {
                    for (int t = 0; t < nT; t++)
                    {
                        line += "ValuesF[" + i.ToString("0") + "," + t.ToString("0") + "] = " + Values[i, t].ToString() + Environment.NewLine;
                    }
                }
            }
            else
            {
                line += "ValuesF = null" + Environment.NewLine;
            }
            // Lists the same matrix a second time under the Values label, adding Vmin, Vmax and
            // nNoData, which GetParam must have filled for this indexing to succeed.
            if ((Values != null) && (Values.Length == (nI * nT)))
            {
                for (int i = 0; i < nI; i++)
                {
                    for (int t = 0; t < nT; t++)
                    {
                        line += "Values[" + i.ToString("0") + "," + t.ToString("0") + "] = " + Values[i, t].ToString() + Environment.NewLine;
                    }
                    line += "Vmin[" + i.ToString("0") + "] = " + Vmin[i].ToString() + Environment.NewLine;
                    line += "Vmax[" + i.ToString("0") + "] = " + Vmax[i].ToString() + Environment.NewLine;
                    line += "nNoData[" + i.ToString("0") + "] = " + nNoData[i].ToString("0") + Environment.NewLine;
                }
            }
            else
            {
                line += "ValuesD = null" + Environment.NewLine;
            }
            line += "OkDouble = " + OkDouble.ToString() + Environment.NewLine;
            line += "OkValues = " + OkValues.ToString() + Environment.NewLine;
            return line;
        }
        //--------------------------------------------

        public void ReadHeader(bool okClose)
        {
            // Any handle left from an earlier read is closed first, ignoring errors, so the same
            // object can be re-read or pointed at another file.
            if (Dfs0File != null)
            {
                try { Dfs0File.Close(); }
                catch { }
            }
            // Assumed true and reset to false if cleaning or opening throws; every later step runs
            // only when the open succeeded.
            OkHeader = true;
            try
            {
                // The cleaned names are stored back into the fields, so later opens and writes use
                // them.
                FileName = Math0D.CleanFileName(FileName, false, false);
                FilePath = Math0D.CleanFilePath(FilePath);
                Dfs0File = DfsFileFactory.DfsGenericOpen(Path.Combine(FilePath, FileName));
            }
            catch (Exception)
            {
                OkHeader = false;
            }
            if (OkHeader)
            {
                IDfsFileInfo dfsFileInfo = Dfs0File.FileInfo;

                // Header Properties
                dataType = dfsFileInfo.DataType;

                // Time Axis properties
                nT = dfsFileInfo.TimeAxis.NumberOfTimeSteps;                      // number of measurments
                T0 = dfsFileInfo.TimeAxis.StartTimeOffset;
                dT = dfsFileInfo.TimeAxis.TimeStepInSeconds();
                T = dfsFileInfo.TimeAxis.GetDateTimes();        // time axis as dates
                // Axes without a fixed step report zero; the average spacing is used instead, e.g.
                // nT = 5 over 14400 s gives 3600. If that is also zero the first and last dates
                // are used, and a single step falls back to one day.
                if (dT == 0)
                {
                    if (nT > 1)
                    {
                        dT = dfsFileInfo.TimeAxis.TimeSpanInSeconds() / (nT - 1);
                        if (dT == 0) dT = T[nT - 1].Subtract(T[0]).TotalSeconds / (nT - 1);
                    }
                    else
                    {
                        dT = 86400;    // daily
                    }
                }
                // if dfs data file is a "mike output" file, then multiple measurements 
                // are stored in the file at the same time value. So we need to read all data to
                // to create a time axis that includes all measurements (with repeated time values)
                if (!(dfsFileInfo.TimeAxis.IsEquidistant()) && (nT > 2))
                {
                    // Origin of the axis: each step's Time is seconds from it, e.g. T0 = 600 puts
                    // the origin ten minutes before T[0], and a step time of 3600 becomes origin
                    // plus one hour.
                    DateTime T0x = T[0].AddSeconds(-1 * T0);
                    for (int t = 1; t < nT - 1; t++) // read the time of each inner time step
                    {
                        // Item 1 is read only to obtain this step's time value; item numbers start
                        // at 1.
                        IDfsItemData dataValues = Dfs0File.ReadItemTimeStep(1, t);
                        double x = dataValues.Time;
                        T[t] = T0x.AddSeconds(x);
                    }
                    // Reopening after the random reads lets ReadMatrix's sequential
                    // ReadItemTimeStepNext calls start from the first step.
                    Dfs0File.Close();
                    Dfs0File = DfsFileFactory.DfsGenericOpen(Path.Combine(FilePath, FileName));
                }
                TType = dfsFileInfo.TimeAxis.TimeAxisType;                    // Temporal, Equidistant Calendar
                TUnit = dfsFileInfo.TimeAxis.TimeUnit;
                NoDataValue = dfsFileInfo.DeleteValueFloat;

                // number of items
                nI = Dfs0File.ItemInfo.Count;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                DataValueTypeI = new DataValueType[nI];
                ListI = new string[nI];
                for (int i = 0; i < nI; i++)
                {
                    NameI[i] = Dfs0File.ItemInfo[i].Name;
                    QuantityI[i] = Dfs0File.ItemInfo[i].Quantity;
                    DataValueTypeI[i] = Dfs0File.ItemInfo[i].ValueType;
                    // Example: name "Q", description "Discharge", unit "m^3/s" and an
                    // instantaneous value type give "Q : Discharge ( m^3/s ), Instantaneous".
                    ListI[i] = NameI[i] + " : " + QuantityI[i].ItemDescription;
                    if (QuantityI[i].UnitAbbreviation.Equals("()", StringComparison.OrdinalIgnoreCase))
                    { ListI[i] = ListI[i] + QuantityI[i].UnitAbbreviation; }
                    else { ListI[i] = ListI[i] + " ( " + QuantityI[i].UnitAbbreviation + " )"; }
                    ListI[i] = ListI[i] + ", " + DataValueTypeI[i].ToString();
                }
                // Both cursors return to the first item and first step after every header read.
                kI = 0;
                kT = 0;
                // With okClose false the handle stays open for ReadMatrix or ReadValue, and the
                // caller must later call Close.
                if (okClose) Dfs0File.Close();
            }
        }
        //--------------------------------------------

        public void ReadHeader(bool okClose, int tolerance)
        {
            // Same steps as ReadHeader(bool), except that FileName and FilePath are used without
            // cleaning and the rebuilt non-equidistant axis is rounded by tolerance.
            if (Dfs0File != null)
            {
                try { Dfs0File.Close(); }
                catch { }
            }
            OkHeader = true;
            try
            {
                // The stored names are combined as they are, so they must already be in a form
                // DfsGenericOpen accepts.
                Dfs0File = DfsFileFactory.DfsGenericOpen(Path.Combine(FilePath, FileName));
            }
            catch
            {
                OkHeader = false;
            }
            if (OkHeader)
            {
                IDfsFileInfo dfsFileInfo = Dfs0File.FileInfo;

                // Header Properties
                dataType = dfsFileInfo.DataType;

                // Time Axis properties
                nT = dfsFileInfo.TimeAxis.NumberOfTimeSteps;                      // number of measurments
                T0 = dfsFileInfo.TimeAxis.StartTimeOffset;
                dT = dfsFileInfo.TimeAxis.TimeStepInSeconds();
                T = dfsFileInfo.TimeAxis.GetDateTimes();        // time axis as dates
                if (dT == 0)
                {
                    if (nT > 1)
                    {
                        dT = dfsFileInfo.TimeAxis.TimeSpanInSeconds() / (nT - 1);
                        if (dT == 0) dT = T[nT - 1].Subtract(T[0]).TotalSeconds / (nT - 1);
                    }
                    else
                    {
                        dT = 86400;    // daily
                    }
                }

                // if dfs data file is a "mike output" file, then multiple measurements 
                // are stored in the file at the same time value. So we need to read all data to
                // to create a time axis that includes all measurements (with repeated time values)
                if (!(dfsFileInfo.TimeAxis.IsEquidistant()) && (nT > 2))
                {
                    // Origin for the inner step times, computed exactly as in ReadHeader(bool).
                    DateTime T0x = T[0].AddSeconds(-1 * T0);
                    for (int t = 1; t < nT - 1; t++) // read the time of each inner time step
                    {
                        IDfsItemData dataValues = Dfs0File.ReadItemTimeStep(1, t);
                        double x = dataValues.Time;
                        T[t] = T0x.AddSeconds(x);
                    }
                    // The rounded axis Tx replaces the unrounded times in T.
                    DateTime[] Tx = Math1D.DateTimeRoundByTolerance(T, tolerance);
                    T = Tx;
                    Dfs0File.Close();
                    Dfs0File = DfsFileFactory.DfsGenericOpen(Path.Combine(FilePath, FileName));
                }
                TType = dfsFileInfo.TimeAxis.TimeAxisType;                    // Temporal, Equidistant Calendar
                TUnit = dfsFileInfo.TimeAxis.TimeUnit;
                NoDataValue = dfsFileInfo.DeleteValueFloat;

                // number of items
                nI = Dfs0File.ItemInfo.Count;
                NameI = new string[nI];
                QuantityI = new eumQuantity[nI];
                DataValueTypeI = new DataValueType[nI];
                ListI = new string[nI];
                for (int i = 0; i < nI; i++)
                {
                    NameI[i] = Dfs0File.ItemInfo[i].Name;
                    QuantityI[i] = Dfs0File.ItemInfo[i].Quantity;
                    DataValueTypeI[i] = Dfs0File.ItemInfo[i].ValueType;
                    ListI[i] = NameI[i] + " : " + QuantityI[i].ItemDescription;
                    if (QuantityI[i].UnitAbbreviation.Equals("()", StringComparison.OrdinalIgnoreCase))
                    { ListI[i] = ListI[i] + QuantityI[i].UnitAbbreviation; }
                    else { ListI[i] = ListI[i] + " ( " + QuantityI[i].UnitAbbreviation + " )"; }
                    ListI[i] = ListI[i] + ", " + DataValueTypeI[i].ToString();
                }
                kI = 0;
                kT = 0;
                if (okClose) Dfs0File.Close();
            }
        }
        //--------------------------------------------

        public void ReadValue()
        {
            // Random access to one value at item kI and step kT; the file must be open and both
            // cursors must be in range.
            IDfsItemData dataValues;									// take the selected item at the selected time step

            // kI is zero-based here but the reader's item numbers start at 1, hence the added one.
            dataValues = Dfs0File.ReadItemTimeStep(kI + 1, kT);
            Value = Convert.ToSingle(dataValues.Data.GetValue(0));
            // NaN is stored as NoDataValue so later comparisons against the delete value find it.
            if (float.IsNaN(Value)) Value = NoDataValue;
            OkValue = true;
        }
        //--------------------------------------------

        // read all items at all time steps
        public string ReadMatrix()
        {
            // Reads step by step, each step looping over items, the order in which
            // ReadItemTimeStepNext returns values, so the file must be open at its first step, as
            // ReadHeader leaves it. Returns a message naming the detected data type.
            string line = "";			// data type
            Values = new float[nI, nT];
            // Once false, the loops still run but read nothing more; the matrix keeps zeros for
            // the rest, GetParam is skipped and OkValues ends false.
            bool doContinue = true;
            for (int t = 0; t < nT; t++)
            {
                for (int i = 0; i < nI; i++)
                {
                    if (doContinue)
                    {
                        IDfsItemData dataValues = Dfs0File.ReadItemTimeStepNext();
                        // Get data type from the first measurement, other cases must be consistent with the first one.
                        if ((t == 0) && (i == 0))
                        {
                            // The element type of the returned data array decides between double
                            // and float; the first value sets it for the whole file.
                            Type myType = dataValues.Data.GetType().GetElementType();
                            if (myType == typeof(double))
                            {
                                OkDouble = true;
                                line = "Dfs0 data of type = double." + Environment.NewLine;
                            }
                            else if (myType == typeof(float))
                            {
                                OkDouble = false;
                                line = "Dfs0 data of type = float." + Environment.NewLine;
                            }
                            else
                            {
                                // Any other element type stops reading; the message reports the
                                // type name, or nothing if it was null.
                                line = "Dfs0 data of type = " + (myType == null ? null : myType.ToString()) + " is not recognized";
                                doContinue = false;
                            }
                        }
                        // Only the first element of each item's data is kept, converted to float,
                        // so double values lose precision.
                        Values[i, t] = Convert.ToSingle(dataValues.Data.GetValue(0));
                        if (float.IsNaN(Values[i, t])) Values[i, t] = NoDataValue;
                    }
                }
            }
            // Minimum, maximum and missing counts are refreshed only after a complete read.
            if (doContinue) this.GetParam();
            OkValues = doContinue;
            return line;
        }
        //--------------------------------------------

        // Get time series for selected item
        // okConvertToBase = true ==> time series converted to the Unit index = 0 (SI unit or consistent with the Unit indexing from eumUnit)
        // okConvertToBase = false ==> original values
        public float[] GetTS(bool okConvertToBase)
        {
            // Starts with every entry set to NoDataValue, so an out-of-range kI returns an
            // all-missing series after the error box.
            float[] Val;
            Val = Math1D.Uniform(nT, NoDataValue);
            if (kI < nI)
            {
                float conversionFactor;
                if (okConvertToBase)
                { conversionFactor = Convert.ToSingle(eumUtil.ConvertToBase(QuantityI[kI].Unit, 1)); }
                else { conversionFactor = 1f; }
                if (kI < nI)
                {
                    // The matrix is loaded lazily; this needs Dfs0File still open at its first
                    // step.
                    if (!OkValues) ReadMatrix();
                    for (int t = 0; t < nT; t++)
                    {
                        Val[t] = Values[kI, t];
                        // Missing values are left unscaled so they still equal NoDataValue for
                        // later checks.
                        if (Val[t] != NoDataValue) Val[t] = Val[t] * conversionFactor;
                    }
                }
            }
            else
            {
                MessageBox.Show("Error while trying to access item # " + (kI + 1).ToString() + " in file '" + FileName + "' with a total of " + nI.ToString() + " items.", "Error notification",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Val;
        }
        //---------------------------------------------------
        //---------------------------------------------------

        // Get time series for selected item (valid values only)
        // okConvertToBase = true ==> time series converted to the Unit index = 0 (SI unit or consistent with the Unit indexing from eumUnit)
        // okConvertToBase = false ==> original values
        public void GetTSValid(bool okConvertToBase, out DateTime[] T1, out float[] X1, out int nT1)
        {
            // The unit-converted series and the time axis go to Math1D.DeleteRepeated with the
            // delete value; its return becomes nT1, the count of entries placed in X1 and T1.
            float[] X;
            X = this.GetTS(okConvertToBase);
            nT1 = Math1D.DeleteRepeated(X, T, NoDataValue, out X1, out T1);
        }
        //---------------------------------------------------
        //---------------------------------------------------
        public void Close()
        {
            // Errors from closing are ignored, and the field is kept, so a later call tries to
            // close the same handle again.
            if (Dfs0File != null)
            {
                try { Dfs0File.Close(); }
                catch { }
            }
        }
        //---------------------------------------------------
        //  Gets minimum, maximum and amount of no data values
        //---------------------------------------------------                
        public void GetParam()
        {
            // Needs Values filled for all nI items and nT steps; the three arrays are rebuilt on
            // each call.
            Vmin = new float[nI];
            Vmax = new float[nI];
            nNoData = new int[nI];
            for (int i = 0; i < nI; i++)
            {
                // Counts valid values so the first one seeds both extremes, e.g. [missing, 3, 1,
                // 5] gives nNoData 1, Vmin 1 and Vmax 5.
                int j = 0;
                for (int t = 0; t < nT; t++)
                {
                    if (Values[i, t] == NoDataValue)
                    {
                        nNoData[i]++;
                    }
                    else
                    {
                        j++;
                        if (j == 1)
                        {
                            Vmin[i] = Values[i, t];
                            Vmax[i] = Values[i, t];
                        }
                        else
                        {
                            if (Vmin[i] > Values[i, t]) Vmin[i] = Values[i, t];
                            if (Vmax[i] < Values[i, t]) Vmax[i] = Values[i, t];
                        }
                    }
                }
            }
        }
        //---------------------------------------------------
        //  Builds an empty dfs0 files with header consistent
        //  with current nT, dT, and nI
        //  returns true, if header is OK, false otherwise
        //---------------------------------------------------
        public bool CreateEmptyFile(string fileTitle, string appTitle, int appVersionNo,
            bool okForceOverWrite)
        {
            // An existing file is deleted first, after asking the user unless okForceOverWrite is
            // set; a refusal or a failed delete returns false before anything is built.
            if (File.Exists(Path.Combine(FilePath, FileName)))
            {
                if (!okForceOverWrite)
                {
                    if (MessageBox.Show("Do you want to overwrite the file " + FileName + Environment.NewLine +
                        "at " + FilePath, "Overwrite file notification",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        return false;
                    }
                }
                try
                {
                    File.Delete(Path.Combine(FilePath, FileName));
                }
                catch
                {
                    return false;
                }
            }

            DfsFactory factory = new DfsFactory();

            Builder = DfsBuilder.Create(fileTitle, appTitle, appVersionNo);
            Builder.SetDataType(dataType);

            // The double delete value is set from the same float NoDataValue as the float one.
            Builder.DeleteValueDouble = NoDataValue;

            // set the geo projection to undefined
            Builder.SetGeographicalProjection(factory.CreateProjectionUndefined());
            // The axis is built from the header fields; calendar axes need T[0], so T must hold at
            // least one entry. Any other axis type returns false before a file is created.
            if (TType == TimeAxisType.CalendarEquidistant)                                          // TemporalEqCalendarAxis
            {
                Builder.SetTemporalAxis(factory.CreateTemporalEqCalendarAxis(TUnit, T[0], T0, dT));
            }
            else if (TType == TimeAxisType.CalendarNonEquidistant)                                     // TemporalNonEqCalendarAxis
            {
                // Non-equidistant axes have no step, so each step's time comes from the time
                // argument of every WriteItemTimeStepNext call.
                Builder.SetTemporalAxis(factory.CreateTemporalNonEqCalendarAxis(TUnit, T[0]));
            }
            else if (TType == TimeAxisType.TimeEquidistant)                                          // TemporalEqTimeAxis
            {
                Builder.SetTemporalAxis(factory.CreateTemporalEqTimeAxis(TUnit, T0, dT));
            }
            else if (TType == TimeAxisType.TimeNonEquidistant)                                          // TemporalNonEqTimeAxis
            {
                Builder.SetTemporalAxis(factory.CreateTemporalNonEqTimeAxis(TUnit));
            }
            else { return false; }

            Builder.SetItemStatisticsType(StatType.RegularStatistics);

            Builder.DeleteValueFloat = NoDataValue;

            // Every item is declared as float with a zero-dimensional axis, one per name in NameI.
            for (int i = 0; i < nI; i++)
            {
                DfsDynamicItemBuilder item = Builder.CreateDynamicItemBuilder();
                item.Set(NameI[i], QuantityI[i], DfsSimpleType.Float);
                item.SetValueType(DataValueTypeI[i]);
                item.SetAxis(factory.CreateAxisEqD0());
                item.SetReferenceCoordinates(1, 2, 3);
                Builder.AddDynamicItem(item.GetDynamicItemInfo());
            }

            try
            {
                // The created file stays open in Dfs0File for WriteValue or WriteMatrix; the
                // caller closes it afterwards.
                Builder.CreateFile(Path.Combine(FilePath, FileName));
                Dfs0File = Builder.GetFile();

                // Get some output file info to check delete value
                IDfsFileInfo dfsFileInfo = Dfs0File.FileInfo;
                // The delete value is read back from the new file so later comparisons use exactly
                // what the file stores.
                NoDataValue = dfsFileInfo.DeleteValueFloat;
                return true;
            }
            catch
            {
                return false;
            }
        }
        //---------------------------------------------------
        //  Write data into a new Dfs0 file
        //  Open Output File before calling this void
        //  Close output file after calling this void
        //---------------------------------------------------

        // write the selected item to file
        public void WriteValue()
        {
            // The local array hides the Values field; only the single Value is written, and each
            // call advances to the next item, so calls must follow the item-within-step order.
            // Time is kT times dT, e.g. 3 times 3600 gives 10800 seconds.
            Array Values = new float[1];
            Values.SetValue(Value, 0);
            Dfs0File.WriteItemTimeStepNext(kT * dT, Values);
        }
        //---------------------------------------------------

        // write all items to file at once
        public void WriteMatrix(bool okCodeVerified, int nIMaxFree, int nTMaxFree)
        {
            // Values are written in the same step-then-item order in which ReadMatrix reads them.
            bool okEquidistant = (TType == TimeAxisType.CalendarEquidistant) || (TType == TimeAxisType.TimeEquidistant);
            if (OkDouble) // if data is double
            {
                double[] Xval = new double[1];
                for (int t = 0; t < nT; t++)
                {
                    for (int i = 0; i < nI; i++)
                    {
                        double X = Values[i, t];
                        // Unless okCodeVerified is set, only items below nIMaxFree and steps below
                        // nTMaxFree keep their values; with limits 2 and 100, item 2 or step 100
                        // is written as NoDataValue, so the file keeps its full shape.
                        if (okCodeVerified || (i < nIMaxFree && t < nTMaxFree))
                        {
                            // NaN and infinite values are written as NoDataValue rather than
                            // passed to the file.
                            if (!double.IsNaN(X) && !double.IsInfinity(X)) Xval[0] = X;
                            else Xval[0] = NoDataValue;
                        }
                        else
                        {
                            Xval[0] = NoDataValue;
                        }
                        if (okEquidistant)
                        {
                            // Equidistant axes take their times from the header, so 0 is passed as
                            // the time.
                            Dfs0File.WriteItemTimeStepNext(0, Xval);
                        }
                        else
                        {
                            // Offset of this step from T[0] in seconds, e.g. a step 90 minutes
                            // after T[0] gives 5400.
                            Dfs0File.WriteItemTimeStepNext(T[t].Subtract(T[0]).TotalSeconds, Xval); // time in Seconds, MIKE will convert to actual time and time step
                        }
                    } // item loop
                } // time step loop
            }
            else // if data is float
            {
                // Same loop for float data: same order, limits and replacements as the double
                // branch.
                float[] Xval = new float[1];
                for (int t = 0; t < nT; t++)
                {
                    for (int i = 0; i < nI; i++)
                    {
                        float X = Values[i, t];
                        if (okCodeVerified || (i < nIMaxFree && t < nTMaxFree))
                        {
                            if (!float.IsNaN(X) && !float.IsInfinity(X)) Xval[0] = X;
                            else Xval[0] = NoDataValue;
                        }
                        else
                        {
                            Xval[0] = NoDataValue;
                        }
                        if (okEquidistant)
                        {
                            Dfs0File.WriteItemTimeStepNext(0, Xval);
                        }
                        else
                        {
                            Dfs0File.WriteItemTimeStepNext(T[t].Subtract(T[0]).TotalSeconds, Xval); // time in Seconds, MIKE will convert to actual time and time step
                        }
                    } // item loop
                } // time step loop
            }
        } // end of void
        //---------------------------------------------------

        // create DAILY averages
        public static bool CreateDailyAve(string sP, string sF, string sFda, bool okCodeVerified, int nIMaxFree, int nTMaxFree)
        {
            // Reads sF from folder sP and leaves it open for ReadMatrix; returns false if the
            // header or the values cannot be read.
            DFS0_2019r Dfs0Su = new DFS0_2019r(sP, sF, false);
            if (!Dfs0Su.OkHeader) return false;

            Dfs0Su.ReadMatrix();
            if (!Dfs0Su.OkValues) return false;

            DFS0_2019r Dfs0Sud = new DFS0_2019r();
            Dfs0Sud.FileName = sFda;
            Dfs0Sud.FilePath = sP;

            // The header is copied by reference, so the new object shares the item arrays with the
            // source.
            Dfs0Sud.T0 = Dfs0Su.T0;
            // Set to one day whatever the source axis type, and used as the step when an
            // equidistant axis is written.
            Dfs0Sud.dT = 86400;    // daily
            Dfs0Sud.T = Dfs0Su.T;
            Dfs0Sud.TType = Dfs0Su.TType;
            Dfs0Sud.TUnit = Dfs0Su.TUnit;
            Dfs0Sud.NoDataValue = Dfs0Su.NoDataValue;
            Dfs0Sud.nI = Dfs0Su.nI;
            Dfs0Sud.NameI = Dfs0Su.NameI;
            Dfs0Sud.QuantityI = Dfs0Su.QuantityI;
            Dfs0Sud.DataValueTypeI = Dfs0Su.DataValueTypeI;
            Dfs0Sud.ListI = Dfs0Su.ListI;
            Dfs0Sud.OkHeader = true;
            Dfs0Sud.OkDouble = Dfs0Su.OkDouble;

            // DailyAverage returns the new step count and replaces both the matrix and the time
            // axis of the output object.
            Dfs0Sud.nT = Math1D.DailyAverage(Dfs0Su.Values, Dfs0Su.T, Dfs0Su.NoDataValue, out Dfs0Sud.Values, out Dfs0Sud.T);
            Dfs0Sud.OkValues = true;

            // Writes sFda in the same folder, overwriting any existing file without asking; a
            // failed build returns false.
            if (Dfs0Sud.CreateEmptyFile("Daily Average", "DFS0_2012r", 1, true))
            {
                Dfs0Sud.WriteMatrix(okCodeVerified, nIMaxFree, nTMaxFree);
                Dfs0Sud.Dfs0File.Close();
            }
            else return false;
            return true;
        }
        //---------------------------------------------------

        // time resampling - from original to time axis T0
        // Provides interpolated values only inside nT of original data
        public float[,] TResample(DateTime[] T0)
        {
            // The parameter T0 hides the T0 field inside this method. Requires Values loaded, nT
            // of at least 2 and the new axis ascending, because kT only moves forward and is reset
            // just once per item.
            int nT0 = T0.Length;
            float[,] X = new float[nI, nT0];
            for (int i = 0; i < nI; i++)
            {
                kT = 0;
                for (int t = 0; t < nT0; t++) // new time axis
                {
                    // New times outside the range from T[0] to T[nT-1] become NoDataValue, so
                    // nothing is extrapolated.
                    if (T0[t] < T[0] || T0[t] > T[nT - 1]) X[i, t] = NoDataValue;
                    else
                    {
                        while ((kT < nT - 1) && (T[kT + 1] < T0[t])) kT++;
                        // Either bracketing value missing makes the result missing, even when the
                        // new time hits a step exactly; e.g. 00:30 between steps at 00:00 and
                        // 01:00 is interpolated by Math0D.Interpolate only when both are valid.
                        if (Values[i, kT] == NoDataValue || Values[i, kT + 1] == NoDataValue) X[i, t] = NoDataValue;
                        else if (T0[t] == T[kT]) X[i, t] = Values[i, kT];
                        else if (T0[t] == T[kT + 1]) X[i, t] = Values[i, kT + 1];
                        else X[i, t] = (float)Math0D.Interpolate(T0[t], T[kT], Values[i, kT], T[kT + 1], (double)Values[i, kT + 1]);
                    }
                }
            }
            return X;
        }
        //---------------------------------------------------

        public bool Compare(DFS0_2019r comp)
        {
            // Header fields are compared one by one, returning false at the first difference; the
            // matrices are compared only after the whole header matches.
            if (!FileName.Equals(comp.FileName)) return false;

            if (nT != comp.nT) return false;
            if (T0 != comp.T0) return false;
            if (dT != comp.dT) return false;
            // nT already matched, but comp.T is checked for length so a shorter array returns
            // false instead of throwing.
            for (int j = 0; j < T.Length; j++)
            {
                if (j >= comp.T.Length) return false;
                if (!T[j].Equals(comp.T[j])) return false;
            }
            if (!TType.Equals(comp.TType)) return false;
            if (!TUnit.Equals(comp.TUnit)) return false;
            if (NoDataValue != comp.NoDataValue) return false;
            if (nI != comp.nI) return false;
            if (nI > 0)
            {
                for (int i = 0; i < NameI.Length; i++)
                {
                    if (!NameI[i].Equals(comp.NameI[i])) return false;
                    if (!QuantityI[i].Item.Equals(comp.QuantityI[i].Item)) return false;
                    if (!QuantityI[i].ItemDescription.Equals(comp.QuantityI[i].ItemDescription)) return false;
                    if (!QuantityI[i].ItemInt.Equals(comp.QuantityI[i].ItemInt)) return false;
                    if (!QuantityI[i].Unit.Equals(comp.QuantityI[i].Unit)) return false;
                    if (!QuantityI[i].UnitAbbreviation.Equals(comp.QuantityI[i].UnitAbbreviation)) return false;
                    if (!QuantityI[i].UnitDescription.Equals(comp.QuantityI[i].UnitDescription)) return false;
                    if (!QuantityI[i].UnitInt.Equals(comp.QuantityI[i].UnitInt)) return false;
                    if (!DataValueTypeI[i].Equals(comp.DataValueTypeI[i])) return false;
                    if (!ListI[i].Equals(comp.ListI[i])) return false;
                }
            }
            // Both matrices are reloaded, so both files must still be open at their first step for
            // the sequential reads.
            ReadMatrix();
            comp.ReadMatrix();
            for (int i = 0; i < nI; i++)
            {
                for (int t = 0; t < nT; t++)
                {
                    if (0 <= i && i < comp.nI && 0 <= t && t < comp.nT)
                    {
                        // A value pair fails only when it differs by more than 0.1 and also after
                        // rounding to 3 decimals, e.g. 5.00 against 5.05 passes and 100.0 against
                        // 100.2 fails.
                        if (Math.Abs(Values[i, t] - comp.Values[i, t]) > .1
                        && Math.Round(Values[i, t], 3) != Math.Round(comp.Values[i, t], 3))
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                } // time
            } // item
            return true;
        } // end of function


        // compares two dfs0 output files
        //true if the two file matches exactly
        //false if the files differs in any respect
        public static bool Compare(string fn, string path1, string path2)
        {
            // Opens the same file name in two folders and keeps both open so Compare can read
            // their matrices.
            DFS0_2019r cf1 = new DFS0_2019r();
            cf1.FileName = fn;
            cf1.FilePath = path1;
            cf1.ReadHeader(false);

            DFS0_2019r cf2 = new DFS0_2019r();
            cf2.FileName = fn;
            cf2.FilePath = path2;
            cf2.ReadHeader(false);

            try
            {
                // Short-circuiting runs the full comparison only when both headers were read, and
                // finally closes both handles whether it returns or throws.
                return cf1.OkHeader && cf2.OkHeader && cf1.Compare(cf2);
            }
            finally
            {
                cf1.Close();
                cf2.Close();
            }
        }



    } // end of class
} // end of namespace
