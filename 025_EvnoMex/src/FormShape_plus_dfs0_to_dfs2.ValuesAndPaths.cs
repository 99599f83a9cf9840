/*
 * Turns a shapefile's attribute table into values for a dfs2 output grid. Each feature gets either
 * one constant value read from a chosen column, or a time series read from a dfs0 file whose path,
 * name and item can come from table columns. GetValuesDfs0 fills a features-by-time-steps matrix
 * on the time axis of the shared _dfs2FileOut. It also sets item names, quantities and value types
 * on _dfs0FileOut, sets chart entries in _MHtml, and logs one summary row per feature.
 * SaveDfs0ValuesToCsv then writes that matrix, using the _dfs0FileOut names as column headers, so
 * it belongs after GetValuesDfs0. The remaining handlers keep combo boxes, checkboxes and file
 * dialogs in step, doing nothing while _okChanging is true, and the closing handler closes the log
 * and dfs2 files.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using DotSpatial.Topology;
using DotSpatial.Data;

namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2 : Form
    {
        /// <summary>
        /// Returns one value per shapefile row, taken from the column picked in
        /// comboBox_ValueSourceF and parsed with the invariant culture, so decimals must use a
        /// point. Cells that fail to parse, and cells equal to the no-data value typed in
        /// textBox_NoDataSourceF, become NoData0 and are counted for the log.
        /// </summary>
        private float[] GetValuesConstant(float NoData0)
        {
            //Use only constant (same for all files values)
            _logfile.WriteLine("Extracting constant values from shape file ...");
            toolStripStatusLabel1.Text = "Extracting values from shape file ...";
            Application.DoEvents();

            float z_NoData;
            // If the no-data text box does not parse, yesNoData is false and only unparsable cells
            // are replaced.
            bool yesNoData = Single.TryParse(textBox_NoDataSourceF.Text, out z_NoData);
            float[] valuesFromShape = new float[_nXYfs];
            var dataRows = _fs.DataTable;
            int nNaNs = 0;
            for (int i=0; i< _nXYfs; i++)
            {
                object[] vals = dataRows.Rows[i].ItemArray;
                string stemp;
                try
                {
                    stemp = vals[comboBox_ValueSourceF.SelectedIndex].ToString();
                    valuesFromShape[i] = Single.Parse(stemp, CultureInfo.InvariantCulture);
                    // Exact float comparison: with -9999 in the text box, a cell "-9999" becomes
                    // NoData0, but "-9999.5" stays as it is.
                    if (yesNoData)
                        if (valuesFromShape[i] == z_NoData)
                        {
                            valuesFromShape[i] = NoData0;
                            nNaNs++;
                        }
                }
                catch
                {
                    // Reached for a null cell, no selected column (index -1) or text that is not a
                    // number; any of these marks the row as no data.
                    valuesFromShape[i] = NoData0;
                    nNaNs++;
                }
            }
            _logfile.WriteLine("  Number of No Data Values = " + nNaNs + " out of " + _nXYfs);
            return valuesFromShape;
        }

        /// <summary>
        /// Builds a matrix indexed [feature, output time step], pre-filled with NoData0 so rows
        /// whose dfs0 file cannot be read stay as no data. nItemsRead counts features with at least
        /// one valid value. nNoData counts no-data cells only in rows whose file was actually read,
        /// so failed rows add nothing to it.
        /// </summary>
        private float[,] GetValuesDfs0(float NoData0, out int nItemsRead, out int nNoData)
        {
            //Using both constant and different time dependent value from dfs0 files
            _logfile.WriteLine("Extracting time-varying values from dfs0 files ...");
            float[,] valuesDfs0 = Math2D.Uniform(_nXYfs, _dfs2FileOut.nT, NoData0);
            nItemsRead = 0;
            nNoData = 0;

            //default values
            string pathDfs0 = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString(); ;
            // These defaults carry across loop iterations; a column-driven value replaces them for
            // a row and falls back to the form value only when reading the cell fails.
            string nameDfs0 = textBox_Dfs0NameIn.Text;
            int itemDfs0 = (int)numericUpDown_Dfs0ItemIn.Value;
            double dayGap = 0;
            Math0D.TryParse(textBox_gapDays.Text, 1, ref dayGap);
            // Half the smaller of the gap setting and the output step, in days: with a 2-day gap
            // and a daily output step, min(2, 1) / 2 = 0.5.
            double dtGap = Math.Min(dayGap, _dfs2FileOut.dT / 86400) / 2; //in days
            // With running-average gap filling on, the half-window is raised to at least half a
            // day.
            dtGap = checkBox_RA.Checked && (dtGap < 0.5) ? 0.5 : dtGap;

            //convert output dfs2 time range to total days with respect to the first date
            double[] TtotalDaysDfs2 = new double[_dfs2FileOut.nT];
            // Output times become day offsets from the first step; hourly steps give 0, 1/24, 2/24
            // and so on.
            for (int i = 0; i < _dfs2FileOut.nT; i++)
                TtotalDaysDfs2[i] = _dfs2FileOut.T[i].Subtract(_dfs2FileOut.T[0]).TotalDays;

            // One output item per shapefile feature, so item n of _dfs0FileOut matches row n of
            // the table.
            _dfs0FileOut.nI = _nXYfs;
            _dfs0FileOut.NameI = new string[_dfs0FileOut.nI];
            _dfs0FileOut.QuantityI = new DHI.Generic.MikeZero.eumQuantity[_dfs0FileOut.nI];
            _dfs0FileOut.DataValueTypeI = new DHI.Generic.MikeZero.DFS.DataValueType[_dfs0FileOut.nI];
            for (int n = 0; n < _dfs0FileOut.nI; n++)
            {
                _dfs0FileOut.NameI[n] = "item " + n;
                // When a single dfs0 input was loaded, the quantity of its selected item kI is
                // given to every feature; otherwise it stays undefined unless a per-row file
                // supplies one below.
                if (_dfs0FileIn.OkHeader)
                {//dfs0 input files were available
                    _dfs0FileOut.QuantityI[n] = _dfs0FileIn.QuantityI[_dfs0FileIn.kI];
                    // Rebuilding the quantity from its item alone keeps only the item type and
                    // drops the stored unit.
                    if (checkBox_ConvertUnitsSI.Checked) //convert to SI units (default)
                        _dfs0FileOut.QuantityI[n] = new DHI.Generic.MikeZero.eumQuantity(_dfs0FileOut.QuantityI[n].Item);
                }
                else//no file as input
                    _dfs0FileOut.QuantityI[n] = DHI.Generic.MikeZero.eumQuantity.UnDefined;
                _dfs0FileOut.DataValueTypeI[n] = DHI.Generic.MikeZero.DFS.DataValueType.Instantaneous;
            }
            _logfile.WriteLine("Symbology in table header:");
            _logfile.WriteLine("  ID: file name number");
            _logfile.WriteLine("  dfs0_FN: dfs0 file name");
            _logfile.WriteLine("  NoT: number of time steps total");
            _logfile.WriteLine("  start_Date, end_date: start date, end_date of the values");
            _logfile.WriteLine("  No0: number of values in time range with data values");
            _logfile.WriteLine("  No1: number of values in time range after interpolation and gap filling");
            _logfile.WriteLine("  No1T: maximum number of values in time range");
            _logfile.WriteLine("  Zmin, Zmax: range of values after interpolation and gap filling");
            // Column order matches the summary string built after each feature is read.
            _logfile.WriteLine("ID, dfs0_FN, NoT, start_Date, end_date, No0, No1, No1T, Zmin, Zmax");

            var dataRows = _fs.DataTable;
            // One reader is reused for all rows; it is closed after each file that exists.
            DFS0_2016r dfs0FileIn = new DFS0_2016r();
            DateTime tS = DateTime.Now;
            for (int i = 0; i < _nXYfs; i++)
            {
                //progress bar
                string s = "Extracting values from dfs0 file " + (i + 1).ToString("0") + "/" + _nXYfs.ToString("0");
                // The remaining-time estimate needs at least one finished row, so the first row
                // shows none.
                if (i>0)
                    s = s + ". Remaining " + Math0D.GetRemainingTime(i, _nXYfs, tS);
                s = s + "...";
                toolStripStatusLabel1.Text = s;
                Application.DoEvents();
                
                //update dfs0 file info
                object[] vals = dataRows.Rows[i].ItemArray;
                if (checkBox_dfs0Path.Checked)
                {
                    try
                    {
                        // The path is prefix + cell + suffix; with prefix "obs\" and cell "st01"
                        // it becomes "obs\st01".
                        pathDfs0 = textBox_dfs0PathStart.Text + vals[comboBox_dfs0Path.SelectedIndex] + textBox_dfs0PathEnd.Text;
                    }
                    catch
                    {
                        pathDfs0 = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
                        _logfile.WriteLine("  Error reading dfs0 File Path in row index = " + i);
                    }
                }
                if (checkBox_dfs0Name.Checked)
                {
                    try
                    {
                        nameDfs0 = textBox_dfs0NameStart.Text + vals[comboBox_dfs0Name.SelectedIndex] + textBox_dfs0NameEnd.Text;
                    }
                    catch
                    {
                        nameDfs0 = textBox_Dfs0NameIn.Text;
                        _logfile.WriteLine("  Error reading dfs0 File Name in row index = " + i.ToString("0"));
                    }
                }
                if (checkBox_dfs0Item.Checked)
                {
                    // The item number is 1-based here; a cell that is not an integer falls back to
                    // the numeric box value.
                    if (!int.TryParse(vals[comboBox_dfs0Item.SelectedIndex].ToString(), out itemDfs0))
                    {
                        itemDfs0 = (int)numericUpDown_Dfs0ItemIn.Value;
                        _logfile.WriteLine("  Error reading dfs0 File Item in row index = " + i.ToString("0"));
                    }
                }

                // A missing file leaves this feature's row at NoData0 and only logs an error.
                if (File.Exists(Path.Combine(pathDfs0, nameDfs0)))
                {
                    //update dfs0 data
                    dfs0FileIn.FileName = nameDfs0;
                    dfs0FileIn.FilePath = pathDfs0;
                    dfs0FileIn.ReadHeader(); //reads the whole file now
                    if (dfs0FileIn.OkHeader)
                    {
                        dfs0FileIn.ReadMatrix(); //tries to read the whole file now
                        if (dfs0FileIn.OkValues)
                        {
                            // Rejects item numbers outside 1..nI; asking for item 3 in a file with
                            // 2 items logs an error instead.
                            if (0 < itemDfs0 && itemDfs0 <= dfs0FileIn.nI)
                            {
                                // Becomes the CSV column header, in the form "name; item; item
                                // name".
                                _dfs0FileOut.NameI[i] = nameDfs0 + "; " + itemDfs0.ToString("0") + "; " + dfs0FileIn.NameI[itemDfs0 - 1];
                                // A per-row quantity is used only when no shared dfs0 input header
                                // was loaded.
                                if (!_dfs0FileIn.OkHeader)
                                {
                                    _dfs0FileOut.QuantityI[i] = dfs0FileIn.QuantityI[itemDfs0 - 1];
                                    if (checkBox_ConvertUnitsSI.Checked) //convert to SI units (default)
                                        _dfs0FileOut.QuantityI[i] = new DHI.Generic.MikeZero.eumQuantity(_dfs0FileOut.QuantityI[i].Item);
                                }
                                _dfs0FileOut.DataValueTypeI[i] = dfs0FileIn.DataValueTypeI[itemDfs0 - 1];
                                //for displaying results in the chart of the MDD file
                                _MHtml.graphTitle1[i] = nameDfs0;
                                // Both chart series slots point to the same file and item.
                                _MHtml.graphObsFile[i][0] = RelativePath.FindRelativePathDHI(_MHtml.pathHtmlFiles, Path.Combine(pathDfs0, nameDfs0));
                                _MHtml.graphObsItem[i][0] = itemDfs0;
                                _MHtml.graphObsFile[i][1] = _MHtml.graphObsFile[i][0];
                                _MHtml.graphObsItem[i][1] = _MHtml.graphObsItem[i][0];

                                // Selects the 0-based item that GetTS returns.
                                dfs0FileIn.kI = itemDfs0 - 1;
                                double[] values = Math1D.ToDouble(dfs0FileIn.GetTS(checkBox_ConvertUnitsSI.Checked));
                                // Dfs0 times are offset from the same origin as the output times,
                                // so both axes can be compared directly.
                                double[] TtotalDaysDfs0 = Math1D.ToTotalDays(dfs0FileIn.T, _dfs2FileOut.T[0]);

                                //count number of data within range of dfs2 output
                                int nOK = 0;
                                // No0 counts valid samples that fall between the first and last
                                // output times, both ends included.
                                for (int t = 0; t < dfs0FileIn.nT; t++)
                                {
                                    if (values[t] != dfs0FileIn.NoDataValue)
                                        if (TtotalDaysDfs0[t] >= 0 && dfs0FileIn.T[t].Subtract(_dfs2FileOut.T[_dfs2FileOut.nT - 1]).TotalDays <= 0)
                                            nOK++;
                                }
                                //extract only values within required time range (also detect on no-data-values)
                                double[] v = Math1D.Resampling(values, TtotalDaysDfs0, TtotalDaysDfs2, _dfs2FileOut.dT/86400, dtGap, dfs0FileIn.NoDataValue);
                                // Gap filling runs only when it is enabled and the resampled
                                // series still holds no-data values, compared to 4 digits.
                                if (checkBox_RA.Checked && Math1D.CountIf(v, nDigitsPrecision: 4, dfs0FileIn.NoDataValue) > 0)
                                {//gap filling using running average
                                    // Number of whole days spanned by the file, rounded up: a
                                    // 2.25-day span gives 3, and a single-instant file gives 0,
                                    // raised to 1.
                                    int n = (int)Math.Ceiling(dfs0FileIn.T[dfs0FileIn.nT - 1].Subtract(dfs0FileIn.T[0]).TotalDays);
                                    if (n == 0) n = 1;
                                    double[] values1D = new double[n];
                                    double[] TobsJD = new double[n];
                                    DateTime[] TobsDT = new DateTime[n];
                                    // The daily grid starts at midnight of the file's first date;
                                    // TobsJD holds its offsets from the first output time, one day
                                    // apart, so an output start at 06:00 that day gives TobsJD[0]
                                    // = -0.25.
                                    TobsDT[0] = new DateTime(dfs0FileIn.T[0].Year, dfs0FileIn.T[0].Month, dfs0FileIn.T[0].Day);
                                    for (int t = 0; t < n; t++)
                                    {
                                        values1D[t] = dfs0FileIn.NoDataValue;
                                        TobsDT[t] = TobsDT[0].AddDays(t);
                                        TobsJD[t] = (t == 0) ? TobsDT[0].Subtract(_dfs2FileOut.T[0]).TotalDays : TobsJD[t - 1] + 1;
                                    }
                                    // The raw series is resampled onto the daily grid, then used
                                    // with the running-average window from numericUpDown_RA to
                                    // fill gaps in v on the output times.
                                    double[] values1DR = Math1D.Resampling(values, TtotalDaysDfs0, TobsJD, _dfs2FileOut.dT / 86400, dtGap, dfs0FileIn.NoDataValue);
                                    v = Math1D.GapFillingJD(values1DR, TobsDT, v, _dfs2FileOut.T, (int)numericUpDown_RA.Value, dfs0FileIn.NoDataValue);
                                }

                                int noVals = 0;
                                double min = Double.MaxValue, max = Double.MinValue;
                                // Copies into the float matrix; min, max and No1 (noVals) take
                                // only values that are not no data.
                                for (int t = 0; t < _dfs2FileOut.nT; t++)
                                {
                                    if (v[t] == dfs0FileIn.NoDataValue)
                                    {
                                        valuesDfs0[i, t] = NoData0;
                                        nNoData++;
                                    }
                                    else
                                    {
                                        valuesDfs0[i, t] = Convert.ToSingle(v[t]);
                                        if (min > v[t]) min = v[t];
                                        if (max < v[t]) max = v[t];
                                        noVals++;
                                    }
                                }
                                // Start and end dates are left blank when the file has no time
                                // steps.
                                string s2 = (i + 1).ToString("##0") + ", " + nameDfs0 + ", " + dfs0FileIn.nT.ToString("0") + ", " + 
                                    ((dfs0FileIn.nT > 0) ? dfs0FileIn.T[0].ToString("g", DateTimeFormatInfo.InvariantInfo) : "") + ", " +
                                    ((dfs0FileIn.nT > 0) ? dfs0FileIn.T[dfs0FileIn.nT-1].ToString("g", DateTimeFormatInfo.InvariantInfo) : "") + ", " +
                                    nOK.ToString("0") + ", " + noVals.ToString("0") + ", " + _dfs2FileOut.nT.ToString("0");
                                // Min and max are logged, and the feature counts as read, only if
                                // at least one output step got a value.
                                if (noVals > 0)
                                {
                                    s2 = s2 + ", " + min.ToString() + ", " + max.ToString();
                                    nItemsRead++;
                                }
                                _logfile.WriteLine(s2);
                            }
                            else
                                _logfile.WriteLine("  Error reading dfs0 File values (Item Number higher than existing) in row index = " + i.ToString("0"));
                        }
                        else
                            _logfile.WriteLine("  Error reading dfs0 File values in row index = " + i.ToString("0"));
                    }
                    else
                        _logfile.WriteLine("  Error reading dfs0 File header in row index = " + i.ToString("0"));
                    dfs0FileIn.Close();
                }
                else
                    _logfile.WriteLine("  Error: In row index =" + i.ToString("0") + ", '" + Path.Combine(pathDfs0, nameDfs0) + "' does not exist.");
                // Advances once per feature, failed or not.
                toolStripProgressBar1.Value += 1;
                Application.DoEvents();
            }
            return valuesDfs0;
        }

        private void numericUpDown_Dfs0ItemIn_ValueChanged(object sender, EventArgs e)
        {
            UpdateItem();
        }

        /// <summary>
        /// Writes rootName.csv in the output dfs2 folder, overwriting any existing file. It has a
        /// Date column and one column per feature headed by _dfs0FileOut.NameI, with one line per
        /// output time step, so the [feature, time] matrix is written transposed. Any exception
        /// logs "not written." and returns false.
        /// </summary>
        private bool SaveDfs0ValuesToCsv(string rootName, float[,] valuesDfs0)
        {
            string fileOut = rootName + ".csv";
            string s = "Writing " + fileOut + " ...";
            _logfile.WriteLine(s);
            toolStripStatusLabel1.Text = s;
            Application.DoEvents();
            try
            {
                StreamWriter csvFile = new StreamWriter(Path.Combine(_dfs2FileOut.FilePath, fileOut), false);
                s = "Date";
                for (long j = 0; j < _nXYfs; j++)
                    s = s + "," + _dfs0FileOut.NameI[j];
                csvFile.WriteLine(s);
                for (long i = 0; i < _dfs2FileOut.nT; i++)
                {
                    // Dates are written in the current culture, and values in the invariant
                    // culture, so their decimal separator never clashes with the comma field
                    // delimiter.
                    s = _dfs2FileOut.T[i].ToString(CultureInfo.CurrentCulture);
                    for (long j = 0; j < _nXYfs; j++)
                        s = s + "," + valuesDfs0[j, i].ToString(CultureInfo.InvariantCulture);
                    csvFile.WriteLine(s);
                }
                csvFile.Close();
            }
            catch
            {
                _logfile.WriteLine("  not written.");
                return false;
            }
            return true;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //reset progress bar when changing tab pages
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = "";
        }

        /// <summary>
        /// Gives each file dialog that has no initial folder yet the given folder, so the first
        /// non-empty folder passed in sticks; null or empty input changes nothing.
        /// </summary>
        private void UpdateInitialDir(string sDir)
        {
            if (!String.IsNullOrEmpty(sDir))
            {
                if (openFileDialog_ShpFileIn.InitialDirectory.Length == 0)
                    openFileDialog_ShpFileIn.InitialDirectory = sDir;
                if (openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0)
                    openFileDialog_Dfs0FileIn.InitialDirectory = sDir;
                if (openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0)
                    openFileDialog_Dfs2FileIn.InitialDirectory = sDir;
                if (openFileDialog_Dfs2FileOut.InitialDirectory.Length == 0)
                    openFileDialog_Dfs2FileOut.InitialDirectory = sDir;
            }
        }

        /// <summary>
        /// Picking a new shapefile folder clears the file name and opens the browse handler
        /// directly, except during programmatic changes.
        /// </summary>
        private void comboBox_ShpPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            { 
                textBox_ShpNameIn.Text = "";
                button_ShpFileIn_Click(null, null);
            }    
        }

        private void comboBox_Dfs0PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_Dfs0NameIn.Text = "";
                button_Dfs0FileIn_Click(null, null);
            }
        }

        private void comboBox_Dfs2PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_Dfs2NameIn.Text = "";
                button_Dfs2FileIn_Click(null, null);
            }
        }

        private void comboBox_Dfs2PathOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The output folder follows the selection at once and is where SaveDfs0ValuesToCsv
            // writes.
            _dfs2FileOut.FilePath = comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
        }

        private void comboBox_ValueSourceF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a column also switches the value source to "from shapefile".
            if (!_okChanging) radioButton_ValueSourceF.Checked = true;
        }

        /// <summary>
        /// Also ticks the name checkbox and picks the name suffix. If any row's cell already ends
        /// in .dfs0 (any case), no suffix is added; cells "st01" and "st02" get ".dfs0" appended
        /// instead.
        /// </summary>
        private void comboBox_dfs0Name_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                checkBox_dfs0Name.Checked = true;
                //count how many files contain dfs0 name ending
                int noDfs0 = 0;
                var dataRows = _fs.DataTable;
                for (int i = 0; i < _nXYfs; i++)
                {
                    object[] vals = dataRows.Rows[i].ItemArray;
                    string nameDfs0 = vals[comboBox_dfs0Name.SelectedIndex].ToString();
                    if ((Path.GetExtension(nameDfs0)).Equals(".dfs0", StringComparison.OrdinalIgnoreCase))
                        noDfs0++;
                }
                textBox_dfs0NameEnd.Text = (noDfs0 > 0) ? "" : ".dfs0";
            }
        }

        private void comboBox_dfs0Path_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a path column turns on column-driven dfs0 paths.
            if (!_okChanging) checkBox_dfs0Path.Checked = true;
        }

        private void comboBox_dfs0Item_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an item column turns on column-driven item numbers.
            if (!_okChanging) checkBox_dfs0Item.Checked = true;
        }

        private void FormShape_plus_dfs0_to_dfs2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The log is closed first, then both dfs2 files, before _UT.Record runs.
            _logfile.Close(false);

            _dfs2FileIn.Close();
            _dfs2FileOut.Close();

            _UT.Record();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
