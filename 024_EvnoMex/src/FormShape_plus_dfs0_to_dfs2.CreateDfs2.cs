/*
 * Runs the whole dfs2 creation when the Create button is pressed: it logs every input setting,
 * builds the time axis, and creates an empty dfs2 file. It then fills every time step with a grid
 * interpolated from the shape-file points, whose values come either from one constant field or
 * from per-point dfs0 series. In the dfs0 case it also saves time-interpolated and spatially
 * interpolated dfs0 copies and can draw PNG comparison plots from them. Progress, status text and
 * the log file are updated throughout. Each exit path re-enables tabControl1 and closes the log,
 * except those taken through abortOnEscape.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using System.Runtime.InteropServices;

using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using ScottPlot;

namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2 : System.Windows.Forms.Form
    {
        //***************************************************
        /// <summary>
        /// Called when button_createDfs2 is pressed
        /// Create dfs2 file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_createDfs2_Click(object sender, EventArgs e)
        {
            // Reset at the start of every run; abortOnEscape is then polled at each stage below
            // and at every time step and point.
            _okEscPressed = false;
            toolStripStatusLabel1.Text = "Creating dfs2 file ...";
            toolStripProgressBar1.Value = 0;
            // Lets the form repaint the status text and progress bar before the long, blocking
            // work starts; the same pattern follows every status change below.
            System.Windows.Forms.Application.DoEvents();
            // The log is created in the output dfs2 folder and named after the output file without
            // its extension, so each output gets its own log.
            _logfile.Open(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName), "Log file created by Shape_plus_dfs0_to_dfs2");

            //Log inputs
            _logfile.WriteLine("Input shape file parameters:");
            _logfile.WriteLine(label_ShpNameIn.Text + " " + textBox_ShpNameIn.Text);
            // Reading Items[SelectedIndex] needs a selected path; with SelectedIndex at -1 the
            // indexer throws before any processing starts.
            _logfile.WriteLine(label_ShpPathIn.Text + " " + comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString());
            _logfile.WriteLine(label_ShpProjIn.Text + " " + textBox_ShpProjIn.Text);
            _logfile.WriteLine(label_ShpRowsIn.Text + " " + textBox_ShpRowsIn.Text);
            _logfile.WriteLine("Source of values:");
            if (radioButton_ValueSourceF.Checked)
            {
                _logfile.WriteLine(radioButton_ValueSourceF.Text + " " + comboBox_ValueSourceF.SelectedItem);
                _logfile.WriteLine(label_NoDataSourceF.Text + " " + textBox_NoDataSourceF.Text);
            }
            else
            {
                _logfile.WriteLine(radioButton_ValueSourceD.Text);
                // The double negation equals name OR path OR item checked. For example, only the
                // item box checked still prints the header, and none checked skips it.
                if (!(!checkBox_dfs0Name.Checked && !checkBox_dfs0Path.Checked) || checkBox_dfs0Item.Checked)
                    _logfile.WriteLine("Dfs0 Parameters from Shape File:");
                if (checkBox_dfs0Name.Checked)
                    _logfile.WriteLine("  Dfs0 file names= " + textBox_dfs0NameStart.Text + " + Shape Field: " + comboBox_dfs0Name.Text + " + " + textBox_dfs0NameEnd.Text);
                if (checkBox_dfs0Path.Checked)
                    _logfile.WriteLine("  Dfs0 path names= " + textBox_dfs0PathStart.Text + " + Shape Field: " + comboBox_dfs0Path.Text + " + " + textBox_dfs0PathEnd.Text);
                if (checkBox_dfs0Item.Checked)
                    _logfile.WriteLine("  Dfs0 item number= Shape Field: " + comboBox_dfs0Item.Text);
            }
            _logfile.WriteLine("Input dfs0 file parameters:");
            _logfile.WriteLine(label_Dfs0FileIn.Text + " " + textBox_Dfs0NameIn.Text);
            _logfile.WriteLine(label_Dfs0PathIn.Text + " " + comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString());
            _logfile.WriteLine(label_Dfs0ItemIn.Text + " " + numericUpDown_Dfs0ItemIn.Text);
            _logfile.WriteLine("Convert units of dfs0 data to SI before generating dfs2 file: " + (checkBox_ConvertUnitsSI.Checked ? "Yes" : "No"));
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
            // The Enabled state of these controls decides what gets logged, so only the
            // missing-data options currently active in the form appear in the log.
            if (label_gapDays0.Enabled)
                _logfile.WriteLine(label_gapDays0.Text + "= " + textBox_gapDays.Text + " " + label_gapDays1.Text);
            if (checkBox_RA.Enabled)
            {
                _logfile.WriteLine((checkBox_RA.Checked ? "Checked: " : "Not Checked: ") + checkBox_RA.Text + " " + numericUpDown_RA.Value.ToString() + " " + label_RA.Text);
                // Logs a note only when the output start year is later than the Julian-day limit
                // year.
                if (numericUpDown_DSyyyy.Value > numericUpDown_LimitJulian.Value)
                    _logfile.WriteLine("Period prior to " + numericUpDown_LimitJulian.Value.ToString() + " is ignored for Julian Day Average.");
            }
            _logfile.WriteLine(label_Interpolation.Text + " " + comboBox_Interpolation.Items[comboBox_Interpolation.SelectedIndex].ToString());
            if (label_searchR.Enabled)
                _logfile.WriteLine(label_searchR.Text + " " + textBox_searchR.Text);
            if(checkBox_CheckNoData.Enabled)
                _logfile.WriteLine((checkBox_CheckNoData.Checked ? "Checked: " : "Not Checked: ") + checkBox_CheckNoData.Text);
            // The tabs stay disabled for the whole run so inputs cannot change mid-process; every
            // exit path below that closes the log sets them back to enabled.
            tabControl1.Enabled = false;
            //*****************************
            //Compute time axis
            string errorMessage = ComputeTimeAxis(true);
            //*****************************
            if (errorMessage != "")
            {
                _logfile.WriteLine("Error: " + errorMessage);
                _logfile.Close(!_quietMode);
                tabControl1.Enabled = true;
            }
            else
            {
                if (abortOnEscape())
                    return;
                _logfile.WriteLine("Time axis:");
                // T[0] and T[nT-1] assume the time axis holds at least one step once
                // ComputeTimeAxis returned no error.
                _logfile.WriteLine("Start date: " + _dfs2FileOut.T[0].ToString(CultureInfo.CurrentCulture));
                _logfile.WriteLine("End date: " + _dfs2FileOut.T[_dfs2FileOut.nT-1].ToString(CultureInfo.CurrentCulture));
                _logfile.WriteLine("Time step: " + _dfs2FileOut.dT.ToString() + " sec.");
                _logfile.WriteLine("Number of time steps: " + _dfs2FileOut.nT.ToString("0"));
                _logfile.WriteLine("Produce MIKE SHE style html plots: " + (checkBox_html.Checked ? "Yes" : "No"));
                // Progress budget: constant source uses 1 unit for the single interpolation, nT
                // units for the time steps and 1 spare; the dfs0 source reserves _nXYfs units for
                // the points instead of the single 1. For example, nT=10 and 5 points gives 16.
                // The bar is forced to Maximum at the end anyway.
                if (radioButton_ValueSourceF.Checked)
                    toolStripProgressBar1.Maximum = 1 + _dfs2FileOut.nT + 1;
                else
                    toolStripProgressBar1.Maximum = _nXYfs + _dfs2FileOut.nT + 1;
                //Asign number of variables to output
                _dfs2FileOut.nI = 1;
                _dfs2FileOut.NameI = new string[1];
                _dfs2FileOut.NameI[0] = textBox_itemName.Text;
                _dfs2FileOut.QuantityI = new eumQuantity[1];
                float unitConversion = 1F;
                // The output quantity copies the selected dfs0 item (index kI) only when the dfs0
                // header was read; otherwise it is left undefined.
                if (_dfs0FileIn.OkHeader)
                {
                    _dfs2FileOut.QuantityI[0] = _dfs0FileIn.QuantityI[_dfs0FileIn.kI];
                    if (checkBox_ConvertUnitsSI.Checked)
                    {
                        // Rebuilds the quantity from the item type alone, so the output no longer
                        // carries the input unit.
                        _dfs2FileOut.QuantityI[0] = new eumQuantity(_dfs2FileOut.QuantityI[0].Item);
                        // The factor is the reciprocal of one input unit expressed in base units.
                        // For example, if one unit converts to 0.001 base units the factor is
                        // 1000. It is applied to every written grid below, so it must stay 1 when
                        // no conversion is requested.
                        unitConversion = 1F / Convert.ToSingle(eumUtil.ConvertToBase(_dfs2FileOut.QuantityI[0].Unit, 1));
                    }
                }
                else
                    _dfs2FileOut.QuantityI[0] = eumQuantity.UnDefined;
                _logfile.WriteLine("Item variables were evaluated.");
                //Search points to process
                if (GetPointIndexes() < 1)
                {
                    _logfile.WriteLine("No points to process =>  Processing aborted!");
                    _logfile.Close(!_quietMode);
                    tabControl1.Enabled = true;
                }
                else
                {
                    if (abortOnEscape())
                        return;
                    //Verify registers to limit true values
                    _currentRegistration.VerifyCodeInFile(); //When necessary, reads again the codes file to verify authorization

                    //Create dfs2 File out
                    _dfs2FileOut.dataType = 0;
                    _dfs2FileOut.nIs = 0;
                    // CreateEmptyFile returns false on failure; the else branch at the end then
                    // only logs the failure and no time steps are written.
                    if(_dfs2FileOut.CreateEmptyFile("Created from Shape File " + textBox_ShpNameIn.Text, "Shape_plus_dfs0_to_dfs2"))
                    {
                        // The builder is only asked for the file after the empty file exists;
                        // every WriteMatrix call below writes through this file object.
                        _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();
                        //Interpolation parameters
                        bool eightCells = comboBox_Interpolation.SelectedIndex == 0; // Nearest option only
                        // The search radius is parsed from textBox_searchR, with the grid width
                        // plus height (dX*nX + dY*nY) passed as the second argument. Dividing by
                        // dX turns map units into cells; for example, 9000 with dX=100 gives a
                        // radius of 90 cells.
                        Math0D.TryParse(textBox_searchR.Text, (_dfs2FileOut.dX * _dfs2FileOut.nX + _dfs2FileOut.dY * _dfs2FileOut.nY), out float NNsearchR);
                        NNsearchR = NNsearchR / _dfs2FileOut.dX;
                        bool grid = true;
                        float noDataMat = _dfs2FileOut.NoDataValue;
                        //Interpolation
                        float[] values;
                        float[,] ValuesDfs0;
                        // These start empty and are passed by ref to TriangularBased, which can
                        // keep its triangle structure in them between time steps (see
                        // interpTriangle below).
                        TriangleL[] Triangles = new TriangleL[0];
                        PointL[] PointsOut = new PointL[0];
                        int[] Subject = new int[0];

                        // With a constant source the grid is interpolated once here and then
                        // written unchanged at every time step.
                        if (radioButton_ValueSourceF.Checked) //Constant interpolation
                        {
                            // Yields one value per shape point, using noDataMat for points without
                            // a usable value.
                            values = GetValuesConstant(noDataMat);

                            if (comboBox_Interpolation.SelectedIndex == 0) //Nearest neighbor interpolation
                            {
                                string messg = "Nearest Neighbor Interpolation ...";
                                _logfile.WriteLine(messg);
                                toolStripStatusLabel1.Text = messg;
                                System.Windows.Forms.Application.DoEvents();
                                _dfs2FileOut.Values = Math2D.NearestNeighbor(values, _fsKY, _fsKX, _nXYfs, noDataMat, eightCells, NNsearchR, grid, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                            }
                            else if (comboBox_Interpolation.SelectedIndex == 1) //Triangular-based interpolation
                            {
                                string messg = "Triangular-based Interpolation ...";
                                _logfile.WriteLine(messg);
                                toolStripStatusLabel1.Text = messg;
                                System.Windows.Forms.Application.DoEvents();
                                bool errorTriangle = false;
                                // errorTriangle is passed by value and is still false afterwards,
                                // so the check two lines below depends only on Values being
                                // non-null.
                                _dfs2FileOut.Values = Math2D.TriangularBased(values, _fsKY, _fsKX, _nXYfs, noDataMat, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, out string errorTriangleMatch, errorTriangle, false, ref Triangles, ref PointsOut, ref Subject);
                                if (errorTriangleMatch.Length > 0)
                                    _logfile.WriteLine(errorTriangleMatch);
                                if (_dfs2FileOut.Values != null && !errorTriangle)
                                    _dfs2FileOut.Extrapolation();
                            }
                            else if (comboBox_Interpolation.SelectedIndex == 2) //Inverse Square Distance Interpolation
                            {
                                string messg = "Inverse Squared Distance Interpolation ...";
                                _logfile.WriteLine(messg);
                                toolStripStatusLabel1.Text = messg;
                                System.Windows.Forms.Application.DoEvents();
                                _dfs2FileOut.Values = Math2D.InverseSquaredDistance(values, null, _fsKY, _fsKX, _nXYfs, noDataMat, NNsearchR, grid, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                            }
                            else if (comboBox_Interpolation.SelectedIndex == 3) //Directional Inverse Square Distance Interpolation
                            {
                                string messg = "Inverse Squared Distance Interpolation (Directional)...";
                                _logfile.WriteLine(messg);
                                toolStripStatusLabel1.Text = messg;
                                System.Windows.Forms.Application.DoEvents();
                                _dfs2FileOut.Values = Math2D.InverseSquaredDistanceDir(values, null, _fsKY, _fsKX, _nXYfs, noDataMat, 8, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                            }
                            else //Simple kriging interpolation
                            {
                                string messg = "Simple Kriging Interpolation ...";
                                _logfile.WriteLine(messg);
                                toolStripStatusLabel1.Text = messg;
                                System.Windows.Forms.Application.DoEvents();
                                // A kriging solver message is logged but does not stop the run;
                                // whatever matrix is returned is still used.
                                _dfs2FileOut.Values = Math2D.SimpleKriging(values, _fsKY, _fsKX, _nXYfs, noDataMat, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, out string errorSolvingMatrix);
                                if (errorSolvingMatrix.Length > 0)
                                    _logfile.WriteLine(errorSolvingMatrix);
                            }
                            // Assigned only so the variable is definitely assigned for the code
                            // after the branch; the constant path never reads dfs0 values.
                            ValuesDfs0 = new float[1,1]; //To avoid loading all the Dfs0 values
                            toolStripProgressBar1.Value++;
                        }
                        else //Interpolation for source of values is dfs0
                        {
                            initializeHtmlPlots();
                            //First Time Interpolation of Dfs0 values
                            ValuesDfs0 = GetValuesDfs0(noDataMat, out int nPointsDataOK, out int nPointsDataNoOK);
                            // With no point read there is nothing to interpolate; the
                            // already-created empty dfs2 file is closed before returning.
                            if (nPointsDataOK == 0)
                            {
                                toolStripStatusLabel1.Text = "Operation aborted. No Items read in the dfs0 files.";
                                _logfile.WriteLine(toolStripStatusLabel1.Text);
                                _logfile.Close(!_quietMode);
                                tabControl1.Enabled = true;
                                _dfs2FileOut.Close();
                                return;
                            }
                            if (nPointsDataOK < _nXYfs)
                            {
                                // The log is shown before the prompt so the user can see which
                                // points failed. The prompt itself appears even in quiet mode.
                                if(!_quietMode)
                                    _logfile.Display();
                                if (MessageBox.Show("Only " + nPointsDataOK.ToString("0") + " points with data out of " + 
                                    _nXYfs.ToString("0") + "." + Environment.NewLine + "Do you want to continue the interpolation with the incomplete data set?",
                                    "Warning Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
                                    DialogResult.Cancel)
                                {
                                    toolStripStatusLabel1.Text = "Operation aborted by user.";
                                    _logfile.WriteLine(toolStripStatusLabel1.Text);
                                    _logfile.Close(!_quietMode);
                                    tabControl1.Enabled = true;
                                    _dfs2FileOut.Close();
                                    return;
                                }
                            }
                            // The checkbox is forced to match the data. If NoData values remain,
                            // it is checked, so each step is fully re-interpolated with its own
                            // valid points. If none remain, it is cleared, so the faster
                            // precomputed weights built at step 0 can be reused for every step.
                            bool noNoDataLeft = nPointsDataNoOK == 0;
                            if (checkBox_CheckNoData.Checked == noNoDataLeft)
                            {
                                checkBox_CheckNoData.Checked = !noNoDataLeft;
                                string message = "Warning: the checkbox '" + checkBox_CheckNoData.Text + "' was changed to ";
                                string complement = "NoData values remaining after the time interpolation.";
                                if (noNoDataLeft)
                                    _logfile.WriteLine(message + "NOT CHECKED, since there are not " + complement);
                                else
                                    _logfile.WriteLine(message + "CHECKED, since there are still " + complement);
                            }
                            //Save temporal dfs0 with data spatially interpolated
                            string temporalDfs0Name = Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_TimeInterp";
                            _logfile.WriteLine("Saving time-interpolated data as dfs0 file ... ");
                            // Written before the time loop, so this copy holds the
                            // time-interpolated point series before they are overwritten with grid
                            // values below. The last argument is 0 here and 1 for the spatial
                            // copy.
                            SaveDfs0ValuesToDfs0(temporalDfs0Name, ValuesDfs0, noDataMat, 0);
                            // One reusable buffer filled from ValuesDfs0 at each time step.
                            values = new float[_nXYfs]; //Initializar for usage in the time loop
                        }
                        //Initialize variables to speed up following interpolations for spatially fixed points
                        int[] rowIndexNN = null;
                        int[] colIndexNN = null;
                        int[] colIndexNNPlain = null;
                        float[] weightNN = null;
                        int nWeightsNN = 0;
                        DateTime beginTime = DateTime.Now;
                        //******************************
                        //Loop in time
                        for (int i = 0; i < _dfs2FileOut.nT; i++)
                        {
                            if (abortOnEscape())
                                return;
                            //Update time info in interface
                            string messg = "Writing dfs2 file time step " + (i + 1).ToString("0") + "/" + (_dfs2FileOut.nT).ToString("0");
                            // A remaining-time estimate is added only from the second step on,
                            // once there is elapsed time to extrapolate from.
                            if (i > 0)
                                messg = messg + ". Remaining " + Math0D.GetRemainingTime(i, _dfs2FileOut.nT, beginTime);
                            messg = messg + "...";
                            toolStripStatusLabel1.Text = messg;
                            System.Windows.Forms.Application.DoEvents();
                            _logfile.WriteLine(messg);
                            //Interpolate point values to dfs2 values
                            _dfs2FileOut.OkValues = false;
                            // The constant grid was already computed before the loop, so the step
                            // is just marked ready to write.
                            if (radioButton_ValueSourceF.Checked)
                            {
                                _dfs2FileOut.OkValues = true;
                            }
                            else
                            {
                                for (int j = 0; j < _nXYfs; j++)
                                    values[j] = float.IsNaN(ValuesDfs0[j, i]) ? noDataMat : ValuesDfs0[j, i];
                                if (comboBox_Interpolation.SelectedIndex == 0) //Nearest neighbor interpolation
                                {
                                    if (checkBox_CheckNoData.Checked)
                                    {
                                        _dfs2FileOut.Values = Math2D.NearestNeighbor(values, _fsKY, _fsKX, _nXYfs, noDataMat, eightCells, NNsearchR, grid,
                                                                        _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                                        _dfs2FileOut.OkValues = true;
                                    }
                                    else
                                    {
                                        // The weights depend on which points hold data at step 0;
                                        // reusing them later is valid only because the checkbox is
                                        // cleared when no NoData values remain.
                                        if (i == 0)
                                        {
                                            Math2D.NearestNeighborFastInitialize(values, _fsKY, _fsKX, _nXYfs, noDataMat, eightCells, NNsearchR, grid,
                                                                          _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue,
                                                                          out rowIndexNN, out colIndexNN, out colIndexNNPlain, out weightNN, out nWeightsNN);
                                        }
                                        _dfs2FileOut.Values = Math2D.InterpolateMatrixFromWeights(values, noDataMat, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileOut.NoDataValue,
                                                                              rowIndexNN, colIndexNN, colIndexNNPlain, weightNN, nWeightsNN);
                                        // A null matrix from the weight-based interpolation marks
                                        // the step as failed, which ends the loop further down.
                                        _dfs2FileOut.OkValues = _dfs2FileOut.Values != null;
                                    }
                                }
                                else if (comboBox_Interpolation.SelectedIndex == 1) //Triangulation - based interpolation
                                {
                                    bool errorTriangle = false;
                                    // From step 1 on, with NoData checking off, the triangles
                                    // built at step 0 are reused and only point values change;
                                    // with checking on, they are rebuilt every step.
                                    bool interpTriangle = i > 0 && !checkBox_CheckNoData.Checked; //To save time, triangles structure is initialized the first time. Only points are initialized again
                                    _dfs2FileOut.Values = Math2D.TriangularBased(values, _fsKY, _fsKX, _nXYfs, noDataMat, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, out string errorTriangleMatch, errorTriangle, interpTriangle, ref Triangles, ref PointsOut, ref Subject);
                                    if (errorTriangleMatch.Length > 0)
                                        _logfile.WriteLine(errorTriangleMatch);
                                    _dfs2FileOut.OkValues = true;
                                    if (_dfs2FileOut.Values != null && !errorTriangle)
                                        _dfs2FileOut.Extrapolation();
                                }
                                else if (comboBox_Interpolation.SelectedIndex == 2) //Inverse Square Distance Interpolation
                                {
                                    if (checkBox_CheckNoData.Checked)
                                    {
                                        _dfs2FileOut.Values = Math2D.InverseSquaredDistance(values, null, _fsKY, _fsKX, _nXYfs, noDataMat, NNsearchR, grid,
                                                                        _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                                        _dfs2FileOut.OkValues = true;
                                    }
                                    else
                                    {
                                        if (i == 0)
                                        {
                                            Math2D.InverseSquaredDistanceFastInitialize(values, null, _fsKY, _fsKX, _nXYfs, noDataMat, NNsearchR, grid,
                                                                              _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, 
                                                                              out rowIndexNN, out colIndexNN, out colIndexNNPlain, out weightNN, out nWeightsNN);
                                        }
                                        _dfs2FileOut.Values = Math2D.InterpolateMatrixFromWeights(values, noDataMat, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileOut.NoDataValue,
                                                                              rowIndexNN, colIndexNN, colIndexNNPlain, weightNN, nWeightsNN);
                                        _dfs2FileOut.OkValues = _dfs2FileOut.Values != null;
                                        if(_dfs2FileOut.OkValues)
                                            _dfs2FileOut.Extrapolation();
                                    }
                                }
                                else if (comboBox_Interpolation.SelectedIndex == 3) //Directional Inverse Square Distance Interpolation
                                {
                                    _dfs2FileOut.Values = Math2D.InverseSquaredDistanceDir(values, null, _fsKY, _fsKX, _nXYfs, noDataMat, 8, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                                    _dfs2FileOut.OkValues = true;
                                }
                                else //Simple kriging interpolation
                                {
                                    _dfs2FileOut.Values = Math2D.SimpleKriging(values, _fsKY, _fsKX, _nXYfs, noDataMat, _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, out string errorSolvingMatrix);
                                    if (errorSolvingMatrix.Length > 0)
                                        _logfile.WriteLine(errorSolvingMatrix);
                                    _dfs2FileOut.OkValues = true;
                                }
                                #region Spatially interpolated points of the dfs0 dataset
                                //Overwrite spatially interpolated matrix with the originals points value to get back dfs0 values matching dfs2.
                                for (int j = 0; j < _nXYfs; j++)
                                {
                                    if (abortOnEscape())
                                        return;
                                    // Defaults to NoData, which stays when the point falls outside
                                    // the grid or its cell holds NoData.
                                    ValuesDfs0[j, i] = noDataMat;
                                    // _fsKY/_fsKX are fractional row/column positions; rounding
                                    // picks the containing cell. For example, 2.4 and 3.6 give row
                                    // 2, column 4.
                                    int row = (int)Math.Round(_fsKY[j], 0);
                                    int col = (int)Math.Round(_fsKX[j], 0);
                                    if (col >= 0 && col < _dfs2FileOut.nX && row >= 0 && row < _dfs2FileOut.nY)
                                    {
                                        if (_dfs2FileOut.Values[row, col] != _dfs2FileOut.NoDataValue)
                                            ValuesDfs0[j, i] = _dfs2FileOut.Values[row, col];
                                    }
                                }
                                #endregion
                                // Setting i to nT stops the loop after this pass: the write is
                                // skipped, the progress bar still advances, then i++ exceeds nT.
                                if (!_dfs2FileOut.OkValues)
                                    i = _dfs2FileOut.nT;
                            }
                            if (_dfs2FileOut.OkValues)
                            {
                                //Convert units of values since the time-interpolated dfs0 that is the source points were converted before
                                if (unitConversion != 1f)
                                    _dfs2FileOut.Values = Math2D.MultFactor(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileOut.NoDataValue, unitConversion);
                                //Write matrix in file, limit number of cells for forbiden authorizations
                                _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                            }
                            // One progress unit per time step, matching the nT part of the Maximum
                            // set earlier.
                            toolStripProgressBar1.Value++;
                        }
                        //********************************
                        //Close dfs2 out file 
                        _dfs2FileOut.Close();
                        _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                        //Save dfs0 with data spatially interpolated
                        if (radioButton_ValueSourceD.Checked)
                        {
                            string nameOut = Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_SpatialInterp";
                            _logfile.WriteLine("Saving Spatial-interpolated data as dfs0 file ... ");
                            // Saved after the loop because the loop replaced ValuesDfs0 with the
                            // grid values at the point cells.
                            SaveDfs0ValuesToDfs0(nameOut, ValuesDfs0, noDataMat, 1); //Force file out since it was produced after run ended
                            if (checkBox_html.Checked)
                            {
                                //***************************
                                //Generate html plots, with observations limited to the output time period.
                                DateTime limitObsSimulTime = DateTime.Parse(numericUpDown_DSyyyy.Value.ToString("0000") + "-" + numericUpDown_DSmo.Value.ToString("00") + "-" + numericUpDown_DSdd.Value.ToString("00") + " " +
                                                                            numericUpDown_DShh.Value.ToString("00") + ":" + numericUpDown_DSmm.Value.ToString("00") + ":" + numericUpDown_DSss.Value.ToString("00"));
                                DateTime limitObsSimulTime2 = DateTime.Parse(numericUpDown_DEyyyy.Value.ToString("0000") + "-" + numericUpDown_DEmo.Value.ToString("00") + "-" + numericUpDown_DEdd.Value.ToString("00") + " " +
                                                                            numericUpDown_DEhh.Value.ToString("00") + ":" + numericUpDown_DEmm.Value.ToString("00") + ":" + numericUpDown_DEss.Value.ToString("00"));
                                // PNG files go into a folder beside the shape file, named after
                                // the shape file plus "_Images", created if needed.
                                _MHtml.pathHtmlFiles = Path.Combine(comboBox_ShpPathIn.Text, Path.GetFileNameWithoutExtension(textBox_ShpNameIn.Text) + "_Images");
                                if (!Directory.Exists(_MHtml.pathHtmlFiles))
                                    Directory.CreateDirectory(_MHtml.pathHtmlFiles);
                                _logfile.WriteLine("Writting html plots ... ");
                                // Both dfs0 copies are read back from the dfs2 output folder,
                                // because the plots select items by file name.
                                DFS0_2019r Dfs0FileSpatialOut = new DFS0_2019r(_dfs2FileOut.FilePath, nameOut + ".dfs0");
                                Dfs0FileSpatialOut.ReadMatrix();
                                float[,] ValuesDfs0OutSpa = Dfs0FileSpatialOut.Values;
                                DFS0_2019r Dfs0FileInterpOut = new DFS0_2019r(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_TimeInterp.dfs0");
                                Dfs0FileInterpOut.ReadMatrix();
                                float[,] ValuesDfs0OutInt = Dfs0FileInterpOut.Values;
                                for (int n = 0; n < _MHtml.nGraphs; n++) //Loop in plots
                                {
                                    // These are declared per plot group n, not per sub-plot, so
                                    // the flags and arrays carry over to later sub-plots of the
                                    // same group that do not set their own.
                                    double[] simDateYYY = null;
                                    double[] simValue = null;
                                    string simLegend = "";
                                    double[] obsDateYYY = null;
                                    double[] obsValue = null;
                                    string obsLegend = "";
                                    bool simulOk = false;
                                    bool obsOk = false;
                                    DateTime[] simDate = null;
                                    DateTime[] obsDate = null;
                                    Color myColor = Color.Red;
                                    string units = "";
                                    string caption = "";
                                    int j = -1;
                                    for (int m = 0; m < _MHtml.graphNplots[n]; m++)//Loop in sub-plots
                                    {
                                        //Create new variable, otherwise plots are not made separatelly
                                        ScottPlot.Plot myPlot = new ScottPlot.Plot(800, 360);
                                        //Simulations
                                        if (_MHtml.graphSimItem[n][m] > 0)
                                        {
                                            simulOk = true;
                                            // A sub-plot whose simulation file name matches the
                                            // time-interpolated copy reads that copy; any other
                                            // name falls back to the spatially interpolated copy.
                                            if (Path.GetFileName(_MHtml.graphSimFile[n][m]).Equals(Path.GetFileName(Dfs0FileInterpOut.FileName)))
                                            {
                                                simDate = Dfs0FileInterpOut.T;
                                                j = _MHtml.graphSimItem[n][m] - 1;
                                                simLegend = "TimeInterp,Item" + (j + 1).ToString();
                                                units = Dfs0FileInterpOut.QuantityI[j].ItemDescription + " " + Dfs0FileInterpOut.QuantityI[j].UnitAbbreviation;
                                                simValue = new double[Dfs0FileInterpOut.nT];
                                                simDateYYY = new double[Dfs0FileInterpOut.nT];
                                                for (int k = 0; k < Dfs0FileInterpOut.nT; k++)
                                                {
                                                    // Converts each date to a decimal year: year plus
                                                    // days elapsed since 1 January divided by the length
                                                    // of that year. For example, 2020-07-02 00:00 gives
                                                    // 183/366 = 0.5, so 2020.5.
                                                    simDateYYY[k] = simDate[k].Year + simDate[k].Subtract(new DateTime(simDate[k].Year, 1, 1)).TotalDays / (DateTime.IsLeapYear(simDate[k].Year) ? 366 : 365);
                                                    simValue[k] = ValuesDfs0OutInt[j, k];
                                                }
                                            }
                                            else
                                            {
                                                simDate = Dfs0FileSpatialOut.T;
                                                j = _MHtml.graphSimItem[n][m] - 1;
                                                simLegend = "SpatialInterp,Item" + (j + 1).ToString();
                                                units = Dfs0FileSpatialOut.QuantityI[j].ItemDescription + " " + Dfs0FileSpatialOut.QuantityI[j].UnitAbbreviation;
                                                simValue = new double[Dfs0FileSpatialOut.nT];
                                                simDateYYY = new double[Dfs0FileSpatialOut.nT];
                                                for (int k = 0; k < Dfs0FileSpatialOut.nT; k++)
                                                {
                                                    simDateYYY[k] = simDate[k].Year + simDate[k].Subtract(new DateTime(simDate[k].Year, 1, 1)).TotalDays / (DateTime.IsLeapYear(simDate[k].Year) ? 366 : 365);
                                                    simValue[k] = ValuesDfs0OutSpa[j, k];
                                                }
                                            }
                                        }
                                        //Observations
                                        if (_MHtml.graphObsItem[n][m] > 0)
                                        {
                                            //Read file
                                            DFS0_2019r Dfs0FileObs = new DFS0_2019r(comboBox_Dfs0PathIn.Text, Path.GetFileName(_MHtml.graphObsFile[n][m]));
                                            Dfs0FileObs.ReadMatrix();
                                            float[,] ValuesDfs0Obs = Dfs0FileObs.Values;
                                            // When both are present, the observation's first item
                                            // sets the axis label, replacing the simulation units.
                                            units = Dfs0FileObs.QuantityI[0].ItemDescription + " " + Dfs0FileObs.QuantityI[0].UnitAbbreviation;
                                            obsLegend = Path.GetFileNameWithoutExtension(Dfs0FileObs.FileName);
                                            obsOk = true;
                                            //Time limited to simulation period
                                            obsDate = Dfs0FileObs.T;
                                            // Lists are used because the number of observations
                                            // inside the output period is known only after
                                            // filtering.
                                            List<double> lObsDateYYY = new List<double>();
                                            List<double> lObsValue = new List<double>();
                                            for (int k = 0; k < Dfs0FileObs.nT; k++)
                                            {
                                                // Both ends are inclusive, so observations exactly
                                                // at the start or end date are kept.
                                                if (limitObsSimulTime <= obsDate[k] && obsDate[k] <= limitObsSimulTime2)
                                                {
                                                    lObsDateYYY.Add(obsDate[k].Year + obsDate[k].Subtract(new DateTime(obsDate[k].Year, 1, 1)).TotalDays / (DateTime.IsLeapYear(obsDate[k].Year) ? 366 : 365));
                                                    lObsValue.Add(ValuesDfs0Obs[_MHtml.graphObsItem[n][m] - 1, k]);
                                                }
                                            }
                                            obsValue = lObsValue.ToArray();
                                            obsDateYYY = lObsDateYYY.ToArray();
                                        }
                                        caption = "";
                                        if (obsOk)
                                        {
                                            caption += obsLegend;
                                            // A plotting failure is logged and the sub-plot is
                                            // still saved, without that series.
                                            try
                                            {
                                                myPlot.PlotSignalXY(obsDateYYY, obsValue, Color.Black, 1, 0, obsLegend);
                                            }
                                            catch (Exception ex)
                                            {
                                                _logfile.WriteLine("Error: " + _MHtml.graphObsFile[n][m] + " Values cannot be plotted. \n    " + ex.Message);
                                            }
                                        }
                                        if (simulOk)
                                        {
                                            // The caption joins the legends with " & " and later
                                            // becomes the PNG file name.
                                            caption += (caption.Length == 0 ? simLegend : " & " + simLegend);
                                            try
                                            {
                                                // Red series are drawn with size 6 markers and blue
                                                // ones with size 3; the colour alternates after each
                                                // simulated series.
                                                myPlot.PlotScatter(simDateYYY, simValue, myColor, 0, (myColor == Color.Red ? 6 : 3), simLegend, lineStyle: ScottPlot.LineStyle.None);
                                            }
                                            catch (Exception ex)
                                            {
                                                _logfile.WriteLine("Error: " + _dfs2FileOut.FileName + " Values cannot be plotted. \n    " + ex.Message);
                                            }
                                            myColor = (myColor == Color.Red ? Color.Blue : Color.Red);
                                        }
                                        myPlot.XLabel("Date");
                                        myPlot.YLabel(units);
                                        // On the decimal-year axis a spacing of 1 places one grid
                                        // line per year, and the "F0" format shows whole years as
                                        // tick labels.
                                        myPlot.Grid(xSpacing: 1);
                                        myPlot.Ticks(displayTicksXminor: false, numericFormatStringX: "F0");
                                        myPlot.Layout(default, default, default, default, default, default, 90); //Have to do it after grid and ticks
                                        myPlot.Legend(fontSize: 11, location: ScottPlot.legendLocation.upperLeft, shadowDirection: ScottPlot.shadowDirection.lowerRight, fixedLineWidth: true);
                                        myPlot.Title(caption);
                                        // " & " and commas become underscores, so "Obs1 &
                                        // TimeInterp,Item2" is saved as
                                        // "Obs1_TimeInterp_Item2.png"; sub-plots with the same
                                        // caption overwrite the same file.
                                        string myPlotFile = Path.Combine(_MHtml.pathHtmlFiles, caption.Replace(" & ", "_").Replace(',', '_') + ".png");
                                        myPlot.SaveFig(myPlotFile);
                                    } //End of loop for subplots of each plot
                                } //End of loop for groups of plots (html pages)
                            } //End of html plots
                        } //End of optional html plots
                        toolStripStatusLabel1.Text = "dfs2 file created.";
                        // Set directly because the step count may not reach Maximum, for example
                        // after an early end of the loop.
                        toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                        // Shown when full functionality is off and either grid dimension exceeds
                        // _nMaxFree, the limit passed to WriteMatrix.
                        if (!_currentRegistration.OkFullFunctionality && (_dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree))
                        {
                            MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + "x" + _nMaxFree.ToString("0") + " values were saved.",
                                            "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // The execution counter is incremented only on the path where the output
                        // file was created.
                        _UT.nExecutions++;
                    }
                    else
                    {
                        _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                        _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                        toolStripStatusLabel1.Text = "Failed attempt to create file.";
                    }
                    // Reached after both a created file and a failed creation, so the log is
                    // closed and the tabs re-enabled in either case.
                    _logfile.Close(!_quietMode);
                    tabControl1.Enabled = true;
                } //Number of points for export was major to zero
            } //No errors in time axis
        }//End of button_createDfs2_Click
    }//End of form class
}//End of namespace
