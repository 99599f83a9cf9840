/*
 * Smooths the grids stored in a dfs2 file and writes them to a new dfs2 file. The static items are
 * processed first, then every dynamic item at each time step, each with a search-radius average.
 * Fill-only mode changes only no-data cells. Otherwise the smoothed values can be capped at fixed
 * values, at percentiles or at multiples of the median, taken over all cells or over the cells
 * marked by an item of a second selection grid. The input and selection files are picked through
 * one shared file dialog and a shared list of recent folders. Their header reads set OkHeader
 * flags, and those flags decide whether the write button is enabled. _okChanging keeps the path
 * combo handlers quiet while code updates the combos, and _okEscPressed lets Escape stop a run
 * between items.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text; //encoding
using System.Drawing; //Color
using DHI.Generic.MikeZero; //eumItem, eumUnit
using DHI.Generic.MikeZero.DFS; //EUMType
using DHI.Generic.MikeZero.DFS.dfs123; //DfsReader
using System.Collections.Generic; //list


namespace EvnoMex
{
    public partial class FormSmooth_dfs2_files_2016 : Form
    {
        /// <summary>
        /// Grid-size limit passed to WriteMatrix together with the full-functionality flag. After a
        /// successful run, a notice says only the first 50x50 values were saved when full
        /// functionality is off and either output dimension exceeds it.
        /// </summary>
        private const int _nMaxFree = 50;
        /// <summary>
        /// Reader for the grid being smoothed. Its OkHeader flag is always required before
        /// checkBox_InSel_CheckedChanged enables the write button.
        /// </summary>
        private DFS2_2016r _dfs2FileIn;
        /// <summary>
        /// Reader for the optional selection grid. It must match the input in nX and nY, and the
        /// chosen item becomes the boolean mask used for the statistics and for percentile and
        /// median caps.
        /// </summary>
        private DFS2_2016r _dfs2FileInSel;
        /// <summary>
        /// Output grid. It is replaced by a clone of the input each time an input header reads
        /// successfully, so its layout and folder come from that clone; the write method then sets
        /// only its file name before creating it.
        /// </summary>
        DFS2_2016r _dfs2FileOut;
        /// <summary>
        /// Recent-folder list shared by both path combo boxes; updateComboBox_Path adds to it and
        /// rebuilds both combos from it.
        /// </summary>
        private FilePathList _pathList;
        /// <summary>
        /// True while code itself changes the path combos, so their SelectedIndexChanged handlers
        /// do not clear the name box and reopen the file dialog.
        /// </summary>
        private bool _okChanging;
        /// <summary>
        /// FilePath slots used here: 0 executable folder, 1 last input folder, 2 last selection
        /// folder, 3 default folder for dialogs and the path list.
        /// </summary>
        private Registration _currentRegistration;
        private UsageTracking _UT;
        private Log _logfile;
        /// <summary>
        /// True when the form was started with command-line arguments; the run's final log close
        /// passes it negated.
        /// </summary>
        private bool _quietMode;
        /// <summary>
        /// Set by the Escape key handler and polled by abortOnEscape before each item; reset at the
        /// start of every write run.
        /// </summary>
        private bool _okEscPressed;
        
        /// <summary>
        /// Creates the three readers, the registration and the usage tracker, fills the folder
        /// list, chooses default combo entries, and then syncs the enabled states of the controls
        /// by calling the checkbox handlers directly.
        /// </summary>
        public FormSmooth_dfs2_files_2016(string[] args)
        {
            InitializeComponent();
            
            ActiveControl = button_FileIn;
            // Stays disabled until an input header has been read; checkBox_InSel_CheckedChanged is
            // the only place that turns it back on.
            button_Write.Enabled = false;

            _dfs2FileIn = new DFS2_2016r();
            _dfs2FileInSel = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();
            // Held true through setup because updateComboBox_Path and the default SelectedIndex
            // assignments raise SelectedIndexChanged; without it, the path handlers would open a
            // file dialog during construction.
            _okChanging = true;
            _currentRegistration = new Registration("Smooth_dfs2_files");
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
           // The default folder seeds the path list below and is the fallback starting folder for
           // both file dialogs.
           _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();
            // Its execution count rises only after a successful write, and it is recorded in the
            // FormClosing handler.
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);
            //Verify access code previously entered by user
            _currentRegistration.VerifyCodeInFile();
            _logfile = new Log();

            _pathList = new FilePathList();
            // op -1 matches neither combo. Each combo therefore selects this folder only because
            // its file-name box is still empty at startup.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);
            // Unweighted average by default, so the central-cell radius controls stay hidden.
            comboBox_AvgSelect.SelectedIndex = 0;
            // Both caps start in percentile mode, which pairs with the designer's default texts of
            // 95 and 5.
            comboBox_CapHigher.SelectedIndex = 1;
            comboBox_CapLower.SelectedIndex = 1;
            // Called directly because the checkboxes are already unchecked, so no CheckedChanged
            // event fires. This disables the cap inputs and, through check_InSel, disables and
            // hides the selection option.
            checkBox_CapHigher_CheckedChanged(null, null);
            checkBox_CapLower_CheckedChanged(null, null);
            _okChanging = false;
            _okEscPressed = false;
            // A non-empty argument list runs the tool unattended: args[0] is the input file and
            // args[1], if given, the selection file. Both caps, and the selection when args[1] is
            // given, are switched on with their current settings, the file is written, and the
            // form closes. The assignment also sets
            // _quietMode, so the log is not shown when it closes.
            if (_quietMode = args.Length > 0)
            {
                button_FileIn_Click(args[0]);
                checkBox_CapHigher.Checked = true;
                checkBox_CapLower.Checked = true;
                checkBox_InSel.Checked= args.Length > 1;
                if (args.Length > 1) button_FileInSel_Click(args[1]);
                button_Write_Click(null, null);
                Load += delegate { Close(); };
            }
        }

        /// <summary>
        /// Verifies the stored access code again before showing the About dialog, so the dialog
        /// gets the registration state as it is now.
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Verify entered access code
            _currentRegistration.VerifyCodeInFile();
            FormAbout aboutBox = new FormAbout(_currentRegistration, "Tool to Smooth dfs2 Files");
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Adds filePath to the shared list and rebuilds both path combos from the returned array.
        /// op says which combo must move to filePath: 0 for the input, 1 for the selection. The
        /// other combo keeps the folder it had selected unless its name box is empty. Example:
        /// selection loaded from folder A, then an input picked in folder B with op 0, gives input
        /// combo B and selection combo still A.
        /// </summary>
        private void updateComboBox_Path(String filePath, int op)
        {
            string[] pathList;
            String pathSelected;

            //include in the vector
            pathList = _pathList.updatePathList(filePath);
            if (pathList.Length > 0)
            {
                pathSelected = "";
                // The old selection must be read before Items.Clear wipes it; an empty string
                // stands for no selection.
                if (op == 0 || textBox_NameIn.Text.Length == 0) pathSelected = filePath;
                else pathSelected = comboBox_PathIn.SelectedIndex == -1 ? "" : comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
                comboBox_PathIn.Items.Clear();
                comboBox_PathIn.Items.AddRange(pathList);
                if (_pathList.maxWidth > 0) 
                    comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                // GetIndex finds the folder's position in the rebuilt list. Assigning
                // SelectedIndex raises SelectedIndexChanged, which the callers keep harmless by
                // holding _okChanging true.
                comboBox_PathIn.SelectedIndex = _pathList.GetIndex(pathSelected);
                if (op == 1 || textBox_NameInSel.Text.Length == 0) pathSelected = filePath;
                else pathSelected = comboBox_PathInSel.SelectedIndex == -1 ? "" : comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString();
                comboBox_PathInSel.Items.Clear();
                comboBox_PathInSel.Items.AddRange(pathList);
                if (_pathList.maxWidth > 0)
                    comboBox_PathInSel.DropDownWidth = _pathList.maxWidth;
                comboBox_PathInSel.SelectedIndex = _pathList.GetIndex(pathSelected);
            }
            else
            {
                // With an empty list, both combos are left with no items and no selection.
                comboBox_PathIn.Items.Clear();
                comboBox_PathInSel.Items.Clear();
            }
        }

         /// <summary>
         /// Dialog-driven choice of the input file. The dialog starts in the folder selected in the
         /// input path combo, otherwise in the default folder. It suggests the current file name,
         /// or the *.dfs2 pattern when none is loaded.
         /// </summary>
         private void button_FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            //Text region
            if (textBox_NameIn.Text.Length > 0)
                openFileDialog_FileIn.FileName = textBox_NameIn.Text;
            else openFileDialog_FileIn.FileName = "*.dfs2";

            toolStripStatusLabel1.Text = "Opening dfs2 file ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            if (openFileDialog_FileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                // On cancel, the header loaded before stays valid only while the reader's name and
                // folder still equal the name box and the selected path, compared ignoring case.
                // After the path combo moved to another folder and cleared the name box, this
                // becomes false and writing is disabled.
                _dfs2FileIn.OkHeader = (_dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read.";
                else toolStripStatusLabel1.Text = "";
            }
            else button_FileIn_Click(openFileDialog_FileIn.FileName);
            // Refreshes the write button after OkHeader may have changed.
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }

        /// <summary>
        /// Loads an input file by full path; used after the dialog and for the command-line
        /// argument. On success it updates the name box, the reader's name and folder, and
        /// registration slot 1, then reads the header.
        /// </summary>
        private void button_FileIn_Click(string filename)
        {
            _okChanging = true;
            if (File.Exists(filename)) //Read dfs2
            {
                textBox_NameIn.Text = Path.GetFileName(filename);
                _dfs2FileIn.FileName = textBox_NameIn.Text;
                _dfs2FileIn.FilePath = Path.GetDirectoryName(filename);
                _currentRegistration.FilePath[1] = _dfs2FileIn.FilePath;
                _dfs2FileIn.ReadHeader(true, false);
                if (_dfs2FileIn.OkHeader)
                {
                    // The output is cloned right after a good header read so that it mirrors the
                    // input's grid, items and time axis. A later pick replaces it again.
                    _dfs2FileOut = _dfs2FileIn.Clone();
                }
                else
                {
                    // A failed header read clears the name box and the reader's name, so the
                    // cancel check fails until a valid file has been read.
                    textBox_NameIn.Text = "";
                    _dfs2FileIn.FileName = textBox_NameIn.Text;
                }
                // op 0 moves the input path combo to this file's folder and leaves the selection
                // combo on its own folder.
                updateComboBox_Path(_dfs2FileIn.FilePath, 0);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                // A path that does not exist is handled like a cancelled dialog: OkHeader is
                // recomputed from the name box and the selected path.
                _dfs2FileIn.OkHeader = (_dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
            }
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }

        /// <summary>
        /// Same flow as the input dialog but for the selection file. It reuses the same
        /// OpenFileDialog, so the starting folder and file name are set again each time.
        /// </summary>
        private void button_FileInSel_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathInSel.SelectedIndex >= 0 && comboBox_PathInSel.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            //Text region
            if (textBox_NameInSel.Text.Length > 0)
                openFileDialog_FileIn.FileName = textBox_NameInSel.Text;
            else openFileDialog_FileIn.FileName = "*.dfs2";

            toolStripStatusLabel1.Text = "Opening dfs2 file with selection ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            if (openFileDialog_FileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input dfs2 file with selection not read.");
                _dfs2FileInSel.OkHeader = (_dfs2FileInSel.FileName != null && _dfs2FileInSel.FileName.Equals(textBox_NameInSel.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileInSel.FilePath != null && _dfs2FileInSel.FilePath.Equals(comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileInSel.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file with selection not read.";
                else toolStripStatusLabel1.Text = "";
            }
            else button_FileInSel_Click(openFileDialog_FileIn.FileName);
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }

        /// <summary>
        /// Loads the selection file by path, fills the item combo and picks a default item. On a
        /// failed header read the name is cleared, as for the input.
        /// </summary>
        private void button_FileInSel_Click(string filename)
        {
            _okChanging = true;
            if (File.Exists(filename)) //Read dfs2
            {
                textBox_NameInSel.Text = Path.GetFileName(filename);
                _dfs2FileInSel.FileName = textBox_NameInSel.Text;
                _dfs2FileInSel.FilePath = Path.GetDirectoryName(filename);
                _currentRegistration.FilePath[2] = _dfs2FileInSel.FilePath;
                _dfs2FileInSel.ReadHeader(true, false);
                if (_dfs2FileInSel.OkHeader)
                {
                    comboBox_ItemsInSel.Items.Clear();
                    comboBox_ItemsInSel.MaxDropDownItems = 10;
                    // The drop-down shows up to 10 rows, fewer when the file has fewer items.
                    if (_dfs2FileInSel.nI < 10) comboBox_ItemsInSel.MaxDropDownItems = _dfs2FileInSel.nI;
                    int m = 0;
                    // With several items, each one is scored against the Grid Codes group and the
                    // Integer type. Only a strictly higher score replaces the choice, so on a tie
                    // the earlier item wins, and when every score is 0 the first item stays
                    // selected. Example: scores 0, 3, 3 select index 1.
                    if (_dfs2FileInSel.nI > 1)
                    {
                        string prefGroup = "";
                        string targetGroup = "Grid Codes";
                        string targetType = "Integer";
                        int max_score = 0, score;
                        for (int k = 0; k < _dfs2FileInSel.nI; k++)
                        {
                            comboBox_ItemsInSel.Items.Add(_dfs2FileInSel.ListI[k]);
                            score = EUM_2012r.ScoreItems(_dfs2FileInSel.NameI[k], _dfs2FileInSel.QuantityI[k].ItemDescription, _dfs2FileInSel.QuantityI[k].UnitAbbreviation, prefGroup, targetGroup, targetType);
                            if (score > max_score)
                            {
                                max_score = score;
                                m = k;
                            }
                         }
                   }
                   else comboBox_ItemsInSel.Items.Add(_dfs2FileInSel.ListI[0]);
                   // m is still 0 when the file has a single item.
                   comboBox_ItemsInSel.SelectedIndex = m;
                }
                else
                {
                    textBox_NameInSel.Text = "";
                    _dfs2FileInSel.FileName = textBox_NameInSel.Text;
                }
                // op 1 moves the selection path combo to this folder and leaves the input combo
                // where it was.
                updateComboBox_Path(_dfs2FileInSel.FilePath, 1);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file with selection not read.");
                _dfs2FileInSel.OkHeader = (_dfs2FileInSel.FileName != null && _dfs2FileInSel.FileName.Equals(textBox_NameInSel.Text, StringComparison.OrdinalIgnoreCase) &&
                _dfs2FileInSel.FilePath != null && _dfs2FileInSel.FilePath.Equals(comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
            }
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }

        /// <summary>
        /// Runs the whole job in this order: parse and clamp the options, build the selection mask,
        /// name the output and open the log, create the empty output, then process the static items
        /// and the dynamic items step by step. Any invalid entry shows a message and returns before
        /// any file is touched.
        /// </summary>
        private void button_Write_Click(object sender, EventArgs e)
        {
            _okEscPressed = false;
            float radius;
            // The radius is clamped to the range from 0 to max(nX, nY) - 1. For nX = 120 and nY =
            // 80 the limit is 119, so 300 becomes 119 and -2 becomes 0. The clamped value is
            // written back, so the file name and the log use it.
            if (Math0D.TryParse(textBox_Radius.Text, (float)0, out radius))
            {
                int maxRadius = (_dfs2FileIn.nY>_dfs2FileIn.nX? _dfs2FileIn.nY: _dfs2FileIn.nX)-1;
                if (radius < 0) radius = 0;
                else if (radius > maxRadius) radius = maxRadius;
                textBox_Radius.Text = radius.ToString();
            }
            else
            {
                MessageBox.Show("Please enter a valid search radius.", "Invalid input notification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = "Operation aborted.";
                return;
            }
            float centralRadius;
            // Clamped to the range 0.01 to 1; for example, 0 becomes 0.01 and 3 becomes 1. The
            // loops parse this box again for each item, so the box must hold the clamped value.
            if (Math0D.TryParse(textBox_RadiusCenCell.Text, (float)0, out centralRadius))
            {
                if (centralRadius > 1) centralRadius = 1;
                else if (centralRadius < (float)0.01) centralRadius = (float)0.01;
                textBox_RadiusCenCell.Text = centralRadius.ToString();
            }
            else
            {
                MessageBox.Show("Please enter a valid radius for central cell.", "Invalid input notification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = "Operation aborted.";
                return;
            }
            //apply capping if necessary
            float lowerCapValue = float.MinValue, higherCapValue = float.MaxValue;
            // These defaults leave the values uncapped: bounds at float.MinValue and
            // float.MaxValue, percentiles at 0 and 100, factors at 0 and 1e30. Each checked cap
            // overrides only the variable for its own mode.
            float percentileLower = 0, percentileHigher = 100;
            float factorLower = 0, factorHigher = 1.0e30f;
            // Combo index 0 takes the number as a fixed cap, index 1 clamps it to 0..100 as a
            // percentile, and index 2 clamps it to at least 0 as a factor on the median.
            // Percentile and median caps are only stored here; the actual cap value is computed
            // later for each item.
            if (checkBox_CapHigher.Checked)
            {
                float capHigher;
                if (Math0D.TryParse(textBox_CapHigher.Text, (float)0, out capHigher))
                {
                    if (comboBox_CapHigher.SelectedIndex == 0)
                    {
                        higherCapValue = capHigher;
                    }
                    else if (comboBox_CapHigher.SelectedIndex == 1)
                    {
                        if (capHigher < 0) capHigher = 0;
                        else if (capHigher > 100) capHigher = 100;
                        percentileHigher = capHigher;
                    }
                    else
                    {
                        if (capHigher < 0) capHigher = 0;
                        factorHigher = capHigher;
                    }
                    textBox_CapHigher.Text = capHigher.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a valid cap value on the higher end.", "Invalid input notification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabel1.Text = "Operation aborted.";
                    return;
                }
            }
            // Lower cap, with the same three modes. Example: "times the median" with 0.5, and a
            // median of 8 for some item, gives a lower cap of 4 for that item.
            if (checkBox_CapLower.Checked)
            {
                float capLower;
                if (Math0D.TryParse(textBox_CapLower.Text, (float)0, out capLower))
                {
                    if (comboBox_CapLower.SelectedIndex == 0)
                    {
                        lowerCapValue = capLower;
                    }
                    else if (comboBox_CapLower.SelectedIndex == 1)
                    {
                        if (capLower < 0) capLower = 0;
                        else if (capLower > 100) capLower = 100;
                        percentileLower = capLower;
                    }
                    else
                    {
                        if (capLower < 0) capLower = 0;
                        factorLower = capLower;
                    }
                    textBox_CapLower.Text = capLower.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a valid cap value on the lower end.", "Invalid input notification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabel1.Text = "Operation aborted.";
                    return;
                }
            }
            // A 1x1 mask stands in when no selection file is used; GetStats still receives it.
            bool[,] sel = new bool [1,1];
            if (checkBox_InSel.Checked)
            {
                // The selection grid must match the input cell for cell in nX and nY; the message
                // shows both sizes.
                bool okSize = (_dfs2FileIn.nX==_dfs2FileInSel.nX && _dfs2FileIn.nY==_dfs2FileInSel.nY);
                if (!okSize)
               {
                    MessageBox.Show("Please enter a valid selection grid with the same number of rows and columns." + Environment.NewLine + 
                        "(nX,nY) = (" +_dfs2FileIn.nX.ToString()+"," + _dfs2FileIn.nY.ToString()+") != (" +
                        _dfs2FileInSel.nX.ToString() + "," + _dfs2FileInSel.nY.ToString() + ")", 
                        "Invalid input notification", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabel1.Text = "Operation aborted.";
                    return;
              }
              //read selection
              _dfs2FileInSel.ReadHeader(false, false);
              _dfs2FileInSel.kI = comboBox_ItemsInSel.SelectedIndex;
              _dfs2FileInSel.ReadMatrix();
              sel = _dfs2FileInSel.GetSelection();
              _dfs2FileInSel.Close();
            }
            if (checkBoxNoData.Checked)
            {
                // Name is the input's base name, then _filled_ or _smoothed_ plus the radius text,
                // plus _capped in smoothing mode when either cap is checked, then the input's
                // extension. Example: grid.dfs2, radius 2, one cap on gives
                // grid_smoothed_2_capped.dfs2.
                _dfs2FileOut.FileName = Path.GetFileNameWithoutExtension(_dfs2FileIn.FileName) + "_filled_" + textBox_Radius.Text;
            }
            else
            {
                _dfs2FileOut.FileName = Path.GetFileNameWithoutExtension(_dfs2FileIn.FileName) + "_smoothed_" + textBox_Radius.Text;
                if (checkBox_CapHigher.Checked || checkBox_CapLower.Checked) _dfs2FileOut.FileName += "_capped";
            }
            _dfs2FileOut.FileName += Path.GetExtension(_dfs2FileIn.FileName);

            // The form is disabled for the run. DoEvents lets the status text and the reset
            // progress bar repaint before the long loop.
            Enabled = false;
            toolStripStatusLabel1.Text = "Creating smoothed file ...";
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            Application.DoEvents();
            // np and nreturns are reused as output counters of both Smoothing and Capping; npMean
            // is the mean cell count that Smoothing returns.
            int np = 0, nreturns = 0;
            float npMean = 0;

            // The log goes to the output's folder, taken from the clone, and records every input
            // and option before processing starts.
            _logfile.Open(_dfs2FileOut.FilePath, _dfs2FileOut.FileName, "Log file created by Smooth_dfs2_files.exe");
            _logfile.WriteLine(groupBox_In.Text + ":");
            _logfile.WriteLine(label_NameIn.Text + " " + textBox_NameIn.Text);
            _logfile.WriteLine(label_PathIn.Text + " " + _dfs2FileIn.FilePath);
            _logfile.WriteLine(groupBox_Options.Text);
            _logfile.WriteLine(label_Radius.Text + " " + textBox_Radius.Text);
            _logfile.WriteLine(label_AvgSelect.Text + " " + comboBox_AvgSelect.Items[comboBox_AvgSelect.SelectedIndex].ToString());
            // The central-cell radius is logged only for the weighted modes, the same ones that
            // show its box.
            if (comboBox_AvgSelect.SelectedIndex>0)
                _logfile.WriteLine(label_RadiusCenCell.Text + " " + textBox_RadiusCenCell.Text);
            if (checkBoxNoData.Checked) _logfile.WriteLine(checkBoxNoData.Text);
            if (checkBox_CapHigher.Checked) _logfile.WriteLine(checkBox_CapHigher.Text + " " + textBox_CapHigher.Text + " " + comboBox_CapHigher.Items[comboBox_CapHigher.SelectedIndex].ToString());
            if (checkBox_CapLower.Checked) _logfile.WriteLine(checkBox_CapLower.Text + " " + textBox_CapLower.Text + " " + comboBox_CapLower.Items[comboBox_CapLower.SelectedIndex].ToString());
            if (checkBox_InSel.Checked)
            {
                _logfile.WriteLine(checkBox_InSel.Text);
                _logfile.WriteLine(groupBox_InSel.Text + ":");
                _logfile.WriteLine(label_NameInSel.Text + " " + textBox_NameInSel.Text);
                _logfile.WriteLine(label_PathInSel.Text + " " + _dfs2FileInSel.FilePath);
                _logfile.WriteLine(label_ItemsInSel.Text + " " + comboBox_ItemsInSel.Items[comboBox_ItemsInSel.SelectedIndex].ToString());
            }

            //verify access code
            _dfs2FileIn.ReadHeader(false, false);
            _currentRegistration.VerifyCodeInFile();
            // Processing happens only if the empty output file can be created. Otherwise the
            // failure and the target folder are logged.
            if (_dfs2FileOut.CreateEmptyFile("Output from smoothing " + _dfs2FileIn.FileName, "Smooth dfs2 files", 0, false, false))
            {
                _dfs2FileOut.OkValues = true;
                int fileSteps = 0;
                // One progress step per static item plus one per dynamic item per time step.
                // Example: 1 static item, 2 dynamic items and 10 steps give 21 steps; after 7
                // steps the bar shows 700 / 21 = 33 in integer division.
                int totalSteps = _dfs2FileIn.nI * _dfs2FileIn.nT+_dfs2FileIn.nIs;
                //static
                for (int k = 0; k < _dfs2FileIn.nIs; k++)
                {
                    // Escape is checked before each item. On abort the files are closed and the
                    // method returns at once.
                    if (abortOnEscape()) return;
                    _logfile.WriteLine(" Static Item " + (k + 1).ToString() + " : " + _dfs2FileIn.ListIs[k] + " ...");
                    // Static items are addressed after the dynamic ones, at index nI + k, and the
                    // output uses the same index.
                    _dfs2FileIn.kI =_dfs2FileIn.nI+k;
                    _dfs2FileIn.ReadMatrix();
                    _dfs2FileOut.kI = _dfs2FileIn.kI;
                    // Smoothing receives the input matrix, grid size, no-data value, clamped
                    // radius, fill-only flag, averaging mode index and central-cell radius. Its
                    // counters are logged right after.
                    _dfs2FileOut.Values = Math2D.Smoothing(_dfs2FileIn.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue,
                   radius, checkBoxNoData.Checked, comboBox_AvgSelect.SelectedIndex,float.Parse(textBox_RadiusCenCell.Text), ref nreturns, ref npMean);
                    _logfile.WriteLine("  Number of cells in the search radius: maximum= " + nreturns.ToString() + 
                        (checkBoxNoData.Checked?"":", mean= " + npMean.ToString()));
                    // Statistics and capping are skipped in fill-only mode, and also when no cap
                    // is checked.
                    if (!checkBoxNoData.Checked)
                    {
                        if (checkBox_CapHigher.Checked || checkBox_CapLower.Checked)
                        {
                            // Min, max, mean, standard deviation and median go to the log only;
                            // the cap values are worked out separately below.
                            float[] stats = Math2D.GetStats(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel);
                            _logfile.WriteLine("  Min= " + stats[0].ToString() + ", Max= " + stats[1].ToString() + ", Mean= " + stats[2].ToString() + ", Std= " + stats[3].ToString() + ", Median= " + stats[4].ToString());
                            if (checkBox_CapHigher.Checked)
                            {
                                // Percentile mode uses this item's smoothed values: over the
                                // masked cells when a selection is used, otherwise without a mask.
                                // A setting of 95 is passed as 0.95.
                                if (comboBox_CapHigher.SelectedIndex == 1)
                                {
                                    higherCapValue = (checkBox_InSel.Checked ?
                                    Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (percentileHigher / 100)) :
                                    Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (percentileHigher / (float)100)));
                                }
                                else if (comboBox_CapHigher.SelectedIndex == 2)
                                {
                                    // Median mode uses the 0.5 percentile times the factor.
                                    // Example: median 10 with factor 1.5 gives a cap of 15.
                                    higherCapValue = (checkBox_InSel.Checked ?
                                       Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (float)0.5) :
                                       Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (float)0.5));
                                    higherCapValue *= factorHigher;
                                }
                            }
                            if (checkBox_CapLower.Checked)
                            {
                                if (comboBox_CapLower.SelectedIndex == 1)
                                {
                                    lowerCapValue = (checkBox_InSel.Checked ?
                                        Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (percentileLower / 100)) :
                                        Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (percentileLower / (float)100)));
                                }
                                else if (comboBox_CapLower.SelectedIndex == 2)
                                {
                                    lowerCapValue = (checkBox_InSel.Checked ?
                                        Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (float)0.5) :
                                        Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (float)0.5));
                                    lowerCapValue *= factorLower;
                                }
                            }
                            // Fixed-value caps stay the same for every item, while percentile and
                            // median caps are recomputed from each item's own values. Afterwards
                            // nreturns counts the cells capped above and np the cells capped
                            // below, as the log lines show.
                            _dfs2FileOut.Values = Math2D.Capping(_dfs2FileOut.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, lowerCapValue, higherCapValue, ref np, ref nreturns);
                            if (checkBox_CapHigher.Checked) _logfile.WriteLine("  Number of cells capped above specified value of " + higherCapValue.ToString() + " = " + nreturns.ToString());
                            if (checkBox_CapLower.Checked) _logfile.WriteLine("  Number of cells capped below specified value of " + lowerCapValue.ToString() + " = " + np.ToString());
                        }
                    }
                    // Writes the current item at the output's kI and kT, passing the
                    // full-functionality flag and the 50-cell limit.
                    _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                    fileSteps++;
                    toolStripProgressBar1.Value = (fileSteps * 100) / totalSteps;
                }
                // The file object is taken from the builder only after all static items are
                // written and before any dynamic step.
                _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();
                //dynamic
                DateTime StartTime = DateTime.Now;
                // Time steps form the outer loop and items the inner one. kT is set on both reader
                // and writer, so each output step matches its input step.
                for (int j = 0; j < _dfs2FileIn.nT; j++)
                {
                    _dfs2FileOut.OkValues = true;
                    String label = "Processsing dfs2 file time step " + (j+1).ToString("0") + "/" + _dfs2FileIn.nT.ToString("0");
                    // The remaining-time estimate uses the step index, the total step count and
                    // the start time; it is left out on the first step.
                    if (j > 0) label += ". Remaining " + Math0D.GetRemainingTime(j, _dfs2FileIn.nT, StartTime);
                    label += "...";
                    toolStripStatusLabel1.Text = label;
                    // Runs once per time step so the status label repaints while the loop keeps
                    // the UI thread busy.
                    Application.DoEvents();
                    _logfile.WriteLine(label);
                    _dfs2FileIn.kT = j;
                    _dfs2FileOut.kT = _dfs2FileIn.kT;
                    for (int k = 0; k < _dfs2FileIn.nI; k++)
                    {
                        if (abortOnEscape()) return;
                        _logfile.WriteLine(" Dynamic Item " + (k + 1).ToString() + " : " + _dfs2FileIn.ListI[k] + " ...");
                        _dfs2FileIn.kI = k;
                        _dfs2FileIn.ReadMatrix();
                        _dfs2FileOut.kI = _dfs2FileIn.kI;
                        // Same smoothing, statistics and capping as in the static loop, applied to
                        // each dynamic item at this time step.
                        _dfs2FileOut.Values = Math2D.Smoothing(_dfs2FileIn.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue,
                            radius, checkBoxNoData.Checked, comboBox_AvgSelect.SelectedIndex, float.Parse(textBox_RadiusCenCell.Text), ref nreturns, ref npMean);
                        _logfile.WriteLine("  Number of cells in the average: maximum= " + nreturns.ToString() +
                        (checkBoxNoData.Checked ? "" : ", mean= " + npMean.ToString()));
                        if (!checkBoxNoData.Checked)
                        {
                            if (checkBox_CapHigher.Checked || checkBox_CapLower.Checked)
                            {
                                float[] stats = Math2D.GetStats(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel);
                                _logfile.WriteLine("  Min= " + stats[0].ToString() + ", Max= " + stats[1].ToString() + ", Mean= " + stats[2].ToString() + ", Std= " + stats[3].ToString() + ", Median= " + stats[4].ToString());
                                if (checkBox_CapHigher.Checked)
                                {
                                    if (comboBox_CapHigher.SelectedIndex == 1)
                                    {
                                        higherCapValue = (checkBox_InSel.Checked ?
                                        Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (percentileHigher / 100)) :
                                        Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (percentileHigher / (float)100)));
                                    }
                                    else if (comboBox_CapHigher.SelectedIndex == 2)
                                    {
                                        higherCapValue = (checkBox_InSel.Checked ?
                                           Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (float)0.5) :
                                           Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (float)0.5));
                                        higherCapValue *= factorHigher;
                                    }
                                }
                                if (checkBox_CapLower.Checked)
                                {
                                    if (comboBox_CapLower.SelectedIndex == 1)
                                    {
                                        lowerCapValue = (checkBox_InSel.Checked ?
                                            Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (percentileLower / 100)) :
                                            Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (percentileLower / (float)100)));
                                    }
                                    else if (comboBox_CapLower.SelectedIndex == 2)
                                    {
                                        lowerCapValue = (checkBox_InSel.Checked ?
                                            Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, sel, (float)0.5) :
                                            Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, (float)0.5));
                                        lowerCapValue *= factorLower;
                                    }
                                }
                                // Same capping as for static items, with the caps recomputed from
                                // this item's values at this step.
                                _dfs2FileOut.Values = Math2D.Capping(_dfs2FileOut.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, lowerCapValue, higherCapValue, ref np, ref nreturns);
                                if (checkBox_CapHigher.Checked) _logfile.WriteLine("  Number of cells capped above specified value of " + higherCapValue.ToString() + " = " + nreturns.ToString());
                                if (checkBox_CapLower.Checked) _logfile.WriteLine("  Number of cells capped below specified value of " + lowerCapValue.ToString() +" = " + np.ToString());
                            }
                        }
                        // Writes the smoothed and possibly capped item for this step, then moves
                        // the progress bar on by one step.
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                        fileSteps++;
                        toolStripProgressBar1.Value = (fileSteps * 100) / totalSteps;
                    }
                }
                
                // Closes both files on success; the input is also closed after the if/else, which
                // covers the failed-creation path.
                _dfs2FileIn.Close();
                _dfs2FileOut.Close();
                _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                toolStripStatusLabel1.Text = "File created.";
                // Trial notice, shown only when full functionality is off and either output
                // dimension is larger than 50.
                if (!_currentRegistration.OkFullFunctionality && (_dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree))
                    MessageBox.Show("Only the first " + _nMaxFree.ToString() + "x" + _nMaxFree.ToString() + " values were saved.", "Trial version notification", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Counted only after a successful write; aborted and failed runs do not count.
                _UT.nExecutions += 1;
            }
            else
            {
                _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                toolStripStatusLabel1.Text = "Failed attempt to create file.";
            }
            _dfs2FileIn.Close();
            // Closes the log, passing the negated quiet flag, and re-enables the form, which was
            // disabled for the run.
            _logfile.Close( !_quietMode);
            Enabled = true;
        }

        /// <summary>
        /// When the user picks a folder in the input path combo, the name box is cleared and the
        /// dialog opens in that folder. This is skipped while code holds _okChanging.
        /// </summary>
        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }
        }

        /// <summary>
        /// Same behaviour for the selection path combo.
        /// </summary>
        private void comboBox_PathInSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameInSel.Text = "";
                button_FileInSel_Click(null, null);
            }
        }

         private void comboBox_AvgSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The central-cell radius is shown only for the weighted modes, index 1 for 1/r and
            // index 2 for 1/(r^2).
            label_RadiusCenCell.Visible = (comboBox_AvgSelect.SelectedIndex > 0);
            textBox_RadiusCenCell.Visible = (comboBox_AvgSelect.SelectedIndex > 0);
        }

        /// <summary>
        /// The higher-cap number and mode are editable only while the cap is checked; the selection
        /// option is then checked again.
        /// </summary>
        private void checkBox_CapHigher_CheckedChanged(object sender, EventArgs e)
        {
            textBox_CapHigher.Enabled = checkBox_CapHigher.Checked;
            comboBox_CapHigher.Enabled = checkBox_CapHigher.Checked;
            check_InSel();
        }

        /// <summary>
        /// Same as the higher cap, for the lower-cap controls.
        /// </summary>
        private void checkBox_CapLower_CheckedChanged(object sender, EventArgs e)
        {
            textBox_CapLower.Enabled = checkBox_CapLower.Checked;
            comboBox_CapLower.Enabled = checkBox_CapLower.Checked;
            check_InSel();
        }

        /// <summary>
        /// Fill-only mode hides and unchecks both caps and renames the button. Unchecking a cap
        /// raises its handler, which disables its inputs and runs check_InSel.
        /// </summary>
        private void checkBoxNoData_CheckedChanged(object sender, EventArgs e)
        {
           if (checkBoxNoData.Checked) {
                checkBox_CapHigher.Visible = false;
                checkBox_CapHigher.Checked = false;
                checkBox_CapLower.Visible = false;
                checkBox_CapLower.Checked = false;
                textBox_CapHigher.Visible = false;
                textBox_CapLower.Visible = false;
                comboBox_CapHigher.Visible = false;
                comboBox_CapLower.Visible = false;
                button_Write.Text = "Fill gaps in dfs2 file";
            }
            else
            {
                checkBox_CapHigher.Visible = true;
                checkBox_CapLower.Visible = true;
                textBox_CapHigher.Visible = true;
                textBox_CapLower.Visible = true;
                comboBox_CapHigher.Visible = true;
                comboBox_CapLower.Visible = true;
                button_Write.Text = "Smooth dfs2 file";
            }
            check_InSel();
        }

        private void comboBox_CapHigher_SelectedIndexChanged(object sender, EventArgs e)
        {
            check_InSel();
        }

        private void comboBox_CapLower_SelectedIndexChanged(object sender, EventArgs e)
        {
            check_InSel();
        }

        /// <summary>
        /// The selection option is allowed only when a checked cap uses percentile or median mode
        /// (index above 0); otherwise it is forced off. The handler is called directly so the group
        /// and button are refreshed even when Checked did not change.
        /// </summary>
        private void check_InSel()
        {
            checkBox_InSel.Enabled = (checkBox_CapHigher.Checked && comboBox_CapHigher.SelectedIndex > 0) ||
                (checkBox_CapLower.Checked && comboBox_CapLower.SelectedIndex > 0);
            if (!checkBox_InSel.Enabled) checkBox_InSel.Checked = false;
            checkBox_InSel_CheckedChanged(null, null);
        }

        private void checkBox_InSel_CheckedChanged(object sender, EventArgs e)
        {
            // The selection group is visible only while the option is checked. Writing needs a
            // read input header and, when the selection is on, a read selection header too.
            groupBox_InSel.Visible = checkBox_InSel.Checked;
            button_Write.Enabled = (_dfs2FileIn.OkHeader && (!checkBox_InSel.Checked || _dfs2FileInSel.OkHeader));
        }

        /// <summary>
        /// On closing, the log is closed with false, all three files are closed, and the usage
        /// tracker is recorded.
        /// </summary>
        private void FormSmooth_dfs2_files_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            _dfs2FileIn.Close();
            _dfs2FileInSel.Close();
            _dfs2FileOut.Close();
            //Record use of the tool
            _UT.Record();
        }
        /// <summary>
        /// Returns true once Escape has been flagged, after setting the status, logging, closing
        /// all files and re-enabling the form. The caller must return at once. The flag stays set
        /// until the next run resets it.
        /// </summary>
        private bool abortOnEscape()
        {
            if (_okEscPressed)
            {
                toolStripStatusLabel1.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");
                CloseFiles();
                Enabled = true;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Closes the input, selection and output files; shared by the abort path.
        /// </summary>
        private void CloseFiles()
        {
            _dfs2FileIn.Close();
            _dfs2FileInSel.Close();
            _dfs2FileOut.Close();
        }

        /// <summary>
        /// KeyPreview, set in the designer, sends keys to the form first. Escape only raises the
        /// flag; the run stops at the next item boundary, where abortOnEscape is checked.
        /// </summary>
        private void FormSmooth_dfs2_files_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }

    }
}
