/*
 * Drives a window that reads two sets of HTML graph files, pairs graphs of set 1 with graphs of
 * set 2, and writes a combined set with optional period, file-size, page-break and height
 * settings. Picking a file for either set reads the set from that file's folder into _MSHE1 or
 * _MSHE2. GetMSHE12 then rebuilds the combined set _MSHE12 from whichever inputs read without
 * errors, using the match array _MI. The Cross Walk grid and its combo box let the user edit _MI
 * by hand. The date up-downs clamp each other so the start does not pass the end. The _okChanging
 * flag must be set around programmatic control changes so the change handlers do not re-enter;
 * with command-line arguments the form loads, combines and closes without user input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvnoMex
{
    public partial class Form_HtmlCombine : Form
    {
        #region Constants
        private const int _nMaxFree = 1;
        #endregion

        #region Class Fields
        /// <summary>
        /// FilePath holds three folders: index 0 the executable's folder, index 1 the folder of the
        /// last file picked for either set, index 2 the folder from Registration that the file
        /// dialog falls back to.
        /// </summary>
        private Registration _currentRegistration;
        private UsageTracking _UT;
        private FilePathList _pathList;
        /// <summary>
        /// Set true while code changes combo boxes, grid rows or date up-downs; the
        /// SelectedIndexChanged, SelectionChanged and ValueChanged handlers do nothing while it is
        /// set, which stops a programmatic change from reopening the file dialog or re-clamping
        /// dates.
        /// </summary>
        private bool _okChanging;
        private Log _logfile;
        /// <summary>
        /// Input sets 1 and 2; each is replaced whole when a file for that set is picked.
        /// </summary>
        private MSHEhtml _MSHE1;
        private MSHEhtml _MSHE2;
        /// <summary>
        /// Combined output, reassigned by GetMSHE12 whenever the inputs or the pairing change, and
        /// modified in place by the options in button_Combine_Click.
        /// </summary>
        private MSHEhtml _MSHE12;
        /// <summary>
        /// Pairing array: entry i below _MSHE1.nGraphs holds the set-2 index paired with set-1
        /// graph i, or -1; entry _MSHE1.nGraphs + k holds k when set-2 graph k is unpaired and -1
        /// when it is paired. Null means the pairing must be recomputed by MatchTo.
        /// </summary>
        private int[] _MI;
        /// <summary>
        /// True when started with arguments; the log window is then never shown.
        /// </summary>
        private bool _quietMode;
        /// <summary>
        /// Set by the Escape key and polled by abortOnEscape between combine steps.
        /// </summary>
        private bool _okEscPressed;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        ///     Fill form with form components and initialize the class fields.
        /// </summary>
        public Form_HtmlCombine(string[] args)
        {
            InitializeComponent();
            // Held true through the path combo setup so filling the combo boxes does not fire
            // their handlers, which would open the file dialog.
            _okChanging = true;
            this.ActiveControl = button_FileIn1;

            _currentRegistration = new Registration("HtmlCombine");
            _currentRegistration.FilePath = new string[3];
            _currentRegistration.FilePath[0] =
                System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[2] =
                Registration.GetGartenixToolboxPath();

            _UT = new UsageTracking(_currentRegistration.MacAddress,
                _currentRegistration.ToolName[0],
                _currentRegistration.FilePath[2]);

            _currentRegistration.VerifyCodeInFile();

            _logfile = new Log();

            _pathList = new FilePathList();
            // Op -1 marks the start-up call, in which neither set's combo gets priority.
            updateComboBox_Path(_currentRegistration.FilePath[2], -1);

            _okChanging = false;

            // Empty sets make OkMSHE false for both, so GetMSHE12 leaves Combine disabled and
            // gives _MSHE12 an empty set.
            _MSHE1 = new MSHEhtml();
            _MSHE2 = new MSHEhtml();
            _MI = null;
            GetMSHE12(false);

            // Called with null arguments only to make the dependent up-downs' enabled state match
            // their check boxes; the period handler runs after GetMSHE12, so it decides the final
            // state of the Set from Html files button.
            checkBox_Period_CheckedChanged(null, null);
            checkBox_NoGraphsPerFile_CheckedChanged(null, null);
            checkBox_PageBreak_CheckedChanged(null, null);
            checkBox_Height_CheckedChanged(null, null);

            _okEscPressed = false;

            // Make action if .exe called with two input arguments for input html files 
            // i.e. combine html and close form
            if ((_quietMode = args.Length > 0))
            {
                // The first argument names a file of set 1 and an optional second one a file of
                // set 2; the string overloads skip the dialog. Page breaks at the up-down's
                // current value, a height of 600 and blank-line removal are then forced on before
                // combining.
                button_FileIn1_Click(args[0]);
                if (args.Length > 1) button_FileIn2_Click(args[1]);
                checkBox_PageBreak.Checked = true;
                checkBox_Height.Checked = true;
                numericUpDown_Height.Value = 600;
                checkBox_SupressBlankLinesAndRef.Checked = true;
                button_Combine_Click(null, null);
                // Close is attached to Load, so the form shuts as soon as it is shown; the combine
                // has already finished by then.
                Load += delegate { Close(); };
            }
        }
        #endregion

        #region Event-Handling Methods
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout f = new FormAbout(_currentRegistration, "Tool to Combine MIKE SHE HTML Files");
            f.ShowDialog();
        }

        /// <summary>
        /// Refreshes both path combo boxes from the shared FilePathList after filePath is added. Op
        /// 0 makes filePath set 1's selection and op 1 set 2's. The other combo keeps its previous
        /// selection unless its file name box is empty, in which case it also moves to filePath.
        /// Example: op 0 while set 2 already has a name moves set 1 to the new folder and leaves
        /// set 2 on its old one.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] items = _pathList.updatePathList(filePath);
            string selItem;
            // An empty list is the start-up case, and both combos are just cleared.
            if (items.Length > 0)
            {
                selItem = "";
                // Set output path:
                if (op == 0 || textBox_NameIn1.Text.Length == 0)
                    selItem = filePath;
                else
                    selItem = ((comboBox_PathIn1.SelectedIndex == -1) ? "" :
                         comboBox_PathIn1.Items[comboBox_PathIn1.SelectedIndex].ToString());

                comboBox_PathIn1.Items.Clear();
                comboBox_PathIn1.Items.AddRange(_pathList.updatePathList(filePath));
                if (_pathList.maxWidth > 0)
                    comboBox_PathIn1.DropDownWidth = _pathList.maxWidth;

                // The remembered text is looked up again because clearing and refilling the items
                // drops the old selection.
                comboBox_PathIn1.SelectedIndex = _pathList.GetIndex(selItem);

                // Set output path:
                if (op == 1 || textBox_NameIn2.Text.Length == 0)
                    selItem = filePath;
                else
                    selItem = ((comboBox_PathIn2.SelectedIndex == -1) ? "" :
                        comboBox_PathIn2.Items[comboBox_PathIn2.SelectedIndex].ToString());

                comboBox_PathIn2.Items.Clear();
                comboBox_PathIn2.Items.AddRange(_pathList.updatePathList(filePath));
                if (_pathList.maxWidth > 0)
                    comboBox_PathIn2.DropDownWidth = _pathList.maxWidth;

                comboBox_PathIn2.SelectedIndex = _pathList.GetIndex(selItem);
            }
            else
            {
                // Init case
                comboBox_PathIn1.Items.Clear();
                comboBox_PathIn2.Items.Clear();
            }
            return;
        }

        /// <summary>
        /// Opens the file dialog in the folder selected for set 1, or in FilePath[2] when none is
        /// selected, preset with the current file name or *.html. A confirmed choice goes to the
        /// string overload, which does the reading. The path combo also raises this after clearing
        /// the name box.
        /// </summary>
        private void button_FileIn1_Click(object sender, EventArgs e)
        {
            _okChanging = true;

            bool okOK;
            string msg;

            okOK = comboBox_PathIn1.SelectedIndex >= 0 &&
                comboBox_PathIn1.Items.Count > 0;
            if (okOK)
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn1.Items[comboBox_PathIn1.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[2];
            }

            openFileDialog_FileIn.FileName = textBox_NameIn1.Text.Length > 0 ? textBox_NameIn1.Text : "*.html";

            msg = "Opening html file ...";
            toolStripStatusLabel_Html.Text = msg;
            toolStripProgressBar_Html.Value = 0;
            openFileDialog_FileIn.DefaultExt = ".html";
            okOK = openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel;
            if (okOK)
            {
                button_FileIn1_Click(openFileDialog_FileIn.FileName);
            }
            else
            {
                msg = "Input html file operation canceled";
                toolStripStatusLabel_Html.Text = msg;
            }

            // Runs on both outcomes so counts, labels and button states reflect the sets even
            // after a cancel.
            GetMSHE12(true);
            _okChanging = false;
            return;
        }

        /// <summary>
        /// Reads set 1 from the folder of filename without a dialog; used after the dialog and at
        /// command-line start. A missing file, null included, keeps the old set and reports the
        /// operation as canceled.
        /// </summary>
        private void button_FileIn1_Click(string filename)
        {
            _okChanging = true;

            bool okOK;
            string msg, filname, path;

            okOK = comboBox_PathIn1.SelectedIndex >= 0 &&
                comboBox_PathIn1.Items.Count > 0;
            if (okOK)
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn1.Items[comboBox_PathIn1.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[2];
            }

            openFileDialog_FileIn.FileName = filename;

            msg = "Opening html file ...";
            toolStripStatusLabel_Html.Text = msg;
            toolStripProgressBar_Html.Value = 0;
            openFileDialog_FileIn.DefaultExt = ".html";
            okOK = System.IO.File.Exists(filename);
            if (okOK)
            {
                filname = System.IO.Path.GetFileName(filename);
                path = System.IO.Path.GetDirectoryName(filename);

                // Op 0 makes this folder set 1's selection; _okChanging is already true, so the
                // combo's handler does not call back into this method.
                updateComboBox_Path(path, 0);
                textBox_NameIn1.Text = filname;

                _currentRegistration.FilePath[1] = path;
                // Set 1 always starts a new log in the input folder, named after the picked file;
                // set 2 only reuses an open log.
                _logfile.Open(path, filname, "Log file created by HtmlCombine.exe");
                _logfile.WriteLine("Reading of Html files for set 1 ...");
                _logfile.WriteLine(label_PathIn1.Text + path);
                toolStripStatusLabel_Html.Text = "Input file specified.";
                // The set is built from the folder path alone; the file name only serves the log
                // and the name box.
                _MSHE1 = new MSHEhtml(path);
                _logfile.WriteLine(_MSHE1.sMessages);
                if (_MSHE1.okErrors)
                {
                    _logfile.WriteLine(_MSHE1.ToStringS());
                    msg = "Error(s) while reading Html files for set 1";
                }
                else
                {
                    msg = "Successful reading of Html files for set 1";
                    toolStripProgressBar_Html.Value = toolStripProgressBar_Html.Maximum;
                    // A new set invalidates the old pairing, so _MI is cleared and GetMSHE12 asks
                    // MatchTo for a new one. After a failed read _MI is kept, but OkMSHE rejects
                    // that set anyway.
                    _MI = null;
                }
                if (!_quietMode) _logfile.Display();
                toolStripStatusLabel_Html.Text = msg;
            }
            else
            {
                msg = "Input html file operation canceled";
                toolStripStatusLabel_Html.Text = msg;
            }
            GetMSHE12(true);
            _okChanging = false;
            return;
        }

        /// <summary>
        /// Same steps as the set 1 dialog, against set 2's combo box and name box.
        /// </summary>
        private void button_FileIn2_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            bool okOK;
            string msg;

            okOK = comboBox_PathIn2.SelectedIndex >= 0 &&
                comboBox_PathIn2.Items.Count > 0;
            if (okOK)
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn2.Items[comboBox_PathIn2.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[2];
            }

            openFileDialog_FileIn.FileName = textBox_NameIn2.Text.Length > 0 ? textBox_NameIn2.Text : "*.html";
            
            msg = "Opening html file ...";
            toolStripStatusLabel_Html.Text = msg;
            toolStripProgressBar_Html.Value = 0;
            openFileDialog_FileIn.DefaultExt = ".html";
            okOK = openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel;
            if (okOK)
            {
                button_FileIn2_Click(openFileDialog_FileIn.FileName);
            }
            else
            {
                msg = "Input html file operation canceled";
                toolStripStatusLabel_Html.Text = msg;
            }

            GetMSHE12(true);
            _okChanging = false;
            return;
        }

        /// <summary>
        /// Reads set 2 like the set 1 overload, except that op 1 gives set 2's combo the new folder
        /// and a log is opened only if none is open. A run that loads both sets therefore writes
        /// one log.
        /// </summary>
        private void button_FileIn2_Click(string filename)
        {
            _okChanging = true;

            bool okOK;
            string msg, filname, path;

            okOK = comboBox_PathIn2.SelectedIndex >= 0 &&
                comboBox_PathIn2.Items.Count > 0;
            if (okOK)
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn2.Items[comboBox_PathIn2.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[2];
            }

            openFileDialog_FileIn.FileName = filename;

            msg = "Opening html file ...";
            toolStripStatusLabel_Html.Text = msg;
            toolStripProgressBar_Html.Value = 0;
            openFileDialog_FileIn.DefaultExt = ".html";
            okOK = System.IO.File.Exists(filename);
            if (okOK)
            {
                filname = System.IO.Path.GetFileName(filename);
                path = System.IO.Path.GetDirectoryName(filename);

                updateComboBox_Path(path, 1);
                textBox_NameIn2.Text = filname;

                _currentRegistration.FilePath[1] = path;
                okOK = !_logfile.IsOpen();
                if (okOK) _logfile.Open(path, filname, "Log file created by HtmlCombine.exe");
                _logfile.WriteLine("Reading of Html files for set 2 ...");
                _logfile.WriteLine(label_PathIn2.Text + path);
                toolStripStatusLabel_Html.Text = "Input file specified.";
                _MSHE2 = new MSHEhtml(path);
                _logfile.WriteLine(_MSHE2.sMessages);
                if (_MSHE2.okErrors)
                {
                    _logfile.WriteLine(_MSHE2.ToStringS());
                    msg = "Error(s) while reading Html files for set 2";
                }
                else
                {
                    msg = "Successful reading of Html files for set 2";
                    toolStripProgressBar_Html.Value = toolStripProgressBar_Html.Maximum;
                    _MI = null;
                }
                if (!_quietMode) _logfile.Display();
                toolStripStatusLabel_Html.Text = msg;
            }
            else
            {
                msg = "Input html file operation canceled";
                toolStripStatusLabel_Html.Text = msg;
            }
            GetMSHE12(true);
            _okChanging = false;
            return;
        }

        /// <summary>
        /// Rebuilds _MSHE12 from the inputs that pass OkMSHE and refreshes the counts on the first
        /// tab. With both usable it combines them through _MI, calling MatchTo only when _MI is
        /// null so hand edits survive. With one usable it copies that set and appends _rewritten to
        /// its folder, e.g. out becomes out_rewritten, so output does not land in the input folder.
        /// With none it uses an empty set.
        /// </summary>
        private void GetMSHE12(bool okDisplay)
        {
            bool okDisplayOld = button_PeriodFromHtml.Enabled;
            button_PeriodFromHtml.Enabled = OkMSHE(1) || OkMSHE(2);
            button_Combine.Enabled = button_PeriodFromHtml.Enabled;
            // The first time either set becomes usable the period up-downs are filled from the
            // graphs; later reloads leave a period the user may have edited.
            if (!okDisplayOld && button_PeriodFromHtml.Enabled)
                button_PeriodFromHtml_Click(null, null);

            int no = 0;
            int i;
            if (OkMSHE(1) && OkMSHE(2))
            {
                if (_MI == null) _MI = _MSHE1.MatchTo(_MSHE2);
                _MSHE12 = _MSHE1.CombineTo(_MSHE2, _MI);
                // True logs the combine messages and rebuilds the grid; false only counts pairs,
                // leaving the grid and its selection as they are.
                if (okDisplay)
                {
                    // display
                    _logfile.WriteLine(_MSHE12.sMessages);
                    if (!_quietMode) _logfile.Display();

                    // number no of matching graphs
                    no = PopulateTable();
                }
                else
                {
                    // number no of matching graphs
                    no = 0;
                    // Only the first nGraphs entries of _MI hold set-1 pairings, and any value
                    // above -1 counts as a match.
                    for (i = 0; i < _MSHE1.nGraphs; i++)
                        if (_MI[i] > -1) no++;
                }
            }
            else if (OkMSHE(1))
            {
                _MSHE12 = _MSHE1.Copy();
                _MSHE12.pathHtmlFiles += "_rewritten";
            }
            else if (OkMSHE(2))
            {
                _MSHE12 = _MSHE2.Copy();
                _MSHE12.pathHtmlFiles += "_rewritten";
            }
            else
            {
                _MSHE12 = new MSHEhtml();
            }

            // set label and display with textboxes
            textBox_nTotal1.Text = _MSHE1.nGraphs.ToString();
            label_nTotal1e.Text = getLabel(_MSHE1);
            textBox_nTotal2.Text = _MSHE2.nGraphs.ToString();
            label_nTotal2e.Text = getLabel(_MSHE2);
            textBox_nMatching.Text = no.ToString();
            textBox_nTotalOut.Text = _MSHE12.nGraphs.ToString();
        }

        /// <summary>
        /// Fills one grid row per set-1 graph with its title and the paired set-2 title, or blank,
        /// and returns the number of pairs. The combo box gets a blank entry first, so combo index
        /// j stands for set-2 graph j - 1 and index 0 for no pair. _okChanging keeps
        /// SelectionChanged quiet while rows are rebuilt.
        /// </summary>
        private int PopulateTable()
        {
            _okChanging = true;
            int noNonBlank = 0;
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.Add(_MSHE1.nGraphs);
            for (int i = 0; i < _MSHE1.nGraphs; i++)
            {
                dataGridView1.Rows[i].Cells[0].Value = _MSHE1.graphTitle1[i];
                dataGridView1.Rows[i].Cells[1].Value = _MI[i] > -1 ? _MSHE2.graphTitle1[_MI[i]] : "";
                if (_MI[i] > -1) noNonBlank++;
            }
            comboBox_setHtml2.Items.Clear();
            comboBox_setHtml2.Items.Add("");
            for (int j = 0; j < _MSHE2.nGraphs; j++)
                comboBox_setHtml2.Items.Add(_MSHE2.graphTitle1[j]);
            _okChanging = false;
            return noNonBlank;
        }

        /// <summary>
        /// Applies the user's choice to the selected row: _MI[i] gets the set-2 index, or -1 for
        /// the blank entry. The tail of _MI is then rebuilt from which set-2 graphs are paired.
        /// Example with 3 set-1 and 2 set-2 graphs and no other pairs: picking combo entry 2 for
        /// row 0 gives _MI[0] = 1, marks set-2 graph 1 as paired, and sets _MI[3] = 0 and _MI[4] =
        /// -1.
        /// </summary>
        private void comboBox_setHtml2_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            int i, j;
            bool[] matched;
            int k;

            if (!_okChanging)
            {
                // Set before the grid cell is written so the change does not loop back through
                // SelectionChanged.
                _okChanging = true;
                i = dataGridView1.SelectedCells[0].RowIndex;
                j = comboBox_setHtml2.SelectedIndex;
                if ((i > -1) && (j > -1))
                {
                    dataGridView1.Rows[i].Cells[1].Value = comboBox_setHtml2.Items[j].ToString();
                    _MI[i] = j != 0 ? j - 1 : -1;
                    matched = new bool[_MSHE2.nGraphs];
                    for (k = 0; k < _MSHE1.nGraphs; k++)
                    {
                        if (_MI[k] > -1)
                        {
                            matched[_MI[k]] = true;
                        }
                    }
                    for (k = 0; k < _MSHE2.nGraphs; k++)
                    {
                        _MI[_MSHE1.nGraphs + k] = matched[k] ? -1 : k;
                    }
                    // False keeps the grid and its selection and only recounts pairs.
                    GetMSHE12(false);
                }
                _okChanging = false;
            }
        }

        /// <summary>
        /// Moves the combo box to the entry whose text equals the selected row's set-2 title,
        /// ignoring case. The first match wins when titles repeat, and a title found nowhere
        /// selects the blank entry 0. Because _okChanging is set, the combo's own handler ignores
        /// this change and _MI stays as it is.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            int i;
            string seltitle;
            bool found;
            int j;
            string listitem;

            if (!_okChanging)
            {
                _okChanging = true;
                i = dataGridView1.SelectedCells[0].RowIndex;
                if (i > -1)
                {
                    seltitle = dataGridView1.Rows[i].Cells[1].Value.ToString();
                    found = false;
                    for (j = 0; j < comboBox_setHtml2.Items.Count; j++)
                    {
                        listitem = comboBox_setHtml2.Items[j].ToString();
                        if (listitem.Equals(seltitle, StringComparison.OrdinalIgnoreCase))
                        {
                            comboBox_setHtml2.SelectedIndex = j;
                            // Pushing j to the item count ends the loop after the first match.
                            j = comboBox_setHtml2.Items.Count;
                            found = true;
                        }
                    }
                    if (!found) comboBox_setHtml2.SelectedIndex = 0;
                }
                _okChanging = false;
            }
        }

        /// <summary>
        /// Zero graphs is tested first, so a set with no graphs shows not read even when errors
        /// were flagged.
        /// </summary>
        private string getLabel(MSHEhtml MSHE)
        {
            string label = "";
            if (MSHE.nGraphs == 0)
                label = "not read.";
            else if (MSHE.okErrors)
                label = "discarded due to errors.";
            else
                label = "read successfully.";
            return label;
        }

        /// <summary>
        /// Choosing another folder clears the name box and opens the dialog there; ignored while
        /// code fills the combo.
        /// </summary>
        private void comboBox_PathIn1_SelectedIndexChanged(object sender, 
            EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameIn1.Text = "";
                button_FileIn1_Click(null, null);
            }
        }

        private void comboBox_PathIn2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameIn2.Text = "";
                button_FileIn2_Click(null, null);
            }
        }

        /// <summary>
        /// Sets the period up-downs to the earliest start and latest end over the usable sets. Set
        /// 2's bound is taken when set 1 gave none or set 2's bound is wider. Example: set 1
        /// spanning 2001-01-01 to 2005-12-31 and set 2 spanning 2000-06-01 to 2004-12-31 give
        /// 2000-06-01 to 2005-12-31.
        /// </summary>
        private void button_PeriodFromHtml_Click(object sender, EventArgs e)
        {
            bool okStarted = false;
            DateTime DS = new DateTime();
            DateTime DE = new DateTime();
            DateTime DS2;
            DateTime DE2;

            if (OkMSHE(1))
            {
                DS = _MSHE1.graphPeriodStart.Min();
                DE = _MSHE1.graphPeriodEnd.Max();
                okStarted = true;
            }
            if (OkMSHE(2))
            {
                DS2 = _MSHE2.graphPeriodStart.Min();
                DE2 = _MSHE2.graphPeriodEnd.Max();
                if (!(okStarted && DS <= DS2)) DS = DS2;
                if (!(okStarted && DE >= DE2)) DE = DE2;
                okStarted = true;
            }

            if (okStarted)
            {
                // Written under _okChanging so the clamping handlers do not judge half-updated
                // fields, such as a new start year against the old end year.
                _okChanging = true;
                numericUpDown_DSyyyy.Value = DS.Year;
                numericUpDown_DSmo.Value = DS.Month;
                numericUpDown_DSdd.Value = DS.Day;
                numericUpDown_DShh.Value = DS.Hour;
                numericUpDown_DSmm.Value = DS.Minute;
                numericUpDown_DEyyyy.Value = DE.Year;
                numericUpDown_DEmo.Value = DE.Month;
                numericUpDown_DEdd.Value = DE.Day;
                numericUpDown_DEhh.Value = DE.Hour;
                numericUpDown_DEmm.Value = DE.Minute;
                _okChanging = false;
            }
            return;
        }

        /// <summary>
        /// Start and end clamp field by field: a handler compares its field only when all higher
        /// fields are equal. It pulls the edited side back to the other side when it passes it, and
        /// on equality hands on to the next lower field. Setting Value raises the handler again,
        /// which then sees equality and continues down the chain.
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
            return;
        }

        /// <summary>
        /// Mirror of the start-year handler: here the end side is raised to the start when it falls
        /// below it.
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
            return;
        }

        /// <summary>
        /// Months are compared only when both dates fall in the same year.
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
            return;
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
            return;
        }

        /// <summary>
        /// Days are compared only when year and month agree on both sides.
        /// </summary>
        private void numericUpDown_DSdd_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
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
            }
            return;
        }

        private void numericUpDown_DEdd_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value)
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
            }
            return;
        }

        /// <summary>
        /// The hour and minute handlers do not re-check the day, since neither field changes which
        /// days exist in a month.
        /// </summary>
        private void numericUpDown_DShh_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value &&
                    numericUpDown_DSdd.Value == numericUpDown_DEdd.Value)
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
            }
            return;
        }

        private void numericUpDown_DEhh_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value &&
                    numericUpDown_DSdd.Value == numericUpDown_DEdd.Value)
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
            }
            return;
        }

        /// <summary>
        /// Minute is the last field, so it clamps but hands on nothing. Example: both dates in the
        /// same hour, start minute 40 against end minute 15, resets the start minute to 15.
        /// </summary>
        private void numericUpDown_DSmm_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value &&
                    numericUpDown_DSdd.Value == numericUpDown_DEdd.Value &&
                    numericUpDown_DShh.Value == numericUpDown_DEhh.Value)
                {
                    if (numericUpDown_DSmm.Value > numericUpDown_DEmm.Value)
                    {
                        numericUpDown_DSmm.Value = numericUpDown_DEmm.Value;
                    }
                }
            }
            return;
        }

        private void numericUpDown_DEmm_ValueChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                if (numericUpDown_DSyyyy.Value == numericUpDown_DEyyyy.Value &&
                    numericUpDown_DSmo.Value == numericUpDown_DEmo.Value &&
                    numericUpDown_DSdd.Value == numericUpDown_DEdd.Value &&
                    numericUpDown_DShh.Value == numericUpDown_DEhh.Value)
                {
                    if (numericUpDown_DSmm.Value > numericUpDown_DEmm.Value)
                    {
                        numericUpDown_DEmm.Value = numericUpDown_DSmm.Value;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Replaces the start day with what Math0D.CheckDayOfMonth returns for the current start
        /// year, month and day; CheckDE does the same for the end.
        /// </summary>
        private void CheckDS()
        {
            numericUpDown_DSdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DSyyyy.Value,
                                (int)numericUpDown_DSmo.Value, (int)numericUpDown_DSdd.Value);
            return;
        }
        private void CheckDE()
        {
            numericUpDown_DEdd.Value = Math0D.CheckDayOfMonth((int)numericUpDown_DEyyyy.Value,
                                (int)numericUpDown_DEmo.Value, (int)numericUpDown_DEdd.Value);
            return;
        }
        /// <summary>
        /// A set is usable only when it exists, holds at least one graph and read without errors;
        /// any op other than 1 or 2 gives false.
        /// </summary>
        private bool OkMSHE(int op)
        {
            if (op == 1)
                return _MSHE1 != null && _MSHE1.nGraphs > 0 && !_MSHE1.okErrors;
            else if (op == 2)
                return _MSHE2 != null && _MSHE2.nGraphs > 0 && !_MSHE2.okErrors;
            else
                return false;
        }
        /// <summary>
        /// Also gates the Set from Html files button, so while the box is clear that button stays
        /// disabled even if GetMSHE12 enabled it.
        /// </summary>
        private void checkBox_Period_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_DSyyyy.Enabled = checkBox_Period.Checked;
            numericUpDown_DEyyyy.Enabled = checkBox_Period.Checked;
            numericUpDown_DSmo.Enabled = checkBox_Period.Checked;
            numericUpDown_DEmo.Enabled = checkBox_Period.Checked;
            numericUpDown_DSdd.Enabled = checkBox_Period.Checked;
            numericUpDown_DEdd.Enabled = checkBox_Period.Checked;
            numericUpDown_DShh.Enabled = checkBox_Period.Checked;
            numericUpDown_DEhh.Enabled = checkBox_Period.Checked;
            numericUpDown_DSmm.Enabled = checkBox_Period.Checked;
            numericUpDown_DEmm.Enabled = checkBox_Period.Checked;
            button_PeriodFromHtml.Enabled = checkBox_Period.Checked;
        }
        private void checkBox_NoGraphsPerFile_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_NoGraphsPerFile.Enabled = checkBox_NoGraphsPerFile.Checked;
        }
 
        private void checkBox_PageBreak_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_PageBreak.Enabled = checkBox_PageBreak.Checked;
        }

        private void checkBox_Height_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_Height.Enabled = checkBox_Height.Checked;
        }

        /// <summary>
        ///     Returns true if process is aborted by user by pressing escape.
        ///     Return false if process may continue.
        /// </summary>
        private bool abortOnEscape()
        {
            // Re-enables the form on abort; the flag stays set until the next combine clears it.
            if (_okEscPressed)
            {
                toolStripStatusLabel_Html.Text = "Process aborted by user...";
                Enabled = true;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Applies the checked options to _MSHE12 in a fixed order, then writes it, checking for
        /// Escape between steps. The order is period, graphs per file, height, decoupling, page
        /// breaks, blank-line removal. The final GetMSHE12 call reassigns _MSHE12 from the input
        /// sets before the next combine.
        /// </summary>
        private void button_Combine_Click(object sender, EventArgs e)
        {
            // Cleared here so an Escape pressed during an earlier run does not abort this one.
            _okEscPressed = false;
            
            string msg = "Saving html files ...";
            toolStripStatusLabel_Html.Text = msg;
            toolStripProgressBar_Html.Value = 0;
            // The log lives in the output folder and is named after the first output file plus
            // .log.
            _logfile.Open(_MSHE12.pathHtmlFiles, _MSHE12.nameHtmlFiles[0] + ".log", 
                "Log file created by HtmlCombine.exe");
            DateTime DS;
            DateTime DE;
            int nwrite;
            string wmsg;

            if (abortOnEscape()) return;

            if (checkBox_Period.Checked)
            {
                // The up-downs hold only year to minute, so seconds are always 0.
                DS = new DateTime((int)numericUpDown_DSyyyy.Value, (int)numericUpDown_DSmo.Value,
                    (int)numericUpDown_DSdd.Value, (int)numericUpDown_DShh.Value,
                    (int)numericUpDown_DSmm.Value, 0);
                DE = new DateTime((int)numericUpDown_DEyyyy.Value, (int)numericUpDown_DEmo.Value,
                    (int)numericUpDown_DEdd.Value, (int)numericUpDown_DEhh.Value,
                    (int)numericUpDown_DEmm.Value, 0);
                _logfile.WriteLine(" Applying specified period from " + DS.ToString() + " to " + DE.ToString() + " ...");
                _MSHE12.SetPeriod(DS, DE);
            }

            if (abortOnEscape()) return;

            if (checkBox_NoGraphsPerFile.Checked)
            {
                _logfile.WriteLine(" Applying specified number of graphs per html file = " +
                    numericUpDown_NoGraphsPerFile.Value.ToString() + " ...");
                _MSHE12.SetNoGraphsPerHtml((int)numericUpDown_NoGraphsPerFile.Value);
            }

            if (abortOnEscape()) return;

            if (checkBox_Height.Checked)
            {
                _logfile.WriteLine(" Applying specified graph height = " +
                            numericUpDown_Height.Value.ToString() + " ...");
                _MSHE12.SetHeight((int)numericUpDown_Height.Value);
            }

            if (abortOnEscape()) return;

            if (checkBox_Decouple.Checked)
            {
                _logfile.WriteLine(" Applying decoupling of Observation and Simulation time series ...");
                _MSHE12.Decouple();
            }
            
            if (abortOnEscape()) return;

            if (checkBox_PageBreak.Checked)
                _logfile.WriteLine(" Applying page breaks every " +
                            numericUpDown_PageBreak.Value.ToString() + " graphs ...");
            // Zero stands for no page breaks when the box is clear.
            _MSHE12.nPlotsPerPage = checkBox_PageBreak.Checked ? (int)numericUpDown_PageBreak.Value : 0;

            if (abortOnEscape()) return;

            if (checkBox_SupressBlankLinesAndRef.Checked)
                _logfile.WriteLine(" Removing empty lines and reference at the bottom of the graphs ...");
            _MSHE12.okSupressBlankLinesAndRef = checkBox_SupressBlankLinesAndRef.Checked;

            if (abortOnEscape()) return;

            nwrite = _MSHE12.nHtmlFiles;
            // Without full functionality only the first output file is written when there are
            // several.
            if (!_currentRegistration.OkFullFunctionality && _MSHE12.nHtmlFiles > 1)
                nwrite = 1;
            _MSHE12.Write(nwrite);
            _logfile.WriteLine(_MSHE12.sMessages);
            toolStripStatusLabel_Html.Text = "Html files written.";
            toolStripProgressBar_Html.Value = toolStripProgressBar_Html.Maximum;

            // Opens the first combined file in the viewer when requested.
            if (checkBox_view.Checked)
                Form_HtmlViewer.NewHtmlViewer(
                    System.IO.Path.Combine(_MSHE12.pathHtmlFiles,_MSHE12.nameHtmlFiles[0]),
                    0, new Size(Int32.MinValue, Int32.MinValue), false);

            // Fewer files written than built happens only in the restricted case above; the
            // warning goes to both the log and a message box.
            if (nwrite < _MSHE12.nHtmlFiles)
            {
                wmsg = nwrite==1 ? 
                    "Only the first combined html file is saved." : 
                    "Only the first " + nwrite.ToString() + " combined html files were saved.";
                _logfile.WriteLine("Warning: Trial version notification. " + wmsg);
                if (!_quietMode) _logfile.Display();
                System.Windows.Forms.MessageBox.Show(wmsg,
                    "Trial version notification",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (!_quietMode) _logfile.Display();
            }


            if (abortOnEscape()) return;

            // Only a run that reaches this point counts as an execution for usage tracking.
            GetMSHE12(true);
            _UT.nExecutions++;
        }
        #endregion

        /// <summary>
        /// Only sets the flag; a running combine notices it at its next abortOnEscape check.
        /// </summary>
        private void Form_HtmlCombine_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs clears the status text and progress bar left by the last operation.
            toolStripStatusLabel_Html.Text = "";
            toolStripProgressBar_Html.Value = 0;
        }

        /// <summary>
        /// Usage is recorded once, when the window closes.
        /// </summary>
        private void Form_HtmlCombine_FormClosing(object sender, FormClosingEventArgs e)
        {
            _UT.Record();
        }
    }
}
