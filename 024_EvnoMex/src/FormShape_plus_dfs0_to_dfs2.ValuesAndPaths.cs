/*
 * Maps the shapefile points held in _fs onto the output dfs2 grid and gathers one value or one
 * time series per point for writing. GetPointIndexes turns the point coordinates into fractional
 * grid indexes in _fsKX/_fsKY. GetValuesConstant reads one number per point from the attribute
 * table. GetValuesDfs0 resamples a dfs0 item per point onto the dfs2 time axis and sets up the
 * items of _dfs0FileOut. initializeHtmlPlots sizes the _MHtml plot arrays, so it has to run before
 * GetValuesDfs0 and SaveDfs0ValuesToDfs0 index into them. The remaining handlers keep UI state,
 * the escape-key abort and file closing in step.
 */
#region usings
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Globalization;

using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using System.Runtime;
using System.Runtime.InteropServices;

using DotSpatial.Topology;
using DotSpatial.Data;
using DotSpatial.Projections;
#endregion

namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2 : Form
    {
        /// <summary>
        /// Evaluates distance in the x and y direction of the points in shape, relative to the dfs output grid.
        /// </summary>
        /// <returns>Number of points inside dfs gridcell area. Returns -1 when it cannot be processed.</returns>
        private int GetPointIndexes()
        {
            // Returns -1 when the shapefile cannot be opened or the user declines to go on, 0 when
            // no point lies on the grid, and otherwise the number of points inside the grid.
            bool okOpen;

            //Read shapefile
            okOpen = OpenShapeFile();
            // An early return here leaves _fsKX and _fsKY untouched.
            if (!okOpen) return -1;

            //unknown or non-UTM projection => no reprojection
            bool okConvert =
                !(textBox_ShpProjIn.Text.Length > 0 && textBox_Dfs2ProjOut.Text.Length > 0 &&
                  _dfs2FileOut.projectionType != DHI.Generic.MikeZero.DFS.ProjectionType.Undefined) ||
                _dfs2FileOut.ProjName.Equals("NON-UTM", StringComparison.OrdinalIgnoreCase);
            // okConvert is true when either projection text box is empty, when the output
            // projection type is Undefined, or when the output projection name is "NON-UTM" in any
            // letter case. It also switches on the half-cell shift applied to the indexes below.
            if (okConvert)
                _logfile.WriteLine("Unknown projection case => No reprojection of the points.");

            // Only checked when okConvert is false. The output projection name is compared without
            // regard to case against both the text box entry and the shapefile projection's ESRI
            // string, and either match counts.
            bool okSameProj =
                !okConvert &&
                    (_dfs2FileOut.ProjName.Equals(textBox_ShpProjIn.Text, StringComparison.OrdinalIgnoreCase)
                     || _dfs2FileOut.ProjName.Equals(_fs.Projection.ToEsriString(), StringComparison.OrdinalIgnoreCase));
            if (okSameProj)
                _logfile.WriteLine("Shape file projection assumed equal as projection in output dfs file grid => No reprojection of the points.");

            // Reached only when the projections are known and neither comparison matched.
            if (!okConvert && !okSameProj)  //reproject points, shape file projection differs 
            {
                _logfile.WriteLine(
                    "Shape file projection assumed different from projection in output dfs file grid => Points reprojected to dfs projection.");

                // Answering Yes keeps the unprojected coordinates and goes on as if both
                // projections were equal. Answering No ends the method with -1.
                if (!_fs.CanReproject)
                {
                    string msg = ".CanReproject = false, which indicates that DotSpatial.Projections is not loaded.";
                    _logfile.WriteLine("Error: " + msg);
                    msg += Environment.NewLine + @"Do you still want to continue the processing as equal projections?";
                    if (MessageBox.Show(msg, @"Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        return -1;
                }
                else
                {
                    // The output projection name is read as an ESRI projection string to build the
                    // target projection.
                    ProjectionInfo toProj = ProjectionInfo.FromEsriString(_dfs2FileOut.ProjName);
                    _fs.Reproject(toProj);

                    // Only this branch calls GetCoordinatesFromShape, and it does so after the
                    // feature set has been reprojected.
                    GetCoordinatesFromShape();
                }
            }

            //evaluate kx,ky
            _fsKX = new float[_nXYfs];
            _fsKY = new float[_nXYfs];
            int nInside = 0;
            // Tolerance of 0.1 cell on each side of the grid, so a point at kx = -0.05 still
            // counts as inside.
            float dRel = 0.1f;
            _logfile.WriteLine("List of point coordinates in dfs projection and equivalent gridcell indexes:");
            _logfile.WriteLine("Point Index, Easting, Northing, x, y, kx, ky");
            for (int i = 0; i < _nXYfs; i++)
            {
                //x,y coordinates of the point, relative to output grid
                double xrel = _fsX[i] - _dfs2FileOut.Easting;
                // Point offset from the grid origin, in the units of the output projection.
                double yrel = _fsY[i] - _dfs2FileOut.Northing;
                // Rotation is stored in degrees and converted to radians here.
                double alfa = _dfs2FileOut.Rotation / 180.0 * System.Math.PI;
                double ca = System.Math.Cos(alfa);
                double sa = System.Math.Sin(alfa);
                // Rotates the offset into grid axes. With Rotation = 90, xrel = 0 and yrel = 10,
                // cos is 0 and sin is 1, which gives x = -10 and y = 0.
                double x = (xrel * ca - yrel * sa);
                double y = (yrel * ca + xrel * sa);

                // Fractional cell index. With dX = 100 and x = 250, kx is 2.0 when okConvert is
                // true and 2.5 otherwise.
                _fsKX[i] = (float)(x / _dfs2FileOut.dX - (okConvert ? 0.5 : 0.0));
                _fsKY[i] = (float)(y / _dfs2FileOut.dY - (okConvert ? 0.5 : 0.0));
                _logfile.WriteLine(i.ToString("0") + ", " + _fsX[i].ToString("0.00") + ", " + _fsY[i].ToString("0.00") + ", " +
                    x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + _fsKX[i].ToString("0.00") + ", " + _fsKY[i].ToString("0.00"));
                // A point is inside when kx lies in [-0.1, nX - 0.9] and ky in [-0.1, nY - 0.9].
                // For nX = 10 that range is [-0.1, 9.1].
                if (_fsKX[i] >= 0 - dRel && _fsKX[i] <= _dfs2FileOut.nX - 1 + dRel &&
                    _fsKY[i] >= 0 - dRel && _fsKY[i] <= _dfs2FileOut.nY - 1 + dRel)
                    nInside++;
            }

            string check = @"Number of points inside the grid area = " + nInside + @" out of " + _nXYfs;
            // No point inside gives an error box and a return of 0. Fewer than all but at least
            // half gives only a log warning. Fewer than half asks the user, and No turns the
            // result into -1.
            if (nInside < _nXYfs)
            {
                if (nInside == 0)
                {
                    check = "Error: " + check + ".";
                    _logfile.WriteLine(check);
                    MessageBox.Show(check + Environment.NewLine + @"Processing aborted!", @"Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    _logfile.WriteLine("Warning: " + check);
                    // With 10 points, 4 inside triggers the question (4 < 5), while 5 inside only
                    // logs a warning.
                    if (nInside < 0.5 * _nXYfs)
                    {
                        if (MessageBox.Show(check + Environment.NewLine + @"Do you still want to continue the processing?", @"Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            nInside = -1;
                    }
                }
            }
            else
                _logfile.WriteLine(check);

            // The caller has to tell 0 (no point inside) apart from -1 (aborted) itself.
            return nInside;
        }


        /// <summary>
        /// Evaluates MHtml variable to display time-series
        /// </summary>
        private void initializeHtmlPlots()
        {
            // Ten graphs go on each HTML page.
            const int nPlotsPerPage = 10;
            // Number of pages, rounded up. 23 points give 3 pages holding 10, 10 and 3 graphs.
            int nFiles = (int)Math.Ceiling((double)_nXYfs / (double)nPlotsPerPage);
            _MHtml = new MSHEhtml(nFiles, _nXYfs);
            // The HTML folder sits next to the output dfs2 file and takes its base name plus
            // "_HTML".
            _MHtml.pathHtmlFiles = Path.Combine(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_HTML");

            int kix = 0;
            int kPlot = 0;
            // kix is the current page and kPlot the position on that page. Point id goes to page
            // id / 10 as plot number id % 10 + 1.
            for (int id = 0; id < _nXYfs; id++)
            {
                // The page name is written again for every graph on the page, so it ends as
                // Data_Comparison001.html, Data_Comparison002.html and so on.
                _MHtml.nameHtmlFiles[kix] = "Data_Comparison" + (kix + 1).ToString("000") + ".html";
                _MHtml.nGraphsPerFile[kix]++;
                _MHtml.graphTitle1[id] = ""; //file name (first file) added later
                _MHtml.graphFileIndex[id] = kix;
                _MHtml.graphName[id] = "";
                _MHtml.graphNameText[id] = "";
                _MHtml.graphTitle1[id] = "";
                _MHtml.graphTitle2[id] = "";
                _MHtml.graphPlotNumber[id] = kPlot + 1;
                // Each plot spans the whole output time axis, which requires at least one time
                // step in _dfs2FileOut.
                _MHtml.graphPeriodStart[id] = _dfs2FileOut.T[0];
                _MHtml.graphPeriodEnd[id] = _dfs2FileOut.T[_dfs2FileOut.nT - 1];
                // Two series per plot. GetValuesDfs0 fills the observed slots 0 and 1, and
                // SaveDfs0ValuesToDfs0 fills the simulated slot kP, so kP may only be 0 or 1.
                _MHtml.graphNplots[id] = 2;  //2 time-series in each plot
                _MHtml.graphSimFile[id] = new string[_MHtml.graphNplots[id]];
                _MHtml.graphObsFile[id] = new string[_MHtml.graphNplots[id]];
                _MHtml.graphSimItem[id] = new int[_MHtml.graphNplots[id]];
                _MHtml.graphObsItem[id] = new int[_MHtml.graphNplots[id]];
                _MHtml.href[id] = "";
                kPlot++;
                // After the tenth graph on a page, the next graph starts a new page.
                if (kPlot == nPlotsPerPage)
                {
                    kPlot = 0;
                    kix++;
                }
            }

            // These flags are read later by MSHEhtml when the pages are written.
            _MHtml.okErrors = false;
            _MHtml.nPlotsPerPage = nPlotsPerPage;
            _MHtml.okSupressBlankLinesAndRef = true;
        }

        /// <summary>
        /// Extracts constant values from the shape file attribute table.
        /// </summary>
        /// <param name="NoData0">No_Data_Value to use for missing values.</param>
        /// <returns></returns>
        private float[] GetValuesConstant(float NoData0)
        {
            _logfile.WriteLine("Extracting constant values from shape file ...");
            toolStripStatusLabel1.Text = "Extracting values from shape file ...";
            // Lets the status label repaint before the loop over the rows.
            Application.DoEvents();

            float noDataFS;
            // The source no-data marker is parsed with the current culture, while cell values are
            // parsed with the invariant culture below. If the marker does not parse, no value is
            // replaced by equality.
            bool okNoDataFS = float.TryParse(textBox_NoDataSourceF.Text, out noDataFS);
            float[] valuesFS = new float[_nXYfs];
            DataTable dt = _fs.DataTable;
            // n counts points that end up as NoData0, whether by marker match or by a failed read.
            int n = 0;
            for (int fsi = 0; fsi < _nXYfs; fsi++)
            {
                // Row fsi of the attribute table is taken as belonging to point fsi, so the table
                // needs at least _nXYfs rows.
                object[] values = dt.Rows[fsi].ItemArray;
                try
                {
                    //read value
                    string valueText = values[comboBox_ValueSourceF.SelectedIndex].ToString();
                    // Invariant parsing accepts "1.5" but not "1,5". An empty or non-numeric cell
                    // throws and is caught below.
                    valuesFS[fsi] = float.Parse(valueText, CultureInfo.InvariantCulture);
                    if (okNoDataFS && valuesFS[fsi] == noDataFS)
                    {
                        valuesFS[fsi] = NoData0;
                        n++;
                    }
                }
                catch
                {
                    // Any failure, such as a bad column index or an unparsable text, stores
                    // NoData0 for the point.
                    valuesFS[fsi] = NoData0;
                    n++;
                }
            }
            // Only a count is logged; the failing rows are not listed.
            _logfile.WriteLine("  Number of No Data Values = " + n + " out of " + _nXYfs);
            return valuesFS;
        }

        /// <summary>
        /// Extracts time-varying values from dfs0 files.
        /// </summary>
        /// <param name="NoData0"></param>
        /// <param name="nItemsRead">nItemsRead.</param>
        /// <param name="nNoData">nNoData.</param>
        /// <returns>valuesDFS0.[_nXYfs,_Dfs2FileOut.nT], only valid for values with dfs0 names not None.</returns>
        private float[,] GetValuesDfs0(float NoData0, out int nItemsRead, out int nNoData)
        {
            // For each point this resolves the dfs0 path, name and item, reads the file, resamples
            // the item onto the dfs2 times, optionally gap-fills it, and copies the result into
            // row fsi of the returned matrix.
            _logfile.WriteLine("Extracting time-varying values from dfs0 files ...");

            //1. allocate values
            float[,] valuesDFS0 = Math2D.Uniform(_nXYfs, _dfs2FileOut.nT, NoData0);

            //2. read all dfs0 files
            nItemsRead = 0;
            // nItemsRead counts points with at least one usable value. nNoData counts all output
            // cells set to NoData0.
            nNoData = 0;
            // Defaults for every row. The per-row column overrides below replace them only when
            // their checkbox is ticked.
            string dfs0PathIn = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
            string dfs0NameIn = textBox_Dfs0NameIn.Text;
            // The item number is 1-based.
            int kI = (int)numericUpDown_Dfs0ItemIn.Value;

            double gapDays;
            Math0D.TryParse(textBox_gapDays.Text, 1.0, out gapDays);
            // Matching tolerance is half of the smaller of gapDays and the output step in days.
            // With gapDays = 1 and dT = 3600 s this gives min(1, 0.0417) / 2 = 0.0208 days, or 30
            // minutes.
            double auxDayTol = Math.Min(gapDays, _dfs2FileOut.dT / 86400.0) / 2.0;
            // With the reduction algorithm on, the tolerance is raised to at least half a day.
            if (checkBox_RA.Checked && auxDayTol < 0.5) auxDayTol = 0.5;

            double[] daysOut = new double[_dfs2FileOut.nT];
            // Output times as day offsets from the first output time. Hourly steps give 0, 0.0417,
            // 0.0833 and so on.
            for (int i = 0; i < _dfs2FileOut.nT; i++) daysOut[i] = _dfs2FileOut.T[i].Subtract(_dfs2FileOut.T[0]).TotalDays;

            // One output item per shapefile point, with a placeholder name until its file is read.
            _dfs0FileOut.nI = _nXYfs;
            _dfs0FileOut.NameI = new string[_dfs0FileOut.nI];
            _dfs0FileOut.QuantityI = new eumQuantity[_dfs0FileOut.nI];
            _dfs0FileOut.DataValueTypeI = new DataValueType[_dfs0FileOut.nI];

            for (int i = 0; i < _dfs0FileOut.nI; i++)
            {
                _dfs0FileOut.NameI[i] = "item " + i;
                // When the separately chosen input dfs0 header was read, every item takes the
                // quantity of its selected item.
                if (_dfs0FileIn.OkHeader)
                {
                    _dfs0FileOut.QuantityI[i] = _dfs0FileIn.QuantityI[_dfs0FileIn.kI];
                    // Building the quantity from the item alone replaces the unit with the item's
                    // base unit.
                    if (checkBox_ConvertUnitsSI.Checked) _dfs0FileOut.QuantityI[i] = new eumQuantity(_dfs0FileOut.QuantityI[i].Item); //to base unit = SI
                }
                else
                {
                    // Without that header the quantity stays undefined until a point's own file
                    // provides one below.
                    _dfs0FileOut.QuantityI[i] = eumQuantity.UnDefined;
                }
                _dfs0FileOut.DataValueTypeI[i] = DataValueType.Instantaneous;
            }

            //Table of read values
            const string colSep = ", ";
            // Legend for the per-point table that is written to the log further down.
            _logfile.WriteLine("Symbology in table header:");
            _logfile.WriteLine("  ID: file name number");
            _logfile.WriteLine("  dfs0_FN: dfs0 file name");
            _logfile.WriteLine("  NoT: number of time steps total");
            _logfile.WriteLine("  start_Date, end_date: start date, end_date of the values");
            _logfile.WriteLine("  No0: number of values in time range with data values");
            _logfile.WriteLine("  No1: number of values in time range after interpolation and gap filling");
            _logfile.WriteLine("  No1T: maximum number of values in time range");
            _logfile.WriteLine("  Zmin, Zmax: range of values after interpolation and gap filling");
            _logfile.WriteLine("ID" + colSep + "dfs0_FN" + colSep + "NoT" + colSep + "start_Date" + colSep + "end_date" + colSep + "No0" + colSep + "No1" + colSep + "No1T" + colSep + "Zmin" + colSep + "Zmax");

            //read header and extract relevant points
            DataTable dt = _fs.DataTable;
            // One reader is reused for all points and closed after each file.
            DFS0_2019r dfs0FileIn = new DFS0_2019r();
            // Start time used to estimate the remaining time in the status bar.
            DateTime dTime0 = DateTime.Now;
            for (int fsi = 0; fsi < _nXYfs; fsi++)
            {
                toolStripStatusLabel1.Text = "Extracting values from dfs0 file " + (fsi+1).ToString("0") + "/" + _nXYfs.ToString("0") + (fsi>0 ?
                    ". Remaining " + Math0D.GetRemainingTime(fsi, _nXYfs, dTime0) : "") +
                    "...";
                Application.DoEvents();

                object[] values = dt.Rows[fsi].ItemArray;
                // The combo box index is used directly as a column index into ItemArray, so the
                // combo items must follow the table's column order.
                if (checkBox_dfs0Path.Checked)
                {
                    // If the column read fails, only this row falls back to the overall path and
                    // the loop goes on.
                    try
                    {
                        //dfs0PathIn = [dfs0PathStart]+values[comboBox_Dfs0PathIn.SelectedIndex]+[dfs0PathEnd]
                        dfs0PathIn = (textBox_dfs0PathStart.Text + values[comboBox_dfs0Path.SelectedIndex].ToString() +
                                 textBox_dfs0PathEnd.Text);
                    }
                    catch
                    {
                        //default to overall selection
                        dfs0PathIn = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
                        _logfile.WriteLine("  Error reading dfs0 File Path in row index = " + fsi);
                    }
                }
                // The name is prefix + cell text + suffix. A prefix "obs_", a cell "A12" and a
                // suffix ".dfs0" give "obs_A12.dfs0".
                if (checkBox_dfs0Name.Checked)
                {
                    try
                    {
                        //dfs0NameIn = [dfs0NameStart] + values[comboBox_Dfs0Name.SelectedIndex].ToString() + [dfs0NameEnd]
                        dfs0NameIn = (textBox_dfs0NameStart.Text + values[comboBox_dfs0Name.SelectedIndex].ToString() +
                                 textBox_dfs0NameEnd.Text);
                    }
                    catch
                    {
                        //default to overall selection
                        dfs0NameIn = textBox_Dfs0NameIn.Text;
                        _logfile.WriteLine("  Error reading dfs0 File Name in row index = " + fsi.ToString("0"));
                    }
                }
                // The item column is parsed as an integer. A non-integer cell falls back to the
                // numeric box value for this row only.
                if (checkBox_dfs0Item.Checked)
                {
                    //kI = values[comboBox_Dfs0Item.SelectedIndex]
                    if (!int.TryParse(values[comboBox_dfs0Item.SelectedIndex].ToString(), out kI))
                    {
                        //default to overall selection
                        kI = (int)numericUpDown_Dfs0ItemIn.Value;
                        _logfile.WriteLine("  Error reading dfs0 File Item in row index = " + fsi.ToString("0"));
                    }
                }

                // A missing file is only logged. Its row keeps the initial matrix values and its
                // placeholder item name.
                if (File.Exists(Path.Combine(dfs0PathIn, dfs0NameIn)))
                {
                    dfs0FileIn.FileName = dfs0NameIn;
                    dfs0FileIn.FilePath = dfs0PathIn;
                    // Values are read only after the header has been read successfully.
                    dfs0FileIn.ReadHeader(false);
                    if (dfs0FileIn.OkHeader)
                    {
                        dfs0FileIn.ReadMatrix();
                        if (dfs0FileIn.OkValues)
                        {
                            // Valid item numbers run from 1 to nI. The item name becomes "file;
                            // item; item name", and this string also heads the CSV column.
                            if (kI > 0 && kI <= dfs0FileIn.nI)
                            {
                                //print table of shape file and corresponding dfs0 file values
                                _dfs0FileOut.NameI[fsi] = dfs0NameIn + "; " + kI.ToString("0") + "; " + dfs0FileIn.NameI[kI-1];
                                //quantity taken from this file when no header file is given
                                if (!_dfs0FileIn.OkHeader)
                                {
                                    // Used only without the global header, so in that case each
                                    // point can carry a different quantity.
                                    _dfs0FileOut.QuantityI[fsi] = dfs0FileIn.QuantityI[kI - 1];
                                    if (checkBox_ConvertUnitsSI.Checked) _dfs0FileOut.QuantityI[fsi] = new eumQuantity(_dfs0FileOut.QuantityI[fsi].Item);
                                    //to SI
                                }

                                // The value type (for example instantaneous) is taken from the
                                // source item.
                                _dfs0FileOut.DataValueTypeI[fsi] = dfs0FileIn.DataValueTypeI[kI - 1];

                                //plotlys
                                _MHtml.graphTitle1[fsi] = dfs0NameIn;
                                // Both observed slots of the plot point to the same file and item,
                                // given as a path relative to the HTML folder.
                                _MHtml.graphObsFile[fsi][0] = RelativePath.FindRelativePathDHI(_MHtml.pathHtmlFiles, Path.Combine(dfs0PathIn, dfs0NameIn), true);
                                _MHtml.graphObsItem[fsi][0] = kI;
                                _MHtml.graphObsFile[fsi][1] = _MHtml.graphObsFile[fsi][0];
                                _MHtml.graphObsItem[fsi][1] = _MHtml.graphObsItem[fsi][0];

                                // The reader's item index is 0-based, hence kI - 1.
                                dfs0FileIn.kI = (kI - 1);
                                double[] valuesIn = dfs0FileIn.GetTS(checkBox_ConvertUnitsSI.Checked).ToDouble();
                                // Input times as day offsets from the first output time. Records
                                // before the output start get negative offsets.
                                double[] daysIn = dfs0FileIn.T.ToTotalDays(_dfs2FileOut.T[0]);

                                // n0 counts non-missing input values whose time lies within the
                                // output period, both ends included.
                                int n0 = 0;
                                for (int it = 0; it < dfs0FileIn.nT; it++)
                                {
                                    bool okValue = valuesIn[it] != dfs0FileIn.NoDataValue;
                                    if (okValue)
                                    {
                                        // The Resampling call that follows uses the same zero
                                        // point for daysIn and daysOut, which is the first output
                                        // time.
                                        if (daysIn[it] >= 0 && dfs0FileIn.T[it].Subtract(_dfs2FileOut.T[_dfs2FileOut.nT - 1]).TotalDays <= 0) n0++;
                                    }
                                }

                                //interpolate to dfs2 times - no Taylor expansion
                                double[] valuesOut = valuesIn.Resampling(daysIn, daysOut, gapDays, auxDayTol, 
                                    dfs0FileIn.NoDataValue);

                                //Reduction algorithm
                                if (checkBox_RA.Checked && Math1D.CountIf(valuesOut, 4, dfs0FileIn.NoDataValue) > 0)
                                {
                                    //compute environmental daily time-series
                                    int n = (int)Math.Ceiling(dfs0FileIn.T[dfs0FileIn.nT - 1].Subtract(dfs0FileIn.T[0]).TotalDays);
                                    // This block runs only when the RA box is checked and the
                                    // Math1D.CountIf test on the resampled values is positive. n
                                    // is the input span in whole days, rounded up, so 2.3 days
                                    // give 3. A zero span is raised to 1 to keep the arrays
                                    // non-empty.
                                    if (n == 0) n = 1;
                                    double[] daysXdays = new double[n];
                                    double[] valueXdays = new double[n];
                                    DateTime[] XdayDates = new DateTime[n];
                                    // The daily series starts at midnight of the first input date.
                                    XdayDates[0] = new DateTime(dfs0FileIn.T[0].Year, dfs0FileIn.T[0].Month, dfs0FileIn.T[0].Day);
                                    for (int i = 0; i < n; i++)
                                    {
                                        daysXdays[i] = dfs0FileIn.NoDataValue;
                                        XdayDates[i] = XdayDates[0].AddDays(i);
                                        // Each entry is the day offset of that midnight from the
                                        // output start, one day further each step. Input starting
                                        // three days before the output start gives -3, -2, -1 and
                                        // so on.
                                        valueXdays[i] = (i == 0 ? XdayDates[0].Subtract(_dfs2FileOut.T[0]).TotalDays : valueXdays[i-1] + 1);
                                    }
                                    // The input is resampled to those midnights, and the result
                                    // serves as the daily series for the gap filling.
                                    double[] valuesXdays = valuesIn.Resampling(daysIn, valueXdays, gapDays, auxDayTol, dfs0FileIn.NoDataValue);

                                    //execute reduction algorithm
                                    valuesOut = Math1D.GapFillingJD(valuesXdays, XdayDates, valuesOut, _dfs2FileOut.T, 
                                        (int)numericUpDown_RA.Value, dfs0FileIn.NoDataValue, (int)numericUpDown_LimitJulian.Value);
                                }

                                // zmin and zmax start at the extreme doubles, so the first valid
                                // value replaces both.
                                int n1 = 0;
                                double zmin = Double.MaxValue;
                                double zmax = Double.MinValue;
                                for (int it = 0; it < _dfs2FileOut.nT; it++)
                                {
                                    // Missing values are stored as the caller's NoData0 rather
                                    // than the dfs0 file's own marker.
                                    if (valuesOut[it] == dfs0FileIn.NoDataValue)
                                    {
                                        valuesDFS0[fsi,it] = NoData0;
                                        nNoData = nNoData + 1;
                                    }
                                    else
                                    {
                                        valuesDFS0[fsi, it] = Convert.ToSingle(valuesOut[it]);
                                        if (zmin > valuesOut[it]) zmin = valuesOut[it];
                                        if (zmax < valuesOut[it]) zmax = valuesOut[it];
                                        n1++;
                                    }
                                }
                                // Log row for this point. The start and end dates stay blank when
                                // the file has no time steps.
                                string line = (fsi+1).ToString("##0") + colSep + dfs0NameIn + colSep + dfs0FileIn.nT.ToString("0") + colSep + (dfs0FileIn.nT > 0 ? dfs0FileIn.T[0].ToString("g", DateTimeFormatInfo.InvariantInfo) : "") + colSep + (dfs0FileIn.nT > 0 ? dfs0FileIn.T[dfs0FileIn.nT - 1].ToString("g", DateTimeFormatInfo.InvariantInfo) : "") + colSep + n0.ToString("0") + colSep + n1.ToString("0") + colSep + _dfs2FileOut.nT.ToString("0");
                                // The value range is logged, and the point counted as read, only
                                // when at least one value survived.
                                if (n1 > 0)
                                {
                                    line = line + colSep + zmin.ToString() + colSep + zmax.ToString();
                                    nItemsRead = nItemsRead + 1;
                                }
                                _logfile.WriteLine(line);
                            }
                            else
                            {
                                // An item number of 0, a negative number or one above nI is only
                                // logged, and the row keeps its initial values.
                                _logfile.WriteLine("  Error reading dfs0 File values (Item Number higher than existing) in row index = " + fsi.ToString("0"));
                            }
                        }
                        else
                        {
                            _logfile.WriteLine("  Error reading dfs0 File values in row index = " + fsi.ToString("0"));
                        }
                    }
                    else
                    {
                        _logfile.WriteLine("  Error reading dfs0 File header in row index = " + fsi.ToString("0"));
                    }
                    // The reader is closed after every existing file, whether or not its header
                    // and values were read.
                    dfs0FileIn.Close();
                }
                else
                {
                    _logfile.WriteLine("  Error: In row index =" + fsi.ToString("0") + ", '" + Path.Combine(dfs0PathIn, dfs0NameIn) + "' does not exist.");
                }
                // The progress bar advances once per point on every path. Its Maximum must allow
                // _nXYfs steps, because Value throws when it goes past Maximum.
                toolStripProgressBar1.Value++;
                Application.DoEvents();
            }
            return valuesDFS0;
        }

        /// <summary>
        /// Any change of the item number is passed on to UpdateItem.
        /// </summary>
        private void numericUpDown_Dfs0ItemIn_ValueChanged(object sender, EventArgs e)
        {
            UpdateItem();
        }

        #region Saving to Csv/dfs0

        /// <summary>
        /// Saves dfs0 obtained time-series to csv file.
        /// </summary>
        /// <param name="rootName">File name without suffix</param>
        /// <param name="valuesDfs0">Time-series values</param>
        private bool SaveDfs0ValuesToCsv(string rootName, float[,] valuesDfs0)
        {
            // A comma separates the columns of the CSV file.
            const char colSep = ',';  //for Excel import
            string csvNameOut = rootName + ".csv";

            string line = "Writing " + csvNameOut + " ...";
            _logfile.WriteLine(line);
            toolStripStatusLabel1.Text = line;
            Application.DoEvents();
            try
            {
                // An existing file of the same name is overwritten.
                StreamWriter fileID = new StreamWriter(Path.Combine(_dfs2FileOut.FilePath, csvNameOut), false);
                line = "Date";
                for (long i = 0; i < _nXYfs; i++)
                {
                    line = line + colSep + _dfs0FileOut.NameI[i];
                }
                fileID.WriteLine(line);

                for (long it = 0; it < _dfs2FileOut.nT; it++)
                {
                    // Dates follow the current culture while values use the invariant culture, so
                    // decimals always use '.' but the date format depends on the machine.
                    line = _dfs2FileOut.T[it].ToString(CultureInfo.CurrentCulture);
                    for (long i = 0; i < _nXYfs; i++)
                    {
                        // Missing points are written as NoData0 exactly as it is stored.
                        line = line + colSep + valuesDfs0[i, it].ToString(CultureInfo.InvariantCulture);
                    }
                    fileID.WriteLine(line);
                }

                fileID.Close();
            }
            catch
            {
                // Any exception while writing the CSV file ends in a false result and this log
                // line.
                _logfile.WriteLine("  not written.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves dfs0 obtained time-series to dfs0 file.
        /// </summary>
        /// <param name="rootName">File name without suffix</param>
        /// <param name="valuesDfs0">Time-series values</param>
        /// <param name="NoData0">No_Data_Value of input file</param>
        /// <param name="kP">Index of total number of output files</param>
        private bool SaveDfs0ValuesToDfs0(string rootName, float[,] valuesDfs0, float NoData0, int kP)
        {
            // The dfs0 file is written to the same folder as the dfs2 output.
            _dfs0FileOut.FileName = rootName + ".dfs0";
            _dfs0FileOut.FilePath = _dfs2FileOut.FilePath;  //equal to .dfs2 file
            string absolutePath = Path.Combine(_dfs0FileOut.FilePath, _dfs0FileOut.FileName);
            string line = "Writing " + _dfs0FileOut.FileName + " ...";
            _logfile.WriteLine(line);
            toolStripStatusLabel1.Text = line;
            Application.DoEvents();

            // The time axis is copied from the dfs2 output: calendar equidistant, start offset 0,
            // step dT in seconds.
            _dfs0FileOut.nT = _dfs2FileOut.nT;
            _dfs0FileOut.T0 = 0;
            _dfs0FileOut.T = _dfs2FileOut.T;
            _dfs0FileOut.TUnit = eumUnit.eumUsec;
            _dfs0FileOut.dT = _dfs2FileOut.dT;
            _dfs0FileOut.TType = TimeAxisType.CalendarEquidistant;
            float coeff = 1.0f;
            // coeff is the inverse of ConvertToBase for one unit of item 0, and it is used for all
            // items. If that call returns 0.001, coeff is 1000.
            if (checkBox_ConvertUnitsSI.Checked) coeff = 1.0f / Convert.ToSingle(eumUtil.ConvertToBase(_dfs0FileOut.QuantityI[0].Unit, 1.0));  //ToSI

            // The value matrix is filled and written only when the empty file could be created.
            if (_dfs0FileOut.CreateEmptyFile(rootName, "Shape_plus_dfs0_to_dfs2", 1, true))
            {
                _dfs0FileOut.OkDouble = false;
                _dfs0FileOut.OkValues = true;
                _dfs0FileOut.Values = new float[_dfs0FileOut.nI, _dfs0FileOut.nT];
                for (int i = 0; i < _dfs0FileOut.nI; i++)
                {
                    for (int it = 0; it < _dfs0FileOut.nT; it++)
                    {
                        // NoData0 cells become the output file's own NoDataValue. All other values
                        // are multiplied by coeff.
                        _dfs0FileOut.Values[i, it] = valuesDfs0[i, it] != NoData0 ? valuesDfs0[i, it] * coeff : _dfs0FileOut.NoDataValue;
                    }
                    // The graph title starts as the input dfs0 name, and each saved file name is
                    // appended to it.
                    _MHtml.graphTitle1[i] += ", " + _dfs0FileOut.FileName;
                    // Simulated series slot kP points to this file, relative to the HTML folder.
                    _MHtml.graphSimFile[i][kP] = RelativePath.FindRelativePathDHI(_MHtml.pathHtmlFiles, absolutePath, true);
                    // Item numbers in the plot are 1-based, so point i maps to item i + 1.
                    _MHtml.graphSimItem[i][kP] = i + 1;
                }

                // The whole matrix is written in a single call, then the file is closed.
                _dfs0FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _dfs0FileOut.nI, _nMaxFree);

                _dfs0FileOut.Close();
                return true;
            }
            else
            {
                _logfile.WriteLine("  not created.");
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Switching tabs clears the progress bar and the status text.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = "";
        }

        private void UpdateInitialDir(string sDir)
        {
            // Each dialog is set only if it has no start folder yet. A null or empty folder
            // changes nothing.
            if (!string.IsNullOrEmpty(sDir))
            {
                if (openFileDialog_ShpFileIn.InitialDirectory.Length == 0) openFileDialog_ShpFileIn.InitialDirectory = sDir;
                if (openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0) openFileDialog_Dfs0FileIn.InitialDirectory = sDir;
                if (openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0) openFileDialog_Dfs2FileIn.InitialDirectory = sDir;
                if (openFileDialog_Dfs2FileOut.InitialDirectory.Length == 0) openFileDialog_Dfs2FileOut.InitialDirectory = sDir;
            }
        }

        private void comboBox_ShpPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While _okChanging is set, a path change neither clears the file name nor opens the
            // file dialog.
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
            // The output path follows the selected combo item at once, without the _okChanging
            // check.
            _dfs2FileOut.FilePath = comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
        }

        private void comboBox_ValueSourceF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a value column also selects the "values from shapefile" radio button.
            if (!_okChanging) radioButton_ValueSourceF.Checked = true;
        }

        private void comboBox_dfs0Name_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                // If any row already ends in ".dfs0", the name suffix is cleared. Otherwise it is
                // set to ".dfs0", so a column holding "st01" becomes "st01.dfs0".
                checkBox_dfs0Name.Checked = true;
                int nDfs0 = 0;
                DataTable dt = _fs.DataTable;
                for (int id = 0; id < _nXYfs; id++)
                {
                    object[] values = dt.Rows[id].ItemArray;
                    string colText = values[comboBox_dfs0Name.SelectedIndex].ToString();
                    if (Path.GetExtension(colText).Equals(".dfs0", StringComparison.OrdinalIgnoreCase)) nDfs0++;
                }
                textBox_dfs0NameEnd.Text = (nDfs0 > 0 ? "" : ".dfs0");
            }
        }

        private void comboBox_dfs0Path_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging) checkBox_dfs0Path.Checked = true;
        }
        private void comboBox_dfs0Item_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging) checkBox_dfs0Item.Checked = true;
        }

        private void FormShape_plus_dfs0_to_dfs2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On closing, the log is closed, both dfs2 files are closed and _UT.Record is called.
            _logfile.Close(false);

            _dfs2FileIn.Close();
            _dfs2FileOut.Close();
            _UT.Record();
        }

        /// <summary>
        /// The Julian limit controls are shown only while the reduction algorithm is checked.
        /// </summary>
        private void checkBox_RA_CheckedChanged(object sender, EventArgs e)
        {
            label_LimitJulian.Visible = checkBox_RA.Checked;
            numericUpDown_LimitJulian.Visible = checkBox_RA.Checked;
        }

        /// <summary>
        /// Detects if escape key has been pressed by user
        /// </summary>
        /// <returns></returns>
        private bool abortOnEscape()
        {
            if (_okEscPressed)
            {
                _logfile.WriteLine("Process aborted by user.");
                toolStripStatusLabel1.Text = @"Process aborted by user.";
                tabControl1.Enabled = true;
                CloseFiles();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Closes all opened files
        /// </summary>
        private void CloseFiles()
        {
            // Closes both dfs0 files and both dfs2 files, including any that a run left open.
            _dfs0FileIn.Close();
            _dfs0FileOut.Close();
            _dfs2FileIn.Close();
            _dfs2FileOut.Close();
        }

        /// <summary>
        /// Detection of escape key to stop process
        /// </summary>
        private void FormShape_plus_dfs0_to_dfs2_KeyDown(object sender, KeyEventArgs e)
        {
            // Sets the flag that abortOnEscape reads. During long loops the key event is delivered
            // when the loop calls Application.DoEvents.
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
                toolStripStatusLabel1.Text = @"Process is stopping...";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only when disposing is true, before the base
            // Form cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
