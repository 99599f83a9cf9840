/*
 * Builds daily per-pixel time series from GOES text files downloaded over HTTPS, then cleans them
 * in a second step. Picking a text file of pixel IDs runs Populate_listBox, which parses and
 * de-duplicates the IDs, keeps those with a county in a lookup csv, and builds the county list and
 * an ID-to-row index. The download button then fetches, unzips and reads one file per county and
 * year into the shared _Value grid, and writes it out with SaveRawCsv. The processing button reads
 * such a csv back into the same fields, cuts or pads it to the chosen years, fills gaps, and saves
 * again. The two tabs share the _nIDs/_NIDs/_TIDs/_CIDs, _nT, date and _Value fields, and each
 * step overwrites them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace EvnoMex
{
    public partial class FormGOES_USGS_download : Form
    {
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        private const int _nMaxFree = 1;
        /// <summary>
        /// First calendar year the download covers; the download loop runs from here to _YearMax
        /// and ignores the year controls on the Processing tab.
        /// </summary>
        private const int _YearMin = 1985;
        /// <summary>
        /// Sentinel for a missing value. Gap checks compare against it with exact float equality,
        /// so only values written as this constant count as missing.
        /// </summary>
        private const float _NoData = -9999.9F;
        /// <summary>
        /// Shared log; it is reopened next to the input file each time a pixel list or csv is
        /// chosen.
        /// </summary>
        private Log _logfile;
        private Registration _currentRegistration;
        private UsageTracking _UT;
        /// <summary>
        /// Working directory at start-up; Populate_listBox reads the county lookup csv from here.
        /// </summary>
        private String _currDir;
        private FilePathList _pathList;
        /// <summary>
        /// Set true while code changes the path combo boxes, so their SelectedIndexChanged handlers
        /// do not clear the file name and reopen the file dialog.
        /// </summary>
        private Boolean _okChanging;

        /// <summary>
        /// Last year to download, set in the constructor to the year before the current one.
        /// </summary>
        private int _YearMax;
        /// <summary>
        /// Number of active pixels; it can shrink as unparsable, repeated and county-less IDs are
        /// dropped.
        /// </summary>
        private long _nIDs;
        /// <summary>
        /// Numeric pixel IDs; parallel to _TIDs (same ID as text, used as csv column headers) and
        /// _CIDs (county name, empty if none).
        /// </summary>
        private long[] _NIDs;
        private String[] _TIDs;
        private String[] _CIDs;
        /// <summary>
        /// Smallest and largest active pixel ID, bounding the range that _NIDsIndex covers.
        /// </summary>
        private long _NIDsMin;
        private long _NIDsMax;
        /// <summary>
        /// Maps (pixel ID - _NIDsMin) to the row of that pixel in _Value, or -1 if the ID is not
        /// active. Example: IDs 100, 103, 105 give a 6-slot array {0, -1, -1, 1, -1, 2}.
        /// </summary>
        private long[] _NIDsIndex;
        /// <summary>
        /// Count of distinct counties and their names; the download fetches one file per county and
        /// year.
        /// </summary>
        private int _nCounty;
        private String[] _sCounty;
        /// <summary>
        /// Number of daily steps in _Value, counting both _dateStart and _dateEnd.
        /// </summary>
        private long _nT;
        private DateTime _dateStart, _dateEnd;
        /// <summary>
        /// Values indexed [pixel row, day offset from _dateStart]; cells with no data hold _NoData.
        /// </summary>
        private float[,] _Value;
        /// <summary>
        /// Set by Escape in the KeyDown handler and checked between county files during a download.
        /// </summary>
        private bool _okESCpressed;
        /// <summary>
        /// When true, message boxes and the log display are skipped so the command-line run needs
        /// no user input.
        /// </summary>
        private bool _quietMode;

        /// <summary>
        /// A first argument switches to an unattended run: load that pixel list, download, process,
        /// then close.
        /// </summary>
        public FormGOES_USGS_download(string[] args)
        {
            InitializeComponent();
            // Guards the path combo events fired while the constructor fills them.
            _okChanging = true;
            _logfile = new Log();
            // Read current directory
            _currDir = Directory.GetCurrentDirectory();

            _currentRegistration = new Registration("GOES_USGS_download");
            // Slot 0 holds the executable folder, 1 the last pixel-list folder, 2 the last csv
            // folder, 3 the toolbox path, which is also the default dialog folder.
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);

            _currentRegistration.VerifyCodeInFile();

            // Raises comboBox_Items_SelectedIndexChanged, which fills the output name; item 1 is
            // "RET (mm/day) ", giving "RET.csv".
            comboBox_Items.SelectedIndex = 1;

            // The Processing tab defaults to the same range the download writes, so processing a
            // fresh download changes no dates.
            numericUpDown_yStart.Value = _YearMin;
            _YearMax = DateTime.Now.Year - 1;
            numericUpDown_yEnd.Value = _YearMax;

            _pathList = new FilePathList();
            // op -1: each combo selects the toolbox path only when its file name box is still
            // empty.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);
            _okChanging = false;

            _quietMode = false;
            if (args.Length > 0)
            {
                // The steps below run in order inside the constructor, before the form is shown.
                _quietMode = true;
                button_FileRaw_Click(args[0]);
                // In the unattended run, downloaded zip and txt files are deleted once read.
                checkBox_zip.Checked = true;
                checkBox_txt.Checked = true;
                // This also sets textBox_NameCsv and the csv path combo, which enables
                // button_process and sets its output name for the call below.
                button_download_Click(null, null);
                // The processed output stops one year before the downloaded range; for example
                // 1985-2021 downloaded gives 1985-2020 processed.
                numericUpDown_yEnd.Value--;
                button_process_Click(null, null);
                // Closes the form as soon as it loads, so the unattended run ends after both
                // steps.
                Load += delegate { Close(); };
            }

        }

        /// <summary>
        /// Checks the registration code again before showing the About box, which is given the
        /// registration details.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout a = new FormAbout(_currentRegistration, "Tool to Download GOES data from USGS");
            a.ShowDialog();

        }

        /// <summary>
        /// Prepares the dialog to open in the selected input path with the previous file name, then
        /// passes the chosen file to the overload below.
        /// </summary>
        private void button_FileRaw_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            String sMes;

            // A selected path in the combo overrides the dialog's remembered folder; the toolbox
            // path is used only when neither is set.
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileRaw.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileRaw.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileRaw.InitialDirectory = _currentRegistration.FilePath[3];
            }
            if (textBox_NameRaw.Text.Length > 0)
            {
                openFileDialog_FileRaw.FileName = textBox_NameRaw.Text;
            }
            else
            {
                openFileDialog_FileRaw.FileName = "*.txt";
            }

            sMes = "Opening text file ...";
            toolStripStatusLabel1.Text = sMes;
            // Any result other than Cancel loads the file; on Cancel the status only tells the
            // user when no file was loaded before.
            if (openFileDialog_FileRaw.ShowDialog() != DialogResult.Cancel)
            {
                button_FileRaw_Click(openFileDialog_FileRaw.FileName);
            }
            else if (textBox_NameRaw.Text.Trim().Length == 0)
            { toolStripStatusLabel1.Text = "Input file not read."; }
            else
            { toolStripStatusLabel1.Text = ""; }

            _okChanging = false;
        }

        /// <summary>
        /// Loads a pixel-list file by name, shared by the dialog path and the command-line run. It
        /// reads the list and enables the download button only when at least one usable pixel
        /// remains.
        /// </summary>
        private void button_FileRaw_Click(String filename)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            String sMes;

            // Repeats the dialog setup from the click handler, so a later dialog opens in the same
            // place either way.
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileRaw.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileRaw.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileRaw.InitialDirectory = _currentRegistration.FilePath[3];
            }
            if (textBox_NameRaw.Text.Length > 0)
            {
                openFileDialog_FileRaw.FileName = textBox_NameRaw.Text;
            }
            else
            {
                openFileDialog_FileRaw.FileName = "*.txt";
            }

            sMes = "Opening text file ...";
            toolStripStatusLabel1.Text = sMes;
            // A name that does not exist changes nothing except the status text.
            if (File.Exists(filename))
            {
                // Full path first, so a bare file name from the command line resolves against the
                // current directory.
                String Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filename));
                textBox_NameRaw.Text = System.IO.Path.GetFileName(filename);
                _currentRegistration.FilePath[1] = Path;

                // op 0 makes the input path combo select this folder; _okChanging is true here, so
                // its change event does nothing.
                updateComboBox_Path(Path, 0);
                // The csv dialog starts in this folder only if it has no folder yet.
                if (openFileDialog_FileCsv.InitialDirectory.Length == 0) openFileDialog_FileCsv.InitialDirectory = Path;

                // Opens the log in the input folder, named after the pixel-list file.
                _logfile.Open(Path, textBox_NameRaw.Text, "Log file created by GOES_USGS_download.exe");
                _logfile.WriteLine("Text file name: " + textBox_NameRaw.Text);
                _logfile.WriteLine("File path: " + Path);

                if (Populate_listBox())
                {
                    button_download.Enabled = true;
                }
                else
                { button_download.Enabled = false; }
            }
            else if (textBox_NameRaw.Text.Trim().Length == 0)
            { toolStripStatusLabel1.Text = "Input file not read."; }
            else
            { toolStripStatusLabel1.Text = ""; }

            _okChanging = false;
        }

        /// <summary>
        /// Rebuilds both path combos from _pathList after adding filePath. op picks which combo
        /// selects the new path: 0 the input combo, 1 the csv combo; any other value, or an empty
        /// file name box, makes a combo also select it, otherwise each keeps its current path.
        /// Example: op 1 with a pixel list loaded keeps the input combo on its folder and moves
        /// only the csv combo.
        /// </summary>
        private void updateComboBox_Path(String filePath, int op)
        {
            String[] FilePaths = _pathList.updatePathList(filePath);
            if (FilePaths.Length > 0)
            {
                String sMes;

                // The current selection is saved as text before Clear, because clearing resets
                // SelectedIndex.
                if (op == 0 || textBox_NameRaw.Text.Length == 0)
                { sMes = filePath; }
                else
                { sMes = comboBox_PathIn.SelectedIndex == -1 ? "" : comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(); }
                comboBox_PathIn.Items.Clear();
                comboBox_PathIn.Items.AddRange(FilePaths);
                if (_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                // The saved path is selected again by looking up its new position in the rebuilt
                // list.
                comboBox_PathIn.SelectedIndex = _pathList.GetIndex(sMes);

                if (op == 1 || textBox_NameCsv.Text.Length == 0)
                { sMes = filePath; }
                else
                { sMes = comboBox_PathCsv.SelectedIndex == -1 ? "" : comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(); }
                comboBox_PathCsv.Items.Clear();
                comboBox_PathCsv.Items.AddRange(FilePaths);
                if (_pathList.maxWidth > 0) comboBox_PathCsv.DropDownWidth = _pathList.maxWidth;
                comboBox_PathCsv.SelectedIndex = _pathList.GetIndex(sMes);
            }
            else
            {
                comboBox_PathIn.Items.Clear();
                comboBox_PathCsv.Items.Clear();
            }
        }

        /// <summary>
        /// Reads the pixel-list file from the selected folder and builds all per-pixel fields the
        /// download needs. It returns false, leaving download disabled, when the file is empty or
        /// unreadable, the county lookup file is missing or empty, or no pixel has a county.
        /// </summary>
        private bool Populate_listBox()
        {
            listBox1.Items.Clear();

            // At most this many non-blank lines are read from each text file.
            const long nlines = 50000;

            String sMes = "Reading list of Pixels IDs ...";
            toolStripStatusLabel1.Text = sMes;
            _logfile.WriteLine(sMes);

            // Read Query File
            long nRows = nlines;
            String[] scol = ReadTextFile(comboBox_PathIn.Text, textBox_NameRaw.Text, ref nRows);
            sMes = nRows.ToString() + " rows read from file.";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;

            // Blank lines are already skipped, so this counts non-empty lines.
            _nIDs = nRows;
            if (_nIDs == 0) return false;

            _NIDs = new long[_nIDs];
            _TIDs = new String[_nIDs];
            _CIDs = new String[_nIDs];

            try
            {
                // idim counts only parsed lines, so lines that are not whole numbers are dropped
                // and logged without leaving holes in the arrays.
                int idim = 0;
                for (long i = 0; i < _nIDs; i++)
                {
                    if (long.TryParse(scol[i], out _NIDs[idim]))
                    {
                        // IDs above ten million have that offset removed; for example 10012345 is
                        // stored as 12345.
                        if (_NIDs[idim] > 10000000) _NIDs[idim] -= 10000000;
                        _TIDs[idim] = _NIDs[idim].ToString();
                        _CIDs[idim] = "";
                        idim++;
                    }
                    else _logfile.WriteLine("  Warning: Line " + (i + 1).ToString() + "=" + scol[i] + " not parsed.");
                }
                // Passes the parsed count to Math1D.ReDim for each array when some lines failed to
                // parse.
                if (idim < _nIDs)
                {
                    _nIDs = idim;
                    _NIDs = Math1D.ReDim(_NIDs, _nIDs);
                    _TIDs = Math1D.ReDim(_TIDs, _nIDs);
                    _CIDs = Math1D.ReDim(_CIDs, _nIDs);
                }
            }
            catch (Exception e)
            {
                _logfile.WriteLine(e.Message);
                return false;
            }
            // When the returned array is shorter, the text and county arrays are rebuilt from it
            // so all three stay parallel.
            _NIDs = Math1D.DeleteRepeated(_NIDs);
            if (_NIDs.Length < _nIDs)
            {
                sMes = (_nIDs - _NIDs.Length).ToString() + " repeated pixel IDs were eliminated.";
                _logfile.WriteLine(sMes);
                toolStripStatusLabel1.Text = sMes;
                _nIDs = _NIDs.Length;
                _TIDs = new String[_nIDs];
                _CIDs = new String[_nIDs];
                for (long i = 0; i < _nIDs; i++)
                {
                    _TIDs[i] = _NIDs[i].ToString();
                    _CIDs[i] = "";
                }
            }
            nRows = nlines;
            // Each line of the lookup file is "pixelID,county" and is read from the start-up
            // working directory.
            scol = ReadTextFile(_currDir, "GOES_USGS_download_PixelsID_by_County.csv", ref nRows);
            // Without the lookup file no pixel has a county, so the list cannot be used.
            if (nRows == 0) return false;

            long icount = 0;
            // Each lookup line gives its county to the first active pixel with that ID only;
            // icount counts those matches.
            for (long i = 0; i < nRows; i++)
            {
                String[] srow = scol[i].Split(new char[] { ',' });
                long iPixID = long.Parse(srow[0]);
                bool ok = true;
                int j = 0;
                while (j < _nIDs && ok)
                {
                    if (iPixID == _NIDs[j])
                    {
                        _CIDs[j] = srow[1];
                        ok = false;
                        icount++;
                    }
                    j++;
                }
            }
            sMes = "Pixel IDs with County names = " + icount.ToString() + " / " + _nIDs.ToString();
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;

            // Groups pixels by county, ignoring case; the first spelling met is the one kept and
            // used to build the download file names.
            _nCounty = 0;
            string[] tmpCounties = new String[_nIDs];
            long[] tmpCountyNIDs = new long[_nIDs];
            long nNoCountyNIDs = 0;
            for (long i = 0; i < _nIDs; i++)
            {
                // Pixels left without a county are only counted here and are removed below.
                if (_CIDs[i].Length == 0)
                {
                    nNoCountyNIDs++;
                }
                else
                {
                    bool ok = true;
                    int j = 0;
                    while (j < _nCounty && ok)
                    {
                        if (_CIDs[i].Equals(tmpCounties[j], StringComparison.OrdinalIgnoreCase))
                        {
                            tmpCountyNIDs[j]++;
                            ok = false;
                        }
                        j++;
                    }
                    if (ok)
                    {
                        tmpCounties[_nCounty] = _CIDs[i];
                        tmpCountyNIDs[_nCounty]++;
                        _nCounty++;
                    }
                }
            }

            // Lists each county with its pixel count in the list box and the log, followed by the
            // no-county and total counts.
            _sCounty = new string[_nCounty];
            sMes = "--------------------------";
            _logfile.WriteLine(sMes);
            sMes = "County -> Number of Pixels";
            _logfile.WriteLine(sMes);
            listBox1.Items.Add(sMes);
            for (int j = 0; j < _nCounty; j++)
            {
                _sCounty[j] = tmpCounties[j];
                sMes = tmpCounties[j] + " -> " + tmpCountyNIDs[j].ToString();
                _logfile.WriteLine(sMes);
                listBox1.Items.Add(sMes);
            }
            sMes = "No County -> " + nNoCountyNIDs.ToString();
            _logfile.WriteLine(sMes);
            listBox1.Items.Add(sMes);
            sMes = "Total -> " + _nIDs.ToString();
            _logfile.WriteLine(sMes);
            listBox1.Items.Add(sMes);
            sMes = "--------------------------";
            _logfile.WriteLine(sMes);
            listBox1.Items.Add(sMes);

            // Count of pixels that do have a county.
            long nWithCounty = _nIDs - nNoCountyNIDs;
            long[] iNIDs = new long[nWithCounty];
            String[] iTIDs = new String[nWithCounty];
            String[] iCIDs = new String[nWithCounty];

            sMes = "Pixel ID , County";
            _logfile.WriteLine(sMes);
            long icount1 = 0;
            // Every pixel, with or without a county, is listed and logged before the county-less
            // ones are removed.
            for (long i = 0; i < _nIDs; i++)
            {
                sMes = _TIDs[i] + " , " + _CIDs[i];
                _logfile.WriteLine(sMes);
                listBox1.Items.Add(sMes);

                if (_CIDs[i].Length > 0)
                {
                    iNIDs[icount1] = _NIDs[i];
                    iTIDs[icount1] = _TIDs[i];
                    iCIDs[icount1] = _CIDs[i];
                    icount1++;
                }
            }
            // When any pixel lacks a county, the arrays are replaced by the county-only copies
            // built above.
            if (nNoCountyNIDs > 0)
            {
                _nIDs = nWithCounty;
                _NIDs = iNIDs;
                _TIDs = iTIDs;
                _CIDs = iCIDs;
            }
            if (_nIDs == 0) return false;
            _NIDsMin = _NIDs.Min();
            _NIDsMax = _NIDs.Max();
            // Builds the direct lookup used by ReadRawData; its length is the ID span, so widely
            // spread IDs make it large.
            _NIDsIndex = new long[_NIDsMax - _NIDsMin + 1];
            for (long i = 0; i < _NIDsIndex.Length; i++)
                _NIDsIndex[i] = -1;
            for (long i = 0; i < _nIDs; i++)
                _NIDsIndex[_NIDs[i] - _NIDsMin] = i;

            return _nIDs > 0;
        }

        /// <summary>
        /// Uses the text before the first space as the output name; "PET (mm/day) " gives
        /// "PET.csv".
        /// </summary>
        private void comboBox_Items_SelectedIndexChanged(object sender, EventArgs e)
        {
            string f = comboBox_Items.Items[comboBox_Items.SelectedIndex].ToString();
            string[] srow = f.Split(new char[] { ' ' });
            textBox_outcsv1.Text = srow[0] + ".csv";
        }

        /// <summary>
        /// Downloads and reads every county file for each year from _YearMin to _YearMax into
        /// _Value, then writes the grid to the csv named in textBox_outcsv1 in the input folder.
        /// Needs Populate_listBox to have succeeded first, since it uses _nIDs, _sCounty and
        /// _NIDsIndex.
        /// </summary>
        private void button_download_Click(object sender, EventArgs e)
        {
            // Disables the tabs during the run; the abort path and the normal end both enable them
            // again.
            tabControl1.Enabled = false;
            _okESCpressed = false;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            DateTime date1 = DateTime.Now;

            _logfile.WriteLine("Options:");
            _logfile.WriteLine("Column to extract: " + comboBox_Items.Text);
            _logfile.WriteLine("Output csv file name: " + textBox_outcsv1.Text);
            if (checkBox_txt.Checked || checkBox_zip.Checked)
            {
                String s = "";
                if (checkBox_txt.Checked && checkBox_zip.Checked) s = ".zip and uncompressed .txt";
                else if (checkBox_txt.Checked) s = "uncompressed .txt";
                else if (checkBox_zip.Checked) s = ".zip";

                // Records which downloaded file types will be deleted; s is one of three fixed
                // texts.
                _logfile.WriteLine("Delete Downloaded " + s + "files.");
            }
            // Dates are built as month/day/year with the invariant culture, so the result does not
            // depend on regional settings.
            _dateStart = DateTime.Parse("1/1/" + _YearMin, CultureInfo.InvariantCulture);
            _dateEnd = DateTime.Parse("12/31/" + _YearMax, CultureInfo.InvariantCulture);
            // Days from 1 January of _YearMin to 31 December of _YearMax inclusive; for 1985 to
            // 1986 this is 729 + 1 = 730.
            _nT = (int)Math.Round((_dateEnd.Subtract(_dateStart)).TotalDays) + 1;
            // Every cell starts as _NoData; cells are only overwritten when a file holds a value
            // for that pixel and day.
            _Value = new float[_nIDs, _nT];
            for (long i = 0; i < _nIDs; i++)
                for (long j = 0; j < _nT; j++)
                    _Value[i, j] = _NoData;

            int iFile = 0;
            // One step per county and year plus one, so the bar does not reach 100 until
            // SaveRawCsv has finished; 6 years of 3 counties give 19.
            int nFiles = (_YearMax - _YearMin + 1) * _nCounty + 1;
            String sNoFilesRead = "";
            int iNoFilesRead = 0;
            int year = _YearMin;
            while (year <= _YearMax)
            {
                int nCountyRead = 0;
                for (int icounty = 0; icounty < _nCounty; icounty++)
                {
                    // Escape can only be seen here because Application.DoEvents below lets the key
                    // event run between files.
                    if (_okESCpressed)
                    {
                        _logfile.WriteLine("Process Aborted by user");
                        toolStripStatusLabel1.Text = "Process Aborted by user";
                        tabControl1.Enabled = true;
                        return;
                    }
                    // County files are named "<county>_<year>.zip" and contain
                    // "<county>_<year>.txt".
                    string zipFileName = _sCounty[icounty] + "_" + year.ToString() + ".zip";
                    string txtFileName = _sCounty[icounty] + "_" + year.ToString() + ".txt";
                    Boolean fileReady = GetTxtFile(zipFileName, txtFileName, year);
                    if (fileReady)
                    {
                        fileReady = ReadRawData(comboBox_PathIn.Text, txtFileName, year);
                        if (fileReady) nCountyRead++;
                        // The txt file is deleted even when reading it failed, if that option is
                        // on.
                        if (checkBox_txt.Checked) DeleteFile(txtFileName);
                    }
                    // Failed files are joined with ", " and a line break goes before the 4th, 7th,
                    // 10th name and so on, giving three names per line in the error message.
                    if (!fileReady)
                    {
                        iNoFilesRead++;
                        if (iNoFilesRead > 1)
                        {
                            sNoFilesRead = sNoFilesRead + ", ";
                            if (iNoFilesRead % 3 == 1)
                            {
                                sNoFilesRead = sNoFilesRead + Environment.NewLine;
                            }
                        }
                        sNoFilesRead = sNoFilesRead + txtFileName;
                    }
                    // The zip is deleted only if it exists, which it may not when the txt was
                    // already present.
                    if (File.Exists(Path.Combine(comboBox_PathIn.Text, zipFileName)) && checkBox_zip.Checked) DeleteFile(zipFileName);

                    iFile++;
                    toolStripProgressBar1.Value = (100 * iFile) / nFiles;
                    Application.DoEvents();
                }


                // If there were problems processing the county files and all counties were not successfully processed
                // => use the file for FL
                if (nCountyRead < _nCounty)
                {
                    _logfile.WriteLine("Retreiving the data from county files failed for year " + year.ToString() + " => trying the file for the entire FL State ...");
                    string zipFileName = "Florida_" + year.ToString() + ".zip";
                    string txtFileName = "Florida_" + year.ToString() + ".txt";
                    Boolean fileReady = GetTxtFile(zipFileName, txtFileName, year);
                    if (fileReady)
                    {
                        fileReady = ReadRawData(comboBox_PathIn.Text, txtFileName, year);
                        if (checkBox_txt.Checked) DeleteFile(txtFileName);
                    }
                    if (File.Exists(Path.Combine(comboBox_PathIn.Text, zipFileName)) && checkBox_zip.Checked) DeleteFile(zipFileName);
                }

                year++;
            }
            // Writes the full _YearMin to _YearMax grid; the year controls do not apply here.
            SaveRawCsv(comboBox_PathIn.Text, textBox_outcsv1.Text);
            // Re-enabled once every year has been downloaded and saved.
            tabControl1.Enabled = true;
            toolStripProgressBar1.Value = 100;
            // Setting the csv name raises textBox_Namecsv_TextChanged, which enables Processing
            // and names its output.
            textBox_NameCsv.Text = textBox_outcsv1.Text;
            // Points the Processing tab at the folder just written, since both combos hold the
            // same path list.
            comboBox_PathCsv.SelectedIndex = comboBox_PathIn.SelectedIndex;
            String sMes = "Elapsed time= " + DateTime.Now.Subtract(date1).TotalMinutes.ToString("0.0") + " minutes.";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;
            if (iNoFilesRead > 0)
            {
                sMes = "Problem while reading " + iNoFilesRead + " txt file(s) with raw data." + Environment.NewLine + sNoFilesRead;
                _logfile.WriteLine(sMes);
                if (!_quietMode)
                MessageBox.Show(sMes, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                // Moves to the Processing tab only when every county file was read.
                tabControl1.SelectedIndex = 1;
            }
            if (!_quietMode) _logfile.Display();
            _UT.nExecutions++;
        }

        /// <summary>
        /// Returns true when the text file is present in the input folder, fetching it if needed:
        /// an existing txt is used as is, else an existing zip is extracted, else the zip is
        /// downloaded and then extracted. Return values of the download and extract steps are not
        /// used; only the final file check decides.
        /// </summary>
        private Boolean GetTxtFile(String zipFileName, String txtFileName, int year)
        {
            if (!File.Exists(Path.Combine(comboBox_PathIn.Text, txtFileName)))
            {
                if (!File.Exists(Path.Combine(comboBox_PathIn.Text, zipFileName)))
                {
                    DownloadZipFile(comboBox_PathIn.Text, zipFileName, year);
                }
                if (File.Exists(Path.Combine(comboBox_PathIn.Text, zipFileName)))
                {
                    UnCompressZipFile(comboBox_PathIn.Text, zipFileName);
                }
            }
            return File.Exists(Path.Combine(comboBox_PathIn.Text, txtFileName));
        }

        /// <summary>
        /// Saves the zip for one county and year into path, logging and returning false on any
        /// failure.
        /// </summary>
        private Boolean DownloadZipFile(String path, String zipFileName, int year)
        {
            string sMes = @"Downloading " + zipFileName + " ...";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;
            Application.DoEvents();
            // Registers the certificate check below and selects TLS 1.2 before the request.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            WebClient webClient = new WebClient();
            try
            {
                // The address is the DataUrl setting followed by "<year>/<zip name>", for example
                // DataUrl + "1990/<county>_1990.zip".
                webClient.DownloadFile(GOES_USGS_downloadSettings.Default.DataUrl + year.ToString() + "/" + zipFileName, Path.Combine(path, zipFileName));
            }
            catch (Exception e)
            {
                _logfile.WriteLine("  not downloaded. " + Environment.NewLine + e.Message);
                _logfile.Flush();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts a server certificate only when the policy check reported no errors, and logs the
        /// subject and error otherwise.
        /// </summary>
        private bool ValidateRemoteCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            if (error == SslPolicyErrors.None)
            {
                return true;
            }
            _logfile.WriteLine(String.Format("X509Certificate [{0}] Policy Error: '{1}'", cert.Subject, error.ToString()));
            return false;
        }

        /// <summary>
        /// Extracts every entry of the zip into the same folder; GetTxtFile then checks that the
        /// expected txt appeared.
        /// </summary>
        private Boolean UnCompressZipFile(String path, String zipFileName)
        {
            string sMes = "Decompressing " + zipFileName + " ...";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;
            Application.DoEvents();
            try
            {
                using (ZipFile zip = ZipFile.Read(Path.Combine(path, zipFileName)))
                {
                    zip.ExtractAll(path);
                }
            }
            catch
            {
                _logfile.WriteLine("  not decompressed.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one whitespace-separated daily text file and stores the selected column for each
        /// active pixel in _Value. Column 0 holds the date as YYYYMMDD, column 3 the pixel ID, and
        /// the combo item picks the value column. Returns false and logs on any read or parse
        /// failure, keeping any values already stored.
        /// </summary>
        private Boolean ReadRawData(String path, String txtFileName, int year)
        {
            string sMes = "Reading " + txtFileName + " ...";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;
            Application.DoEvents();

            // Value columns start at index 4; the default item 1 (RET) reads column 5.
            int column = comboBox_Items.SelectedIndex + 4;

            DateTime t1 = DateTime.Parse("1/1/" + year.ToString(), CultureInfo.InvariantCulture);
            // Day offset of 1 January of this year from _dateStart; for year 1986 and a start of
            // 1/1/1985 it is 365.
            long iTime = (long)Math.Round((t1.Subtract(_dateStart)).TotalDays);
            // s1 starts as this year's 1 January in YYYYMMDD form, so a file that starts on that
            // date keeps the offset above.
            string s1 = t1.Year.ToString() + t1.Month.ToString("00") + t1.Day.ToString("00");
            DateTime t = t1;

            long ilines = 0;
            long ibad = 0;
            char[] charSeparators = new char[] { ' ', '\t' };
            try
            {
                StreamReader reader = new System.IO.StreamReader(Path.Combine(path, txtFileName), System.Text.Encoding.Default, true);
                while (reader.Peek() != -1) //Keep reading until you reach the end of file
                {
                    string lineContent = reader.ReadLine();
                    string sLine = lineContent.Trim();
                    if (sLine.Length > 0)
                    {
                        string[] row = sLine.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                        // A header line is skipped before ilines is counted, so the next line is
                        // still handled as the first.
                        if (ilines == 0 && row[0].Equals("YYYYMMDD")) continue;
                        // A date that is not 8 characters long is only logged; the line is still
                        // processed.
                        if (row[0].Length != 8)
                        {
                            sMes = "Error while reading line " + (ilines + 1).ToString() + Environment.NewLine + sLine;

                            _logfile.WriteLine(sMes);
                        }
                        // Rows with the same date as the row before share a day offset; the time
                        // index moves only when the date changes.
                        if (s1.Equals(row[0], StringComparison.OrdinalIgnoreCase))
                        {

                        }
                        else
                        {
                            s1 = row[0];
                            // The first data row sets the offset from its own date, which handles
                            // files that do not begin on 1 January.
                            if (ilines == 0)
                            {
                                sMes = row[0].Substring(4, 2) + "/" + row[0].Substring(6, 2) + "/" + row[0].Substring(0, 4);
                                t = DateTime.Parse(sMes, CultureInfo.InvariantCulture);
                                iTime = (long)Math.Round((t.Subtract(_dateStart)).TotalDays);
                            }
                            else
                            {
                                // Later date changes add exactly one day, so the file is assumed
                                // to list consecutive days with rows grouped by date.
                                iTime++;
                            }
                        }

                        string sID = row[3];
                        long ID = long.Parse(sID);
                        // IDs outside the active range, or mapped to -1, belong to pixels not
                        // requested and are skipped.
                        if (_NIDsMin <= ID && ID <= _NIDsMax)
                        {
                            long j = _NIDsIndex[ID - _NIDsMin];
                            if (j > -1)
                            {
                                _Value[j, iTime] = float.Parse(row[column], CultureInfo.InvariantCulture);
                                // Despite its name, ibad counts values stored, which the log
                                // reports as values read.
                                ibad++;
                            }
                        }

                        ilines++;
                    }
                }
                reader.Close();
                _logfile.WriteLine("  " + ibad.ToString() + " values read.");
            }
            catch
            {
                _logfile.WriteLine("  not read.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes _Value as a csv with a "Date" column followed by one column per pixel ID, one row
        /// per day from _dateStart. Both the download and the processing step write through here.
        /// </summary>
        private Boolean SaveRawCsv(String path, String fileName)
        {
            string sMes = "Writing " + fileName + " ...";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;
            Application.DoEvents();
            _currentRegistration.VerifyCodeInFile();
            try
            {
                StreamWriter sw = new System.IO.StreamWriter(Path.Combine(path, fileName));
                sMes = "Date";
                for (int i = 0; i < _nIDs; i++)
                {
                    sMes = sMes + "," + _TIDs[i];
                }
                sw.WriteLine(sMes);
                for (int j = 0; j < _nT; j++)
                {
                    // Dates use the short date format of the current culture; ReadCsvFile parses
                    // them back with the same culture.
                    sMes = _dateStart.AddDays(j).ToShortDateString();
                    for (int i = 0; i < _nIDs; i++)
                    {
                        sMes = sMes + ",";
                        // Without full functionality only the first pixel's column has values; the
                        // others are written as _NoData.
                        if (i == 0 || _currentRegistration.OkFullFunctionality)
                        {
                            sMes = sMes + _Value[i, j].ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            sMes = sMes + _NoData.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                    sw.WriteLine(sMes);
                }
                sw.Close();
                sMes = _nT + " steps for each of the " + _nIDs + " Pixels written.";
                _logfile.WriteLine(sMes);
                toolStripStatusLabel1.Text = sMes;
                // The trial message appears only when more than one pixel was limited.
                if (_nIDs > 1 && !_currentRegistration.OkFullFunctionality)
                {
                    sMes = "Only the time series for the first Pixel ID is saved.";
                    if (!_quietMode)
                    MessageBox.Show(sMes, "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _logfile.WriteLine(sMes);
                }
            }
            catch
            {
                _logfile.WriteLine("  not written.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes a file from the selected input folder; a failure is logged as a warning and the
        /// run goes on.
        /// </summary>
        private void DeleteFile(String sFileName)
        {
            try
            {
                System.IO.File.Delete(Path.Combine(comboBox_PathIn.Text, sFileName));
            }
            catch (System.Exception)
            {
                _logfile.WriteLine("  Warning: Deleting file '" + sFileName + "' failed.");
            }
        }

        /// <summary>
        /// Lets the user pick a csv from the Processing tab, starting in the selected csv folder,
        /// then records its folder and adds it to the path lists.
        /// </summary>
        private void button_Filecsv_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            String sMes;

            if (comboBox_PathCsv.SelectedIndex >= 0 && comboBox_PathCsv.Items.Count > 0)
            {
                openFileDialog_FileCsv.InitialDirectory = comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString();
            }
            else if (openFileDialog_FileCsv.InitialDirectory.Length == 0 && _currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileCsv.InitialDirectory = _currentRegistration.FilePath[3];
            }
            if (textBox_NameCsv.Text.Length > 0)
            {
                openFileDialog_FileCsv.FileName = textBox_NameCsv.Text;
            }
            else
            {
                openFileDialog_FileCsv.FileName = "*.csv";
            }

            sMes = "Opening a csv file ...";
            toolStripStatusLabel1.Text = sMes;
            _logfile.WriteLine(sMes);

            if (openFileDialog_FileCsv.ShowDialog() != DialogResult.Cancel)
            {
                String Path = System.IO.Path.GetDirectoryName(openFileDialog_FileCsv.FileName);
                // Changing this name raises textBox_Namecsv_TextChanged, which sets the output
                // name and enables processing.
                textBox_NameCsv.Text = System.IO.Path.GetFileName(openFileDialog_FileCsv.FileName);
                _currentRegistration.FilePath[2] = Path;

                if (openFileDialog_FileRaw.InitialDirectory.Length == 0) openFileDialog_FileRaw.InitialDirectory = Path;

                if (_logfile != null)
                {
                    _logfile.WriteLine("csv file name: " + textBox_NameCsv.Text);
                    _logfile.WriteLine("File path: " + Path);
                }

                // op 1 makes the csv combo select this folder while the input combo keeps its own.
                updateComboBox_Path(Path, 1);
                toolStripStatusLabel1.Text = "";
            }
            else if (textBox_NameCsv.Text.Trim().Length == 0)
            { toolStripStatusLabel1.Text = "Input file not read."; }
            else
            { toolStripStatusLabel1.Text = ""; }

            _okChanging = false;
        }

        private void numericUpDown_yStart_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_yStart.Value > numericUpDown_yEnd.Value)
            {
                numericUpDown_yStart.Value = numericUpDown_yEnd.Value;
            }
        }

        private void numericUpDown_yEnd_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_yStart.Value > numericUpDown_yEnd.Value)
            {
                numericUpDown_yEnd.Value = numericUpDown_yStart.Value;
            }

        }

        /// <summary>
        /// Names the processed output after the input csv; "data.csv" gives "data_processed.csv",
        /// and a name without a dot, or starting with one, gives just "processed.csv".
        /// </summary>
        private void textBox_Namecsv_TextChanged(object sender, EventArgs e)
        {
            int i = textBox_NameCsv.Text.LastIndexOf('.');
            string s;
            if (i > 0)
            {
                s = textBox_NameCsv.Text.Substring(0, i) + "_";
            }
            else
            {
                s = "";
            }
            s = s + "processed.csv";
            textBox_outcsv2.Text = s;

            // Processing is enabled here, never disabled, once a non-blank name is set.
            if (textBox_NameCsv.Text.Trim().Length > 0)
            {
                button_process.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the cleaning steps on the chosen csv in order: read, fit to the chosen years, fill
        /// short gaps, fill the rest from day-of-year averages, save. Resampling first makes the
        /// series start on 1 January, which the day-of-year averaging needs, and interpolating
        /// before extrapolating lets short gaps be filled from neighbouring days first.
        /// </summary>
        private void button_process_Click(object sender, EventArgs e)
        {
            tabControl1.Enabled = false;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            // Opens the log again in the csv folder, named after the csv file.
            _logfile.Open(comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(), textBox_NameCsv.Text, "Log file created by GOES_USGS_download.exe");
            _logfile.WriteLine("Options:");
            _logfile.WriteLine("Output year period: " + numericUpDown_yStart.Value + " - " + numericUpDown_yEnd.Value);
            if (checkBoxInterp.Checked) _logfile.WriteLine("Interpolation Gaps up to " + numericUpDown_MaxDays.Value + " days");
            if (checkBoxExtrap.Checked) _logfile.WriteLine("Use Julian Day Average for Large Interpolations and Extrapolations");
            _logfile.WriteLine("output csv file name: " + textBox_outcsv2.Text);

            if (ReadCsvFile())
            {
                ResampleDatePeriod();
                if (checkBoxInterp.Checked)
                {
                    InterpolateValues();
                    toolStripProgressBar1.Value = 33;
                    Application.DoEvents();
                }
                if (checkBoxExtrap.Checked)
                {
                    ExtrapolateValues();
                    toolStripProgressBar1.Value = 67;
                    Application.DoEvents();
                }

                // The output is written to the same folder as the input csv.
                SaveRawCsv(comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(), textBox_outcsv2.Text);
            }
            toolStripProgressBar1.Value = 100;
            Application.DoEvents();
            tabControl1.Enabled = true;

            if (!_quietMode) _logfile.Display();
            _UT.nExecutions++;
        }

        /// <summary>
        /// Loads a csv written by SaveRawCsv into the shared fields, replacing any pixel list
        /// loaded for download. The header row gives the pixel IDs; each later row must hold a date
        /// plus one value per pixel. Returns false, after a logged and shown message, on a bad row
        /// or if the row count does not match one row per day between the first and last dates.
        /// </summary>
        private Boolean ReadCsvFile()
        {
            string sMes = "Reading " + textBox_NameCsv.Text + " ...";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;
            Application.DoEvents();

            long nlines = 50000;
            string[] row = ReadTextFile(comboBox_PathCsv.Items[comboBox_PathCsv.SelectedIndex].ToString(), textBox_NameCsv.Text, ref nlines);
            sMes = nlines.ToString() + " rows read from file.";
            _logfile.WriteLine(sMes);
            toolStripStatusLabel1.Text = sMes;

            String[] header;
            if (nlines == 0) return false;

            // The header line is not a time step, so a file of 731 non-blank lines holds 730 days.
            _nT = nlines - 1;
            header = row[0].Split(new char[] { ',' });
            _nIDs = header.Length - 1;
            sMes = "Dimension= " + _nT + " time steps X " + _nIDs + " Pixel IDs";
            _logfile.WriteLine(sMes);
            if (_nT < 1 || _nIDs < 1) return false;

            _NIDs = new long[_nIDs];
            _TIDs = new String[_nIDs];
            _CIDs = new String[_nIDs];
            for (long i = 0; i < _nIDs; i++)
            {
                // The header's first cell ("Date") is skipped; every other cell must parse as a
                // whole number or the call throws.
                _NIDs[i] = long.Parse(header[i + 1]);
                _TIDs[i] = _NIDs[i].ToString();
                _CIDs[i] = "";
            }

            _Value = new float[_nIDs, _nT];
            for (long itime = 0; itime < _nT; itime++)
            {
                header = row[itime + 1].Split(new char[] { ',' });
                if (header.Length != _nIDs + 1)
                {
                    sMes = "Error at line " + (itime + 1).ToString() + Environment.NewLine +
                   "Number of columns= " + header.Length.ToString() + " != " + (_nIDs + 1).ToString();

                    _logfile.WriteLine(sMes);
                    if (!_quietMode)
                    MessageBox.Show(sMes, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
                try
                {
                    // Only the first and last rows' dates are kept; rows between are assumed to be
                    // consecutive days, which the check below verifies by count only.
                    if (itime == 0)
                    {
                        _dateStart = DateTime.Parse(header[0]);
                    }
                    else if (itime == _nT - 1)
                    {
                        _dateEnd = DateTime.Parse(header[0]);
                    }

                    for (long i = 0; i < _nIDs; i++)
                    {
                        _Value[i, itime] = float.Parse(header[i + 1], CultureInfo.InvariantCulture);
                    }
                }
                catch
                {
                    sMes = "Error while parsing line " + (itime + 1).ToString() + Environment.NewLine + row[itime + 1];
                    _logfile.WriteLine(sMes);
                    if (!_quietMode) MessageBox.Show(sMes, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // For 1/1/1985 to 12/31/1986 this gives 730, matching a file with 730 data rows.
            long nTtmp = (long)Math.Round((_dateEnd.Subtract(_dateStart)).TotalDays) + 1;
            if (nTtmp != _nT)
            {
                sMes = "Number of time steps in file = " + nTtmp + "," + Environment.NewLine +
                    "which do not correspond to daily time steps " + Environment.NewLine +
                    " from " + _dateStart.ToString() + " to " + _dateEnd.ToString() + "." + Environment.NewLine +
                    "Please, specify a csv file from the downloaded daily data.";
                _logfile.WriteLine(sMes);
                if (!_quietMode)
                    MessageBox.Show(sMes, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fits _Value to 1 January of the start year through 31 December of the end year chosen in
        /// the controls. Days in the new range that the loaded data covers are copied; days outside
        /// it become _NoData, so the range can be cut or extended at either end.
        /// </summary>
        private void ResampleDatePeriod()
        {
            DateTime dateStartNew = DateTime.Parse("1/1/" + numericUpDown_yStart.Value, CultureInfo.InvariantCulture);
            DateTime dateEndNew = DateTime.Parse("12/31/" + numericUpDown_yEnd.Value, CultureInfo.InvariantCulture);
            long ntnew = (long)Math.Round((dateEndNew.Subtract(dateStartNew)).TotalDays) + 1;
            float[,] NewValues = new float[_nIDs, ntnew];
            // Offset of the new start inside the old series; it is negative when the new range
            // starts earlier, for example -366 for a start of 1984 against data from 1985, leaving
            // the first 366 new days empty.
            long iStart = (long)Math.Round((dateStartNew.Subtract(_dateStart)).TotalDays);
            _logfile.WriteLine("Resampling the time series data from " + _nT + " to " + ntnew + " time steps ...");
            for (long j = 0; j < ntnew; j++)
            {
                // okI is tested for every new day because iStart moves through the old series one
                // day at a time.
                bool okI = iStart >= 0 && iStart <= _nT - 1;
                for (long i = 0; i < _nIDs; i++)
                {
                    if (okI)
                    {
                        NewValues[i, j] = _Value[i, iStart];
                    }
                    else
                    {
                        NewValues[i, j] = _NoData;
                    }
                }
                iStart++;
            }
            // Replaces the shared dates, length and grid, so later steps see only the resampled
            // series.
            _dateStart = dateStartNew;
            _dateEnd = dateEndNew;
            _nT = ntnew;
            _Value = NewValues;
        }

        /// <summary>
        /// For each pixel, fills runs of _NoData that lie between two valid days and are no longer
        /// than the day limit, using Math0D.Interpolate with the two valid neighbours. Gaps before
        /// the first or after the last valid day are left for ExtrapolateValues.
        /// </summary>
        private void InterpolateValues()
        {
            _logfile.WriteLine("Interpolating No Data values ...");
            long icountI = 0;

            for (long j = 0; j < _nIDs; j++)
            {
                // Find first valid data
                long i1 = 0;
                // i1 starts at the first valid day; pixels with no valid day at all are skipped.
                while (i1 < _nT && _Value[j, i1] == _NoData)
                {
                    i1++;
                }
                if (i1 < _nT)
                {
                    for (long i = 0; i < _nT; i++)
                    {
                        if (_Value[j, i] != _NoData)
                        {
                            // i2 is the next valid day after i1; the missing run between them has
                            // i2 - i1 - 1 days. Example: i1 = 10, i2 = 14 fills days 11 to 13 if
                            // the limit is 3 or more.
                            long i2 = i;

                            // Interpolate if break is > 1 day and not longer > nMaxDays
                            if (i2 - i1 > 1 && (i2 - i1 - 1 <= numericUpDown_MaxDays.Value))
                            {
                                for (long ii1 = i1 + 1; ii1 < i2; ii1++)
                                {
                                    _Value[j, ii1] = Math0D.Interpolate(ii1, i1, _Value[j, i1], i2, _Value[j, i2]);
                                    icountI++;
                                }
                            }
                            // The valid day becomes the left end of the next gap whether or not
                            // this gap was filled.
                            i1 = i2;
                        }
                    }
                }
            }
            // The per-pixel figure uses integer division, so it is rounded down.
            _logfile.WriteLine("  " + icountI + " values interpolated. This is " + (icountI / _nIDs).ToString() + " values per Pixel ID.");
        }

        /// <summary>
        /// Fills every remaining _NoData cell with that pixel's average for the same day of year
        /// across all years. It assumes _dateStart is 1 January, which ResampleDatePeriod sets, so
        /// that jday counts days from 0 on 1 January.
        /// </summary>
        private void ExtrapolateValues()
        {
            _logfile.WriteLine("Extrapolating No Data values ...");
            // 366 slots leave room for 31 December of leap years; in other years 31 December falls
            // in slot 364.
            float[,] jday_Values = new float[_nIDs, 366];
            int[,] jday_count = new int[_nIDs, 366];
            int jday = 0;
            int year1 = _dateStart.Year;
            for (long i = 0; i < _nT; i++)
            {
                int year = _dateStart.AddDays(i).Year;
                // The day index goes back to 0 whenever the calendar year changes.
                if (year > year1)
                {
                    jday = 0;
                    year1 = year;
                }
                for (long j = 0; j < _nIDs; j++)
                {
                    if (_Value[j, i] != _NoData)
                    {
                        // Sums only valid values and counts them, so each average uses only the
                        // years that had data on that day.
                        jday_Values[j, jday] += _Value[j, i];
                        jday_count[j, jday]++;
                    }
                }
                jday++;
            }
            for (int jd = 0; jd < 366; jd++)
            {
                for (long j = 0; j < _nIDs; j++)
                {
                    if (jday_count[j, jd] > 0)
                    {
                        jday_Values[j, jd] /= jday_count[j, jd];
                    }
                    else
                    {
                        // A day of year with no data in any year stays _NoData, and cells filled
                        // from it below remain missing.
                        jday_Values[j, jd] = _NoData;
                    }
                }
            }

            jday = 0;
            year1 = _dateStart.Year;
            long icountE = 0;
            for (long i = 0; i < _nT; i++)
            {
                int year = _dateStart.AddDays(i).Year;
                if (year > year1)
                {
                    jday = 0;
                    year1 = year;
                }
                for (long j = 0; j < _nIDs; j++)
                {
                    if (_Value[j, i] == _NoData)
                    {
                        // The count includes cells filled with _NoData from days that never had
                        // data.
                        _Value[j, i] = jday_Values[j, jday];
                        icountE++;
                    }
                }

                jday++;
            }
            _logfile.WriteLine("  " + icountE + " values extrapolated. This is " + (icountE / _nIDs).ToString() + " values per Pixel ID.");
        }

        /// <summary>
        /// Reads up to nlines non-blank lines and returns them at the start of an array of the
        /// requested size; nlines comes back as the count read, or 0 when the file cannot be opened
        /// or read. Callers use nlines, not the array length, because unused slots stay null.
        /// </summary>
        private String[] ReadTextFile(String path, String fileName, ref long nlines)
        {
            String[] data = new String[nlines];

            int iLines = 0;
            try
            {
                StreamReader reader = new System.IO.StreamReader(Path.Combine(path, fileName), System.Text.Encoding.Default, true);

                while (reader.Peek() != -1 && iLines < nlines) //Keep reading until you reach the end of file or nlines were read
                {
                    string lineContent = reader.ReadLine();
                    if (lineContent.Trim().Length > 0)
                    {
                        data[iLines] = lineContent;
                        iLines++;
                    }
                }
                reader.Close();
                nlines = iLines;
            }
            catch
            {
                string sMes = "Unable to read file " + Environment.NewLine + fileName;
                _logfile.WriteLine(sMes);
                if (!_quietMode) MessageBox.Show(sMes, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                nlines = 0;
            }

            return data;
        }

        /// <summary>
        /// A path picked by the user clears the file name and opens the file dialog in that folder;
        /// changes made by code are ignored while _okChanging is set.
        /// </summary>
        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameRaw.Text = "";
                button_FileRaw_Click(null, null);
            }
        }

        /// <summary>
        /// Same as the input combo handler, for the csv folder and dialog.
        /// </summary>
        private void comboBox_PathCsv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameCsv.Text = "";
                button_Filecsv_Click(null, null);
            }
        }

        /// <summary>
        /// Runs on every close, including the automatic close after an unattended run.
        /// </summary>
        private void FormGOES_USGS_download_FormClosing(object sender, FormClosingEventArgs e)
        {
            _UT.Record();

        }

        /// <summary>
        /// Only sets the flag; the download loop checks it between files and stops there.
        /// </summary>
        private void FormGOES_USGS_download_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }
        }
    }
}
