/*
 * Converts a comma-separated table of evapotranspiration values into one single-item dfs0 time
 * series per pixel column, then can rewrite a SHE setup file so each time series block under
 * [POTEVAPTRANS] points at the dfs0 named after its GRIDCODE. Picking a file pushes its folder
 * into one recent-path list that feeds all three path combo boxes. ReadCsvFile fills _DT, _NIDs,
 * _TIDs and _value, which button_CreateDfs0_Click then hands pixel by pixel to SaveRETdfs0. The
 * SHE step writes a modified copy beside the SHE file. With command-line arguments the constructor
 * runs both steps itself and closes the form once it loads, while _okChanging stops code-driven
 * combo changes from opening dialogs and Escape sets a flag that the long loops poll.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DHI.TimeSeries;

namespace EvnoMex
{
    public partial class FormGOES_USGS_ET_to_dfs0_2011 : Form
    {
        /// <summary>
        /// Pixels (and GRIDCODE references) processed without full functionality: dfs0 creation
        /// tests kI &lt; 1, so only index 0 is written, and the SHE step tests nGRIDCODE &lt;= 1,
        /// so only the first GRIDCODE is used.
        /// </summary>
        const int _nMaxFree = 1;
        /// <summary>
        /// Missing-data marker in the csv. SaveRETdfs0 compares by exact float equality; both sides
        /// go through float rounding, so a csv cell "-9999.9" matches and is written as the dfs0
        /// delete value.
        /// </summary>
        const float _NoData = -9999.9f;

        /// <summary>
        /// One log shared by both steps; Open is called again with the csv folder and name when a
        /// csv is picked, and with the SHE folder when the SHE step starts.
        /// </summary>
        private Log _logfile;
        /// <summary>
        /// FilePath slots as filled here: 0 executable folder, 1 csv folder, 2 dfs0 folder, 3 SHE
        /// folder, 4 the toolbox folder used as the fallback starting folder for every dialog.
        /// </summary>
        private Registration _currentRegistration;
        /// <summary>
        /// nExecutions is raised after each completed conversion or SHE rewrite; Record is called
        /// when the form closes.
        /// </summary>
        private UsageTracking _UT;

        /// <summary>
        /// Pixel columns in the csv: header fields minus the leading date column.
        /// </summary>
        long _nIDs;
        /// <summary>
        /// Numeric pixel IDs from the header; _NIDs[0] also names the dfs0 shown after creation.
        /// </summary>
        long[] _NIDs;
        /// <summary>
        /// Text form of the IDs, used for "&lt;id&gt;.dfs0" file names and item names.
        /// </summary>
        string[] _TIDs;
        /// <summary>
        /// Data rows: nonblank lines read minus the header line.
        /// </summary>
        long _nT;
        DateTime[] _DT;
        /// <summary>
        /// Indexed [pixel, time step], so row kI is the full series for pixel kI.
        /// </summary>
        float[,] _value;

        /// <summary>
        /// Recent-folder list shared by the csv, dfs0 and SHE combo boxes.
        /// </summary>
        FilePathList _pathList;
        /// <summary>
        /// True while code changes combo selections, so the SelectedIndexChanged handlers do not
        /// clear names and open dialogs.
        /// </summary>
        bool _okChanging;
        /// <summary>
        /// Set by Escape; each step clears it at start and its loops check it to stop early.
        /// </summary>
        bool _okESCpressed;

        /// <summary>
        /// True when arguments were passed; the log window is then not displayed at the end of
        /// either step.
        /// </summary>
        bool _quietMode;


        public FormGOES_USGS_ET_to_dfs0_2011(string [] args)
        {
            InitializeComponent();
            // Must be set before updateComboBox_Path below, because filling the combos changes
            // their selection and would otherwise fire the dialog-opening handlers.
            _okChanging = true;

            _logfile = new Log();

            _currentRegistration = new Registration("GOES_USGS_ET_to_dfs0");
            _currentRegistration.FilePath = new string[5];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath); 
            _currentRegistration.FilePath[4] = Registration.GetGartenixToolboxPath();  //gartenix toolbox path
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[4]);

            //**VerifyCodeInFile
            _currentRegistration.VerifyCodeInFile();
            // The list must exist before the first updateComboBox_Path. Op -1 matches none of the
            // 0/1/2 cases, and all name boxes are empty at start, so every combo selects the
            // toolbox folder.
            _pathList = new FilePathList();
            updateComboBox_Path(_currentRegistration.FilePath[4],-1);
            _okChanging = false;
            _okESCpressed = false;

            // Quiet mode: args[0] is the csv path, passed to the string overload so no dialog
            // opens, and the conversion runs at once. After a successful conversion the dfs0 combo
            // points at the csv folder, so an optional args[1] SHE file is rewritten against the
            // dfs0 files just written.
            _quietMode = args.Length > 0;
            if (_quietMode)
            {
                button_FileCsv_Click(args[0]);
                button_CreateDfs0_Click(null, null);

                if (args.Length > 1)
                {
                    button_FileSHE_Click(args[1]);
                    button_ModifySHE_Click(null, null);
                }
                // All work has already run inside the constructor, so the form is closed as soon
                // as it loads.
                this.Load += delegate { this.Close(); };

            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // **VerifyCodeInFile
            this._currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(this._currentRegistration, "Tool to Convert GOES ET data from USGS");
            formAbout.ShowDialog();
        }

        /// <summary>
        /// Dialog path for choosing the csv: picks a starting folder, pre-fills the previous name,
        /// and on acceptance hands the chosen path to the string overload, which does the actual
        /// setup.
        /// </summary>
        private void button_FileCsv_Click(object sender, EventArgs e)
        {

            _okChanging = true;

            toolStripProgressBar1.Value = 0;
            
            if (comboBox_PathCsv.SelectedIndex >= 0 && comboBox_PathCsv.Items.Count > 0)
            {
                openFileDialog_FileCsv.InitialDirectory = comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(); //last dir used
            }
            else
            {
                // The toolbox folder is used only if the dialog has never had a starting folder.
                if (openFileDialog_FileCsv.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
                {
                    openFileDialog_FileCsv.InitialDirectory = _currentRegistration.FilePath[4];
                }
            }
            
            // Reusing the current name lets the dialog open on the file already chosen.
            openFileDialog_FileCsv.FileName = (textBox_NameCsv.Text.Length > 0) ?
                                                textBox_NameCsv.Text : "*.csv";

            string sLog = "Opening comma separated file ...";
            toolStripStatusLabel1.Text = sLog;

            // Any result other than Cancel counts as acceptance.
            if (openFileDialog_FileCsv.ShowDialog() != DialogResult.Cancel)  
            {
                button_FileCsv_Click(openFileDialog_FileCsv.FileName);
            }         
            else
            {
                // On cancel an earlier choice stays in effect; the cancel message appears only
                // when no csv has been chosen yet.
                if (textBox_NameCsv.Text.Trim().Length == 0)
                    toolStripStatusLabel1.Text = "Operation Canceled. Input file not read.";
                else
                    toolStripStatusLabel1.Text = "";
            }

            _okChanging = false;
        }

        /// <summary>
        /// Shared by the dialog and the command line. Only an existing file is accepted: its folder
        /// goes to slot 1, seeds empty dialog folders, opens the log named after the csv, enables
        /// conversion, and with op 0 becomes the csv combo selection, which ReadCsvFile and the
        /// dfs0 writer both use as their folder.
        /// </summary>
        private void button_FileCsv_Click(string filename)
        {

            _okChanging = true;

            toolStripProgressBar1.Value = 0;

            if (comboBox_PathCsv.SelectedIndex >= 0 && comboBox_PathCsv.Items.Count > 0)
            {
                openFileDialog_FileCsv.InitialDirectory = comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(); //last dir used
            }
            else
            {
                if (openFileDialog_FileCsv.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
                {
                    openFileDialog_FileCsv.InitialDirectory = _currentRegistration.FilePath[4];
                }
            }

            openFileDialog_FileCsv.FileName = filename;

            string sLog = "Opening comma separated file ...";
            toolStripStatusLabel1.Text = sLog;

            if ( File.Exists(filename) )
            {
                textBox_NameCsv.Text = Path.GetFileName(filename);

                string srutaFileName=Path.GetDirectoryName(filename);
                // Keeps the dialog on this folder for the next pick, including when the file came
                // from the command line.
                openFileDialog_FileCsv.InitialDirectory = srutaFileName;

                _currentRegistration.FilePath[1] = srutaFileName; //sruta path CSV
                UpdateInitialDir(srutaFileName);

                // The log is opened in the csv folder under the csv name, so each input file gets
                // its own log.
                _logfile.Open(srutaFileName, textBox_NameCsv.Text, "Log file created by GOES_USGS_ET_to_dfs0.exe");
                _logfile.WriteLine("Text file name: " + textBox_NameCsv.Text);
                _logfile.WriteLine("File path: " + srutaFileName);

                //OK to process create dfs0
                button_CreateDfs0.Enabled = true;
                // Op 0 forces the csv combo onto this folder; the other combos keep their folder
                // if they already have a file name.
                updateComboBox_Path(srutaFileName, 0);
                toolStripStatusLabel1.Text = "";
            }
            else 
            {
                // A missing file leaves the earlier selection untouched and clears the status text
                // if a name already exists.
                if (textBox_NameCsv.Text.Trim().Length == 0)
                    toolStripStatusLabel1.Text = "Operation Canceled. Input file not read.";
                else
                    toolStripStatusLabel1.Text = "";
            }

            _okChanging = false;
        }

        /// <summary>
        /// Adds filePath to the recent list and rebuilds all three combos from the list returned.
        /// For each combo, the entry to reselect is filePath when op names that combo (0 csv, 1
        /// dfs0, 2 SHE) or when its file name box is empty; otherwise it is the folder it had
        /// selected. Example: picking a SHE file (op 2) while a dfs0 name is set moves only the SHE
        /// combo and any unnamed combo to the new folder. Callers set _okChanging first, since
        /// assigning SelectedIndex fires the change handlers.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] newList = _pathList.updatePathList(filePath);

            if (newList.Length > 0)
            {
                String record = "";

                // The record is taken before Items.Clear, which drops the current selection.
                if (op == 0 || textBox_NameCsv.Text.Length == 0)
                    record = filePath;
                else
                    record = (comboBox_PathCsv.SelectedIndex == -1) ? "" : comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString();
                comboBox_PathCsv.Items.Clear();
                comboBox_PathCsv.Items.AddRange(newList);
                // The drop-down is widened only when the list reports a positive width.
                if (_pathList.maxWidth > 0)
                    comboBox_PathCsv.DropDownWidth = _pathList.maxWidth;
                comboBox_PathCsv.SelectedIndex = _pathList.GetIndex(record);

                if (op == 1 || textBox_NameDfs0.Text.Length == 0)
                    record = filePath;
                else
                    record = (comboBox_PathDfs0.SelectedIndex == -1) ? "" : comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString();
                comboBox_PathDfs0.Items.Clear();
                comboBox_PathDfs0.Items.AddRange(newList);
                if (_pathList.maxWidth > 0)
                    comboBox_PathDfs0.DropDownWidth = _pathList.maxWidth;
                comboBox_PathDfs0.SelectedIndex = _pathList.GetIndex(record);

                if (op == 2 || textBox_NameSHE.Text.Length == 0)
                    record = filePath;
                else
                    record = (comboBox_PathSHE.SelectedIndex == -1) ? "" : comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString();
                comboBox_PathSHE.Items.Clear();
                comboBox_PathSHE.Items.AddRange(newList);
                if (_pathList.maxWidth > 0)
                    comboBox_PathSHE.DropDownWidth = _pathList.maxWidth;
                comboBox_PathSHE.SelectedIndex = _pathList.GetIndex(record);
            }
            else
            {
                // An empty list leaves all three combos empty with no selection.
                comboBox_PathCsv.Items.Clear();
                comboBox_PathDfs0.Items.Clear();
                comboBox_PathSHE.Items.Clear();
            }
        }

        /// <summary>
        /// Reads the csv, then writes one dfs0 per pixel into the folder selected in the csv combo.
        /// The tab control is disabled for the duration so no other step can start;
        /// Application.DoEvents lets the Escape key reach the form between pixels.
        /// </summary>
        private void button_CreateDfs0_Click(object sender, EventArgs e)
        {

            tabControl1.Enabled = false;
            _okESCpressed = false;

            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;

            //**VerifyCodeInFile
            this._currentRegistration.VerifyCodeInFile();

            // Counts pixels skipped by the trial limit.
            long nNoAllowed = 0;
            if (ReadCsvFile())
            {
                string sLog;
                for (long kI = 0; kI < _nIDs; kI++)
                {
                    sLog = "Saving dfs0 file for Pixel ID " + _TIDs[kI] + " ...";
                    if (_logfile != null)
                        _logfile.WriteLine(sLog);
                    toolStripStatusLabel1.Text = sLog;
                    Application.DoEvents();

                    if (_okESCpressed)
                    {
                        _logfile.WriteLine("Process aborted by user");
                        toolStripStatusLabel1.Text = "Process aborted by user";
                        tabControl1.Enabled = true;
                        return;
                    }

                    // With _nMaxFree = 1 only kI = 0 passes unless full functionality is set; e.g.
                    // 5 pixels give 1 file and nNoAllowed = 4.
                    if (kI < _nMaxFree || this._currentRegistration.OkFullFunctionality)
                    {
                        // The whole value array is passed with the pixel row index kI; the file
                        // goes into the csv folder.
                        SaveRETdfs0(comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(), _TIDs[kI], _DT, _value, kI);
                    }
                    else
                    {
                        if (_logfile != null)
                            _logfile.WriteLine("  Trial version => dfs0 file not saved.");
                        nNoAllowed++;
                    }

                    // Percentage of pixels done; e.g. the 3rd of 8 gives round(100*3/8) =
                    // round(37.5) = 38, and the last pixel always gives 100, the Maximum set
                    // above.
                    toolStripProgressBar1.Value = (int) System.Math.Round(100.0*(kI + 1) / _nIDs);
                    Application.DoEvents();
                }

                // Files written equals pixels minus skips, e.g. 5 - 4 = 1.
                sLog = (_nIDs - nNoAllowed).ToString("0") + " dfs0 files created.";
                if (_logfile != null)
                    _logfile.WriteLine(sLog);
                toolStripStatusLabel1.Text = sLog;

                // Both combos hold the same list, so copying the index points the dfs0 combo at
                // the folder just written; the name box gets the first pixel's file so the SHE
                // step has a dfs0 name.
                comboBox_PathDfs0.SelectedIndex = comboBox_PathCsv.SelectedIndex;
                textBox_NameDfs0.Text = _NIDs[0].ToString("0") + ".dfs0";



                if (nNoAllowed > 0)
                {
                        MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + " dfs0 files are created." + Environment.NewLine +
                                        nNoAllowed.ToString("0") + " dfs0 files were not created.", "Trial version notification",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                //usage tracking    
                this._UT.nExecutions++;
            }
            // Re-enabled also when ReadCsvFile fails, since that path skips the block above.
            tabControl1.Enabled = true;
            // The log is only shown interactively, so quiet runs finish without waiting on it.
            if (!_quietMode) _logfile.Display();
        }

        /// <summary>
        /// Header line: a first field (the date column label) followed by one numeric pixel ID per
        /// column; each later line: a date then one value per pixel. Example: header "Date,101,102"
        /// with 24 data lines gives _nIDs = 2 and _nT = 24. Returns false on unreadable or empty
        /// input, no pixel columns, a column-count mismatch, an unparsable date or value, or
        /// Escape; the data errors also show a message box.
        /// </summary>
        bool ReadCsvFile()
        {
            //reads the csv file with ET data from GOES
            string sLog = "Reading " + textBox_NameCsv.Text + " ...";
            if (_logfile != null)
                _logfile.WriteLine(sLog);
            toolStripStatusLabel1.Text = sLog;
            Application.DoEvents();

            // Upper bound on nonblank lines read; ReadTextFile returns the count actually read, or
            // 0 if the file could not be read, and lines past the bound are not read.
            long nlines = 50000;
            // The folder is the csv combo text, which in DropDownList mode is the selected entry.
            string[] sL = ReadTextFile(comboBox_PathCsv.Text, textBox_NameCsv.Text, ref nlines);
            sLog = nlines.ToString("0") + " rows read from file.";
            if (_logfile != null)
                _logfile.WriteLine(sLog);
            toolStripStatusLabel1.Text = sLog;
            if (nlines == 0)
                return false;

            //initialize arrays
            _nT = nlines - 1;
            string[] sTemp = sL[0].Split(',');
            _nIDs = sTemp.Length - 1;
            sLog = "Dimension= " + _nT.ToString("0") + " time steps X " + _nIDs.ToString("0") + " Pixel IDs";
            if (_logfile != null)
                _logfile.WriteLine(sLog);
            // A header alone (_nT = 0) or a header with only the date column returns false without
            // a message box.
            if (_nT < 1 || _nIDs < 1)
                return false;

            _DT = new DateTime[_nT];
            _NIDs = new long[_nIDs];
            _TIDs = new string[_nIDs];
            for (long kI = 0; kI < _nIDs; kI++)
            {
                // Pixel IDs must parse as whole numbers, and the ID is rebuilt from the number, so
                // " 0101" becomes "101". A non-numeric header stops reading with an error
                // message.
                if (!long.TryParse(sTemp[kI + 1], out _NIDs[kI]))
                {
                    sLog = "Error while parsing Pixel ID " + sTemp[kI + 1];
                    if (_logfile != null)
                        _logfile.WriteLine(sLog);
                    MessageBox.Show(sLog, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                _TIDs[kI] = _NIDs[kI].ToString("0");
            }
            // Allocated only after every ID parsed, so a bad header leaves the previous value
            // array in place.
            _value = new float[_nIDs, _nT];


            for (long kT = 0; kT < _nT; kT++)
            {
                sTemp = sL[kT + 1].Split(',');
                // Every data row must have exactly as many fields as the header; the reported line
                // number counts data lines from 1 and ignores blank lines, which ReadTextFile
                // already dropped.
                if (sTemp.Length != _nIDs + 1)
                {
                    sLog = "Error at line " + (kT + 1).ToString("0") + Environment.NewLine +
                           "Number of columns= " + sTemp.Length.ToString("0") + " != " + (_nIDs + 1).ToString("0");
                    if (_logfile != null)
                        _logfile.WriteLine(sLog);
                    MessageBox.Show(sLog, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                try
                {
                    // Dates parse with the current culture, while values use the invariant culture
                    // so decimals must use a point.
                    _DT[kT] = DateTime.Parse(sTemp[0]);
                    for (long kI = 0; kI < _nIDs; kI++)
                    {
                        if (_okESCpressed)
                        {
                            _logfile.WriteLine("Process aborted by user");
                            toolStripStatusLabel1.Text = "Process aborted by user";
                            return false;
                        }
                        _value[kI, kT] = float.Parse(sTemp[kI + 1], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch
                {
                    sLog = "Error while parsing line " + (kT + 1).ToString("0") + Environment.NewLine +
                           sL[kT + 1];
                    if (_logfile != null)
                        _logfile.WriteLine(sLog);
                    MessageBox.Show(sLog, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            sLog = "File " + textBox_NameCsv.Text + " read.";
            if (_logfile != null)
                _logfile.WriteLine(sLog);
            toolStripStatusLabel1.Text = sLog;
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// Fills a fixed array of nlines slots with nonblank lines, skipping whitespace-only ones
        /// without counting them; unused slots stay null and nlines is updated to the count read.
        /// Any exception shows a message and sets nlines to 0, which callers treat as failure
        /// whatever the array holds.
        /// </summary>
        private string[] ReadTextFile(string path, string fileName, ref long nlines)
        {
            string[] m_strText = new string[nlines];
            int nR = 0;
            try
            {
                // Default encoding with byte-order-mark detection on, so a file that starts with a
                // BOM is read in that encoding instead.
                StreamReader m_objReader = new StreamReader(Path.Combine(path, fileName), System.Text.Encoding.Default, true);

                string m_strText1;

                // Peek returns -1 at end of stream; the count check stops at the slot limit.
                while (m_objReader.Peek() != -1 && nR < nlines)
                {
                    m_strText1 = m_objReader.ReadLine();
                    if (m_strText1.Trim().Length > 0)
                    {
                        m_strText[nR] = m_strText1;
                        nR++;
                    }
                }
                m_objReader.Close();
                nlines = nR;

            }
            catch
            {
                string sLog = "Unable to read file " + Environment.NewLine + fileName;
                if (_logfile != null)
                    _logfile.WriteLine(sLog);
                MessageBox.Show(sLog, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nlines = 0;
            }

            return m_strText;
        }

        /// <summary>
        /// Builds a TSObject for one pixel and saves it as "&lt;sPixelID&gt;.dfs0" in sPath: one
        /// float item, mean-step-accumulated, named "&lt;id&gt; RET", with a calendar time axis
        /// taken from date and row kI of Value as data.
        /// </summary>
        void SaveRETdfs0(string sPath, string sPixelID, System.DateTime [] date, float[,] Value, long kI)
        {

            // Define timeseries 
            TSObject tsWlev;
            tsWlev = new TSObject();

            // Cells equal to _NoData are written as this delete value.
            tsWlev.DeleteValue = -1e-35;
            tsWlev.NrDaysInYear = 365;

            //point summary and file name
            tsWlev.Connection.FilePath = System.IO.Path.Combine(sPath, sPixelID + ".dfs0");
            tsWlev.Connection.Bridge = "dfs Timeseries Bridge";
            tsWlev.Connection.FileTitle = "GOES USGS RET Data for Pixel ID = " + sPixelID;

            //Time
            bool isEquidistant = true;
            // Used only when there is a single date, which makes the series equidistant.
            double t0 = 3600.0;
            if (date.Length > 1)
            {
                // The first step is compared with the mean step; within 1 second they count as
                // equidistant. Example: hourly dates give 3600 and 3600; dates at 0, 1 and 3 hours
                // give 3600 against 10800/2 = 5400, so the file is set non-equidistant and a
                // warning is logged.
                t0 = date[1].Subtract(date[0]).TotalSeconds;
                double t2 = date[date.Length-1].Subtract(date[0]).TotalSeconds/(date.Length-1);
                isEquidistant = System.Math.Abs(t0 - t2) < 1;
            }

            if (isEquidistant)
                tsWlev.Time.TimeType = TimeType.Equidistant_Calendar;
            else
            {
                tsWlev.Time.TimeType = TimeType.Non_Equidistant_Calendar;
                if (_logfile != null)
                    _logfile.WriteLine("  Warning: dfs0 file set as Non_Equidistant_Calendar");
            }

            // The step count and times are set before the item is added and filled.
            tsWlev.Time.NrTimeSteps = date.Length;
            tsWlev.Time.SetTime(date);
  

            //Add new item
            int[] newItemNr = new int[1];
            // NewItem returns the new item number through the out argument; the one-element array
            // only serves as that target.
            tsWlev.NewItem(out newItemNr[0]);

            tsWlev.Item(newItemNr[0]).DataType = ItemDataType.Type_Float;
            tsWlev.Item(newItemNr[0]).ValueType = ItemValueType.Mean_Step_Accumulated;
 
            int iE=System.Convert.ToInt32(100387);
            tsWlev.Item(newItemNr[0]).SetItemEumType(iE);

            tsWlev.Item(newItemNr[0]).Name = sPixelID + " RET";

            // The delete value is converted to float once, outside the loop.
            float value = System.Convert.ToSingle(tsWlev.DeleteValue);
            for (int kT = 0; kT < date.Length; kT++)
            {
                // Time step numbers are 1-based, so kT = 0 fills step 1.
                int jT = kT+1;
                if (Value[kI, kT] != _NoData)
                {
                    tsWlev.Item(1).SetDataForTimeStepNr(jT, Value[kI, kT]);  //base 1
                }
                else
                    tsWlev.Item(1).SetDataForTimeStepNr(jT, value );
            }

            // Save the file
            tsWlev.Connection.Save();
            
  
        }


        /// <summary>
        /// Chooses the folder of dfs0 files for the SHE step; the file picked only marks the
        /// folder, since the SHE step lists every *.dfs0 there. Its folder goes to slot 2 and, with
        /// op 1, becomes the dfs0 combo selection.
        /// </summary>
        private void button_FileDfs0_Click(object sender, EventArgs e)
        {
            _okChanging = true;

            toolStripProgressBar1.Value = 0;
        

            if (comboBox_PathDfs0.SelectedIndex >= 0 && comboBox_PathDfs0.Items.Count > 0)
            {
                openFileDialog_FileDfs0.InitialDirectory = comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(); //last dir used
            }
            else
            {
                if (openFileDialog_FileDfs0.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
                {
                    openFileDialog_FileDfs0.InitialDirectory = _currentRegistration.FilePath[4];
                }
            }

            // Reusing the current name lets the dialog open on the file already chosen.
            openFileDialog_FileDfs0.FileName = (textBox_NameDfs0.Text.Length > 0) ?
                                                textBox_NameDfs0.Text : "*.dfs0";

            string sLog = "Opening a dfs0 file ...";
            toolStripStatusLabel1.Text = sLog;
            if (_logfile != null)
                _logfile.WriteLine(sLog);
            if (openFileDialog_FileDfs0.ShowDialog() != DialogResult.Cancel)
            {
                textBox_NameDfs0.Text = Path.GetFileName(openFileDialog_FileDfs0.FileName);

                string srutaFileName = Path.GetDirectoryName(openFileDialog_FileDfs0.FileName);

                _currentRegistration.FilePath[2] = srutaFileName; //sruta path .dfs0 file


                UpdateInitialDir(srutaFileName);

                if (_logfile != null)
                {
                    _logfile.WriteLine("Dfs0 file name: " + textBox_NameDfs0.Text);
                    _logfile.WriteLine("File path: " + comboBox_PathDfs0.Text);
                }

                // The SHE step needs both a dfs0 and a SHE name, so it is enabled only if a SHE
                // file is already chosen.
                button_ModifySHE.Enabled = (textBox_NameSHE.Text.Length > 0);

                updateComboBox_Path(srutaFileName, 1);

                toolStripStatusLabel1.Text = "";
            }
            else
            {
                // On cancel an earlier choice stays in effect; the cancel message appears only
                // when none exists.
                if (textBox_NameDfs0.Text.Trim().Length == 0)
                    toolStripStatusLabel1.Text = "Operation Canceled.";
                else
                    toolStripStatusLabel1.Text = "";
            }
            _okChanging = false;
        }


        /// <summary>
        /// Dialog path for choosing the SHE file; on acceptance the path goes to the string
        /// overload, which does the setup.
        /// </summary>
        private void button_FileSHE_Click(object sender, EventArgs e)
        {

            _okChanging = true;

            toolStripProgressBar1.Value = 0;


            if (comboBox_PathSHE.SelectedIndex >= 0 && comboBox_PathSHE.Items.Count > 0)
            {
                openFileDialog_FileSHE.InitialDirectory = comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString(); //last dir used
            }
            else
            {
                if (openFileDialog_FileSHE.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
                {
                    openFileDialog_FileSHE.InitialDirectory = _currentRegistration.FilePath[4];
                }
            }

            openFileDialog_FileSHE.FileName = (textBox_NameSHE.Text.Length > 0) ?
                                 textBox_NameSHE.Text : "*.she";

            string sLog = "Opening a SHE file ...";
            toolStripStatusLabel1.Text = sLog;
            if (_logfile != null)
                _logfile.WriteLine(sLog);
            if (openFileDialog_FileSHE.ShowDialog() != DialogResult.Cancel)
            {
                button_FileSHE_Click(openFileDialog_FileSHE.FileName);           

            }
            else
            {
                if (textBox_NameSHE.Text.Trim().Length == 0)
                    toolStripStatusLabel1.Text = "Operation Canceled.";
                else
                    toolStripStatusLabel1.Text = "";
            }
            _okChanging = false;
        }

        /// <summary>
        /// Shared by the dialog and the command line; only an existing file is accepted. Its folder
        /// goes to slot 3, seeds empty dialog folders and, with op 2, becomes the SHE combo
        /// selection, which the SHE step uses for both input and output.
        /// </summary>
        private void button_FileSHE_Click(string filename)
        {

            _okChanging = true;

            toolStripProgressBar1.Value = 0;

            if (comboBox_PathSHE.SelectedIndex >= 0 && comboBox_PathSHE.Items.Count > 0)
            {
                openFileDialog_FileSHE.InitialDirectory = comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString(); //last dir used
            }
            else
            {
                if (openFileDialog_FileSHE.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
                {
                    openFileDialog_FileSHE.InitialDirectory = _currentRegistration.FilePath[4];
                }
            }

            openFileDialog_FileSHE.FileName = filename;

            string sLog = "Opening a SHE file ...";
            toolStripStatusLabel1.Text = sLog;
            if (_logfile != null)
                _logfile.WriteLine(sLog);

            if ( File.Exists(filename) )
            {
                textBox_NameSHE.Text = Path.GetFileName(filename);

                string srutaFileName = Path.GetDirectoryName(filename);
                openFileDialog_FileSHE.InitialDirectory = srutaFileName;

                _currentRegistration.FilePath[3] = srutaFileName; //sruta path .she file

                UpdateInitialDir(srutaFileName);

                if (_logfile != null)
                {
                    _logfile.WriteLine("SHE file name: " + textBox_NameSHE.Text);
                    _logfile.WriteLine("File path: " + srutaFileName);
                }

                // Enabled only when a dfs0 name is also present.
                button_ModifySHE.Enabled = (textBox_NameDfs0.Text.Length > 0);

                updateComboBox_Path(srutaFileName, 2);

                toolStripStatusLabel1.Text = "";
            }
            else
            {
                // A missing file leaves the earlier choice in effect.
                if (textBox_NameSHE.Text.Trim().Length == 0)
                    toolStripStatusLabel1.Text = "Operation Canceled.";
                else
                    toolStripStatusLabel1.Text = "";
            }
            _okChanging = false;
        }

        /// <summary>
        /// Copies the SHE file line by line to "&lt;name&gt;_RET.she", changing lines only inside
        /// [POTEVAPTRANS] and within its [TIME_SERIES_n] blocks: a GRIDCODE line stores its code,
        /// the next FILE_NAME line is replaced by the path from the SHE folder to
        /// "&lt;code&gt;.dfs0" in the dfs0 folder, and ITEM_NUMBERS is set to 1 to match the single
        /// item each dfs0 holds. Every other line is copied unchanged.
        /// </summary>
        private void button_ModifySHE_Click(object sender, EventArgs e)
        {
            tabControl1.Enabled = false;
            _okESCpressed = false;

            // Drops the last four characters (the extension) and appends "_RET.she", e.g.
            // "model.she" becomes "model_RET.she"; the same name is passed to the log.
            string sFileLog = textBox_NameSHE.Text.Substring(0, textBox_NameSHE.Text.Length - 4) + "_RET.she";

            _logfile.Open(comboBox_PathSHE.Text, sFileLog, "Log file created by GOES_USGS_ET_to_dfs0.exe");

            string[] filePaths;
            try
            {
                // Top-level *.dfs0 files only, and only their count is used. An empty folder
                // yields an empty array, not null, so only a failed listing reaches the error box
                // below.
                filePaths = Directory.GetFiles(comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(), "*.dfs0", SearchOption.TopDirectoryOnly);
                if (_logfile != null)
                {
                    _logfile.WriteLine("A number of " + filePaths.Length.ToString("0") + " dfs0 files found in directory:");
                    _logfile.WriteLine("  " + comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString());
                }

            }
            catch
            {
                filePaths = null;
            }

            if (filePaths == null)
            {
                MessageBox.Show("There are not dfs0 files in the directory" + Environment.NewLine +
                                 comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(),
                                 "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Relative path from the SHE folder to the dfs0 folder, prefixed to every code
                // written into a FILE_NAME line.
                string sSheDfs0 = RelativePath.FindRelativePathDHI(comboBox_PathSHE.Text, comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(), false);

                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = 100;

                long nL = 0;
                long nP = 0;

                string sSection = "[POTEVAPTRANS]";
                // End markers match only the whole trimmed line, ignoring case, with exactly two
                // spaces before "//".
                string sSectionE = "EndSect  // POTEVAPTRANS";
                bool okPotEvap = false;
                // Blocks must appear as TIME_SERIES_1, 2, 3 and so on: the expected header and end
                // marker advance only after an end marker, so a gap in numbering stops later
                // blocks from matching.
                int nTS = 1;  //Base 1 TIME_SERIES_1
                string prefix = "TIME_SERIES_";
                string sTS = "[" + prefix + nTS.ToString("0") + "]";
                string sSectionTimeSerieE = "EndSect  // " + prefix + nTS.ToString("0");
                bool okTimeSeries = false;
                string sGRIDCODE = "";
                long nGRIDCODE = 0;
                long nSkipped = 0;

                string line = "";

                try
                {
                    string sSheFileName = Path.Combine(comboBox_PathSHE.Text, textBox_NameSHE.Text);
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(sSheFileName);

                    StreamReader m_objReader = new StreamReader(sSheFileName, System.Text.Encoding.Default, true);
                    // Output is written next to the SHE file, overwriting any earlier copy.
                    StreamWriter file = new StreamWriter(Path.Combine(comboBox_PathSHE.Text, sFileLog), false);
                    while (m_objReader.Peek() != -1)
                    {
                        if (_okESCpressed)
                        {
                            _logfile.WriteLine("Process aborted by user");
                            toolStripStatusLabel1.Text = "Process aborted by user";
                            m_objReader.Close();
                            file.Close();
                            tabControl1.Enabled = true;
                            return;
                        }


                        nL++;
                        line = m_objReader.ReadLine();
                        // Approximate characters consumed, counting one per line break, used only
                        // for progress.
                        nP += line.Length + 1;

                        // Every line is written unchanged unless one of the rules below replaces
                        // lineOut.
                        string lineOut = line;
                        if (line.Trim().Length > 0)
                        {
                            //POTEVAPTRANS
                            string sLine = line.Trim();
                            if (!okPotEvap)
                            {
                                // The header line itself switches the flag on; the same pass then
                                // checks it for TIME_SERIES too, which it cannot match.
                                okPotEvap = sLine.Equals(sSection, StringComparison.OrdinalIgnoreCase);
                                if (okPotEvap)
                                {
                                    _logfile.WriteLine("Starting section " + sSection + " at line");
                                    _logfile.WriteLine(line);
                                }
                            }
                            else
                            {
                                // The end line switches the flag off in the same pass, so it is
                                // copied unchanged and no replacement applies to it.
                                okPotEvap = !sLine.Equals(sSectionE, StringComparison.OrdinalIgnoreCase); //end
                                if (!okPotEvap)
                                    if (_logfile != null)
                                    {
                                        _logfile.WriteLine("Ending section " + sSectionE + " at line");
                                        _logfile.WriteLine(line);
                                    }
                            }

                            if (okPotEvap)
                            {
                                //TIME_SERIES_
                                if (!okTimeSeries)
                                {
                                    okTimeSeries = sLine.Equals(sTS, StringComparison.OrdinalIgnoreCase);
                                    if (okTimeSeries)
                                        if (_logfile != null)
                                        {
                                            _logfile.WriteLine("Starting section " + sTS + " at line");
                                            _logfile.WriteLine(line);
                                        }
                                }
                                else
                                {
                                    // At a block's end nTS advances, so the next header expected
                                    // is [TIME_SERIES_n+1].
                                    okTimeSeries = !sLine.Equals(sSectionTimeSerieE, StringComparison.OrdinalIgnoreCase); //end
                                    if (!okTimeSeries)
                                    {
                                        if (_logfile != null)
                                        {
                                            _logfile.WriteLine("Ending section " + sSectionTimeSerieE + " at line");
                                            _logfile.WriteLine(line);
                                        }
                                        nTS++;
                                        sTS = "[" + prefix + nTS.ToString("0") + "]";
                                        sSectionTimeSerieE = "EndSect  // " + prefix + nTS.ToString("0");
                                    }

                                }
                            }

                            if (okPotEvap && okTimeSeries)
                            {
                                // Needs "GRIDCODE =" with one space before '='; the code is the
                                // text after those ten characters, trimmed, e.g. "GRIDCODE = 101"
                                // gives "101".
                                if (sLine.Length >= "GRIDCODE =".Length && sLine.Substring(0, "GRIDCODE =".Length).Equals("GRIDCODE =", StringComparison.OrdinalIgnoreCase))
                                {
                                    _logfile.WriteLine("nTS=" + nTS.ToString("0") + ": GRIDCODE at line");
                                    _logfile.WriteLine(line);
                                    // A second GRIDCODE before any FILE_NAME replaces the first
                                    // and logs a warning.
                                    if (sGRIDCODE.Length > 0)
                                        if (_logfile != null)
                                            _logfile.WriteLine("Warning: sGRIDCODE = " + sGRIDCODE);
                                    sGRIDCODE = sLine.Substring(10).Trim();
                                    // Counts GRIDCODE lines for the trial limit: with _nMaxFree =
                                    // 1 only the FILE_NAME after the first one is rewritten.
                                    nGRIDCODE++;
                                }
                                else
                                    if (sLine.Length >= "FILE_NAME =".Length && sLine.Substring(0, "FILE_NAME =".Length).Equals("FILE_NAME =", StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (_logfile != null)
                                        {
                                            _logfile.WriteLine("nTS=" + nTS.ToString("0") + ": FILE_NAME at line");
                                            _logfile.WriteLine(line);
                                        }
                                        // GRIDCODE must come before FILE_NAME in a block;
                                        // otherwise the FILE_NAME line is left unchanged.
                                        if (sGRIDCODE.Length == 0)
                                        {
                                            if (_logfile != null)
                                                _logfile.WriteLine("Warning: sGRIDCODE is empty");
                                        }
                                        else
                                        {
                                            if (nGRIDCODE <= _nMaxFree || this._currentRegistration.OkFullFunctionality)
                                            {
                                                // Rebuilt with fixed indentation and the path
                                                // between bars: sSheDfs0 + "101" + ".dfs0" for code
                                                // 101.
                                                lineOut = "               FILE_NAME = |" + sSheDfs0 + sGRIDCODE + ".dfs0|";
                                                if (_logfile != null)
                                                    _logfile.WriteLine(lineOut);
                                            }
                                            else
                                            {
                                                // The skipped FILE_NAME line keeps its original text
                                                // in the output.
                                                nSkipped++;
                                                if (_logfile != null)
                                                    _logfile.WriteLine("               FILE_NAME = |" + sSheDfs0 + sGRIDCODE + ".dfs0| ...  not created.");
                                            }
                                            // Cleared so each GRIDCODE serves one FILE_NAME line
                                            // only.
                                            sGRIDCODE = "";
                                        }
                                    }
                                    else
                                        if (sLine.Length >= "ITEM_NUMBERS =".Length && sLine.Substring(0, "ITEM_NUMBERS =".Length).Equals("ITEM_NUMBERS =", StringComparison.OrdinalIgnoreCase))
                                        {
                                            if (_logfile != null)
                                            {
                                                _logfile.WriteLine("nTS=" + nTS.ToString("0") + ": ITEM_NUMBERS at line");
                                                _logfile.WriteLine(line);
                                            }
                                            // Applies in every matched block, with or without a
                                            // GRIDCODE.
                                            lineOut = "               ITEM_NUMBERS = 1";
                                            if (_logfile != null)
                                                _logfile.WriteLine(lineOut);
                                        }
                            }
                        }
                        file.WriteLine(lineOut);

                        // The progress bar and message loop are refreshed every 100 lines to keep
                        // the loop fast while Escape can still get through.
                        if (nL % 100 == 0)
                        {
                            // E.g. 50000 characters of a 200000-byte file gives 25.
                            toolStripProgressBar1.Value = (int)System.Math.Round(100.0 * nP / fileInfo.Length);
                            Application.DoEvents();
                        }

                    }

                    m_objReader.Close();
                    file.Close();

                    string sLog = "File '" + sFileLog + "' was created.";
                    if (_logfile != null)
                        _logfile.WriteLine(sLog);
                    toolStripStatusLabel1.Text = sLog;
                    // Forced to full because the character count only approximates the file size.
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                    Application.DoEvents();

                    if (nSkipped > 0)
                    {
                            MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + " lines for dfs0 files are created." + Environment.NewLine +
                                            nSkipped.ToString("0") + " lines for dfs0 files were not created.", "Trial version notification",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    //usage tracking    
                    this._UT.nExecutions++;

                }
                catch
                {
                    // Any exception while reading or writing reports the last line number reached
                    // and its text.
                    MessageBox.Show("Unable to read completely file " + Environment.NewLine + textBox_NameSHE.Text +
                                    Environment.NewLine + "At line " + nL.ToString("0") + ":" + line,
                                    "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    string sLog = "Unable to read completely the file";
                    if (_logfile != null)
                        _logfile.WriteLine(sLog);
                    toolStripStatusLabel1.Text = sLog;
                }

            }


            if (!_quietMode) _logfile.Display();
            tabControl1.Enabled = true;

        }

        /// <summary>
        /// Each dialog gets sDir only if it has no starting folder yet, so a later pick does not
        /// move the others.
        /// </summary>
        private void UpdateInitialDir(string sDir)
        {
            if (!String.IsNullOrEmpty(sDir))
            {
                if (openFileDialog_FileDfs0.InitialDirectory.Length == 0)
                    openFileDialog_FileDfs0.InitialDirectory = sDir;

                if (openFileDialog_FileSHE.InitialDirectory.Length == 0)
                    openFileDialog_FileSHE.InitialDirectory = sDir;

                if (openFileDialog_FileCsv.InitialDirectory.Length == 0)
                    openFileDialog_FileCsv.InitialDirectory = sDir;
            }
        }

        /// <summary>
        /// A user-chosen folder clears the csv name and opens the dialog there; ignored while code
        /// changes the selection.
        /// </summary>
        private void comboBox_PathCsv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameCsv.Text = "";
                button_FileCsv_Click(null, null);
            }
        }

        /// <summary>
        /// Same pattern for the dfs0 folder.
        /// </summary>
        private void comboBox_PathDfs0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameDfs0.Text = "";
                button_FileDfs0_Click(null, null);
            }
        }

        /// <summary>
        /// Same pattern for the SHE folder.
        /// </summary>
        private void comboBox_PathSHE_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameSHE.Text = "";
                button_FileSHE_Click(null, null);
            }
        }

        private void FormGOES_USGS_ET_to_dfs0_2011_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the automatic close in quiet mode.
            this._UT.Record();
        }

        private void FormGOES_USGS_ET_to_dfs0_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape even when a child control has focus; the
            // loops read the flag after Application.DoEvents.
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }
        }
 
    }
}
