/*
 * Computes the water exchanged across the boundaries between coded areas of a grid, for each time
 * step of a model result file, and writes the totals to a csv and a dfs0 file next to that result
 * file. The user first picks a result file, read as dfs2 for surface water or as dfs3 for
 * saturated-zone layers, and a dfs2 grid-code file; the open_*FileIn methods read their headers
 * and preselect the items whose names and units score best. On execution, EvaluateArrays and
 * FindIndex find every cell edge where the grid code changes and map it to a sorted list of code
 * pairs. The main loop then adds up flow magnitudes for each pair and direction at every time
 * step, and SaveDfs0ValuesToCsv and SaveDfs0ValuesToDfs0 write the results. The _okChanging flag
 * stops path-combo events from starting file dialogs while the code itself is changing those
 * combos.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using DFS0_2016r = EvnoMex.DFS0_2019r;

namespace EvnoMex
{
    public partial class FormLateralFlows : Form
    {
        /// <summary>
        /// Number of code pairs, counted from the start of the sorted pair list, whose flows are
        /// written when the registration lacks full functionality; later pairs get NoData instead.
        /// </summary>
        private const int _nMaxFree = 1;

        // Input files
        DFS2_2016r _dfs2FileRIn;
        /// <summary>
        /// Used only when SZ layers are chosen; its header is copied into _dfs2FileRIn, so the time
        /// axis, NoData value and grid checks always go through _dfs2FileRIn.
        /// </summary>
        DFS3_2016r _dfs3FileRIn;
        /// <summary>
        /// Grid-code file; its first time step of the chosen item supplies the area code of each
        /// cell.
        /// </summary>
        DFS2_2016r _dfs2FileGIn;
        /// <summary>
        /// Output time series of lateral flows, one item per code pair, direction and layer.
        /// </summary>
        DFS0_2016r _dfs0FileOut;
        /// <summary>
        /// Used to look up the "Discharge" quantity assigned to every output item.
        /// </summary>
        EUM_2012r _EUM;
        /// <summary>
        /// Shared directory history that fills both path combo boxes with the same list.
        /// </summary>
        FilePathList _pathList;

        //Ancillary variables
        bool _okChanging;
        /// <summary>
        /// Log shared by all steps; it is opened in the folder of the chosen result file and shown
        /// after each run.
        /// </summary>
        Log _logfile;
        /// <summary>
        /// FilePath slots hold: 0 the executable folder, 1 the last result folder, 2 the last grid
        /// folder, 3 the folder from Registration.GetGartenixToolboxPath().
        /// </summary>
        Registration _currentRegistration;
        /// <summary>
        /// Counts executions; the count is recorded when the form closes.
        /// </summary>
        UsageTracking _UT;

        //
        // Constructor
        //
        public FormLateralFlows()
        {
            // After this, setting ActiveControl gives the execute button the initial focus.
            InitializeComponent();
            this.ActiveControl = button_Execute;

            // Main files
            _dfs2FileRIn = new DFS2_2016r();
            _dfs3FileRIn = new DFS3_2016r();
            _dfs2FileGIn = new DFS2_2016r();
            _dfs0FileOut = new DFS0_2016r();
            _EUM = new EUM_2012r();
            _okChanging = true;

            // MAC address, prepare log, and verify free result availability
            _logfile = new Log();

            // The FilePath array needs all four slots because the file handlers later write slots
            // 1 and 2.
            _currentRegistration = new Registration("LateralFlows");
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();

            // Built from the registration's MacAddress, first ToolName entry and slot 3 path, so
            // it must follow the FilePath setup.
            _UT = new UsageTracking(_currentRegistration.MacAddress,
                                    _currentRegistration.ToolName[0],
                                    _currentRegistration.FilePath[3]);

            _currentRegistration.VerifyCodeInFile();

            // Initial settings
            radioButton_MIKE21.Checked = true;
            radioButton_MIKESHE.Checked = true;

            // Fill in paths
            _pathList = new FilePathList();
            // Op -1 selects slot 3 in both path combos, since both name boxes are still empty;
            // _okChanging is still true, so the resulting index changes do not open dialogs.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);

            // From here on, a user change of path combo opens the file dialog.
            _okChanging = false;   
        }

        #region Menu
        /// <summary>
        /// Opens licencing subwindow
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VerifyCodeInFile is also called in the constructor and before each run, so the About
            // dialog gets the registration as it is after this call.
            _currentRegistration.VerifyCodeInFile();

            FormAbout formToolAbout = new FormAbout(_currentRegistration, "Tool to Compute Lateral Flows among Areas");
            formToolAbout.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Switching to MIKE SHE enables and checks SZ Layers and discards both chosen files,
        /// because the result file type and items depend on this choice.
        /// </summary>
        private void radioButton_MIKESHE_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_MIKESHE.Checked)
            {
                radioButton_MIKE21.Checked = false;
                radioButton_SZ.Enabled = true;
                radioButton_SZ.Checked = true;

                textBox_RNameIn.Text = "";
                // Clearing OkHeader makes VerifyInputs reject a run until a file is opened again.
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItemsX.Items.Clear();
                comboBox_RItemsY.Items.Clear();

                textBox_GNameIn.Text = "";
                _dfs2FileGIn.OkHeader = false;
                comboBox_GItems.Items.Clear();
            }
        }

        /// <summary>
        /// MIKE 21 results are only handled as surface water, so SZ is disabled and SW forced on,
        /// and both file selections are discarded.
        /// </summary>
        private void radioButton_MIKE21_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_MIKE21.Checked)
            {
                radioButton_MIKESHE.Checked = false;
                // Setting SW false and then true raises CheckedChanged even when SW was already
                // checked, so the SW handler always runs and retitles groupBox_RIn for MIKE 21.
                radioButton_SW.Checked = false;
                radioButton_SW.Checked = true;

                radioButton_SZ.Enabled = false;

                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItemsX.Items.Clear();
                comboBox_RItemsY.Items.Clear();

                textBox_GNameIn.Text = "";
                _dfs2FileGIn.OkHeader = false;
                comboBox_GItems.Items.Clear();
            }
        }

        /// <summary>
        /// The group title set here is also used as the file dialog title and in log and error
        /// messages.
        /// </summary>
        private void radioButton_SW_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SW.Checked)
            {
                radioButton_SZ.Checked = false;
                groupBox_RIn.Text = (radioButton_MIKESHE.Checked ? "MIKESHE Model Result <root>_overland.dfs2 File with Flows" :
                                                                   "MIKE21 Model Result dfs2 File with Flows");

                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItemsX.Items.Clear();
                comboBox_RItemsY.Items.Clear();
            }
        }

        /// <summary>
        /// SZ results come from a dfs3 file; the dfs2 OkHeader is cleared because it is the flag
        /// VerifyInputs checks for both file types.
        /// </summary>
        private void radioButton_SZ_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_SZ.Checked)
            {
                radioButton_SW.Checked = false;
                groupBox_RIn.Text = "MIKESHE Model Result <root>_3DSZflow.dfs3 File with Flows";

                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItemsX.Items.Clear();
                comboBox_RItemsY.Items.Clear();
            }
        }

        /// <summary>
        /// Keeps the start before the end: when the new start is at or after the end, the end jumps
        /// to the last time step; for example, with 10 steps, end 3 and a new start of 5, the end
        /// becomes index 9.
        /// </summary>
        private void comboBox_sDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_sDate.SelectedIndex >= comboBox_eDate.SelectedIndex)
            {
                comboBox_eDate.SelectedIndex = _dfs2FileRIn.nT - 1;
            }
        }

        /// <summary>
        /// When the new end is at or before the start, the start resets to index 0; for example,
        /// start 5 and a new end of 2 gives start 0 and end 2.
        /// </summary>
        private void comboBox_eDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_sDate.SelectedIndex >= comboBox_eDate.SelectedIndex)
            {
                comboBox_sDate.SelectedIndex = 0;
            }
        }


        #region Input Files

        /// <summary>
        /// Opens the result file: picks the start folder and default name, sets the filter for the
        /// current model and type, reads the header, and rebuilds the date lists, keeping the
        /// previous date range when the time axis is unchanged.
        /// </summary>
        private void button_RFileIn_Click(object sender, EventArgs e)
        {
            // Set for the whole handler because updateComboBox_Path changes comboBox_RPathIn's
            // index, which would otherwise call this handler again.
            _okChanging = true;

            int iSdate, iEdate;
            string sOldSdate, sOldEdate;
            int nT;

            // Get path
            if (comboBox_RPathIn.SelectedIndex >= 0 && comboBox_RPathIn.Items.Count > 0)
            {
                // The folder shown in the path combo wins; slot 3 is used only when no folder is
                // selected and the dialog has none yet.
                openFileDialog_RFileIn.InitialDirectory = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_RFileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_RFileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            // Default file name
            if (textBox_RNameIn.Text.Length > 0)
            {
                // A name already in the text box is offered again; otherwise the name pattern
                // matches the file naming expected for the chosen model and type.
                openFileDialog_RFileIn.FileName = textBox_RNameIn.Text;
            }
            else if (radioButton_SZ.Checked)
            {
                openFileDialog_RFileIn.FileName = "*_3DSZflow.dfs3";
            }
            else if (radioButton_MIKESHE.Checked)
            {
                openFileDialog_RFileIn.FileName = "*_overland.dfs2";
            }
            else
            {
                openFileDialog_RFileIn.FileName = "*.dfs2";
            }

            toolStripStatusLabel1.Text = "Opening file ...";
            _logfile.WriteLine("Opening " + this.groupBox_RIn.Text + " file ...");

            // Define regular expression 
            openFileDialog_RFileIn.Title = this.groupBox_RIn.Text;
            if (radioButton_SZ.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs3";
                openFileDialog_RFileIn.Filter = " SZ flow dfs3 files|*_3DSZflow.dfs3|dfs3 files|*.dfs3|All files|*.*";
            }
            else if (radioButton_MIKESHE.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = "OL dfs2 files|*_overland.dfs2|dfs2 files|*.dfs2|All files|*.*";
            }
            else
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            }

            // Open dialog, read file and fill in initial values
            if (openFileDialog_RFileIn.ShowDialog() != DialogResult.Cancel)
            {
                textBox_RNameIn.Text = Path.GetFileName(openFileDialog_RFileIn.FileName);
                string path = Path.GetDirectoryName(openFileDialog_RFileIn.FileName);

                // The chosen folder is also offered to the grid-code dialog if that dialog has no
                // folder yet.
                _currentRegistration.FilePath[1] = path;
                if (openFileDialog_GFileIn.InitialDirectory.Length == 0) openFileDialog_GFileIn.InitialDirectory = path;
                
                _logfile.Open(path, textBox_RNameIn.Text, "Log file created by LateralFlows.exe");

                // Op 0 makes the result path combo select this new folder while keeping the grid
                // combo's selection.
                updateComboBox_Path(path,0);

                if (open_RFileIn())
                {
                    // save the previous date selection if possible
                    iSdate = comboBox_sDate.SelectedIndex;
                    iEdate = comboBox_eDate.SelectedIndex;
                    sOldSdate = "";
                    sOldEdate = "";
                    nT = comboBox_sDate.Items.Count;
                    // Old date labels are read only when the lists already had items, so a first
                    // open does not index an empty list.
                    if (nT > 0)
                    {
                        sOldSdate = comboBox_sDate.Items[iSdate].ToString();
                        sOldEdate = comboBox_sDate.Items[iEdate].ToString();
                    }

                    // Initial dates
                    groupBox_date.Enabled = true;
                    comboBox_sDate.Items.Clear();
                    comboBox_eDate.Items.Clear();

                    // The time axis comes from _dfs2FileRIn for both file types, because
                    // open_RFileIn copies the dfs3 header into it.
                    for (int i = 0; i < _dfs2FileRIn.nT; i++)
                    {
                        string s = _dfs2FileRIn.T[i].ToShortDateString() + " " + _dfs2FileRIn.T[i].ToShortTimeString();
                        comboBox_sDate.Items.Add(s);
                        comboBox_eDate.Items.Add(s);
                    }

                    // get the previous date selection
                    if (nT == comboBox_sDate.Items.Count &&
                        sOldSdate.Equals(comboBox_sDate.Items[iSdate].ToString(), StringComparison.OrdinalIgnoreCase) &&
                        sOldEdate.Equals(comboBox_sDate.Items[iEdate].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        comboBox_sDate.SelectedIndex = iSdate;
                        comboBox_eDate.SelectedIndex = iEdate;
                    }
                    else
                    {
                        comboBox_sDate.SelectedIndex = 0;
                        comboBox_eDate.SelectedIndex = _dfs2FileRIn.nT - 1;
                    }
                }
            }
            else
            {
                _logfile.WriteLine("Canceled. Input " + this.groupBox_RIn.Text + " file not read.");
                // On cancel, the previous file counts as loaded only if its stored name and path
                // still match what the form shows; a path change that cleared the name leaves
                // OkHeader false.
                _dfs2FileRIn.OkHeader = _dfs2FileRIn.FileName != null && _dfs2FileRIn.FileName.Equals(textBox_RNameIn.Text, StringComparison.OrdinalIgnoreCase)
                                                                      && _dfs2FileRIn.FilePath != null && _dfs2FileRIn.FilePath.Equals(comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs2FileRIn.OkHeader) toolStripStatusLabel1.Text = "Input result file not read."; else toolStripStatusLabel1.Text = "";
                toolStripProgressBar1.Value = 0;
            }

            _okChanging = false;
        }

        /// <summary>
        /// Updates the path comboboxes with the new filepath
        /// </summary>
        /// <param name="filePath">New filepath to add</param>
        /// <param name="op">0) Result; 1) Grid codes; -1) The rest</param>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] sOut;
            // sOut is the full ordered list of remembered folders; an empty list clears both
            // combos.
            sOut = _pathList.updatePathList(filePath);

            if (sOut.Length > 0)
            {
                string sDummy = "";
                // For op 0, or when no result file is named yet, the result combo moves to the new
                // folder; otherwise it keeps its current folder.
                if (op == 0 || textBox_RNameIn.Text.Length == 0) sDummy = filePath;
                else sDummy = (comboBox_RPathIn.SelectedIndex == -1 ? "" : comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString());

                // - RItems: All
                comboBox_RPathIn.Items.Clear();
                comboBox_RPathIn.Items.AddRange(sOut);
                if (_pathList.maxWidth > 0) comboBox_RPathIn.DropDownWidth = _pathList.maxWidth;
                // GetIndex finds the kept folder in the refreshed list; setting SelectedIndex
                // raises SelectedIndexChanged, which callers suppress through _okChanging.
                comboBox_RPathIn.SelectedIndex = _pathList.GetIndex(sDummy);

                if (op == 1 || textBox_GNameIn.Text.Length == 0) sDummy = filePath;
                else sDummy = (comboBox_GPathIn.SelectedIndex == -1 ? "" : comboBox_GPathIn.Items[comboBox_GPathIn.SelectedIndex].ToString());

                // - GItems: All
                comboBox_GPathIn.Items.Clear();
                comboBox_GPathIn.Items.AddRange(sOut);
                if (_pathList.maxWidth > 0) comboBox_GPathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_GPathIn.SelectedIndex = _pathList.GetIndex(sDummy);
            }
            else
            {
                comboBox_RPathIn.Items.Clear();
                comboBox_GPathIn.Items.Clear();
            }
        }


        /// <summary>
        /// Reads the header of the chosen result file, fills both item combos, and preselects the
        /// best-scoring item for each flow direction; it returns whether the header was read.
        /// </summary>
        private bool open_RFileIn()
        {
            bool okRead;
            string[] sPopOut;
            string sIn, sDefUnit;
            int[,] iTest;
            int[] iOut;

            // Reading
            if (radioButton_SZ.Checked)
            {
                _dfs3FileRIn.FileName = textBox_RNameIn.Text;
                _dfs3FileRIn.FilePath = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
                _logfile.WriteLine("Reading " + _dfs3FileRIn.FileName);
                _logfile.WriteLine("In " + _dfs3FileRIn.FilePath);

                _dfs3FileRIn.ReadHeader(true, false);
                okRead = _dfs3FileRIn.OkHeader;
                // Copying the dfs3 header into _dfs2FileRIn lets the rest of the form use one
                // object for items, time axis, NoData value and grid checks.
                _dfs2FileRIn.Copy(_dfs3FileRIn);
            }
            else
            {
                _dfs2FileRIn.FileName = textBox_RNameIn.Text;
                _dfs2FileRIn.FilePath = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
                _logfile.WriteLine("Reading " + _dfs2FileRIn.FileName);
                _logfile.WriteLine("In " + _dfs2FileRIn.FilePath);

                _dfs2FileRIn.ReadHeader(true, false);
                okRead = _dfs2FileRIn.OkHeader;
            }

            // Status
            comboBox_RItemsX.Items.Clear();
            comboBox_RItemsY.Items.Clear();
            if (okRead)
            {
                // These are the target name, description and unit given to ScoreItems; for MIKE 21
                // they are P and Q flux in m^3/s/m; when none of the branches applies they stay
                // empty.
                sPopOut = new string[] { "", ""};
                sIn = "";
                sDefUnit = "";
                if (radioButton_MIKESHE.Checked)
                {
                    if (radioButton_SW.Checked)
                    {
                        sPopOut[0] = "overland flow in x-direction";
                        sPopOut[1] = "overland flow in y-direction";
                        sIn = "Discharge";
                        sDefUnit = "m^3/s";
                    }
                    else
                    {
                        sPopOut[0] = "groundwater flow in x-direction";
                        sPopOut[1] = "groundwater flow in y-direction";
                        sIn = "Discharge";
                        sDefUnit = "m^3/s";
                    }
                }
                else if (radioButton_SW.Checked)
                {
                    sPopOut[0] = "P Flux";
                    sPopOut[1] = "Q Flux";
                    sIn = "Flow Flux";
                    sDefUnit = "m^3/s/m";
                }

                // Only column 0 of iTest is used, holding the best score so far for each
                // direction; iOut keeps index 0 when no item scores above 0.
                iTest = new int[2,2];
                iOut = new int[2];

                comboBox_RItemsX.MaxDropDownItems = 10;
                // The drop-down height is capped at 10 rows, or the number of items when fewer.
                if (_dfs2FileRIn.nI < 10) comboBox_RItemsX.MaxDropDownItems = _dfs2FileRIn.nI;

                comboBox_RItemsY.MaxDropDownItems = comboBox_RItemsX.MaxDropDownItems;

                for (int i = 0; i < _dfs2FileRIn.nI; i++)
                {
                    comboBox_RItemsX.Items.Add(_dfs2FileRIn.ListI[i]);
                    comboBox_RItemsY.Items.Add(_dfs2FileRIn.ListI[i]);

                    for (int j = 0; j < 2; j++)
                    {
                        // Each item is scored once for x and once for y; only a strictly higher
                        // score replaces the choice, so the first item wins a tie.
                        int iFit = EUM_2012r.ScoreItems(_dfs2FileRIn.NameI[i], _dfs2FileRIn.QuantityI[i].ItemDescription, _dfs2FileRIn.QuantityI[i].UnitAbbreviation,
                                                      sPopOut[j], sIn, sDefUnit);

                        if (iFit > iTest[j, 0])
                        {
                            iTest[j, 0] = iFit;
                            iOut[j] = i;
                        }
                    }
                }
                comboBox_RItemsX.SelectedIndex = iOut[0];
                comboBox_RItemsY.SelectedIndex = iOut[1];
            }

            // Displaying final results
            if (okRead)
            {
                toolStripStatusLabel1.Text = "Input result file read successfully";
                _logfile.WriteLine("Input " + this.groupBox_RIn.Text + " file read successfully.");
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            }
            else
            {
                toolStripStatusLabel1.Text = "Input result file not read";
                _logfile.WriteLine("Input " + this.groupBox_RIn.Text + " file not read.");
                toolStripProgressBar1.Value = 0;
            }

            return okRead;
        }

        /// <summary>
        /// Opens the grid-code dfs2 file in the same way as the result file, with op 1 so the grid
        /// path combo follows the new folder.
        /// </summary>
        private void button_GFileIn_Click(object sender, EventArgs e)
        {
            // Guards against comboBox_GPathIn's index change calling this handler again through
            // updateComboBox_Path.
            _okChanging = true;

            // Get path
            if (comboBox_GPathIn.SelectedIndex >= 0 && comboBox_GPathIn.Items.Count > 0)
            {
                openFileDialog_GFileIn.InitialDirectory = comboBox_GPathIn.Items[comboBox_GPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_GFileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_GFileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }


            // Default file name
            openFileDialog_GFileIn.FileName = (textBox_GNameIn.Text.Length > 0 ? textBox_GNameIn.Text : "*.dfs2");

            toolStripStatusLabel1.Text = "Opening file ...";
            _logfile.WriteLine("Opening " + this.groupBox_GIn.Text + " file ...");

            // Define regular expression            
            openFileDialog_GFileIn.Title = this.groupBox_GIn.Text;
            openFileDialog_GFileIn.DefaultExt = ".dfs2";
            openFileDialog_GFileIn.Filter     = "dfs2 files|*.dfs2|All files|*.*";

            // Open dialog, read file and fill in initial values
            if (openFileDialog_GFileIn.ShowDialog() != DialogResult.Cancel)
            {
                textBox_GNameIn.Text = Path.GetFileName(openFileDialog_GFileIn.FileName);
                string path = Path.GetDirectoryName(openFileDialog_GFileIn.FileName);

                _currentRegistration.FilePath[2] = path;
                // The grid folder becomes the result dialog's start folder if that dialog has none
                // yet.
                if (openFileDialog_RFileIn.InitialDirectory.Length == 0) openFileDialog_RFileIn.InitialDirectory = path;

                updateComboBox_Path(path, 1);

                open_GFileIn();
            }
            else
            {
                _logfile.WriteLine("Canceled. Input " + this.groupBox_GIn.Text + " file not read.");
                // As for the result file, a cancel keeps the earlier file only if its name and
                // path still match the form.
                _dfs2FileGIn.OkHeader = _dfs2FileGIn.FileName != null && _dfs2FileGIn.FileName.Equals(textBox_GNameIn.Text, StringComparison.OrdinalIgnoreCase)
                                                                      && _dfs2FileGIn.FilePath != null && _dfs2FileGIn.FilePath.Equals(comboBox_GPathIn.Items[comboBox_GPathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs2FileGIn.OkHeader) toolStripStatusLabel1.Text = "Input grid dfs2 file not read."; else toolStripStatusLabel1.Text = "";
                toolStripProgressBar1.Value = 0;
            }

            _okChanging = false;
        }

        /// <summary>
        /// Reads the grid-code header, lists its items, and preselects the item scoring best
        /// against "Grid Codes" with unit "Integer"; it returns the header status.
        /// </summary>
        private bool open_GFileIn()
        {
            _dfs2FileGIn.FileName = textBox_GNameIn.Text;
            _dfs2FileGIn.FilePath = comboBox_GPathIn.Items[comboBox_GPathIn.SelectedIndex].ToString();

            _logfile.WriteLine("Reading " + _dfs2FileGIn.FileName);
            _logfile.WriteLine("In " + _dfs2FileGIn.FilePath);

            // Reading
            _dfs2FileGIn.ReadHeader(true, false);

            // Status
            if (_dfs2FileGIn.OkHeader)
            {
                comboBox_GItems.Items.Clear();
                comboBox_GItems.MaxDropDownItems = 10;
                if (_dfs2FileGIn.nI < 10) comboBox_GItems.MaxDropDownItems = _dfs2FileGIn.nI;

                string iteInd = "";
                string iteDesc = "Grid Codes";
                string iteUnit = "Integer";
                int hScore = 0;
                int itemIndex = 0;
                for (int i = 0; i < _dfs2FileGIn.nI; i++)
                {
                    comboBox_GItems.Items.Add(_dfs2FileGIn.ListI[i]);
                    int iFit = EUM_2012r.ScoreItems(_dfs2FileGIn.NameI[i], _dfs2FileGIn.QuantityI[i].ItemDescription, _dfs2FileGIn.QuantityI[i].UnitAbbreviation,
                                                     iteInd, iteDesc, iteUnit);
                    // Scores must exceed 0 to count, so index 0 stays selected when nothing
                    // matches.
                    if (iFit > hScore)
                    {
                        hScore = iFit;
                        itemIndex = i;
                    }
                }
                comboBox_GItems.SelectedIndex = itemIndex;

                toolStripStatusLabel1.Text = "Input grid dfs2 file read successfully";
                _logfile.WriteLine("Input " + this.groupBox_GIn.Text + " file read successfully.");
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            }
            else
            {
                toolStripStatusLabel1.Text = "Input grid dfs2 file not read";
                _logfile.WriteLine("Input " + this.groupBox_GIn.Text + " file not read.");
                toolStripProgressBar1.Value = 0;
            }

            return _dfs2FileGIn.OkHeader;
        }

        #endregion

        #region Execute Options

        /// <summary>
        /// Runs the calculation: loads the grid codes, builds the code-pair list, sums boundary
        /// flows per pair, direction, layer and time step, and writes csv and dfs0 outputs.
        /// </summary>
        private void button_Execute_Click(object sender, EventArgs e)
        {
          if (VerifyInputs())
          {
            // Disabled during the run so that files, items and dates cannot be changed while
            // Application.DoEvents lets UI events through.
            tabControl1.Enabled = false;

            _currentRegistration.VerifyCodeInFile();

            int    iT0, iT1, nT, nZ;
            float[] fC1, fC2;
            int    nF;
            int[,]  indexQx, indexQy;
            bool[,] okPosQx, okPosQy;
            string[] attHeader;
            float[,] valuesAttributes;
            DateTime timeA;

            // Get grid codes
            _dfs2FileGIn.ReadHeader(false, false);
            // The grid codes are read from the chosen item at time step 0 only.
            _dfs2FileGIn.kI = comboBox_GItems.SelectedIndex;
            _dfs2FileGIn.kT = 0;
            _dfs2FileGIn.ReadMatrix();
            _dfs2FileGIn.Close();
            _logfile.WriteLine("Using grid dfs2 file item: " + comboBox_GItems.Items[comboBox_GItems.SelectedIndex].ToString() + " ...");

            // Set time interval
            iT0 = comboBox_sDate.SelectedIndex;
            iT1 = comboBox_eDate.SelectedIndex;
            // Both ends are inclusive; for example, start 2 and end 5 give 4 steps.
            nT = iT1 - iT0 + 1;

            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = nT;
            toolStripProgressBar1.Value = 0;

            // Set vertical layers or totals
            nZ = 1;
            // SZ results get one set of outputs per dfs3 layer; surface water uses a single layer.
            if (radioButton_SZ.Checked) nZ = _dfs3FileRIn.nZ;

            // Set code matrix and read and process results in W/E directions (west predominant, west to east flows are positive)

            fC1 = new float[2 * _dfs2FileGIn.nX * _dfs2FileGIn.nY];
            fC2 = new float[2 * _dfs2FileGIn.nX * _dfs2FileGIn.nY];
            indexQx = new int[_dfs2FileGIn.nY, _dfs2FileGIn.nX];
            indexQy = new int[_dfs2FileGIn.nY, _dfs2FileGIn.nX];
            okPosQx = new bool[_dfs2FileGIn.nY, _dfs2FileGIn.nX];
            okPosQy = new bool[_dfs2FileGIn.nY, _dfs2FileGIn.nX];

            if (EvaluateArrays(fC1, fC2, out nF, indexQx, indexQy, okPosQx, okPosQy))
            {
                // Create attributes information
                attHeader = new string[nZ * nF * 2];
                int k = 0;
                for (int z = 0; z < nZ; z++)
                {
                    for (int i = 0; i < nF; i++)
                    {
                        // A pair involving NoData cells is labelled "NoData" rather than with the
                        // NoData number.
                        string s1 = fC1[i] == _dfs2FileGIn.NoDataValue ? "NoData" : fC1[i].ToString();
                        string s2 = fC2[i] == _dfs2FileGIn.NoDataValue ? "NoData" : fC2[i].ToString();

                        string ss1 = s1 + "->" + s2;
                        string ss2 = s2 + "->" + s1;

                        if (nZ > 1)
                        {
                            s1 = "(SZ" + z.ToString() + ")";
                            ss1 += s1; ss2 += s1;
                        }

                        attHeader[k] = ss1; k++;
                        attHeader[k] = ss2; k++;
                    }
                }

                if (radioButton_SZ.Checked) _dfs3FileRIn.ReadHeader(false, false);
                else _dfs2FileRIn.ReadHeader(false, false);

                // Rows are layer by layer, then pair, then direction; columns are time steps
                // counted from the start date.
                valuesAttributes = new float[nZ * nF * 2, iT1-iT0+1];

                // Read all time steps
                timeA = DateTime.Now;
                for (int iT = iT0; iT <= iT1; iT++)
                {
                    // Maximum is nT, so one increment per step fills the bar at the end.
                    toolStripProgressBar1.Value += 1;
                    string s = "Processsing time step " + (iT - iT0 + 1).ToString("0") + "/" + nT.ToString("0");
                    // The remaining time is estimated from the steps already done and the time
                    // elapsed since timeA.
                    if ((iT - iT0) > 0) s = s + ". Remaining " + Math0D.GetRemainingTime(iT - iT0, nT, timeA);
                    s += "...";
                    
                    toolStripStatusLabel1.Text = s;
                    _logfile.WriteLine(s);
                    Application.DoEvents();

                    s = _dfs2FileRIn.T[iT].ToShortDateString() + " " + _dfs2FileRIn.T[iT].ToShortTimeString();

                    k = 0;
                    for (int z = 0; z < nZ; z++)
                    {
                        // flowAccX collects flow from the lower code into the higher code of each
                        // pair, and flowAccY flow in the opposite direction, despite the names.
                        float[] flowAccX = new float[nF];
                        float[] flowAccY = new float[nF];

                        float[,] flowX, flowY;
                        if (radioButton_SZ.Checked)
                        {
                            _dfs3FileRIn.kT = iT;
                            _dfs3FileRIn.kZ = z;
                            
                            _dfs3FileRIn.kI = comboBox_RItemsX.SelectedIndex;
                            _dfs3FileRIn.ReadMatrix();
                            flowX = _dfs3FileRIn.Values;
                            
                            _dfs3FileRIn.kI = comboBox_RItemsY.SelectedIndex;
                            _dfs3FileRIn.ReadMatrix();
                            flowY = _dfs3FileRIn.Values;
                            
                            nZ = _dfs3FileRIn.nZ;
                            _dfs2FileRIn.Values = _dfs3FileRIn.Values;
                        }
                        else
                        {
                            _dfs2FileRIn.kT = iT;

                            _dfs2FileRIn.kI = comboBox_RItemsX.SelectedIndex;
                            _dfs2FileRIn.ReadMatrix();
                            flowX = _dfs2FileRIn.Values;

                            _dfs2FileRIn.kI = comboBox_RItemsY.SelectedIndex;
                            _dfs2FileRIn.ReadMatrix();
                            flowY = _dfs2FileRIn.Values;
                        }

                        // The grid-code dimensions drive the loop; VerifyInputs has already
                        // required the result grid to match through CheckGridMatch.
                        for (int j = 0; j < _dfs2FileGIn.nY; j++)
                        {
                            for (int i = 0; i < _dfs2FileGIn.nX; i++)
                            {
                                // An x edge links cell i to cell i+1; a positive flow counts from
                                // lower to higher code when the lower code is at i (okPos true).
                                // For example, codes 3 at i and 1 at i+1 with flow -0.5 gives
                                // okPos false and adds 0.5 to the 1->3 total.
                                if (indexQx[j, i] > -1 && flowX[j, i] != _dfs2FileRIn.NoDataValue)
                                {
                                    if ((okPosQx[j, i] && flowX[j, i] > 0f) || (!okPosQx[j, i] && flowX[j, i] < 0f))
                                    {
                                        flowAccX[indexQx[j, i]] += Math.Abs(flowX[j, i]);
                                    }
                                    else
                                    {
                                        flowAccY[indexQx[j, i]] += Math.Abs(flowX[j, i]);
                                    }
                                }

                                // The y edge links row j to row j+1 and uses the same rule with
                                // okPosQy.
                                if (indexQy[j, i] > -1 && flowY[j, i] != _dfs2FileRIn.NoDataValue)
                                {
                                    if ((okPosQy[j, i] && flowY[j, i] > 0f) || (!okPosQy[j, i] && flowY[j, i] < 0f))
                                    {
                                        flowAccX[indexQy[j, i]] += Math.Abs(flowY[j, i]);
                                    }
                                    else
                                    {
                                        flowAccY[indexQy[j, i]] += Math.Abs(flowY[j, i]);
                                    }
                                }
                            }
                        }

                        for (int i = 0; i < nF; i++)
                        {
                            // MIKE 21 fluxes are per metre of width, so multiplying by the cell
                            // size dX gives a discharge.
                            if (radioButton_MIKE21.Checked)
                            {
                                flowAccX[i] *= _dfs2FileRIn.dX;
                                flowAccY[i] *= _dfs2FileRIn.dX;
                            }

                            // k advances for every pair, so the row layout stays the same whether
                            // values or NoData are written.
                            if (_currentRegistration.OkFullFunctionality || i < _nMaxFree)
                            {
                                valuesAttributes[k, iT - iT0] = flowAccX[i]; k++;
                                valuesAttributes[k, iT - iT0] = flowAccY[i]; k++;
                            }
                            else
                            {
                                valuesAttributes[k, iT - iT0] = _dfs2FileRIn.NoDataValue; k++;
                                valuesAttributes[k, iT - iT0] = _dfs2FileRIn.NoDataValue; k++;
                            }
                        }
                    }
                }
                if (radioButton_SZ.Checked) _dfs3FileRIn.Close();
                else _dfs2FileRIn.Close();

                // Save values to csv and/or dfs0
                string sPath = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
                // Both files go to the result file's folder, named after the result file with a
                // suffix.
                bool r1 = SaveDfs0ValuesToCsv(sPath, this.textBox_RNameIn.Text + "_LateralFlows_in_cms", attHeader, valuesAttributes, _dfs2FileRIn.NoDataValue);
                bool r2 = SaveDfs0ValuesToDfs0(sPath, this.textBox_RNameIn.Text + "_LateralFlows", attHeader, valuesAttributes, _dfs2FileRIn.NoDataValue);

                // Display appropriate message
                if (r1 && r2) toolStripStatusLabel1.Text = "Output csv and dfs0 files created.";
                else if (r1) toolStripStatusLabel1.Text = "Output csv file created, but not the dfs0 file.";
                else if (r2) toolStripStatusLabel1.Text = "Output dfs0 file created, but not the csv file.";
                else toolStripStatusLabel1.Text = "Output csv and dfs0 files NOT created.";

                // The notice appears only when pairs beyond the free limit had their values
                // replaced by NoData.
                if (!_currentRegistration.OkFullFunctionality && nF > 1)
                {
                    MessageBox.Show("Only the flow between the first pairs of codes was saved.", "Trial version notification",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                _UT.nExecutions++;
            }

            // The log is shown after every run that passed VerifyInputs, also when no code
            // boundaries were found.
            _logfile.Display();
            tabControl1.Enabled = true;
          }
        }

        /// <summary>
        /// Checks that both files are loaded, lists any that are missing in one message that points
        /// to the Input Files tab, and only then checks that the two grids match.
        /// </summary>
        private bool VerifyInputs()
        {
            toolStripStatusLabel1.Text = "";
            string fileList = "";
            int nR = 0;
            bool okOut = true;
            string s;

            // Verify mandatory fields
            if (!_dfs2FileRIn.OkHeader)
            {
                okOut = false;
                fileList = fileList + System.Environment.NewLine + this.groupBox_RIn.Text + System.Environment.NewLine;
                nR++;
            }
            if (!_dfs2FileGIn.OkHeader)
            {
                okOut = false;
                fileList = fileList + System.Environment.NewLine + this.groupBox_GIn.Text + System.Environment.NewLine;
                nR++;
            }

            if (!okOut)
            {
                s = "Please go to the '" + this.tabControl1.TabPages[1].Text + "' tab and specify the following file";
                // The text is made plural when both files are missing.
                if (nR > 1) s += "s";
                s += ":" + System.Environment.NewLine + fileList;
                MessageBox.Show(s, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (okOut) okOut = _dfs2FileRIn.CheckGridMatch(_dfs2FileGIn);

            return okOut;
        }

        /// <summary>
        /// Fills fC1/fC2 with the distinct code pairs, sorted by lower then higher code, and gives
        /// each cell its east (x) and north (y) pair index, -1 where the neighbour code is the same
        /// or there is no neighbour; it returns false when no boundary exists.
        /// </summary>
        private bool EvaluateArrays(float[] fC1, float[] fC2, out int nF, int[,] indexQx, int[,] indexQy, bool[,] okPosQx, bool[,] okPosQy)
        {

            // Grid code combinations
            nF = 0;
            for (int j = 0; j < _dfs2FileGIn.nY; j++)
            {
                for (int i = 0; i < _dfs2FileGIn.nX; i++)
                {
                    // The last column has no east neighbour and the last row has no north
                    // neighbour, so their edges get -1.
                    if (i < _dfs2FileGIn.nX - 1 && _dfs2FileGIn.Values[j, i] != _dfs2FileGIn.Values[j, i + 1])
                    {
                        indexQx[j, i] = FindIndex(fC1, fC2, ref nF, _dfs2FileGIn.Values[j, i], _dfs2FileGIn.Values[j, i + 1], out okPosQx[j, i]);
                    }
                    else
                    {
                        indexQx[j, i] = -1;
                        okPosQx[j, i] = true;
                    }

                    if (j < _dfs2FileGIn.nY - 1 && _dfs2FileGIn.Values[j, i] != _dfs2FileGIn.Values[j + 1, i])
                    {
                        indexQy[j, i] = FindIndex(fC1, fC2, ref nF, _dfs2FileGIn.Values[j, i], _dfs2FileGIn.Values[j + 1, i], out okPosQy[j, i]);
                    }
                    else
                    {
                        indexQy[j, i] = -1;
                        okPosQy[j, i] = true;
                    }
                }
            }
            if (nF == 0)
            {
                MessageBox.Show("Grid code boundaries not found", "Operation aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // sort flow transfers between zones
            bool oneMoreSortingRound = true;
            // Bubble sort on (lower code, higher code); for example, pairs found as (2,5), (1,3),
            // (1,2) end up as (1,2), (1,3), (2,5).
            while (oneMoreSortingRound)
            {
                oneMoreSortingRound = false;
                for (int i = 0; i < nF - 1; i++)
                {
                    if (fC1[i] > fC1[i + 1] || (fC1[i] == fC1[i + 1] && fC2[i] > fC2[i + 1]))
                    {
                        float temp = fC1[i];
                        fC1[i] = fC1[i + 1];
                        fC1[i + 1] = temp;

                        temp = fC2[i];
                        fC2[i] = fC2[i + 1];
                        fC2[i + 1] = temp;

                        oneMoreSortingRound = true;
                    }
                }
            }

            // Final cell by cell indices
            for (int j = 0; j < _dfs2FileGIn.nY; j++)
            {
                for (int i = 0; i < _dfs2FileGIn.nX; i++)
                {
                    if (i < _dfs2FileGIn.nX - 1 && _dfs2FileGIn.Values[j, i] != _dfs2FileGIn.Values[j, i + 1])
                    {
                        indexQx[j, i] = FindIndex(fC1, fC2, ref nF, _dfs2FileGIn.Values[j, i], _dfs2FileGIn.Values[j, i + 1], out okPosQx[j, i]);
                    }
                    else
                    {
                        indexQx[j, i] = -1;
                        okPosQx[j, i] = true;
                    }

                    if (j < _dfs2FileGIn.nY - 1 && _dfs2FileGIn.Values[j, i] != _dfs2FileGIn.Values[j + 1, i])
                    {
                        indexQy[j, i] = FindIndex(fC1, fC2, ref nF, _dfs2FileGIn.Values[j, i], _dfs2FileGIn.Values[j + 1, i], out okPosQy[j, i]);
                    }
                    else
                    {
                        indexQy[j, i] = -1;
                        okPosQy[j, i] = true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the position of the unordered pair {C1, C2} in fC1/fC2, adding it at position nF
        /// and increasing nF when it is new; okPos tells whether C1 was already the lower code.
        /// </summary>
        private int FindIndex(float[] fC1, float[] fC2, ref int nF, float C1, float C2, out bool okPos)
        {
            // The pair is stored with the lower code first; for example, C1 = 4, C2 = 2 is stored
            // as (2,4) with okPos false.
            okPos = C1 < C2;
            if (!okPos)
            {
                float temp = C1;
                C1 = C2;
                C2 = temp;
            }

            int iFound = -1;
            bool okFound = false;
            // A linear search over the pairs found so far, with exact float comparison of the
            // codes.
            for (int i = 0; i < nF; i++)
            {
                if (fC1[i] == C1 && fC2[i] == C2)
                {
                    okFound = true;
                    iFound = i;
                    break;
                }
            }

            if (!okFound)
            {
                iFound = nF;
                fC1[nF] = C1;
                fC2[nF] = C2;
                nF = nF + 1;
            }

            return iFound;
        }

        /// <summary>
        /// Writes one row per time step from the start to the end date: the date in the current
        /// culture, then one value per header entry in invariant culture, with NoData left as an
        /// empty field; it then starts Excel with the file and returns false if any step throws.
        /// </summary>
        private bool SaveDfs0ValuesToCsv(string sPath, string rootName, string[] header, float[,] valuesDfs0, float NoData0)
        {
            string csvFile = rootName + ".csv";
            string s = "Writing " + csvFile + " ...";
            _logfile.WriteLine(s);
            toolStripStatusLabel1.Text = s;
            Application.DoEvents();

            int iT0 = comboBox_sDate.SelectedIndex;
            int iT1 = comboBox_eDate.SelectedIndex;

            try
            {
                StreamWriter csvWriter = new StreamWriter(Path.Combine(sPath, csvFile), false);

                s = "Date";
                for (int i = 0; i < header.Length; i++) s = s + "," + header[i];
                csvWriter.WriteLine(s);

                for (int iT = iT0; iT <= iT1; iT++)
                {
                    s = _dfs2FileRIn.T[iT].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    for (int i = 0; i < header.Length; i++)
                    {
                        s += ",";
                        // An empty field is written instead of the NoData number.
                        if (valuesDfs0[i, iT - iT0] != NoData0) s += valuesDfs0[i, iT - iT0].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                        csvWriter.WriteLine(s);
                }
                csvWriter.Close();

                string c = "\"";
                System.Diagnostics.Process.Start("excel", c + Path.Combine(sPath, csvFile) + c);
            }
            catch
            {
                _logfile.WriteLine("  not written.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds an equidistant calendar dfs0 whose time axis is copied from the result file
        /// between the chosen dates, with one "Discharge" item per header entry, and writes all
        /// values, mapping the input NoData to the dfs0 NoData value.
        /// </summary>
        private bool SaveDfs0ValuesToDfs0(string sPath, string rootName, string[] header, float[,] valuesDfs0, float NoData0)
        {
            _dfs0FileOut.FileName = rootName + ".dfs0";
            _dfs0FileOut.FilePath = sPath;

            string dFileFull = Path.Combine(_dfs0FileOut.FilePath, _dfs0FileOut.FileName);
            string s = "Writing " + _dfs0FileOut.FileName + " ...";
            _logfile.WriteLine(s);
            toolStripStatusLabel1.Text = s;
            Application.DoEvents();

            int iT0 = comboBox_sDate.SelectedIndex;
            int iT1 = comboBox_eDate.SelectedIndex;

            _dfs0FileOut.nT = iT1 - iT0 + 1;
            _dfs0FileOut.T0 = 0.0;
            // T and nT cover the same inclusive range as the value columns, so column iT of
            // valuesDfs0 matches T[iT].
            _dfs0FileOut.T = Math1D.Copy(_dfs2FileRIn.T, iT0, iT1);
            _dfs0FileOut.TUnit = eumUnit.eumUsec;
            _dfs0FileOut.dT = _dfs2FileRIn.dT;
            _dfs0FileOut.TType = DHI.Generic.MikeZero.DFS.TimeAxisType.CalendarEquidistant;

            _dfs0FileOut.nI = header.Length;
            _dfs0FileOut.NameI = new string[_dfs0FileOut.nI];
            _dfs0FileOut.QuantityI = new eumQuantity[_dfs0FileOut.nI];
            _dfs0FileOut.DataValueTypeI = new DataValueType[_dfs0FileOut.nI];

            for (int i = 0; i < _dfs0FileOut.nI; i++)
            {
                _dfs0FileOut.NameI[i] = header[i];
                _dfs0FileOut.QuantityI[i] = _EUM.GetQuantityFromDescription("Discharge");
                _dfs0FileOut.DataValueTypeI[i] = DataValueType.Instantaneous;
            }

            // When the empty file cannot be created, nothing is written and false is returned.
            if (_dfs0FileOut.CreateEmptyFile(rootName,"LateralFlows", 1, true))
            {
                _dfs0FileOut.OkDouble = false;
                _dfs0FileOut.OkValues = true;
                _dfs0FileOut.Values = new float[_dfs0FileOut.nI, _dfs0FileOut.nT];
                for (int i = 0; i < _dfs0FileOut.nI; i++)
                {
                    for (int iT = 0; iT < _dfs0FileOut.nT; iT++)
                    {
                        _dfs0FileOut.Values[i, iT] = (valuesDfs0[i, iT] != NoData0 ? (float)valuesDfs0[i, iT] : _dfs0FileOut.NoDataValue);
                    }
                }

                _dfs0FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, 2, _dfs0FileOut.nT);
                _dfs0FileOut.Dfs0File.Close();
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
        /// A user choice of result folder clears the file name and opens the dialog in that folder;
        /// code-made changes are skipped through _okChanging.
        /// </summary>
        private void comboBox_RPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_RNameIn.Text = "";
                button_RFileIn_Click(null, null);
            }
        }

        /// <summary>
        /// Same as for the result folder, applied to the grid-code folder.
        /// </summary>
        private void comboBox_GPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_GNameIn.Text = "";
                button_GFileIn_Click(null, null);
            }
        }

        /// <summary>
        /// Switching tabs clears leftover progress and status from the last action.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = "";
        }

        /// <summary>
        /// The log is closed and the usage count recorded when the form closes.
        /// </summary>
        private void FormLateralFlows_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            _UT.Record();
        }
    }
}
