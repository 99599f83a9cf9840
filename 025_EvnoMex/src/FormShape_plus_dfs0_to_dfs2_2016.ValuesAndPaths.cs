/*
 * Maps shapefile point coordinates onto the cell index space of the output dfs2 grid, then fills
 * one value series per point, either a constant from the shape attribute table or a time series
 * read from a dfs0 file and resampled onto the dfs2 time axis, and can write those series to a CSV
 * file. State is shared through fields: _fs and _nXYfs/_fsX/_fsY describe the points, _dfs2FileOut
 * supplies origin, rotation, cell size and time axis, _dfs0FileOut collects item metadata, and
 * _MHtml holds per-point plot settings. GetValuesDfs0 writes into per-point _MHtml arrays that
 * initializeHtmlPlots allocates, so that call must come first. The remaining handlers keep the
 * dialogs in step, and the Escape key sets a flag that abortOnEscape turns into closing all files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DFS0_2016r = EvnoMex.DFS0_2019r;

namespace EvnoMex
{

    public partial class FormShape_plus_dfs0_to_dfs2_2016 : Form
    {
      //  Convert XY coordinates in the shape feature set to element center values kx,ky (in dfs grid)
      int GetPointIndexes()
      {
         // Return value -1 means the caller should stop; it is also used below when the user
         // declines to continue.
         if (OpenShapeFile() == false) return -1;
         // Reprojection is only considered when both projection text boxes are filled, the output
         // grid has a defined projection type and its name is not NON-UTM.
         var okPROJ = (textBox_ShpProjIn.Text.Length != 0) && (textBox_Dfs2ProjOut.Text.Length != 0) && (_dfs2FileOut.projectionType != DHI.Generic.MikeZero.DFS.ProjectionType.Undefined) && (!_dfs2FileOut.ProjName.Equals("NON-UTM", StringComparison.OrdinalIgnoreCase));
         if (!okPROJ) _logfile.WriteLine("Unknown projection case => No reprojection of the points.");
         // The projections count as equal when the dfs2 projection name matches, ignoring case,
         // either the text typed for the shape file or the ESRI string of the loaded feature set.
         var okSamePROJ = okPROJ && (_dfs2FileOut.ProjName.Equals(textBox_ShpProjIn.Text, StringComparison.OrdinalIgnoreCase) ||
                                     _dfs2FileOut.ProjName.Equals(_fs.Projection.ToEsriString(), StringComparison.OrdinalIgnoreCase));
         if (okSamePROJ)
            _logfile.WriteLine("Shape file projection assumed equal as projection in output dfs file grid => No reprojection of the points.");
         else
         {
            if (okPROJ)
            {
               _logfile.WriteLine("Shape file projection assumed different from projection in output dfs file grid => Points reprojected to dfs projection.");
               // Without reprojection support the points stay in their own coordinates; the user
               // may accept treating the projections as equal or abort with -1.
               if (!_fs.CanReproject)
               {
                  var txt = ".CanReproject = false, which indicates that DotSpatial.Projections is not loaded.";
                  _logfile.WriteLine("Error: " + txt);
                  if (MessageBox.Show(txt + Environment.NewLine + "Do you still want to continue the processing as equal projections?", "Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return -1;
               }
               else
               {
                  // The feature set is reprojected in place, so the coordinate arrays must be read
                  // again from it to pick up the new positions.
                  var outEsri = DotSpatial.Projections.ProjectionInfo.FromEsriString(_dfs2FileOut.ProjName);
                  _fs.Reproject(outEsri);
                  GetCoordinatesFromShape();
               }
            }
         }
         //
         _fsKX = new float[_nXYfs];
         _fsKY = new float[_nXYfs];
         var nPointInsidePolygon = 0;
         var tol = (float)0.1;
         _logfile.WriteLine("List of point coordinates in dfs projection and equivalent gridcell indexes:");
         _logfile.WriteLine("Point Index, Easting, Northing, x, y, kx, ky");
         for (int i = 0; i < _nXYfs; i++)
         {
            // Coordinates are first shifted so the grid origin becomes (0,0).
            var x0 = _fsX[i] - _dfs2FileOut.Easting;
            var y0 = _fsY[i] - _dfs2FileOut.Northing;
            var angleRad = _dfs2FileOut.Rotation / 180.0 * Math.PI;
            var cosAngle0 = Math.Cos(angleRad);
            var sinAngle0 = Math.Sin(angleRad);
            // The offset is rotated by the grid Rotation in degrees, bringing it into the grid's
            // own x/y axes.
            var x = (x0 * cosAngle0) - (y0 * sinAngle0);
            var y = (y0 * cosAngle0) + (x0 * sinAngle0);
            // Worked example with Rotation 0, Easting 1000 and dX 100: a point at x=1250 gives
            // x=250 and kx=2.5 when okPROJ is true, or 2.0 when it is false, since half a cell is
            // then subtracted.
            _fsKX[i] = Convert.ToSingle(x / _dfs2FileOut.dX - (okPROJ ? 0.0 : 0.5));
            _fsKY[i] = Convert.ToSingle(y / _dfs2FileOut.dY - (okPROJ ? 0.0 : 0.5));
            _logfile.WriteLine(i.ToString("0") + ", "
                              + _fsX[i].ToString("0.00") + ", "
                              + _fsY[i].ToString("0.00") + ", "
                              + x.ToString("0.00") + ", "
                              + y.ToString("0.00") + ", "
                              + _fsKX[i].ToString("0.00") + ", "
                              + _fsKY[i].ToString("0.00"));
            // A point counts as inside when both indexes lie within [-0.1, n-1+0.1]; with nX=10,
            // kx from -0.1 to 9.1 is accepted.
            if ((0.0 <= _fsKX[i] + tol) && (_fsKX[i] <= _dfs2FileOut.nX - 1 + tol) &&
                (0.0 <= _fsKY[i] + tol) && (_fsKY[i] <= _dfs2FileOut.nY - 1 + tol)) nPointInsidePolygon++;
         }
         var txt2 = "Number of points inside the grid area = " + nPointInsidePolygon.ToString() + " out of " + _nXYfs.ToString();
         // With every point inside, only the count is logged and returned.
         if (nPointInsidePolygon < _nXYfs)
         {
            if (nPointInsidePolygon == 0)
            {
               txt2 = "Error: " + txt2 + ".";
               _logfile.WriteLine(txt2);
               // No point inside returns 0 after the error message.
               _ = MessageBox.Show(txt2 + Environment.NewLine + "Processing aborted!", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
               _logfile.WriteLine("Warning: " + txt2);
               // The user is asked only when fewer than half the points are inside; answering No
               // turns the result into -1, otherwise the count is returned.
               if ((nPointInsidePolygon < 0.5 * _nXYfs) && (MessageBox.Show(txt2 + Environment.NewLine + "Do you still want to continue the processing?", "Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No))
                  nPointInsidePolygon = -1;
            }
         }
         else _logfile.WriteLine(txt2);
         return nPointInsidePolygon;
      }

      /// <summary>
      /// Spreads one plot per point over HTML files of ten plots each, so 25 points give files
      /// Data_Comparison001 to 003 holding 10, 10 and 5 plots.
      /// </summary>
      void initializeHtmlPlots()
      {
         var maxPlotsPerPage = 10;
         // nRowsMax is the number of files needed, rounded up, so the last partial page still gets
         // a file.
         var nRowsMax = (int)Math.Ceiling(_nXYfs / (double)maxPlotsPerPage);
         _MHtml = new MSHEhtml(nRowsMax, _nXYfs);
         _MHtml.pathHtmlFiles = Path.Combine(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_HTML");
         var ifile = 0;
         var ipage = 0;
         for (int k = 0; k < _nXYfs; k++)
         {
            // The file name is written again for each plot on the same page; only the first write
            // for a new ifile is new.
            _MHtml.nameHtmlFiles[ifile] = "Data_Comparison" + (ifile + 1).ToString("000") + ".html";
            _MHtml.nGraphsPerFile[ifile]++;
            _MHtml.graphTitle1[k] = "";
            _MHtml.graphFileIndex[k] = ifile;
            _MHtml.graphName[k] = "";
            _MHtml.graphNameText[k] = "";
            _MHtml.graphTitle1[k] = "";
            _MHtml.graphTitle2[k] = "";
            // graphPlotNumber runs 1 to 10 within each file and restarts with the next file.
            _MHtml.graphPlotNumber[k] = ipage + 1;
            // The plot period spans the first to last output time step, so the output time axis
            // must hold at least one step.
            _MHtml.graphPeriodStart[k] = _dfs2FileOut.T[0];
            _MHtml.graphPeriodEnd[k] = _dfs2FileOut.T[_dfs2FileOut.nT - 1];
            // Two plots per graph; both observation and simulation slots are sized for them and
            // are filled by GetValuesDfs0.
            _MHtml.graphNplots[k] = 2;
            _MHtml.graphSimFile[k] = new string[_MHtml.graphNplots[k]];
            _MHtml.graphObsFile[k] = new string[_MHtml.graphNplots[k]];
            _MHtml.graphSimItem[k] = new int[_MHtml.graphNplots[k]];
            _MHtml.graphObsItem[k] = new int[_MHtml.graphNplots[k]];
            _MHtml.href[k] = "";
            ipage++;
            if (ipage == maxPlotsPerPage)
            {
               ipage = 0;
               ifile++;
            }
         }
         _MHtml.okErrors = false;
         _MHtml.nPlotsPerPage = maxPlotsPerPage;
         _MHtml.okSupressBlankLinesAndRef = true;
      }

      /// <summary>
      /// Reads one constant per point from the attribute column chosen in comboBox_ValueSourceF,
      /// parsing with the invariant culture.
      /// </summary>
      float[] GetValuesConstant(float NoData0)
      {
         _logfile.WriteLine("Extracting constant values from shape file ...");
         toolStripStatusLabel1.Text = "Extracting values from shape file ...";
         // DoEvents lets the status label repaint before the loop runs.
         Application.DoEvents();
         float noDataSourceF = 0;
         // The source no-data text is optional; if it does not parse, no value is treated as
         // source no-data.
         var okNoData = float.TryParse(textBox_NoDataSourceF.Text, out noDataSourceF);
         var values = new float[_nXYfs];
         var dataTable = _fs.DataTable;
         int nNoData = 0;
         for (int i = 0; i < _nXYfs; i++)
         {
            var items = dataTable.Rows[i].ItemArray;
            try
            {
               var val = items[comboBox_ValueSourceF.SelectedIndex].ToString();
               values[i] = float.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
               // Values equal to the source no-data value are replaced by NoData0 and counted.
               if (okNoData && (values[i] == noDataSourceF))
               {
                  values[i] = NoData0;
                  nNoData++;
               }
            }
            catch
            {
               // Any value that cannot be read or parsed, including a missing column selection,
               // becomes NoData0 and is counted.
               values[i] = NoData0;
               nNoData++;
            }
         }
         _logfile.WriteLine("  Number of No Data Values = " + nNoData + " out of " + _nXYfs);
         return values;
      }

      /// <summary>
      /// Returns a matrix indexed [point, output time step], pre-filled with NoData0 so points
      /// whose dfs0 file cannot be read stay NoData; nItemsRead counts points with at least one
      /// valid value and nNoData counts NoData cells.
      /// </summary>
      float[,] GetValuesDfs0(float NoData0, out int nItemsRead, out int nNoData)
      {
         _logfile.WriteLine("Extracting time-varying values from dfs0 files ...");
         var valuesDfs0 = Math2D.Uniform(nX: _nXYfs, nY: _dfs2FileOut.nT, uniformValue: NoData0);
         nItemsRead = 0;
         nNoData = 0;
         // These defaults from the form are used for each row unless an attribute column overrides
         // them.
         var dfs0FilePath = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
         var dfs0FileName = textBox_Dfs0NameIn.Text;
         var itemNumber = (int)numericUpDown_Dfs0ItemIn.Value;
         Math0D.TryParse(textBox_gapDays.Text, 1, out var gap0);
         // The resampling width factor is half the smaller of the gap and the output step, with dT
         // turned from seconds into days; dT of 86400 and gap 2 give min(2,1)/2 = 0.5.
         var factorPeriod = Math.Min(gap0, _dfs2FileOut.dT / (24.0 * 3600)) / 2.0;
         // With gap filling on, the factor is raised to at least 0.5.
         if (checkBox_RA.Checked && (factorPeriod < 0.5)) factorPeriod = 0.5;
         //
         //width (in days) symmetric around the output time instant
         var TsecOut = new double[_dfs2FileOut.nT];
         // Output times are stored as days since the first output time, the same reference used
         // for the dfs0 times below.
         for (int i = 0; i < _dfs2FileOut.nT; i++) TsecOut[i] = _dfs2FileOut.T[i].Subtract(_dfs2FileOut.T[0]).TotalDays;
         //
         _dfs0FileOut.nI = _nXYfs;
         _dfs0FileOut.NameI = new string[_dfs0FileOut.nI];
         _dfs0FileOut.QuantityI = new DHI.Generic.MikeZero.eumQuantity[_dfs0FileOut.nI];
         _dfs0FileOut.DataValueTypeI = new DHI.Generic.MikeZero.DFS.DataValueType[_dfs0FileOut.nI];
         // Each point becomes one output item, with a quantity from the input dfs0 header when
         // available, or undefined until a per-point file supplies one.
         for (int i = 0; i < _dfs0FileOut.nI; i++)
         {
            _dfs0FileOut.NameI[i] = "item " + i.ToString();
            if (_dfs0FileIn.OkHeader)
            {
               _dfs0FileOut.QuantityI[i] = _dfs0FileIn.QuantityI[_dfs0FileIn.kI];
               // For SI conversion the quantity is rebuilt from its item alone.
               if (checkBox_ConvertUnitsSI.Checked) _dfs0FileOut.QuantityI[i] = new DHI.Generic.MikeZero.eumQuantity(_dfs0FileOut.QuantityI[i].Item);
            }
            else
            {
               _dfs0FileOut.QuantityI[i] = DHI.Generic.MikeZero.eumQuantity.UnDefined;
            }
            _dfs0FileOut.DataValueTypeI[i] = DHI.Generic.MikeZero.DFS.DataValueType.Instantaneous;
         }
         //
         _logfile.WriteLine("Symbology in table header:");
         _logfile.WriteLine("  ID: file name number");
         _logfile.WriteLine("  dfs0_FN: dfs0 file name");
         _logfile.WriteLine("  NoT: number of time steps total");
         _logfile.WriteLine("  start_Date, end_date: start date, end_date of the values");
         _logfile.WriteLine("  No0: number of values in time range with data values");
         _logfile.WriteLine("  No1: number of values in time range after interpolation and gap filling");
         _logfile.WriteLine("  No1T: maximum number of values in time range");
         _logfile.WriteLine("  Zmin, Zmax: range of values after interpolation and gap filling");
         _logfile.WriteLine("ID, dfs0_FN, NoT, start_Date, end_date, No0, No1, No1T, Zmin, Zmax");
         //
         var dataTable = _fs.DataTable;
         //
         var dfs0File = new DFS0_2016r();
         var time0 = DateTime.Now;
         for (int i = 0; i < _nXYfs; i++)
         {
            var txt = "Extracting values from dfs0 file " + (i + 1).ToString("0") + "/" + _nXYfs.ToString("0");
            if (i > 0) txt = txt + ". Remaining " + Math0D.GetRemainingTime(i, _nXYfs, time0);
            txt += "...";
            toolStripStatusLabel1.Text = txt;
            Application.DoEvents();
            //
            var items = dataTable.Rows[i].ItemArray;
            //
            if (checkBox_dfs0Path.Checked)
            {
               // Path is built as prefix + attribute value + suffix; if the column cannot be read,
               // the default path is restored and logged.
               try { dfs0FilePath = textBox_dfs0PathStart.Text + items[comboBox_dfs0Path.SelectedIndex] + textBox_dfs0PathEnd.Text; }
               catch { dfs0FilePath = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString(); _logfile.WriteLine("  Error reading dfs0 File Path in row index = " + i.ToString()); }
            }
            if (checkBox_dfs0Name.Checked)
            {
               // Same rule for the file name, falling back to the name text box.
               try { dfs0FileName = textBox_dfs0NameStart.Text + items[comboBox_dfs0Name.SelectedIndex] + textBox_dfs0NameEnd.Text; }
               catch { dfs0FileName = textBox_Dfs0NameIn.Text; _logfile.WriteLine("  Error reading dfs0 File Name in row index = " + i.ToString("0")); }
            }
            if (checkBox_dfs0Item.Checked)
            {
               // Item numbers from the attribute table are 1-based; an unparsable value falls back
               // to the numeric control.
               if (!int.TryParse(items[comboBox_dfs0Item.SelectedIndex].ToString(), out itemNumber)) { itemNumber = (int)numericUpDown_Dfs0ItemIn.Value; _logfile.WriteLine("  Error reading dfs0 File Item in row index = " + i.ToString("0")); }
            }
            if (File.Exists(Path.Combine(dfs0FilePath, dfs0FileName)))
            {
               dfs0File.FileName = dfs0FileName;
               dfs0File.FilePath = dfs0FilePath;
               dfs0File.ReadHeader(false);
               if (dfs0File.OkHeader)
               {
                  dfs0File.ReadMatrix();
                  if (dfs0File.OkValues)
                  {
                     // Only items 1..nI are valid; others are logged and the point keeps NoData.
                     if ((0 < itemNumber) && (itemNumber <= dfs0File.nI))
                     {
                        _dfs0FileOut.NameI[i] = dfs0FileName + "; " + itemNumber.ToString("0") + "; " + dfs0File.NameI[itemNumber - 1];
                        // The quantity of each point's own file is used only when no input dfs0
                        // header supplied one.
                        if (!_dfs0FileIn.OkHeader)
                        {
                           _dfs0FileOut.QuantityI[i] = dfs0File.QuantityI[itemNumber - 1];
                           if (checkBox_ConvertUnitsSI.Checked) _dfs0FileOut.QuantityI[i] = new DHI.Generic.MikeZero.eumQuantity(_dfs0FileOut.QuantityI[i].Item);
                        }
                        _dfs0FileOut.DataValueTypeI[i] = dfs0File.DataValueTypeI[itemNumber - 1];	
                        _MHtml.graphTitle1[i] = dfs0FileName;
                        // Both plot slots point to the same observation file and item, stored
                        // relative to the HTML folder.
                        _MHtml.graphObsFile[i][0] = RelativePath.FindRelativePathDHI(_MHtml.pathHtmlFiles, Path.Combine(dfs0FilePath, dfs0FileName), true);
                        _MHtml.graphObsItem[i][0] = itemNumber;
                        _MHtml.graphObsFile[i][1] = _MHtml.graphObsFile[i][0];
                        _MHtml.graphObsItem[i][1] = _MHtml.graphObsItem[i][0];
                        //
                        dfs0File.kI = itemNumber - 1;
                        var val = Math1D.ToDouble(dfs0File.GetTS(checkBox_ConvertUnitsSI.Checked));
                        var tTime = Math1D.ToTotalDays(dfs0File.T, _dfs2FileOut.T[0]);
                        var noDataCount = 0;
                        // Counts values that are not NoData and fall between the first and last
                        // output time; this is logged as No0.
                        for (int j = 0; j < dfs0File.nT; j++)
                        {
                           var okN = (val[j] == dfs0File.NoDataValue);
                           if (!okN)
                           {
                              if ((tTime[j] >= 0) && (dfs0File.T[j].Subtract(_dfs2FileOut.T[_dfs2FileOut.nT - 1]).TotalDays <= 0)) noDataCount++;
                           }
                        }
                        // Resamples the dfs0 series onto the output time axis, using the gap and
                        // width factor; steps with no data in range come back as the dfs0 NoData
                        // value.
                        var val0All = Math1D.Resampling(val, tTime, TsecOut, width0: gap0, widthFactorT: factorPeriod, NoData: dfs0File.NoDataValue);
                        // With gap filling on, the series is refilled when CountIf reports NoData
                        // entries.
                        if (checkBox_RA.Checked && (Math1D.CountIf(val0All, 4, dfs0File.NoDataValue) > 0)) //fill gaps in dfs0 to avoid problems with topographic openess
                        {
                           // A daily series is built from midnight of the first dfs0 date; a span
                           // of 2.5 days rounds up to 3 days, and a zero span still gives one day.
                           var nDays = (int)Math.Ceiling(dfs0File.T[dfs0File.nT - 1].Subtract(dfs0File.T[0]).TotalDays);
                           if (nDays == 0) nDays = 1;
                           var valD = new double[nDays];
                           var tsecD = new double[nDays];
                           var TD = new DateTime[nDays];
                           TD[0] = new DateTime(dfs0File.T[0].Year, dfs0File.T[0].Month, dfs0File.T[0].Day);
                           for (int j = 0; j < nDays; j++)
                           {
                              valD[j] = dfs0File.NoDataValue;
                              TD[j] = TD[0].AddDays(j);
                              // Daily times are days relative to the first output time, each one
                              // day after the previous.
                              tsecD[j] = (j == 0) ? TD[0].Subtract(_dfs2FileOut.T[0]).TotalDays : tsecD[j - 1] + 1;
                           }
                           var valD0 = Math1D.Resampling(val, tTime, tsecD, width0: gap0, widthFactorT: factorPeriod, NoData: dfs0File.NoDataValue);
                           // GapFillingJD receives the daily series, the output series and times,
                           // the window from numericUpDown_RA and the Julian limit, and returns
                           // the filled output series.
                           val0All = Math1D.GapFillingJD(valD0, TD, val0All, _dfs2FileOut.T, (int)numericUpDown_RA.Value, dfs0File.NoDataValue, (int)numericUpDown_LimitJulian.Value);
                        }
                        //
                        var count = 0;
                        // Min and max cover valid values only, and are logged only when at least
                        // one exists.
                        double minV = double.MaxValue;
                        double maxV = double.MinValue;
                        for (int j = 0; j < _dfs2FileOut.nT; j++)
                        {
                           var okN = (val0All[j] == dfs0File.NoDataValue);
                           if (okN)
                           {
                              // The dfs0 NoData value is translated to the caller's NoData0.
                              valuesDfs0[i, j] = NoData0;
                              nNoData++;
                           }
                           else
                           {
                              valuesDfs0[i, j] = Convert.ToSingle(val0All[j]);
                              if (minV > val0All[j]) minV = val0All[j];
                              if (maxV < val0All[j]) maxV = val0All[j];
                              count++;
                           }
                        }
                        //
                        var txt1 = (i + 1).ToString("##0") + ", " + dfs0FileName + ", " + dfs0File.nT.ToString("0")
                                       + ", " + ((dfs0File.nT > 0) ? dfs0File.T[0].ToString("g", DateTimeFormatInfo.InvariantInfo) : "")
                                       + ", " + ((dfs0File.nT > 0) ? dfs0File.T[dfs0File.nT - 1].ToString("g", DateTimeFormatInfo.InvariantInfo) : "")
                                       + ", " + noDataCount.ToString("0") + ", " + count.ToString("0")
                                       + ", " + _dfs2FileOut.nT.ToString("0");
                        // A point counts as read only when at least one output step has a value.
                        if (count > 0)
                        {
                           txt1 = txt1 + ", " + minV.ToString() + ", " + maxV.ToString();
                           nItemsRead++;
                        }
                        _logfile.WriteLine(txt1);
                     }
                     else
                     {
                        _logfile.WriteLine("  Error reading dfs0 File values (Item Number higher than existing) in row index = " + i.ToString("0"));
                     }
                  }
                  else
                  {
                     _logfile.WriteLine("  Error reading dfs0 File values in row index = " + i.ToString("0"));
                  }
               }
               else
               {
                  _logfile.WriteLine("  Error reading dfs0 File header in row index = " + i.ToString("0"));
               }
               // The reader object is reused for every row, so each file is closed before the next
               // is opened.
               dfs0File.Close();
            }
            else
            {
               _logfile.WriteLine("  Error: In row index =" + i.ToString("0") + ", '" + Path.Combine(dfs0FilePath, dfs0FileName) + "' does not exist.");
            }
            // The progress bar advances once per point, whether or not its file was read.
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
      /// Writes one column per point, headed by the item names, and one row per output time step;
      /// returns false if any step throws.
      /// </summary>
      bool SaveDfs0ValuesToCsv(string rootName, float[,] valuesDfs0)
      {
         var fileName = rootName + ".csv";
         var txt = "Writing " + fileName + " ...";  _logfile.WriteLine(txt);
         toolStripStatusLabel1.Text = txt;
         Application.DoEvents();
         try
         {
            var sout = new StreamWriter(Path.Combine(_dfs2FileOut.FilePath, fileName), false);
            txt = "Date";
            // Headers come from _dfs0FileOut.NameI, which GetValuesDfs0 fills.
            for (long c = 0; c < _nXYfs; c++) txt = txt + "," + _dfs0FileOut.NameI[c];
            sout.WriteLine(txt);
            for (long it = 0; it < _dfs2FileOut.nT; it++)
            {
               // Dates use the current culture, while values use the invariant culture, so the
               // decimal separator is always a dot.
               txt = _dfs2FileOut.T[it].ToString(System.Globalization.CultureInfo.CurrentCulture);
               for (long c = 0; c < _nXYfs; c++) txt = txt + "," + valuesDfs0[c, it].ToString(System.Globalization.CultureInfo.InvariantCulture);
               sout.WriteLine(txt);
            }
            sout.Close();
         }
         catch { _logfile.WriteLine("  not written."); return false; }
         return true;
      }

      //
      //OPEN FILES
      void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
      {
         toolStripProgressBar1.Value = 0;
         toolStripStatusLabel1.Text = "";
      }

      /// <summary>
      /// Seeds only those file dialogs whose initial directory is still empty, so a folder already
      /// chosen is kept.
      /// </summary>
      void UpdateInitialDir(string sDir)
      {
         if (!String.IsNullOrEmpty(sDir))
         {
            if (openFileDialog_ShpFileIn.InitialDirectory.Length == 0) openFileDialog_ShpFileIn.InitialDirectory = sDir;
            if (openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0) openFileDialog_Dfs0FileIn.InitialDirectory = sDir;
            if (openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0) openFileDialog_Dfs2FileIn.InitialDirectory = sDir;
            if (openFileDialog_Dfs2FileOut.InitialDirectory.Length == 0) openFileDialog_Dfs2FileOut.InitialDirectory = sDir;
         }
      }

      /// <summary>
      /// _okChanging suppresses these handlers while the code sets controls itself; a user change
      /// clears the name and opens the browse dialog through the button handler.
      /// </summary>
      void comboBox_ShpPathIn_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_okChanging)
         {
            textBox_ShpNameIn.Text = "";
            button_ShpFileIn_Click(null, null);
         }
      }

      void comboBox_Dfs0PathIn_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_okChanging)
         {
            textBox_Dfs0NameIn.Text = "";
            button_Dfs0FileIn_Click(null, null);
         }
      }

      void comboBox_Dfs2PathIn_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_okChanging)
         {
            textBox_Dfs2NameIn.Text = "";
            button_Dfs2FileIn_Click(null, null);
         }
      }

      void comboBox_Dfs2PathOut_SelectedIndexChanged(object sender, EventArgs e)
      {
         // The output path is taken straight from the selected entry, with no check.
         _dfs2FileOut.FilePath = comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
      }

      void comboBox_ValueSourceF_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Choosing a value column also selects the constant-value source.
         if (!_okChanging) radioButton_ValueSourceF.Checked = true;
      }

      void comboBox_dfs0Name_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_okChanging)
         {
            // Selecting a name column enables name building from the table.
            checkBox_dfs0Name.Checked = true;
            var nErrors = 0;
            var dataTable = _fs.DataTable;
            for (int i = 0; i < _nXYfs; i++)
            {
               var items = dataTable.Rows[i].ItemArray;
               var val = items[comboBox_dfs0Name.SelectedIndex].ToString();
               // Counts rows whose value already ends in .dfs0, ignoring case.
               if (Path.GetExtension(val).Equals(".dfs0", StringComparison.OrdinalIgnoreCase)) nErrors++;
            }
            // If any row has the extension, the suffix is left empty; otherwise .dfs0 is appended.
            textBox_dfs0NameEnd.Text = (nErrors > 0) ? "" : ".dfs0";
         }
      }

      void comboBox_dfs0Path_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_okChanging) checkBox_dfs0Path.Checked = true;
      }

      void comboBox_dfs0Item_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!_okChanging) checkBox_dfs0Item.Checked = true;
      }

      void FormShape_plus_dfs0_to_dfs2_FormClosing(object sender, FormClosingEventArgs e)
      {
         //close log file
         _logfile.Close(false);
         // Both dfs2 files are closed before the usage record is written.
         _dfs2FileIn.Close();
         _dfs2FileOut.Close();
         //record previous use
         _UT.Record();
      }

      private void checkBox_RA_CheckedChanged(object sender, EventArgs e)
      {
         // The Julian limit controls are shown only while gap filling is on.
         label_LimitJulian.Visible = checkBox_RA.Checked;
         numericUpDown_LimitJulian.Visible = checkBox_RA.Checked;
      }

      //ESC pressed
      bool abortOnEscape()
      {
         // _okEscPressed is set by the KeyDown handler; when set, the form is re-enabled and all
         // open files are closed, and true tells the running loop to stop.
         if (_okEscPressed)
         {
            _logfile.WriteLine("Process aborted by user.");
            toolStripStatusLabel1.Text = "Process aborted by user.";
            tabControl1.Enabled = true;
            CloseFiles();
            return true;
         }
         else return false;
      }

      void CloseFiles()
      {
         // All four dfs0 and dfs2 handles are closed together.
         _dfs0FileIn.Close();
         _dfs0FileOut.Close();
         _dfs2FileIn.Close();
         _dfs2FileOut.Close();
      }

      void FormShape_plus_dfs0_to_dfs2_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Escape)
         {
            // Escape only raises the flag and updates the status; the work stops at the next
            // abortOnEscape check.
            _okEscPressed = true;
            toolStripStatusLabel1.Text = "Process is stopping...";
         }
      }

      protected override void Dispose(bool disposing)
      {
         // Components are disposed only on an explicit dispose, then the base form releases its
         // own resources.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

   }
}
