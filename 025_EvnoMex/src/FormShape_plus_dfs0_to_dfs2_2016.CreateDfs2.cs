/*
 * Handles the create-dfs2 button. It logs every setting, builds the time axis and the single
 * output item, then fills a gridded dfs2 file one time step at a time from values held at
 * shape-file points. Values come either from a shape field, interpolated once before the time loop
 * and written at each step, or from dfs0 time series that are first interpolated in time and then
 * interpolated spatially at each step. The spatial method is one of five, chosen by the
 * interpolation combo index. In the dfs0 case the per-point series before and after spatial
 * interpolation are saved as _TimeInterp and _SpatialInterp dfs0 files, which the optional
 * plotting section reads back to draw png charts. The tab control is disabled during the run and
 * re-enabled on each exit that also closes the log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using DHI.Projections;
using DHI.Generic.MikeZero;
using DotSpatial.Data;
using ScottPlot;
using DFS0_2016r = EvnoMex.DFS0_2019r;


// Supported operations:
//    Input = Shape File 
//    Output = Dfs2 File  (with specified grid and projection)
//         Date comes from a Items in dfs0 file, selected in the Shape Fields


namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2_2016 : Form
    {

        private void button_createDfs2_Click(object sender, EventArgs e)
        {

            _okEscPressed = false;

            // Status text and progress are reset first, and DoEvents lets the status strip repaint
            // before the long synchronous work that follows on the UI thread.
            toolStripStatusLabel1.Text = "Creating dfs2 file ...";
            toolStripProgressBar1.Value = 0;
            Application.DoEvents();

            // The log is opened with the output dfs2 folder and the output file's base name, so
            // each run's log sits beside the file it describes.
            _logfile.Open(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName), "Log file created by Shape_plus_dfs0_to_dfs2");
            _logfile.WriteLine("Input shape file parameters:");
            _logfile.WriteLine(label_ShpNameIn.Text + " " + textBox_ShpNameIn.Text);
            // Items[SelectedIndex] throws if the combo has no selection (index -1), so each path
            // combo logged here must have a selected entry before the button is pressed.
            _logfile.WriteLine(label_ShpPathIn.Text + " " + comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString());
            _logfile.WriteLine(label_ShpProjIn.Text + " " + textBox_ShpProjIn.Text);
            _logfile.WriteLine(label_ShpRowsIn.Text + " " + textBox_ShpRowsIn.Text);

            _logfile.WriteLine("Source of values:");
            // Only the settings of the chosen value source are logged: the shape field and its
            // NoData value for the field source, or the dfs0 name, path and item rules for the
            // dfs0 source.
            if (radioButton_ValueSourceF.Checked)
            {
                _logfile.WriteLine(radioButton_ValueSourceF.Text + " " + comboBox_ValueSourceF.SelectedItem);
                _logfile.WriteLine(label_NoDataSourceF.Text + " " + textBox_NoDataSourceF.Text);
            }
            else // dfs0 file
            {
                _logfile.WriteLine(radioButton_ValueSourceD.Text);
                // The heading is written only when at least one of the three name, path or item
                // options takes its value from a shape field.
                if (checkBox_dfs0Name.Checked || checkBox_dfs0Path.Checked || checkBox_dfs0Item.Checked) _logfile.WriteLine("Dfs0 Parameters from Shape File:");
                if (checkBox_dfs0Name.Checked) _logfile.WriteLine("  Dfs0 file names= " + textBox_dfs0NameStart.Text + " + " + "Shape Field: " + comboBox_dfs0Name.Text + " + " + textBox_dfs0NameEnd.Text);
                if (checkBox_dfs0Path.Checked) _logfile.WriteLine("  Dfs0 path names= " + textBox_dfs0PathStart.Text + " + " + "Shape Field: " + comboBox_dfs0Path.Text + " + " + textBox_dfs0PathEnd.Text);
                if (checkBox_dfs0Item.Checked) _logfile.WriteLine("  Dfs0 item number= " + "Shape Field: " + comboBox_dfs0Item.Text);
            }

            _logfile.WriteLine("Input dfs0 file parameters:");
            _logfile.WriteLine(label_Dfs0FileIn.Text + " " + textBox_Dfs0NameIn.Text);
                _logfile.WriteLine(label_Dfs0PathIn.Text + " " + comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString());
                _logfile.WriteLine(label_Dfs0ItemIn.Text + " " + numericUpDown_Dfs0ItemIn.Text);
                _logfile.WriteLine("Convert units of dfs0 data to SI before generating dfs2 file: " + (checkBox_ConvertUnitsSI.Checked ? "Yes" : "No"));

            // The optional input dfs2 section appears in the log only when that input is switched
            // on.
            if (checkBox_Dfs2In.Checked)
            {
                _logfile.WriteLine("Input dfs2 file parameters:");
                _logfile.WriteLine(label_Dfs2NameIn.Text + " " + textBox_Dfs2NameIn.Text);
                _logfile.WriteLine(label_Dfs2PathIn.Text + " " + comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString());
                _logfile.WriteLine(label_Dfs2ProjIn.Text + " " + textBox_Dfs2ProjIn.Text);
            }

            _logfile.WriteLine("Output dfs2 file parameters:");
            _logfile.WriteLine(label_Dfs2NameOut.Text + " " + textBox_Dfs2NameOut.Text);
            _logfile.WriteLine(label_Dfs2PathOut.Text + " " + comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString());
            _logfile.WriteLine(label_Dfs2ProjOut.Text + " " + textBox_Dfs2ProjOut.Text);
            _logfile.WriteLine(label_lonOut.Text + " " + textBox_lonOut.Text);
            _logfile.WriteLine(label_latOut.Text + " " + textBox_latOut.Text);
            _logfile.WriteLine(label_oriOut.Text + " " + textBox_oriOut.Text);
            _logfile.WriteLine(label_eastingOut.Text + " " + textBox_eastingOut.Text);
            _logfile.WriteLine(label_northingOut.Text + " " + textBox_northingOut.Text);
            _logfile.WriteLine(label_cellsizeOut.Text + " " + textBox_cellsizeOut.Text);
            _logfile.WriteLine(label_nXOut.Text + " " + textBox_nXOut.Text);
            _logfile.WriteLine(label_nYOut.Text + " " + textBox_nYOut.Text);
            _logfile.WriteLine(label_NoDataOut.Text + " " + textBox_NoDataOut.Text);

            _logfile.WriteLine("Missing Data Options:");

            // Disabled controls are skipped, so the log records only the missing-data options that
            // apply to the current configuration.
            if (label_gapDays0.Enabled)
                _logfile.WriteLine(label_gapDays0.Text + "= " + textBox_gapDays.Text + " " + label_gapDays1.Text);

            if (checkBox_RA.Enabled)
            {
                _logfile.WriteLine((checkBox_RA.Checked ? "Checked: " : "Not Checked: ") + checkBox_RA.Text + " " + numericUpDown_RA.Value + " " + label_RA.Text);
                // The note is logged only when the start year is later than the limit year. For
                // example, a start year of 2005 with a limit of 2000 logs that the period before
                // 2000 is ignored.
                if (numericUpDown_DSyyyy.Value > numericUpDown_LimitJulian.Value)
                    _logfile.WriteLine("Period prior to " + numericUpDown_LimitJulian.Value + " is ignored for Julian Day Average.");
            }

            _logfile.WriteLine(label_Interpolation.Text + " " + comboBox_Interpolation.Items[comboBox_Interpolation.SelectedIndex].ToString());
            if (label_searchR.Enabled) _logfile.WriteLine(label_searchR.Text + " " + textBox_searchR.Text);
            if (checkBox_CheckNoData.Enabled) _logfile.WriteLine((checkBox_CheckNoData.Checked ? "Checked: " : "Not Checked: ") + checkBox_CheckNoData.Text);

            // The whole tab control is locked so settings cannot change while the grid is being
            // built.
            tabControl1.Enabled = false;

            // A non-empty return is treated as an error message and ends the run before any output
            // file exists. An empty return means the time axis of _dfs2FileOut (T, nT, dT) is
            // ready for the lines below.
            string sTimeAxis = ComputeTimeAxis(true);
            if (sTimeAxis != "")
            {
                _logfile.WriteLine("Error: " + sTimeAxis);
                _logfile.Close(!_quietMode);
                tabControl1.Enabled = true;
                return;
            }
            // Each abortOnEscape check is a point where the user can stop the run between long
            // phases.
            if (abortOnEscape()) return;
            _logfile.WriteLine("Time axis:");

            // T[0] and T[nT - 1] assume the time axis has at least one step.
            _logfile.WriteLine("Start date: " + _dfs2FileOut.T[0].ToString(CultureInfo.CurrentCulture));
            _logfile.WriteLine("End date: " + _dfs2FileOut.T[_dfs2FileOut.nT - 1].ToString(CultureInfo.CurrentCulture));
            _logfile.WriteLine("Time step: " + _dfs2FileOut.dT.ToString() + " sec.");
            _logfile.WriteLine("Number of time steps: " + _dfs2FileOut.nT.ToString("0"));
            _logfile.WriteLine("Produce MIKE SHE style html plots: " + (checkBox_html.Checked ? "Yes" : "No"));

            // The maximum counts one unit per time step plus extra units. For the field source,
            // one unit is the single spatial interpolation. For the dfs0 source, _nXYfs units
            // precede the time steps. Either way the bar is forced to Maximum once the file is
            // finished.
            if (radioButton_ValueSourceF.Checked) toolStripProgressBar1.Maximum = 1 + _dfs2FileOut.nT + 1;
            else toolStripProgressBar1.Maximum = _nXYfs + _dfs2FileOut.nT + 1;
            
            // Items:
            _dfs2FileOut.nI = 1;
            _dfs2FileOut.NameI = new string[1];
            _dfs2FileOut.NameI[0] = textBox_itemName.Text;
            _dfs2FileOut.QuantityI = new eumQuantity[1];
            
            float unitConvFactor = 1f;
            // The quantity is copied from the selected dfs0 item (index kI) when that file's
            // header was read; otherwise the item is left undefined and the factor stays 1.
            if (_dfs0FileIn.OkHeader)
            {
                _dfs2FileOut.QuantityI[0] = _dfs0FileIn.QuantityI[_dfs0FileIn.kI];
                if (checkBox_ConvertUnitsSI.Checked)
                {
                    // With SI conversion on, the item keeps its type but gets a fresh quantity,
                    // and the factor becomes the reciprocal of what ConvertToBase returns for one
                    // unit. For example, a return of 0.5 gives a factor of 2, so every non-NoData
                    // cell is doubled before writing.
                    _dfs2FileOut.QuantityI[0] = new eumQuantity(_dfs2FileOut.QuantityI[0].Item); // Units are converted to SI
                    unitConvFactor = 1f/Convert.ToSingle(eumUtil.ConvertToBase(_dfs2FileOut.QuantityI[0].Unit, 1.0D));
                }
            }
            else _dfs2FileOut.QuantityI[0] = eumQuantity.UnDefined;
            _logfile.WriteLine("Item variables were evaluated.");
            
            // The return is the number of points to use; with none, the run stops before the
            // output file is created.
            if (GetPointIndexes() < 1)
            {
                _logfile.WriteLine("No points to process =>  Processing aborted!");
                _logfile.Close(!_quietMode);
                tabControl1.Enabled = true;
                return;
            }
            if (abortOnEscape()) return;

            _currentRegistration.VerifyCodeInFile();  // Verify a possible crack of the Code.
            
            _dfs2FileOut.dataType = 0;
            _dfs2FileOut.nIs = 0;
            // Everything below depends on this call succeeding; if it fails, only the failure
            // branch near the end runs and nothing is written.
            if (_dfs2FileOut.CreateEmptyFile("Created from Shape File " + textBox_ShpNameIn.Text, "Shape_plus_dfs0_to_dfs2", 0, false, false))
            {
                _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();  // Required!

                // This flag is only passed to the nearest-neighbour calls, so it matters only for
                // combo index 0.
                bool aboveAreEqual = (comboBox_Interpolation.SelectedIndex == 0);
                // The parsed radius is in grid units and is converted to cells by dividing by dX.
                // For example, 500 with dX 100 gives a radius of 5 cells, which suits the 0,1,0,1
                // origin and step given to every interpolator.
                Math0D.TryParse(textBox_searchR.Text, _dfs2FileOut.dX * _dfs2FileOut.nX + _dfs2FileOut.dY * _dfs2FileOut.nY, out float searchR); 
                searchR = searchR / _dfs2FileOut.dX;
                bool okAddCenter = true;
                // The same float is used as the missing-value marker for point inputs and for
                // empty grid cells.
                float NoDataValue = (float)_dfs2FileOut.NoDataValue;
                // These start empty and are passed by ref to TriangularBased, so whatever it
                // leaves in them carries over to later calls in the time loop.
                TriangleL[] t3 = new TriangleL[0]; 
                PointL[] pts = new PointL[0]; 
                int[] kCenter = new int[0];

                float[] valuesF;
                // For the field source this stays a 1x1 placeholder. The dfs0 branch replaces it
                // with a [point, time step] matrix that is read and overwritten inside the loop.
                float[,] valuesDfs0 = new float[1, 1];
                if (radioButton_ValueSourceF.Checked)
                {
                    // One value per shape point; the spatial grid is computed here once, not per
                    // time step.
                    valuesF = GetValuesConstant(NoDataValue);
                    bool okValuesXY;
                    // Combo indexes map to methods in a fixed order: 0 nearest neighbour, 1
                    // triangular, 2 inverse squared distance, 3 directional, any other kriging.
                    // The time loop uses the same mapping.
                    if (comboBox_Interpolation.SelectedIndex == 0)
                    {
                        string sInterp = "Nearest Neighbor Interpolation ...";
                        _logfile.WriteLine(sInterp);
                        toolStripStatusLabel1.Text = sInterp;
                        Application.DoEvents();
                        _dfs2FileOut.Values = Math2D.NearestNeighbor(valuesF, _fsKY, _fsKX, _nXYfs, NoDataValue,
                            aboveAreEqual, searchR, okAddCenter, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                            (float)_dfs2FileOut.NoDataValue);
                    }
                    else if (comboBox_Interpolation.SelectedIndex == 1)
                    {
                        string sInterp = "Triangular-based Interpolation ...";
                        _logfile.WriteLine(sInterp);
                        toolStripStatusLabel1.Text = sInterp;
                        Application.DoEvents();
                        string sErr; okValuesXY = false;
                        // okValuesXY is passed by value and set to false just before, so
                        // Extrapolation always follows whenever a grid is returned.
                        _dfs2FileOut.Values = Math2D.TriangularBased(valuesF, _fsKY, _fsKX, _nXYfs, NoDataValue,
                            _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, (float)_dfs2FileOut.NoDataValue, out sErr,
                            okValuesXY, false, ref t3, ref pts, ref kCenter);
                        if (sErr.Length > 0) _logfile.WriteLine(sErr);
                        if (_dfs2FileOut.Values != null && !okValuesXY) _dfs2FileOut.Extrapolation();
                    }
                    else if (comboBox_Interpolation.SelectedIndex == 2)
                    {
                        string sInterp = "Inverse Squared Distance Interpolation ...";
                        _logfile.WriteLine(sInterp);
                        toolStripStatusLabel1.Text = sInterp;
                        Application.DoEvents();
                        _dfs2FileOut.Values = Math2D.InverseSquaredDistance(valuesF, null, _fsKY, _fsKX, _nXYfs, NoDataValue,
                            searchR, okAddCenter, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                            (float)_dfs2FileOut.NoDataValue);
                    }
                    else if (comboBox_Interpolation.SelectedIndex == 3)
                    {
                        string sInterp = "Inverse Squared Distance Interpolation (Directional)...";
                        _logfile.WriteLine(sInterp);
                        toolStripStatusLabel1.Text = sInterp;
                        Application.DoEvents();
                        // The directional variant gets a fixed 8 instead of the search radius used
                        // by the plain variant.
                        _dfs2FileOut.Values = Math2D.InverseSquaredDistanceDir(valuesF, null, _fsKY, _fsKX, _nXYfs, NoDataValue,
                            8, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                            (float)_dfs2FileOut.NoDataValue);
                    }
                    else  // Kriging
                    {
                        string sInterp = "Simple Kriging Interpolation ...";
                        _logfile.WriteLine(sInterp);
                        toolStripStatusLabel1.Text = sInterp;
                        Application.DoEvents();
                        _dfs2FileOut.Values = Math2D.SimpleKriging(valuesF, _fsKY, 
                            _fsKX, _nXYfs, NoDataValue, _dfs2FileOut.nY, _dfs2FileOut.nX, 
                            0, 1, 0, 1, (float)_dfs2FileOut.NoDataValue, out string sErr);
                        if (sErr.Length > 0) _logfile.WriteLine(sErr);
                    }

                    // The single spatial pass counts for one progress unit.
                    toolStripProgressBar1.Value += 1;
                }
                else  // radioButton_ValueSourceD
                {
                    initializeHtmlPlots();

                    // The three results are the time-interpolated matrix, how many points received
                    // any data, and a count whose value decides the NoData checkbox below.
                    valuesDfs0 = GetValuesDfs0(NoDataValue, out int nFilledPoints, out int nonNoDataAfterInterp); //  Temporal Interpolation
                    
                    // With no point data, the output file, already created empty, is closed and
                    // the run ends.
                    if (nFilledPoints == 0)
                    {
                        toolStripStatusLabel1.Text = "Operation aborted. No Items read in the dfs0 files.";
                        _logfile.WriteLine(toolStripStatusLabel1.Text);
                        _logfile.Close(!_quietMode);
                        tabControl1.Enabled = true;
                        _dfs2FileOut.Close();
                        return;
                    }
                    // With partial data, the log is shown unless in quiet mode and the user
                    // chooses to continue or cancel. The message box appears even in quiet mode.
                    if (nFilledPoints < _nXYfs)
                    {
                        if (!_quietMode) _logfile.Display();
                        if (MessageBox.Show("Only " + nFilledPoints.ToString("0") + " points with data out of " +
                                            _nXYfs.ToString("0") + "." + Environment.NewLine +
                                            "Do you want to continue the interpolation with the incomplete data set?", "Warning Message",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                        {
                            toolStripStatusLabel1.Text = "Operation aborted by user.";
                            _logfile.WriteLine(toolStripStatusLabel1.Text);
                            _logfile.Close(!_quietMode);
                            tabControl1.Enabled = true;
                            _dfs2FileOut.Close();
                            return;
                        }
                    }
                    
                    // The checkbox ends up checked exactly when nonNoDataAfterInterp is non-zero,
                    // and any forced change is logged. This decides below whether each step
                    // recomputes fully or reuses precomputed weights.
                    bool hasNodata = (nonNoDataAfterInterp == 0);
                    if (checkBox_CheckNoData.Checked == hasNodata)
                    {
                        checkBox_CheckNoData.Checked = !hasNodata;
                        string message = "Warning: the checkbox '" + checkBox_CheckNoData.Text + "' was changed to ";
                        string scenario = "NoData values remaining after the time interpolation.";
                        if (hasNodata) _logfile.WriteLine(message + "NOT CHECKED, since there are not " + scenario);
                        else _logfile.WriteLine(message + "CHECKED, since there are still " + scenario);
                    }
                    
                    // The plotting section later reopens this file as the dfs2 base name plus
                    // "_TimeInterp.dfs0" from the dfs2 folder, so both names must stay matched.
                    string fileTempInterp = Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_TimeInterp";
                    _logfile.WriteLine("Saving time-interpolated data as dfs0 file ... ");
                    SaveDfs0ValuesToDfs0(fileTempInterp, valuesDfs0, NoDataValue, 0); // Saved as a dfs0
                    // This buffer is refilled from one column of valuesDfs0 at each time step.
                    valuesF = new float[_nXYfs];
                }

                // These arrays hold the weights of the fast nearest-neighbour or inverse-distance
                // path. They are filled only at the first step and reused for every later step.
                int[] pointi = null, pointj = null; float[] idw0 = null, sumIdw = null;
                int kMin = 0;
                // The start time of the loop is used to estimate the remaining time from the
                // second step on.
                DateTime hora0 = DateTime.Now;
                for (int l = 0; l < _dfs2FileOut.nT; l++)
                {
                    if (abortOnEscape()) return;
                    string sOut = "Writing dfs2 file time step " + (l + 1).ToString("0") + "/" + _dfs2FileOut.nT.ToString("0");
                    if (l > 0) sOut += ". Remaining " + Math0D.GetRemainingTime(l, _dfs2FileOut.nT, hora0);
                    sOut += "...";
                    toolStripStatusLabel1.Text = sOut;
                    Application.DoEvents();
                    _logfile.WriteLine(sOut);

                    // Cleared at each step so a failed interpolation skips writing for that step.
                    _dfs2FileOut.OkValues = false;
                    if (radioButton_ValueSourceF.Checked)
                    {
                        _dfs2FileOut.OkValues = true;
                    }
                    else
                    {
                        // NaN gaps left by the time interpolation are turned into the NoData
                        // marker the interpolators expect.
                        for (int k = 0; k < _nXYfs; k++) valuesF[k] = float.IsNaN(valuesDfs0[k, l]) ? NoDataValue : valuesDfs0[k, l];

                        if (comboBox_Interpolation.SelectedIndex == 0)  // NearestNeighbor
                        {
                            // A checked box forces full interpolation at every step. Unchecked,
                            // the weights come from the first step's values only, which fits data
                            // whose missing pattern does not change between steps.
                            if (checkBox_CheckNoData.Checked)
                            {
                                _dfs2FileOut.Values = Math2D.NearestNeighbor(valuesF, _fsKY, _fsKX, _nXYfs, NoDataValue,
                                    aboveAreEqual, searchR, okAddCenter, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                                    (float)_dfs2FileOut.NoDataValue);
                                _dfs2FileOut.OkValues = true; // Here because .Values cannot be null to continue the processing
                            }
                            else
                            {
                                if (l == 0) Math2D.NearestNeighborFastInitialize(valuesF, _fsKY, _fsKX, _nXYfs, NoDataValue,
                                    aboveAreEqual, searchR, okAddCenter, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                                    (float)_dfs2FileOut.NoDataValue, out pointi, out pointj, out idw0, out sumIdw, out kMin);
                                _dfs2FileOut.Values = Math2D.InterpolateMatrixFromWeights(valuesF, (float)_dfs2FileOut.NoDataValue,
                                    _dfs2FileOut.nY, _dfs2FileOut.nX, (float)_dfs2FileOut.NoDataValue, pointi, pointj, idw0, sumIdw, kMin);
                                _dfs2FileOut.OkValues = (_dfs2FileOut.Values != null);
                            }
                        }
                        else if (comboBox_Interpolation.SelectedIndex == 1)  // Triangular Based
                        {
                            string sErr; bool okValuesXY = false; // Careful: It says ok if no Exc
                            // From the second step on with the box unchecked, the flag is true and
                            // the call works with t3, pts and kCenter as kept from the previous
                            // call.
                            bool recalculate = (l > 0 && !checkBox_CheckNoData.Checked);

                            _dfs2FileOut.Values = Math2D.TriangularBased(valuesF, _fsKY, _fsKX, _nXYfs, NoDataValue,
                                _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, (float)_dfs2FileOut.NoDataValue, out sErr,
                                okValuesXY, recalculate, ref t3, ref pts, ref kCenter);

                            if (sErr.Length > 0) _logfile.WriteLine(sErr);
                            // OkValues is set to true even when Values is null here, unlike the
                            // fast paths, which test for null.
                            _dfs2FileOut.OkValues = true;
                            if (_dfs2FileOut.Values != null && !okValuesXY) _dfs2FileOut.Extrapolation();
                        }
                        else if (comboBox_Interpolation.SelectedIndex == 2)  // InverseSquaredDistance
                        {
                            if (checkBox_CheckNoData.Checked)
                            {
                                _dfs2FileOut.Values = Math2D.InverseSquaredDistance(valuesF, null, _fsKY, _fsKX, _nXYfs,
                                    NoDataValue, searchR, okAddCenter, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                                    (float)_dfs2FileOut.NoDataValue);
                                _dfs2FileOut.OkValues = true;
                            }
                            else
                            {
                                if (l == 0) Math2D.InverseSquaredDistanceFastInitialize(valuesF, null, _fsKY, _fsKX, 
                                    _nXYfs, NoDataValue, searchR, okAddCenter, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1,
                                    (float)_dfs2FileOut.NoDataValue, out pointi, out pointj, out idw0, out sumIdw, out kMin);
                                _dfs2FileOut.Values = Math2D.InterpolateMatrixFromWeights(valuesF, (float)_dfs2FileOut.NoDataValue,
                                    _dfs2FileOut.nY, _dfs2FileOut.nX, (float)_dfs2FileOut.NoDataValue, pointi, pointj, idw0, sumIdw, kMin);
                                _dfs2FileOut.OkValues = (_dfs2FileOut.Values != null);
                                // Only the fast inverse-distance path extrapolates. The full path,
                                // like nearest neighbour, does not.
                                if (_dfs2FileOut.OkValues) _dfs2FileOut.Extrapolation();
                            }
                        }
                        else if (comboBox_Interpolation.SelectedIndex == 3)  // Directional
                        {
                            _dfs2FileOut.Values = Math2D.InverseSquaredDistanceDir(valuesF, null, _fsKY, _fsKX, _nXYfs,
                                NoDataValue, 8, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, (float)_dfs2FileOut.NoDataValue);
                            _dfs2FileOut.OkValues = true;
                        }
                        else  // Kriging
                        {
                            _dfs2FileOut.Values = Math2D.SimpleKriging(valuesF, _fsKY, _fsKX, _nXYfs, NoDataValue, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                0, 1, 0, 1, (float)_dfs2FileOut.NoDataValue, out string sErr);
                            if (sErr.Length > 0) _logfile.WriteLine(sErr);
                            _dfs2FileOut.OkValues = true;
                        }

                        // Storing interpolated point values at dfs2 time step for a time-interpolated dfs0 field.
                        for (int k = 0; k < _nXYfs; k++)
                        {
                            if (abortOnEscape()) return;
                            valuesDfs0[k, l] = NoDataValue;
                            int i = (int)Math.Round(_fsKY[k]);
                            int j = (int)Math.Round(_fsKX[k]);
                            if (j >= 0 && j < _dfs2FileOut.nX && i >= 0 && i < _dfs2FileOut.nY)
                                if (_dfs2FileOut.Values[i, j] != _dfs2FileOut.NoDataValue)
                                    valuesDfs0[k, l] = _dfs2FileOut.Values[i, j];
                        }
                        // Setting l to nT makes this the last pass. The progress bar is still
                        // advanced once more before the loop ends.
                        if (!_dfs2FileOut.OkValues) l = _dfs2FileOut.nT;  // l=_dfs2FileOut.nT to exit loop.
                    }
                    if (_dfs2FileOut.OkValues)
                    {
                        // The factor is applied only when it differs from 1. MultFactor receives
                        // the NoData value, and the product replaces Values before writing.
                        if (unitConvFactor != 1)
                            _dfs2FileOut.Values = Math2D.MultFactor(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileOut.NoDataValue, unitConvFactor);
                        // Each call writes the current Values as the next time step of the file,
                        // given the registration flag and the _nMaxFree limit.
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                    }
                    toolStripProgressBar1.Value += 1;
                }
                _dfs2FileOut.Close();
                _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);

                // The saved result now holds the spatially interpolated values sampled at each
                // point, the counterpart to the _TimeInterp file; the last argument selects this
                // variant.
                if (radioButton_ValueSourceD.Checked)
                {
                    // Saving dfs0 with spatial interpolation for HTML
                    string fileSpatialInterp = Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_SpatialInterp";
                    _logfile.WriteLine("Saving Spatial-interpolated data as dfs0 file ... ");
                    SaveDfs0ValuesToDfs0(fileSpatialInterp, valuesDfs0, NoDataValue, 1); // Saved as a dfs0

                    if (checkBox_html.Checked) // Generating Graphs
                    {
                        // The date is rebuilt from the spinners as text such as "2010-03-07
                        // 00:00:00" and parsed. An impossible date such as 30 February throws
                        // here. The start and end dates bound only the observed series.
                        DateTime dSDate = DateTime.Parse(numericUpDown_DSyyyy.Value.ToString("0000") + "-" + numericUpDown_DSmo.Value.ToString("00") + "-"
                            + numericUpDown_DSdd.Value.ToString("00") + " "
                            + numericUpDown_DShh.Value.ToString("00") + ":" + numericUpDown_DSmm.Value.ToString("00") + ":" + numericUpDown_DSss.Value.ToString("00"));
                        DateTime dEDate = DateTime.Parse(numericUpDown_DEyyyy.Value.ToString("0000") + "-" + numericUpDown_DEmo.Value.ToString("00") + "-"
                            + numericUpDown_DEdd.Value.ToString("00") + " "
                            + numericUpDown_DEhh.Value.ToString("00") + ":" + numericUpDown_DEmm.Value.ToString("00") + ":" + numericUpDown_DEss.Value.ToString("00"));

                        // Images go into a folder named after the shape file, created if missing.
                        _MHtml.pathHtmlFiles = comboBox_ShpPathIn.Text + "\\" + Path.GetFileNameWithoutExtension(textBox_ShpNameIn.Text) + "_Images\\";
                        if (!Directory.Exists(_MHtml.pathHtmlFiles)) Directory.CreateDirectory(_MHtml.pathHtmlFiles);

                        _logfile.WriteLine("Writting html plots ... ");

                        // Get Spatial-interpolated matrix
                        DFS0_2016r dfs0SpatialInterp = new DFS0_2016r(_dfs2FileOut.FilePath, fileSpatialInterp + ".dfs0", false);
                        dfs0SpatialInterp.ReadMatrix(); float[,] valuesSpatialInterp = dfs0SpatialInterp.Values; 

                        // Get Time-interpolated matrix
                        DFS0_2016r dfs0TimeInterp = new DFS0_2016r(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_TimeInterp.dfs0", false);
                        dfs0TimeInterp.ReadMatrix(); float[,] valuesTimeInterp = dfs0TimeInterp.Values; 

                        for (int i = 0; i < _MHtml.nGraphs; i++)   // 4 plots in a figure
                        {
                            // These are declared per figure, not per plot, so values set by one
                            // plot, such as okSim, okObs, units or the colour, stay in place for
                            // the later plots of the same figure.
                            double[] jDays = null, valuesSim = null;
                            string simLabel = "";
                            string PlotLabels = "";
                            double[] jDays1 = null, valueObs = null;
                            string fileObs = ""; bool okObs = false, okSim = false;
                            DateTime[] dates = null, dates1 = null;
                            Color qColor = Color.Red;  // Starts plotting simulation in red.
                            string units = "";
                            int itemIndex = -1;

                            for (int j = 0; j < _MHtml.graphNplots[i]; j++)  // Each figure has plots from 1 to 4
                            {
                                // A new 800x360 plot is made for every plot entry, and each is
                                // saved as its own png.
                                Plot myPlot = new Plot(800, 360);

                                // Item numbers are 1-based. Zero or less means no simulated
                                // series, and itemIndex is the number minus one.
                                if (_MHtml.graphSimItem[i][j] > 0)  // This plot uses simulated values
                                {
                                    okSim = true;

                                    // Reading simulated values for first plot:
                                    if (Path.GetFileName(_MHtml.graphSimFile[i][j]).Equals(Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_TimeInterp.dfs0"))
                                    {  // Time interpolated File: Simulated
                                        dates = dfs0TimeInterp.T;
                                        itemIndex = _MHtml.graphSimItem[i][j] - 1;
                                        simLabel = "TimeInterp,Item" + (itemIndex + 1); // End of name of simulated model files
                                        units = dfs0TimeInterp.QuantityI[itemIndex].ItemDescription + " " + dfs0TimeInterp.QuantityI[itemIndex].UnitAbbreviation;
                                        valuesSim = new double[dfs0TimeInterp.nT];
                                        jDays = new double[dfs0TimeInterp.nT];
                                        for (int k = 0; k < dfs0TimeInterp.nT; k++)
                                        {
                                            // Dates become decimal years: the year plus elapsed
                                            // days divided by the year length. For example, 2 July
                                            // 2020 is 183 of 366 days, giving 2020.5, which the F0
                                            // axis format shows as whole years.
                                            jDays[k] = dates[k].Year + dates[k].Subtract(new DateTime(dates[k].Year, 1, 1)).TotalDays / (DateTime.IsLeapYear(dates[k].Year) ? 366 : 365);
                                            valuesSim[k] = valuesTimeInterp[itemIndex, k];
                                        }
                                    }
                                    else
                                    {  // Spatial interpolated File: Simulated
                                        dates = dfs0SpatialInterp.T;
                                        itemIndex = _MHtml.graphSimItem[i][j] - 1;
                                        simLabel = "SpatialInterp,Item" + (itemIndex + 1); // End of name of simulated model files
                                        units = dfs0SpatialInterp.QuantityI[itemIndex].ItemDescription + " " + dfs0SpatialInterp.QuantityI[itemIndex].UnitAbbreviation;
                                        valuesSim = new double[dfs0SpatialInterp.nT];
                                        jDays = new double[dfs0SpatialInterp.nT];
                                        for (int k = 0; k < dfs0SpatialInterp.nT; k++)
                                        {
                                            jDays[k] = dates[k].Year + dates[k].Subtract(new DateTime(dates[k].Year, 1, 1)).TotalDays / (DateTime.IsLeapYear(dates[k].Year) ? 366 : 365);
                                            valuesSim[k] = valuesSpatialInterp[itemIndex, k];
                                        }
                                    }
                                }
                                if (_MHtml.graphObsItem[i][j] > 0)   // This plot uses observed values
                                {
                                    // The observed file is opened from the dfs0 input folder by
                                    // file name alone, whatever folder graphObsFile holds.
                                    DFS0_2016r dfs0 = new DFS0_2016r(comboBox_Dfs0PathIn.Text, Path.GetFileName(_MHtml.graphObsFile[i][j]), false);
                                    dfs0.ReadMatrix(); float[,] values0 = dfs0.Values; // Values in dfs0 file

                                    // The axis label takes the observed file's first item, so it
                                    // replaces any simulated label when both are present.
                                    units = dfs0.QuantityI[0].ItemDescription + " " + dfs0.QuantityI[0].UnitAbbreviation;

                                    fileObs = Path.GetFileNameWithoutExtension(dfs0.FileName);
                                    okObs = true;

                                    // Reading observed values:
                                    dates1 = dfs0.T;
                                    List<double> jDays_List = new List<double>();
                                    List<double> valueObs_List = new List<double>();

                                    for (int k = 0; k < dfs0.nT; k++)
                                    {
                                        // Only observed steps within the start and end dates,
                                        // inclusive, are kept; simulated series are not filtered.
                                        if (dSDate <= dates1[k] && dates1[k] <= dEDate)
                                        {
                                            jDays_List.Add(dates1[k].Year + dates1[k].Subtract(new DateTime(dates1[k].Year, 1, 1)).TotalDays / (DateTime.IsLeapYear(dates1[k].Year) ? 366 : 365));
                                            valueObs_List.Add(values0[_MHtml.graphObsItem[i][j] - 1, k]);
                                        }
                                    }
                                    valueObs = valueObs_List.ToArray(); jDays1 = jDays_List.ToArray();
                                }

                                PlotLabels = "";
                                if (okObs)
                                {
                                    PlotLabels = PlotLabels + fileObs; // First part of file name of observed file

                                    // A plotting failure is logged and the figure is still saved
                                    // with whatever series succeeded.
                                    try
                                    {
                                        myPlot.PlotSignalXY(jDays1, valueObs, color: Color.Black, lineWidth: 1.0, markerSize: 0, label: fileObs);
                                    }
                                    catch (Exception E)
                                    {
                                        _logfile.WriteLine("Error: " + _MHtml.graphObsFile[i][j] + " Values cannot be plotted. \n    " + E.Message);
                                    }
                                }
                                if (okSim)
                                {
                                    // The title joins names with " & ", for example "Well12 &
                                    // TimeInterp,Item3".
                                    PlotLabels = PlotLabels + (PlotLabels.Length == 0 ? simLabel : " & " + simLabel);  // Full file name 

                                    try
                                    {
                                        // Simulated values are drawn as markers with no line,
                                        // large red for the first simulated series and small blue
                                        // for the next.
                                        myPlot.PlotScatter(jDays, valuesSim, color: qColor, lineWidth: 0, markerSize: qColor == Color.Red ? 6 : 3, label: simLabel, lineStyle: LineStyle.None);
                                    }
                                    catch (Exception E)
                                    {
                                        _logfile.WriteLine("Error: " + _dfs2FileOut.FileName + " Values cannot be plotted. \n    " + E.Message);
                                    }

                                    qColor = (qColor == Color.Red ? Color.Blue : Color.Red);
                                }  // if (okSimFile)

                                myPlot.YLabel(units);
                                myPlot.XLabel("Date");
                                myPlot.Grid(null, null, 1);
                                myPlot.Ticks(displayTicksXminor: false, numericFormatStringX: "F0");
                                myPlot.Layout(null, null, null, null, null, null, 90);
                                myPlot.Legend(true, fontSize: 11, fixedLineWidth: true);
                                myPlot.Title(PlotLabels);

                                // It Generates a file with the following name for each plot in a graph
                                // If the figure has the name PlotLabels = "ObsFile1 & ObsFile2",  its pieces would be 
                                // 'ObsFile1', 'ObsFile2', "ObsFile1 & ObsFile2'
                                string imageFullPathName = System.IO.Path.Combine(_MHtml.pathHtmlFiles, "" + PlotLabels.Replace(" & ", "_").Replace(',', '_') + ".png");
                                myPlot.SaveFig(imageFullPathName, true);
                            }

                        } // End html graph
                    }
                }

                toolStripStatusLabel1.Text = "dfs2 file created.";
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                // The notice appears only without full functionality and when either grid
                // dimension exceeds _nMaxFree.
                if (!_currentRegistration.OkFullFunctionality && (_dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree))
                    MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + "x" + _nMaxFree.ToString("0") + " values were saved.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The execution counter grows only when the output file was created.
                _UT.nExecutions++;
            }
            else
            {
                // The failure branch logs the name and folder of the file that could not be
                // created.
                _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                toolStripStatusLabel1.Text = "Failed attempt to create file.";
            }
            // Close gets !_quietMode, as the Display call does above, and the tab control is
            // unlocked for the next run.
            _logfile.Close(!_quietMode);
            tabControl1.Enabled = true;
        }


    }  // cs
}  // NS
