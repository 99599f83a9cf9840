/*
 * Converts a CSV of evapotranspiration values, with a time column followed by one column per pixel
 * ID, into one dfs0 time-series file per pixel, then rewrites a MIKE SHE setup file so its
 * potential evapotranspiration time series point to those files. Choosing a CSV, by dialog or by
 * path, records its folder and enables creation. Creation reads the whole CSV into the shared
 * arrays _DT, _NIDs, _TIDs and _value, then writes each pixel's row through the DHI DFS builder
 * into the CSV folder. The SHE step copies the .she file line by line into a _RET.she copy and
 * replaces FILE_NAME and ITEM_NUMBERS lines inside numbered TIME_SERIES blocks of [POTEVAPTRANS].
 * The three path combo boxes share one list kept by updateComboBox_Path, and _okChanging silences
 * their change handlers while code sets them; with command-line arguments the same handlers run in
 * click order without any dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    public partial class FormGOES_USGS_ET_to_dfs0 : Form
    {

        /// <summary>
        /// Runs once, before the first form is created; when the reported DHI version number is
        /// below 2019 it only shows the install error message and does not stop the form from
        /// opening.
        /// </summary>
        static FormGOES_USGS_ET_to_dfs0()
        {
            DHI_Version dHI_Version = new DHI_Version();
            if (dHI_Version.getVersionNumber() < 2019)
            {
                MessageBox.Show(dHI_Version.getInstallError(17));
            }
        }
        /// <summary>
        /// Shared log for every step; Open is called again when a CSV is chosen and again when the
        /// SHE file is modified, so later lines go to whichever file was opened last.
        /// </summary>
        private Log _logfile;
        /// <summary>
        /// Holds the remembered folders in FilePath, the OkFullFunctionality flag that lifts the
        /// per-run limit of _nMaxFree, and the data handed to the About form.
        /// </summary>
        private Registration _currentRegistration;
        /// <summary>
        /// The count grows by one after each successful dfs0 creation or SHE rewrite and is saved
        /// by Record when the form closes.
        /// </summary>
        private UsageTracking _UT; // variable to track the number of executions of the Tool
        private const int _nMaxFree = 1; // Maximum number of pixel IDs for the trial version
        /// <summary>
        /// Set by ReadCsvFile to the header column count minus the time column; it bounds the first
        /// index of _value and the length of _NIDs and _TIDs.
        /// </summary>
        private long _nIDs;          // number of pixel IDs
        /// <summary>
        /// Parsed from the header and re-formatted, so a header cell 0101 becomes the number 101
        /// and the text 101; _TIDs names the dfs0 files and items, and _NIDs[0] names the file
        /// shown after creation.
        /// </summary>
        private long[] _NIDs;        // PixelID as numbers
        private string[] _TIDs;      // PixelID as text
        /// <summary>
        /// Number of data rows, i.e. non-blank lines after the header; it is the length of _DT and
        /// the second dimension of _value.
        /// </summary>
        private long _nT;            // number of time values
        private DateTime[] _DT;      // Time
        /// <summary>
        /// Indexed [pixel, time]: _value[j, i] holds column j+1 of data row i, so one pixel's
        /// series is a row that SaveRETdfs0 reads through its kI index.
        /// </summary>
        private float[,] _value;     // ET values
        /// <summary>
        /// Compared with exact float equality after parsing, so only cells that parse to this same
        /// float are written as the dfs0 delete value.
        /// </summary>
        private const float _NoData = -9999.9f; // No-Data value
        private FilePathList _pathList;
        /// <summary>
        /// While true, the SelectedIndexChanged handlers of the three path combo boxes do nothing;
        /// code that refills or reselects the combos sets it first so a programmatic change does
        /// not clear a file name and open a dialog.
        /// </summary>
        private bool _okChanging;
        /// <summary>
        /// Set by the KeyDown handler on Escape and polled inside the long loops, which call
        /// Application.DoEvents so the key can be processed; each long operation resets it to false
        /// when it starts.
        /// </summary>
        private bool _okESCpressed;
        /// <summary>
        /// True when started with arguments; the log is then not displayed at the end of each step.
        /// </summary>
        private bool _quietMode;

        //Constructor
        public FormGOES_USGS_ET_to_dfs0(string[] args)
        {
            InitializeComponent();

             // Kept true through setup so that filling the combo boxes below does not fire the
             // path handlers.
             this._okChanging = true;
            this._logfile = new Log();
            this._currentRegistration = new Registration("GOES_USGS_ET_to_dfs0");
            //
            this._currentRegistration.FilePath = new string[5];
            // FilePath slots: 0 is the executable folder, 1 the CSV folder, 2 the dfs0 folder, 3
            // the SHE folder, 4 the GetGartenixToolboxPath result used as the default folder.
            this._currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            this._currentRegistration.FilePath[4] = Registration.GetGartenixToolboxPath();
            //
            this._UT = new UsageTracking(this._currentRegistration.MacAddress, this._currentRegistration.ToolName[0], this._currentRegistration.FilePath[4]);
            //
            this._currentRegistration.VerifyCodeInFile();
            //
            this._pathList = new FilePathList();
            // Op -1 matches no tab and every name box is still empty, so each combo selects the
            // toolbox folder as its starting path when the list is not empty.
            this.updateComboBox_Path(this._currentRegistration.FilePath[4], -1);

            // From here on, a user choice in a path combo triggers its handler.
            this._okChanging = false;
            this._okESCpressed = false;
            // Any argument switches to unattended mode: args[0] is the CSV path and an optional
            // args[1] the SHE file path. The steps run in the order a user would click them, and
            // the form closes before it is ever shown.
            if (this._quietMode = args.Length != 0)
            {
                // The full path makes a relative argument resolve against the current directory;
                // the string overload checks that the file exists and enables creation without
                // showing a dialog.
                this.button_FileCsv_Click(Path.GetFullPath(args[0]));
                // Reads the CSV and writes all dfs0 files; it also fills the dfs0 name box, which
                // button_FileSHE_Click needs before it enables the SHE step.
                this.button_CreateDfs0_Click(null, null);
                if (args.Length > 1)
                {
                    this.button_FileSHE_Click(Path.GetFullPath(args[1]));
                    // Runs with a null sender; the dfs0 folder it scans is the one the creation
                    // step selected, the CSV's folder.
                    this.button_ModifySHE_Click(null, null);
                }
                // Closing raises FormClosing, so the usage count is still recorded in unattended
                // runs.
                this.Load += delegate { this.Close(); };
            }
        }

        //About
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //
            this._currentRegistration.VerifyCodeInFile();
            //
            FormAbout frmAbout = new FormAbout(this._currentRegistration, "Tool to Convert GOES ET data from USGS");
            // Modal, so the main form waits until the About box is closed.
            frmAbout.ShowDialog();
        }

        //
        // Set the comma separated file
        //
        private void button_FileCsv_Click(object sender, EventArgs e)
        {
            // Guard for the whole method, including the string overload it calls, so combo
            // refreshes do not re-enter this handler through
            // comboBox_PathCsv_SelectedIndexChanged.
            this._okChanging = true;
            //
            this.toolStripProgressBar1.Value = 0;
            //
            if (this.comboBox_PathCsv.SelectedIndex >= 0 && this.comboBox_PathCsv.Items.Count > 0)
            {
                // Starting folder precedence: the path selected in the combo, otherwise the
                // toolbox folder, but the latter only when the dialog has no starting folder yet.
                this.openFileDialog_FileCsv.InitialDirectory = this.comboBox_PathCsv.Items[this.comboBox_PathCsv.SelectedIndex].ToString();
            }
            else if (this.openFileDialog_FileCsv.InitialDirectory.Length == 0 && this._currentRegistration.FilePath[4] != null)
            {
                this.openFileDialog_FileCsv.InitialDirectory = this._currentRegistration.FilePath[4];
            }
            // Reopening shows the current name preselected; with nothing chosen yet it shows the
            // *.csv pattern.
            this.openFileDialog_FileCsv.FileName = (this.textBox_NameCsv.Text.Length > 0 ? this.textBox_NameCsv.Text : "*.csv");
            string message = "Opening comma separated file ...";
            this.toolStripStatusLabel1.Text = message;
            //
            if (this.openFileDialog_FileCsv.ShowDialog() != DialogResult.Cancel)
            {
                // All checks and state updates live in the string overload, which the command-line
                // path shares.
                this.button_FileCsv_Click(this.openFileDialog_FileCsv.FileName);
            }
            else
            {
                // Cancel with no file chosen yet leaves a warning; cancel after an earlier choice
                // keeps that choice and clears the status.
                if (this.textBox_NameCsv.Text.Trim().Length == 0)
                    this.toolStripStatusLabel1.Text = "Operation Canceled. Input file not read.";
                else
                    this.toolStripStatusLabel1.Text = "";
            }
            this._okChanging = false;
        }

        //
        // Set the comma separated file from the name of the file
        //
        private void button_FileCsv_Click(string filename)
        {
            // Sets the guard itself because the constructor calls this overload directly; it
            // clears the guard at its end, and the dialog handler's own reset follows.
            this._okChanging = true;
            //
            this.toolStripProgressBar1.Value = 0;
            //
            if (this.comboBox_PathCsv.SelectedIndex >= 0 && this.comboBox_PathCsv.Items.Count > 0)
            {
                // Same folder precedence as the dialog handler; here it only affects later dialog
                // openings, since no dialog is shown.
                this.openFileDialog_FileCsv.InitialDirectory = this.comboBox_PathCsv.Items[this.comboBox_PathCsv.SelectedIndex].ToString();
            }
            else if (this.openFileDialog_FileCsv.InitialDirectory.Length == 0 && this._currentRegistration.FilePath[4] != null)
            {
                this.openFileDialog_FileCsv.InitialDirectory = this._currentRegistration.FilePath[4];
            }
            this.openFileDialog_FileCsv.FileName = filename;
            string message = "Opening comma separated file ...";
            this.toolStripStatusLabel1.Text = message;
            //
            if (File.Exists(filename))
            {
                // Only an existing file is accepted; the name box gets just the file name, while
                // the folder goes to the dialog, FilePath[1] and the shared combo list.
                this.textBox_NameCsv.Text = Path.GetFileName(filename);
                string folderName = Path.GetDirectoryName(filename);
                this.openFileDialog_FileCsv.InitialDirectory = folderName;
                this._currentRegistration.FilePath[1] = folderName;
                this.UpdateInitialDir(folderName);
                //
                this._logfile.Open(folderName, this.textBox_NameCsv.Text, "Log file created by GOES_USGS_ET_to_dfs0.exe");
                this._logfile.WriteLine("Text file name: " + this.textBox_NameCsv.Text);
                this._logfile.WriteLine("File path: " + folderName);
                //
                this.button_CreateDfs0.Enabled = true;
                // Update comboBoxPath among the Tab
                this.updateComboBox_Path(folderName, 0);
                //
                this.toolStripStatusLabel1.Text = "";
            }
            else
            {
                // A missing file with nothing chosen before shows the cancel message; with an
                // earlier choice the old name stays and the create button keeps its state.
                if (this.textBox_NameCsv.Text.Trim().Length == 0)
                    this.toolStripStatusLabel1.Text = "Operation Canceled. Input file not read.";
                else
                    this.toolStripStatusLabel1.Text = "";
            }
            this._okChanging = false;
        }

        // Update comboBoxPath among the Tabs
        private void updateComboBox_Path(string filePath, int op)
        {
            // Passes the new folder to the shared FilePathList and receives the full list; all
            // three combos are refilled from the same array, so one index means the same folder in
            // each.
            string[] strings = this._pathList.updatePathList(filePath);
            if (strings.Length > 0)
            {
                // op names the tab that asked for the update (0 CSV, 1 dfs0, 2 SHE, -1 none); the
                // asking tab, or any tab whose name box is empty, moves to the new folder, while
                // the other tabs reselect the folder they showed before.
                string sValue;
                //
                if (op == 0 || this.textBox_NameCsv.Text.Length == 0)
                    sValue = filePath;
                else
                    sValue = (this.comboBox_PathCsv.SelectedIndex == -1) ? "" : this.comboBox_PathCsv.Items[this.comboBox_PathCsv.SelectedIndex].ToString();
                //
                this.comboBox_PathCsv.Items.Clear();
                // Clear and AddRange change the selection, so they rely on the caller having set
                // _okChanging to keep the file dialogs closed.
                this.comboBox_PathCsv.Items.AddRange(strings);
                // The drop-down width is only changed when FilePathList reports a positive width.
                if (this._pathList.maxWidth > 0) this.comboBox_PathCsv.DropDownWidth = this._pathList.maxWidth;
                //
                this.comboBox_PathCsv.SelectedIndex = this._pathList.GetIndex(sValue);
                //
                if (op == 1 || this.textBox_NameDfs0.Text.Length == 0)
                    sValue = filePath;
                else
                    sValue = (this.comboBox_PathDfs0.SelectedIndex == -1) ? "" : this.comboBox_PathDfs0.Items[this.comboBox_PathDfs0.SelectedIndex].ToString();
                //
                this.comboBox_PathDfs0.Items.Clear();
                this.comboBox_PathDfs0.Items.AddRange(strings);
                if (this._pathList.maxWidth > 0) this.comboBox_PathDfs0.DropDownWidth = this._pathList.maxWidth;
                //
                this.comboBox_PathDfs0.SelectedIndex = this._pathList.GetIndex(sValue);
                //
                if (op == 2 || this.textBox_NameSHE.Text.Length == 0)
                    sValue = filePath;
                else
                    sValue = (this.comboBox_PathSHE.SelectedIndex == -1) ? "" : this.comboBox_PathSHE.Items[this.comboBox_PathSHE.SelectedIndex].ToString();
                //
                this.comboBox_PathSHE.Items.Clear();
                this.comboBox_PathSHE.Items.AddRange(strings);
                if (this._pathList.maxWidth > 0) this.comboBox_PathSHE.DropDownWidth = this._pathList.maxWidth;
                //
                this.comboBox_PathSHE.SelectedIndex = this._pathList.GetIndex(sValue);
            }
            else
            {
                // An empty list leaves all three combos with no items and no selection.
                this.comboBox_PathCsv.Items.Clear();
                this.comboBox_PathDfs0.Items.Clear();
                this.comboBox_PathSHE.Items.Clear();
            }
        }

        //
        // Generate dfs0 files for the different pixel IDs
        //
        private void button_CreateDfs0_Click(object sender, EventArgs e)
        {
            // Disabling the tabs keeps the user from starting another action while DoEvents below
            // lets UI events run.
            this.tabControl1.Enabled = false;
            //
            this._okESCpressed = false;
            //
            this.toolStripProgressBar1.Value = 0;
            // Progress is the percent of pixel IDs processed.
            this.toolStripProgressBar1.Maximum = 100;
            //
            this._currentRegistration.VerifyCodeInFile();
            //
            long nTrial = 0; // number of dfs0 not created
            //
            if (this.ReadCsvFile())
            {
                string sMessage;
                // One dfs0 file per pixel ID, written into the folder selected in the CSV combo,
                // which is the CSV's own folder after a selection.
                for (long i = 0; i < this._nIDs; i++)
                {
                    sMessage = "Saving dfs0 file for Pixel ID " + this._TIDs[i] + " ...";
                    if (this._logfile != null) this._logfile.WriteLine(sMessage);
                    this.toolStripStatusLabel1.Text = sMessage;
                    // Lets a pending Escape key reach the KeyDown handler before the flag is
                    // tested.
                    Application.DoEvents();
                    if (this._okESCpressed)
                    {
                        this._logfile.WriteLine("Process aborted by user");
                        this.toolStripStatusLabel1.Text = "Process aborted by user";
                        this.tabControl1.Enabled = true;
                        // Files already written stay; the early return skips the summary, so the
                        // usage count does not grow and the log is not displayed.
                        return;
                    }
                    //
                    if (i < _nMaxFree || this._currentRegistration.OkFullFunctionality)
                    {
                        // Without full functionality only indices below _nMaxFree are written;
                        // with _nMaxFree = 1 and three IDs, only the first ID gets a file and
                        // nTrial ends at 2.
                        this.SaveRETdfs0(this.comboBox_PathCsv.Items[this.comboBox_PathCsv.SelectedIndex].ToString(), this._TIDs[i], this._DT, this._value, i);
                    }
                    else
                    {
                        if (this._logfile != null) this._logfile.WriteLine("  Trial version => dfs0 file not saved.");
                        nTrial += 1;
                    }
                    // Percent done after this ID; three IDs give 33, 67 and 100.
                    this.toolStripProgressBar1.Value = (int)Math.Round(100.0 * (i + 1) / this._nIDs);
                    Application.DoEvents();
                }
                //
                // Select the first dfs0 created
                sMessage = (this._nIDs-nTrial).ToString("0") + " dfs0 files created.";
                if (this._logfile != null) this._logfile.WriteLine(sMessage);
                this.toolStripStatusLabel1.Text = sMessage;
                // All combos share one list, so copying the CSV index points the dfs0 tab at the
                // folder that now holds the new files.
                this.comboBox_PathDfs0.SelectedIndex = this.comboBox_PathCsv.SelectedIndex;
                // Shows the first ID's file name, e.g. 101.dfs0, which also meets the dfs0-name
                // condition that enables the SHE step.
                this.textBox_NameDfs0.Text = this._NIDs[0].ToString("0")+".dfs0";
                //
                // Inform the user that not all the dfs0 files were created
                if (nTrial > 0)
                {
                    MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + " dfs0 files are created." + Environment.NewLine + nTrial.ToString("0") + " dfs0 files were not created.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                //
                this._UT.nExecutions += 1;
                //
             }
            // Reached after success and after a failed read alike, so the tabs come back after a
            // CSV error too; the usage counter above only grows when reading succeeded.
            this.tabControl1.Enabled = true;
            if (!this._quietMode) this._logfile.Display();
        }

        //
        // Read comma separate file
        //
        private bool ReadCsvFile()
        {
            //
            string sMessage = "Reading " + this.textBox_NameCsv.Text + " ...";
            if (this._logfile != null) this._logfile.WriteLine(sMessage);
            this.toolStripStatusLabel1.Text = sMessage;
            //
            Application.DoEvents();
            //
            long nlines = 50000; // maximum number of lines to read
            //
            string[] sElements = this.ReadTextFile(this.comboBox_PathCsv.Text, this.textBox_NameCsv.Text, ref nlines);
            //
            sMessage = nlines.ToString("0") + " rows read from file.";
            // nlines now holds the count of non-blank lines read, header included, or 0 when the
            // file could not be read.
            if (this._logfile != null) this._logfile.WriteLine(sMessage);
            this.toolStripStatusLabel1.Text = sMessage;
            //
            if (nlines == 0)
                return false;
            //
            this._nT = nlines - 1;
            //
            string[] sColumns = sElements[0].Split(',');
            // The header row sets the layout: the first column is time and each further column a
            // pixel ID, so Date,101,102 gives two IDs.
            this._nIDs = sColumns.Length - 1;
            //
            sMessage = "Dimension= " + this._nT.ToString("0") + " time steps X " + this._nIDs.ToString("0") + " Pixel IDs";
            if (this._logfile != null) 
            {
                this._logfile.WriteLine(sMessage);
            }
            // A header-only file gives _nT = 0 and a header without ID columns gives _nIDs = 0;
            // both stop before any array is allocated.
            if (this._nT < 1 || this._nIDs < 1) // no values were read
                return false;
            //
            this._DT = new DateTime[this._nT];
            this._NIDs = new long[this._nIDs];
            this._TIDs = new string[this._nIDs];
            for (int i = 0; i < this._nIDs; i++)
            {
                // Header ID cells are parsed as integers and re-formatted, so 0101 becomes the
                // text 101 used in file and item names.
                this._NIDs[i] = long.Parse(sColumns[i + 1]);
                this._TIDs[i] = this._NIDs[i].ToString("0");
            }
            // Allocated [pixel, time] so that each pixel's series is one row for SaveRETdfs0.
            this._value = new float[this._nIDs, this._nT];
            //
            for (long i = 0; i < this._nT; i++)
            {
                sColumns = sElements[i + 1].Split(',');
                // Each data row must have exactly as many columns as the header; 2020-01-01,1.5
                // under a header with two IDs has 2 columns, not 3, and stops the whole read.
                if (sColumns.Length != this._nIDs + 1)
                {
                    // Line numbers in messages count non-blank data rows from 1, not physical file
                    // lines, since ReadTextFile drops blank lines.
                    sMessage = "Error at line " + (i + 1).ToString("0") + Environment.NewLine + "Number of columns= " + sColumns.Length.ToString("0") + " != " + (this._nIDs + 1).ToString("0");
                    if (this._logfile != null) this._logfile.WriteLine(sMessage);
                    MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                try
                {
                    // The time cell is parsed with the current culture, while the values below use
                    // the invariant culture, so values need a dot as decimal separator whatever
                    // the system settings.
                    this._DT[i] = DateTime.Parse(sColumns[0]);
                    for (long j = 0; j < this._nIDs; j++)
                    {
                        if (this._okESCpressed)
                        {
                            this._logfile.WriteLine("Process aborted by user");
                            this.toolStripStatusLabel1.Text = "Process aborted by user";
                            return false;
                        }
                        this._value[j, i] = float.Parse(sColumns[j + 1], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch
                {
                    // Any parse failure in the row, of the time or of a value, is reported with
                    // the raw line and ends the read.
                    sMessage = "Error while parsing line " + (i + 1).ToString("0") + Environment.NewLine + sElements[i + 1];
                    if (this._logfile != null) this._logfile.WriteLine(sMessage);
                    MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            //
            sMessage = "File " + this.textBox_NameCsv.Text + " read.";
            if (this._logfile != null) this._logfile.WriteLine(sMessage);
            this.toolStripStatusLabel1.Text = sMessage;
            Application.DoEvents();
            //
            return true;


        }

        //
        // Function to read a text file and put the lines into an array of strings. 
        // The number of lines is lmited to the value set in input nLines
        //
        private string[] ReadTextFile(string path, string fileName, ref long nlines)
        {
            //
            string[] sElements = new string[nlines];
            // l counts the kept lines and is the index of the next free slot.
            int l = 0;
            //
            try
            {
                // Encoding.Default with byte-order-mark detection on: a mark at the start of the
                // file overrides the system code page.
                StreamReader sr = new StreamReader(Path.Combine(path, fileName), Encoding.Default, true);
                // Stops at end of file or once the cap is reached; lines beyond the cap are not
                // read and no message reports them.
                while (sr.Peek() != -1 && l < nlines)
                {
                    string s = sr.ReadLine();
                    // Whitespace-only lines are skipped and not counted, so they neither become
                    // rows nor use up the cap.
                    if (s.Trim().Length > 0)
                    {
                        sElements[l] = s;
                        l += 1;
                    }
                }
                sr.Close();
                // Hands the kept-line count back through the ref parameter; the returned array
                // keeps its original length, so only the first nlines entries are set.
                nlines = l;
            }
            catch
            {
                // Any failure, such as a missing file, is reported here and signalled to the
                // caller by nlines = 0 rather than by an exception.
                string sError = "Unable to read file " + Environment.NewLine + fileName;
                if (this._logfile != null) this._logfile.WriteLine(sError);
                MessageBox.Show(sError, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                nlines = 0;
            }

            return sElements;
        }

        //
        // Save the ET values of a pixel ID as dfs0 file
        //
        private void SaveRETdfs0(string sPath, string sPixelId, DateTime[] date, float[,] value, long kI)
        {
            // Builds the dfs0 header, creates sPixelId.dfs0 in sPath, then writes one float per
            // time step from row kI of value; every header setting must be made before CreateFile.
            DHI.Generic.MikeZero.DFS.DfsFactory factory = new DfsFactory();
            DfsBuilder builder = DfsBuilder.Create("GOES USGS RET Data for Pixel ID = " + sPixelId, "GOES_USGS_ET_to_dfs0", 1);
            builder.SetDataType(0);
            builder.SetGeographicalProjection(factory.CreateProjectionUndefined());
            //
            // check if date has equal time step
            bool okEqualTimeStep = true;
            // One-hour fallback step, used only when there is a single time value.
            double duration = 3600;
            if (date.Length > 1)
            {
                // The first gap is compared with the mean gap over the whole span: hourly times
                // 0h, 1h, 2h, 3h give 3600 against 10800/3 = 3600, an equidistant axis; days 0, 1,
                // 3 give 86400 against 259200/2 = 129600, a non-equidistant axis. Gaps in between
                // are not checked one by one.
                duration = date[1].Subtract(date[0]).TotalSeconds;
                double meanDT = date[date.Length - 1].Subtract(date[0]).TotalSeconds / (date.Length - 1);
                okEqualTimeStep = Math.Abs(duration - meanDT) < 1; // difference below 1 Seconds
            }
            //
            if (okEqualTimeStep) // EqTimeAxis
            {
                // Equidistant calendar axis in seconds, starting at the first time with a step of
                // duration.
                builder.SetTemporalAxis(factory.CreateTemporalEqCalendarAxis(eumUnit.eumUsec, date[0], 0, duration));
            }
            else // NeqTimeAxis
            {
                // Non-equidistant axis: each step then carries its own time offset, passed in the
                // write loop below.
                builder.SetTemporalAxis(factory.CreateTemporalNonEqCalendarAxis(eumUnit.eumUsec, date[0]));
                if (this._logfile != null) this._logfile.WriteLine("  Warning: dfs0 file set as NonEqCalendarAxis");
            }

            builder.SetItemStatisticsType(StatType.RegularStat);
            DHI.Generic.MikeZero.DFS.DfsDynamicItemBuilder builder2 = builder.CreateDynamicItemBuilder();

            // The single item is named after the pixel ID plus RET and holds single-precision
            // values.
            builder2.Set(sPixelId + " RET", eumQuantity.Create((eumItem)100387, (eumUnit)2004), DfsSimpleType.Float);
            builder2.SetValueType(DataValueType.MeanStepBackward);
            builder2.SetAxis(factory.CreateAxisEqD0());
            builder2.SetReferenceCoordinates(1f, 2f, 3f);
            //
            builder.AddDynamicItem(builder2.GetDynamicItemInfo());
            // Creates the file on disk; GetFile then returns it for writing the time steps in
            // order.
            builder.CreateFile(Path.Combine(sPath, sPixelId + ".dfs0"));
            //
            DHI.Generic.MikeZero.DFS.IDfsFile dfs = builder.GetFile();
            //
            float[] buD = new float[1];
            //
            for (long j = 0; j < date.Length; j++)
            {
                // No-data cells become the file's float delete value, so they are stored as
                // missing rather than as -9999.9.
                if (value[kI, j] != _NoData)
                {
                    buD[0] = value[kI, j];
                }
                else
                {
                    buD[0] = dfs.FileInfo.DeleteValueFloat;
                }
                //
                if (okEqualTimeStep) // EqTimeAxis
                    dfs.WriteItemTimeStepNext(0.0, buD);
                else // NeqTimeAxis
                    dfs.WriteItemTimeStepNext(date[j].Subtract(date[0]).TotalSeconds, buD);
            }
            // In the loop above 0.0 is passed on the equidistant axis, where times follow from the
            // axis; the non-equidistant axis gets the offset in seconds from the first time, e.g.
            // 86400 one day later.
            dfs.Close();
            return;
            //
        }

        //
        // Save the ET values of a pixel ID as dfs0 file through DFS0_2019r
        //
        private void SaveRETdfs0_slow(string sPath, string sPixelId, DateTime[] date, float[,] value, long kI)
        {
            DFS0_2019r currentEmptyDfs0 = new DFS0_2019r();
            //
            currentEmptyDfs0.FileName = sPixelId + ".dfs0";
            currentEmptyDfs0.FilePath = sPath;
            currentEmptyDfs0.nT = date.Length;
            currentEmptyDfs0.T0 = 0.0;
            currentEmptyDfs0.T = date;
            currentEmptyDfs0.TUnit = eumUnit.eumUsec;
            //
            // check if date has equal time step
            bool okEqualTimeStep = true;
            double duration = 3600;
            if (date.Length > 1)
            {
                duration = date[1].Subtract(date[0]).TotalSeconds;
                double meanDT = date[date.Length - 1].Subtract(date[0]).TotalSeconds / (date.Length - 1);
                okEqualTimeStep = Math.Abs(duration - meanDT) < 1; // difference below 1 Seconds
            }
            currentEmptyDfs0.dT = duration;
            if (okEqualTimeStep) // EqTimeAxis
            {
                currentEmptyDfs0.TType = TimeAxisType.CalendarEquidistant;
            }
            else // NeqTimeAxis
            {
                currentEmptyDfs0.TType = TimeAxisType.CalendarNonEquidistant;
                if (this._logfile != null) this._logfile.WriteLine("  Warning: dfs0 file set as NonEqCalendarAxis");
            }
            currentEmptyDfs0.nI = 1;
            currentEmptyDfs0.NameI = new string[] { sPixelId + " RET" };
            currentEmptyDfs0.QuantityI = new eumQuantity[] { eumQuantity.Create((eumItem)100387, (eumUnit)2004) };
            currentEmptyDfs0.DataValueTypeI = new DataValueType[] { DataValueType.MeanStepBackward };
            currentEmptyDfs0.CreateEmptyFile("GOES USGS RET Data for Pixel ID = " + sPixelId,
                                             "GOES_USGS_ET_to_dfs0", 1, true);
            currentEmptyDfs0.OkDouble = false;
            //
            // filling data matrix
            //
            currentEmptyDfs0.OkValues = true;
            currentEmptyDfs0.Values = new float[currentEmptyDfs0.nI, currentEmptyDfs0.nT];
            //
            for (long j = 0; j < date.Length; j++)
            {
                if (value[kI, j] != _NoData)
                {
                    currentEmptyDfs0.Values[0, j] = value[kI, j];
                }
                else
                {
                    currentEmptyDfs0.Values[0, j] = currentEmptyDfs0.NoDataValue;
                }
            }
            //
            // Save the dfs0 file
            //
            currentEmptyDfs0.WriteMatrix(this._currentRegistration.OkFullFunctionality, 1, 1);
            //
            currentEmptyDfs0.Dfs0File.Close();
            //
        }
        
        //
        // Set the file to modify
        //
        private void button_FileDfs0_Click(object sender, EventArgs e)
        {
            // Any dfs0 file can be picked, but the SHE step only uses its folder, scanning every
            // *.dfs0 there; the chosen name only helps enable the modify button.
            this._okChanging = true;
            //
            this.toolStripProgressBar1.Value = 0;
            //
            if (this.comboBox_PathDfs0.SelectedIndex >= 0 && this.comboBox_PathDfs0.Items.Count > 0)
            {
                this.openFileDialog_FileDfs0.InitialDirectory = this.comboBox_PathDfs0.Items[this.comboBox_PathDfs0.SelectedIndex].ToString();
            }
            else if (this.openFileDialog_FileDfs0.InitialDirectory.Length == 0 && this._currentRegistration.FilePath[4] != null)
            {
                this.openFileDialog_FileDfs0.InitialDirectory = this._currentRegistration.FilePath[4];
            }
            this.openFileDialog_FileDfs0.FileName = (this.textBox_NameDfs0.Text.Length > 0 ? this.textBox_NameDfs0.Text : "*.dfs0");
            string message = "Opening a dfs0 file ...";
            this.toolStripStatusLabel1.Text = message;
            if (this._logfile != null) this._logfile.WriteLine(message);
            //
            //
            if (this.openFileDialog_FileDfs0.ShowDialog() != DialogResult.Cancel)
            {
                this.textBox_NameDfs0.Text = Path.GetFileName(this.openFileDialog_FileDfs0.FileName);
                string folderName = Path.GetDirectoryName(this.openFileDialog_FileDfs0.FileName);
                //
                this._currentRegistration.FilePath[2] = folderName;
                this.UpdateInitialDir(folderName);
                //
                if (this._logfile != null)
                {
                    this._logfile.WriteLine("Dfs0 file name: " + this.textBox_NameDfs0.Text);
                    this._logfile.WriteLine("File path: " + this.comboBox_PathDfs0.Text);
                }
                // Modify needs both a dfs0 name and a SHE name; whichever of the two is chosen
                // second enables the button.
                this.button_ModifySHE.Enabled = this.textBox_NameSHE.Text.Length > 0;
                //
                // Update comboBoxPath among the Tab
                this.updateComboBox_Path(folderName, 1);
                //
                this.toolStripStatusLabel1.Text = "";
            }
            else
            {
                if (this.textBox_NameDfs0.Text.Trim().Length == 0)
                    this.toolStripStatusLabel1.Text = "Operation Canceled.";
                else
                    this.toolStripStatusLabel1.Text = "";

            }
            this._okChanging = false;
        }

        //
        // Set the she file to modify
        //
        private void button_FileSHE_Click(object sender, EventArgs e)
        {
            // Same structure as the CSV pair: the dialog handler only collects a name and the
            // string overload checks and records it.
            this._okChanging = true;
            //
            this.toolStripProgressBar1.Value = 0;
            //
            if (this.comboBox_PathSHE.SelectedIndex >= 0 && this.comboBox_PathSHE.Items.Count > 0)
            {
                this.openFileDialog_FileSHE.InitialDirectory = this.comboBox_PathSHE.Items[this.comboBox_PathSHE.SelectedIndex].ToString();
            }
            else if (this.openFileDialog_FileSHE.InitialDirectory.Length == 0 && this._currentRegistration.FilePath[4] != null)
            {
                this.openFileDialog_FileSHE.InitialDirectory = this._currentRegistration.FilePath[4];
            }
            // Reopening preselects the current SHE name, otherwise the *.she pattern.
            this.openFileDialog_FileSHE.FileName = (this.textBox_NameSHE.Text.Length > 0 ? this.textBox_NameSHE.Text : "*.she");
            string message = "Opening a SHE file ...";
            this.toolStripStatusLabel1.Text = message;
            if (this._logfile != null) this._logfile.WriteLine(message);
            //
            if (this.openFileDialog_FileSHE.ShowDialog() != DialogResult.Cancel)
            {
                this.button_FileSHE_Click(this.openFileDialog_FileSHE.FileName);
            }
            else
            {
                if (this.textBox_NameSHE.Text.Trim().Length == 0)
                    this.toolStripStatusLabel1.Text = "Operation Canceled.";
                else
                    this.toolStripStatusLabel1.Text = "";
            }
            this._okChanging = false;
        }

        //
        // Set the she file to modify (input by the name)
        //
        private void button_FileSHE_Click(string filename) 
        {
            // Called directly with a full path in unattended mode, so it sets the guard itself.
            this._okChanging = true;
            //
            this.toolStripProgressBar1.Value = 0;
            //
            if (this.comboBox_PathSHE.SelectedIndex >= 0 && this.comboBox_PathSHE.Items.Count > 0)
            {
                this.openFileDialog_FileSHE.InitialDirectory = this.comboBox_PathSHE.Items[this.comboBox_PathSHE.SelectedIndex].ToString();
            }
            else if (this.openFileDialog_FileSHE.InitialDirectory.Length == 0 && this._currentRegistration.FilePath[4] != null)
            {
                this.openFileDialog_FileSHE.InitialDirectory = this._currentRegistration.FilePath[4];
            }
            this.openFileDialog_FileSHE.FileName = filename;
            string message = "Opening a SHE file ...";
            this.toolStripStatusLabel1.Text = message;
            if (this._logfile != null) this._logfile.WriteLine(message);
            //
            if (File.Exists(filename))
            {
                // An existing file sets the name box, FilePath[3] and the shared path list; op 2
                // forces the SHE combo to this folder, and the other combos follow only if their
                // name boxes are empty.
                this.textBox_NameSHE.Text = Path.GetFileName(filename);
                string folderName = Path.GetDirectoryName(filename);
                this.openFileDialog_FileSHE.InitialDirectory = folderName;
                this._currentRegistration.FilePath[3] = folderName;
                this.UpdateInitialDir(folderName);
                //
                if (this._logfile != null)
                {
                    this._logfile.WriteLine("SHE file name: " + this.textBox_NameSHE.Text);
                    this._logfile.WriteLine("File path: " + folderName);
                }
                this.button_ModifySHE.Enabled = this.textBox_NameDfs0.Text.Length > 0;
                //
                // Update comboBoxPath among the Tab
                this.updateComboBox_Path(folderName, 2);
                //
                this.toolStripStatusLabel1.Text = "";
            }
            else
            {
                if (this.textBox_NameSHE.Text.Trim().Length == 0)
                    this.toolStripStatusLabel1.Text = "Operation Canceled.";
                else
                    this.toolStripStatusLabel1.Text = "";
            }
            this._okChanging = false;
        }

        //
        // Modify the file
        //
        private void button_ModifySHE_Click(object sender, EventArgs e)
        {
            // Copies the SHE file line by line into a _RET.she file beside it, changing only lines
            // inside [TIME_SERIES_n] blocks of the [POTEVAPTRANS] section. The name drops the last
            // four characters, so model.she becomes model_RET.she, and the log is opened under
            // that name in the SHE folder. The tabs stay disabled so that DoEvents during the copy
            // cannot start another action.
            this.tabControl1.Enabled = false;
            //
            this._okESCpressed = false;
            //
            string sFileToModify = this.textBox_NameSHE.Text.Substring(0, this.textBox_NameSHE.Text.Length - 4) + "_RET.she";
            //
            this._logfile.Open(this.comboBox_PathSHE.Text, sFileToModify, "Log file created by GOES_USGS_ET_to_dfs0.exe");
            //
            string[] sFiles;
            try
            {
                // Only the top level of the dfs0 folder is searched; the list feeds the count in
                // the log, and the rewrite does not check that a GRIDCODE file exists.
                sFiles = Directory.GetFiles(this.comboBox_PathDfs0.Items[this.comboBox_PathDfs0.SelectedIndex].ToString(), "*.dfs0", SearchOption.TopDirectoryOnly);
                if (this._logfile != null)
                {
                    this._logfile.WriteLine("A number of " + sFiles.Length.ToString("0") + " dfs0 files found in directory:");
                    this._logfile.WriteLine("  " + this.comboBox_PathDfs0.Items[this.comboBox_PathDfs0.SelectedIndex].ToString());
                }
            }
            catch
            {
                // sFiles is null only when GetFiles throws, for example for a missing folder; that
                // case shows the message below and skips the rewrite.
                sFiles = null;
            }
            //
            if (sFiles == null)
            {
                MessageBox.Show("There are not dfs0 files in the directory" + Environment.NewLine + this.comboBox_PathDfs0.Items[this.comboBox_PathDfs0.SelectedIndex].ToString(), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                //
                // add relative path for the dfs0 files
                string sRelativePath = RelativePath.FindRelativePathDHI(this.comboBox_PathSHE.Text, this.comboBox_PathDfs0.Items[this.comboBox_PathDfs0.SelectedIndex].ToString(), false);
                //
                this.toolStripProgressBar1.Value = 0;
                // sRelativePath, from the SHE folder to the dfs0 folder, is put directly in front
                // of each GRIDCODE file name written below.
                this.toolStripProgressBar1.Maximum = 100;
                // nLines counts lines read and nBytes estimates bytes consumed, one per character
                // plus one per line break, for the progress bar and the error message.
                long nLines = 0;
                long nBytes = 0;
                //
                // RET Data is written to:
                string sFindSection = "[POTEVAPTRANS]";
                // Markers are compared with whole trimmed lines ignoring case, so the spacing
                // inside them, such as the two spaces after EndSect, must match exactly.
                string sFindSectionE = "EndSect  // POTEVAPTRANS" ;
                bool okSection = false;
                // Time-series blocks are matched in numeric order: only [TIME_SERIES_1] is looked
                // for first, and after its end marker the search moves to [TIME_SERIES_2]; a
                // missing number keeps any later block from matching.
                int nTS = 1;
                string sFindTS = "TIME_SERIES_";
                string sFindTSS = "[" + sFindTS + nTS.ToString("0") + "]";
                string sFindTSE = "EndSect  // " + sFindTS + nTS.ToString("0");
                bool okTSection = false;
                //
                string sGridCode = "";
                // nGS counts GRIDCODE lines found, so the first GRIDCODE has nGS = 1; nTrial
                // counts FILE_NAME lines left unchanged by the per-run limit.
                long nGS = 0;
                long nTrial = 0;
                //
                string sLine = "";
                //
                try
                {
                    //
                    string readFileName = Path.Combine(this.comboBox_PathSHE.Text, this.textBox_NameSHE.Text);
                    // FileInfo supplies the total file size used for the percent progress.
                    FileInfo shedsimFile = new FileInfo(readFileName);
                    StreamReader sr = new StreamReader(readFileName, Encoding.Default, true);
                    //
                    string writeFileName = Path.Combine(this.comboBox_PathSHE.Text, sFileToModify);
                    // Opened without append, so an existing file of the same _RET.she name is
                    // overwritten.
                    StreamWriter sw = new StreamWriter(writeFileName, false);
                    //
                    //
                    // start reading the input file
                    while (sr.Peek() != -1)
                    {
                        //
                        if (this._okESCpressed)
                        {
                            // An abort closes both streams and leaves a partial output file; the
                            // usage count does not grow and the log is not displayed.
                            this._logfile.WriteLine("Process aborted by user");
                            this.toolStripStatusLabel1.Text = "Process aborted by user";
                            sr.Close();
                            sw.Close();
                            this.tabControl1.Enabled = true;
                            return;
                        }
                        //
                        nLines += 1;
                        sLine = sr.ReadLine();
                        // Counts characters, so progress is only approximate for multi-byte text
                        // or two-character line breaks.
                        nBytes += (sLine.Length + 1); //  +1 because of the new line
                        // Unless a rule below replaces it, the original line is written unchanged,
                        // blank lines included.
                        string sNewLine = sLine;
                        //
                        string sTrimmedLine = sLine.Trim();
                        if (sTrimmedLine.Length > 0)
                        {
                            //
                            // conside data related to POTEVAPTRANS
                            if (!okSection)
                            {
                                // Outside the section only the start marker is tested; the start
                                // line itself is copied and opens the section for the lines after
                                // it.
                                okSection = sTrimmedLine.Equals(sFindSection, StringComparison.OrdinalIgnoreCase);
                                if (okSection)
                                {
                                    this._logfile.WriteLine("Starting section " + sFindSection + " at line");
                                    this._logfile.WriteLine(sLine);
                                }
                            }
                            else
                            {
                                // Inside, the end marker closes the section, and the time-series
                                // checks below are skipped for that line.
                                okSection = !sTrimmedLine.Equals(sFindSectionE, StringComparison.OrdinalIgnoreCase);
                                if (!okSection)
                                {
                                    if (this._logfile != null)
                                    {
                                        this._logfile.WriteLine("Ending section " + sFindSectionE + " at line");
                                        this._logfile.WriteLine(sLine);
                                    }
                                }
                            }
                            if (okSection)
                            {
                                //
                                // conside only TIME_SERIES_ in POTEVAPTRANS
                                if (!okTSection)
                                {
                                    okTSection = sTrimmedLine.Equals(sFindTSS, StringComparison.OrdinalIgnoreCase);
                                    if (okTSection)
                                    {
                                        if (this._logfile != null)
                                        {
                                            this._logfile.WriteLine("Starting section " + sFindTSS + " at line");
                                            this._logfile.WriteLine(sLine);
                                        }

                                    }
                                }
                                else
                                {
                                    okTSection = !sTrimmedLine.Equals(sFindTSE, StringComparison.OrdinalIgnoreCase);
                                    if (!okTSection)
                                    {
                                        if (this._logfile != null)
                                        {
                                            this._logfile.WriteLine("Ending section " + sFindTSE + " at line");
                                            this._logfile.WriteLine(sLine);
                                        }
                                        //
                                        nTS += 1;
                                        // After [TIME_SERIES_n] ends, both markers move on to n+1.
                                        sFindTSS = "[" + sFindTS + nTS.ToString("0") + "]";
                                        sFindTSE = "EndSect  // " + sFindTS + nTS.ToString("0");
                                    }
                                }
                            }
                            //
                            //
                            if (okSection & okTSection)
                            {
                                //
                                // Look for the GRIDCODE
                                //
                                if (sTrimmedLine.Length>=("GRIDCODE =".Length) && sTrimmedLine.Substring(0, "GRIDCODE =".Length).Equals("GRIDCODE =",StringComparison.OrdinalIgnoreCase))
                                {
                                    // Within a block, the text after GRIDCODE = is remembered,
                                    // trimmed, so GRIDCODE = 101 gives 101.
                                    this._logfile.WriteLine("nTS=" + nTS.ToString("0") + ": GRIDCODE at line");
                                    this._logfile.WriteLine(sLine);
                                    //
                                    if (sGridCode.Length > 0) 
                                    {
                                        // An earlier GRIDCODE not yet used by a FILE_NAME line is
                                        // replaced and only noted in the log.
                                        if (this._logfile != null) this._logfile.WriteLine("Warning: sGRIDCODE = " + sGridCode); 
                                    }
                                    sGridCode = sTrimmedLine.Substring("GRIDCODE =".Length).Trim();
                                    nGS += 1;
                                }
                                //
                                //
                                //
                                else if (sTrimmedLine.Length >= ("FILE_NAME =".Length) && sTrimmedLine.Substring(0, "FILE_NAME =".Length).Equals("FILE_NAME =", StringComparison.OrdinalIgnoreCase))
                                {
                                    // A FILE_NAME line is rewritten only when a GRIDCODE came
                                    // before it; the code is then used up, so a second FILE_NAME
                                    // needs its own GRIDCODE.
                                    if (this._logfile != null)
                                    {
                                        this._logfile.WriteLine("nTS=" + nTS.ToString("0") + ": FILE_NAME at line");
                                        this._logfile.WriteLine(sLine);
                                    }
                                    //
                                    // Check if sGridCode points to a file
                                    //
                                    //
                                    if (sGridCode.Length > 0)
                                    {
                                        //
                                        if (nGS <= _nMaxFree || this._currentRegistration.OkFullFunctionality)
                                        {
                                            // update with the file
                                            sNewLine = "               FILE_NAME = |" + sRelativePath + sGridCode + ".dfs0|"; 
                                            // With GRIDCODE 101 the output line is FILE_NAME =
                                            // |<relative path>101.dfs0| with a fixed 15-space
                                            // indent; the original indent is not kept.
                                            if (this._logfile != null) this._logfile.WriteLine(sNewLine);
                                        }
                                        else
                                        {
                                            // Past the limit the original FILE_NAME line is kept
                                            // and only counted; with _nMaxFree = 1 only the first
                                            // GRIDCODE's line is changed.
                                            nTrial += 1;
                                            if (this._logfile != null) this._logfile.WriteLine("               FILE_NAME = |" + sRelativePath + sGridCode + ".dfs0| ...  not created.");
                                        }
                                        //
                                        sGridCode = "";
                                    }
                                    else
                                    {
                                        if (this._logfile != null) this._logfile.WriteLine("Warning: sGRIDCODE is empty");
                                    }
                                }
                                else if (sTrimmedLine.Length >= ("ITEM_NUMBERS =".Length) && sTrimmedLine.Substring(0, "ITEM_NUMBERS =".Length).Equals("ITEM_NUMBERS =", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (this._logfile != null)
                                    {
                                        this._logfile.WriteLine("nTS=" + nTS.ToString("0") + ": ITEM_NUMBERS at line");
                                        this._logfile.WriteLine(sLine);
                                    }
                                    // Set to 1 to match the single item in each generated dfs0
                                    // file; this happens in every block, whether or not its
                                    // FILE_NAME was changed.
                                    sNewLine = "               ITEM_NUMBERS = 1";
                                    if (this._logfile != null) this._logfile.WriteLine(sNewLine);
                                }
                            }
                        }
                        //
                        sw.WriteLine(sNewLine);
                        //
                        //
                        if (nLines % 100 == 0)
                        {
                            // Progress is refreshed every 100 lines; 50000 bytes consumed of a
                            // 200000-byte file shows 25.
                            this.toolStripProgressBar1.Value = (int)Math.Round(100.0 * nBytes / shedsimFile.Length);
                            Application.DoEvents();
                        }
                    }
                    sr.Close();
                    sw.Close();
                    //
                    string sFileCreated = "File '" + sFileToModify + "' was created.";
                    if (this._logfile != null) this._logfile.WriteLine(sFileCreated);
                    this.toolStripStatusLabel1.Text = sFileCreated;
                    //
                    this.toolStripProgressBar1.Value = this.toolStripProgressBar1.Maximum;
                    // Lets the final status and full progress bar paint before any trial message
                    // box appears.
                    Application.DoEvents();
                    //
                    // Inform the user that not all the dfs0 files were created
                    if (nTrial > 0)
                    {
                        MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + " lines for dfs0 files are created." + Environment.NewLine + nTrial.ToString("0") + " lines for dfs0 files were not created.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    //
                    this._UT.nExecutions += 1;
                }
                //
                catch
                {
                    // Any read or write failure ends up here with the count and text of the last
                    // line read; the usage count does not grow.
                    MessageBox.Show("Unable to read completely file " + Environment.NewLine + this.textBox_NameSHE.Text + Environment.NewLine + "At line " + nLines.ToString("0") + ":" + sLine, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    string sError = "Unable to read completely the file";
                    if (this._logfile != null) this._logfile.WriteLine(sError);
                    this.toolStripStatusLabel1.Text = sError;
                }
            }
            //
            if (!this._quietMode) this._logfile.Display();
            // Runs after success, a missing dfs0 folder or a copy error alike; only the Escape
            // path returns earlier.
            this.tabControl1.Enabled = true;
            //
        }

        //
        // Update the InitialDir of input files
        //
        private void UpdateInitialDir(string sDir)
        {
            // Only dialogs without a starting folder get sDir, so a folder set earlier is kept; a
            // null or empty folder changes nothing.
            if (!string.IsNullOrEmpty(sDir))
            {
                if (this.openFileDialog_FileDfs0.InitialDirectory.Length == 0) this.openFileDialog_FileDfs0.InitialDirectory = sDir;
                if (this.openFileDialog_FileSHE.InitialDirectory.Length == 0) this.openFileDialog_FileSHE.InitialDirectory = sDir;
                if (this.openFileDialog_FileCsv.InitialDirectory.Length == 0) this.openFileDialog_FileCsv.InitialDirectory = sDir;
            }
        }


        // Comboboxes
        //
        private void comboBox_PathCsv_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a user choice arrives here with _okChanging false: the old file name is cleared
            // and the file dialog opens in the newly selected folder.
            if (!this._okChanging)
            {
                this.textBox_NameCsv.Text = "";
                this.button_FileCsv_Click(null, null);
            }
        }
        private void comboBox_PathDfs0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for the dfs0 folder: the name is cleared and the dfs0 dialog opens there.
            if (!this._okChanging)
            {
                this.textBox_NameDfs0.Text = "";
                this.button_FileDfs0_Click(null, null);
            }
        }
        private void comboBox_PathSHE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule for the SHE folder: the name is cleared and the SHE dialog opens there.
            if (!this._okChanging)
            {
                this.textBox_NameSHE.Text = "";
                this.button_FileSHE_Click(null, null);
            }
        }

        //
        // Record the number of executions
        //
        private void FormGOES_USGS_ET_to_dfs0_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the execution count gathered during this session; in unattended mode this runs
            // through the Close added to Load.
            this._UT.Record();
        }

        //
        // Track the pressing of the ESC Key 
        // ESC will stop the execution of the entire process
        //
        private void FormGOES_USGS_ET_to_dfs0_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape reaches this handler even when a child
            // control has focus; the flag is only read inside the long-running loops.
            if (e.KeyCode == Keys.Escape)
            {
                this._okESCpressed = true;
            }
        }
    }
 }
