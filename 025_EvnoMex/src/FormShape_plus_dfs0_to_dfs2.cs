/*
 * Builds a gridded dfs2 file from point data for the Run button. It first logs every form setting,
 * then builds the time axis and the output item. It then maps each shape point to fractional
 * grid-cell indexes and interpolates the point values onto the grid. Values come either from a
 * shape attribute, interpolated once and written at every time step, or from dfs0 time series,
 * interpolated again at each step. All methods share state through _dfs2FileOut, _nXYfs,
 * _fsX/_fsY, _fsKX/_fsKY, _MHtml and _logfile. GetPointIndexes must run before any interpolation,
 * because it fills _fsKX/_fsKY.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using System.Collections.Generic;

using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using DHI.Generic.MikeZero.DFS.dfs123;

using DotSpatial.Data;
using DotSpatial.Projections;

namespace EvnoMex
{
    public partial class  FormShape_plus_dfs0_to_dfs2 : Form
    {
#region Run/Test
        /// <summary>
        /// Button "Run"
        /// Computes and writes all selected ouput to the destination
        /// folder.
        /// </summary>
        private void button_createDfs2_Click(object sender, EventArgs e)
        {
            // ii is the rounded row index, reused in the loop that samples the grid back at each
            // point.
            int ii;
            // Multiplier applied to every written matrix; it stays 1 unless the SI-conversion
            // checkbox applies.
            float factor;
            string messageBoxText;

            // Status text and progress are reset, and DoEvents repaints the strip before the long
            // run starts.
            toolStripStatusLabel1.Text = "Creating dfs2 file ...";
            toolStripProgressBar1.Value = 0;
            Application.DoEvents();

            // The log file goes to the output folder and is named after the output dfs2 file.
            // Every later exit path closes it.
            _logfile.Open(_dfs2FileOut.FilePath, Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName),
                 "Log file created by Shape_plus_dfs0_to_dfs2");

            _logfile.WriteLine("Input shape file parameters:");
            _logfile.WriteLine(label_ShpNameIn.Text + " " + textBox_ShpNameIn.Text);
            // Reading Items[SelectedIndex] needs an item selected in each path combo box;
            // SelectedIndex -1 would make the indexer throw.
            _logfile.WriteLine(label_ShpPathIn.Text + " " + comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString());
            _logfile.WriteLine(label_ShpProjIn.Text + " " + textBox_ShpProjIn.Text);
            _logfile.WriteLine(label_ShpRowsIn.Text + " " + textBox_ShpRowsIn.Text);
            _logfile.WriteLine("Source of values:");
            // Only the parameters of the chosen value source are logged: the field and its NoData
            // value for shape values, or just the label for dfs0 values.
            if (radioButton_ValueSourceF.Checked)
            {
                _logfile.WriteLine(radioButton_ValueSourceF.Text + " " + comboBox_ValueSourceF.SelectedItem);
                _logfile.WriteLine(label_NoDataSourceF.Text + " " + textBox_NoDataSourceF.Text);
                
            }
            else
            {
                _logfile.WriteLine(radioButton_ValueSourceD.Text);
            }
            // The optional input dfs2 block is logged only when its checkbox is ticked.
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
            // Missing-data options are logged only when their controls are enabled, so the log
            // mirrors what the form currently offers.
            if (label_gapDays0.Enabled)
            {
                _logfile.WriteLine(label_gapDays0.Text + "= " +textBox_gapDays.Text 
                                   + " " +label_gapDays1.Text);
            }
            if (checkBox_RA.Enabled)
            {
                _logfile.WriteLine((checkBox_RA.Checked?"Checked: ":"Not Checked: ")
                     +checkBox_RA.Text+ " " + numericUpDown_RA.Value.ToString() + " " + label_RA.Text);
            }
            // The interpolation method is logged as the combo text; its index drives every branch
            // below (0 nearest neighbour, 1 triangular, 2 inverse squared distance, 3 directional,
            // others kriging).
            _logfile.WriteLine(label_Interpolation.Text + " " + comboBox_Interpolation.Items[comboBox_Interpolation.SelectedIndex].ToString());
            if (label_searchR.Enabled) _logfile.WriteLine(label_searchR.Text + " " + textBox_searchR.Text);
            if (checkBox_CheckNoData.Enabled) _logfile.WriteLine(
               (checkBox_CheckNoData.Checked?"Checked: ":"Not Checked: ")+ checkBox_CheckNoData.Text);
          

            //
            //Time axis
            tabControl1.Enabled = false;


            // An empty string means success. The log lines below read T[0] and T[nT-1], so they
            // rely on ComputeTimeAxis having produced at least one time step.
            string Err = ComputeTimeAxis(true);
            // On failure the log is closed and the tabs are re-enabled before returning, so the
            // form stays usable.
            if (Err != "")
            {
                _logfile.WriteLine("Error: " + Err);
                _logfile.Close(true);
                tabControl1.Enabled = true;
                return;
            }

            _logfile.WriteLine("Time axis:");
            // Dates are formatted with the current culture so they read like the rest of the form.
            _logfile.WriteLine("Start date: " + _dfs2FileOut.T[0].ToString(CultureInfo.CurrentCulture));
            _logfile.WriteLine("End date: " + _dfs2FileOut.T[_dfs2FileOut.nT - 1].ToString(CultureInfo.CurrentCulture));
            _logfile.WriteLine("Time step: " + _dfs2FileOut.dT.ToString() + " sec.");
            _logfile.WriteLine("Number of time steps: " + _dfs2FileOut.nT.ToString("0"));
      
            // In the shape-value case the budget is 1 + nT + 1: one step for the single
            // interpolation, one per time step, and one spare. The dfs0 case reserves _nXYfs steps
            // in place of that first 1.
            if (radioButton_ValueSourceF.Checked) {
                 toolStripProgressBar1.Maximum = 1 + _dfs2FileOut.nT + 1;
            } else {
                 toolStripProgressBar1.Maximum = _nXYfs + _dfs2FileOut.nT + 1;
            }
            // The output always holds exactly one item, named from the item-name text box.
            _dfs2FileOut.nI  = 1;
            

            _dfs2FileOut.NameI = new string[1];
            _dfs2FileOut.NameI[0] = textBox_itemName.Text;
            _dfs2FileOut.QuantityI = new eumQuantity[1];
            factor = 1.0F;
            // With a valid dfs0 header, the output quantity is copied from the selected dfs0 item
            // kI; otherwise it is left undefined and factor stays 1.
            if (_dfs0FileIn.OkHeader)
            {
                _dfs2FileOut.QuantityI[0] = _dfs0FileIn.QuantityI[_dfs0FileIn.kI];
                if (checkBox_ConvertUnitsSI.Checked)
                {
                    // The quantity is rebuilt from its item alone. factor is then the reciprocal
                    // of one unit converted to base; if ConvertToBase returns 0.001, factor
                    // becomes 1000.
                    _dfs2FileOut.QuantityI[0] = new eumQuantity(_dfs2FileOut.QuantityI[0].Item);
                    factor = 1F / Convert.ToSingle(eumUtil.ConvertToBase(_dfs2FileOut.QuantityI[0].Unit, 1D));
                }
            }
            else
            {
                _dfs2FileOut.QuantityI[0] = eumQuantity.UnDefined;
            }
            _logfile.WriteLine("Item variables were evaluated.");

            // GetPointIndexes returns -1 when the shape file cannot be opened or the user
            // declines, and 0 when no point lies on the grid. Both abort here.
            if (GetPointIndexes() < 1)
            {
                _logfile.WriteLine("No points to process =>  Processing aborted!");
                _logfile.Close(true);
                tabControl1.Enabled = true;
                return;
            }

            _currentRegistration.VerifyCodeInFile();
            
            _dfs2FileOut.dataType = 0; // Real
            _dfs2FileOut.nIs = 0; // static Items (O Dynamic Items)


            // CreateEmptyFile reports success as a bool; on false, control drops to the else
            // branch, which logs the failure and writes nothing.
            if (_dfs2FileOut.CreateEmptyFile("Created from Shape File " + textBox_ShpNameIn.Text,
                                             "Shape_plus_dfs0_to_dfs2", 0, false, false))
            {
                // The builder's file object is kept so WriteMatrix and Close can use it later.
                _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();
                
                // RadiusType is true only for nearest neighbour, index 0.
                bool RadiusType = comboBox_Interpolation.SelectedIndex == 0;
                float R = 0;
                // The text box parse receives the summed grid extent dX*nX + dY*nY as its second
                // argument. Dividing by dX afterwards expresses R in cell widths, matching the
                // cell-index coordinates in _fsKX/_fsKY. Example: a radius of 500 with dX = 100
                // becomes 5 cells.
                Math0D.TryParse(textBox_searchR.Text,
                               _dfs2FileOut.dX * _dfs2FileOut.nX + _dfs2FileOut.dY * _dfs2FileOut.nY, ref R);
                R /= _dfs2FileOut.dX;
                bool R0 = true;
                // The input NoData marker is taken from the output grid's NoData value, so the
                // points and the grid share one marker.
                float noDataValue = _dfs2FileOut.NoDataValue;
                //
                TriangleL[] TriangleList = new TriangleL[0];
                // TriangleList, PointList and TArray are passed by ref and survive across time
                // steps, so a triangulation built at one step can be reused by later ones.
                PointL[] PointList = new PointL[0];
                int[] TArray = new int[0];
                int G;
                int F;
                
                
                //
                string aID;
                // interpMessage is filled by the triangular and kriging routines, and its Length
                // is read right after each call.
                string interpMessage = null;
                float[] fsV;
                float[,] valD;
                bool Extrapolation;
                // Shape-value branch: the grid is interpolated once here, and the time loop only
                // rewrites the same Values at every step.
                if (radioButton_ValueSourceF.Checked)
                {// Values from shape points

                    
                    // One constant value per shape point, with missing entries set to noDataValue.
                    fsV = GetValuesConstant(noDataValue);
                    //

                    if (comboBox_Interpolation.SelectedIndex == 0)
                    {
                        aID = "Nearest Neighbor Interpolation ...";
                        _logfile.WriteLine(aID);
                        toolStripStatusLabel1.Text = aID;
                        Application.DoEvents();
                        _dfs2FileOut.Values = Math2D.NearestNeighbor(fsV, _fsKY, _fsKX, _nXYfs, noDataValue, RadiusType, R, R0,
                                        _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                    }
                    else if (comboBox_Interpolation.SelectedIndex == 1)
                    {
                        aID = "Triangular-based Interpolation ...";
                        _logfile.WriteLine(aID);
                        toolStripStatusLabel1.Text = aID;
                        Application.DoEvents();
                        // Extrapolation is set to false, so the Extrapolation() call below does
                        // not run on this path.
                        Extrapolation = false;
                        _dfs2FileOut.Values = Math2D.TriangularBased(fsV, _fsKY, _fsKX, _nXYfs, noDataValue,
                                                    _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue,
                                                    ref interpMessage, Extrapolation, false,
                                                    ref TriangleList, ref PointList, ref TArray);
                        if (interpMessage.Length > 0 ) _logfile.WriteLine(interpMessage);
                        if (_dfs2FileOut.Values != null && Extrapolation) _dfs2FileOut.Extrapolation();
                    }
                    else if (comboBox_Interpolation.SelectedIndex == 2)
                    {
                        aID = "Inverse Squared Distance Interpolation ...";
                        _logfile.WriteLine(aID);
                        toolStripStatusLabel1.Text = aID;
                        Application.DoEvents();
                        
                        _dfs2FileOut.Values = Math2D.InverseSquaredDistance(fsV, null, _fsKY, _fsKX, _nXYfs, noDataValue,
                                     R, R0, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                     0, 1, 0, 1, _dfs2FileOut.NoDataValue);

                    }
                    else if (comboBox_Interpolation.SelectedIndex == 3)
                    {
                        aID = "Inverse Squared Distance Interpolation (Directional)...";
                        _logfile.WriteLine(aID);
                        toolStripStatusLabel1.Text = aID;
                        Application.DoEvents();

                        _dfs2FileOut.Values = Math2D.InverseSquaredDistanceDir(fsV, null, _fsKY, _fsKX, _nXYfs,
                                      noDataValue, 8, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                     0, 1, 0, 1, _dfs2FileOut.NoDataValue);

                    }
                    else
                    {
                        
                        aID = "Simple Kriging Interpolation ...";
                        _logfile.WriteLine(aID);
                        toolStripStatusLabel1.Text = aID;
                        Application.DoEvents();
                        //
                        _dfs2FileOut.Values = Math2D.SimpleKriging(fsV, _fsKY, _fsKX, _nXYfs, noDataValue,
                                                   _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, ref interpMessage); 
                        if (interpMessage.Length > 0 ) _logfile.WriteLine(interpMessage);
                        
                    }

                    // A 1x1 placeholder keeps valD definitely assigned; the shape-value path never
                    // reads it.
                    valD = new float[1, 1]; // dummy
                    //
                    toolStripProgressBar1.Value += 1;
                }
                else
                {
                    
                    
                    // The HTML plot layout is prepared before the dfs0 series are read.
                    initializeHtmlPlots();
                    
                    //
                    valD = GetValuesDfs0(noDataValue,out F, out G);
                    // With no readable series the output file, already created, is closed before
                    // returning, so no handle is left open.
                    if (F==0) {
                        toolStripStatusLabel1.Text = "Operation aborted. No Items read in the dfs0 files.";
                        _logfile.WriteLine(toolStripStatusLabel1.Text);
                        _logfile.Close(true);
                        tabControl1.Enabled = true;
                        _dfs2FileOut.Close();
                        return;
                    }
                    // A partial data set asks the user whether to continue; Cancel closes the log
                    // and the output file.
                    if (F < _nXYfs) {
                        _logfile.Display();
                        if (MessageBox.Show("Only " + F.ToString("0") + " points with data out of " + _nXYfs.ToString("0")
                           + "." + System.Environment.NewLine + "Do you want to continue the interpolation with the incomplete data set?",
                           "Warning Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                           toolStripStatusLabel1.Text = "Operation aborted by user."; 
                           _logfile.WriteLine(toolStripStatusLabel1.Text);
                           _logfile.Close(true);
                           tabControl1.Enabled = true;
                           _dfs2FileOut.Close();
                           return;
                        }
                    }
                    
                    // The NoData checkbox is forced to match the data, Checked = (G != 0), and the
                    // change is logged. Example: G = 3 with the box unchecked makes both sides
                    // false, so the box becomes checked. The fast paths below assume the set of
                    // valid points stays the same at every step.
                    if (checkBox_CheckNoData.Checked == (G == 0)) {
                      checkBox_CheckNoData.Checked = G != 0;  
                      messageBoxText = "Warning: the checkbox '" + checkBox_CheckNoData.Text + "' was changed to ";
                      aID = "NoData values remaining after the time interpolation.";
                      if (G != 0) {
                        _logfile.WriteLine(messageBoxText +"CHECKED, since there are still "+ aID);
                      } else {
                        _logfile.WriteLine(messageBoxText +"NOT CHECKED, since there are not "+ aID);    
                      }    
                    }
                    
                                        
                    //Save time-interpolated data as dfs0 file.
                    aID = Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_TimeInterp";
                    _logfile.WriteLine("Saving time-interpolated data as dfs0 file ... ");
                    // The time-interpolated series are saved before the loop overwrites valD with
                    // spatially sampled values.
                    SaveDfs0ValuesToDfs0(aID, valD, noDataValue, 0);
                       
                    // fsV becomes a per-step buffer of point values, refilled from column tt of
                    // valD.
                    fsV = new float[_nXYfs];
                    
                }
                // X, Y, Z, T and nXYT receive the weights that the fast initialisers build at tt
                // == 0. InterpolateMatrixFromWeights then reuses them at every later step.
                int[] X = null;
                int[] Y = null;
                int[] Z = null;
                float[] T = null;
                int nXYT = 0;

                // The start time feeds the remaining-time estimate shown from the second step on.
                DateTime t1 = DateTime.Now;
                for (int tt = 0; tt < _dfs2FileOut.nT; tt++)
                {
                    aID = "Writing dfs2 file time step " +(tt+1).ToString("0")+ "/" +  _dfs2FileOut.nT.ToString("0");
                    if (0 < tt) aID = aID + ". Remaining " + Math0D.GetRemainingTime(tt, _dfs2FileOut.nT, t1);
                    aID = aID + "...";
                    toolStripStatusLabel1.Text = aID;
                    Application.DoEvents();
                    _logfile.WriteLine(aID);

                    // OkValues decides whether this step is written. Every interpolation branch
                    // sets it, and a null result from the weighted or triangular routines stops
                    // the loop.
                    _dfs2FileOut.OkValues = false;
                    if (radioButton_ValueSourceF.Checked)
                    {// Values from shape points
                        _dfs2FileOut.OkValues = true;
                    }
                    else
                    {
                        for (int pp = 0; pp < _nXYfs; pp++)
                        {
                            // NaN values from the time interpolation become noDataValue, so the
                            // interpolators see a single missing marker.
                            fsV[pp] = (float.IsNaN(valD[pp, tt])) ? noDataValue : valD[pp, tt];
                        }


                        if (comboBox_Interpolation.SelectedIndex == 0)
                        {
                            // When NoData may remain, the full interpolation runs at every step,
                            // because the valid points can change from one step to the next.
                            if (checkBox_CheckNoData.Checked)
                            {
                                _dfs2FileOut.Values = Math2D.NearestNeighbor(fsV, _fsKY, _fsKX, _nXYfs, noDataValue, RadiusType, R, R0,
                                                _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                                _dfs2FileOut.OkValues = true;
                            }
                            else
                            {
                                if (tt == 0)
                                {
                                    // To gain processing speed since the interpolation option does not change, 
                                    // the effective interpolation points are identified
                                    // during the first time step.
                                    Math2D.NearestNeighborFastInitialize(fsV, _fsKY, _fsKX, _nXYfs, noDataValue, RadiusType, R, R0,
                                                    _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, ref X, ref Y, ref Z, ref T, ref nXYT);
                                }
                                _dfs2FileOut.Values = Math2D.InterpolateMatrixFromWeights(fsV, noDataValue, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                                           _dfs2FileOut.NoDataValue, X, Y, Z, T, nXYT);
                                _dfs2FileOut.OkValues = _dfs2FileOut.Values != null;
                            }
                        }
                        else if (comboBox_Interpolation.SelectedIndex == 1)
                        {
                            Extrapolation = false;
                            // The cached triangulation is reused only after the first step and
                            // only when no NoData values remain, so the set of points it was built
                            // on is still valid.
                            bool Precondition = tt > 0 &&  !checkBox_CheckNoData.Checked;
                            _dfs2FileOut.Values = Math2D.TriangularBased(fsV, _fsKY, _fsKX, _nXYfs, noDataValue,
                                                    _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue,
                                                      ref interpMessage, Extrapolation, Precondition, 
                                                      ref TriangleList, ref PointList, ref TArray);
                            if (interpMessage.Length > 0 ) _logfile.WriteLine(interpMessage);                            
                            _dfs2FileOut.OkValues = _dfs2FileOut.Values != null;
                            if (_dfs2FileOut.Values != null && Extrapolation) _dfs2FileOut.Extrapolation();

                        }
                        else if (comboBox_Interpolation.SelectedIndex == 2)
                        {
                            if (checkBox_CheckNoData.Checked)
                            {
                                _dfs2FileOut.Values = Math2D.InverseSquaredDistance(fsV, null, _fsKY, _fsKX, _nXYfs, noDataValue,
                                             R, R0, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                             0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                                _dfs2FileOut.OkValues = true;
                            }
                            else
                            {
                                if (tt == 0)
                                {
                                    // To gain processing speed since the interpolation option does not change, 
                                    // the effective interpolation points are identified
                                    // during the first time step.
                                    Math2D.InverseSquaredDistanceFastInitialize(fsV, null, _fsKY, _fsKX, _nXYfs, noDataValue,
                                                 R, R0, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                                 0, 1, 0, 1, _dfs2FileOut.NoDataValue, ref X, ref Y, ref Z, ref T, ref nXYT);
                                }
                                _dfs2FileOut.Values = Math2D.InterpolateMatrixFromWeights(fsV, noDataValue, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                                       _dfs2FileOut.NoDataValue, X, Y, Z, T, nXYT);
                                _dfs2FileOut.OkValues = _dfs2FileOut.Values != null;
                                // Only this fast inverse-distance path calls Extrapolation() on a
                                // successful result.
                                if (_dfs2FileOut.OkValues) _dfs2FileOut.Extrapolation();
                            }

                            
                        }
                        else if (comboBox_Interpolation.SelectedIndex == 3)
                        {
                            
                            _dfs2FileOut.Values = Math2D.InverseSquaredDistanceDir(fsV, null, _fsKY, _fsKX, _nXYfs,
                                          noDataValue, 8, _dfs2FileOut.nY, _dfs2FileOut.nX,
                                         0, 1, 0, 1, _dfs2FileOut.NoDataValue);
                            _dfs2FileOut.OkValues = true;

                        }
                        else
                        {
                            
                            
                            _dfs2FileOut.Values = Math2D.SimpleKriging(fsV, _fsKY, _fsKX, _nXYfs, noDataValue,
                                                   _dfs2FileOut.nY, _dfs2FileOut.nX, 0, 1, 0, 1, _dfs2FileOut.NoDataValue, ref interpMessage);
                            if (interpMessage.Length > 0 ) _logfile.WriteLine(interpMessage);                            
                            _dfs2FileOut.OkValues = true;
                        }
                        
                        // Each point's value is replaced by the grid value at its rounded cell.
                        // Points outside the grid, on NoData cells, or at a failed step get
                        // noDataValue. Example: ky 3.6 and kx 0.4 read Values[4, 0]. The result is
                        // saved later as the spatially interpolated dfs0.
                        for (int pp = 0; pp < _nXYfs; pp++)
                        {
                            valD[pp, tt] = noDataValue;
                            ii = (int)Math.Round(_fsKY[pp], 0);
                            int jj = (int)Math.Round(_fsKX[pp], 0);
                            if (_dfs2FileOut.OkValues && 0 <= jj && jj < _dfs2FileOut.nX && 0 <= ii && ii < _dfs2FileOut.nY &&
                               _dfs2FileOut.Values[ii, jj] != _dfs2FileOut.NoDataValue)
                                valD[pp, tt] = _dfs2FileOut.Values[ii, jj];
                        }
                        // Interruption code
                        if (!_dfs2FileOut.OkValues) tt = _dfs2FileOut.nT;
                        
                        
                    }
                    
                    if (_dfs2FileOut.OkValues)
                    {
                        // In shape-value mode the same Values matrix is rewritten at every step,
                        // so it is scaled only at tt == 0. Scaling it at every step would
                        // compound: with factor 1000, step 2 would be 10^6 times too large.
                        if (factor != 1.0F && (tt == 0 || !radioButton_ValueSourceF.Checked)) _dfs2FileOut.Values = Math2D.MultFactor(_dfs2FileOut.Values,
                                    _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileOut.NoDataValue, factor);
                        // WriteMatrix receives the registration flag and _nMaxFree; the notice
                        // below says only the first _nMaxFree x _nMaxFree values are saved without
                        // full functionality.
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                    }

                    toolStripProgressBar1.Value += 1;
                }
                
                // The dfs2 file is closed before the second dfs0 save and the HTML output.
                _dfs2FileOut.Close();
                _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                if (radioButton_ValueSourceD.Checked)
                {
                     //Save Spatial-interpolated data as dfs0 file.
                    
                    aID = Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_SpatialInterp";
                    _logfile.WriteLine("Saving Spatial-interpolated data as dfs0 file ... ");
                    // Same writer as the time-interpolated save, with last argument 1 instead of
                    // 0, now writing the valD values sampled back from the grid.
                    SaveDfs0ValuesToDfs0(aID, valD, noDataValue, 1);
                    
                    
                    if (checkBox_html.Checked)
                    {   
                        _logfile.WriteLine("Writting html plots ... ");    
                        // All prepared HTML files are written, and the viewer opens the first one.
                        _MHtml.Write(_MHtml.nHtmlFiles);
                        Form_HtmlViewer.NewHtmlViewer(Path.Combine(_MHtml.pathHtmlFiles, _MHtml.nameHtmlFiles[0]), 
                             0, new System.Drawing.Size(int.MinValue,int.MinValue), false);  
                    }                    

                }
                
                toolStripStatusLabel1.Text = "dfs2 file created.";
                // The bar is forced to full, whatever the reserved step count was.
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                if (!_currentRegistration.OkFullFunctionality)
                {
                    // The notice appears only when the grid is larger than _nMaxFree in either
                    // direction.
                    if ((_dfs2FileOut.nX > _nMaxFree) || (_dfs2FileOut.nY > _nMaxFree))
                    {
                        MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + "x" + _nMaxFree.ToString("0") + " values were saved.",
                           "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                
                // The execution count is increased only after a file was created.
                _UT.nExecutions++;
            }
            else
            {
                _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                toolStripStatusLabel1.Text = "Failed attempt to create file.";
            }

            // Both the success and failure paths reach this close and re-enable the tabs.
            _logfile.Close(true);

            tabControl1.Enabled = true;
        }

        /// <summary>
        /// Returns the number of shape points that fall on the output grid (within a 0.1-cell
        /// tolerance), 0 when none do, or -1 when the shape file cannot be opened or the user
        /// cancels. Along the way it fills _fsKX/_fsKY with fractional cell indexes for every
        /// point.
        /// </summary>
        private int GetPointIndexes()
        {

            string messageBoxText;
            // OpenShapeFile must succeed before _fs, _fsX, _fsY and _nXYfs are used below.
            bool Ok = OpenShapeFile();
            //
            if (!Ok) return -1;
            //
            bool unknownProjection = !(textBox_ShpProjIn.Text.Length > 0 && textBox_Dfs2ProjOut.Text.Length > 0 
               && _dfs2FileOut.projectionType != DHI.Generic.MikeZero.DFS.ProjectionType.Undefined)
               || _dfs2FileOut.ProjName.Equals("NON-UTM", StringComparison.OrdinalIgnoreCase);
            //
            if (unknownProjection) {
                _logfile.WriteLine("Unknown projection case => No reprojection of the points.");
            } else {
                // The projections count as equal if the dfs name matches either the shape
                // projection text or the feature set's ESRI string, ignoring case.
                bool sameProjection = (_dfs2FileOut.ProjName.Equals(textBox_ShpProjIn.Text, StringComparison.OrdinalIgnoreCase)
                  || _dfs2FileOut.ProjName.Equals(_fs.Projection.ToEsriString(), StringComparison.OrdinalIgnoreCase));
                if (sameProjection) {
                    _logfile.WriteLine("Shape file projection assumed equal as projection in output dfs file grid " +
                                    "=> No reprojection of the points.");
                } else {
                    
                    _logfile.WriteLine("Shape file projection assumed different from projection in output dfs file grid " +
                                   "=> Points reprojected to dfs projection.");  
                    // When reprojection is unavailable, the user may continue as if the
                    // projections were equal, or stop with -1.
                    if (!_fs.CanReproject) {
                        messageBoxText = ".CanReproject = false, " +
                            "which indicates that DotSpatial.Projections is not loaded.";
                        _logfile.WriteLine("Error: " + messageBoxText  );
                        if (MessageBox.Show(messageBoxText + Environment.NewLine+
                                         "Do you still want to continue the processing as equal projections?",
                                         "Warning Message", MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return -1;
                        }
                    } else {
                        ProjectionInfo prDest = ProjectionInfo.FromEsriString(_dfs2FileOut.ProjName);
                        // The feature set is reprojected in place, and the coordinates are read
                        // again so that _fsX/_fsY hold values in the dfs projection.
                        _fs.Reproject(prDest);
                        GetCoordinatesFromShape();   
                    }   
                }
            }
            
            
            
            
            _fsKX = new float[_nXYfs];
            _fsKY = new float[_nXYfs];
            int finsideCount = 0;
            // Points up to 0.1 cell beyond the first or last cell centre still count as inside.
            float tol = 0.1f;
            double Easting,Northing, newX, newY;
            // Each point is shifted to the grid origin, rotated by the grid's Rotation in degrees,
            // and divided by the cell size.
            double rotationRad = _dfs2FileOut.Rotation / 180.0 * Math.PI;
            double cosRo = Math.Cos(rotationRad);
            double sinRo = Math.Sin(rotationRad);
            _logfile.WriteLine("List of point coordinates in dfs projection and equivalent gridcell indexes:");
            _logfile.WriteLine( "Point Index, Easting, Northing, x, y, kx, ky");
            for (int fID = 0; fID < _nXYfs; fID++)
            {
                // x2 = cosA*(x1 - x0) - sinA*(y1 - y0)
                //y2 = sinA*(x1 - x0) + cosA*(y1 - y0)
                Easting = _fsX[fID] - _dfs2FileOut.Easting;
                Northing = _fsY[fID] - _dfs2FileOut.Northing;
                 
                newX = Easting * cosRo - Northing * sinRo;
                newY = Northing * cosRo + Easting * sinRo;
                // Example: origin (1000, 2000), point (1250, 2100), no rotation, dX = dY = 100
                // gives kx 2.5 and ky 1.0, or 2.0 and 0.5 with the unknown-projection half-cell
                // shift.
                _fsKX[fID] = Convert.ToSingle(newX/_dfs2FileOut.dX - ((unknownProjection)? 0.5 : 0));
                _fsKY[fID] = Convert.ToSingle(newY/_dfs2FileOut.dY - ((unknownProjection)? 0.5 : 0));
                
                // Check wether the points are inside the grid cell area
                _logfile.WriteLine(fID.ToString("0") + ", " + _fsX[fID].ToString("0.00")
                    + ", " + _fsY[fID].ToString("0.00") + ", " + newX.ToString("0.00")
                    + ", " + newY.ToString("0.00") + ", "
                    + _fsKX[fID].ToString("0.00") + ", " + _fsKY[fID].ToString("0.00"));
                // A point is inside when -0.1 <= kx <= nX - 1 + 0.1 and the same holds for ky
                // against nY.
                if (0 <= (_fsKX[fID] + tol) && _fsKX[fID] <= (_dfs2FileOut.nX - 1 + tol)
                    && 0 <= (_fsKY[fID] + tol) && _fsKY[fID] <= (_dfs2FileOut.nY - 1 + tol)) finsideCount++;
            }
            messageBoxText = "Number of points inside the grid area = " + finsideCount.ToString() 
                            + " out of " + _nXYfs.ToString();
            // All points inside are only logged. None inside shows an error and returns 0. A
            // partial count warns, and asks the user only when fewer than half the points are
            // inside.
            if (_nXYfs <= finsideCount) {
                _logfile.WriteLine(messageBoxText);     
            } else {
                if (finsideCount == 0) {
                    messageBoxText = "Error: " +messageBoxText+ ".";
                    _logfile.WriteLine(messageBoxText);
                    MessageBox.Show(messageBoxText + Environment.NewLine + "Processing aborted!",
                                            "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                   _logfile.WriteLine("Warning: " + messageBoxText); 
                   if (finsideCount < 0.5* _nXYfs  
                     && MessageBox.Show(messageBoxText + Environment.NewLine + "Do you still want to continue the processing?",
                                         "Warning Message", MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // -1 tells the caller that the user declined, which differs from 0, no
                        // points inside.
                        finsideCount = -1;
                    }
                }
            }
            return finsideCount;
        }

        
        /// <summary>
        /// Lays out one graph per point in HTML files of 10 graphs each. Example: 23 points give NF
        /// = 3 files holding 10, 10 and 3 graphs, numbered 1 to 10 within each file.
        /// </summary>
        private void initializeHtmlPlots() {
            int nPlotsPerFile = 10;
            // The file count rounds up so the last partial group gets its own file.
            int NF = (int)Math.Ceiling((double)_nXYfs / (double)nPlotsPerFile);
            _MHtml = new MSHEhtml(NF, _nXYfs);
            _MHtml.pathHtmlFiles = Path.Combine(_dfs2FileOut.FilePath,
                   Path.GetFileNameWithoutExtension(_dfs2FileOut.FileName) + "_HTML");
            //
            int ff = 0;
            int cg = 0;
            for (int pp = 0; pp < _nXYfs; pp++) {
                // The file name is set again for every point of the same group; the value stays
                // the same until ff moves on.
                _MHtml.nameHtmlFiles[ff] = "Data_Comparison" + (ff+1).ToString("000") + ".html";
                _MHtml.nGraphsPerFile[ff]++;
                _MHtml.graphTitle1[pp] = "";
                _MHtml.graphFileIndex[pp] = ff;
                _MHtml.graphName[pp] = "";
                _MHtml.graphNameText[pp] = ""; // Plot name
                _MHtml.graphTitle1[pp] = "";
                _MHtml.graphTitle2[pp] = "";//graphPeriod: Start-End
                //
                _MHtml.graphPlotNumber[pp] = cg + 1;
                // Every graph spans the whole output time axis, from T[0] to T[nT-1].
                _MHtml.graphPeriodStart[pp] = _dfs2FileOut.T[0];
                _MHtml.graphPeriodEnd[pp] = _dfs2FileOut.T[_dfs2FileOut.nT - 1];
            
                // Two plot slots per graph; the four file and item arrays are sized from this
                // count.
                _MHtml.graphNplots[pp] = 2;
            
                _MHtml.graphSimFile[pp] = new string[_MHtml.graphNplots[pp]];
                _MHtml.graphObsFile[pp] = new string[_MHtml.graphNplots[pp]];
                _MHtml.graphSimItem[pp] = new int[_MHtml.graphNplots[pp]];
                _MHtml.graphObsItem[pp] = new int[_MHtml.graphNplots[pp]];
                _MHtml.href[pp] = "";
                cg++;
                // After 10 graphs the counter resets and later points go to the next file.
                if (cg == nPlotsPerFile) {
                   cg = 0;
                   ff++;
                } 
            }

            _MHtml.okErrors = false;
            _MHtml.nPlotsPerPage = nPlotsPerFile;
            _MHtml.okSupressBlankLinesAndRef = true;
        }
#endregion
    }
}
