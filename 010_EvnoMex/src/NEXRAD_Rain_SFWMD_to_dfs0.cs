/*
 * Converts a delimited text file of per-pixel rainfall records (pixel ID, date, time and value
 * columns) into one dfs0 time series per pixel, and rewrites a SHE setup file so its precipitation
 * time-series entries point at those dfs0 files. Picking the raw file previews its first 100
 * lines, detects the date and time formats from the first data row and enables the column pickers.
 * An optional full pass then sets the extraction period and detects the input time step, and the
 * create button bins every value into a shared time grid, writing a file each time the pixel ID
 * changes. The fields DateFormat, TimeFormat, TSmin1 and TSmin2 carry these choices between steps,
 * and _okChanging stops control events from cascading while code sets values. Pressing Escape sets
 * _okESCpressed, which the long loops check before each line they read.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Text;

using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using DHI.Generic.MikeZero.DFS.dfs123;
using DFS0_2016r = EvnoMex.DFS0_2019r;

namespace EvnoMex
{
    /// <summary>
    /// Main class
    /// </summary>

    public partial class NEXRAD_Rain_SFWMD_to_dfs0 : Form
    {
        /// <summary>
        /// Number of GRIDCODE entries whose FILE_NAME lines are rewritten in the SHE file when full
        /// functionality is off; each later entry is counted in n2 and its original line is kept.
        /// </summary>
        private const int _nMaxFree = 1;

        /// <summary>
        /// Delimiters used to split preview lines. RemoveEmptyEntries merges runs of them, so
        /// quotes are dropped and a field can never contain a space, comma, tab or semicolon.
        /// </summary>
        readonly private char[] _separators = { ',', '\t', ';', '"', ' ' };
        private Log _logfile;
        private Registration _currentRegistration = null;
        private UsageTracking _UT;
        private bool _okChanging;
        /// <summary>
        /// Tokens of the first non-blank line of the raw file. Its length sets the upper limit of
        /// the four column pickers. It is null until a file has been loaded, and the column
        /// handlers check for that.
        /// </summary>
        private string[] _header;
        private FilePathList _pathList;
        /// <summary>
        /// Set by the Escape key handler and cleared at the start of each long run; the read loops
        /// stop at their next line once it is set.
        /// </summary>
        private bool _okESCpressed;
        private bool _okICPR_Output;
        /// <summary>
        /// Tokens of the first data row, which is the second non-blank line. ParseDateFormat and
        /// ParseTimeFormat read the selected columns from it, so it must be filled before they run.
        /// </summary>
        private string[] _firstLine;
        /// <summary>
        /// Custom format strings, joined with a space and passed to DateTime.ParseExact for every
        /// data row. They are set by format detection or by the two format combo boxes.
        /// </summary>
        private string DateFormat;
        private string TimeFormat;
        /// <summary>
        /// Output step in minutes before 1/1/2002 (TSmin1) and from then on (TSmin2). The two
        /// differ only for "Same as Input" with the mixed hourly/15-minute input option, which
        /// gives 60 then 15.
        /// </summary>
        private int TSmin1;
        private int TSmin2;
        /// <summary>
        /// Row limit for the period scan, set to 100 there when full functionality is off.
        /// </summary>
        private long nLines;

        /// <summary>
        /// The order of steps matters. _okChanging stays true while controls are filled in code, so
        /// the date-picker handlers do not clamp against half-set values. It is cleared only after
        /// the end date and the path lists are in place.
        /// </summary>
        public NEXRAD_Rain_SFWMD_to_dfs0()
        {
            InitializeComponent();

            _okChanging = true;

            _logfile = new Log();
            _currentRegistration = new Registration("NEXRAD_Rain_SFWMD_to_dfs0");
            // Five path slots. Index 0 holds the executable's folder; 1, 2 and 3 hold the folders
            // last used for raw, dfs0 and SHE files; 4 holds the path from the registration
            // helper, which is used as the default dialog folder.
            _currentRegistration.FilePath = new string[5];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[4] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[4]);

            _currentRegistration.VerifyCodeInFile();

            // The end date defaults to today, while the start keeps the designer value of 1
            // January 1996.
            numericUpDown_DEyyyy.Value = DateTime.Now.Year;
            numericUpDown_DEmo.Value = DateTime.Now.Month;
            numericUpDown_DEdd.Value = DateTime.Now.Day;
            // Selecting input index 0 raises comboBox_InTS_SelectedIndexChanged, which rebuilds
            // the output list. Selecting output index 0 then sets TSmin1 to 60 and TSmin2 to 15
            // through the "Same as Input" branch for the mixed option.
            comboBox_InTS.SelectedIndex = 0;
            comboBox_OutTS.SelectedIndex = 0;
            CheckDS();

            _pathList = new FilePathList();
            // op -1 matches none of the per-combo cases, so each combo moves to this path only if
            // its file name box is empty, as every one is at startup.
            updateComboBox_Path(_currentRegistration.FilePath[4], -1);
            CheckDE();

            _okChanging = false;
            _okESCpressed=false;
            _okICPR_Output =false;
        }

        /// <summary>
        /// Re-verifies the registration before handing it to the About dialog, which is shown
        /// modally.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout f = new FormAbout(_currentRegistration, "Tool to Convert NEXRAD Rain from SFWMD");
            f.ShowDialog();
        }

        /// <summary>
        /// Lets the user pick the raw file, starts its log, previews the file and, on success,
        /// enables the column pickers and the two action buttons.
        /// comboBox_PathRaw_SelectedIndexChanged also calls it after clearing the name, so the
        /// dialog reopens in the folder just chosen.
        /// </summary>
        private void button_FileRaw_Click(object sender, EventArgs e)
        {
            // While true, rebuilding the path combos inside updateComboBox_Path cannot raise
            // comboBox_PathRaw_SelectedIndexChanged and re-enter this method.
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            // The initial folder is the selected recent path. If none is selected, the
            // registration default is used, but only when the dialog has no folder yet.
            if (comboBox_PathRaw.SelectedIndex >= 0 && comboBox_PathRaw.Items.Count > 0) 
            {
            openFileDialog_FileRaw.InitialDirectory = comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileRaw.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_FileRaw.InitialDirectory = _currentRegistration.FilePath[4];
            }
            openFileDialog_FileRaw.FileName = textBox_NameRaw.Text.Length > 0 ? textBox_NameRaw.Text : "";

            string sText = "Opening text file ...";
            toolStripStatusLabel1.Text = sText;

            if (openFileDialog_FileRaw.ShowDialog() != DialogResult.Cancel)
            {

                textBox_NameRaw.Text = Path.GetFileName(openFileDialog_FileRaw.FileName);
                string dir = Path.GetDirectoryName(openFileDialog_FileRaw.FileName);
                _currentRegistration.FilePath[1] = dir;
                UpdateInitialDir(dir);
                updateComboBox_Path(dir, 0);

                // A log is opened for each chosen raw file. The preview and the later conversions
                // write their messages to it.
                _logfile.Open(dir, textBox_NameRaw.Text, "Log file created by NEXRAD_Rain_SFWMD_to_dfs0.exe");
                _logfile.WriteLine("Text file name: " + textBox_NameRaw.Text);
                _logfile.WriteLine("File path: " + dir);

                // nlines is passed by ref, and Populate_listBox lowers it to the number of rows
                // actually read when the file has fewer than 100 and more than one.
                int nlines = 100;
                if (Populate_listBox(ref nlines))
                {
                    button_TimeFromRawData.Enabled = true;
                    button_CreateDfs0Raw.Enabled = true;

                    numericUpDown_PixelID.Enabled = true;
                    numericUpDown_Date.Enabled = true;
                    numericUpDown_Time.Enabled = true;
                    numericUpDown_Value.Enabled = true;

                    // The pickers are 1-based column numbers limited to the header count. The
                    // defaults are column 1 for the ID, 2 for the date and 3 for the time.
                    numericUpDown_PixelID.Maximum = _header.Length;
                    numericUpDown_Date.Maximum = _header.Length;
                    numericUpDown_Time.Maximum = _header.Length;
                    numericUpDown_Value.Maximum = _header.Length;

                    numericUpDown_PixelID.Value = 1;
                    numericUpDown_Date.Value = 2;
                    numericUpDown_Time.Value = 3;
                    // Looks for a header token exactly equal to "VALUE" (case-sensitive); k is its
                    // 1-based position, and setting i to the length ends the loop at the first
                    // match. Example: header PIXEL,DATE,TIME,VALUE gives k = 4; with no match,
                    // column 4 is used.
                    int k = -1;
                    for (int i = 0; i < _header.Length; i++)
                    {
                        if (_header[i].Equals("VALUE"))
                        {
                            k = i + 1;
                            i = _header.Length;
                        }
                    }
                    numericUpDown_Value.Value = k != -1 ? k : 4;

                    // Called directly because assigning a value a picker already holds raises no
                    // ValueChanged. This refreshes the header labels, re-detects the date and time
                    // formats and rebuilds the preview.
                    numericUpDown_PixelID_ValueChanged(null, null);
                    numericUpDown_Date_ValueChanged(null, null);
                    numericUpDown_Time_ValueChanged(null, null);
                    numericUpDown_Value_ValueChanged(null, null);
                }
                else
                {
                    button_TimeFromRawData.Enabled = false;
                    button_CreateDfs0Raw.Enabled = false;

                    numericUpDown_PixelID.Enabled = false;
                    numericUpDown_Date.Enabled = false;
                    numericUpDown_Time.Enabled = false;
                    numericUpDown_Value.Enabled = false;
                }
            }
            else
            {
                // After a cancel, the action buttons follow whether a file name is still shown.
                button_TimeFromRawData.Enabled = textBox_NameRaw.Text.Length > 0;
                button_CreateDfs0Raw.Enabled = textBox_NameRaw.Text.Length > 0;
            }
            toolStripStatusLabel1.Text = "";
            _okChanging = false;
        }

        /// <summary>
        /// Refreshes all three path combos from the shared recent-path list after filePath has been
        /// added. op names the combo whose selection moves to filePath (0 raw, 2 dfs0, 3 SHE).
        /// Every other combo keeps its current selection unless its file name box is empty, in
        /// which case it also moves to filePath. Callers set _okChanging first, so the
        /// SelectedIndex assignments here do not reopen file dialogs.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] paths = _pathList.updatePathList(filePath);
            if (paths.Length > 0)
            {
                string cur = "";
                // When the raw combo has no selection, cur is "" and the index is whatever
                // GetIndex returns for it.
                if (op == 0 || textBox_NameRaw.Text.Length == 0) cur = filePath;
                else cur = comboBox_PathRaw.SelectedIndex == -1 ? "" : comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString();
                comboBox_PathRaw.Items.Clear();
                comboBox_PathRaw.Items.AddRange(paths);
                // The drop-down is widened to the longest path only when the list reports a
                // positive width.
                if (_pathList.maxWidth > 0) comboBox_PathRaw.DropDownWidth = _pathList.maxWidth;
                comboBox_PathRaw.SelectedIndex = _pathList.GetIndex(cur);

                if (op == 2 || textBox_NameDfs0.Text.Length == 0) cur = filePath;
                else cur = comboBox_PathDfs0.SelectedIndex == -1 ? "" : comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString();
                comboBox_PathDfs0.Items.Clear();
                comboBox_PathDfs0.Items.AddRange(paths);
                if (_pathList.maxWidth > 0) comboBox_PathDfs0.DropDownWidth = _pathList.maxWidth;
                comboBox_PathDfs0.SelectedIndex = _pathList.GetIndex(cur);

                if (op == 3 || textBox_NameSHE.Text.Length == 0) cur = filePath;
                else cur = comboBox_PathSHE.SelectedIndex == -1 ? "" : comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString();
                comboBox_PathSHE.Items.Clear();
                comboBox_PathSHE.Items.AddRange(paths);
                if (_pathList.maxWidth > 0) comboBox_PathSHE.DropDownWidth = _pathList.maxWidth;
                comboBox_PathSHE.SelectedIndex = _pathList.GetIndex(cur);

            }
            else
            {
                // An empty path list clears all three combos and leaves none of them with a
                // selection.
                comboBox_PathRaw.Items.Clear();
                comboBox_PathDfs0.Items.Clear();
                comboBox_PathSHE.Items.Clear();
            }
        }

        /// <summary>
        /// Reads up to nlines non-blank lines into the preview. The first line becomes the header.
        /// The second sets _firstLine and triggers format detection, so DateFormat and TimeFormat
        /// exist before data rows are parsed. Each data row is shown with its parsed ID, time and
        /// value after " =&gt; ", or with an error marker, and FormatPreview later cuts at that
        /// marker. Returns false on a read failure or when fewer than 3 columns are found.
        /// </summary>
        private bool Populate_listBox(ref int nlines)
        {
            string sMessage = "Attempt to load first lines in file ...";
            toolStripStatusLabel1.Text = sMessage;  _logfile.WriteLine(sMessage);
            listBox_preview.Items.Clear();
            string[] sColumns;
            // This local count of shown lines shadows the field of the same name.
            int nLines = 0;
            long ID = -1;
            int nc = 0;
            int[] mc = new int[10];
            try
            {

                // Encoding.Default is used with byte-order-mark detection on, so a BOM overrides
                // the system code page.
                StreamReader sr = new StreamReader(Path.Combine(comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString(),
                    textBox_NameRaw.Text), Encoding.Default, true);
                while (sr.Peek() != -1 && nLines < nlines)
                {
                    // Lines are trimmed before splitting; blank lines are neither counted nor
                    // shown.
                    string sLine = sr.ReadLine().Trim();
                    if (sLine.Trim().Length > 0)
                    {
                        sColumns = sLine.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
                        if (nLines == 0) _header = sColumns;
                        // nc ends as the widest row in the sample, which is checked against the
                        // 3-column minimum below.
                        if (nc < sColumns.Length) nc = sColumns.Length;
                        for (int i = 0; i < sColumns.Length && i < mc.Length; i++) if (mc[i] < sColumns[i].Length) mc[i] = sColumns[i].Length;
                        if (nLines > 0)
                        {
                            if (nLines == 1)
                            {
                                _firstLine = sColumns;
                                ParseDateFormat();
                                ParseTimeFormat();
                            }
                            try
                            {
                                // Picker values are 1-based, hence the -1. A row with fewer tokens
                                // than a chosen column throws, and the catch marks that row
                                // instead of stopping the preview.
                                ID = long.Parse(sColumns[(int)numericUpDown_PixelID.Value - 1]);
                                DateTime time = DateTime.ParseExact(sColumns[(int)numericUpDown_Date.Value - 1] + " " +
                                    sColumns[(int)numericUpDown_Time.Value - 1], DateFormat + " " + TimeFormat,
                                                CultureInfo.InvariantCulture);
                                Single value = Single.Parse(sColumns[(int)numericUpDown_Value.Value - 1]);
                                // Example: "101,01/31/2002,13:15,0.25" with the default columns
                                // and "MM/dd/yyyy HH:mm" is shown with " => 101, " plus the parsed
                                // time in the current culture's format and ", 0.25" appended.
                                sLine += " => " + ID.ToString() + ", " + time.ToString() + ", " + value.ToString();
                            }
                            catch (Exception ex)
                            {
                                _logfile.WriteLine("Error: " + ex.Message);
                                sLine += " => Error: Line not parsed.";
                            }
                        }
                        listBox_preview.Items.Add(sLine);
                        nLines++;
                    }
                }
                sr.Close();
            }
            catch
            {
                // Any read error clears the preview and returns false; _header keeps whatever was
                // set before the failure.
                listBox_preview.Items.Clear();
                MessageBox.Show("Unable to read file " + Environment.NewLine + textBox_NameRaw.Text,
                                "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // nlines is reduced only when the file is shorter than requested and has at least two
            // lines. Example: a 40-line file leaves nlines = 40.
            if (nLines < nlines && nLines>1) nlines = nLines;
            sMessage = nLines.ToString("0") + " rows read from text file.";
            _logfile.WriteLine(sMessage);
            toolStripStatusLabel1.Text = sMessage;

            // Fails when either the widest sampled row or the header has fewer than 3 tokens.
            if (nc < 3 || _header.Length < 3)
            {
                listBox_preview.Items.Clear();
                MessageBox.Show("There seems to be less than 3 number of columns in file " + Environment.NewLine +
                    textBox_NameRaw.Text,
                                "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clamps the column to the header count and shows that column's header token. It does
        /// nothing before a file is loaded. Unlike the date and time handlers, it does not rebuild
        /// the preview.
        /// </summary>
        private void numericUpDown_PixelID_ValueChanged(object sender, EventArgs e)
        {
            if (_header != null)
            {
                // Assigning the clamped value raises this handler again with an in-range value.
                if (numericUpDown_PixelID.Value > _header.Length)
                {
                    numericUpDown_PixelID.Value = _header.Length;
                }
                int i = (int)numericUpDown_PixelID.Value - 1;
                label_PixelIDH.Text = _header[i];
            }
        }

        private void numericUpDown_Date_ValueChanged(object sender, EventArgs e)
        {
            if (_header != null)
            {
                if (numericUpDown_Date.Value > _header.Length)
                {
                    numericUpDown_Date.Value = _header.Length;
                }
                int i = (int)numericUpDown_Date.Value - 1;
                label_DateH.Text = _header[i];
                // A new date column re-detects DateFormat from _firstLine and rebuilds the
                // preview. If the column does not hold a date, ParseDateFormat shows a message
                // box.
                ParseDateFormat();
                FormatPreview();
            }
        }

        private void numericUpDown_Time_ValueChanged(object sender, EventArgs e)
        {
            if (_header != null)
            {
                if (numericUpDown_Time.Value > _header.Length)
                {
                    numericUpDown_Time.Value = _header.Length;
                }
                int i = (int)numericUpDown_Time.Value - 1;
                label_TimeH.Text = _header[i];
                // A new time column re-detects TimeFormat from _firstLine and then rebuilds the
                // preview with it.
                ParseTimeFormat();
                FormatPreview();
            }
        }

        /// <summary>
        /// Only relabels the value column; the preview keeps showing the old value column until
        /// another change rebuilds it.
        /// </summary>
        private void numericUpDown_Value_ValueChanged(object sender, EventArgs e)
        {
            if (_header != null)
            {
                if (numericUpDown_Value.Value > _header.Length)
                {
                    numericUpDown_Value.Value = _header.Length;
                }
                int i = (int)numericUpDown_Value.Value - 1;
                label_ValueH.Text = _header[i];
            }
        }

        /// <summary>
        /// The date pickers keep start ≤ end. A start year past the end year is pulled back to it.
        /// Equal years hand off to the month check, which in turn hands off to the day check when
        /// months also match. CheckDS then revalidates the start day.
        /// </summary>
        private void numericUpDown_DSyyyy_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value > numericUpDown_DEyyyy.Value)
                {
                    numericUpDown_DSyyyy.Value = numericUpDown_DEyyyy.Value;
                }
                else if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value)
                {
                    numericUpDown_DSmo_ValueChanged(null, null);
                }
                CheckDS();
            }
        }

        /// <summary>
        /// Mirrors the start-year rule: an end year below the start year is raised to it.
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
            }
        }

        /// <summary>
        /// Months are compared only within the same year; equal months pass on to the day
        /// comparison.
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
            }
        }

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
            }
        }

        /// <summary>
        /// Days are compared only when year and month both match. Example: start 2010-03-20 against
        /// end 2010-03-15 sets the start day to 15.
        /// </summary>
        private void numericUpDown_DSdd_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
                {
                    if (numericUpDown_DSdd.Value > numericUpDown_DEdd.Value)
                    {
                        numericUpDown_DSdd.Value = numericUpDown_DEdd.Value;
                    }
                }
                CheckDS();
            }
        }

        /// <summary>
        /// Mirror of the start-day rule: here the end day is raised to the start day.
        /// </summary>
        private void numericUpDown_DEdd_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value && numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
                {
                    if (numericUpDown_DSdd.Value > numericUpDown_DEdd.Value)
                    {
                        numericUpDown_DEdd.Value = numericUpDown_DSdd.Value;
                    }
                }
                CheckDE();
            }
        }

        /// <summary>
        /// Passes the start year, month and day to Math0D.CheckDayOfMonth and writes the result
        /// back as the start day. Writing a value the picker already holds raises no event, so the
        /// chain through the day handler settles.
        /// </summary>
        private void CheckDS()
        {
            numericUpDown_DSdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DSyyyy.Value, (int)numericUpDown_DSmo.Value, (int)numericUpDown_DSdd.Value);
        }

        /// <summary>
        /// Same as CheckDS for the end picker, run after each end-date change.
        /// </summary>
        private void CheckDE()
        {
            numericUpDown_DEdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DEyyyy.Value, (int)numericUpDown_DEmo.Value, (int)numericUpDown_DEdd.Value);
        }

        /// <summary>
        /// Scans the raw file once to set the extraction period and detect the input time step. The
        /// start becomes the earliest record's date, and the end becomes midnight after the latest
        /// record's day. Records that continue the previous pixel ID are classed by clock time, and
        /// the smallest class is kept separately for years up to 2001 (dTmin) and later years
        /// (dTmax). These two drive the input-step choice.
        /// </summary>
        private void button_TimeFromRawData_Click(object sender, EventArgs e)
        {
            // Without full functionality, the loop stops after 100 non-blank lines, header
            // included, and it does not check Escape in that mode.
            if (!_currentRegistration.OkFullFunctionality)
            {
                nLines = 100;
            }
            int iID = (int)numericUpDown_PixelID.Value - 1;
            int id = (int)numericUpDown_Date.Value - 1;
            int it = (int)numericUpDown_Time.Value - 1;
            int iv = (int)numericUpDown_Value.Value - 1;

            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            tabControl1.Enabled = false;
            // Clears the input-step choice during the scan; the handler ignores -1, so the output
            // list is left as it was.
            comboBox_InTS.SelectedIndex = -1;

            long nr = 0;
            long na = 0;
            DateTime curTime = DateTime.Now;
            // Sentinels: Time1 starts in year 3000 and Time2 in year 1000, so the first parsed
            // record replaces both.
            DateTime Time1 = new DateTime(3000, 1, 1);
            DateTime Time2 = new DateTime(1000, 1, 1);
            long nTheta = 0;
            string sTheta0 = "";
            string sTheta = "";
            char[] Separators = { ',', '\t', ';', '"', ' ' };
            string sBlankLine = "";

            int dTmin, dTmax;
            // int.MaxValue means no record has been classed yet for that period.
            dTmin = int.MaxValue;
            dTmax = int.MaxValue;

            long nByte = 0;
            _okESCpressed = false;
            try
            {
                string sPath = Path.Combine(comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString(), textBox_NameRaw.Text);
                FileInfo fi = new FileInfo(sPath);
                StreamReader sr = new StreamReader(sPath, Encoding.Default, true);
                while (sr.Peek() != -1 && !_currentRegistration.OkFullFunctionality && nr < nLines || sr.Peek() != -1 &&
                    _currentRegistration.OkFullFunctionality && !_okESCpressed)
                {
                    string sLine = sr.ReadLine().Trim();
                    // Progress is estimated from (characters + 1) * 2 per line against the file
                    // size in bytes; Math.Min below caps the bar at 100.
                    nByte += (sLine.Length + 1) * 2;
                    if (sLine.Trim().Length > 0)
                    {
                        nr++;
                        if (nr > 1)
                        {
                            string[] sData = sLine.Split(Separators, StringSplitOptions.RemoveEmptyEntries);

                            try
                            {
                                sTheta = sData[iID];
                                DateTime Time = DateTime.ParseExact(sData[id] + " " + sData[it],
                                    DateFormat + " " + TimeFormat, CultureInfo.InvariantCulture);

                                // A record earlier than any seen so far becomes the new start, and
                                // the start pickers are set from it.
                                if (Time.Subtract(Time1).TotalMinutes < 0)
                                {
                                    Time1 = Time;
                                    numericUpDown_DSyyyy.Value = Time1.Year;
                                    numericUpDown_DSmo.Value = Time1.Month;
                                    numericUpDown_DSdd.Value = Time1.Day;
                                }
                                if (Time2.Subtract(Time).TotalMinutes < 0)
                                {
                                    // The end is midnight after the latest record's day. Example:
                                    // a last record at 2005-06-30 23:00 gives an end of
                                    // 2005-07-01.
                                    Time2 = (new DateTime(Time.Year, Time.Month, Time.Day)).AddDays(1);
                                    numericUpDown_DEyyyy.Value = Time2.Year;
                                    numericUpDown_DEmo.Value = Time2.Month;
                                    numericUpDown_DEdd.Value = Time2.Day;
                                }

                                _okChanging = false;
                                // The day checks run after each record's picker updates, because
                                // setting year, month and day one by one can leave a day that does
                                // not fit the month.
                                CheckDS();
                                CheckDE();

                                // The first record of each pixel only updates the status and
                                // progress. Step detection needs a record that continues the same
                                // pixel. DoEvents runs once per pixel, letting the Escape key and
                                // repaints through.
                                if (sTheta0 != sTheta)
                                {
                                    sTheta0 = sTheta;
                                    curTime = Time;
                                    toolStripStatusLabel1.Text = "Reading pixel ID = " + sData[iID];
                                    toolStripProgressBar1.Value = (int)Math.Min(100, Math.Round(100.0 * nByte / fi.Length));
                                    Application.DoEvents();
                                }
                                else
                                {
                                    // Minutes 15, 30 or 45 give 15. Midnight gives 1440, but only
                                    // while neither period has seen an hourly record. Any other
                                    // full hour gives 60, and other minutes stay unclassed.
                                    // Example: 2001-05-01 13:45 adds 15 to dTmin, while 2003-01-01
                                    // 00:00 with no hourly seen adds 1440 to dTmax.
                                    nTheta = -1;
                                    if (Time.Minute == 15 || Time.Minute == 30 || Time.Minute == 45) nTheta = 15;
                                    else if (Time.Hour == 0 && Time.Minute == 0 && dTmin != 60 && dTmax != 60) nTheta = 1440; //Daily
                                    else if (Time.Minute == 0) nTheta = 60; //Hourly
                                    if (nTheta > 0)
                                    {
                                        if (Time.Year <= 2001) dTmin = Math.Min(dTmin, (int)nTheta);
                                        else dTmax = Math.Min(dTmax, (int)nTheta);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Rows that fail to parse are logged and skipped; they neither
                                // move the period nor add to the step classes.
                                _logfile.WriteLine(sLine + " => Error: Line not parsed.");
                            }

                        }

                    }
                    sBlankLine = sLine;
                }
                sr.Close();

                // Snaps the period outward. A start day below 5 becomes day 1. An end day above 25
                // becomes the first of the next month, and December rolls into January of the next
                // year. Example: an end of 2005-12-28 becomes 2006-01-01.
                if (numericUpDown_DSdd.Value < 5) numericUpDown_DSdd.Value = 1;
                if (numericUpDown_DEdd.Value > 25)
                {
                    numericUpDown_DEdd.Value = 1;
                    if (numericUpDown_DEmo.Value < 12)
                    {
                        numericUpDown_DEmo.Value++;
                    }
                    else
                    {
                        numericUpDown_DEmo.Value = 1;
                        numericUpDown_DEyyyy.Value++;
                    }
                }


            }
            catch (Exception ex)
            {
                _logfile.WriteLine("Error: " + ex.Message);
            }

            toolStripProgressBar1.Value = 100;
            tabControl1.Enabled = true;
            // Differing classes before and after 2002 select the mixed hourly/15-minute option; a
            // period without records takes the other's class. If no records were classed, both
            // stay int.MaxValue and no option is selected.
            if (dTmin == int.MaxValue || dTmax == int.MaxValue) dTmin = dTmax = Math.Min(dTmin, dTmax);
            // Each selection raises comboBox_InTS_SelectedIndexChanged, which rebuilds the output
            // list. The output selection below then sets TSmin1 and TSmin2 from the two texts.
            if (dTmin != dTmax) comboBox_InTS.SelectedIndex = 0;
            else if (dTmin == 15) comboBox_InTS.SelectedIndex = 1;
            else if (dTmin == 60) comboBox_InTS.SelectedIndex = 2;
            else if (dTmin == 1440) comboBox_InTS.SelectedIndex = 3;

            comboBox_OutTS.SelectedIndex = 0;
            // Shows the detected minutes for each period; a period with nothing classed shows the
            // number int.MaxValue.
            textBox_2001TS.Text = dTmin + "";
            textBox_2002TS.Text = dTmax + "";
            toolStripStatusLabel1.Text = "Extraction complete for period and time step.";
            // The period and step are still applied from the part of the file read before Escape.
            if (_okESCpressed)
            {
                _logfile.WriteLine("Process aborted by user");
                toolStripStatusLabel1.Text = "Process aborted by user";
            }
            toolStripProgressBar1.Value = 100;
            Application.DoEvents();
        }

        /// <summary>
        /// Builds one output time grid for the whole extraction period, then streams the raw file
        /// and adds each record's value into the grid slot it falls in. When the pixel ID changes,
        /// the previous pixel's series is written with saveRainDfs0 and a fresh value array starts.
        /// The slot index only moves forward, so records must be grouped by pixel and in time order
        /// within each pixel.
        /// </summary>
        private void button_CreateDfs0_Click(object sender, EventArgs e)
        {
            int iID = (int)numericUpDown_PixelID.Value - 1;
            int id = (int)numericUpDown_Date.Value - 1;
            int it = (int)numericUpDown_Time.Value - 1;
            int iv = (int)numericUpDown_Value.Value - 1;

            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            tabControl1.Enabled = false;
            _okESCpressed = false;

            // Parsed with the current culture; "1/1/2002" gives the same date whichever of month
            // or day comes first.
            DateTime D2002 = DateTime.Parse("1/1/2002");
            DateTime D0 = new DateTime((int)numericUpDown_DSyyyy.Value, (int)numericUpDown_DSmo.Value, (int)numericUpDown_DSdd.Value);
            DateTime D1 = new DateTime((int)numericUpDown_DEyyyy.Value, (int)numericUpDown_DEmo.Value, (int)numericUpDown_DEdd.Value);
            // One slot per TSmin1 step from D0 to D1 (TSmin2 from 1/1/2002 with "Same as Input"),
            // plus two. Example: D0 to D1 spanning 1 day
            // with TSmin1 = 60 gives 1440/60 + 2 = 26 slots. TSmin1 must be non-zero and is set
            // only by comboBox_OutTS_SelectedIndexChanged.
            long n = (long)Math.Round(D1.Subtract(D0).TotalMinutes / TSmin1) + 2;
            // With "Same as Input" and a period spanning 1/1/2002, each part is counted at its own
            // step. Example: 2001-12-31 to 2002-01-03 with 60 then 15 minutes gives 1440/60 +
            // 2880/15 = 216, plus 2 = 218 slots.
            if (comboBox_OutTS.SelectedIndex == 0 && TSmin2 != TSmin1 && D0 < D2002 && D1 > D2002)
                n = (long)Math.Round(D2002.Subtract(D0).TotalMinutes / TSmin1 + D1.Subtract(D2002).TotalMinutes / TSmin2) + 2;
            DateTime[] aDateTime = new DateTime[n];
            Single[] aValue = new Single[n];

            long nr = 0;
            aDateTime[0] = D0;
            int dt = TSmin1;
            // Each slot is the previous slot plus dt. Under "Same as Input", a slot landing within
            // a minute of 1/1/2002 is set exactly to that date, and later slots use TSmin2.
            // Example: from 2001-12-31 00:00 hourly, slot 24 is 2002-01-01 00:00 and slot 25 is
            // 00:15.
            for (long i = 1; i < n; i++)
            {
                aDateTime[i] = aDateTime[i - 1].AddMinutes(dt);
                if (comboBox_OutTS.SelectedIndex == 0 && dt == TSmin1 && Math.Abs(aDateTime[i].Subtract(D2002).TotalMinutes) < 1)
                {
                    aDateTime[i] = D2002;
                    dt = TSmin2;
                }
            }

            long nc = 0;    //index of current time step
            string sCurID = "";
            string sID = "";
            char[] Separators = { ',', '\t', ';', '"', ' ' };
            string sBlankLine = "";
            dt = TSmin1;
            // A record belongs to the first slot whose time is later than the record time minus 2
            // minutes, so each value lands in the slot at or just after its time stamp.
            int nd = 2; //minutes tolerance for start of day 1 and 2002
            int nZeroID = 0;
            int nPixels = 0;
            long nByte = 0;
            long nPixelID = 0;
            int nUndefined = 0;
            bool okFailed = false;
            try
            {
                string sPath = Path.Combine(comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString(), textBox_NameRaw.Text);
                FileInfo fi = new FileInfo(sPath);
                StreamReader sr = new StreamReader(sPath, Encoding.Default, true);
                while (sr.Peek() != -1 && !_okESCpressed)
                {
                    string sLine = sr.ReadLine().Trim();
                    nByte += sLine.Length * 2;
                    if (sLine.Trim().Length > 0)
                    {
                        nr++;
                        if (nr > 1)
                        {
                            string[] sData = sLine.Split(Separators, StringSplitOptions.RemoveEmptyEntries);

                            try
                            {
                                sID = sData[iID];
                                DateTime T = DateTime.ParseExact(sData[id] + " " + sData[it],
                                    DateFormat + " " + TimeFormat, CultureInfo.InvariantCulture);
                                if (sData[iv].Trim().Length == 0) nZeroID++;
                                Single V;
                                // With the box checked, a value that will not parse becomes 0 and
                                // is counted and logged with its line number. Unchecked, the
                                // exception goes to the per-line catch and the whole record is
                                // skipped.
                                if (checkBox_Undefined.Checked)
                                {
                                    try
                                    {
                                        V = Single.Parse(sData[iv]);
                                    }
                                    catch (Exception)
                                    {
                                        V = 0;
                                        nUndefined++;
                                        _logfile.WriteLine("Line " + nr + " => Warning: Undefined Value replaced with Zero.");
                                    }
                                }
                                else
                                {
                                    V = Single.Parse(sData[iv]);
                                }
                                // Counts positive values for the current pixel; the count is reset
                                // when a new pixel starts.
                                if (V > 0) nPixelID++;

                                // A change of ID closes the previous pixel. It is saved only if
                                // its index moved past slot 0. The grid and values pass through
                                // Math1D.Copy, and aValue is then replaced by a fresh zeroed
                                // array, while the grid itself is shared by all pixels.
                                if (!sCurID.Equals(sID))
                                {
                                    if (nc > 0)
                                    {
                                        saveRainDfs0(comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString(),
                                            sCurID, Math1D.Copy(aDateTime), Math1D.Copy(aValue), n, !checkBox_NonEq1.Checked);
                                    }

                                    //Start new pixel ID
                                    toolStripStatusLabel1.Text = "Processing pixel " + sID + " ...";
                                    toolStripProgressBar1.Value = (int)Math.Min(100, Math.Round(100.0 * nByte / fi.Length));
                                    Application.DoEvents();
                                    sCurID = sID;
                                    aValue = new Single[n];
                                    nc = 0;
                                    dt = TSmin1;
                                    nZeroID = 0;
                                    nPixelID = 0;
                                    nPixels++;
                                }

                                // dt records whether this pixel's scan has reached 1/1/2002; it
                                // switches at most once per pixel and is reset to TSmin1 for each
                                // new pixel.
                                if (comboBox_OutTS.SelectedIndex == 0 && dt == TSmin1 && Math.Abs(aDateTime[nc].Subtract(D2002).TotalMinutes) < nd) dt = TSmin2;
                                // Example on an hourly grid: a record at 01:15 is 15 minutes past
                                // the 01:00 slot, so the index advances; 02:00 is 45 minutes
                                // later, so the value lands in the 02:00 slot. A record at exactly
                                // 01:00 stays in the 01:00 slot.
                                while (nc < n && T.Subtract(aDateTime[nc]).TotalMinutes >= nd)
                                {
                                    if (comboBox_OutTS.SelectedIndex == 0 && dt == TSmin1 && Math.Abs(aDateTime[nc].Subtract(D2002).TotalMinutes) < nd) dt = TSmin2;
                                    nc++;
                                }

                                // Records past the last slot are dropped. A record earlier than
                                // the current slot is added to the current slot, because the index
                                // never moves back.
                                if (nc < n)
                                {
                                    // Under "Same as Input", a second value in an occupied slot is
                                    // logged with the current and previous lines. The values are
                                    // summed in every mode, which is how coarser outputs
                                    // aggregate, e.g. four 15-minute records into one hourly slot.
                                    if (comboBox_OutTS.SelectedIndex == 0 && aValue[nc] > 0)
                                    {
                                        _logfile.WriteLine("Warning: rainfall amount of " + V + " merged to previous " + aValue[nc] + " inches at line " + sLine);
                                        _logfile.WriteLine("    Line " + (nr - 1) + " :" + sBlankLine);
                                        _logfile.WriteLine("    Line " + nr + " :" + sLine);
                                    }
                                    aValue[nc] += V;
                                }
                            }
                            catch (Exception ex)
                            {
                                _logfile.WriteLine("Error: " + ex.Message);
                                _logfile.WriteLine(sLine + " => Error: Line not parsed.");
                            }
                        }
                    }
                    sBlankLine = sLine;
                }

                // The last pixel is saved after the loop, including when Escape stopped the read.
                if (nc > 0)
                {
                    saveRainDfs0(comboBox_PathRaw.Items[comboBox_PathRaw.SelectedIndex].ToString(),
                        sCurID, Math1D.Copy(aDateTime), Math1D.Copy(aValue), n, !checkBox_NonEq1.Checked);
                }
            }
            catch (Exception ex)
            {
                // Errors opening or reading the file, or in this final save, end the run here;
                // files already written stay. A failed save for an earlier pixel is caught by the
                // per-line handler instead, and the scan continues.
                okFailed = true;
                _logfile.WriteLine("Error: " + ex.Message);
                MessageBox.Show("Error: " + ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            if (checkBox_Undefined.Checked) _logfile.WriteLine("--Warning: " + nUndefined + " total Undefined Values replaced with Zero.");
            if (_okESCpressed) _logfile.WriteLine("Process Aborted By User");
            // Escape takes priority over failure in the status text; otherwise the count of pixels
            // started is shown.
            toolStripStatusLabel1.Text = _okESCpressed ? "Process Aborted By User" :
                okFailed ? "Error: conversion stopped, see log file" :
                nPixels + " pixel data processed and dfs0 files created";
            toolStripProgressBar1.Value = 100;
            tabControl1.Enabled = true;
        }

        /// <summary>
        /// Writes one pixel's series to &lt;pixel ID&gt;.dfs0 in sPath. An existing file is first
        /// copied to a free name by inserting underscores before the extension, then a new file is
        /// created under the original name. With the non-equidistant option, the series is
        /// compressed first, and each step is written with its offset in seconds from the first
        /// time.
        /// </summary>
        private void saveRainDfs0(string sPath, string sPixelId, DateTime[] aDateTime, float[] aValue, long na, bool eqCalendarAxis)
        {
            string sFileName = Path.Combine(sPath, sPixelId + ".dfs0");
            if (File.Exists(sFileName))
            {
                string sFileNameB = sFileName;
                // Removing the last 5 characters strips ".dfs0". Example: 101.dfs0 becomes
                // 101_.dfs0, or 101__.dfs0 if that name is taken too.
                while (File.Exists(sFileNameB))
                    sFileNameB = sFileNameB.Substring(0, sFileNameB.Length - 5) + "_.dfs0";
                File.Copy(sFileName, sFileNameB);
            }

            if (!eqCalendarAxis)
            {
                // Through ref, the arrays are replaced by the compressed ones, and na drops to the
                // number of entries kept.
                CompressNonEqCalendarAxis(ref aDateTime, ref aValue, ref na);
            }

            DfsFactory factory = new DfsFactory();
            DfsBuilder builder = DfsBuilder.Create("NEXRAD Data for Pixel ID = " + sPixelId, "NEXRAD_Rain_SFWMD_to_dfs0", 1);
            builder.SetDataType(0);
            builder.SetGeographicalProjection(factory.CreateProjectionUndefined());

            // This one-hour default is used only when the axis is equidistant and there is at most
            // one value.
            double dt = 1 * 3600;  //1 hrs
            if (eqCalendarAxis && na > 1)
            {
                // The first step is compared with the average step over the whole series. If they
                // differ by a second or more, as for a grid switching from 3600 s to 900 s steps,
                // the file falls back to a non-equidistant axis.
                dt = aDateTime[1].Subtract(aDateTime[0]).TotalSeconds;                   //Time step in seconds
                double dtt = aDateTime[na - 1].Subtract(aDateTime[0]).TotalSeconds / (na - 1);  //Average time step compare with dt to see if it is compatible
                eqCalendarAxis = Math.Abs(dt - dtt) < 1;
                _logfile.WriteLine("  Warning: dfs0 file set as NonEqCalendarAxis");
            }
            // An equidistant axis starts at the first time and steps dt seconds. The
            // non-equidistant axis takes each step's time from the value passed to
            // WriteItemTimeStepNext below.
            if (eqCalendarAxis) builder.SetTemporalAxis(factory.CreateTemporalEqCalendarAxis(eumUnit.eumUsec, aDateTime[0], 0, dt));
            else builder.SetTemporalAxis(factory.CreateTemporalNonEqCalendarAxis(eumUnit.eumUsec, aDateTime[0]));

            builder.SetItemStatisticsType(StatType.RegularStat);

            DfsDynamicItemBuilder item = builder.CreateDynamicItemBuilder();
            item.Set(sPixelId + " Rain",
                eumQuantity.Create(eumItem.eumIRainfall, eumUnit.eumUinch),
                DfsSimpleType.Float);
            // Each value is the rainfall in inches accumulated over its time step.
            item.SetValueType(DataValueType.StepAccumulated);

            item.SetAxis(factory.CreateAxisEqD0());
            item.SetReferenceCoordinates(1, 2, 3);
            builder.AddDynamicItem(item.GetDynamicItemInfo());
            builder.CreateFile(sFileName);

            IDfsFile file = builder.GetFile();
            float[] data = new float[1];
            // Writes the first na values. Elapsed seconds are passed only for the non-equidistant
            // axis, and 0 is passed for the equidistant one.
            for (long i = 0; i < na; i++)
            {
                data[0] = aValue[i];
                if (eqCalendarAxis)
                {
                    file.WriteItemTimeStepNext(0, data);
                }
                else
                {
                    file.WriteItemTimeStepNext(aDateTime[i].Subtract(aDateTime[0]).TotalSeconds, data);
                }
            }
            file.Close();
        }

        /// <summary>
        /// Writes the same content as saveRainDfs0 through the DFS0_2019r wrapper (aliased
        /// DFS0_2016r) by filling a value matrix. It makes no backup copy of an existing file.
        /// </summary>
        private void saveRainDfs0_slow(string sPath, string sPixelId, DateTime[] aDateTime, Single[] aValue, long na, bool eqCalendarAxis)
        {
            if (!eqCalendarAxis)
            {
                CompressNonEqCalendarAxis(ref aDateTime, ref aValue, ref na);
            }

            DFS0_2016r dfs = new DFS0_2016r();


            dfs.FileName = sPixelId + ".dfs0";
            dfs.FilePath = sPath;

            // The whole time array is assigned, and nT limits how many steps are used.
            dfs.nT = (int)na;
            dfs.T0 = 0;
            dfs.T = aDateTime;
            dfs.TUnit = eumUnit.eumUsec;
            double dt = 1 * 3600;  //1 hrs

            if (eqCalendarAxis && na > 1)
            {
                dt = aDateTime[1].Subtract(aDateTime[0]).TotalSeconds;                   //Time step in seconds
                double dtt = aDateTime[na - 1].Subtract(aDateTime[0]).TotalSeconds / (na - 1);  //Average time step compare with dt to see if it is compatible
                eqCalendarAxis = (Math.Abs(dt - dtt) < 1);
                _logfile.WriteLine("  Warning: dfs0 file set as NonEqCalendarAxis");
            }
            dfs.dT = dt;
            if (eqCalendarAxis) dfs.TType = TimeAxisType.CalendarEquidistant;
            else dfs.TType = TimeAxisType.CalendarNonEquidistant;

            dfs.nI = 1;
            dfs.NameI = new string[] { sPixelId + " Rain" };
            dfs.QuantityI = new eumQuantity[] { eumQuantity.Create(eumItem.eumIRainfall, eumUnit.eumUinch) };

            dfs.DataValueTypeI = new DataValueType[] { DataValueType.StepAccumulated };

            dfs.CreateEmptyFile("NEXRAD Data for Pixel ID = " + sPixelId, "NEXRAD_Rain_SFWMD_to_dfs0", 1, true);
            dfs.OkDouble = false;

            dfs.OkValues = true;
            dfs.Values = new float[dfs.nI, dfs.nT];
            long i = 0;
            // Loops over the nT kept steps, so after compression the unused tail is not copied.
            while (i < dfs.nT)
            {
                dfs.Values[0, i] = aValue[i];
                i++;
            }
            dfs.WriteMatrix(_currentRegistration.OkFullFunctionality, dfs.nI, 1);
            dfs.Dfs0File.Close();
        }

        /// <summary>
        /// Keeps the first and last entries and any entry whose own value or a neighbour's value is
        /// positive, dropping the interior runs of zeros. The i == 0 and i == na - 1 tests come
        /// first, so the neighbour reads never leave the array. Example: 0,0,0,0.2,0,0,0 keeps
        /// indices 0, 2, 3, 4 and 6.
        /// </summary>
        private void CompressNonEqCalendarAxis(ref DateTime[] aDateTime, ref Single[] aValue, ref long na)
        {
            DateTime[] aDateTime1 = new DateTime[na];
            Single[] aValue1 = new Single[na];
            long nc1 = 0;

            for (long i = 0; i < na; i++)
            {
                if (i == 0 || i == na - 1 || aValue[i - 1] > 0 || aValue[i] > 0 || aValue[i + 1] > 0)
                {
                    aDateTime1[nc1] = aDateTime[i];
                    aValue1[nc1] = aValue[i];
                    nc1++;
                }
            }

            // The new arrays keep the full length na, with an unused tail; the reduced na tells
            // callers how many entries are valid.
            aDateTime = aDateTime1;
            aValue = aValue1;
            na = nc1;
        }


        /// <summary>
        /// Writes a text series named after the pixel ID without its first 3 characters, so the ID
        /// must have at least 3 characters. An existing file is backed up the same way as in
        /// saveRainDfs0. Two header lines give 0 and the step in seconds. Each non-zero value then
        /// gets a row of year, month, day, hour of day and value, the first four padded to 8.
        /// Example: 2002-01-01 13:15 with 0.25 writes "2002    1       1       13.250  0.250".
        /// </summary>
        private void saveRainICPR(string sPath, string sPixelId, DateTime[] aDateTime, Single[] aValue, long na, bool eqCalendarAxis)
        {
            string sFileName = Path.Combine(sPath, sPixelId.Substring(3) + ".txt");
            if (File.Exists(sFileName))
            {
                string sFileNameB = sFileName;
                while (File.Exists(sFileNameB))
                    sFileNameB = sFileNameB.Substring(0, sFileNameB.Length - 4) + "_.txt";
                File.Copy(sFileName, sFileNameB);
            }

            StreamWriter sw = new StreamWriter(sFileName);
            sw.WriteLine("0");
            sw.WriteLine(TSmin1 * 60);

            for (int i = 0; i < na; i++)
            {
                if (aValue[i] != 0)
                {
                    int iY = aDateTime[i].Year;
                    int iM = aDateTime[i].Month;
                    int iD = aDateTime[i].Day;
                    double dTime = aDateTime[i].TimeOfDay.TotalHours;
                    sw.WriteLine(iY.ToString().PadRight(8) + iM.ToString().PadRight(8) + iD.ToString().PadRight(8) +
                        dTime.ToString("F3").PadRight(8) + aValue[i].ToString("F3"));
                }
            }
            sw.Close();
        }
        /// <summary>
        /// Picks a dfs0 file only to fix the dfs0 folder; the SHE rewrite uses that folder, not the
        /// chosen file. The modify button is enabled once both a dfs0 name and a SHE name are
        /// shown.
        /// </summary>
        private void button_FileDfs0_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;
            if (comboBox_PathDfs0.SelectedIndex >= 0 && comboBox_PathDfs0.Items.Count > 0)
            {
                openFileDialog_FileDfs0.InitialDirectory = comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileDfs0.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_FileDfs0.InitialDirectory = _currentRegistration.FilePath[4];
            }
            openFileDialog_FileDfs0.FileName = textBox_NameDfs0.Text.Length > 0 ? textBox_NameDfs0.Text : "*.dfs0";

            string sText = "Opening a dfs0 file ...";
            toolStripStatusLabel1.Text = sText;  _logfile.WriteLine(sText);

            if (openFileDialog_FileDfs0.ShowDialog() != DialogResult.Cancel)
            {

                textBox_NameDfs0.Text = Path.GetFileName(openFileDialog_FileDfs0.FileName);
                string dir = Path.GetDirectoryName(openFileDialog_FileDfs0.FileName);
                _currentRegistration.FilePath[2] = dir;
                UpdateInitialDir(dir);
                updateComboBox_Path(dir, 2);
                _logfile.WriteLine("Dfs0 file name: " + textBox_NameDfs0.Text);
                _logfile.WriteLine("File path: " + dir);

                // After a successful pick the dfs0 name is set, so only the SHE name needs
                // checking.
                button_ModifySHE.Enabled = textBox_NameSHE.Text.Length > 0 ;
            }
            else
            {
                button_ModifySHE.Enabled = textBox_NameDfs0.Text.Length > 0 && textBox_NameSHE.Text.Length>0;
            }
            toolStripStatusLabel1.Text = "";
            _okChanging = false;
        }

        /// <summary>
        /// Picks the SHE file to rewrite. It uses the same folder, logging and button-enabling
        /// steps as the dfs0 picker, with slot 3 and op 3.
        /// </summary>
        private void button_FileSHE_Click(object sender, EventArgs e)
        {
            _okChanging = true;

            toolStripProgressBar1.Value = 0;

            if (comboBox_PathSHE.SelectedIndex >= 0 && comboBox_PathSHE.Items.Count > 0)
            {
                openFileDialog_FileSHE.InitialDirectory = comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileSHE.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_FileSHE.InitialDirectory = _currentRegistration.FilePath[4];
            }
            openFileDialog_FileSHE.FileName = textBox_NameSHE.Text.Length > 0 ? textBox_NameSHE.Text : "*.she";

            string sText = "Opening a SHE file ...";
            toolStripStatusLabel1.Text = sText;  _logfile.WriteLine(sText);

            if (openFileDialog_FileSHE.ShowDialog() != DialogResult.Cancel)
            {

                textBox_NameSHE.Text = Path.GetFileName(openFileDialog_FileSHE.FileName);
                string dir = Path.GetDirectoryName(openFileDialog_FileSHE.FileName);
                _currentRegistration.FilePath[3] = dir;
                UpdateInitialDir(dir);
                updateComboBox_Path(dir, 3);
                _logfile.WriteLine("SHE file name: " + textBox_NameSHE.Text);
                _logfile.WriteLine("File path: " + dir);

                button_ModifySHE.Enabled = textBox_NameDfs0.Text.Length > 0 ;
            }
            else
            {
                button_ModifySHE.Enabled = textBox_NameDfs0.Text.Length > 0 && textBox_NameSHE.Text.Length>0;
            }
            toolStripStatusLabel1.Text = "";
            _okChanging = false;
        }

        /// <summary>
        /// Writes &lt;name&gt;_rain.she next to the chosen SHE file, copying every line. Changes
        /// happen only inside [PrecipitationRate]. Within each [TIME_SERIES_k] subsection, a
        /// GRIDCODE line's value is remembered, and the next FILE_NAME line is replaced by the
        /// relative dfs0 folder plus that code plus ".dfs0". ITEM_NUMBERS lines become 1.
        /// Subsections must appear in order 1, 2, 3, because only the next number's header is
        /// recognised.
        /// </summary>
        private void button_ModifySHE_Click(object sender, EventArgs e)
        {
            tabControl1.Enabled = false;
            // Removing the last 4 characters assumes a ".she" style extension. Example: model.she
            // becomes model_rain.she.
            string sSHEfile = textBox_NameSHE.Text.Substring(0, textBox_NameSHE.Text.Length - 4) + "_rain.she";
            // Opens a new log in the SHE folder, named after the output file.
            _logfile.Open(comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString(), sSHEfile, "Log file created by NEXRAD_Rain_SFWMD_to_dfs0.exe");

            string[] dfs0Files;
            try
            {
                // The dfs0 list is only counted for the log. A folder that cannot be read gives
                // null and an error message, while an empty folder gives a zero-length array and
                // the rewrite still runs.
                dfs0Files = Directory.GetFiles(comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(), "*.dfs0",
                    SearchOption.TopDirectoryOnly);
                _logfile.WriteLine("A number of " + dfs0Files.Length.ToString("0") + " dfs0 files found in directory:");
                _logfile.WriteLine("  " + comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString());
            }
            catch
            {
                dfs0Files = null;
            }
            if (dfs0Files == null)
            {
                MessageBox.Show("There are not dfs0 files in the directory" + Environment.NewLine +
                    comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(),
                                "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Relative path from the SHE folder to the dfs0 folder; it is put in front of each
                // grid code in the rewritten FILE_NAME lines.
                string rDir = RelativePath.FindRelativePathDHI(comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString(),
                    comboBox_PathDfs0.Items[comboBox_PathDfs0.SelectedIndex].ToString(), false);

                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = 100;

                long nLine = 0;
                long nStart = 0;
                string rect = "[PrecipitationRate]";
                string rectB = "EndSect  // PrecipitationRate";
                bool isRect = false;
                int nTheta = 1;
                string tseries = "TIME_SERIES_";
                // Header and end markers expected for the current subsection. Lines are trimmed
                // and compared ignoring case, but the two spaces after "EndSect" must match.
                string tseries0 = "[" + tseries + nTheta.ToString("0") + "]";
                string tseriesB = "EndSect  // " + tseries + nTheta.ToString("0");

                bool isTheta = false;

                string sGridCode = "";
                long n1 = 0;
                long n2 = 0;
                string sCurLine = "";
                try
                {
                    string sPath = Path.Combine(comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString(), textBox_NameSHE.Text);
                    FileInfo fi = new FileInfo(sPath);

                    StreamReader sr = new StreamReader(sPath, Encoding.Default, true);
                    StreamWriter sw = new StreamWriter(Path.Combine(comboBox_PathSHE.Items[comboBox_PathSHE.SelectedIndex].ToString(), sSHEfile), false);

                    while (sr.Peek() != -1)
                    {
                        nLine++;
                        sCurLine = sr.ReadLine();
                        nStart += sCurLine.Length + 1;
                        string sOutput = sCurLine;

                        string sSec = sCurLine.Trim();
                        if (sSec.Length > 0)
                        {
                            if (!isRect)
                            {
                                // Outside the section, only its exact header line switches the
                                // state on.
                                isRect = sSec.Equals(rect, StringComparison.OrdinalIgnoreCase);
                                if (isRect)
                                {
                                    _logfile.WriteLine("Starting section " + rect + " at line");
                                    _logfile.WriteLine(sCurLine);
                                }
                            }
                            else
                            {
                                // Inside the section, only its end line switches the state off,
                                // and that end line itself is not scanned for subsections.
                                isRect = !sSec.Equals(rectB, StringComparison.OrdinalIgnoreCase); //Stopped reviewing rect
                                if (!isRect)
                                {
                                    _logfile.WriteLine("Ending section " + rectB + " at line");
                                    _logfile.WriteLine(sCurLine);
                                }
                            }
                            if (isRect)
                            {
                                if (!isTheta)
                                {
                                    isTheta = sSec.Equals(tseries0, StringComparison.OrdinalIgnoreCase);
                                    if (isTheta)
                                    {
                                        _logfile.WriteLine("Starting section " + tseries0 + " at line");
                                        _logfile.WriteLine(sCurLine);
                                    }
                                }
                                else
                                {
                                    isTheta = !sSec.Equals(tseriesB, StringComparison.OrdinalIgnoreCase); //Stopped reviewing theta
                                    if (!isTheta)
                                    {
                                        _logfile.WriteLine("Ending section " + tseriesB + "at line");
                                        _logfile.WriteLine(sCurLine);

                                        // After TIME_SERIES_k closes, the markers move to k + 1.
                                        nTheta++;
                                        tseries0 = "[" + tseries + nTheta.ToString("0") + "]";
                                        tseriesB = "EndSect  // " + tseries + nTheta.ToString("0");
                                    }
                                }
                            }

                            if (isRect && isTheta)
                            {
                                // The prefix must read "GRIDCODE =" with one space before "=",
                                // ignoring case. Substring(10) takes what follows it. Example:
                                // "GRIDCODE = 101" gives "101", and the next FILE_NAME becomes
                                // |<relative folder>101.dfs0|.
                                if (sSec.Length >= "GRIDCODE =".Length && sSec.Substring(0, "GRIDCODE =".Length).Equals("GRIDCODE =", StringComparison.OrdinalIgnoreCase))
                                {
                                    _logfile.WriteLine("nTS=" + nTheta.ToString("0") + ": GRIDCODE at line");
                                    _logfile.WriteLine(sCurLine);
                                    // A code still pending here was never used by a FILE_NAME line
                                    // and is overwritten.
                                    if (sGridCode.Length > 0)
                                    {
                                        _logfile.WriteLine("Warning: sGRIDCODE = " + sGridCode);
                                    }
                                    sGridCode = sSec.Substring(10).Trim();
                                    n1++;
                                }
                                else if (sSec.Length >= "FILE_NAME =".Length && sSec.Substring(0, "FILE_NAME =".Length).Equals("FILE_NAME =", StringComparison.OrdinalIgnoreCase))
                                {
                                    _logfile.WriteLine("nTS=" + nTheta.ToString("0") + ": FILE_NAME at line");
                                    _logfile.WriteLine(sCurLine);
                                    if (sGridCode.Length == 0)
                                    {
                                        _logfile.WriteLine("Warning: sGRIDCODE is empty");
                                    }
                                    else
                                    {
                                        // n1 counts GRIDCODE lines seen so far. Past _nMaxFree
                                        // without full functionality, the original FILE_NAME line
                                        // is kept and counted in n2.
                                        if (n1 <= _nMaxFree || _currentRegistration.OkFullFunctionality)
                                        {
                                            // The replacement uses a fixed 15-space indent rather
                                            // than the original indentation.
                                            sOutput = "               FILE_NAME = |" + rDir + sGridCode + ".dfs0|";
                                            _logfile.WriteLine(sOutput);
                                        }
                                        else
                                        {
                                            n2++;
                                            _logfile.WriteLine("               FILE_NAME = |" + rDir + sGridCode + ".dfs0| ...  not created.");
                                        }
                                        // The code is cleared after use, so each FILE_NAME pairs
                                        // only with a GRIDCODE that comes before it.
                                        sGridCode = "";
                                    }
                                }
                                else if (sSec.Length >= "ITEM_NUMBERS =".Length && sSec.Substring(0, "ITEM_NUMBERS =".Length).Equals("ITEM_NUMBERS =", StringComparison.OrdinalIgnoreCase))
                                {
                                    _logfile.WriteLine("nTS=" + nTheta.ToString("0") + ": ITEM_NUMBERS at line");
                                    _logfile.WriteLine(sCurLine);
                                    // Each dfs0 written by this tool holds a single item, so item
                                    // 1 is always used.
                                    sOutput = "               ITEM_NUMBERS = 1";
                                    _logfile.WriteLine(sOutput);
                                }
                            }
                        }

                        // Every line is written, changed or not, so the output keeps the input's
                        // line count and order.
                        sw.WriteLine(sOutput);

                        // Progress is updated every 100 lines, from characters read (plus one per
                        // line) against the file size.
                        if (nLine % 100 == 0)
                        {
                            toolStripProgressBar1.Value = (int)Math.Round(100.0 * nStart / fi.Length);
                            Application.DoEvents();
                        }
                    }

                    sr.Close();
                    sw.Close();

                    string sMessage = "File '" + sSHEfile + "' was created.";
                    _logfile.WriteLine(sMessage);
                    toolStripStatusLabel1.Text = sMessage;

                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                    Application.DoEvents();

                    if (n2 > 0)
                    {
                        MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + " lines for dfs0 files are created." + Environment.NewLine +
                            n2.ToString("0") + " lines for dfs0 files were not created.",
                                    "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The usage counter goes up only after a complete rewrite.
                    _UT.nExecutions++;

                }
                catch
                {
                    // The message names the line number and text where reading stopped.
                    MessageBox.Show("Unable to read completely file " + Environment.NewLine + textBox_NameSHE.Text + Environment.NewLine +
                            "At line " + nLine.ToString("0") + ":" + sCurLine,
                        "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    string sMessage = "Unable to read completely the file";
                    _logfile.WriteLine(sMessage);
                    toolStripStatusLabel1.Text = sMessage;

                }
            }

            // The log is shown whether or not the rewrite succeeded.
            _logfile.Display();

            tabControl1.Enabled = true;
        }

        /// <summary>
        /// Reads up to nlines non-blank lines without trimming them. nlines is set to the count
        /// read, or to 0 on error. The returned array keeps the requested length, with null entries
        /// past the count.
        /// </summary>
        private string[] ReadTextFile(string path, string fileName, ref long nlines)
        {
            string[] lines = new string[nlines];
            int nLines = 0;
            try
            {

                StreamReader sr = new StreamReader(Path.Combine(path, fileName), Encoding.Default, true);
                while (sr.Peek() != -1 && nLines < nlines)
                {
                    string sLine = sr.ReadLine();
                    if (sLine.Trim().Length > 0)
                    {
                        lines[nLines] = sLine;
                        nLines++;
                    }
                }
                sr.Close();
                nlines = nLines;
            }
            catch
            {
                string sMessage = "Unable to read file " + Environment.NewLine + fileName;
                _logfile.WriteLine(sMessage);
                MessageBox.Show(sMessage,
                                "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nlines = 0;
            }
            return lines;
        }

        /// <summary>
        /// Seeds each file dialog's starting folder only if it has none yet, so later picks do not
        /// move the other dialogs.
        /// </summary>
        private void UpdateInitialDir(string sDir)
        {
            if (!string.IsNullOrEmpty(sDir))
            {
                if (openFileDialog_FileRaw.InitialDirectory.Length == 0) openFileDialog_FileRaw.InitialDirectory = sDir;
                if (openFileDialog_FileDfs0.InitialDirectory.Length == 0) openFileDialog_FileDfs0.InitialDirectory = sDir;
                if (openFileDialog_FileSHE.InitialDirectory.Length == 0) openFileDialog_FileSHE.InitialDirectory = sDir;
                if (openFileDialog_FileCsv.InitialDirectory.Length == 0) openFileDialog_FileCsv.InitialDirectory = sDir;
            }
        }

        /// <summary>
        /// Choosing another recent path clears the file name and reopens the file dialog in that
        /// folder; nothing happens while code is changing the list.
        /// </summary>
        private void comboBox_PathRaw_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameRaw.Text = "";
                button_FileRaw_Click(null, null);
            }
        }

        private void comboBox_PathDfs0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameDfs0.Text = "";
                button_FileDfs0_Click(null, null);
            }
        }

        private void comboBox_PathSHE_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameSHE.Text = "";
                button_FileSHE_Click(null, null);
            }
        }

        /// <summary>
        /// Closes the log, passing false.
        /// </summary>
        private void NEXRAD_Rain_SFWMD_to_dfs0_Leave(object sender, EventArgs e)
        {
            _logfile.Close(false);
        }

        /// <summary>
        /// Sets the flag the long loops check; their Application.DoEvents calls let this key event
        /// through during a run.
        /// </summary>
        private void NEXRAD_Rain_SFWMD_to_dfs0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }
        }

        /// <summary>
        /// Records usage when the form closes.
        /// </summary>
        private void NEXRAD_Rain_SFWMD_to_dfs0_FormClosing(object sender, FormClosingEventArgs e)
        {
            _UT.Record();
        
        }
        /// <summary>
        /// Detects the date format from the first data row. A 10-character date with "/" is tried
        /// as MM/dd/yyyy and with "-" as MM-dd-yyyy. An 8-character date is tried as MMddyyyy, then
        /// yyyyMMdd. A successful parse sets DateFormat and the combo box. A failure clears the
        /// combo box and leaves DateFormat unchanged. Other lengths change nothing, and a message
        /// box appears whenever no format is selected.
        /// </summary>
        private void ParseDateFormat()
        {
            if (_firstLine[(int)numericUpDown_Date.Value - 1].Length == 10)
            {
                if (_firstLine[(int)numericUpDown_Date.Value - 1].Contains("/"))
                {
                    try
                    {
                        DateTime.ParseExact(_firstLine[(int)numericUpDown_Date.Value - 1], "MM/dd/yyyy", CultureInfo.InvariantCulture);
                        DateFormat = "MM/dd/yyyy";
                        // Changing the selection raises comboBox_DateF_SelectedIndexChanged, which
                        // sets the same format and rebuilds the preview.
                        comboBox_DateF.SelectedIndex = 0;
                    }
                    catch (Exception)
                    {
                        comboBox_DateF.SelectedIndex = -1;
                    }
                }
                else if (_firstLine[(int)numericUpDown_Date.Value - 1].Contains("-"))
                {
                    try
                    {
                        DateTime.ParseExact(_firstLine[(int)numericUpDown_Date.Value - 1], "MM-dd-yyyy", CultureInfo.InvariantCulture);
                        DateFormat = "MM-dd-yyyy";
                        comboBox_DateF.SelectedIndex = 1;
                    }
                    catch (Exception)
                    {
                        comboBox_DateF.SelectedIndex = -1;
                    }
                }
            }
            else if (_firstLine[(int)numericUpDown_Date.Value - 1].Length == 8)
            {
                try
                {
                    DateTime.ParseExact(_firstLine[(int)numericUpDown_Date.Value - 1], "MMddyyyy", CultureInfo.InvariantCulture);
                    DateFormat = "MMddyyyy";
                    comboBox_DateF.SelectedIndex = 2;
                }
                catch (Exception)
                {
                    comboBox_DateF.SelectedIndex = -1;
                }
                // MMddyyyy is tried first. Example: "01312002" parses as January 31, while
                // "20020131" fails there (month 20) and is read as yyyyMMdd.
                if (comboBox_DateF.SelectedIndex == -1)
                {
                    try
                    {
                        DateTime.ParseExact(_firstLine[(int)numericUpDown_Date.Value - 1], "yyyyMMdd", CultureInfo.InvariantCulture);
                        DateFormat = "yyyyMMdd";
                        comboBox_DateF.SelectedIndex = 3;
                    }
                    catch (Exception)
                    {
                        comboBox_DateF.SelectedIndex = -1;
                    }
                }
            }
            if (comboBox_DateF.SelectedIndex == -1)
                MessageBox.Show("Cannot parse Date Format.");
        }

        /// <summary>
        /// Detects the time format from the first data row: 5 characters with a colon give HH:mm, 4
        /// characters give HHmm, and 7 or 8 characters give h:mm tt. Each candidate is checked by
        /// parsing it after a fixed date, and only a success sets TimeFormat. Unlike the date case,
        /// an unrecognised length clears the combo box. Example: "1:15 PM" gives h:mm tt and "0115"
        /// gives HHmm.
        /// </summary>
        private void ParseTimeFormat()
        {
            if (_firstLine[(int)numericUpDown_Time.Value - 1].Contains(":") && _firstLine[(int)numericUpDown_Time.Value - 1].Length == 5)
            {
                try
                {
                    DateTime.ParseExact("1/31/2000 " + _firstLine[(int)numericUpDown_Time.Value - 1], "M/dd/yyyy HH:mm",
                        CultureInfo.InvariantCulture);
                    TimeFormat = "HH:mm";
                    comboBox_TimeF.SelectedIndex = 0;
                }
                catch (Exception)
                {
                    comboBox_TimeF.SelectedIndex = -1;
                }
            }
            else if (_firstLine[(int)numericUpDown_Time.Value - 1].Length == 4)
            {
                try
                {
                    DateTime.ParseExact("1/31/2000 " + _firstLine[(int)numericUpDown_Time.Value - 1], "M/dd/yyyy HHmm",
                        CultureInfo.InvariantCulture);
                    TimeFormat = "HHmm";
                    comboBox_TimeF.SelectedIndex = 1;
                }
                catch (Exception)
                {
                    comboBox_TimeF.SelectedIndex = -1;
                }
            }
            else if (_firstLine[(int)numericUpDown_Time.Value - 1].Length == 7 || _firstLine[(int)numericUpDown_Time.Value - 1].Length == 8)
            {
                try
                {
                    DateTime.ParseExact("1/31/2000 " + _firstLine[(int)numericUpDown_Time.Value - 1], "M/dd/yyyy h:mm tt",
                        CultureInfo.InvariantCulture);
                    TimeFormat = "h:mm tt";
                    comboBox_TimeF.SelectedIndex = 2;
                }
                catch (Exception)
                {
                    comboBox_TimeF.SelectedIndex = -1;
                }
            }
            else comboBox_TimeF.SelectedIndex = -1;
            if (comboBox_TimeF.SelectedIndex == -1)
                MessageBox.Show("Cannot parse Time Format.");
        }

        /// <summary>
        /// Rebuilds the preview from its own lines. The header row is copied as it is, and each
        /// data row is cut at " =&gt; " and parsed again with the current columns and formats. The
        /// value is shown as raw text rather than parsed. Populate_listBox and this method both add
        /// " =&gt; " to every data row, and the Substring here relies on that.
        /// </summary>
        private void FormatPreview()
        {
            object[] obj = new object[listBox_preview.Items.Count];
            listBox_preview.Items.CopyTo(obj, 0);
            listBox_preview.Items.Clear();
            string s;
            for (int i = 0; i < obj.Length; i++)
            {
                s = ((string)obj[i]).Trim();
                s = s.Substring(0, i == 0 ? s.Length : s.IndexOf(" => "));
                try
                {
                    if (i > 0)
                    {
                        string[] sColumns = s.Split(_separators, StringSplitOptions.RemoveEmptyEntries);
                        string ID = sColumns[(int)numericUpDown_PixelID.Value - 1];
                        string d = sColumns[(int)numericUpDown_Date.Value - 1];
                        string t = sColumns[(int)numericUpDown_Time.Value - 1];
                        string time = DateTime.ParseExact(d + " " + t, DateFormat + " " + TimeFormat, CultureInfo.InvariantCulture).ToString();
                        string value = sColumns[(int)numericUpDown_Value.Value - 1];
                        s += " => " + ID + ", " + time + ", " + value;
                    }
                }
                catch (Exception)
                {
                    s += " => Cannot be parsed.";
                }
                listBox_preview.Items.Add(s);
            }
        }

        /// <summary>
        /// Index -1 leaves DateFormat as it was, but the preview is still rebuilt.
        /// </summary>
        private void comboBox_DateF_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox_DateF.SelectedIndex)
            {
                case 0: DateFormat = "MM/dd/yyyy"; break;
                case 1: DateFormat = "MM-dd-yyyy"; break;
                case 2: DateFormat = "MMddyyyy"; break;
                case 3: DateFormat = "yyyyMMdd"; break;
            }
            FormatPreview();
        }

        /// <summary>
        /// Same as the date combo for the time format; -1 keeps the previous TimeFormat.
        /// </summary>
        private void comboBox_TimeF_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox_TimeF.SelectedIndex)
            {
                case 0: TimeFormat = "HH:mm"; break;
                case 1: TimeFormat = "HHmm"; break;
                case 2: TimeFormat = "h:mm tt"; break;
            }
            FormatPreview();
        }

        /// <summary>
        /// Rebuilds the output choices so that only steps equal to or coarser than the input are
        /// offered; Daily input offers only "Same as Input". The list is refilled without a
        /// selection, and the output handler's switch matches no case for empty text, so TSmin1 and
        /// TSmin2 keep their values until an output step is chosen.
        /// </summary>
        private void comboBox_InTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_InTS.SelectedIndex != -1)
            {
                comboBox_OutTS.Items.Clear();
                comboBox_OutTS.Items.Add("Same as Input");
                switch (comboBox_InTS.SelectedIndex)
                {
                    case 0: //Hourly through 2001 and 15-min by 2002
                    case 1: //15 min
                        comboBox_OutTS.Items.Add("Hourly");
                        comboBox_OutTS.Items.Add("Daily");
                        break;
                    case 2: //Hourly
                        comboBox_OutTS.Items.Add("Daily");
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the grid steps from the displayed texts. Example: mixed input with "Same as Input"
        /// gives 60 then 15, while "Hourly" gives 60 for both, so the grid never switches at
        /// 1/1/2002.
        /// </summary>
        private void comboBox_OutTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox_OutTS.Text)
            {
                case "Same as Input":
                    if (comboBox_InTS.Text.Equals("15 Min")) { TSmin1 = 15; TSmin2 = 15; }
                    else if (comboBox_InTS.Text.Equals("Hourly")) { TSmin1 = 60; TSmin2 = 60; }
                    else if (comboBox_InTS.Text.Equals("Daily")) { TSmin1 = 1440; TSmin2 = 1440; }
                    else if (comboBox_InTS.Text.Equals("Hourly through 2001, 15 Min 2002 onward")) { TSmin1 = 60; TSmin2 = 15; }
                    break;
                case "15 Min": TSmin1 = 15; TSmin2 = TSmin1; break;
                case "Hourly": TSmin1 = 60; TSmin2 = TSmin1; break;
                case "Daily": TSmin1 = 1440; TSmin2 = TSmin1; break;
            }
        }
    }
}
