/*
 * Resamples the items of a dfs2 grid file onto a new output grid and writes the result as a new
 * dfs2 file, through a Windows form. Reading an input file fills the input boxes, the item and
 * time selectors and per-item arrays of resampling method and extrapolation flag, then clones the
 * input header as the default output. The output text boxes' change handlers keep _dfs2FileOut in
 * step and clear its header and value flags, so a fresh resampling is needed before writing.
 * Changing the item or time reloads the input matrix and, when output values exist, resamples
 * again; the write routine drives these same selectors to resample and store every item and time
 * step. The shared _okChanging flag stops handlers from reacting while the code itself sets
 * control values, and a start with a file argument runs read, resample and write with fixed output
 * values, then closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DHI.Generic.MikeZero.DFS;
using DHI.Generic.MikeZero;
using EvnoMex;

namespace EvnoMex
{
    /// <summary>
    /// State is split between the two DFS2_2016r objects and the parallel per-item arrays; the
    /// selection handlers copy kI and kT from _dfs2FileIn to _dfs2FileOut, so both objects point at
    /// the same item and time whenever a resampling runs.
    /// </summary>
    public class FormResample_dfs2_files : System.Windows.Forms.Form
    {
        /// <summary>
        /// Input grid, read by the string overload of button_FileIn_Click; passed as the source to
        /// the output's NearestNeighbor and Bilinear calls and cloned by button_Restore_Click.
        /// </summary>
        private DFS2_2016r _dfs2FileIn;
        /// <summary>
        /// Output grid. It is replaced by a fresh clone of the input on every restore, so a
        /// reference to it must not be kept across that call. Each output edit sets OkHeader false;
        /// only a resampling in button_Execute_Click sets it true again.
        /// </summary>
        private DFS2_2016r _dfs2FileOut;
        /// <summary>
        /// Recent-folder list; both path combos are filled from the same array it returns, so one
        /// index names the same folder on both sides.
        /// </summary>
        private FilePathList _pathList;
        /// <summary>
        /// Re-entrancy guard: true while code itself sets control values, so the handlers that
        /// check it skip their work. Refresh_Out, ProjOriginUpdate and GeoOriginUpdate save and
        /// restore the caller's value because they run inside other guarded blocks; the button
        /// handlers simply set it back to false at the end.
        /// </summary>
        private bool _okChanging;
        private Registration _currentRegistration;
        private UsageTracking _UT;
        /// <summary>
        /// Log used by the execute and write handlers; Open is called only in button_Write_Click,
        /// with the output folder and name.
        /// </summary>
        private Log _logfile;
        /// <summary>
        /// Largest grid side kept when OkFullFunctionality is false; passed to WriteMatrix and
        /// quoted in the notice after a write, e.g. "Only the first 50x50 values were saved."
        /// </summary>
        private const int _nMaxFree = 50;
        /// <summary>
        /// _itemDesc, _itemRmOption and _itemExOption have length nI + nIs and are rebuilt on each
        /// successful read: indices below nI follow ListI, indices from nI on follow ListIs, the
        /// same order as the lines of comboBox_Items.
        /// </summary>
        private string[] _itemDesc;
        /// <summary>
        /// Per-item index into comboBox_RM: 0 is Nearest Neighbor and 1 Bilinear Interpolation, the
        /// order in which InitializeComponent adds them.
        /// </summary>
        private int[] _itemRmOption;
        /// <summary>
        /// Per-item flag telling button_Execute_Click to run Extrapolation after the resampling.
        /// </summary>
        private bool[] _itemExOption;
        /// <summary>
        /// Colour option passed unchanged to both GetPreview calls; set to 1 in the constructor and
        /// not changed anywhere else in the form.
        /// </summary>
        private int _opColor;
        /// <summary>
        /// True when the form was started with arguments; the log is then closed with Close(false).
        /// </summary>
        private bool _quietMode;
        /// <summary>
        /// Set by the Escape key handler and polled by abortOnEscape between write steps; cleared
        /// at the start of each write.
        /// </summary>
        private bool _okEscPressed;


        /// <summary>
        /// Runs once before the first form is built. When DHI_Version reports a version number
        /// below 2019 it only shows the text from getInstallError(17); construction of the form
        /// goes on either way.
        /// </summary>
        static FormResample_dfs2_files()
        {
            DHI_Version dhiVersion = new DHI_Version();
            if(dhiVersion.getVersionNumber() < 2019)
            {
                MessageBox.Show(dhiVersion.getInstallError(17));
            }
        }


        /// <summary>
        /// Builds the controls, disables every action button until an input file has been read, and
        /// sets up registration, log and recent-path list while _okChanging is true, so filling the
        /// path combos does not open a file dialog through their selection handlers.
        /// </summary>
        public FormResample_dfs2_files(string[] args)
        {
            InitializeComponent();
            
            this.ActiveControl = button_FileIn;

            // Index 0 selects Nearest Neighbor and fills the method note through
            // comboBox_RM_SelectedIndexChanged; _itemRmOption is still null here, so no item line
            // is touched.
            comboBox_RM.SelectedIndex = 0;
            button_Restore.Enabled = false;
            button_Load.Enabled = false;
            button_Execute.Enabled = false;
            button_Write.Enabled = false;
            _dfs2FileIn = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();

            _okChanging = true;
            _currentRegistration = new Registration("Resample_dfs2_files");
            // Four slots are used in this form: 0 the executable folder, 1 the last input folder,
            // 2 the last output folder and 3 the path from GetGartenixToolboxPath, which the file
            // dialogs fall back to.
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);
            _currentRegistration.VerifyCodeInFile();
            _logfile = new Log();
            _opColor = 1;
            _pathList = new FilePathList();
            // op -1 updates both path combos with the slot 3 folder; both name boxes are empty at
            // this point, so both combos select that folder.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);
            _okChanging = false;

            _quietMode = (args.Length > 0);
            _okEscPressed = false;
            // Batch run: read the file named by args[0], set a fixed output grid through the text
            // boxes, resample and write, then close. _okChanging is false here, so each Text
            // assignment runs its change handler and updates _dfs2FileOut; the easting and
            // northing handlers also recompute longitude and latitude through GeoOriginUpdate, and
            // the orientation handler rebuilds MzCart.
            if (args.Length > 0)
            {
                button_FileIn_Click(Path.GetFullPath(args[0]));
                textBox_eastingOut.Text = "320000";
                textBox_northingOut.Text = "6123000";
                textBox_cellsizeOut.Text = "450";
                textBox_nXOut.Text = "128";
                textBox_nYOut.Text = "234";
                textBox_oriOut.Text = "360";
                // Clearing the box runs checkBox_Extrapolation_CheckedChanged, which changes only
                // the flag of the item selected in comboBox_Items; the other items keep the value
                // copied from the box when the file was read.
                checkBox_Extrapolation.Checked = false;
                // Null event args make the execute handler leave the status bar alone; the write
                // handler then resamples each item and time step again by itself.
                button_Execute_Click(null, null);
                button_Write_Click(null, null);
                // Closing is hooked to Load, so the form shuts as soon as it is first shown, after
                // all of the work above has finished.
                Load += delegate { Close(); };
            }
        }

        /// <summary>
        /// Update list of recent paths for input and output dfs2 files
        /// </summary>
        /// <param name="filePath">path of the file opened</param>
        /// <param name="op">0: for input file; 1: for output file; -1: for both</param>
        private void updateComboBox_Path(string filePath, int op)
        {
            // updatePathList returns the list with filePath merged in. op also takes 2 from
            // button_Load_Click, which matches neither 0 nor 1, so both combos then keep their
            // folder unless their name box is empty. Example: op 0 after reading an input with an
            // output name already set gives PathIn the new folder and PathOut its previous one.
            string[] pL = _pathList.updatePathList(filePath);
            if (pL.Length > 0)
            {
                string thisPath = "";
                // With an empty input name the new folder is taken even for op 1, so a fresh form
                // shows the same folder on both sides.
                if (op == 0 || textBox_NameIn.Text.Length == 0)
                    thisPath = filePath;
                else
                    thisPath = (comboBox_PathIn.SelectedIndex == -1)? "": comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
                // The current selection text is captured before Items.Clear drops it. Re-selecting
                // through GetIndex runs the selection handlers: the input one is skipped because
                // every caller holds _okChanging true, while the output one always copies the
                // selected folder into _dfs2FileOut.FilePath.
                comboBox_PathIn.Items.Clear(); comboBox_PathIn.Items.AddRange(pL);
                // A maxWidth of 0 leaves the drop-down width set by the designer.
                if (_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_PathIn.SelectedIndex = _pathList.GetIndex(thisPath);
                if (op == 1 || textBox_NameOut.Text.Length == 0)
                    thisPath = filePath;
                else
                    thisPath = (comboBox_PathOut.SelectedIndex == -1) ? "" : comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
                comboBox_PathOut.Items.Clear(); comboBox_PathOut.Items.AddRange(pL);
                if (_pathList.maxWidth > 0) comboBox_PathOut.DropDownWidth = _pathList.maxWidth;
                comboBox_PathOut.SelectedIndex = _pathList.GetIndex(thisPath);
            }
            else
            {
                // An empty path list leaves both combos with no items and no selection.
                comboBox_PathIn.Items.Clear();
                comboBox_PathOut.Items.Clear();
            }
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            // The About dialog is modal and receives the same Registration object the form uses.
            FormAbout myAbout = new FormAbout(_currentRegistration, "Tool to Resample dfs2 Files");
            myAbout.ShowDialog();
        }

        /// <summary>
        /// Browse button for the input: starts the dialog in the selected recent folder, or in the
        /// slot 3 folder when no start folder is set yet, and hands the chosen name to the string
        /// overload, which does the reading.
        /// </summary>
        private void button_FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            // Reusing the current name preselects it in the dialog; an empty name leaves the
            // "*.dfs2" pattern instead.
            openFileDialog_FileIn.FileName = textBox_NameIn.Text.Length > 0
                ? textBox_NameIn.Text
                : "*.dfs2";
            toolStripStatusLabel1.Text = "Opening dfs2 file ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                button_FileIn_Click(openFileDialog_FileIn.FileName);
            }
            else
            {
                // On cancel the loaded input stays valid only while its name and folder still
                // match the boxes, ignoring case. After comboBox_PathIn_SelectedIndexChanged has
                // cleared the name box, the names differ, so a cancel sets OkHeader false and the
                // status bar says the file was not read.
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                _dfs2FileIn.OkHeader = _dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase)
                                    && _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
            }
            _okChanging = false;
        }
        /// <summary>
        /// Reads the named file: fills the input boxes and selectors, builds the per-item arrays,
        /// makes a default output by cloning the input and runs a first resampling. The constructor
        /// calls it directly in batch mode, without a dialog.
        /// </summary>
        private void button_FileIn_Click(string filename)
        {
            _okChanging = true;
            // The dialog's start folder and name are set as in the browse handler, so a later
            // browse starts from here.
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            openFileDialog_FileIn.FileName = filename;
            toolStripStatusLabel1.Text = "Opening dfs2 file ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            // A missing file takes the same keep-or-drop check as a cancelled dialog.
            if (File.Exists(filename))
            {
                textBox_NameIn.Text = Path.GetFileName(filename);
                string path = Path.GetDirectoryName(filename);
                _dfs2FileIn.FileName = textBox_NameIn.Text;
                _dfs2FileIn.FilePath = path;
                _currentRegistration.FilePath[1] = path;
                // The output dialog takes this folder only when it has no start folder yet.
                if (openFileDialog_FileOut.InitialDirectory.Length == 0) openFileDialog_FileOut.InitialDirectory = path;
                _dfs2FileIn.ReadHeader(false, false);
                if (_dfs2FileIn.OkHeader)
                {
                    // Input dfs2 file
                    textBox_projIn.Text = _dfs2FileIn.ProjName;
                    textBox_lonIn.Text = _dfs2FileIn.Longitude.ToString();
                    textBox_latIn.Text = _dfs2FileIn.Latitude.ToString();
                    textBox_oriIn.Text = _dfs2FileIn.Orientation.ToString();
                    textBox_eastingIn.Text = _dfs2FileIn.Easting.ToString();
                    textBox_northingIn.Text = _dfs2FileIn.Northing.ToString();
                    textBox_cellsizeIn.Text = _dfs2FileIn.dX.ToString();
                    textBox_nXIn.Text = _dfs2FileIn.nX.ToString();
                    textBox_nYIn.Text = _dfs2FileIn.nY.ToString();
                    textBox_NoDataIn.Text = _dfs2FileIn.NoDataValue.ToString();
                    // One time entry per index below nT, from the text of T[o]; the visible
                    // drop-down is capped at 10 rows.
                    comboBox_DateTime.Items.Clear();
                    comboBox_DateTime.MaxDropDownItems = 10;
                    if (_dfs2FileIn.nT < 10)
                    {
                        comboBox_DateTime.MaxDropDownItems = _dfs2FileIn.nT;
                    }
                    for (int o = 0; o < _dfs2FileIn.nT; o++)
                    {
                        comboBox_DateTime.Items.Add(_dfs2FileIn.T[o].ToString());
                    }
                    // Selecting kT while _okChanging is true does not run the time handler;
                    // Update_item_time below reads the matrix once for the chosen item and time.
                    comboBox_DateTime.SelectedIndex = _dfs2FileIn.kT;
                    hScrollBar_DateTime.Minimum = 0;
                    hScrollBar_DateTime.Maximum = _dfs2FileIn.nT - 1;
                    hScrollBar_DateTime.SmallChange = 1;
                    // LargeChange is sqrt(nT) rounded, falling back to nT when that is below 2.
                    // Examples: nT 100 gives 10, nT 2 gives round(1.41) = 1 and so 2, nT 1 gives
                    // 1.
                    int largeChange = (int)Math.Round(Math.Sqrt(_dfs2FileIn.nT));
                    if (largeChange < 2) largeChange = _dfs2FileIn.nT;
                    hScrollBar_DateTime.LargeChange = largeChange;
                    hScrollBar_DateTime.Value = _dfs2FileIn.kT;
                    _itemDesc = new string[_dfs2FileIn.nI + _dfs2FileIn.nIs];
                    _itemRmOption = new int[_dfs2FileIn.nI + _dfs2FileIn.nIs];
                    _itemExOption = new bool[_dfs2FileIn.nI + _dfs2FileIn.nIs];
                    comboBox_Items.Items.Clear();
                    comboBox_Items.MaxDropDownItems = 10;
                    if (_dfs2FileIn.nI + _dfs2FileIn.nIs < 10)
                    {
                        comboBox_Items.MaxDropDownItems = _dfs2FileIn.nI + _dfs2FileIn.nIs;
                    }
                    for (int i = 0; i < _dfs2FileIn.nI; i++)
                    {
                        _itemDesc[i] = _dfs2FileIn.ListI[i];
                        // Items whose quantity description is "Grid codes", in any case, default
                        // to Nearest Neighbor (0); every other item defaults to Bilinear (1).
                        if (_dfs2FileIn.QuantityI[i].ItemDescription.Equals("Grid codes", StringComparison.OrdinalIgnoreCase))
                        {
                            _itemRmOption[i] = 0;
                        }
                        else
                        {
                            _itemRmOption[i] = 1;
                        }
                        // Each item starts with the current check box state as its extrapolation
                        // flag.
                        _itemExOption[i] = checkBox_Extrapolation.Checked;
                        comboBox_Items.Items.Add(Get_line_comboBox_Items(i));
                    }
                    // Entries from ListIs follow those from ListI at offset nI, in the arrays and
                    // in comboBox_Items alike.
                    for (int i = 0; i < _dfs2FileIn.nIs; i++)
                    {
                        _itemDesc[_dfs2FileIn.nI + i] = _dfs2FileIn.ListIs[i];
                        if (_dfs2FileIn.QuantityIs[i].ItemDescription.Equals("Grid codes", StringComparison.OrdinalIgnoreCase))
                        {
                            _itemRmOption[_dfs2FileIn.nI + i] = 0;
                        }
                        else
                        {
                            _itemRmOption[_dfs2FileIn.nI + i] = 1;
                        }
                        _itemExOption[_dfs2FileIn.nI + i] = checkBox_Extrapolation.Checked;
                        comboBox_Items.Items.Add(Get_line_comboBox_Items(_dfs2FileIn.nI + i));
                    }
                    // Under the guard this selection does not run
                    // comboBox_Items_SelectedIndexChanged; comboBox_RM has no guard, so its
                    // handler refreshes the note and finds the stored option already equal.
                    comboBox_Items.SelectedIndex = _dfs2FileIn.kI;
                    comboBox_RM.SelectedIndex = _itemRmOption[_dfs2FileIn.kI];
                    // The time selectors are enabled only with more than one time entry and a
                    // selected item below nI; items from ListIs are written once, before the time
                    // loop, in button_Write_Click.
                    comboBox_DateTime.Enabled = (_dfs2FileIn.nT > 1 && _dfs2FileIn.kI < _dfs2FileIn.nI);
                    hScrollBar_DateTime.Enabled = comboBox_DateTime.Enabled;
                    comboBox_Items.Enabled = _dfs2FileIn.nI + _dfs2FileIn.nIs > 1;
                    Update_item_time();
                    toolStripStatusLabel1.Text = "Input dfs2 file read successfully";
                }
                else
                {
                    toolStripStatusLabel1.Text = "Input dfs2 file not read";
                }
                // Adds the input folder to the recent list and selects it on the input side.
                updateComboBox_Path(path, 0);
                button_Restore.Enabled = true;
                // Restore runs after every attempt on an existing file, read or not, so the output
                // takes the input's header and a derived name.
                button_Restore_Click(null, null);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                _dfs2FileIn.OkHeader = _dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase)
                                    && _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
            }
            // Failed read: blank the input boxes and preview, empty both selectors and mark the
            // output header as not ok, which blanks and locks the output boxes through
            // Refresh_Out.
            if (!_dfs2FileIn.OkHeader)
            {
                // Input dfs2 file
                textBox_projIn.Text = "";
                textBox_lonIn.Text = "";
                textBox_latIn.Text = "";
                textBox_oriIn.Text = "";
                textBox_eastingIn.Text = "";
                textBox_northingIn.Text = "";
                textBox_cellsizeIn.Text = "";
                textBox_nXIn.Text = "";
                textBox_nYIn.Text = "";
                textBox_NoDataIn.Text = "";
                pictureBoxIn.Image = null;
                comboBox_DateTime.Items.Clear();
                // ComboBox.MaxDropDownItems accepts only 1 to 100, so the emptied lists keep 1.
                comboBox_DateTime.MaxDropDownItems = 1;
                comboBox_Items.Items.Clear();
                comboBox_Items.MaxDropDownItems = 1;
                _dfs2FileOut.OkHeader = _dfs2FileIn.OkHeader;
                Refresh_Out();
            }
            else button_Execute_Click(null, null);
            // All four action buttons finally follow the input header, overriding what Refresh_Out
            // and the execute run set before.
            button_Restore.Enabled = _dfs2FileIn.OkHeader;
            button_Load.Enabled = _dfs2FileIn.OkHeader;
            button_Execute.Enabled = _dfs2FileIn.OkHeader;
            button_Write.Enabled = _dfs2FileIn.OkHeader;
            _okChanging = false;
        }

        /// <summary>
        /// Takes only the grid geometry and projection of another dfs2 file into _dfs2FileOut,
        /// keeping the output name and folder; the values must then be recomputed with Execute.
        /// </summary>
        private void button_Load_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            openFileDialog_FileIn.FileName = textBox_NameIn.Text.Length > 0
                ? textBox_NameIn.Text
                : "*.dfs2";
            toolStripStatusLabel1.Text = "Opening dfs2 file ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                DFS2_2016r aux = new DFS2_2016r();
                aux.FileName = Path.GetFileName(openFileDialog_FileIn.FileName);
                aux.FilePath = Path.GetDirectoryName(openFileDialog_FileIn.FileName);
                // A separate object is read, so the current input stays loaded.
                aux.ReadHeader(true, false);
                if (aux.OkHeader)
                {
                    // Input/Output dfs2 file
                    _dfs2FileOut.ProjName = aux.ProjName;
                    _dfs2FileOut.Longitude = aux.Longitude;
                    _dfs2FileOut.Latitude = aux.Latitude;
                    _dfs2FileOut.MzCart = aux.MzCart;
                    _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.ProjectionNorth;
                    _dfs2FileOut.Orientation = aux.Orientation;
                    _dfs2FileOut.Easting = aux.Easting;
                    _dfs2FileOut.Northing = aux.Northing;
                    _dfs2FileOut.dX = aux.dX;
                    _dfs2FileOut.dY = aux.dY;
                    _dfs2FileOut.nX = aux.nX;
                    _dfs2FileOut.nY = aux.nY;
                    _dfs2FileOut.NoDataValue = aux.NoDataValue;
                    // OkHeader is true only for the Refresh_Out call, so the boxes get filled; it
                    // is set false right after so Execute must run before the output counts as
                    // ready, and Write is disabled again because Refresh_Out enabled it through
                    // ReadyForResampling(true).
                    _dfs2FileOut.OkHeader = true;
                    _dfs2FileOut.OkValues = false;
                    Refresh_Out();
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    pictureBoxOut.Image = null;
                    toolStripStatusLabel1.Text = "Grid from dfs2 file read successfully";
                    // op 2 adds the folder to the recent list without moving either combo's
                    // selection while both names are set.
                    updateComboBox_Path(aux.FilePath, 2);
                }
                else
                {
                    toolStripStatusLabel1.Text = "Grid from dfs2 file not read";
                }
            }
            _okChanging = false;
        }

        /// <summary>
        /// Output dfs2 file
        /// </summary>
        private void button_FileOut_Click(object sender, EventArgs e)
        {
            // Chooses the output name and folder; openFileDialog_FileOut has CheckFileExists off,
            // so a name that does not exist yet can be given.
            _okChanging = true;
            if (comboBox_PathOut.SelectedIndex >= 0 && comboBox_PathOut.Items.Count > 0)
            {
                openFileDialog_FileOut.InitialDirectory = comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileOut.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileOut.InitialDirectory = _currentRegistration.FilePath[3];
            }

            openFileDialog_FileOut.FileName = textBox_NameOut.Text.Length > 0
                ? textBox_NameOut.Text
                : "*.dfs2";
            toolStripStatusLabel1.Text = "Open dfs2 file ...";
            openFileDialog_FileOut.DefaultExt = ".dfs2";
            if (openFileDialog_FileOut.ShowDialog() != DialogResult.Cancel)
            {
                textBox_NameOut.Text = Path.GetFileName(openFileDialog_FileOut.FileName);
                string path = Path.GetDirectoryName(openFileDialog_FileOut.FileName);
                _dfs2FileOut.FileName = textBox_NameOut.Text;
                _dfs2FileOut.FilePath = path;
                _currentRegistration.FilePath[2] = _dfs2FileOut.FilePath;
                if (openFileDialog_FileIn.InitialDirectory.Length == 0) openFileDialog_FileIn.InitialDirectory = _dfs2FileOut.FilePath;
                // op 1 selects the new folder on the output side, which sets _dfs2FileOut.FilePath
                // again through comboBox_PathOut_SelectedIndexChanged.
                updateComboBox_Path(path, 1);
            }
            else
            {
                toolStripStatusLabel1.Text = "";
            }
            _okChanging = false;
        }

        /// <summary>
        /// Set output parameters equal to input
        /// </summary>
        private void button_Restore_Click(object sender, EventArgs e)
        {
            // The clone replaces the output object, so all output edits and any computed values
            // are dropped.
            _dfs2FileOut = _dfs2FileIn.Clone();
            if (_dfs2FileOut.FileName != null)
            {
                // Adds "_resampled" before the last extension. Example: "rain.v2.dfs2" splits into
                // rain, v2, dfs2 and gives "rain.v2_resampled.dfs2"; a name without a dot, such as
                // "rain", gives "rain_resampled.dfs2".
                string[] fileNameSplit = _dfs2FileIn.FileName.Split('.');
                _dfs2FileOut.FileName = fileNameSplit[0];
                if (fileNameSplit.Length > 1)
                {
                    int i = 1;
                    while (i < fileNameSplit.Length - 1)
                    {
                        _dfs2FileOut.FileName += "." + fileNameSplit[i];
                        i++;
                    }
                    _dfs2FileOut.FileName += "_resampled." + fileNameSplit[i];
                }
                else
                {
                    _dfs2FileOut.FileName += "_resampled.dfs2";
                }
            }
            textBox_NameOut.Text = _dfs2FileOut.FileName;
            // Both path combos hold the same list, so the input's index selects the input's
            // folder; the selection handler then copies it into the clone's FilePath.
            comboBox_PathOut.SelectedIndex = comboBox_PathIn.SelectedIndex;
            Refresh_Out();
            if (_dfs2FileOut.OkHeader)
            {
                toolStripStatusLabel1.Text = "Output dfs2 file set as default.";
            }
        }

        private void Refresh_Out()
        {
            // Shows _dfs2FileOut in the output boxes while _okChanging is true, so none of the
            // output TextChanged handlers run; the caller's value of the flag is put back at the
            // end.
            bool okChanging = _okChanging;
            _okChanging = true;
            if (_dfs2FileOut.OkHeader)
            {
                textBox_projOut.Text = _dfs2FileOut.ProjName;
                // The label uses only MapProjection.IsValid, while the projection text handler
                // also requires the projection's Name to equal the text.
                label_projValid.Text = DHI.Projections.MapProjection.IsValid(textBox_projOut.Text) ? "valid WKT" : "not valid WKT";
                textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
                textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
                textBox_oriOut.Text = _dfs2FileOut.Orientation.ToString();
                textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
                textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
                textBox_cellsizeOut.Text = (_dfs2FileOut.dX).ToString();
                textBox_nXOut.Text = _dfs2FileOut.nX.ToString("0");
                textBox_nYOut.Text = _dfs2FileOut.nY.ToString("0");
                textBox_NoDataOut.Text = _dfs2FileOut.NoDataValue.ToString();
                if (_dfs2FileOut.OkValues)
                {
                    // Both previews are drawn with the input's Vmin and Vmax, so the output
                    // colours use the input's scale.
                    _dfs2FileOut.GetPreview(pictureBoxOut.Width, pictureBoxOut.Height, _dfs2FileIn.Vmin, _dfs2FileIn.Vmax, _opColor);
                    pictureBoxOut.Image = _dfs2FileOut.Preview;
                }
                else
                {
                    pictureBoxOut.Image = null;
                }
                // ReadyForResampling(true) also enables Execute and Write; callers that need Write
                // off disable it after this call.
                ReadyForResampling(true);
            }
            else
            {
                textBox_projOut.Text = "";
                label_projValid.Text = "not valid WKT";
                textBox_lonOut.Text = "";
                textBox_latOut.Text = "";
                textBox_oriOut.Text = "";
                textBox_eastingOut.Text = "";
                textBox_northingOut.Text = "";
                textBox_cellsizeOut.Text = "";
                textBox_nXOut.Text = "";
                textBox_nYOut.Text = "";
                textBox_NoDataOut.Text = "";
                pictureBoxOut.Image = null;
                ReadyForResampling(false);
            }
            _okChanging = okChanging;
        }

        private void comboBox_RM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, with no _okChanging check: it rewrites the note and,
            // when an item is selected and its stored option differs, stores the new method for
            // that item and rewrites its line.
            if (comboBox_RM.SelectedIndex == 0)
            {
                textBox_RM_Description.Text = "Note: The Nearest Neighbor Method copies the existing values of"
                    + " neighbor cells. Thus, this method is recommended when the"
                    + " values are discrete.  An example is when the values represent"
                    + " classification codes.";
            }
            else if (comboBox_RM.SelectedIndex == 1)
            {
                textBox_RM_Description.Text = "Note: The Bilinear Method uses a quadratic interpolation"
                    + " (linear in both directions) from the values of neighbor cells. Thus,"
                    + " this method is recommended when the values"
                    + " vary continuously. ";
            }
            // _itemRmOption is null until the first successful read, e.g. when the constructor
            // selects index 0.
            if (_itemRmOption != null && comboBox_Items.SelectedIndex >= 0)
            {
                int j = comboBox_Items.SelectedIndex;
                if (_itemRmOption[j] != comboBox_RM.SelectedIndex)
                {
                    _itemRmOption[j] = comboBox_RM.SelectedIndex;
                    comboBox_Items.Items[j] = Get_line_comboBox_Items(j);
                }
            }
        }

        private void checkBox_Extrapolation_CheckedChanged(object sender, EventArgs e)
        {
            // Guarded, so the file read and comboBox_Items_SelectedIndexChanged do not touch the
            // arrays; any other change stores the new flag for the selected item only and rewrites
            // its line.
            if (!_okChanging)
            {
                int j = comboBox_Items.SelectedIndex;
                if (_itemExOption != null && j >= 0 && _itemExOption[j] != checkBox_Extrapolation.Checked)
                {
                    _itemExOption[j] = checkBox_Extrapolation.Checked;
                    comboBox_Items.Items[j] = Get_line_comboBox_Items(j);
                }
            }
        }

        private void textBox_projOut_TextChanged(object sender, EventArgs e)
        {
            // A text is accepted only when MapProjection.IsValid passes and a MapProjection built
            // from it reports a Name equal to the text, ignoring case. Accepted text updates
            // ProjName, clears the header and values and recomputes one origin from the other.
            if (!_okChanging)
            {
                bool validProj = DHI.Projections.MapProjection.IsValid(textBox_projOut.Text);
                if (validProj)
                {
                    DHI.Projections.MapProjection newProj = new DHI.Projections.MapProjection(textBox_projOut.Text, true);
                    validProj = newProj.Name.Equals(textBox_projOut.Text, StringComparison.OrdinalIgnoreCase);
                }
                if (validProj)
                {
                    _dfs2FileOut.ProjName = textBox_projOut.Text;
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    label_projValid.Text = "valid WKT";
                    ReadyForResampling(true);
                    // For "NON-UTM" easting and northing are kept and longitude and latitude
                    // recomputed from them; for any other projection longitude and latitude are
                    // kept and easting and northing recomputed.
                    if ("NON-UTM".Equals(_dfs2FileOut.ProjName, StringComparison.OrdinalIgnoreCase))
                    {
                        GeoOriginUpdate();
                    }
                    else
                    {
                        ProjOriginUpdate();
                    }
                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
                else
                {
                    label_projValid.Text = "not valid WKT";
                    ReadyForResampling(false);
                    // ReadyForResampling(false) made this box read-only as well; it is made
                    // editable again so the text can still be corrected.
                    textBox_projOut.ReadOnly = false;
                }
            }
        }

        private void textBox_lonOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.Longitude = System.Convert.ToDouble(textBox_lonOut.Text);
                }
                catch
                {
                    textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
                }
                finally
                {
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    ProjOriginUpdate();
                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }
        }

        /// <summary>
        /// Same pattern as the longitude handler: easting and northing are recomputed from the
        /// current longitude and the new latitude.
        /// </summary>
        private void textBox_latOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.Latitude = System.Convert.ToDouble(textBox_latOut.Text);
                }
                catch
                {
                    textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
                }
                finally
                {
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    ProjOriginUpdate();
                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }
        }

        /// <summary>
        /// An orientation change keeps both origins and only rebuilds the Cartography with the new
        /// orientation, from which Rotation takes OrientationProj.
        /// </summary>
        private void textBox_oriOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.Orientation = System.Convert.ToDouble(textBox_oriOut.Text);
                }
                catch
                {
                    textBox_oriOut.Text = _dfs2FileOut.Orientation.ToString();
                }
                finally
                {
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;

                    _dfs2FileOut.MzCart = new DHI.Projections.Cartography(_dfs2FileOut.ProjName, _dfs2FileOut.Longitude, _dfs2FileOut.Latitude, _dfs2FileOut.Orientation, true);
                    _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.OrientationProj;

                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }
        }

        /// <summary>
        /// Easting and northing edits keep the projection and recompute longitude and latitude
        /// through GeoOriginUpdate.
        /// </summary>
        private void textBox_eastingOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.Easting = System.Convert.ToDouble(textBox_eastingOut.Text);
                }
                catch
                {
                    textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
                }
                finally
                {
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    GeoOriginUpdate();
                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }
        }

        /// <summary>
        /// Same as the easting handler; GeoOriginUpdate uses the current easting together with the
        /// new northing.
        /// </summary>
        private void textBox_northingOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.Northing = System.Convert.ToDouble(textBox_northingOut.Text);
                }
                catch
                {
                    textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
                }
                finally
                {
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    GeoOriginUpdate();
                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }
        }

        /// <summary>
        /// Only a positive size is kept, stored as float, and dY is always set equal to dX.
        /// Example: typing "0" sets dX to 0, fails the check and puts back the earlier value and
        /// text; "250" sets dX and dY to 250 and clears OkHeader and OkValues.
        /// </summary>
        private void textBox_cellsizeOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                string old_value = _dfs2FileOut.dX.ToString();
                try
                {
                    _dfs2FileOut.dX = (float)System.Convert.ToDouble(textBox_cellsizeOut.Text);
                }
                catch
                {
                    textBox_cellsizeOut.Text = _dfs2FileOut.dX.ToString();
                }
                finally
                {
                    if (_dfs2FileOut.dX > 0)
                    {
                        _dfs2FileOut.dY = _dfs2FileOut.dX;
                        _dfs2FileOut.OkHeader = false;
                        button_Write.Enabled = false;
                        _dfs2FileOut.OkValues = false;
                        pictureBoxOut.Image = null;
                    }
                    else
                    {
                        // old_value is the text of dX taken before parsing, so converting it back
                        // gives the earlier value.
                        _dfs2FileOut.dX = (float)System.Convert.ToDouble(old_value);
                        _dfs2FileOut.dY = _dfs2FileOut.dX;
                        textBox_cellsizeOut.Text = old_value;
                    }
                }
            }
        }

        /// <summary>
        /// Only positive whole numbers are kept: ToInt32 rejects text such as "12.5" or an empty
        /// box, which resets the box, and 0 or a negative number puts back the earlier value.
        /// </summary>
        private void textBox_nXOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                string old_value = _dfs2FileOut.nX.ToString();
                try
                {
                    _dfs2FileOut.nX = System.Convert.ToInt32(textBox_nXOut.Text);
                }
                catch
                {
                    textBox_nXOut.Text = _dfs2FileOut.nX.ToString();
                }
                finally
                {
                    if (_dfs2FileOut.nX > 0)
                    {
                        _dfs2FileOut.OkHeader = false;
                        button_Write.Enabled = false;
                        _dfs2FileOut.OkValues = false;
                        pictureBoxOut.Image = null;
                    }
                    else
                    {
                        _dfs2FileOut.nX = System.Convert.ToInt32(old_value);
                        textBox_nXOut.Text = old_value;
                    }
                }
            }
        }

        /// <summary>
        /// Same checks as the nX handler, applied to nY.
        /// </summary>
        private void textBox_nYOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                string old_value = _dfs2FileOut.nY.ToString();
                try
                {
                    _dfs2FileOut.nY = System.Convert.ToInt32(textBox_nYOut.Text);
                }
                catch
                {
                    textBox_nYOut.Text = _dfs2FileOut.nY.ToString();
                }
                finally
                {
                    if (_dfs2FileOut.nY > 0)
                    {
                        _dfs2FileOut.nY = System.Convert.ToInt32(textBox_nYOut.Text);
                        _dfs2FileOut.OkHeader = false;
                        button_Write.Enabled = false;
                        _dfs2FileOut.OkValues = false;
                        pictureBoxOut.Image = null;
                    }
                    else
                    {
                        _dfs2FileOut.nY = System.Convert.ToInt32(old_value);
                        textBox_nYOut.Text = old_value;
                    }
                }
            }
        }

        /// <summary>
        /// Any number is accepted and stored as float; there is no range check here.
        /// </summary>
        private void textBox_NoDataOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _dfs2FileOut.NoDataValue = (float)System.Convert.ToDouble(textBox_NoDataOut.Text);
                }
                catch
                {
                    textBox_NoDataOut.Text = _dfs2FileOut.NoDataValue.ToString();
                }
                finally
                {
                    _dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    _dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }
        }

        private void comboBox_DateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves the scroll bar under the guard, so its own handler stays idle, copies the
            // index to kT on both grids and reloads through Update_item_time.
            if (!_okChanging)
            {
                _okChanging = true;
                hScrollBar_DateTime.Value = comboBox_DateTime.SelectedIndex;
                _okChanging = false;
                _dfs2FileIn.kT = comboBox_DateTime.SelectedIndex;
                _dfs2FileOut.kT = _dfs2FileIn.kT;
                Update_item_time();
            }
        }

        private void hScrollBar_DateTime_Scroll(object sender, ScrollEventArgs e)
        {
            // Setting the combo index runs comboBox_DateTime_SelectedIndexChanged, which does the
            // reading.
            if (!_okChanging)
            {
                comboBox_DateTime.SelectedIndex = hScrollBar_DateTime.Value;
            }
        }

        private void comboBox_Items_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the index to kI on both grids, enables the time combo only for items below
            // nI, shows the item's stored method and flag and reloads. The method and check box
            // handlers find those values already equal, so no item line is rewritten.
            if (!_okChanging)
            {
                _dfs2FileIn.kI = comboBox_Items.SelectedIndex;
                _dfs2FileOut.kI = _dfs2FileIn.kI;
                comboBox_DateTime.Enabled = (_dfs2FileIn.nT > 1 && _dfs2FileIn.kI < _dfs2FileIn.nI);
                comboBox_RM.SelectedIndex = _itemRmOption[_dfs2FileIn.kI];
                checkBox_Extrapolation.Checked = _itemExOption[_dfs2FileIn.kI];
                Update_item_time();
            }
        }

        private void Update_item_time()
        {
            // Reads the input matrix for the current kI and kT, calls GetParam before the preview
            // that passes Vmin and Vmax, and resamples again only when the output already holds
            // values. button_Write_Click relies on this: it keeps OkValues true while changing the
            // item, so each matrix is resampled before it is written. DoEvents lets the previews
            // paint and lets a pending Escape reach the key handler.
            _dfs2FileIn.ReadMatrix();
            _dfs2FileIn.GetParam();
            _dfs2FileIn.GetPreview(pictureBoxIn.Width, pictureBoxIn.Height, _dfs2FileIn.Vmin, _dfs2FileIn.Vmax, _opColor);
            pictureBoxIn.Image = _dfs2FileIn.Preview;
            if (_dfs2FileOut.OkValues)
            {
                button_Execute_Click(null, null);
            }
            else
            {
                pictureBoxOut.Image = null;
            }
            Application.DoEvents();
        }

        private string Get_line_comboBox_Items(int kI)
        {
            // Builds an item line from its description, the method text at its stored index and
            // the flag. Example: description "Rain", option 1, flag set gives "Rain; Bilinear
            // Interpolation with extrapolation".
            string ret = _itemDesc[kI] + "; " + comboBox_RM.Items[_itemRmOption[kI]];
            if (_itemExOption[kI])
            {
                ret += " with extrapolation";
            }
            else
            {
                ret += " without extrapolation";
            }
            return ret;
        }

        private void ProjOriginUpdate()
        {
            // Recomputes easting and northing from longitude and latitude with the output
            // projection; the out arguments write straight into the _dfs2FileOut members, and the
            // boxes are then set under the guard so their handlers do not run GeoOriginUpdate
            // back.
            DHI.Projections.MapProjection proj = new DHI.Projections.MapProjection(_dfs2FileOut.ProjName, true);
            proj.Geo2Proj(_dfs2FileOut.Longitude, _dfs2FileOut.Latitude, out _dfs2FileOut.Easting, out _dfs2FileOut.Northing);
            bool okChanging = _okChanging;
            _okChanging = true;
            textBox_eastingOut.Text = _dfs2FileOut.Easting.ToString();
            textBox_northingOut.Text = _dfs2FileOut.Northing.ToString();
            _okChanging = okChanging;

            _dfs2FileOut.MzCart = new DHI.Projections.Cartography(_dfs2FileOut.ProjName, _dfs2FileOut.Longitude, _dfs2FileOut.Latitude, _dfs2FileOut.Orientation, true);
            // Rotation comes from OrientationProj here, as in the orientation handler, while the
            // grid load uses ProjectionNorth.
            _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.OrientationProj;
        }

        private void GeoOriginUpdate()
        {
            // Reverse of ProjOriginUpdate: longitude and latitude come from easting and northing,
            // the boxes are set under the guard so their handlers do not run ProjOriginUpdate
            // back, and the Cartography is rebuilt from the new origin.
            DHI.Projections.MapProjection proj = new DHI.Projections.MapProjection(_dfs2FileOut.ProjName, true);
            proj.Proj2Geo(_dfs2FileOut.Easting, _dfs2FileOut.Northing, out _dfs2FileOut.Longitude, out _dfs2FileOut.Latitude);
            bool okChanging = _okChanging;
            _okChanging = true;
            textBox_lonOut.Text = _dfs2FileOut.Longitude.ToString();
            textBox_latOut.Text = _dfs2FileOut.Latitude.ToString();
            _okChanging = okChanging;

            _dfs2FileOut.MzCart = new DHI.Projections.Cartography(_dfs2FileOut.ProjName, _dfs2FileOut.Longitude, _dfs2FileOut.Latitude, _dfs2FileOut.Orientation, true);
            _dfs2FileOut.Rotation = _dfs2FileOut.MzCart.OrientationProj;
        }

        private void ReadyForResampling(bool okReadyForResampling)
        {
            // Locks or unlocks the ten output boxes together and gives Execute and Write the same
            // state; Restore and Load depend only on whether the input header was read.
            textBox_projOut.ReadOnly = !okReadyForResampling;
            textBox_lonOut.ReadOnly = !okReadyForResampling;
            textBox_latOut.ReadOnly = !okReadyForResampling;
            textBox_oriOut.ReadOnly = !okReadyForResampling;
            textBox_eastingOut.ReadOnly = !okReadyForResampling;
            textBox_northingOut.ReadOnly = !okReadyForResampling;
            textBox_cellsizeOut.ReadOnly = !okReadyForResampling;
            textBox_nXOut.ReadOnly = !okReadyForResampling;
            textBox_nYOut.ReadOnly = !okReadyForResampling;
            textBox_NoDataOut.ReadOnly = !okReadyForResampling;
            button_Restore.Enabled = _dfs2FileIn.OkHeader;
            button_Load.Enabled = _dfs2FileIn.OkHeader;
            button_Execute.Enabled = okReadyForResampling;
            button_Write.Enabled = okReadyForResampling;
        }

        private void button_Execute_Click(object sender, EventArgs e)
        {
            // Resamples the selected item of the input onto the output grid with that item's
            // stored method, then runs Extrapolation when its flag is set. A non-null event means
            // a button click and shows progress and result in the status bar; calls from code pass
            // null and leave it to the caller. The result is always logged, the header marked ok
            // and shown through Refresh_Out.
            string msg = "";
            int xI = comboBox_Items.SelectedIndex;
            if (_itemRmOption[xI] == 0)
            {
                msg = "NearestNeighbor resampling";
            }
            else if (_itemRmOption[xI] == 1)
            {
                msg = "Bilinear resampling";
            }
            if (e != null)
            {
                toolStripStatusLabel1.Text = msg + " ...";
                // DoEvents lets the status text paint before the resampling call starts.
                Application.DoEvents();
            }
            if (_itemRmOption[xI] == 0)
            {
                _dfs2FileOut.NearestNeighbor(_dfs2FileIn);
            }
            else if (_itemRmOption[xI] == 1)
            {
                _dfs2FileOut.Bilinear(_dfs2FileIn);
            }
            if (_itemExOption[xI])
            {
                _dfs2FileOut.Extrapolation();
                msg += " + extrapolation";
            }

            button_Write.Enabled = true;
            msg += " conducted.";
            if (e != null)
                toolStripStatusLabel1.Text = msg;
            // Example log line: " For item Rain; Bilinear Interpolation with extrapolation ->
            // Bilinear resampling + extrapolation conducted."
            _logfile.WriteLine(" For item " + comboBox_Items.Items[comboBox_Items.SelectedIndex] + " -> " + msg);
            _dfs2FileOut.OkHeader = true;
            Refresh_Out();
        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            // Writes every item and time step to the output file. All input and output box values
            // are logged first. Resampling is not called directly: the loops change the item and
            // time selectors and let Update_item_time call button_Execute_Click, because OkValues
            // is true.
            _okEscPressed = false;
            toolStripStatusLabel1.Text = "Creating resampled file ...";
            Application.DoEvents();

            // The log is opened with the output file's folder and name.
            _logfile.Open(_dfs2FileOut.FilePath, _dfs2FileOut.FileName, "Log file created by Resample_dfs2_files.exe");
            _logfile.WriteLine("Input dfs2 file parameters:");
            _logfile.WriteLine(label_NameIn.Text + " " + textBox_NameIn.Text);
            _logfile.WriteLine(label_PathIn.Text + " " + comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex]);
            _logfile.WriteLine(label_projIn.Text + " " + textBox_projIn.Text);
            _logfile.WriteLine(label_lonIn.Text + " " + textBox_lonIn.Text);
            _logfile.WriteLine(label_latIn.Text + " " + textBox_latIn.Text);
            _logfile.WriteLine(label_oriIn.Text + " " + textBox_oriIn.Text);
            _logfile.WriteLine(label_eastingIn.Text + " " + textBox_eastingIn.Text);
            _logfile.WriteLine(label_northingIn.Text + " " + textBox_northingIn.Text);
            _logfile.WriteLine(label_cellsizeIn.Text + " " + textBox_cellsizeIn.Text);
            _logfile.WriteLine(label_nXIn.Text + " " + textBox_nXIn.Text);
            _logfile.WriteLine(label_nYIn.Text + " " + textBox_nYIn.Text);
            _logfile.WriteLine(label_NoDataIn.Text + " " + textBox_NoDataIn.Text);
            _logfile.WriteLine("Output dfs2 file parameters:");
            _logfile.WriteLine(label_NameOut.Text + " " + textBox_NameOut.Text);
            _logfile.WriteLine(label_PathOut.Text + " " + comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex]);
            _logfile.WriteLine(label_projOut.Text + " " + textBox_projOut.Text);
            _logfile.WriteLine(label_lonOut.Text + " " + textBox_lonOut.Text);
            _logfile.WriteLine(label_latOut.Text + " " + textBox_latOut.Text);
            _logfile.WriteLine(label_oriOut.Text + " " + textBox_oriOut.Text);
            _logfile.WriteLine(label_eastingOut.Text + " " + textBox_eastingOut.Text);
            _logfile.WriteLine(label_northingOut.Text + " " + textBox_northingOut.Text);
            _logfile.WriteLine(label_cellsizeOut.Text + " " + textBox_cellsizeOut.Text);
            _logfile.WriteLine(label_nXOut.Text + " " + textBox_nXOut.Text);
            _logfile.WriteLine(label_nYOut.Text + " " + textBox_nYOut.Text);
            _logfile.WriteLine(label_NoDataOut.Text + " " + textBox_NoDataOut.Text);

            // The controls are disabled for the whole write so that no item, time or grid field
            // can change between steps. The form keeps the focus, so Escape still reaches it.
            // Every return path must re-enable them.
            foreach (Control c in Controls) c.Enabled = false;
            Focus();
            _currentRegistration.VerifyCodeInFile();
            // When CreateEmptyFile returns false the branch below logs and shows the file name and
            // folder.
            if (_dfs2FileOut.CreateEmptyFile("Output from resampling " + _dfs2FileIn.FileName, "Resampling dfs2 files", 0, false, false))
            {
                _dfs2FileOut.OkValues = true;
                int progress = 0;
                // One step per ListIs item plus one per ListI item and time step. Example: nI 2,
                // nT 10, nIs 1 gives 21 steps; after the first step the bar shows 1*100/21 = 4,
                // after the last 100. The division only runs inside the loops, so nsteps is above
                // 0 whenever it is used.
                int nsteps = _dfs2FileIn.nI*_dfs2FileIn.nT + _dfs2FileIn.nIs;
                // Items from ListIs come first, one matrix each, written before Builder.GetFile is
                // called.
                for (int i = 0; i < _dfs2FileIn.nIs; i++)
                {
                    if (abortOnEscape()) return;
                    // When the wanted item is already selected no SelectedIndexChanged event
                    // fires, so Update_item_time is called directly; otherwise the selection
                    // change triggers it.
                    if (comboBox_Items.SelectedIndex == _dfs2FileIn.nI + i)
                    {
                        Update_item_time();
                    }
                    else
                    {
                        comboBox_Items.SelectedIndex = _dfs2FileIn.nI + i;
                    }
                    if (_dfs2FileOut.OkValues)
                    {
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                    }
                    progress++;
                    toolStripProgressBar_Resample_dfs2_files.Value = (progress * 100) / nsteps;
                }
                // The file object taken from the builder here is the one written to in the time
                // loop and closed at the end.
                _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();
                DateTime d0 = DateTime.Now;
                for (int j = 0; j < _dfs2FileIn.nT; j++)
                {
                    // OkValues is false while the time index changes, so the date handler only
                    // reads the input for the current item; it is set true again so the item loop
                    // below resamples each item for this time step.
                    _dfs2FileOut.OkValues = false;
                    comboBox_DateTime.SelectedIndex = j;
                    _dfs2FileOut.OkValues = true;
                    string msg = "Processsing dfs2 file time step " + (j + 1).ToString("0") + "/" + _dfs2FileIn.nT.ToString("0");
                    // The estimate is added from the second step on, with j steps finished since
                    // d0.
                    if (j > 0) msg += ". Remaining " + Math0D.GetRemainingTime(j, _dfs2FileIn.nT, d0);
                    msg += "...";
                    toolStripStatusLabel1.Text = msg;
                    Application.DoEvents();
                    _logfile.WriteLine(msg);
                    for (int i = 0; i < _dfs2FileIn.nI; i++)
                    {
                        // Checked before each item. On abort the method returns without closing
                        // the log or the output file object here; abortOnEscape closes both dfs2
                        // files and re-enables the controls.
                        if (abortOnEscape()) return;
                        if (comboBox_Items.SelectedIndex == i)
                        {
                            Update_item_time();
                        }
                        else
                        {
                            comboBox_Items.SelectedIndex = i;
                        }
                        if (_dfs2FileOut.OkValues)
                        {
                            _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                        }
                        progress++;
                        toolStripProgressBar_Resample_dfs2_files.Value = (progress * 100) / nsteps;
                    }
                }
                _dfs2FileOut.Dfs2File.Close();
                _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                toolStripStatusLabel1.Text = "File created.";
                // Shown only without full functionality and when either side exceeds 50, e.g. a
                // 128 by 234 grid.
                if (!_currentRegistration.OkFullFunctionality && (_dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree))
                {
                    MessageBox.Show("Only the first " + _nMaxFree.ToString() + "x" + _nMaxFree.ToString() + " values were saved.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                _UT.nExecutions += 1;
            }
            else
            {
                string msg = "Failed attempt to create file";
                toolStripStatusLabel1.Text = msg + ".";
                msg += " " + _dfs2FileOut.FileName + Environment.NewLine + "In folder " + _dfs2FileOut.FilePath;
                _logfile.WriteLine(msg);
                MessageBox.Show(msg, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Close gets false in batch mode.
            _logfile.Close(!_quietMode);
            foreach (Control c in Controls) c.Enabled = true;
        }

        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A user pick of a recent input folder clears the name and opens the browse dialog in
            // that folder; selection changes made by code are skipped by the guard.
            if (!_okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }
        }

        private void comboBox_PathOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No guard here: every selection change, including those from updateComboBox_Path and
            // button_Restore_Click, sets the output folder.
            _dfs2FileOut.FilePath = comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
        }

        private void FormResample_dfs2_files_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both dfs2 objects are closed whenever the form closes, including right after loading
            // in batch mode.
            _dfs2FileIn.Close();
            _dfs2FileOut.Close();
            _UT.Record();
        }
        /// <summary>
        /// Aborts if user pressed Escape.
        /// </summary>
        /// <returns></returns>
        private bool abortOnEscape()
        {
            // Set from the key handler. The flag is cleared at the start of each write.
            if (_okEscPressed)
            {
                _dfs2FileIn.Close();
                _dfs2FileOut.Close();
                toolStripStatusLabel1.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");
                // Controls are re-enabled here because button_Write_Click returns at once after a
                // true result and skips its own re-enable.
                foreach (Control c in Controls) c.Enabled = true;
                return true;
            }
            return false;
        }

        private void FormResample_dfs2_files_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form gets Escape even when a child
            // control has focus; during a write the key is only seen while messages are pumped,
            // through the DoEvents calls in the loop and in Update_item_time.
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container components; the form's
            // child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls; names ending In or Out belong to the input and output group
        /// boxes, whose values the write handler logs line by line through the matching labels.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox_In;
        private System.Windows.Forms.PictureBox pictureBoxIn;
        private System.Windows.Forms.TextBox textBox_oriIn;
        private System.Windows.Forms.TextBox textBox_latIn;
        private System.Windows.Forms.TextBox textBox_lonIn;
        private System.Windows.Forms.Label label_oriIn;
        private System.Windows.Forms.Label label_latIn;
        private System.Windows.Forms.Label label_lonIn;
        private System.Windows.Forms.TextBox textBox_NoDataIn;
        private System.Windows.Forms.TextBox textBox_cellsizeIn;
        private System.Windows.Forms.TextBox textBox_northingIn;
        private System.Windows.Forms.TextBox textBox_eastingIn;
        private System.Windows.Forms.TextBox textBox_nYIn;
        private System.Windows.Forms.TextBox textBox_nXIn;
        private System.Windows.Forms.Label label_NoDataIn;
        private System.Windows.Forms.Label label_cellsizeIn;
        private System.Windows.Forms.Label label_northingIn;
        private System.Windows.Forms.Label label_eastingIn;
        private System.Windows.Forms.Label label_nYIn;
        private System.Windows.Forms.Label label_nXIn;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.TextBox textBox_NameIn;
        private System.Windows.Forms.Button button_FileIn;
        private System.Windows.Forms.Label label_NameIn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_Resample_dfs2_files;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileOut;
        private System.Windows.Forms.TextBox textBox_RM_Description;
        private System.Windows.Forms.ComboBox comboBox_RM;
        private System.Windows.Forms.Label label_RM;
        private System.Windows.Forms.Button button_Execute;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.Button button_Restore;
        private System.Windows.Forms.TextBox textBox_projIn;
        private System.Windows.Forms.Label label_projIn;
        private System.Windows.Forms.GroupBox groupBoxOut;
        private System.Windows.Forms.TextBox textBox_projOut;
        private System.Windows.Forms.Label label_projOut;
        private System.Windows.Forms.PictureBox pictureBoxOut;
        private System.Windows.Forms.TextBox textBox_oriOut;
        private System.Windows.Forms.TextBox textBox_latOut;
        private System.Windows.Forms.TextBox textBox_lonOut;
        private System.Windows.Forms.Label label_oriOut;
        private System.Windows.Forms.Label label_latOut;
        private System.Windows.Forms.Label label_lonOut;
        private System.Windows.Forms.TextBox textBox_NoDataOut;
        private System.Windows.Forms.TextBox textBox_cellsizeOut;
        private System.Windows.Forms.TextBox textBox_northingOut;
        private System.Windows.Forms.TextBox textBox_eastingOut;
        private System.Windows.Forms.TextBox textBox_nYOut;
        private System.Windows.Forms.TextBox textBox_nXOut;
        private System.Windows.Forms.Label label_NoDataOut;
        private System.Windows.Forms.Label label_cellsizeOut;
        private System.Windows.Forms.Label label_northingOut;
        private System.Windows.Forms.Label label_eastingOut;
        private System.Windows.Forms.Label label_nYOut;
        private System.Windows.Forms.Label label_nXOut;
        private System.Windows.Forms.Label label_PathOut;
        private System.Windows.Forms.TextBox textBox_NameOut;
        private System.Windows.Forms.Button button_FileOut;
        private System.Windows.Forms.Label label_NameOut;
        private System.Windows.Forms.Label label_DateTime;
        private System.Windows.Forms.ComboBox comboBox_Items;
        private System.Windows.Forms.Label label_Items;
        private System.Windows.Forms.GroupBox groupBox_Navigation;
        private System.Windows.Forms.ComboBox comboBox_DateTime;
        private System.Windows.Forms.Label label_m3;
        private System.Windows.Forms.Label label_m2;
        private System.Windows.Forms.Label label_m1;
        private System.Windows.Forms.Label label_deg3;
        private System.Windows.Forms.Label label_deg2;
        private System.Windows.Forms.Label label_deg1;
        private System.Windows.Forms.Label label_m6;
        private System.Windows.Forms.Label label_deg6;
        private System.Windows.Forms.Label label_m5;
        private System.Windows.Forms.Label label_m4;
        private System.Windows.Forms.Label label_deg5;
        private System.Windows.Forms.Label label_deg4;
        private System.Windows.Forms.CheckBox checkBox_Extrapolation;
        private System.Windows.Forms.Label label_projValid;
        private System.Windows.Forms.HScrollBar hScrollBar_DateTime;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        private System.Windows.Forms.ComboBox comboBox_PathOut;
        private System.Windows.Forms.Button button_Load;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates, lays out and wires the controls. Settings the code relies on: comboBox_RM lists
        /// Nearest Neighbor then Bilinear Interpolation, giving option indices 0 and 1; the
        /// extrapolation box starts checked; the output boxes start read-only; the output dialog
        /// accepts new names; KeyPreview lets the form see Escape; equal minimum and maximum sizes
        /// keep the layout fixed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResample_dfs2_files));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_In = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.label_m3 = new System.Windows.Forms.Label();
            this.label_m2 = new System.Windows.Forms.Label();
            this.label_m1 = new System.Windows.Forms.Label();
            this.label_deg3 = new System.Windows.Forms.Label();
            this.label_deg2 = new System.Windows.Forms.Label();
            this.label_deg1 = new System.Windows.Forms.Label();
            this.textBox_projIn = new System.Windows.Forms.TextBox();
            this.label_projIn = new System.Windows.Forms.Label();
            this.pictureBoxIn = new System.Windows.Forms.PictureBox();
            this.textBox_oriIn = new System.Windows.Forms.TextBox();
            this.textBox_latIn = new System.Windows.Forms.TextBox();
            this.textBox_lonIn = new System.Windows.Forms.TextBox();
            this.label_oriIn = new System.Windows.Forms.Label();
            this.label_latIn = new System.Windows.Forms.Label();
            this.label_lonIn = new System.Windows.Forms.Label();
            this.textBox_NoDataIn = new System.Windows.Forms.TextBox();
            this.textBox_cellsizeIn = new System.Windows.Forms.TextBox();
            this.textBox_northingIn = new System.Windows.Forms.TextBox();
            this.textBox_eastingIn = new System.Windows.Forms.TextBox();
            this.textBox_nYIn = new System.Windows.Forms.TextBox();
            this.textBox_nXIn = new System.Windows.Forms.TextBox();
            this.label_NoDataIn = new System.Windows.Forms.Label();
            this.label_cellsizeIn = new System.Windows.Forms.Label();
            this.label_northingIn = new System.Windows.Forms.Label();
            this.label_eastingIn = new System.Windows.Forms.Label();
            this.label_nYIn = new System.Windows.Forms.Label();
            this.label_nXIn = new System.Windows.Forms.Label();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.textBox_NameIn = new System.Windows.Forms.TextBox();
            this.button_FileIn = new System.Windows.Forms.Button();
            this.label_NameIn = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar_Resample_dfs2_files = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_FileOut = new System.Windows.Forms.OpenFileDialog();
            this.textBox_RM_Description = new System.Windows.Forms.TextBox();
            this.comboBox_RM = new System.Windows.Forms.ComboBox();
            this.label_RM = new System.Windows.Forms.Label();
            this.button_Execute = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.button_Restore = new System.Windows.Forms.Button();
            this.groupBoxOut = new System.Windows.Forms.GroupBox();
            this.comboBox_PathOut = new System.Windows.Forms.ComboBox();
            this.label_projValid = new System.Windows.Forms.Label();
            this.label_m6 = new System.Windows.Forms.Label();
            this.label_deg6 = new System.Windows.Forms.Label();
            this.label_m5 = new System.Windows.Forms.Label();
            this.label_m4 = new System.Windows.Forms.Label();
            this.label_deg5 = new System.Windows.Forms.Label();
            this.label_deg4 = new System.Windows.Forms.Label();
            this.textBox_projOut = new System.Windows.Forms.TextBox();
            this.label_projOut = new System.Windows.Forms.Label();
            this.pictureBoxOut = new System.Windows.Forms.PictureBox();
            this.textBox_oriOut = new System.Windows.Forms.TextBox();
            this.textBox_latOut = new System.Windows.Forms.TextBox();
            this.textBox_lonOut = new System.Windows.Forms.TextBox();
            this.label_oriOut = new System.Windows.Forms.Label();
            this.label_latOut = new System.Windows.Forms.Label();
            this.label_lonOut = new System.Windows.Forms.Label();
            this.textBox_NoDataOut = new System.Windows.Forms.TextBox();
            this.textBox_cellsizeOut = new System.Windows.Forms.TextBox();
            this.textBox_northingOut = new System.Windows.Forms.TextBox();
            this.textBox_eastingOut = new System.Windows.Forms.TextBox();
            this.textBox_nYOut = new System.Windows.Forms.TextBox();
            this.textBox_nXOut = new System.Windows.Forms.TextBox();
            this.label_NoDataOut = new System.Windows.Forms.Label();
            this.label_cellsizeOut = new System.Windows.Forms.Label();
            this.label_northingOut = new System.Windows.Forms.Label();
            this.label_eastingOut = new System.Windows.Forms.Label();
            this.label_nYOut = new System.Windows.Forms.Label();
            this.label_nXOut = new System.Windows.Forms.Label();
            this.label_PathOut = new System.Windows.Forms.Label();
            this.textBox_NameOut = new System.Windows.Forms.TextBox();
            this.button_FileOut = new System.Windows.Forms.Button();
            this.label_NameOut = new System.Windows.Forms.Label();
            this.label_DateTime = new System.Windows.Forms.Label();
            this.comboBox_Items = new System.Windows.Forms.ComboBox();
            this.label_Items = new System.Windows.Forms.Label();
            this.groupBox_Navigation = new System.Windows.Forms.GroupBox();
            this.hScrollBar_DateTime = new System.Windows.Forms.HScrollBar();
            this.checkBox_Extrapolation = new System.Windows.Forms.CheckBox();
            this.comboBox_DateTime = new System.Windows.Forms.ComboBox();
            this.button_Load = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.groupBox_In.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIn)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBoxOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOut)).BeginInit();
            this.groupBox_Navigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(771, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // groupBox_In
            // 
            this.groupBox_In.Controls.Add(this.comboBox_PathIn);
            this.groupBox_In.Controls.Add(this.label_m3);
            this.groupBox_In.Controls.Add(this.label_m2);
            this.groupBox_In.Controls.Add(this.label_m1);
            this.groupBox_In.Controls.Add(this.label_deg3);
            this.groupBox_In.Controls.Add(this.label_deg2);
            this.groupBox_In.Controls.Add(this.label_deg1);
            this.groupBox_In.Controls.Add(this.textBox_projIn);
            this.groupBox_In.Controls.Add(this.label_projIn);
            this.groupBox_In.Controls.Add(this.pictureBoxIn);
            this.groupBox_In.Controls.Add(this.textBox_oriIn);
            this.groupBox_In.Controls.Add(this.textBox_latIn);
            this.groupBox_In.Controls.Add(this.textBox_lonIn);
            this.groupBox_In.Controls.Add(this.label_oriIn);
            this.groupBox_In.Controls.Add(this.label_latIn);
            this.groupBox_In.Controls.Add(this.label_lonIn);
            this.groupBox_In.Controls.Add(this.textBox_NoDataIn);
            this.groupBox_In.Controls.Add(this.textBox_cellsizeIn);
            this.groupBox_In.Controls.Add(this.textBox_northingIn);
            this.groupBox_In.Controls.Add(this.textBox_eastingIn);
            this.groupBox_In.Controls.Add(this.textBox_nYIn);
            this.groupBox_In.Controls.Add(this.textBox_nXIn);
            this.groupBox_In.Controls.Add(this.label_NoDataIn);
            this.groupBox_In.Controls.Add(this.label_cellsizeIn);
            this.groupBox_In.Controls.Add(this.label_northingIn);
            this.groupBox_In.Controls.Add(this.label_eastingIn);
            this.groupBox_In.Controls.Add(this.label_nYIn);
            this.groupBox_In.Controls.Add(this.label_nXIn);
            this.groupBox_In.Controls.Add(this.label_PathIn);
            this.groupBox_In.Controls.Add(this.textBox_NameIn);
            this.groupBox_In.Controls.Add(this.button_FileIn);
            this.groupBox_In.Controls.Add(this.label_NameIn);
            this.groupBox_In.Location = new System.Drawing.Point(11, 27);
            this.groupBox_In.Name = "groupBox_In";
            this.groupBox_In.Size = new System.Drawing.Size(750, 167);
            this.groupBox_In.TabIndex = 1;
            this.groupBox_In.TabStop = false;
            this.groupBox_In.Text = "Input dfs2 File";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(67, 45);
            this.comboBox_PathIn.MaxDropDownItems = 4;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(489, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // label_m3
            // 
            this.label_m3.AutoSize = true;
            this.label_m3.Location = new System.Drawing.Point(406, 143);
            this.label_m3.Name = "label_m3";
            this.label_m3.Size = new System.Drawing.Size(15, 13);
            this.label_m3.TabIndex = 17;
            this.label_m3.Text = "m";
            // 
            // label_m2
            // 
            this.label_m2.AutoSize = true;
            this.label_m2.Location = new System.Drawing.Point(406, 121);
            this.label_m2.Name = "label_m2";
            this.label_m2.Size = new System.Drawing.Size(15, 13);
            this.label_m2.TabIndex = 16;
            this.label_m2.Text = "m";
            // 
            // label_m1
            // 
            this.label_m1.AutoSize = true;
            this.label_m1.Location = new System.Drawing.Point(406, 97);
            this.label_m1.Name = "label_m1";
            this.label_m1.Size = new System.Drawing.Size(15, 13);
            this.label_m1.TabIndex = 15;
            this.label_m1.Text = "m";
            // 
            // label_deg3
            // 
            this.label_deg3.AutoSize = true;
            this.label_deg3.Location = new System.Drawing.Point(223, 144);
            this.label_deg3.Name = "label_deg3";
            this.label_deg3.Size = new System.Drawing.Size(25, 13);
            this.label_deg3.TabIndex = 14;
            this.label_deg3.Text = "deg";
            // 
            // label_deg2
            // 
            this.label_deg2.AutoSize = true;
            this.label_deg2.Location = new System.Drawing.Point(223, 121);
            this.label_deg2.Name = "label_deg2";
            this.label_deg2.Size = new System.Drawing.Size(25, 13);
            this.label_deg2.TabIndex = 0;
            this.label_deg2.Text = "deg";
            // 
            // label_deg1
            // 
            this.label_deg1.AutoSize = true;
            this.label_deg1.Location = new System.Drawing.Point(223, 98);
            this.label_deg1.Name = "label_deg1";
            this.label_deg1.Size = new System.Drawing.Size(25, 13);
            this.label_deg1.TabIndex = 0;
            this.label_deg1.Text = "deg";
            // 
            // textBox_projIn
            // 
            this.textBox_projIn.Location = new System.Drawing.Point(151, 71);
            this.textBox_projIn.Name = "textBox_projIn";
            this.textBox_projIn.ReadOnly = true;
            this.textBox_projIn.Size = new System.Drawing.Size(255, 20);
            this.textBox_projIn.TabIndex = 4;
            // 
            // label_projIn
            // 
            this.label_projIn.AutoSize = true;
            this.label_projIn.Location = new System.Drawing.Point(64, 74);
            this.label_projIn.Name = "label_projIn";
            this.label_projIn.Size = new System.Drawing.Size(81, 13);
            this.label_projIn.TabIndex = 0;
            this.label_projIn.Text = "Map Projection:";
            // 
            // pictureBoxIn
            // 
            this.pictureBoxIn.Location = new System.Drawing.Point(562, 11);
            this.pictureBoxIn.Name = "pictureBoxIn";
            this.pictureBoxIn.Size = new System.Drawing.Size(180, 150);
            this.pictureBoxIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxIn.TabIndex = 13;
            this.pictureBoxIn.TabStop = false;
            // 
            // textBox_oriIn
            // 
            this.textBox_oriIn.Location = new System.Drawing.Point(123, 140);
            this.textBox_oriIn.Name = "textBox_oriIn";
            this.textBox_oriIn.ReadOnly = true;
            this.textBox_oriIn.Size = new System.Drawing.Size(100, 20);
            this.textBox_oriIn.TabIndex = 7;
            // 
            // textBox_latIn
            // 
            this.textBox_latIn.Location = new System.Drawing.Point(123, 117);
            this.textBox_latIn.Name = "textBox_latIn";
            this.textBox_latIn.ReadOnly = true;
            this.textBox_latIn.Size = new System.Drawing.Size(100, 20);
            this.textBox_latIn.TabIndex = 6;
            // 
            // textBox_lonIn
            // 
            this.textBox_lonIn.Location = new System.Drawing.Point(123, 94);
            this.textBox_lonIn.Name = "textBox_lonIn";
            this.textBox_lonIn.ReadOnly = true;
            this.textBox_lonIn.Size = new System.Drawing.Size(100, 20);
            this.textBox_lonIn.TabIndex = 5;
            // 
            // label_oriIn
            // 
            this.label_oriIn.AutoSize = true;
            this.label_oriIn.Location = new System.Drawing.Point(64, 144);
            this.label_oriIn.Name = "label_oriIn";
            this.label_oriIn.Size = new System.Drawing.Size(61, 13);
            this.label_oriIn.TabIndex = 0;
            this.label_oriIn.Text = "Orientation:";
            // 
            // label_latIn
            // 
            this.label_latIn.AutoSize = true;
            this.label_latIn.Location = new System.Drawing.Point(64, 121);
            this.label_latIn.Name = "label_latIn";
            this.label_latIn.Size = new System.Drawing.Size(48, 13);
            this.label_latIn.TabIndex = 0;
            this.label_latIn.Text = "Latitude:";
            // 
            // label_lonIn
            // 
            this.label_lonIn.AutoSize = true;
            this.label_lonIn.Location = new System.Drawing.Point(64, 98);
            this.label_lonIn.Name = "label_lonIn";
            this.label_lonIn.Size = new System.Drawing.Size(57, 13);
            this.label_lonIn.TabIndex = 0;
            this.label_lonIn.Text = "Longitude:";
            // 
            // textBox_NoDataIn
            // 
            this.textBox_NoDataIn.Location = new System.Drawing.Point(506, 140);
            this.textBox_NoDataIn.Name = "textBox_NoDataIn";
            this.textBox_NoDataIn.ReadOnly = true;
            this.textBox_NoDataIn.Size = new System.Drawing.Size(50, 20);
            this.textBox_NoDataIn.TabIndex = 13;
            // 
            // textBox_cellsizeIn
            // 
            this.textBox_cellsizeIn.Location = new System.Drawing.Point(306, 140);
            this.textBox_cellsizeIn.Name = "textBox_cellsizeIn";
            this.textBox_cellsizeIn.ReadOnly = true;
            this.textBox_cellsizeIn.Size = new System.Drawing.Size(100, 20);
            this.textBox_cellsizeIn.TabIndex = 10;
            // 
            // textBox_northingIn
            // 
            this.textBox_northingIn.Location = new System.Drawing.Point(306, 117);
            this.textBox_northingIn.Name = "textBox_northingIn";
            this.textBox_northingIn.ReadOnly = true;
            this.textBox_northingIn.Size = new System.Drawing.Size(100, 20);
            this.textBox_northingIn.TabIndex = 9;
            // 
            // textBox_eastingIn
            // 
            this.textBox_eastingIn.Location = new System.Drawing.Point(306, 94);
            this.textBox_eastingIn.Name = "textBox_eastingIn";
            this.textBox_eastingIn.ReadOnly = true;
            this.textBox_eastingIn.Size = new System.Drawing.Size(100, 20);
            this.textBox_eastingIn.TabIndex = 8;
            // 
            // textBox_nYIn
            // 
            this.textBox_nYIn.Location = new System.Drawing.Point(506, 117);
            this.textBox_nYIn.Name = "textBox_nYIn";
            this.textBox_nYIn.ReadOnly = true;
            this.textBox_nYIn.Size = new System.Drawing.Size(50, 20);
            this.textBox_nYIn.TabIndex = 12;
            // 
            // textBox_nXIn
            // 
            this.textBox_nXIn.Location = new System.Drawing.Point(506, 94);
            this.textBox_nXIn.Name = "textBox_nXIn";
            this.textBox_nXIn.ReadOnly = true;
            this.textBox_nXIn.Size = new System.Drawing.Size(50, 20);
            this.textBox_nXIn.TabIndex = 11;
            // 
            // label_NoDataIn
            // 
            this.label_NoDataIn.AutoSize = true;
            this.label_NoDataIn.Location = new System.Drawing.Point(428, 144);
            this.label_NoDataIn.Name = "label_NoDataIn";
            this.label_NoDataIn.Size = new System.Drawing.Size(77, 13);
            this.label_NoDataIn.TabIndex = 0;
            this.label_NoDataIn.Text = "No data value:";
            // 
            // label_cellsizeIn
            // 
            this.label_cellsizeIn.AutoSize = true;
            this.label_cellsizeIn.Location = new System.Drawing.Point(257, 144);
            this.label_cellsizeIn.Name = "label_cellsizeIn";
            this.label_cellsizeIn.Size = new System.Drawing.Size(48, 13);
            this.label_cellsizeIn.TabIndex = 0;
            this.label_cellsizeIn.Text = "Cell size:";
            // 
            // label_northingIn
            // 
            this.label_northingIn.AutoSize = true;
            this.label_northingIn.Location = new System.Drawing.Point(257, 121);
            this.label_northingIn.Name = "label_northingIn";
            this.label_northingIn.Size = new System.Drawing.Size(50, 13);
            this.label_northingIn.TabIndex = 0;
            this.label_northingIn.Text = "Northing:";
            // 
            // label_eastingIn
            // 
            this.label_eastingIn.AutoSize = true;
            this.label_eastingIn.Location = new System.Drawing.Point(257, 98);
            this.label_eastingIn.Name = "label_eastingIn";
            this.label_eastingIn.Size = new System.Drawing.Size(45, 13);
            this.label_eastingIn.TabIndex = 0;
            this.label_eastingIn.Text = "Easting:";
            // 
            // label_nYIn
            // 
            this.label_nYIn.AutoSize = true;
            this.label_nYIn.Location = new System.Drawing.Point(473, 121);
            this.label_nYIn.Name = "label_nYIn";
            this.label_nYIn.Size = new System.Drawing.Size(23, 13);
            this.label_nYIn.TabIndex = 0;
            this.label_nYIn.Text = "nY:";
            // 
            // label_nXIn
            // 
            this.label_nXIn.AutoSize = true;
            this.label_nXIn.Location = new System.Drawing.Point(473, 98);
            this.label_nXIn.Name = "label_nXIn";
            this.label_nXIn.Size = new System.Drawing.Size(23, 13);
            this.label_nXIn.TabIndex = 0;
            this.label_nXIn.Text = "nX:";
            // 
            // label_PathIn
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 51);
            this.label_PathIn.Name = "label_PathIn";
            this.label_PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn.TabIndex = 0;
            this.label_PathIn.Text = "Path:";
            // 
            // textBox_NameIn
            // 
            this.textBox_NameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameIn.Name = "textBox_NameIn";
            this.textBox_NameIn.ReadOnly = true;
            this.textBox_NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_NameIn.TabIndex = 1;
            // 
            // button_FileIn
            // 
            this.button_FileIn.Location = new System.Drawing.Point(511, 19);
            this.button_FileIn.Name = "button_FileIn";
            this.button_FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn.TabIndex = 2;
            this.button_FileIn.Text = "...";
            this.button_FileIn.UseVisualStyleBackColor = true;
            this.button_FileIn.Click += new System.EventHandler(this.button_FileIn_Click);
            // 
            // label_NameIn
            // 
            this.label_NameIn.AutoSize = true;
            this.label_NameIn.Location = new System.Drawing.Point(8, 25);
            this.label_NameIn.Name = "label_NameIn";
            this.label_NameIn.Size = new System.Drawing.Size(57, 13);
            this.label_NameIn.TabIndex = 0;
            this.label_NameIn.Text = "File Name:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar_Resample_dfs2_files,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 515);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(771, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar_Resample_dfs2_files
            // 
            this.toolStripProgressBar_Resample_dfs2_files.Name = "toolStripProgressBar_Resample_dfs2_files";
            this.toolStripProgressBar_Resample_dfs2_files.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_FileIn.FileName = "*.dfs2";
            this.openFileDialog_FileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_FileIn.Title = "dfs2 file to process";
            // 
            // openFileDialog_FileOut
            // 
            this.openFileDialog_FileOut.CheckFileExists = false;
            this.openFileDialog_FileOut.DefaultExt = "*.dfs2";
            this.openFileDialog_FileOut.FileName = "*.dfs2";
            this.openFileDialog_FileOut.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_FileOut.Title = "dfs2 file name to save";
            // 
            // textBox_RM_Description
            // 
            this.textBox_RM_Description.Location = new System.Drawing.Point(11, 95);
            this.textBox_RM_Description.Multiline = true;
            this.textBox_RM_Description.Name = "textBox_RM_Description";
            this.textBox_RM_Description.ReadOnly = true;
            this.textBox_RM_Description.Size = new System.Drawing.Size(545, 35);
            this.textBox_RM_Description.TabIndex = 44;
            // 
            // comboBox_RM
            // 
            this.comboBox_RM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RM.FormattingEnabled = true;
            this.comboBox_RM.Items.AddRange(new object[] {
            "Nearest Neighbor",
            "Bilinear Interpolation"});
            this.comboBox_RM.Location = new System.Drawing.Point(184, 67);
            this.comboBox_RM.MaxDropDownItems = 2;
            this.comboBox_RM.Name = "comboBox_RM";
            this.comboBox_RM.Size = new System.Drawing.Size(140, 21);
            this.comboBox_RM.TabIndex = 43;
            this.comboBox_RM.SelectedIndexChanged += new System.EventHandler(this.comboBox_RM_SelectedIndexChanged);
            // 
            // label_RM
            // 
            this.label_RM.AutoSize = true;
            this.label_RM.Location = new System.Drawing.Point(74, 70);
            this.label_RM.Name = "label_RM";
            this.label_RM.Size = new System.Drawing.Size(104, 13);
            this.label_RM.TabIndex = 0;
            this.label_RM.Text = "Resampling Method:";
            // 
            // button_Execute
            // 
            this.button_Execute.Location = new System.Drawing.Point(580, 446);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new System.Drawing.Size(170, 26);
            this.button_Execute.TabIndex = 47;
            this.button_Execute.Text = "Execute this resampling";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(580, 479);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(170, 26);
            this.button_Write.TabIndex = 48;
            this.button_Write.Text = "All resampling + save output file";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // button_Restore
            // 
            this.button_Restore.Location = new System.Drawing.Point(580, 380);
            this.button_Restore.Name = "button_Restore";
            this.button_Restore.Size = new System.Drawing.Size(170, 26);
            this.button_Restore.TabIndex = 45;
            this.button_Restore.Text = "Restore default from input";
            this.button_Restore.UseVisualStyleBackColor = true;
            this.button_Restore.Click += new System.EventHandler(this.button_Restore_Click);
            // 
            // groupBoxOut
            // 
            this.groupBoxOut.Controls.Add(this.comboBox_PathOut);
            this.groupBoxOut.Controls.Add(this.label_projValid);
            this.groupBoxOut.Controls.Add(this.label_m6);
            this.groupBoxOut.Controls.Add(this.label_deg6);
            this.groupBoxOut.Controls.Add(this.label_m5);
            this.groupBoxOut.Controls.Add(this.label_m4);
            this.groupBoxOut.Controls.Add(this.label_deg5);
            this.groupBoxOut.Controls.Add(this.label_deg4);
            this.groupBoxOut.Controls.Add(this.textBox_projOut);
            this.groupBoxOut.Controls.Add(this.label_projOut);
            this.groupBoxOut.Controls.Add(this.pictureBoxOut);
            this.groupBoxOut.Controls.Add(this.textBox_oriOut);
            this.groupBoxOut.Controls.Add(this.textBox_latOut);
            this.groupBoxOut.Controls.Add(this.textBox_lonOut);
            this.groupBoxOut.Controls.Add(this.label_oriOut);
            this.groupBoxOut.Controls.Add(this.label_latOut);
            this.groupBoxOut.Controls.Add(this.label_lonOut);
            this.groupBoxOut.Controls.Add(this.textBox_NoDataOut);
            this.groupBoxOut.Controls.Add(this.textBox_cellsizeOut);
            this.groupBoxOut.Controls.Add(this.textBox_northingOut);
            this.groupBoxOut.Controls.Add(this.textBox_eastingOut);
            this.groupBoxOut.Controls.Add(this.textBox_nYOut);
            this.groupBoxOut.Controls.Add(this.textBox_nXOut);
            this.groupBoxOut.Controls.Add(this.label_NoDataOut);
            this.groupBoxOut.Controls.Add(this.label_cellsizeOut);
            this.groupBoxOut.Controls.Add(this.label_northingOut);
            this.groupBoxOut.Controls.Add(this.label_eastingOut);
            this.groupBoxOut.Controls.Add(this.label_nYOut);
            this.groupBoxOut.Controls.Add(this.label_nXOut);
            this.groupBoxOut.Controls.Add(this.label_PathOut);
            this.groupBoxOut.Controls.Add(this.textBox_NameOut);
            this.groupBoxOut.Controls.Add(this.button_FileOut);
            this.groupBoxOut.Controls.Add(this.label_NameOut);
            this.groupBoxOut.Location = new System.Drawing.Point(11, 200);
            this.groupBoxOut.Name = "groupBoxOut";
            this.groupBoxOut.Size = new System.Drawing.Size(750, 167);
            this.groupBoxOut.TabIndex = 2;
            this.groupBoxOut.TabStop = false;
            this.groupBoxOut.Text = "Output dfs2 File";
            // 
            // comboBox_PathOut
            // 
            this.comboBox_PathOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathOut.FormattingEnabled = true;
            this.comboBox_PathOut.Location = new System.Drawing.Point(68, 45);
            this.comboBox_PathOut.MaxDropDownItems = 4;
            this.comboBox_PathOut.Name = "comboBox_PathOut";
            this.comboBox_PathOut.Size = new System.Drawing.Size(488, 21);
            this.comboBox_PathOut.TabIndex = 23;
            this.comboBox_PathOut.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathOut_SelectedIndexChanged);
            // 
            // label_projValid
            // 
            this.label_projValid.AutoSize = true;
            this.label_projValid.Location = new System.Drawing.Point(377, 74);
            this.label_projValid.Name = "label_projValid";
            this.label_projValid.Size = new System.Drawing.Size(47, 13);
            this.label_projValid.TabIndex = 37;
            this.label_projValid.Text = "not valid";
            // 
            // label_m6
            // 
            this.label_m6.AutoSize = true;
            this.label_m6.Location = new System.Drawing.Point(406, 143);
            this.label_m6.Name = "label_m6";
            this.label_m6.Size = new System.Drawing.Size(15, 13);
            this.label_m6.TabIndex = 20;
            this.label_m6.Text = "m";
            // 
            // label_deg6
            // 
            this.label_deg6.AutoSize = true;
            this.label_deg6.Location = new System.Drawing.Point(223, 144);
            this.label_deg6.Name = "label_deg6";
            this.label_deg6.Size = new System.Drawing.Size(25, 13);
            this.label_deg6.TabIndex = 36;
            this.label_deg6.Text = "deg";
            // 
            // label_m5
            // 
            this.label_m5.AutoSize = true;
            this.label_m5.Location = new System.Drawing.Point(406, 121);
            this.label_m5.Name = "label_m5";
            this.label_m5.Size = new System.Drawing.Size(15, 13);
            this.label_m5.TabIndex = 19;
            this.label_m5.Text = "m";
            // 
            // label_m4
            // 
            this.label_m4.AutoSize = true;
            this.label_m4.Location = new System.Drawing.Point(406, 97);
            this.label_m4.Name = "label_m4";
            this.label_m4.Size = new System.Drawing.Size(15, 13);
            this.label_m4.TabIndex = 18;
            this.label_m4.Text = "m";
            // 
            // label_deg5
            // 
            this.label_deg5.AutoSize = true;
            this.label_deg5.Location = new System.Drawing.Point(223, 121);
            this.label_deg5.Name = "label_deg5";
            this.label_deg5.Size = new System.Drawing.Size(25, 13);
            this.label_deg5.TabIndex = 35;
            this.label_deg5.Text = "deg";
            // 
            // label_deg4
            // 
            this.label_deg4.AutoSize = true;
            this.label_deg4.Location = new System.Drawing.Point(223, 98);
            this.label_deg4.Name = "label_deg4";
            this.label_deg4.Size = new System.Drawing.Size(25, 13);
            this.label_deg4.TabIndex = 34;
            this.label_deg4.Text = "deg";
            // 
            // textBox_projOut
            // 
            this.textBox_projOut.Location = new System.Drawing.Point(151, 71);
            this.textBox_projOut.Name = "textBox_projOut";
            this.textBox_projOut.ReadOnly = true;
            this.textBox_projOut.Size = new System.Drawing.Size(220, 20);
            this.textBox_projOut.TabIndex = 24;
            this.textBox_projOut.TextChanged += new System.EventHandler(this.textBox_projOut_TextChanged);
            // 
            // label_projOut
            // 
            this.label_projOut.AutoSize = true;
            this.label_projOut.Location = new System.Drawing.Point(64, 74);
            this.label_projOut.Name = "label_projOut";
            this.label_projOut.Size = new System.Drawing.Size(81, 13);
            this.label_projOut.TabIndex = 0;
            this.label_projOut.Text = "Map Projection:";
            // 
            // pictureBoxOut
            // 
            this.pictureBoxOut.Location = new System.Drawing.Point(562, 11);
            this.pictureBoxOut.Name = "pictureBoxOut";
            this.pictureBoxOut.Size = new System.Drawing.Size(180, 150);
            this.pictureBoxOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxOut.TabIndex = 13;
            this.pictureBoxOut.TabStop = false;
            // 
            // textBox_oriOut
            // 
            this.textBox_oriOut.Location = new System.Drawing.Point(123, 140);
            this.textBox_oriOut.Name = "textBox_oriOut";
            this.textBox_oriOut.ReadOnly = true;
            this.textBox_oriOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_oriOut.TabIndex = 27;
            this.textBox_oriOut.TextChanged += new System.EventHandler(this.textBox_oriOut_TextChanged);
            // 
            // textBox_latOut
            // 
            this.textBox_latOut.Location = new System.Drawing.Point(123, 117);
            this.textBox_latOut.Name = "textBox_latOut";
            this.textBox_latOut.ReadOnly = true;
            this.textBox_latOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_latOut.TabIndex = 26;
            this.textBox_latOut.TextChanged += new System.EventHandler(this.textBox_latOut_TextChanged);
            // 
            // textBox_lonOut
            // 
            this.textBox_lonOut.Location = new System.Drawing.Point(123, 94);
            this.textBox_lonOut.Name = "textBox_lonOut";
            this.textBox_lonOut.ReadOnly = true;
            this.textBox_lonOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_lonOut.TabIndex = 25;
            this.textBox_lonOut.TextChanged += new System.EventHandler(this.textBox_lonOut_TextChanged);
            // 
            // label_oriOut
            // 
            this.label_oriOut.AutoSize = true;
            this.label_oriOut.Location = new System.Drawing.Point(64, 144);
            this.label_oriOut.Name = "label_oriOut";
            this.label_oriOut.Size = new System.Drawing.Size(61, 13);
            this.label_oriOut.TabIndex = 0;
            this.label_oriOut.Text = "Orientation:";
            // 
            // label_latOut
            // 
            this.label_latOut.AutoSize = true;
            this.label_latOut.Location = new System.Drawing.Point(64, 121);
            this.label_latOut.Name = "label_latOut";
            this.label_latOut.Size = new System.Drawing.Size(48, 13);
            this.label_latOut.TabIndex = 0;
            this.label_latOut.Text = "Latitude:";
            // 
            // label_lonOut
            // 
            this.label_lonOut.AutoSize = true;
            this.label_lonOut.Location = new System.Drawing.Point(64, 98);
            this.label_lonOut.Name = "label_lonOut";
            this.label_lonOut.Size = new System.Drawing.Size(57, 13);
            this.label_lonOut.TabIndex = 0;
            this.label_lonOut.Text = "Longitude:";
            // 
            // textBox_NoDataOut
            // 
            this.textBox_NoDataOut.Location = new System.Drawing.Point(506, 140);
            this.textBox_NoDataOut.Name = "textBox_NoDataOut";
            this.textBox_NoDataOut.ReadOnly = true;
            this.textBox_NoDataOut.Size = new System.Drawing.Size(50, 20);
            this.textBox_NoDataOut.TabIndex = 33;
            this.textBox_NoDataOut.TextChanged += new System.EventHandler(this.textBox_NoDataOut_TextChanged);
            // 
            // textBox_cellsizeOut
            // 
            this.textBox_cellsizeOut.Location = new System.Drawing.Point(306, 140);
            this.textBox_cellsizeOut.Name = "textBox_cellsizeOut";
            this.textBox_cellsizeOut.ReadOnly = true;
            this.textBox_cellsizeOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_cellsizeOut.TabIndex = 30;
            this.textBox_cellsizeOut.TextChanged += new System.EventHandler(this.textBox_cellsizeOut_TextChanged);
            // 
            // textBox_northingOut
            // 
            this.textBox_northingOut.Location = new System.Drawing.Point(306, 117);
            this.textBox_northingOut.Name = "textBox_northingOut";
            this.textBox_northingOut.ReadOnly = true;
            this.textBox_northingOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_northingOut.TabIndex = 29;
            this.textBox_northingOut.TextChanged += new System.EventHandler(this.textBox_northingOut_TextChanged);
            // 
            // textBox_eastingOut
            // 
            this.textBox_eastingOut.Location = new System.Drawing.Point(306, 94);
            this.textBox_eastingOut.Name = "textBox_eastingOut";
            this.textBox_eastingOut.ReadOnly = true;
            this.textBox_eastingOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_eastingOut.TabIndex = 28;
            this.textBox_eastingOut.TextChanged += new System.EventHandler(this.textBox_eastingOut_TextChanged);
            // 
            // textBox_nYOut
            // 
            this.textBox_nYOut.Location = new System.Drawing.Point(506, 117);
            this.textBox_nYOut.Name = "textBox_nYOut";
            this.textBox_nYOut.ReadOnly = true;
            this.textBox_nYOut.Size = new System.Drawing.Size(50, 20);
            this.textBox_nYOut.TabIndex = 32;
            this.textBox_nYOut.TextChanged += new System.EventHandler(this.textBox_nYOut_TextChanged);
            // 
            // textBox_nXOut
            // 
            this.textBox_nXOut.Location = new System.Drawing.Point(506, 94);
            this.textBox_nXOut.Name = "textBox_nXOut";
            this.textBox_nXOut.ReadOnly = true;
            this.textBox_nXOut.Size = new System.Drawing.Size(50, 20);
            this.textBox_nXOut.TabIndex = 31;
            this.textBox_nXOut.TextChanged += new System.EventHandler(this.textBox_nXOut_TextChanged);
            // 
            // label_NoDataOut
            // 
            this.label_NoDataOut.AutoSize = true;
            this.label_NoDataOut.Location = new System.Drawing.Point(428, 144);
            this.label_NoDataOut.Name = "label_NoDataOut";
            this.label_NoDataOut.Size = new System.Drawing.Size(77, 13);
            this.label_NoDataOut.TabIndex = 0;
            this.label_NoDataOut.Text = "No data value:";
            // 
            // label_cellsizeOut
            // 
            this.label_cellsizeOut.AutoSize = true;
            this.label_cellsizeOut.Location = new System.Drawing.Point(257, 144);
            this.label_cellsizeOut.Name = "label_cellsizeOut";
            this.label_cellsizeOut.Size = new System.Drawing.Size(48, 13);
            this.label_cellsizeOut.TabIndex = 0;
            this.label_cellsizeOut.Text = "Cell size:";
            // 
            // label_northingOut
            // 
            this.label_northingOut.AutoSize = true;
            this.label_northingOut.Location = new System.Drawing.Point(257, 121);
            this.label_northingOut.Name = "label_northingOut";
            this.label_northingOut.Size = new System.Drawing.Size(50, 13);
            this.label_northingOut.TabIndex = 0;
            this.label_northingOut.Text = "Northing:";
            // 
            // label_eastingOut
            // 
            this.label_eastingOut.AutoSize = true;
            this.label_eastingOut.Location = new System.Drawing.Point(257, 98);
            this.label_eastingOut.Name = "label_eastingOut";
            this.label_eastingOut.Size = new System.Drawing.Size(45, 13);
            this.label_eastingOut.TabIndex = 0;
            this.label_eastingOut.Text = "Easting:";
            // 
            // label_nYOut
            // 
            this.label_nYOut.AutoSize = true;
            this.label_nYOut.Location = new System.Drawing.Point(473, 121);
            this.label_nYOut.Name = "label_nYOut";
            this.label_nYOut.Size = new System.Drawing.Size(23, 13);
            this.label_nYOut.TabIndex = 0;
            this.label_nYOut.Text = "nY:";
            // 
            // label_nXOut
            // 
            this.label_nXOut.AutoSize = true;
            this.label_nXOut.Location = new System.Drawing.Point(473, 98);
            this.label_nXOut.Name = "label_nXOut";
            this.label_nXOut.Size = new System.Drawing.Size(23, 13);
            this.label_nXOut.TabIndex = 0;
            this.label_nXOut.Text = "nX:";
            // 
            // label_PathOut
            // 
            this.label_PathOut.AutoSize = true;
            this.label_PathOut.Location = new System.Drawing.Point(8, 51);
            this.label_PathOut.Name = "label_PathOut";
            this.label_PathOut.Size = new System.Drawing.Size(32, 13);
            this.label_PathOut.TabIndex = 0;
            this.label_PathOut.Text = "Path:";
            // 
            // textBox_NameOut
            // 
            this.textBox_NameOut.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameOut.Name = "textBox_NameOut";
            this.textBox_NameOut.ReadOnly = true;
            this.textBox_NameOut.Size = new System.Drawing.Size(437, 20);
            this.textBox_NameOut.TabIndex = 21;
            // 
            // button_FileOut
            // 
            this.button_FileOut.Location = new System.Drawing.Point(511, 20);
            this.button_FileOut.Name = "button_FileOut";
            this.button_FileOut.Size = new System.Drawing.Size(37, 22);
            this.button_FileOut.TabIndex = 22;
            this.button_FileOut.Text = "...";
            this.button_FileOut.UseVisualStyleBackColor = true;
            this.button_FileOut.Click += new System.EventHandler(this.button_FileOut_Click);
            // 
            // label_NameOut
            // 
            this.label_NameOut.AutoSize = true;
            this.label_NameOut.Location = new System.Drawing.Point(8, 25);
            this.label_NameOut.Name = "label_NameOut";
            this.label_NameOut.Size = new System.Drawing.Size(57, 13);
            this.label_NameOut.TabIndex = 0;
            this.label_NameOut.Text = "File Name:";
            // 
            // label_DateTime
            // 
            this.label_DateTime.AutoSize = true;
            this.label_DateTime.Location = new System.Drawing.Point(8, 17);
            this.label_DateTime.Name = "label_DateTime";
            this.label_DateTime.Size = new System.Drawing.Size(67, 13);
            this.label_DateTime.TabIndex = 0;
            this.label_DateTime.Text = "Date / Time:";
            // 
            // comboBox_Items
            // 
            this.comboBox_Items.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Items.FormattingEnabled = true;
            this.comboBox_Items.Location = new System.Drawing.Point(74, 40);
            this.comboBox_Items.MaxDropDownItems = 4;
            this.comboBox_Items.Name = "comboBox_Items";
            this.comboBox_Items.Size = new System.Drawing.Size(482, 21);
            this.comboBox_Items.TabIndex = 42;
            this.comboBox_Items.SelectedIndexChanged += new System.EventHandler(this.comboBox_Items_SelectedIndexChanged);
            // 
            // label_Items
            // 
            this.label_Items.AutoSize = true;
            this.label_Items.Location = new System.Drawing.Point(8, 43);
            this.label_Items.Name = "label_Items";
            this.label_Items.Size = new System.Drawing.Size(30, 13);
            this.label_Items.TabIndex = 0;
            this.label_Items.Text = "Item:";
            // 
            // groupBox_Navigation
            // 
            this.groupBox_Navigation.Controls.Add(this.hScrollBar_DateTime);
            this.groupBox_Navigation.Controls.Add(this.checkBox_Extrapolation);
            this.groupBox_Navigation.Controls.Add(this.comboBox_DateTime);
            this.groupBox_Navigation.Controls.Add(this.comboBox_Items);
            this.groupBox_Navigation.Controls.Add(this.label_Items);
            this.groupBox_Navigation.Controls.Add(this.textBox_RM_Description);
            this.groupBox_Navigation.Controls.Add(this.label_DateTime);
            this.groupBox_Navigation.Controls.Add(this.comboBox_RM);
            this.groupBox_Navigation.Controls.Add(this.label_RM);
            this.groupBox_Navigation.Location = new System.Drawing.Point(11, 374);
            this.groupBox_Navigation.Name = "groupBox_Navigation";
            this.groupBox_Navigation.Size = new System.Drawing.Size(564, 139);
            this.groupBox_Navigation.TabIndex = 3;
            this.groupBox_Navigation.TabStop = false;
            this.groupBox_Navigation.Text = "Navigation";
            // 
            // hScrollBar_DateTime
            // 
            this.hScrollBar_DateTime.Location = new System.Drawing.Point(270, 14);
            this.hScrollBar_DateTime.Name = "hScrollBar_DateTime";
            this.hScrollBar_DateTime.Size = new System.Drawing.Size(286, 18);
            this.hScrollBar_DateTime.TabIndex = 41;
            this.hScrollBar_DateTime.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_DateTime_Scroll);
            // 
            // checkBox_Extrapolation
            // 
            this.checkBox_Extrapolation.AutoSize = true;
            this.checkBox_Extrapolation.Checked = true;
            this.checkBox_Extrapolation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Extrapolation.Location = new System.Drawing.Point(352, 69);
            this.checkBox_Extrapolation.Name = "checkBox_Extrapolation";
            this.checkBox_Extrapolation.Size = new System.Drawing.Size(187, 17);
            this.checkBox_Extrapolation.TabIndex = 45;
            this.checkBox_Extrapolation.Text = "Extrapolation as Nearest Neighbor";
            this.checkBox_Extrapolation.UseVisualStyleBackColor = true;
            this.checkBox_Extrapolation.CheckedChanged += new System.EventHandler(this.checkBox_Extrapolation_CheckedChanged);
            // 
            // comboBox_DateTime
            // 
            this.comboBox_DateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DateTime.FormattingEnabled = true;
            this.comboBox_DateTime.Location = new System.Drawing.Point(74, 13);
            this.comboBox_DateTime.MaxDropDownItems = 1;
            this.comboBox_DateTime.Name = "comboBox_DateTime";
            this.comboBox_DateTime.Size = new System.Drawing.Size(184, 21);
            this.comboBox_DateTime.TabIndex = 40;
            this.comboBox_DateTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_DateTime_SelectedIndexChanged);
            // 
            // button_Load
            // 
            this.button_Load.Location = new System.Drawing.Point(580, 413);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(170, 26);
            this.button_Load.TabIndex = 46;
            this.button_Load.Text = "Load grid from dfs2 file ...";
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // FormResample_dfs2_files
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 537);
            this.Controls.Add(this.button_Load);
            this.Controls.Add(this.groupBox_Navigation);
            this.Controls.Add(this.groupBoxOut);
            this.Controls.Add(this.button_Execute);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.button_Restore);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox_In);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(787, 576);
            this.MinimumSize = new System.Drawing.Size(787, 576);
            this.Name = "FormResample_dfs2_files";
            this.Text = "Resample dfs2 Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResample_dfs2_files_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormResample_dfs2_files_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_In.ResumeLayout(false);
            this.groupBox_In.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIn)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxOut.ResumeLayout(false);
            this.groupBoxOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOut)).EndInit();
            this.groupBox_Navigation.ResumeLayout(false);
            this.groupBox_Navigation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
