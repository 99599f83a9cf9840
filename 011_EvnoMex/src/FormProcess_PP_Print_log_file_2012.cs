/*
 * Turns a PP_Print.log file and its companion _PreProcessed.dfs2 grid file into up to three
 * polyline shapefiles: river links, flooding coupling and drainage coupling. A log path, chosen in
 * the dialog or given on the command line, goes to button_FilePP_Print_Click(string[]). That
 * method reads the dfs2 header, checks the log's first line, then runs the table readers in a
 * fixed order, each gated on the earlier steps. Each reader opens the log again from the top and
 * hands a string grid to its own shapefile writer. The river-link step fills _linkId, _linkXc and
 * _linkYc, which the drainage writer needs later, and all files are read from and written to the
 * directory selected in comboBox_PathPP_Print.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EGIS.ShapeFileLib;

namespace EvnoMex
{
    /// <summary>
    /// Converts the tables of a PP_Print.log file from MIKE SHE pre-processing to shape files.
    /// </summary>
    public partial class FormProcess_PP_Print_log_file_2012 : Form
    {
        /// <summary>
        /// The limit is checked against the row index, not against the number of records written,
        /// so in the drainage writer skipped rows still use up the allowance.
        /// </summary>
        private const int _nMaxPFree = 25; //maximum allowed data points by free trial version
        /// <summary>
        /// Shared dfs2 reader: ReadDfs2Header fills its header, every shapefile writer uses its dX
        /// and MzCart for coordinates, and ReadDrainParamDfs2 reads grids from it, so its FileName
        /// and FilePath must be set before any of them runs.
        /// </summary>
        private DFS2_2016r _dfs2FilePP;
        /// <summary>
        /// True while the form itself changes the path combo box or is processing, so that
        /// comboBox_PathPP_Print_SelectedIndexChanged does not start a new file selection in the
        /// middle of a run.
        /// </summary>
        private bool _okChanging;
        /// <summary>
        /// Text log for one run, opened beside the processed file and closed at the end of a
        /// successful run and again when the form closes.
        /// </summary>
        private Log _logfile;
        /// <summary>
        /// FilePath gets three slots: 0 holds the executable directory, 1 the directory of the last
        /// processed log, and 2 the toolbox path used as a fallback start folder.
        /// </summary>
        private Registration _currentRegistration;
        /// <summary>
        /// Each completed run adds one to nExecutions, and FormClosing records the result.
        /// </summary>
        private UsageTracking _UT;
        /// <summary>
        /// Replaced by the toolbox path when one is found, and passed on to the res11 point reader
        /// form.
        /// </summary>
        private string _currDir; //path to current directory where Evnomex are
        /// <summary>
        /// File name only, without a directory; set to an empty string when the dfs2 file is not
        /// found.
        /// </summary>
        private string _PP_dfs2_Name;
        //For writing drain destination to river links to shapefiles
        private int[] _linkId; 
        /// <summary>
        /// Midpoints of each river-link segment, already in shapefile coordinates and kept in step
        /// with _linkId by row; DrainCouplingT2Shape looks up a link ID to start a line at that
        /// link's midpoint.
        /// </summary>
        private double[] _linkXc; 
        private double[] _linkYc; 
        private int _nP; //number of points for specified M11 file = _points.GetLength(0);
        private int _nF; //number of points columns in specified M11 file = _points.GetLength(1);
        /// <summary>
        /// Point table copied from FormRes11ReadPoints_2012. The drainage writer reads rows 1 to
        /// _nP: columns 0 and 1 as coordinates, column 2 as the name matched to M11Branch, column 3
        /// as the number matched to M11Chain, and it skips rows whose column 4 is "2".
        /// </summary>
        private string[,] _points;
        /// <summary>
        /// Stays -1 until ReadLogHeader finds a year from 1990 to 2099 in the log's first line. It
        /// is only used to decide whether to show the missing-table warning.
        /// </summary>
        private int _releaseYear;
        /// <summary>
        /// Source of the path combo items; its maxWidth sets the width of the drop-down list.
        /// </summary>
        private FilePathList _pathList;
        /// <summary>
        /// True when the form was started with command-line arguments. Processing then runs from
        /// the constructor, the res11 file name comes from the arguments, and false is passed to
        /// _logfile.Close.
        /// </summary>
        private bool _quietMode;
        /// <summary>
        /// Set by Escape in the KeyDown handler and cleared at the start of each dialog run.
        /// abortOnEscape checks it inside the reading and writing loops.
        /// </summary>
        private bool _okEscPressed;
 
        /// <summary>
        /// Constructor
        /// </summary>
        public FormProcess_PP_Print_log_file_2012(string[] args)
        {
            // Must run first, because the rest of the constructor uses the controls it creates.
            InitializeComponent();

            //file classes that require some initialization
            _dfs2FilePP = new DFS2_2016r();

            // Held true until the combo box has been filled, because setting SelectedIndex in
            // updateComboBox_Path raises SelectedIndexChanged.
            _okChanging = true;
            _logfile = new Log();
            _currDir = Directory.GetCurrentDirectory();

            // The tool name given here identifies this tool's registration, which the about box
            // and the trial limit checks read.
            _currentRegistration = new Registration("Process_PP_Print_log_file");

            _currentRegistration.FilePath = new string[3];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            //If evnomex installation program was quit successfully
            //then path is availabe from the following method.
            _currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();
            // An empty toolbox path leaves _currDir at the process working directory.
            if (_currentRegistration.FilePath[2].Length > 0)
                _currDir = _currentRegistration.FilePath[2];
            // Usage tracking is keyed on registration data and the toolbox path. Each run that
            // reaches the end of processing adds one execution.
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[2]);

            _currentRegistration.VerifyCodeInFile();

            // _nP of 0 means no res11 points are loaded yet, so the drainage writer skips h-point
            // rows until FormRes11ReadPoints_2012 supplies some.
            _PP_dfs2_Name = "";
            _nP = 0;
            _releaseYear = -1;

            // Focus starts on the "..." button, so Enter opens the file dialog.
            this.ActiveControl = button_FilePP_Print;
            _pathList = new FilePathList();
            // Fills the path list from the toolbox directory, so the first dialog opens there.
            updateComboBox_Path(_currentRegistration.FilePath[2]);
            _okChanging = false;

            // Quiet mode runs only when command-line arguments are given. The processing step
            // later reads args[1] as the res11 path when it is given; otherwise an empty path is
            // used. The form closes as soon as processing returns.
            _quietMode = args.Length > 0;
            _okEscPressed = false;
            if (_quietMode)
            {
                // Each argument is made absolute against the working directory before processing.
                // args[0] is the log file and args[1], when present, is the res11 file. Processing
                // runs here, before the form is shown.
                button_FilePP_Print_Click(Array.ConvertAll(args, Path.GetFullPath));
                // Closing from Load ends the form as soon as it first loads, so quiet mode leaves
                // no window open. FormClosing then closes the log and records usage.
                Load += delegate { Close(); };
            }
        }
      
        /// <summary>
        /// Checks the registration again so the modal about box shows its current state.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout fAbout = new FormAbout(_currentRegistration, "Tool to Process PP_Print.log File from MIKE SHE");
            fAbout.ShowDialog();
        }
        /// <summary>
        /// Replaces the combo items with the list FilePathList returns for filePath and selects the
        /// first one. Every reader and writer below takes its directory from the selected item, so
        /// this selection decides where files are read and written. An empty list leaves the combo
        /// empty.
        /// </summary>
        private void updateComboBox_Path(string filePath)
        {
            comboBox_PathPP_Print.Items.Clear();
            string[] stringItems = _pathList.updatePathList(filePath);
            if (stringItems.Length > 0)
            {
                comboBox_PathPP_Print.Items.AddRange(_pathList.updatePathList(filePath));
                // A maxWidth of zero keeps the designer's drop-down width.
                if (_pathList.maxWidth > 0)
                    comboBox_PathPP_Print.DropDownWidth = _pathList.maxWidth;
                comboBox_PathPP_Print.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Handler for the "..." button and for path changes. It starts the dialog in the selected
        /// path, or else the toolbox path. On OK it forwards the chosen file with an empty res11
        /// path to the string[] overload; on Cancel it clears the name and the status text.
        /// </summary>
        private void button_FilePP_Print_Click(object sender, EventArgs e)
        {
            _okEscPressed = false;
            _okChanging = true;
            toolStripProgressBar_PP_Print.Value = 0;
            if (comboBox_PathPP_Print.SelectedIndex >= 0 && comboBox_PathPP_Print.Items.Count > 0)
            {
                openFileDialog_FilePP_Print.InitialDirectory = comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_FilePP_Print.InitialDirectory = _currentRegistration.FilePath[2];
            }
            // Suggests the previous file name if there is one, otherwise a wildcard pattern for
            // log files.
            openFileDialog_FilePP_Print.FileName = (textBox_NamePP_Print.Text.Length > 0) ? textBox_NamePP_Print.Text : "*_PP_Print.log";
            toolStripStatusLabel_PP_Print.Text = "Opening *_PP_Print.log file ...";
            openFileDialog_FilePP_Print.DefaultExt = ".log";
            // Only Cancel counts as cancelling; any other dialog result processes the selected
            // file.
            if (openFileDialog_FilePP_Print.ShowDialog() != DialogResult.Cancel)
            {
                // The second slot is empty because in interactive runs the res11 file is picked in
                // the point form, not passed in.
                string[] sArgs = new string[2];
                sArgs[0] = openFileDialog_FilePP_Print.FileName;
                sArgs[1] = ""; //path to M11 file
                button_FilePP_Print_Click(sArgs);
            }
            else
            {
                textBox_NamePP_Print.Text = "";
                toolStripStatusLabel_PP_Print.Text = "";
            }
            _okChanging = false;
        }

        /// <summary>
        /// Processes the specified PP_Print.log file
        /// </summary>
        /// <param name="args"> PP_Print name, path to M11 file if it is specified on the command line</param>
        private void button_FilePP_Print_Click(string[] args)
        {
            _okChanging = true;
            toolStripProgressBar_PP_Print.Value = 0;
            if (comboBox_PathPP_Print.SelectedIndex >= 0 && comboBox_PathPP_Print.Items.Count > 0)
            {
                openFileDialog_FilePP_Print.InitialDirectory = comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_FilePP_Print.InitialDirectory = _currentRegistration.FilePath[2];
            }
            openFileDialog_FilePP_Print.FileName = args[0];
            toolStripStatusLabel_PP_Print.Text = "Opening *_PP_Print.log file ...";
            openFileDialog_FilePP_Print.DefaultExt = ".log";
            // A path that does not exist only clears the name and the status text; nothing is
            // read.
            if (File.Exists(args[0]))
            {
                // Only the name goes into the text box. Every later reader rebuilds the full path
                // from the selected combo directory plus this name.
                textBox_NamePP_Print.Text = Path.GetFileName(args[0]); //only the name part
                string filePath = Path.GetDirectoryName(args[0]); //only the path
                _currentRegistration.FilePath[1] = filePath;
                // Rebuilds the combo box from this directory; _okChanging stops its change event
                // from starting another run.
                updateComboBox_Path(filePath); //storing the user's file location

                //opening log file and reporting some basic info at the top of the file
                _logfile.Open(filePath, textBox_NamePP_Print.Text + ".log", "Log file created by Process_PP_Print_log_file.exe");
                _logfile.WriteLine("PP_Print.log file name: " + textBox_NamePP_Print.Text);
                _logfile.WriteLine("File path: " + filePath);

                //find the associated dfs2 file
                _PP_dfs2_Name = textBox_NamePP_Print.Text.Replace("_PP_Print.log", "_PreProcessed.dfs2");
                // Without the dfs2 file nothing is read, because its header supplies the grid data
                // behind every coordinate conversion.
                if (!File.Exists(Path.Combine(filePath, this._PP_dfs2_Name)))
                {
                    _logfile.WriteLine("dfs2 file " + _PP_dfs2_Name + " was NOT found.");
                    string msg = "The file " + Environment.NewLine + this._PP_dfs2_Name + Environment.NewLine + " is required in the same directory.";
                    MessageBox.Show(msg, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBox_NamePP_Print.Text = "";
                    _PP_dfs2_Name = "";
                }
                else
                {
                    _logfile.WriteLine("dfs2 file " + _PP_dfs2_Name + " was found.");
                    this._currentRegistration.VerifyCodeInFile();
                    // Summary counters are reset so that a failed or partial run shows zeros
                    // rather than the previous file's counts.
                    this.textBox_RiverLink.Text = "0";
                    this.textBox_FloodCode.Text = "0";
                    this.textBox_DrainCode.Text = "0";
                    this.textBox_2riverLink.Text = "0";
                    this.textBox_2localDepression.Text = "0";
                    this.textBox_2M11.Text = "0";
                    // A maximum of 15 matches the step sizes below: 2 + 1 + 4 + 4 + 4 = 15.
                    toolStripProgressBar_PP_Print.Maximum = 15;
                    toolStripProgressBar_PP_Print.Value = 0;
                    bool okAll;
                    //track if escape was pressed at various stages of processing
                    okAll = ReadDfs2Header();
                    if (_okEscPressed) return;
                    toolStripProgressBar_PP_Print.Value = toolStripProgressBar_PP_Print.Value + 2; 
                    //find all links
                    if (okAll)
                        okAll = ReadLogHeader();
                    if (_okEscPressed) return;
                    toolStripProgressBar_PP_Print.Value = toolStripProgressBar_PP_Print.Value + 1;
                    // The link table is required because it fills _linkId, _linkXc and _linkYc,
                    // which the drainage writer uses to place lines that drain to river links.
                    if (okAll)
                        okAll = ReadLogLinkT(); 
                    if (_okEscPressed) return;
                    toolStripProgressBar_PP_Print.Value = toolStripProgressBar_PP_Print.Value + 4;
                    //there is no treatment of the way flood codes are distributed  to h-points
                    bool okFlook = true;
                    // okFlook and okDrcod start true, so when the link table fails and both
                    // readers are skipped, the missing-table warning below is not shown.
                    if(okAll)
                    okFlook = ReadLogFloodCouplingT(); //occasionally the section is missing => the reading doesn't stop
                    if (_okEscPressed) return;
                    toolStripProgressBar_PP_Print.Value = toolStripProgressBar_PP_Print.Value + 4;
                    // args[1] names the res11 file for quiet mode; the dialog path passes an empty
                    // string.
                    bool okDrcod = true;
                    if (okAll)
                        okDrcod = ReadLogDrainCouplingT(args.Length > 1 ? args[1] : ""); //occasionally the section is missing => the reading doesn't stop
                    if (_okEscPressed) return;
                    toolStripProgressBar_PP_Print.Value = toolStripProgressBar_PP_Print.Value + 4;
                    // Shown only when both coupling tables failed and the log's release year is
                    // after 2009; an unknown year (-1) never triggers it.
                    if (!okFlook && !okDrcod && _releaseYear > 2009)
                    {
                        string msg2 = "If flood and drain codes are used in the MIKESHE model,"+Environment.NewLine+
                            "please consider that after the 2009 release,"+Environment.NewLine+
                            "flooding and drainage coupling tables"+Environment.NewLine+
                            "are not included in the PP_Print.log file by default. "+Environment.NewLine+
                             "An extra parameter needs to be specified."+Environment.NewLine+
                             "In the 2012 release, the extra parameter name is "+Environment.NewLine+
                             "'extended pp print' of type= bool.";
                        MessageBox.Show(msg2, "Warning message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Quiet mode passes false to Close and interactive runs pass true. Only a run
                    // that gets this far adds to nExecutions.
                    _logfile.Close(!_quietMode);
                    _UT.nExecutions += 1;
                }
            }
            else
            {
                textBox_NamePP_Print.Text = "";
                toolStripStatusLabel_PP_Print.Text = "";
            }
            _okChanging = false;
        }//end method button_Click

        /// <summary>
        /// Points _dfs2FilePP at the derived dfs2 name in the selected directory and reads its
        /// header. The return value is OkHeader, and both the status label and the log report the
        /// result.
        /// </summary>
        private bool ReadDfs2Header()
        {
            //----------------------------------------
            //Print basic dfs2 info
            //----------------------------------------
            _dfs2FilePP.FileName = _PP_dfs2_Name;
            _dfs2FilePP.FilePath = comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString();
            //opens and also closes the dfs2 file
            _dfs2FilePP.ReadHeader(true, false);
            if (_dfs2FilePP.OkHeader)
            {
                this.toolStripStatusLabel_PP_Print.Text = "Reading of dfs2 file header was successful.";
                this._logfile.WriteLine("Reading of dfs2 file header was successful.");
            }
            else
            {
                toolStripStatusLabel_PP_Print.Text = "Reading of dfs2 file header failed.";
                this._logfile.WriteLine("Reading of dfs2 file header failed.");
            }
            return _dfs2FilePP.OkHeader;
        }

        /// <summary>
        /// Opens the log and checks only its first trimmed line. Any exception, such as a missing
        /// file or an empty file (ReadLine returns null before Trim), makes the result false.
        /// </summary>
        private bool ReadLogHeader()
        {
            bool okRead = false;
            this._releaseYear = -1;
            string sMsg = "Reading " + textBox_NamePP_Print.Text + " ...";
            this.toolStripStatusLabel_PP_Print.Text = sMsg;
            _logfile.WriteLine(sMsg);
            int nL = 0;
            try
            {
                StreamReader sr = new StreamReader(
                    Path.Combine(comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(),
                                 textBox_NamePP_Print.Text),
                                 Encoding.Default, true);
                string startKeyWords = "MIKE SHE version";
                sMsg = sr.ReadLine().Trim();
                nL++;
                // The line must be strictly longer than the keyword, so a line holding only the
                // keyword is rejected.
                if (sMsg.Length > startKeyWords.Length && sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    _logfile.WriteLine("Line " + nL.ToString("0") + ": " + sMsg);
                    okRead = true;
                    // Years are tried in rising order, not by their position in the line. A line
                    // with "2012" gives _releaseYear 2012, but a line holding both 2011 and 2012
                    // gives 2011.
                    for (int n = 1990; n < 2100; n++)
                    {
                        if (sMsg.IndexOf(n.ToString()) > 0)
                        {
                            _releaseYear = n;
                            break;
                        }
                    }
                }
                sr.Close();
            }
            catch
            {
                okRead = false;
            }
            if (!okRead)
            {
                sMsg = "Opening PP_Print.log file failed.";
                toolStripStatusLabel_PP_Print.Text = sMsg;
                _logfile.WriteLine(sMsg);
            }
            return okRead;
        }

        /// <summary>
        /// Reads the river-link table in four phases: find the overview heading, find the column
        /// header line starting with "Link", learn the column boundaries from the next raw line,
        /// then collect rows up to a blank line. The rows are cut by fixed positions into a string
        /// grid for LinkT2Shape. It returns true when the table was read, even if the shapefile
        /// could not be written.
        /// </summary>
        private bool ReadLogLinkT()
        {
            bool okRead = false;
            //----------------------------------------
            //Identify, read and remember the river link table,
            //then write a new shape file
            //----------------------------------------
            string sMsg = "Reading river link table ...";
            this.toolStripStatusLabel_PP_Print.Text = sMsg;
            _logfile.WriteLine(sMsg);
            //Line fields = numbers, text, levels, ..., and varying between river links.
            //Extract column separated info, remember column splitting positions and col names.
            char[] spaChar = { ' ' };
            int nLL = 0;
            int nF = 0;
            int[] linkFieldPos = new int[100]; 
            string[] linkFields = new string[100];
            string[,] link2D = new string[10, 10];
            int nLr = 0;
            try
            {
                //------------------------------
                //search for the header 
                StreamReader sr = new StreamReader(
                    Path.Combine(comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(),
                                 textBox_NamePP_Print.Text),
                                 Encoding.Default, true);
                string startKeyWords = "MIKE SHE River Link overview";
                sMsg = "";
                // A trimmed line must equal the heading exactly, ignoring case. Reaching the end
                // of the file leaves okRead false.
                while ((sr.Peek() != -1) && !sMsg.Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    sMsg = sr.ReadLine().Trim();
                    nLL++;
                }
                if (sMsg.Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                    okRead = true;
                }
                //--------------------------
                //read text at the start
                //--------------------------
                if (okRead)
                {
                    // Five spaces make the first loop test pass, because that text is longer than
                    // "Link" but does not start with it.
                    startKeyWords = "Link";
                    sMsg = "     ";
                    while ((sr.Peek() != -1) &&
                        ((sMsg.Length < startKeyWords.Length) || 
                        (!sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))))
                    {
                        sMsg = sr.ReadLine().Trim();
                        nLL++;
                    }
                    if ((sMsg.Length > startKeyWords.Length) && sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))//found keywords
                    {
                        _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                        // Column names are the header words split on spaces, with an extra first
                        // field, lAboveG. For example, five header words give nF = 6.
                        string[] cols = sMsg.Split(spaChar,StringSplitOptions.RemoveEmptyEntries);
                        nF = cols.Length + 1; //add lAboveG
                        linkFields = new string[nF];
                        linkFields[0] = "lAboveG";
                        for (int n = 1; n < nF; n++)
                        {
                            linkFields[n] = cols[n - 1];
                        }
                        //--------------------------
                        //read table header again to learn the positions of columns
                        if (sr.Peek() != -1)
                        {
                            // This line is not trimmed, because its character positions are the
                            // column boundaries.
                            sMsg = sr.ReadLine();
                            nLL++;
                            _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                            linkFieldPos = new int[nF];
                            // Column 0 is fixed to characters 0 to 2 and column 1 starts at 3.
                            // Each further boundary is the index of a " =" pair found after index
                            // 3. With nF = 6 the line must hold exactly four such pairs, so iL1
                            // ends at 5. Fewer pairs fail the check, and more overflow the array,
                            // which the catch turns into failure.
                            linkFieldPos[0] = 0;
                            linkFieldPos[1] = 3;
                            int iL1 = 1;
                            // n stops before Length - 1, so Substring(n, 2) stays in range.
                            for (int n = linkFieldPos[1] + 1; n < sMsg.Length - 1; n++)
                            {
                                if (abortOnEscape()) {
                                    sr.Close();
                                    return false;
                                }
                                if (sMsg.Substring(n, 2).Equals(" ="))
                                {
                                    iL1 += 1;
                                    linkFieldPos[iL1] = n;
                                }
                            }
                            okRead = (iL1 == nF - 1);
                        } 
                        else okRead=false;
                    }
                    else okRead=false;
                }//if file starts correctly
                //--------------------------
                //read link info value by value, row by row
                //--------------------------
                if (okRead)
                {
                    // The buffer holds at most 10000 rows; a longer table throws, and the catch
                    // reports the table as not read.
                    string[] temporary = new string[10000];
                    sMsg = "     ";
                    // Lines are logged and kept until the first blank line. A blank first line
                    // ends the table with zero rows, which fails it.
                    while ((sr.Peek() != -1) && sMsg.Length > 0)
                    {
                        if (abortOnEscape()) {
                            sr.Close();
                            return false;
                        }
                        sMsg = sr.ReadLine();
                        nLL++;
                        _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                        if (sMsg.Trim().Length > 0)
                        {
                            temporary[nLr] = sMsg;
                            nLr++;
                        }
                        sMsg = sMsg.Trim();
                    }
                    this.textBox_RiverLink.Text = nLr.ToString("0"); 
                    // The table needs at least one row and must be followed by more text; a table
                    // that runs to the end of the file fails.
                    if ((sr.Peek() != -1) && (nLr > 0))
                    {
                        link2D = new string[nLr, nF];
                        for (int n = 0; n < nLr; n++)
                        {
                            for (int n1 = 0; n1 < nF-1; n1++)
                            {
                                if (abortOnEscape())
                                {
                                    sr.Close();
                                    return false;
                                }
                                // Each value is the trimmed substring between two boundaries. For
                                // example, boundaries 0, 3 and 9 make column 0 characters 0 to 2
                                // and column 1 characters 3 to 8. A row shorter than a boundary
                                // throws, and the whole table fails.
                                link2D[n, n1] = temporary[n].Substring(linkFieldPos[n1], linkFieldPos[n1 + 1] - linkFieldPos[n1]).Trim();
                            }
                            // The last column runs from its boundary to the end of the row.
                            link2D[n, nF-1] = temporary[n].Substring(linkFieldPos[nF-1],temporary[n].Length-linkFieldPos[nF-1]).Trim();
                        } //for rows
                    }
                    else okRead = false;
                } //if number of links is correct
                sr.Close();
            }
            catch
            {
                okRead = false;
            }
            // The shapefile is only attempted after a successful read; its failure is logged but
            // does not change the result.
            if (okRead)
            {
                sMsg = "Reading river link table was successful";
                this.toolStripStatusLabel_PP_Print.Text = sMsg;
                this._logfile.WriteLine(sMsg);
                //------------------------------------
                //convert 2D formatted text into shape file
                //------------------------------------
                if (LinkT2Shape(link2D,linkFields,nF, nLr))
                {
                    sMsg = "Shape file for river links created successfully.";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    this._logfile.WriteLine(sMsg);
                }
                else
                {
                    sMsg = "Shape file for river links not created.";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    this._logfile.WriteLine(sMsg);
                }
            } 
            else
            {
                sMsg = "Reading river link table failed";
                this.toolStripStatusLabel_PP_Print.Text = sMsg;
                this._logfile.WriteLine(sMsg);
            }
            return okRead;
        }
        /// <summary>
        /// Convert a link table of type 2D (rows and columns) of strings to a shape file
        /// </summary>
        /// <param name="link2D">string array</param>
        /// <param name="nF">no of fields per link (columns)</param>
        /// <param name="nL">no of links (rows)</param>
        /// <returns></returns>
        private bool LinkT2Shape(string[,] link2D, string[] lineF,int nF, int nL)
        {
            // Writes one two-point polyline per link row, with every column stored as a text
            // attribute, then the .prj file. It also records each row's link ID and midpoint for
            // the drainage writer. Returns false if a value fails to parse or WritePrjFile fails.
            bool okWrite;
            bool okPaid = false;
            //---------------------------------
            //Some initial settings
            //---------------------------------
            ShapeType shpType = ShapeType.PolyLine;
            DbfFieldDesc[] dbf = new DbfFieldDesc[nF];
            this._linkId = new int[nL];
            this._linkXc = new double[nL];
            this._linkYc = new double[nL];

            //---------------------------------
            //Some initial set up
            //---------------------------------
            for (int n = 0; n < nF; n++)
            {
                // dBase field names hold at most 10 characters, so longer names are cut. Each
                // field's width is the longest value in its column; values "12" and "1034" give
                // width 4.
                dbf[n].FieldName = (lineF[n].Length <= 10) ? lineF[n] : lineF[n].Substring(0, 10);
                dbf[n].FieldType = EGIS.ShapeFileLib.DbfFieldType.Character;
                dbf[n].FieldLength = 0;
                for (int nl = 0; nl < nL; nl++)
                {
                    if (abortOnEscape()) return false;
                    if (dbf[n].FieldLength < link2D[nl, n].Length)
                    {
                        dbf[n].FieldLength = link2D[nl, n].Length;
                    }
                }//for number of links
            }//for number of fields
            // For example, "Model_PP_Print.log" becomes "Model_MSHE_Links", written in the
            // selected directory.
            string sRootShp = textBox_NamePP_Print.Text.Replace("PP_Print.log", "MSHE_Links");
            ShapeFileWriter sfw = ShapeFileWriter.CreateWriter(
                comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(), 
                sRootShp, shpType, dbf);
            string[] fields = new string[nF];
            PointD[] Pts = new PointD[2];
            //---------------------------------
            //Some calculations and actual writing
            //---------------------------------
            double xUTM1, yUTM1, xUTM2, yUTM2, xShp = default(double), yShp = default(double);
            try
            {
                for (int nl = 0; nl < nL; nl++)//should be the record order in the shp
                {
                    if (abortOnEscape()){
                        sfw.Close();
                        return false;
                    }
                    for (int n = 0; n < nF; n++)
                    {
                        fields[n] = link2D[nl, n];
                    }
                    // UTM coordinates of the river piece
                    xUTM1 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 2], CultureInfo.InvariantCulture) - 1.0);
                    // xUTM1 and yUTM1 are the values in columns 2 and 3 minus one, times dX. With
                    // "5", "7" and a dX of 100 the start is (400, 600).
                    yUTM1 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 3], CultureInfo.InvariantCulture) - 1.0);
                    // A "W" in column 4 makes the segment one dX long along y, and anything else
                    // one dX along x. With the start above, "W" ends at (400, 700) and any other
                    // value at (500, 600).
                    if (link2D[nl, 4].Equals("W", StringComparison.OrdinalIgnoreCase))
                    {
                        xUTM2 = xUTM1;
                        yUTM2 = yUTM1 + _dfs2FilePP.dX;
                    }
                    else
                    {
                        xUTM2 = xUTM1 + _dfs2FilePP.dX;
                        yUTM2 = yUTM1;
                    }
                    // Shapefile XY-coordinates of the river piece
                    _dfs2FilePP.MzCart.Xy2Proj(xUTM1, yUTM1, ref xShp, ref yShp);
                    // Both ends go through MzCart.Xy2Proj, so the stored points and midpoints are
                    // in shapefile coordinates.
                    Pts[0].X = xShp;
                    Pts[0].Y = yShp;
                    _dfs2FilePP.MzCart.Xy2Proj(xUTM2, yUTM2, ref xShp, ref yShp);
                    
                    Pts[1].X = xShp;
                    Pts[1].Y = yShp;
                    // Writing to the shape file
                    List<PointD[]> listPts = new List<PointD[]>();
                    listPts.Add(Pts);
                    ReadOnlyCollection<PointD[]> iPtsArray = new ReadOnlyCollection<PointD[]>(listPts);

                    // Rows at or past _nMaxPFree are not written without full functionality, but
                    // their ID and midpoint are still stored below, so drainage lines can still
                    // start at them.
                    if (_currentRegistration.OkFullFunctionality || nl < _nMaxPFree)
                    {
                        sfw.AddRecord(iPtsArray, fields);
                    }
                    else
                    {
                        okPaid = true;
                    }
                    // Put information in linkId, linkXc and linkYc for later use
                    this._linkId[nl] = Int32.Parse(link2D[nl, 1]);
                    // Column 1 must parse as an integer link ID; otherwise the catch ends the loop
                    // and returns false, leaving later entries at zero. The midpoint averages the
                    // two projected ends, e.g. ends (400, 600) and (400, 700) give (400, 650).
                    this._linkXc[nl] = (Pts[0].X + Pts[1].X) / 2.0;
                    this._linkYc[nl] = (Pts[0].Y + Pts[1].Y) / 2.0;
                }//for rows
                // Once every row is written, the result depends only on the .prj step.
                okWrite = WritePrjFile(sRootShp);
                if (okPaid) {
                    MessageBox.Show("Only the first " + _nMaxPFree.ToString("0") + " MIKESHE links were included in the shape file.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch
            {
                okWrite = false; //one of the fields is not of the expected format
            }
            if (sfw != null)
                sfw.Close();
            return okWrite;
        }
        //===========Report of flooding coupling info================
        private bool ReadLogFloodCouplingT()
        {
            // Finds the flooding coupling heading, then a header line starting with "Rch" whose
            // words, split on spaces, colons and brackets, name the columns. It skips the line
            // after that header and collects rows up to a blank line. Short continuation rows are
            // completed from the row above before the grid goes to FloodCouplingT2Shape. Returns
            // false when the section is missing, and the caller carries on.
            bool okRead = false;
            //----------------------------------------
            //find, read, store
            //----------------------------------------
            string sMsg = "Reading flooding coupling table ...";
            this.toolStripStatusLabel_PP_Print.Text = sMsg;
            _logfile.WriteLine(sMsg);
            //1st line is the last header line for columns
            //all other lines are data lines, columns 0, 1 and 2 are integer or text and other fields are numbers
            //Separating columns is ugly: Rch= 9, I=12, Grid=14,0 ... 9,1 ... 13,0 ...
            //                                 9(1,1)
            char[] spaceCharN = {' ',':','(',')'};
            int nF1 = 0; //number of fields/columns
            string[] lineFlook = new string[100];
            string[,] link2Dlook = new string[10, 10];
            int nLlook = 0;
            try
            {
                StreamReader sr = new StreamReader(
                    Path.Combine(comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(),
                                 textBox_NamePP_Print.Text),
                                 Encoding.Default, true);
                int nLL = 0;
                string startKeyWords = "References between river links and grids of flooding coupling reaches:";
                sMsg = "";
                while ((sr.Peek() != -1) && !sMsg.Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    if (abortOnEscape())
                    {
                        sr.Close();
                        return false;
                    }
                    sMsg = sr.ReadLine().Trim();
                    nLL++;
                }
                if (sMsg.Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                    okRead = true;
                }
                //--------------------------
                //read text at the start
                //--------------------------
                if (okRead)
                {
                    startKeyWords = "Rch";
                    sMsg = "     ";
                    while ((sr.Peek() != -1) &&
                        ((sMsg.Length < startKeyWords.Length) || 
                        (!sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))))
                    {
                        if (abortOnEscape())
                        {
                            sr.Close();
                            return false;
                        }
                        sMsg = sr.ReadLine().Trim();
                        nLL++;
                    }
                    if ((sMsg.Length > startKeyWords.Length) && sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))//found keywords
                    {
                        if (this._logfile != null) _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                        // The header word count nF1 fixes how many values each data row must end
                        // up with.
                        string[] cols = sMsg.Split(spaceCharN, StringSplitOptions.RemoveEmptyEntries);
                        nF1 = cols.Length;
                        lineFlook = cols;
                        if (!(sr.Peek() == -1))
                        {
                                sMsg = "";
                                // The line after the "Rch" header is read but not stored; it must
                                // be non-blank or the table fails.
                                sMsg = sr.ReadLine();
                                nLL++;
                                okRead = (sMsg.Trim().Length > 0);
                        }
                        else okRead = false;
                    }
                    else okRead = false;
                }//if file starts correctly
                //--------------------------
                //read link info value by value, row by row
                //--------------------------
                if (okRead)
                {
                    // Data rows are also split on '-', unlike the header.
                    spaceCharN = new char[]{' ',':','(',')','-'};
                    // At most 10000 rows fit; more throws, and the catch reports the table as not
                    // read.
                    string[] temporary1 = new string[10000];
                    sMsg = "     ";
                    while ((sr.Peek() != -1) && sMsg.Length > 0)
                    {
                        if (abortOnEscape())
                        {
                            sr.Close();
                            return false;
                        }
                        sMsg = sr.ReadLine();
                        nLL++;
                        if (sMsg.Trim().Length > 0)
                        {
                            _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                            temporary1[nLlook] = sMsg;
                            nLlook++;
                        }
                        sMsg = sMsg.Trim();
                    }
                    this.textBox_FloodCode.Text = (nLlook).ToString("0");
                    // As with the link table, at least one row is needed and more text must follow
                    // the table.
                    if ((sr.Peek() != -1) && (nLlook > 0))
                    {
                        link2Dlook = new string[nLlook, nF1];
                        // cols2 holds the last complete row, which is used to fill in short rows.
                        string[] cols2 = new string[nF1];
                        for (int nl = 0; nl < nLlook; nl++)
                        {
                            if (abortOnEscape()) {
                                sr.Close();
                                return false;
                            }
                            string[] cols = temporary1[nl].Split(spaceCharN,StringSplitOptions.RemoveEmptyEntries);
                            // The first row is taken as it is and must itself have nF1 values to
                            // be stored.
                            if (nl == 0)
                            {
                                cols2 = cols;
                            }
                            else if (cols.Length == nF1 - 4)
                            {
                                //the first was same and cols[3]=="1" for all
                                if (cols[3].Equals(cols2[3], StringComparison.OrdinalIgnoreCase))
                                {
                                    // Fill missing values
                                    for (int i=0; i<3; i++)
                                    {
                                        // A short row has four fewer values and the same value at
                                        // index 3 as the row above. Its first three values replace
                                        // positions 0 to 2, its values from index 4 on fill
                                        // positions 8 onward, and positions 3 to 7 keep the row
                                        // above's values. With nF1 = 11, a seven-value row gives 0
                                        // to 2 from cols[0..2], 3 to 7 from above and 8 to 10 from
                                        // cols[4..6].
                                        cols2[i] = cols[i];
                                    }
                                    for (int i=8; i<nF1; i++)
                                    {
                                        cols2[i] = cols[i-4];
                                    }
                                    // cols2 is the array of the stored previous row, but
                                    // link2Dlook already holds that row's values, so overwriting
                                    // it leaves earlier rows unchanged.
                                    cols = cols2;
                                }
                                else // This is not supposed to happen
                                {
                                    // A short row whose index-3 value differs is reported. It
                                    // keeps its short length, so the count check below rejects it
                                    // too.
                                    string[] msg = {"In flooding coupling table, line ",Environment.NewLine,
                                                   temporary1[nl],Environment.NewLine," has 7 values, but LINK= ",
                                                   cols[3], " != ",cols2[3]};
                                    MessageBox.Show(String.Concat(msg), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            // A row whose value count still differs from the header is shown to
                            // the user, and the table is then reported as not read.
                            if (cols.Length == nF1)
                            {
                                // A complete row is stored and becomes the template for the next
                                // short row.
                                for (int n = 0; n < nF1; n++)
                                {
                                    link2Dlook[nl, n] = cols[n];
                                }
                                cols2 = cols;
                            }
                            else
                            { // This should never happen due to checks above
                                string[] msg = {"In flooding coupling table, line ",Environment.NewLine,
                                               temporary1[nl],Environment.NewLine," was not processed."};
                                MessageBox.Show(String.Concat(msg), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // One bad row marks the table as not read, but the loop goes on
                                // through the remaining rows.
                                okRead = false;
                            }
                        } //for rows
                    }
                    else okRead = false;
                } //if number of links is correct
                sr.Close();
            }
            catch
            {
                okRead = false;
            }
            if (okRead)
            {
                sMsg = "Reading flooding coupling table was successful";
                this.toolStripStatusLabel_PP_Print.Text = sMsg;
                _logfile.WriteLine(sMsg);
                //------------------------------------
                //convert 2D formatted text into shape file
                //------------------------------------
                if (FloodCouplingT2Shape(link2Dlook, lineFlook, nF1, nLlook))
                {
                    sMsg = "Shape file for flooding coupling created successfully.";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    _logfile.WriteLine(sMsg);
                }
                else
                {
                    sMsg = "Shape file for flooding coupling not created.";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    _logfile.WriteLine(sMsg);
                }
            } 
            else
            {
                sMsg = "Attempt to read the flooding coupling table failed";
                this.toolStripStatusLabel_PP_Print.Text = sMsg;
                _logfile.WriteLine(sMsg);
            }
            return okRead;
        }
        /// <summary>
        /// Convert a flooding coupling table of type 2D (rows and columns) of strings to a shape file
        /// </summary>
        /// <param name="link2D">string array</param>
        /// <param name="nF">no of fields per link (columns)</param>
        /// <param name="nL">no of links (rows)</param>
        /// <returns></returns>
        private bool FloodCouplingT2Shape(string[,] link2D, string[] lineF, int nF, int nL)
        {
            // Writes one line per row, with every column stored as a text attribute, to a file
            // named like the log with "PP_Print.log" replaced by "flooding_coupling". Each line
            // starts at a point derived from columns 4, 6 and 7 and ends at a point derived from
            // columns 9 and 10.
            bool okWrite;
            bool okPaid = false;
            //---------------------------------
            //Some initial settings
            //---------------------------------
            ShapeType shpType = ShapeType.PolyLine;
            DbfFieldDesc[] dbf = new DbfFieldDesc[nF];

            //---------------------------------
            //Some initial set up
            //---------------------------------
            for (int n = 0; n < nF; n++)
            {
                dbf[n].FieldName = (lineF[n].Length <= 10) ? lineF[n] : lineF[n].Substring(0, 10);
                dbf[n].FieldType = EGIS.ShapeFileLib.DbfFieldType.Character;
                dbf[n].FieldLength = 0;
                for (int nl = 0; nl < nL; nl++)
                {
                    if (dbf[n].FieldLength < link2D[nl, n].Length)
                    {
                        dbf[n].FieldLength = link2D[nl, n].Length;
                    }
                }//for number of links
            }//for number of fields
            // For example, "Model_PP_Print.log" becomes "Model_flooding_coupling".
            string sRootShp = textBox_NamePP_Print.Text.Replace("PP_Print.log", "flooding_coupling");
            ShapeFileWriter sfw = ShapeFileWriter.CreateWriter(
                comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(),
                sRootShp, shpType, dbf);
            string[] fields = new string[nF];
            PointD[] Pts = new PointD[2];
            //---------------------------------
            //Some calculations and actual writing
            //---------------------------------
            double xUTM1, yUTM1, xUTM2, yUTM2, xShp = default(double), yShp = default(double);
            try
            {
                for (int nl = 0; nl < nL; nl++)//should be the record order in the shp
                {
                    if (abortOnEscape())
                    {
                        sfw.Close();
                        return false;
                    }
                    for (int n = 0; n < nF; n++)
                    {
                        fields[n] = link2D[nl, n];
                    }
                    // UTM coordinates of the river end point
                    xUTM1 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 6], CultureInfo.InvariantCulture) - 1.0);
                    // The start is dX times (value − 1) for columns 6 and 7, then moved half a dX:
                    // along y when column 4 differs from column 6, along x otherwise. With a dX of
                    // 100 and columns 6 and 7 at 5 and 3, a column 4 of 5 gives (450, 200) and a
                    // column 4 of 4 gives (400, 250).
                    yUTM1 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 7], CultureInfo.InvariantCulture) - 1.0);
                    if (!(link2D[nl, 4].Equals(link2D[nl, 6], StringComparison.OrdinalIgnoreCase)))
                    {
                        yUTM1 += _dfs2FilePP.dX/2;
                    }
                    else
                    {
                        xUTM1 += _dfs2FilePP.dX/2;
                    }
                    // The end uses minus 0.5 instead: with a dX of 100, columns 9 and 10 at 6 and
                    // 3 give (550, 250).
                    xUTM2 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 9], CultureInfo.InvariantCulture) - 0.5);
                    yUTM2 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 10], CultureInfo.InvariantCulture) - 0.5);
                    // Shapefile XY-coordinates of the river piece
                    _dfs2FilePP.MzCart.Xy2Proj(xUTM1, yUTM1, ref xShp, ref yShp);
                    Pts[0].X = xShp;
                    Pts[0].Y = yShp;
                    _dfs2FilePP.MzCart.Xy2Proj(xUTM2, yUTM2, ref xShp, ref yShp);
                    
                    Pts[1].X = xShp;
                    Pts[1].Y = yShp;
                    // Writing to the shape file
                    List<PointD[]> listPts = new List<PointD[]>();
                    listPts.Add(Pts);
                    ReadOnlyCollection<PointD[]> iPtsArray = new ReadOnlyCollection<PointD[]>(listPts);

                    // Rows past the limit are only counted for the notice; this writer stores
                    // nothing else per row.
                    if (_currentRegistration.OkFullFunctionality || nl < _nMaxPFree)
                    {
                        sfw.AddRecord(iPtsArray, fields);
                    }
                    else
                    {
                        okPaid = true;
                    }
                }//for rows
                okWrite = WritePrjFile(sRootShp);
                if (okPaid)
                {
                    MessageBox.Show("Only the first " + _nMaxPFree.ToString("0") + " flood codes were included in the shape file.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch
            {
                okWrite = false; //one of the fields is not of the expected format
            }
            if (sfw != null)
                sfw.Close();
            return okWrite;
        }

        //===========Report of drainage coupling info================
        private bool ReadLogDrainCouplingT(string res11file)
        {
            // Reads the drainage table between the SZ drainage references heading and the next
            // line starting with "Making". It cuts each row into the eleven fields of lineFdrcod,
            // classifies its destination, fills depth and time constant from the dfs2 grids, keeps
            // only active rows and passes them to DrainCouplingT2Shape. When h-point destinations
            // exist, it first gets the res11 point table from FormRes11ReadPoints_2012.
            bool okRead = false;
            //----------------------------------------
            //find, read, store
            //----------------------------------------
            string sMsg = "Reading drainage coupling table ...";
            this.toolStripStatusLabel_PP_Print.Text = sMsg;
            _logfile.WriteLine(sMsg);
            //1st line is the last header line for columns
            //all other lines are data lines, columns 0, 1 and 2 are integer or text and other fields are numbers
            int nVariableHeader = 11;
            // Columns 0 to 3 come from the log row, 4 to 8 from the destination text, and 9 and 10
            // from the dfs2 grids.
            string[] lineFdrcod = {"ix","iy","DrainCode","ReceiPoint","LinkID","Dix","Diy","M11Branch","M11Chain","DrainDepth","DrainTC"};
            string[,] link2Ddrcod = new string[10, 9];
            //
            string[] dest_label = {"Drainage to river link",
                                   "Drainage to local depression",
                                   "MIKE 11 H-point",
                                   "Drainage to boundary",
                                   "No drainage specified",
                                   "No drainage (Local Depression)"};
            // drainDest counts rows for each label by its index in dest_label: 0 river link, 1
            // local depression, 2 h-point, 3 to 5 the other labels.
            int[] drainDest = new int[dest_label.Length];
            // opD holds each row's label index, or -1 for an unknown label; it is replaced once
            // the row count is known.
            int[] opD = new int[10]; //array for options
            int nLdrcod = 0;
            try
            {
                StreamReader sr = new StreamReader(
                    Path.Combine(comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(),
                                 textBox_NamePP_Print.Text),
                                 Encoding.Default, true);
                int nLL = 0;
                string startKeyWords = "MAKING SZ DRAINAGE REFERENCES"; 
                sMsg = "";
                while ((sr.Peek() != -1) && !sMsg.Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    if (abortOnEscape())
                    {
                        sr.Close();
                        return false;
                    }
                    sMsg = sr.ReadLine().Trim();
                    nLL++;
                }
                if (sMsg.Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))
                {
                    _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                    okRead = true;
                }
                //--------------------------
                //read text at the start
                //--------------------------
                if (okRead)
                {
                    sMsg = "";
                    // The line right after the heading must be non-blank. The scan then moves to
                    // the line starting with "ix", and the line after that must also be non-blank;
                    // none of these lines are stored.
                    if (sr.Peek() != -1)
                    {
                        sMsg = sr.ReadLine();
                        nLL++;
                        _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                        okRead = (sMsg.Trim().Length > 0);
                    }
                    else okRead = false;
                    if (okRead)
                    {
                        startKeyWords = "ix";
                        sMsg = "     ";
                        while ((sr.Peek() != -1) &&
                            ((sMsg.Length < startKeyWords.Length) || 
                            (!sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))))
                        {
                            if (abortOnEscape()){
                                sr.Close();
                                return false;
                            }
                            sMsg = sr.ReadLine().Trim();
                        nLL++;
                        }
                        if ((sMsg.Length > startKeyWords.Length) && sMsg.Substring(0, startKeyWords.Length).Equals(startKeyWords, StringComparison.OrdinalIgnoreCase))//found keywords
                        {
                            if (this._logfile != null) _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                            if (!(sr.Peek() == -1))
                            {
                                    sMsg = "";
                                    sMsg = sr.ReadLine();
                                    nLL++;
                                    okRead = (sMsg.Trim().Length > 0);
                            }
                            else okRead = false;
                        }//if file starts correctly
                        else okRead = false;
                    }
                }//started reading drainage destinations
                //--------------------------
                //read link info value by value, row by row
                //--------------------------
                if (okRead)
                {
                    // There is one buffer slot per grid cell, the product of nX and nY from the
                    // dfs2 header; a longer table throws and is reported as not read.
                    string[] temporary1 = new string[_dfs2FilePP.nX * _dfs2FilePP.nY]; //maximum DD coupling entries
                    sMsg = "-----------";
                    string endString = "Making";
                    bool endOn = false;
                    while ((sr.Peek() != -1) && !endOn)
                    {
                        sMsg = sr.ReadLine();
                        nLL++;
                        // The routing table ends at the first line starting with "Making". Blank
                        // lines are skipped.
                        endOn = sMsg.Trim().StartsWith(endString, StringComparison.OrdinalIgnoreCase); 
                        if (!endOn && sMsg.Trim().Length > 0)
                        {
                            _logfile.WriteLine("Line " + nLL.ToString("0") + ": " + sMsg);
                            temporary1[nLdrcod] = sMsg;
                            nLdrcod++;
                        }
                    }
                    this.textBox_DrainCode.Text = (nLdrcod).ToString("0");
                    // At least one row is needed, and more text must follow the "Making" line.
                    if ((sr.Peek() != -1) && (nLdrcod > 0))
                    {
                        //----------------------------------------
                        //Process drainage destinations
                        //----------------------------------------
                        char[] spaceChars1 = {'-',':'};
                        char[] spaceChars2 = { ' ' };
                        char[] spaceChars3 = { ',' };                   
                        // Fixed widths: characters 0 to 4 become ix, 5 to 9 iy and 10 to 17
                        // DrainCode. The rest, from 18, is split on '-' and ':'. For example, a
                        // tail "  12 - Drainage to river link" splits into "  12 " and " Drainage
                        // to river link".
                        int[] cPos = {0, 5, 10, 18}; //column positions
                        link2Ddrcod = new string[nLdrcod, nVariableHeader];
                        opD = new int[nLdrcod];
                        for (int nl = 0; nl < nLdrcod; nl++)
                        {
                            if (abortOnEscape())
                            {
                                sr.Close();
                                return false;
                            }
                            sMsg = "";
                            for (int n = 0; n < cPos.Length-1; n++)
                            {
                                    // A row shorter than 18 characters throws, and the whole table
                                    // fails.
                                    link2Ddrcod[nl, n] = temporary1[nl].Substring(cPos[n], cPos[n + 1] - cPos[n]).Trim();
                                    sMsg += (link2Ddrcod[nl, n] + ",");
                            }
                            string[] cols = temporary1[nl].Substring(cPos[cPos.Length-1], temporary1[nl].Length - cPos[cPos.Length - 1]).Split(spaceChars1, StringSplitOptions.RemoveEmptyEntries);
                            // With two parts, the second part is the label.
                            if (cols.Length == 2)
                            {
                                link2Ddrcod[nl, 3] = cols[1].Trim();
                            }
                            else if (cols.Length >= 4) //include all text if a name was supposed to be a part of column 3
                            {
                                // With four or more parts, the label is part 1, part 2 and parts 4
                                // onward joined by "-". Part 3 is not in the label; the h-point
                                // case below reads it as the comma-separated M11Branch and
                                // M11Chain values.
                                link2Ddrcod[nl, 3] =cols[1].Trim() + "-" + cols[2].Trim();
                                for (int cN = 4; cN < cols.Length; cN++)
                                {
                                    link2Ddrcod[nl, 3] += "-" + cols[cN].Trim();
                                }
                            }
                            else
                            {
                                // With three parts, or fewer than two, column 3 stays null. The
                                // label comparison below then throws, and the catch reports the
                                // table as not read.
                                string[] msg = {"In drainage coupling table, line ",Environment.NewLine,
                                               temporary1[nl],Environment.NewLine,
                                               " last part not recognized "};
                                MessageBox.Show(String.Concat(msg), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            sMsg += (link2Ddrcod[nl, 3] + ",");
                            // Destination columns start as a single space. Only the ones the label
                            // uses are replaced here, and columns 9 and 10 are filled later from
                            // the dfs2 file.
                            link2Ddrcod[nl, 4] = " ";
                            link2Ddrcod[nl, 5] = " ";
                            link2Ddrcod[nl, 6] = " ";
                            link2Ddrcod[nl, 7] = " ";
                            link2Ddrcod[nl, 8] = " ";
                            link2Ddrcod[nl, 9] = " ";
                            link2Ddrcod[nl, 10] = " ";
                            if (link2Ddrcod[nl, 3].Equals(dest_label[0], StringComparison.OrdinalIgnoreCase))
                            {
                                opD[nl] = 0; //drain to a river link
                                // For a river link, part 0 holds the link ID, which is later
                                // matched against _linkId.
                                link2Ddrcod[nl, 4] = cols[0].Trim(); //ID for the river link
                            }
                            else if (link2Ddrcod[nl, 3].Equals(dest_label[1], StringComparison.OrdinalIgnoreCase))
                            {
                                opD[nl] = 1; //drain to a local depression
                                // For a local depression, part 0 holds two space-separated values,
                                // stored as Dix and Diy; fewer than two values throws.
                                cols = cols[0].Trim().Split(spaceChars2, StringSplitOptions.RemoveEmptyEntries);
                                link2Ddrcod[nl, 5] = cols[0].Trim();
                                link2Ddrcod[nl, 6] = cols[1].Trim();
                            }
                            else if (link2Ddrcod[nl, 3].Equals(dest_label[2], StringComparison.OrdinalIgnoreCase))
                            {
                                opD[nl] = 2; //drain to an M11 node
                                // For an h-point, part 3 split on commas gives M11Branch and
                                // M11Chain; fewer than two comma-separated values throws.
                                cols = cols[3].Trim().Split(spaceChars3, StringSplitOptions.RemoveEmptyEntries);
                                link2Ddrcod[nl, 7] = cols[0].Trim();
                                link2Ddrcod[nl, 8] = cols[1].Trim();
                            }
                            else if (link2Ddrcod[nl, 3].Equals(dest_label[3], StringComparison.OrdinalIgnoreCase))
                            {
                                // Boundary, no-drainage and local-depression-without-drainage
                                // labels are counted but carry no destination values, so they
                                // never become active rows.
                                opD[nl] = 3; //X
                            }
                            else if (link2Ddrcod[nl, 3].Equals(dest_label[4], StringComparison.OrdinalIgnoreCase))
                            {
                                opD[nl] = 4; //X
                            }
                            else if (link2Ddrcod[nl, 3].Equals(dest_label[5], StringComparison.OrdinalIgnoreCase))
                            {
                                opD[nl] = 5; //X
                            }
                            else
                            {
                                opD[nl] = -1; //unknown label
                                string[] msg = {"In drainage coupling table, line ",Environment.NewLine,
                                               temporary1[nl],Environment.NewLine,
                                               " label not recognized "};
                                MessageBox.Show(String.Concat(msg), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            // Unknown labels are left out of the counts.
                            if (!(opD[nl] == -1))
                                drainDest[opD[nl]] += 1;
                            for (int n = 4; n < nVariableHeader; n++)
                            {
                                sMsg += (link2Ddrcod[nl, n] + ",");
                            }
                        }
                    }
                    else okRead = false;
                } //if number of links is correct
                sr.Close();
            }
            catch
            {
                okRead = false;
            }
            if (okRead)
            {
                sMsg = "Reading drainage coupling table was successful";
                this.toolStripStatusLabel_PP_Print.Text = sMsg;
                _logfile.WriteLine(sMsg);
                // The summary lists every label with its count, including zeros, before the
                // inactive rows are filtered out.
                _logfile.WriteLine("Summary of drainage destination options:"); //only for information purposes 
                for (int n = 0; n < dest_label.Length; n++)
                {
                    _logfile.WriteLine("  " + dest_label[n] + ": " + drainDest[n].ToString("0")); 
                }
                //----Read drainage depth and time constant from the dfs2 file
                bool[] opDrainReady=ReadDrainParamDfs2(link2Ddrcod,lineFdrcod,nVariableHeader, nLdrcod);
                //----Read M11 h-points only if drainage to M11 h-points exists
                if (drainDest[2] > 0)
                {
                    // Only h-point rows need the res11 point table. Without any, the form is not
                    // opened and _nP keeps its earlier value.
                    sMsg = "Waiting for reading h points info from res11 file ...";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    _logfile.WriteLine(sMsg);
                    // Open the form to grab M11 points /////////////////////////
                    FormRes11ReadPoints_2012 fGrabPoints;
                    // Quiet mode hands res11file to the form constructor and does not show the
                    // form; interactive mode shows it modally so the user picks the file. In both
                    // cases _nP, _nF and _points are copied afterwards.
                    if (_quietMode)
                        fGrabPoints = new FormRes11ReadPoints_2012(_logfile, _currDir, res11file);
                    else
                    {
                        fGrabPoints = new FormRes11ReadPoints_2012(_logfile, _currDir);
                        fGrabPoints.ShowDialog();
                    }
                    _nP = fGrabPoints._nP;
                    _nF = fGrabPoints._nF;
                    _points = fGrabPoints._Points;
                }

                //----Export only active drainage routing
                 int nDrain = 0;
                 bool[] okDrainEnd = new bool[nLdrcod];
                 int lenLocalOutLet=3;//local outlet and cell i,j location
                int[] msheDestObjs = new int[lenLocalOutLet];
                 for (int nl = 0; nl < nLdrcod; nl++)
                 {
                     // Escape here returns before anything is written, without the usual status
                     // messages.
                     if (abortOnEscape())
                         return false;
                     // A row is active when its label index is 0, 1 or 2 and both DrainDepth and
                     // DrainTC are non-zero. A depth of "0" drops even a row that drains to a
                     // river link. When the level or surface item is missing, every depth is
                     // NoDataValue minus NoDataValue, which is 0, so every row is dropped.
                     okDrainEnd[nl]=opD[nl] >= 0 && opD[nl] <= lenLocalOutLet-1 && System.Convert.ToDouble(link2Ddrcod[nl,9])!=0.0 && System.Convert.ToDouble(link2Ddrcod[nl,10])!=0;
                     if (okDrainEnd[nl])
                     {
                         nDrain = nDrain + 1;
                         msheDestObjs[opD[nl]] += 1;
                     }
                 }
                 // These three boxes count active rows only, while textBox_DrainCode counts every
                 // table row.
                 this.textBox_2riverLink.Text = msheDestObjs[0].ToString("0");
                 this.textBox_2localDepression.Text = msheDestObjs[1].ToString("0");
                 this.textBox_2M11.Text = msheDestObjs[2].ToString("0");
                 _logfile.WriteLine("Summary of active drainage routing to be saved in the shape file:"); //only for information purposes 
                 _logfile.WriteLine(label_2riverLink.Text + " : " + textBox_2riverLink.Text);
                 _logfile.WriteLine(label_2localDepression.Text + " : " + textBox_2localDepression.Text);
                 _logfile.WriteLine(label_2M11.Text+ " : " + textBox_2M11.Text);
                // Active rows are copied in order into a compact grid, and opDtrue keeps each
                // row's label index in step with it.
                string[,] link2DdrcodTrue = new string[nDrain, nVariableHeader];
                int[] opDtrue = new int[nDrain];
                int nDdr = 0;
                 for (int nl = 0; nl < nLdrcod; nl++)
                 {
                     if (okDrainEnd[nl])
                     {
                         for (int n = 0; n < nVariableHeader; n++)
                         {
                             if (abortOnEscape())
                                 return false;
                             link2DdrcodTrue[nDdr, n] = link2Ddrcod[nl, n];
                             opDtrue[nDdr] = opD[nl];
                         }
                         nDdr = nDdr + 1;
                     }
                 }
                //------------------------------------
                //convert 2D formatted text into shape file
                //------------------------------------
                if (DrainCouplingT2Shape(link2DdrcodTrue, lineFdrcod, nVariableHeader, nDrain, opDtrue))
                {
                    sMsg = "Shape file for drainage coupling created successfully.";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    _logfile.WriteLine(sMsg);
                }
                else
                {
                    sMsg = "Shape file for drainage coupling not created.";
                    this.toolStripStatusLabel_PP_Print.Text = sMsg;
                    _logfile.WriteLine(sMsg);
                }
            } //okRead
            else
            {
                sMsg = "Attempt to read the drainage coupling table failed";
                this.toolStripStatusLabel_PP_Print.Text = sMsg;
                _logfile.WriteLine(sMsg);
            }
            // True means the table was read; the shapefile result is only logged.
            return okRead;
        }
        /// <summary>
        /// Read drainage depth and drainage time constant from the dfs2 file for each drainage coupling row
        /// </summary>
        /// <param name="link2D">string array that contains canonical drainage coupling table info</param>
        /// <param name="lineF">Column names of link2D</param>
        /// <param name="nF">no. of columns in array link2D, i.e. no. of fields per link</param>
        /// <param name="nL">no. of rows in array link2D, i.e. no fo rivers pieces </param>
        /// <returns></returns>
        private bool[] ReadDrainParamDfs2(string[,] link2D, string[] lineF, int nF, int nL)
        {
            //---------------------------------
            //Header names of levels and constants of interest
            //---------------------------------
            string sMsg = "";
            // Finds the dfs2 items whose trimmed names start with these texts, ignoring case; if
            // several match, the last one wins. It then reads one grid per item and sets, for each
            // row, column 9 to surface minus drainage level and column 10 to the constant at that
            // row's cell. For example, a surface of 12.5 and a level of 11.0 give a depth of 1.5.
            string sInLevl = "Drainage Levels";
            string sInCons = "Drainage Constants";
            string sInSurf = "Surface topography";
            int inLevl = -1;
            int inCons = -1;
            int inSurf = -1;
            for (int n = 0; n < _dfs2FilePP.nI; n++)
            {
                string sTemp = this._dfs2FilePP.NameI[n].Trim();
                if ((sTemp.Length >= sInLevl.Length) && sTemp.Substring(0, sInLevl.Length).Equals(sInLevl, StringComparison.OrdinalIgnoreCase))
                {
                    inLevl = n;
                }
                else if ((sTemp.Length >= sInCons.Length) && sTemp.Substring(0, sInCons.Length).Equals(sInCons, StringComparison.OrdinalIgnoreCase))
                {
                    inCons = n;
                }
                else if ((sTemp.Length >= sInSurf.Length) && sTemp.Substring(0, sInSurf.Length).Equals(sInSurf, StringComparison.OrdinalIgnoreCase))
                {
                    inSurf = n;
                }
                sMsg += _dfs2FilePP.NameI[n] + Environment.NewLine;
            }
            //--------------------------
            //read values from _dfs2FilePP, item by item
            //--------------------------
            _dfs2FilePP.ReadHeader(false,false);
            bool[] okEle = {false,false}; //{ok drainage, ok constants}
            // The depth needs both the levels and the surface item; the constant needs only its
            // own item.
            okEle[0]= (inLevl >= 0) && (inSurf >= 0);
            okEle[1]= (inCons >= 0); 
            float[,] r01;
            float[,] r02;
            float[,] r03;
             if (okEle[0])
             {
                 // kI is set to the found item index and kT to 0 before each ReadMatrix_dynamic
                 // call, and Values is taken right after each call, before kI changes.
                 _dfs2FilePP.kI = inLevl;
                 _dfs2FilePP.kT = 0;
                 _dfs2FilePP.ReadMatrix_dynamic();
                 r01 = _dfs2FilePP.Values; //drainage level

                 _dfs2FilePP.kI = inSurf;
                 _dfs2FilePP.kT = 0;
                 _dfs2FilePP.ReadMatrix_dynamic();
                 r02 = _dfs2FilePP.Values; //surface topography
             }
             else
             {
                 // For missing items the grids come from Math2D.Uniform with NoDataValue, and r02
                 // is the same grid as r01, so every depth becomes zero.
                 r01 = Math2D.Uniform(_dfs2FilePP.nY, _dfs2FilePP.nX,_dfs2FilePP.NoDataValue);
                 r02 = r01;
             }
             if (okEle[1])
             {
                 _dfs2FilePP.kI = inCons;
                 _dfs2FilePP.kT = 0;
                 _dfs2FilePP.ReadMatrix_dynamic();
                 r03 = _dfs2FilePP.Values;
             }
             else
             {
                 r03 = Math2D.Uniform(_dfs2FilePP.nY, _dfs2FilePP.nX,_dfs2FilePP.NoDataValue);
            }
             // All grids are read before the file is closed and the rows are filled.
             _dfs2FilePP.Close();
             for (int n = 0; n < nL; n++)
             {
                 // ix and iy become zero-based indices, and the grids are indexed [y, x]. A cell
                 // outside the grid throws.
                 int nx = Int32.Parse(link2D[n, 0]) - 1;
                 int ny = Int32.Parse(link2D[n, 1]) - 1;
                 link2D[n, 9] = (r02[ny, nx] - r01[ny, nx]).ToString(); //drainage depth = topography - drainage level
                 link2D[n, 10] = r03[ny, nx].ToString();
                } //for links
             return okEle;
        }
        /// <summary>
        /// Convert a drainage coupling table of type 2D (rows and columns) of strings to a shape file
        /// </summary>
        /// <param name="link2D">string array</param>
        /// <param name="nF">no of fields per link (columns)</param>
        /// <param name="nL">no of links (rows)</param>
        /// <returns></returns>
        private bool DrainCouplingT2Shape(string[,] link2D, string[] lineF, int nF, int nL, int[] opD)
        {
            // Draws one line per active row. Point 0 is the destination: a link midpoint for label
            // 0, the Dix and Diy cell for label 1, or the closest res11 point for label 2. Point 1
            // is the row's own cell, at dX times (ix − 0.5) and dX times (iy − 0.5). Rows whose
            // destination cannot be found are skipped after a message.
            bool okWrite;
            bool okPaid = false;
            //---------------------------------
            //Some initial settings
            //---------------------------------
            ShapeType shpType = ShapeType.PolyLine;
            DbfFieldDesc[] dbf = new DbfFieldDesc[nF];

            //---------------------------------
            //Some initial set up
            //---------------------------------
            for (int n = 0; n < nF; n++)
            {
                dbf[n].FieldName = (lineF[n].Length <= 10) ? lineF[n] : lineF[n].Substring(0, 10);
                dbf[n].FieldType = EGIS.ShapeFileLib.DbfFieldType.Character;
                dbf[n].FieldLength = 0;
                for (int nr = 0; nr < nL; nr++)
                {
                    if (dbf[n].FieldLength < link2D[nr, n].Length)
                    {
                        dbf[n].FieldLength = link2D[nr, n].Length;
                    }
                }//for number of links
            }//for number of fields
            // For example, "Model_PP_Print.log" becomes "Model_drainage_coupling".
            string sRootShp = textBox_NamePP_Print.Text.Replace("PP_Print.log", "drainage_coupling");
            ShapeFileWriter sfw = ShapeFileWriter.CreateWriter(
                comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(),
                sRootShp, shpType, dbf);
            string[] fields = new string[nF];
            PointD[] Pts = new PointD[2];
            //---------------------------------
            //Some calculations and actual writing
            //---------------------------------
            int nl = 0;
            double xUTMd1 = default(double), yUTMd1 = default(double), xUTMd2, yUTMd2, xShpd = default(double), yShpd = default(double);
            try
            {
                for (nl = 0; nl < nL; nl++)//should be the record order in the shp
                {
                    for (int n = 0; n < nF; n++)
                    {
                        fields[n] = link2D[nl, n];
                    }
                    // Drainage start point
                    bool okPt = true;
                    if (opD[nl] == 0)
                    {
                        //find the river link, its center point is where the drainage starts
                        int idR = Int32.Parse(link2D[nl, 4]);
                        okPt = false;
                        // The scan covers every stored link without stopping early, so if an ID
                        // appears more than once, the last match gives the midpoint.
                        for (int j = 0; j < _linkId.Length; j=j+1)
                        {
                            if (_linkId[j] == idR)
                            {
                                // The midpoints are already in shapefile coordinates, so no
                                // Xy2Proj call is needed here.
                                Pts[0].X = _linkXc[j];
                                Pts[0].Y = _linkYc[j];
                                okPt = true;
                            }
                        }
                        if (!(okPt))
                        {
                            string sMsg2 = "MIKESHE link with ID = " + idR.ToString("0") + " not found. ";
                            MessageBox.Show(sMsg2, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (opD[nl] == 1)
                    {
                        // With a dX of 100, Dix 3 and Diy 4 give (250, 350) before projection.
                        xUTMd1 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 5], CultureInfo.InvariantCulture) - 0.5);
                        yUTMd1 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 6], CultureInfo.InvariantCulture) - 0.5);
                        _dfs2FilePP.MzCart.Xy2Proj(xUTMd1, yUTMd1, ref xShpd, ref yShpd);
                        Pts[0].X = xShpd;
                        Pts[0].Y = yShpd;
                    }
                    else if (opD[nl] == 2 && _nP > 0)
                    {
                        // Find the M11 point
                        string nameH = link2D[nl, 7];
                        // Among point rows 1 to _nP whose column 2 matches M11Branch (ignoring
                        // case) and whose column 4 is not "2", this picks the row whose column 3
                        // is closest to M11Chain. A target of 1250 with candidates 1200 and 1310
                        // picks 1200, a distance of 50, which then raises the warning because it
                        // exceeds 1.0.
                        double yH = double.Parse(link2D[nl, 8], CultureInfo.InvariantCulture);
                        // 1e35 means that no candidate has been found yet; okPt only becomes true
                        // when a matching row comes closer than that.
                        double dY = 1e35;
                        double dYmin = dY;
                        int index = 0;
                        okPt = false;
                        for (int j=1; j<=_nP; j++)
                        {
                            if (_points[j,2].Equals(nameH, StringComparison.OrdinalIgnoreCase) && !(_points[j,4].Equals("2", StringComparison.OrdinalIgnoreCase)))
                            {
                                dY = Math.Abs(double.Parse(_points[j,3],CultureInfo.InvariantCulture) - yH);
                                if (dY < dYmin)
                                {
                                    Pts[0].X = double.Parse(_points[j,0], CultureInfo.InvariantCulture);
                                    Pts[0].Y = double.Parse(_points[j,1], CultureInfo.InvariantCulture);
                                    dYmin = dY;
                                    index = j;
                                    okPt = true;
                                }
                            }
                        }
                        if (!(okPt))
                        {
                            string[] sMsg2 = {"MIKESHE h-point at (", nameH, " , ", yH.ToString(), ") not found."};
                            MessageBox.Show(String.Concat(sMsg2), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (dYmin > 1.0)
                        {
                            string[] sMsg2 = {"MIKESHE h-point at (", nameH, " , ", yH.ToString(), ") did not have an exact match."+
                                              Environment.NewLine+"Closest h-point was found at ("+
                                              _points[index,2],",",_points[index,3],")"};
                            MessageBox.Show(String.Concat(sMsg2), "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                    }
                    else
                    {
                        // Only label indexes 0 to 2 reach this writer, so this branch catches
                        // h-point rows while no res11 points are loaded.
                        okPt = false;
                    }
                    if (okPt)
                    {
                        // With a dX of 100, ix 7 and iy 2 give (650, 150) before Xy2Proj.
                        xUTMd2 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 0], CultureInfo.InvariantCulture) - 0.5);
                        yUTMd2 = _dfs2FilePP.dX * (double.Parse(link2D[nl, 1], CultureInfo.InvariantCulture) - 0.5);
                        _dfs2FilePP.MzCart.Xy2Proj(xUTMd2, yUTMd2, ref xShpd, ref yShpd);
                        Pts[1].X = xShpd;
                        Pts[1].Y = yShpd;
                        // Writing to the shape file
                        List<PointD[]> listPts = new List<PointD[]>();
                        listPts.Add(Pts);
                        ReadOnlyCollection<PointD[]> iPtsArray = new ReadOnlyCollection<PointD[]>(listPts);

                        // The limit is checked against the row index nl, so rows skipped for a
                        // missing destination still count toward it.
                        if (_currentRegistration.OkFullFunctionality || nl < _nMaxPFree)
                        {
                            sfw.AddRecord(iPtsArray, fields);
                        }
                        else
                        {
                            okPaid = true;
                        }
                    }//if ok
                }//for rows
                okWrite = WritePrjFile(sRootShp);
                if (okPaid)
                {
                    MessageBox.Show("Only the first " + _nMaxPFree.ToString("0") + " drain codes were included in the shape file.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception)
            {
                // The message gives the zero-based row index at which parsing or writing failed.
                MessageBox.Show("Problem at kL= " + nl.ToString("0"), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                okWrite = false; //one of the fields is not of the expected format
            }
            if (sfw != null)
                sfw.Close();
            return okWrite;
        }

        /// <summary>
        /// Writes MzCart.ProjectionString to "&lt;root&gt;.prj" in the selected directory,
        /// replacing any existing file, unless ProjectionName is "NON-UTM". Returns false only when
        /// writing throws, and true when the file is not needed.
        /// </summary>
        private bool WritePrjFile(string sRootShp)
        {
            bool okShp = true;
            if (!(_dfs2FilePP.MzCart.ProjectionName.Equals("NON-UTM", StringComparison.OrdinalIgnoreCase)))
            {
                try
                {
                    StreamWriter tw1 = new StreamWriter(
                        Path.Combine(comboBox_PathPP_Print.Items[comboBox_PathPP_Print.SelectedIndex].ToString(), sRootShp + ".prj"), false);
                    tw1.WriteLine(_dfs2FilePP.MzCart.ProjectionString);
                    tw1.Close();
                }
                catch
                {
                    okShp = false;
                }
            }
            return okShp;
        }

        /// <summary>
        /// A path change made by the user while no run is active clears the file name and opens the
        /// file dialog in the new folder, through the button handler with null arguments.
        /// </summary>
        private void comboBox_PathPP_Print_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                this.textBox_NamePP_Print.Text = "";
                this.button_FilePP_Print_Click(null, null);
            }
        }

        private void FormProcess_PP_Print_log_file_FormClosing(
            object sender, FormClosingEventArgs e)
        {
            // The log is closed without being shown, and usage is recorded, when the window
            // closes.
            _logfile.Close(false);
            _UT.Record();
        }

        /// <summary>
        /// Polled inside the loops. Once Escape has been pressed, every call writes the abort
        /// message again, re-enables the form and returns true.
        /// </summary>
        private bool abortOnEscape()
        {
            if (_okEscPressed)
            {
                this.toolStripStatusLabel_PP_Print.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");
                this.Enabled = true;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape reaches the form even when a child control
        /// has focus. The flag stays set until the next dialog run clears it.
        /// </summary>
        private void FormProcess_PP_Print_log_file_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }
    }
}
