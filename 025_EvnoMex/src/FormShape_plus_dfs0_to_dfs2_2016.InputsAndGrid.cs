/*
 * Lets the user pick a dfs0 input, a dfs2 input and a dfs2 output, choose an interpolation method,
 * edit the output grid's georeference, and keep the start and end date pickers in order. Reading a
 * dfs2 input header and turning on checkBox_Dfs2In clones that header into _dfs2FileOut, and
 * Refresh_Out then shows it in the output text boxes. Edits to those boxes are parsed back into
 * _dfs2FileOut, and ProjOriginUpdate and GeoOriginUpdate keep longitude/latitude and
 * easting/northing in step. The shared _okChanging flag is raised whenever code itself writes to
 * these controls, so their change handlers skip work and don't feed values back into each other.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2_2016 : Form
    {

        //====== Setup Tab

        private void button_Dfs0FileIn_Click(string filename)
        {
            // Raised for the whole method so change handlers on the controls filled below skip
            // their own processing; it is lowered again at the end.
            _okChanging = true;
            string value;

            // The dialog starts in the directory chosen in the path combo box; only when none is
            // selected, and the dialog has no start directory yet, does it fall back to entry 5 of
            // _currentRegistration.FilePath.
            if (comboBox_Dfs0PathIn.SelectedIndex >= 0 && comboBox_Dfs0PathIn.Items.Count > 0)
            {
                openFileDialog_Dfs0FileIn.InitialDirectory = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[5] != null)
            {
                openFileDialog_Dfs0FileIn.InitialDirectory = _currentRegistration.FilePath[5];
            }

            // Reuses the name already in the text box, otherwise offers a wildcard pattern so only
            // dfs0 files are listed.
            openFileDialog_Dfs0FileIn.FileName = (textBox_Dfs0NameIn.Text.Length > 0) ? textBox_Dfs0NameIn.Text : "*.dfs0";
            toolStripStatusLabel1.Text = "Opening dfs0 file ...";
            openFileDialog_Dfs0FileIn.DefaultExt = ".dfs0";

            // The file comes from the filename argument, not from showing the dialog; a path that
            // doesn't exist is handled as a cancel.
            if (File.Exists(filename))
            {
                textBox_Dfs0NameIn.Text = Path.GetFileName(filename);

                value = Path.GetDirectoryName(filename);
                // The directory is stored in entry 2 of the registration paths, the slot this
                // method uses for the dfs0 input.
                _currentRegistration.FilePath[2] = value;
                UpdateInitialDir(value);
                _dfs0FileIn.FileName = textBox_Dfs0NameIn.Text;
                _dfs0FileIn.FilePath = value;
                _dfs0FileIn.ReadHeader(true);

                // Item controls and the path combo box are updated only after a successful header
                // read, so a bad file leaves the previous item choice in place.
                if (_dfs0FileIn.OkHeader)
                {
                    // The item selector is 1-based and is capped at the number of items in the
                    // file; UpdateItem converts it to a 0-based index.
                    numericUpDown_Dfs0ItemIn.Maximum = _dfs0FileIn.nI;
                    UpdateItem();
                    // Index 1 tells updateComboBox_Path that the directory belongs to the dfs0
                    // input, as 2 and 3 do for the dfs2 input and output below.
                    updateComboBox_Path(value, 1);
                    toolStripStatusLabel1.Text = "Input dfs0 file read.";
                    // A full progress bar signals that the read finished.
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
                else
                    toolStripStatusLabel1.Text = "Input dfs0 file not read.";
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs0 file not entered.");

                // On cancel the earlier header stays valid only if its stored file name and path
                // still match the name box and the selected path entry, compared without regard to
                // case; any mismatch marks it not read.
                _dfs0FileIn.OkHeader = (_dfs0FileIn.FileName != null) && _dfs0FileIn.FileName.Equals(textBox_Dfs0NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                                        (_dfs0FileIn.FilePath != null) && _dfs0FileIn.FilePath.Equals(comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs0FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs0 file not read.";
                else toolStripStatusLabel1.Text = "";
            }

            // Taking the time range from the dfs0 file is allowed only while a valid dfs0 header
            // is loaded.
            button_TimeFromDfs0.Enabled = _dfs0FileIn.OkHeader;
            _okChanging = false;
        }

        /// <summary>
        /// Copies the chosen item's description and unit into the read-only display boxes and
        /// records the item index on the dfs0 object.
        /// </summary>
        private void UpdateItem()
        {
            if (_dfs0FileIn.OkHeader)
            {
                // Converts the 1-based selector to a 0-based index; for example, a value of 3
                // selects QuantityI[2].
                int ii = (int)numericUpDown_Dfs0ItemIn.Value - 1;
                _dfs0FileIn.kI = ii;
                textBox_ItemType.Text = _dfs0FileIn.QuantityI[ii].ItemDescription;
                textBox_ItemUnit.Text = _dfs0FileIn.QuantityI[ii].UnitAbbreviation;
            }
        }

        /// <summary>
        /// Same flow as the dfs0 picker, but it shows the dialog itself and, when the header reads,
        /// may rebuild the output grid from the input.
        /// </summary>
        private void button_Dfs2FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            string value;

            // Same start-directory rule as the dfs0 picker: selected path entry first, then entry
            // 5 of the registration paths.
            if (comboBox_Dfs2PathIn.SelectedIndex >= 0 && comboBox_Dfs2PathIn.Items.Count > 0)
            {
                openFileDialog_Dfs2FileIn.InitialDirectory = comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[5] != null)
            {
                openFileDialog_Dfs2FileIn.InitialDirectory = _currentRegistration.FilePath[5];
            }

            openFileDialog_Dfs2FileIn.FileName = (textBox_Dfs2NameIn.Text.Length > 0) ? textBox_Dfs2NameIn.Text : "*.dfs2";
            toolStripStatusLabel1.Text = "Opening dfs2 file ...";
            openFileDialog_Dfs2FileIn.DefaultExt = ".dfs2";

            if (openFileDialog_Dfs2FileIn.ShowDialog() != DialogResult.Cancel)
            {
                textBox_Dfs2NameIn.Text = Path.GetFileName(openFileDialog_Dfs2FileIn.FileName);

                value = Path.GetDirectoryName(openFileDialog_Dfs2FileIn.FileName);
                _dfs2FileIn.FileName = textBox_Dfs2NameIn.Text;
                _dfs2FileIn.FilePath = value;
                // Entry 3 of the registration paths holds the dfs2 input directory.
                _currentRegistration.FilePath[3] = _dfs2FileIn.FilePath;
                UpdateInitialDir(_dfs2FileIn.FilePath);
                // The path combo box is updated before the header is read, so even an unreadable
                // file's directory is remembered.
                updateComboBox_Path(value, 2);
                _dfs2FileIn.ReadHeader(true, false);

                if (_dfs2FileIn.OkHeader)
                {
                    textBox_Dfs2ProjIn.Text = _dfs2FileIn.ProjName;
                    toolStripStatusLabel1.Text = "Input dfs2 file read successfully";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                    // Either branch ends in CopyOutFromIn: switching the box on runs the
                    // checked-change handler below, which copies, and if it is already on the copy
                    // is made directly, so it happens once in both cases.
                    if (!checkBox_Dfs2In.Checked) checkBox_Dfs2In.Checked = true;
                    else CopyOutFromIn();
                }
                else
                {
                    textBox_Dfs2ProjIn.Text = "";
                    toolStripStatusLabel1.Text = "Input dfs2 file not read";
                    // Resetting the bar to zero marks the failed read.
                    toolStripProgressBar1.Value = 0;
                }
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");

                // A cancel keeps the old header only if its stored name and path still match what
                // the form shows, as in the dfs0 picker.
                _dfs2FileIn.OkHeader = (_dfs2FileIn.FileName != null) && _dfs2FileIn.FileName.Equals(textBox_Dfs2NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                                        (_dfs2FileIn.FilePath != null) && _dfs2FileIn.FilePath.Equals(comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read.";
                else toolStripStatusLabel1.Text = "";

            }

            _okChanging = false;
        }

        /// <summary>
        /// Only records the output file name and directory; nothing is read or written here, and on
        /// cancel the earlier choice is kept unchanged.
        /// </summary>
        private void button_FileOut_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            string value;

            if (comboBox_Dfs2PathOut.SelectedIndex >= 0 && comboBox_Dfs2PathOut.Items.Count > 0)
            {
                openFileDialog_Dfs2FileOut.InitialDirectory = comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
            }
            else if (openFileDialog_Dfs2FileOut.InitialDirectory.Length == 0 && _currentRegistration.FilePath[5] != null)
            {
                openFileDialog_Dfs2FileOut.InitialDirectory = _currentRegistration.FilePath[5];
            }

            openFileDialog_Dfs2FileOut.FileName = (textBox_Dfs2NameOut.Text.Length > 0) ? textBox_Dfs2NameOut.Text : "*.dfs2";
            toolStripStatusLabel1.Text = "Open dfs2 file ...";
            openFileDialog_Dfs2FileOut.DefaultExt = ".dfs2";

            if (openFileDialog_Dfs2FileOut.ShowDialog() != DialogResult.Cancel)
            {
                textBox_Dfs2NameOut.Text = Path.GetFileName(openFileDialog_Dfs2FileOut.FileName);

                value = Path.GetDirectoryName(openFileDialog_Dfs2FileOut.FileName);

                _dfs2FileOut.FileName = textBox_Dfs2NameOut.Text;
                _dfs2FileOut.FilePath = value;
                // Entry 4 of the registration paths holds the dfs2 output directory.
                _currentRegistration.FilePath[4] = _dfs2FileOut.FilePath;
                UpdateInitialDir(_dfs2FileOut.FilePath);
                updateComboBox_Path(value, 3);
            }
            else
            {
                _logfile.WriteLine("Canceled. Output dfs2 file name and path not set.");
                toolStripStatusLabel1.Text = "";
            }
            _okChanging = false;
        }

        /// <summary>
        /// Replaces _dfs2FileOut with a clone of the input header, gives it a name derived from the
        /// input, points the output path at the input's directory, and refreshes the output boxes;
        /// it does nothing while no valid input header is loaded.
        /// </summary>
        private void CopyOutFromIn()
        {
            if (_dfs2FileIn.OkHeader)
            {
                _dfs2FileOut = _dfs2FileIn.Clone();

                if (_dfs2FileOut.FileName != null)
                {
                    // The suffix goes in front of the last dot-separated part; for example,
                    // "grid.v2.dfs2" splits into grid, v2, dfs2, the loop rebuilds "grid.v2" with
                    // k ending at 2, and the result is "grid.v2_interp.dfs2".
                    string[] tmpName = _dfs2FileIn.FileName.Split('.');
                    _dfs2FileOut.FileName = tmpName[0];
                    int k;
                    for (k = 1; k < tmpName.Length - 1; k++)
                        _dfs2FileOut.FileName = _dfs2FileOut.FileName + "." + tmpName[k];
                    _dfs2FileOut.FileName = _dfs2FileOut.FileName + "_interp." + tmpName[Math.Min(k, tmpName.Length - 1)];
                }

                textBox_Dfs2NameOut.Text = _dfs2FileOut.FileName;
                // The output path entry follows the input's, so by default the output sits next to
                // the input.
                comboBox_Dfs2PathOut.SelectedIndex = comboBox_Dfs2PathIn.SelectedIndex;

                Refresh_Out();
            }
        }

        /// <summary>
        /// Writes every output header field into its text box, or blanks them all when the output
        /// header isn't valid.
        /// </summary>
        private void Refresh_Out()
        {
            // The caller's flag value is saved and restored rather than cleared, so a caller that
            // had already raised _okChanging still has it raised after this returns.
            bool okChanging = _okChanging;
            _okChanging = true;
            if (_dfs2FileOut.OkHeader)
            {
                textBox_Dfs2ProjOut.Text = _dfs2FileOut.ProjName;
                textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
                textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
                textBox_oriOut.Text = _dfs2FileOut.Orientation.ToString();
                textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
                textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
                textBox_cellsizeOut.Text = _dfs2FileOut.dX.ToString();
                // Grid counts are formatted with no decimals, while coordinates and cell size use
                // the default number format.
                textBox_nXOut.Text = _dfs2FileOut.nX.ToString("0");
                textBox_nYOut.Text = _dfs2FileOut.nY.ToString("0");
                textBox_NoDataOut.Text = _dfs2FileOut.NoDataValue.ToString();
            }
            else
            {
                textBox_Dfs2ProjOut.Text = "";
                textBox_lonOut.Text = "";
                textBox_latOut.Text = "";
                textBox_oriOut.Text = "";
                textBox_eastingOut.Text = "";
                textBox_northingOut.Text = "";
                textBox_cellsizeOut.Text = "";
                textBox_nXOut.Text = "";
                textBox_nYOut.Text = "";
                textBox_NoDataOut.Text = "";
            }
            _okChanging = okChanging;
        }

        //====== Options Tab

        private void comboBox_Interpolation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the nearest-neighbour method; indices 0, 2 and 3 use a search radius,
            // while 1 and any index from 4 up do not.
            if (comboBox_Interpolation.SelectedIndex == 0)
            {
                textBox_Interp_Description.Text = "Note: The Nearest Neighbor Method copies the existing values of neighbor cells. Thus, this method is recommended when the values are discrete.  An example is when the values represent classification codes.";
                // The no-data check can be changed only when data values come from the dfs0 source
                // option.
                checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
                label_searchR.Enabled = true;
                textBox_searchR.Enabled = true;
            }
            else if (comboBox_Interpolation.SelectedIndex == 1)
            {
                textBox_Interp_Description.Text = "Note: The Triangular-based Method uses planes for every three neighbors forming a Delaunay triangle. Thus, this method is recommended when the values vary continuously. ";
                checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
                label_searchR.Enabled = false;
                textBox_searchR.Enabled = false;
            }
            else if (comboBox_Interpolation.SelectedIndex == 2)
            {
                textBox_Interp_Description.Text = "Note: The Inverse Squared Distance Method is a weighted average from the values of neighbor cells. Thus, this method is recommended when the values vary continuously. ";
                checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
                label_searchR.Enabled = true;
                textBox_searchR.Enabled = true;
            }
            else if (comboBox_Interpolation.SelectedIndex == 3)
            {
                textBox_Interp_Description.Text = "Note: The Inverse Squared Distance Method is a weighted average from the values of neighbor cells. This version divides the area around the cell equally and applies the ISD method to each section then finds average. ";
                checkBox_CheckNoData.Enabled = radioButton_ValueSourceD.Checked;
                label_searchR.Enabled = true;
                textBox_searchR.Enabled = true;
            }
            else
            {
                textBox_Interp_Description.Text = "Note: The Simple Kriging Method may be recommended in some cases over the Inverse Squared Distance Method. This method produces the best unbiased interpolation, but it may produce 'bull eyes' and be slower in comparison.";
                // For any index from 4 up the no-data check is forced on and locked, whatever the
                // value source.
                checkBox_CheckNoData.Checked = true;
                checkBox_CheckNoData.Enabled = false;
                label_searchR.Enabled = false;
                textBox_searchR.Enabled = false;
            }
        }

        //====== Output Tab

        private void textBox_projOut_TextChanged(object sender, EventArgs e)
        {
            // Skipped while code is filling the boxes; otherwise the projection is taken only if
            // the library accepts the string and its parsed name matches the typed text, ignoring
            // case, so partly typed names are ignored.
            if (!_okChanging)
            {
                bool OK_Pr = DHI.Projections.MapProjection.IsValid(textBox_Dfs2ProjOut.Text);
                if (OK_Pr)
                {
                    DHI.Projections.MapProjection mp = new DHI.Projections.MapProjection(textBox_Dfs2ProjOut.Text, true);
                    if (mp.Name.Equals(textBox_Dfs2ProjOut.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        _dfs2FileOut.ProjName = textBox_Dfs2ProjOut.Text;
                        // For the NON-UTM name the easting and northing are kept and the
                        // geographic origin is recomputed from them; any other projection
                        // recomputes easting and northing from the geographic origin.
                        if ("NON-UTM".Equals(_dfs2FileOut.ProjName, StringComparison.OrdinalIgnoreCase))
                        {
                            GeoOriginUpdate(); // compute lat & long
                        }
                        else
                        {
                            ProjOriginUpdate(); // compute easting & northing
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the typed longitude; text that won't parse is put back to the stored value. The
        /// finally block reprojects the origin whether or not the parse worked.
        /// </summary>
        private void textBox_lonOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    try
                    {
                        _dfs2FileOut.Longitude = Convert.ToDouble(textBox_lonOut.Text);
                    }
                    catch
                    {
                        // Writing the text again raises this handler once more with the flag down,
                        // and the stored value then parses cleanly.
                        textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
                    }
                }
                finally
                { // compute easting & northing
                    ProjOriginUpdate();
                }
            }
        }

        /// <summary>
        /// Same pattern as longitude: parse or restore, then reproject the origin in the finally
        /// block.
        /// </summary>
        private void textBox_latOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    try
                    {
                        _dfs2FileOut.Latitude = Convert.ToDouble(textBox_latOut.Text);
                    }
                    catch
                    {
                        textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
                    }
                }
                finally
                { // compute easting & northing
                    ProjOriginUpdate();
                }
            }
        }

        /// <summary>
        /// Orientation changes only rotate the grid: the origin coordinates are left alone, and
        /// only the cartography and the rotation taken from it are rebuilt.
        /// </summary>
        private void textBox_oriOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    try
                    {
                        _dfs2FileOut.Orientation = Convert.ToDouble(textBox_oriOut.Text);
                    }
                    catch
                    {
                        textBox_oriOut.Text = _dfs2FileOut.Orientation.ToString();
                    }
                }
                finally
                {
                    // The cartography is rebuilt from projection, geographic origin and the
                    // orientation just stored, and Rotation is read back from its OrientationProj.
                    _dfs2FileOut.MzCart = new DHI.Projections.Cartography(_dfs2FileOut.ProjName, _dfs2FileOut.Longitude, _dfs2FileOut.Latitude, _dfs2FileOut.Orientation, true);
                    _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.OrientationProj;
                }
            }
        }

        /// <summary>
        /// Parses the typed easting, or restores the stored value, then recomputes longitude and
        /// latitude from easting and northing.
        /// </summary>
        private void textBox_eastingOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    try
                    {
                        _dfs2FileOut.Easting = Convert.ToDouble(textBox_eastingOut.Text);
                    }
                    catch
                    {
                        textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
                    }
                }
                finally
                {
                    GeoOriginUpdate();
                }
            }
        }

        /// <summary>
        /// Same as easting: parse or restore, then recompute the geographic origin.
        /// </summary>
        private void textBox_northingOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    try
                    {
                        _dfs2FileOut.Northing = Convert.ToDouble(textBox_northingOut.Text);
                    }
                    catch
                    {
                        textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
                    }
                }
                finally { GeoOriginUpdate(); }
            }
        }

        /// <summary>
        /// Accepts only positive cell sizes and keeps cells square by copying dX into dY.
        /// </summary>
        private void textBox_cellsizeOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                // The old size is kept as text so a zero or negative entry can be undone.
                var ftmp = _dfs2FileOut.dX.ToString();
                try
                {
                    try
                    {
                        _dfs2FileOut.dX = Convert.ToSingle(textBox_cellsizeOut.Text);
                    }
                    catch
                    {
                        textBox_cellsizeOut.Text = _dfs2FileOut.dX.ToString();
                    }
                }
                finally
                {
                    // A value of 0 or below is rolled back; for example, typing "0" over "100"
                    // puts dX back to 100 and rewrites the box.
                    if (_dfs2FileOut.dX > 0)
                    {
                        _dfs2FileOut.dY = _dfs2FileOut.dX;
                    }
                    else
                    {
                        _dfs2FileOut.dX = Convert.ToSingle(ftmp); // old   
                        textBox_cellsizeOut.Text = ftmp;
                    }
                }
            }
            // This runs even while _okChanging is raised, so Refresh_Out also resets the search
            // radius; it is twice the cell size, rounded, so dX 25.3 gives 51, and 50.5 rounds to
            // the even 50.
            textBox_searchR.Text = Math.Round(2 * _dfs2FileOut.dX).ToString();
        }

        /// <summary>
        /// Accepts only a positive column count; a value of 0 or below is rolled back to the count
        /// held before the edit.
        /// </summary>
        private void textBox_nXOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                var ftmp = _dfs2FileOut.nX.ToString("0");
                try
                {
                    try
                    {
                        _dfs2FileOut.nX = Convert.ToInt32(textBox_nXOut.Text);
                    }
                    catch
                    {
                        textBox_nXOut.Text = _dfs2FileOut.nX.ToString("0");
                    }
                }
                finally
                {
                    if (_dfs2FileOut.nX > 0)
                    {
                    }
                    else
                    {
                        _dfs2FileOut.nX = Convert.ToInt32(ftmp); // old   
                        textBox_nXOut.Text = ftmp;
                    }
                }
            }
        }

        /// <summary>
        /// Same rule for the row count: a positive value is kept, a value of 0 or below is rolled
        /// back to the old count.
        /// </summary>
        private void textBox_nYOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                var ftmp = _dfs2FileOut.nY.ToString("0");
                try
                {
                    try
                    {
                        _dfs2FileOut.nY = Convert.ToInt32(textBox_nYOut.Text);
                    }
                    catch
                    {
                        textBox_nYOut.Text = _dfs2FileOut.nY.ToString("0");
                    }
                }
                finally
                {
                    if (_dfs2FileOut.nY > 0)
                    {
                        // The positive count is read once more from the box, which at this point
                        // holds either the typed value or the restored one.
                        _dfs2FileOut.nY = Convert.ToInt32(textBox_nYOut.Text);
                    }
                    else
                    {
                        _dfs2FileOut.nY = Convert.ToInt32(ftmp); // old   
                        textBox_nYOut.Text = ftmp;
                    }
                }
            }
        }

        /// <summary>
        /// Any number that parses is accepted as the no-data value; only text that won't parse is
        /// rolled back.
        /// </summary>
        private void textBox_NoDataOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.NoDataValue = Convert.ToSingle(textBox_NoDataOut.Text);
                }
                catch
                {
                    textBox_NoDataOut.Text = _dfs2FileOut.NoDataValue.ToString();
                }
            }
        }

        /// <summary>
        /// Projects longitude and latitude to easting and northing. It then rebuilds the
        /// cartography and takes the rotation from OrientationProj.
        /// </summary>
        private void ProjOriginUpdate()
        {
            // Geo2Proj writes straight into the output object's Easting and Northing fields
            // through its out parameters.
            DHI.Projections.MapProjection mp = new DHI.Projections.MapProjection(_dfs2FileOut.ProjName, true);
            mp.Geo2Proj(_dfs2FileOut.Longitude, _dfs2FileOut.Latitude, out _dfs2FileOut.Easting, out _dfs2FileOut.Northing);

            // The flag is raised while the easting and northing boxes are written, so their
            // handlers don't call GeoOriginUpdate and convert the values back again.
            bool okChanging = _okChanging;
            _okChanging = true;
            textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
            textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
            _okChanging = okChanging;

            _dfs2FileOut.MzCart = new DHI.Projections.Cartography(_dfs2FileOut.ProjName, _dfs2FileOut.Longitude, _dfs2FileOut.Latitude, _dfs2FileOut.Orientation, true);
            _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.OrientationProj;
        }

        /// <summary>
        /// Inverse of ProjOriginUpdate: converts easting and northing to longitude and latitude,
        /// shows them, and rebuilds the cartography and rotation.
        /// </summary>
        private void GeoOriginUpdate()
        {
            // Nothing is converted until a projection name is set, since the MapProjection is
            // built from that name.
            if (_dfs2FileOut.ProjName != "")
            {
                DHI.Projections.MapProjection mp = new DHI.Projections.MapProjection(_dfs2FileOut.ProjName, true);
                mp.Proj2Geo(_dfs2FileOut.Easting, _dfs2FileOut.Northing, out _dfs2FileOut.Longitude, out _dfs2FileOut.Latitude);

                // Flag raised so the longitude and latitude handlers don't start ProjOriginUpdate
                // and reproject back.
                bool okChanging = _okChanging;
                _okChanging = true;
                textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
                textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
                _okChanging = okChanging;

                _dfs2FileOut.MzCart = new DHI.Projections.Cartography(_dfs2FileOut.ProjName, _dfs2FileOut.Longitude, _dfs2FileOut.Latitude, _dfs2FileOut.Orientation, true);
                _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.OrientationProj;
            }
        }

        //====== Run Tab

        private void checkBox_Dfs2In_CheckedChanged(object sender, EventArgs e)
        {
            textBox_lonOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_latOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_oriOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_eastingOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_northingOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_cellsizeOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_nXOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_nYOut.ReadOnly = checkBox_Dfs2In.Checked;
            textBox_NoDataOut.ReadOnly = checkBox_Dfs2In.Checked;

            // Copying happens only when the box is switched on; switching it off keeps the copied
            // values for editing.
            if (checkBox_Dfs2In.Checked)
            {
                CopyOutFromIn();
            }
        }

        /// <summary>
        /// The two value-source buttons are made mutually exclusive by hand, each unchecking the
        /// other and switching the dfs0-related controls on or off.
        /// </summary>
        private void radioButton_ValueSourceD_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_ValueSourceD.Checked)
            {
                radioButton_ValueSourceF.Checked = false;
                groupBox_FieldSel.Enabled = true;
                label_gapDays0.Enabled = true;
                textBox_gapDays.Enabled = true;
                label_gapDays1.Enabled = true;
                checkBox_RA.Enabled = true;
                numericUpDown_RA.Enabled = true;
                label_RA.Enabled = true;
                // This path enables the no-data check only for interpolation indices below 3.
                checkBox_CheckNoData.Enabled = (comboBox_Interpolation.SelectedIndex < 3);
                groupBox_Time.Enabled = true;
                checkBox_html.Enabled = true;

            }
        }

        private void radioButton_ValueSourceF_CheckedChanged(object sender, EventArgs e)
        {
            // The second source turns off field selection, gap, running-average, no-data,
            // time-range and html controls.
            if (radioButton_ValueSourceF.Checked)
            {
                radioButton_ValueSourceD.Checked = false;
                groupBox_FieldSel.Enabled = false;
                label_gapDays0.Enabled = false;
                textBox_gapDays.Enabled = false;
                label_gapDays1.Enabled = false;
                checkBox_RA.Enabled = false;
                numericUpDown_RA.Enabled = false;
                label_RA.Enabled = false;
                checkBox_CheckNoData.Enabled = false;
                groupBox_Time.Enabled = false;
                checkBox_html.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the start date no later than the end date, one field at a time: a start year past
        /// the end year is pulled back, and equal years pass the check down to the month handler.
        /// </summary>
        private void numericUpDown_DSyyyy_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value > numericUpDown_DEyyyy.Value)
                {
                    // Setting Value raises this handler again, now with equal years, so the month
                    // check still runs through the else branch.
                    numericUpDown_DSyyyy.Value = numericUpDown_DEyyyy.Value;
                }
                else if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value)
                {
                    // The handlers ignore sender and e, so they are called directly with nulls to
                    // run the next level's check.
                    numericUpDown_DSmo_ValueChanged(null, null);
                }
                CheckDS();
                ComputeTimeAxis(false);
                // The limit picker can't go past the start year.
                numericUpDown_LimitJulian.Maximum = numericUpDown_DSyyyy.Value;
            }
        }

        /// <summary>
        /// Mirror of the start-year rule: an end year before the start year is raised to match, and
        /// equal years hand over to the end-month check.
        /// </summary>
        private void numericUpDown_DEyyyy_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value > numericUpDown_DEyyyy.Value)
                {
                    numericUpDown_DEyyyy.Value = numericUpDown_DSyyyy.Value;
                }
                else if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value)
                {
                    numericUpDown_DEmo_ValueChanged(null, null);
                }
                CheckDE();
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// Months are compared only when the years are equal; a start month after the end month is
        /// pulled back, and equal months hand over to the day check.
        /// </summary>
        private void numericUpDown_DSmo_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value)
                {
                    if (numericUpDown_DSmo.Value > numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DSmo.Value = numericUpDown_DEmo.Value;
                    }
                    else if (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DSdd_ValueChanged(null, null);
                    }
                }
                CheckDS();
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// With equal years, an end month before the start month is raised to it, and equal months
        /// hand over to the end-day check.
        /// </summary>
        private void numericUpDown_DEmo_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value)
                {
                    if (numericUpDown_DSmo.Value > numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DEmo.Value = numericUpDown_DSmo.Value;
                    }
                    else if (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
                    {
                        numericUpDown_DEdd_ValueChanged(null, null);
                    }
                }
                CheckDE();
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// Days are compared only when year and month match; equal days continue to the hour check.
        /// </summary>
        private void numericUpDown_DSdd_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if ((numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value) &&
                    (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value))
                {
                    if (numericUpDown_DSdd.Value > numericUpDown_DEdd.Value)
                    {
                        numericUpDown_DSdd.Value = numericUpDown_DEdd.Value;
                    }
                    else if (numericUpDown_DSdd.Value == numericUpDown_DEdd.Value)
                    {
                        numericUpDown_DShh_ValueChanged(null, null);
                    }
                }
                CheckDS();
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// End-day mirror: raised to the start day if earlier, handed to the end-hour check if
        /// equal.
        /// </summary>
        private void numericUpDown_DEdd_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if ((numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value) &&
                    (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value))
                {
                    if (numericUpDown_DSdd.Value > numericUpDown_DEdd.Value)
                    {
                        numericUpDown_DEdd.Value = numericUpDown_DSdd.Value;
                    }
                    else if (numericUpDown_DSdd.Value == numericUpDown_DEdd.Value)
                    {
                        numericUpDown_DEhh_ValueChanged(null, null);
                    }
                }
                CheckDE();
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// The hour and minute handlers don't call CheckDS or CheckDE; they only order the times
        /// and recompute the time axis.
        /// </summary>
        private void numericUpDown_DShh_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if ((numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value) &&
                    (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value) &&
                    (numericUpDown_DSdd.Value == numericUpDown_DEdd.Value))
                {
                    if (numericUpDown_DShh.Value > numericUpDown_DEhh.Value)
                    {
                        numericUpDown_DShh.Value = numericUpDown_DEhh.Value;
                    }
                    else if (numericUpDown_DShh.Value == numericUpDown_DEhh.Value)
                    {
                        numericUpDown_DSmm_ValueChanged(null, null);
                    }
                }
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// End hour is raised to the start hour if earlier when the dates match, and equal hours
        /// continue to the end-minute check.
        /// </summary>
        private void numericUpDown_DEhh_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if ((numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value) &&
                    (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value) &&
                    (numericUpDown_DSdd.Value == numericUpDown_DEdd.Value))
                {
                    if (numericUpDown_DShh.Value > numericUpDown_DEhh.Value)
                    {
                        numericUpDown_DEhh.Value = numericUpDown_DShh.Value;
                    }
                    else if (numericUpDown_DShh.Value == numericUpDown_DEhh.Value)
                    {
                        numericUpDown_DEmm_ValueChanged(null, null);
                    }
                }
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// Minutes are compared only when date and hour match; equal minutes hand over to the
        /// seconds handler.
        /// </summary>
        private void numericUpDown_DSmm_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if ((numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value) &&
                    (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value) &&
                    (numericUpDown_DSdd.Value == numericUpDown_DEdd.Value) &&
                    (numericUpDown_DShh.Value == numericUpDown_DEhh.Value))
                {
                    if (numericUpDown_DSmm.Value > numericUpDown_DEmm.Value)
                    {
                        numericUpDown_DSmm.Value = numericUpDown_DEmm.Value;
                    }
                    else if (numericUpDown_DSmm.Value == numericUpDown_DEmm.Value)
                    {
                        numericUpDown_DSss_ValueChanged(null, null);
                    }
                }
                ComputeTimeAxis(false);
            }
        }

        /// <summary>
        /// End minute is raised to the start minute if earlier, and equal minutes hand over to the
        /// end-seconds handler.
        /// </summary>
        private void numericUpDown_DEmm_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if ((numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value) &&
                    (numericUpDown_DSmo.Value == numericUpDown_DEmo.Value) &&
                    (numericUpDown_DSdd.Value == numericUpDown_DEdd.Value) &&
                    (numericUpDown_DShh.Value == numericUpDown_DEhh.Value))
                {
                    if (numericUpDown_DSmm.Value > numericUpDown_DEmm.Value)
                    {
                        numericUpDown_DEmm.Value = numericUpDown_DSmm.Value;
                    }
                    else if (numericUpDown_DSmm.Value == numericUpDown_DEmm.Value)
                    {
                        numericUpDown_DEss_ValueChanged(null, null);
                    }
                }
                ComputeTimeAxis(false);
            }
        }

    }
}
