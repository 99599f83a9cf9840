using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using EGIS.ShapeFileLib;

//Program to execute cmmand line tool res11read.exe.

namespace EvnoMex
{
    public partial class FormRes11ReadShell : Form
    {
        //Limits for Personal License
        private const int _nMaxPFree = 25; //Limit for a Personal License.
        /// <summary>
        /// The someresFile save uses this cap: without full functionality only _nMaxIFree + 1 lines
        /// are written, the header plus 3 rows. _nMaxPFree caps the records in each shapefile
        /// instead.
        /// </summary>
        private const int _nMaxIFree = 3; //Limit for an Institutional License.

        //Objects
        private Log _logfile;
        /// <summary>
        /// Holds FilePath with four slots: [0] the exe folder, [1] the folder of the chosen res11
        /// file, [2] the folder of a loaded someresFile, [3] the path from GetGartenixToolboxPath.
        /// OkFullFunctionality decides whether the record caps apply.
        /// </summary>
        private Registration _currentRegistration;
        /// <summary>
        /// nExecutions is raised after each res11read run, and Record is called when the form
        /// closes.
        /// </summary>
        private UsageTracking _UT;
        /// <summary>
        /// Folder where PathRead11Read.txt and Res11Read_Common_Options.txt are read and written.
        /// It starts as the process working directory and moves to FilePath[3] when that path is
        /// non-empty.
        /// </summary>
        private string _currDir;

        //options for command line functions
        private int _nOp; //Number of options to be read from external file.
        /// <summary>
        /// Count of option lines with group 1, that is the entries of comboBox_option1. It also
        /// sizes the option 2 and 3 drop-downs as (_nOp - _nOp1) + 1.
        /// </summary>
        private int _nOp1; //Number of options that can be execute directly in com CB
        /// <summary>
        /// _OpT, _OpD, _OpO, _OpX and _OpF are parallel arrays indexed by option line, in the order
        /// of the options file.
        /// </summary>
        private string[] _OpT; //Option text (e.g. -minX ...)
        private string[] _OpD; //Option description for multiline textbox.
        /// <summary>
        /// Group 1 entries fill comboBox_option1, and groups 2 and 3 fill comboBox_option2 and
        /// comboBox_option3. Other values are never shown in any combo box.
        /// </summary>
        private int[] _OpO; //O for note, 1 for comboBox_option1, 2 for comboBox_option2, 3 for comboBox_option3
        /// <summary>
        /// _OpX and _OpF give a 1-based range of comboBox_option1 positions. An option 2 or 3 entry
        /// is offered only while the selected position + 1 lies inside that range, bounds included.
        /// </summary>
        private int[] _OpX; //Option index min applicable in res11read.exe
        private int[] _OpF; //Option index max applicable in res11read.exe

        //Items in res11 file arrays for processing data
        private int _nI; //Number of items in _KI[]
        /// <summary>
        /// Item numbers parsed from the first column of the -Items output. Index i matches
        /// listBox_Items position i + 1, because position 0 holds the header line.
        /// </summary>
        private int[] _KI; //an array KI to store Item labels
        /// <summary>
        /// Holds the digit at the end of each item line. Items with 0 become bare item-number rows
        /// in button_addItems_Click. Items with 1 are combined with the selected points into item,
        /// chainage and name rows.
        /// </summary>
        private int[] _KID; //an array to store info if points in item are possible (1) not possible (0)

        //Variables to store coordinates of points and flag info
        private int _nP; //Actual number of points to be written in shape file.
        /// <summary>
        /// Column count found in the points header line. It is the second dimension of _points and
        /// the number of DBF fields in each shapefile.
        /// </summary>
        private int _nF; //Total of fields written in file.
        /// <summary>
        /// Row 0 holds the header column texts and rows 1.._nP the data, all as trimmed strings.
        /// The code reads columns 0 and 1 as X and Y. It reads column 3 as chainage and column 4 as
        /// the point type 0, 1 or 2. Column 2 is the text used to group stretch points and written
        /// after the chainage in someresFile rows.
        /// </summary>
        private string[,] _points; // table with (x,y) coordinates, river name, chainage, flag and mark number
        /// <summary>
        /// Maps a visible listBox_Points position p (p &gt;= 1) to the _points row _indexPoints[p -
        /// 1]. Filter_listBox_Points rebuilds it, so it stays valid only until the next filter.
        /// </summary>
        private int[] _indexPoints; //Array with the index of such points in listbox_points list

        //file path list
        private FilePathList _pathList;

        //controlling box changing
        bool _okChanging;

        /// <summary>
        /// The order matters: controls must exist before any handler can fire, and _okChanging
        /// stays true until the path combo is filled. Otherwise selecting its first entry would
        /// open the res11 file dialog during construction.
        /// </summary>
        public FormRes11ReadShell()
        {
            // Creates the designer controls. Every later step reads or sets them, so it must run
            // first.
            InitializeComponent();
            _okChanging = true;

            // Starts keyboard focus on the button that opens the res11 file dialog.
            this.ActiveControl = button_FileIn;
            //Initialize log.
            _logfile = new Log();
            //get current directory
            _currDir = Directory.GetCurrentDirectory();

            //Create a license object.
            _currentRegistration = new Registration("Res11ReadShell");
            //Specify the directories where the licence file could be found.
            _currentRegistration.FilePath = new string[4];
            // Slots 1 and 2 stay null until a res11 file or a someresFile is chosen.
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            // The toolbox path fills slot 3 and also becomes the starting entry of the path combo.
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();
            // From here on, the two text files are looked up in the toolbox folder instead of the
            // working directory.
            if (_currentRegistration.FilePath[3].Length > 0) _currDir = _currentRegistration.FilePath[3];

            //Create a usage tracking object.
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);
            //Check to see if licence file is present, if yes, set the code value.
            _currentRegistration.VerifyCodeInFile();

            //read path to res11read.exe
            if (!Validate_PathR11r()) ReadPath_Read11Read();

            //Initialize controls.
            InitializeOptions();
            // Item and point counters start at zero, and the read-only count boxes show "0".
            _nI = 0;
            textBox_totalItems.Text = _nI.ToString("0");
            // One-element arrays stand in until ReadItems reallocates _KI and _KID at length _nI.
            _KI = new int[1];
            _KID = new int[1];
            _nP = 0;
            textBox_visiblePoints.Text = _nP.ToString("0");

            //files at File Path
            _pathList = new FilePathList();
            // Setting SelectedIndex inside updateComboBox_Path raises
            // comboBox_PathIn_SelectedIndexChanged, which does nothing while _okChanging is still
            // true.
            updateComboBox_Path(_currentRegistration.FilePath[3]);

            // From now on, a user change in comboBox_PathIn clears the file name and reopens the
            // res11 file dialog.
            _okChanging = false;
        }

        /// <summary>
        /// Re-reads the license file first, so the About box shows the current registration state.
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout aboutBox = new FormAbout(_currentRegistration, "Tool to Execute res11read.exe");
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Refills comboBox_PathIn from the list FilePathList returns for filePath. When that list
        /// is empty, the combo stays cleared with no selection. Several handlers index
        /// Items[SelectedIndex] directly, so they rely on a selection being made here.
        /// </summary>
        private void updateComboBox_Path(string filePath)
        {
            //update list
            comboBox_PathIn.Items.Clear();
            string[] pathList = _pathList.updatePathList(filePath);
            if (pathList.Length > 0)
            {
                comboBox_PathIn.Items.AddRange(_pathList.updatePathList(filePath));
                // Widens only the open drop-down so that long paths can be read. A maxWidth of
                // zero keeps the default width.
                if (_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_PathIn.SelectedIndex = 0;
            }
        }

        //Path to res11read.exe
        private void button_PathR11r_Click(object sender, EventArgs e)
        {
            // Opens the dialog in the folder already shown, when there is one.
            if (textBox_PathR11r.Text.Length > 0)
            {
                openFileDialog_PathR11r.InitialDirectory = textBox_PathR11r.Text;
            }

            string msg = "Path to res11read.exe file ...";
            toolStripStatusLabel_Res11ReadShell.Text = msg;
            // A cancelled dialog keeps the old folder, but the folder is still validated below.
            if (openFileDialog_PathR11r.ShowDialog() != DialogResult.Cancel)
            {
                // Only the folder is kept. Validate_PathR11r then looks for res11read.exe in it,
                // whatever file name was picked.
                textBox_PathR11r.Text = Path.GetDirectoryName(openFileDialog_PathR11r.FileName);               
            }

            // On failure Validate_PathR11r may clear the box and search the default folders. On
            // success the folder now in the box is saved to PathRead11Read.txt.
            if (Validate_PathR11r())
            {
                WritePath_Read11Read();
                msg = "Path to res11read.exe valid.";
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                if (textBox_NameIn.Text.Trim().Length > 0)
                {
                    button_Execute.Enabled = true;
                    // ResetPointsItems reruns -xy and -Items, so the lists match the output of the
                    // newly chosen exe.
                    ResetPointsItems(); //New path and perhaps new file to read
                }
            }
            else
            {
                msg = "Path to res11read.exe NOT valid.";
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                button_Execute.Enabled = false;
            }
        }            

        private void button_FileIn_Click(object sender, EventArgs e)
        {
            // Keeps comboBox_PathIn_SelectedIndexChanged from calling this handler again while
            // updateComboBox_Path changes the selection.
            _okChanging = true;

            // The dialog starts in the selected combo folder. If there is none, it starts in the
            // toolbox folder.
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            // Preselects the current file name so the same file can be confirmed quickly.
            openFileDialog_FileIn.FileName = (textBox_NameIn.Text.Length > 0) ?
                    textBox_NameIn.Text : "*.res11";

            string msg = "Opening res11 file ...";
            toolStripStatusLabel_Res11ReadShell.Text = msg;
            openFileDialog_FileIn.DefaultExt = ".res11";
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                string newfilename = Path.GetFileName(openFileDialog_FileIn.FileName);
                string newpath = Path.GetDirectoryName(openFileDialog_FileIn.FileName);                

                //update list
                updateComboBox_Path(newpath); //will not change if repeated
                // The new choice counts as a change only if the file name or the folder differs,
                // ignoring case. Picking the same file again skips the log and the rerun.
                if (!newfilename.Equals(textBox_NameIn.Text,StringComparison.OrdinalIgnoreCase) ||
                    !newpath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase))
                {

                    textBox_NameIn.Text = newfilename;
                    // Records the res11 folder in the registration object.
                    _currentRegistration.FilePath[1] = newpath;

                    // The log is opened with the folder and name of the new input, and the two
                    // lines below write that choice into it.
                    _logfile.Open(newpath, newfilename, "Log file created by Res11ReadShell.exe");
                    _logfile.WriteLine(label_NameIn.Text + textBox_NameIn.Text);
                    _logfile.WriteLine(label_PathIn.Text + newpath);
                    msg = "Input res11 file specified.";
                    toolStripStatusLabel_Res11ReadShell.Text = msg;
                    ResetPointsItems();
                }
            }
            else
            {
                msg = "Input res11 file operation canceled";
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                // On cancel the lists are still cleared, and ResetPointsItems reruns res11read on
                // the current name if one is set.
                ResetPointsItems();
            }

            _okChanging = false;
        }

        /// <summary>
        /// Clears the item and point lists. When an exe folder and an input name are both present,
        /// it runs res11read twice, first with -xy and then with -Items. The options file must hold
        /// -xy, -Items and -someresFILE as group 1 options, because each search below steps
        /// SelectedIndex forward until the text matches.
        /// </summary>
        private void ResetPointsItems()
        {
            //cleaning before new res11read call
            listBox_Items.Items.Clear();
            listBox_Items.SelectedIndex = -1;
            _nI = 0;
            textBox_totalItems.Text = _nI.ToString("0");
            listBox_Points.Items.Clear();
            listBox_Points.SelectedIndex = -1;

            //Execute if prerequisites are met
            if (textBox_PathR11r.Text.Trim().Length > 0 && textBox_NameIn.Text.Trim().Length > 0)
            {
                button_Execute.Enabled = true;

                //Read the points.
                comboBox_option1.SelectedIndex = 0;
                while (!comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString().Equals("-xy", StringComparison.OrdinalIgnoreCase))
                {
                    comboBox_option1.SelectedIndex++;
                }
                // A null sender and null args are enough, because button_Execute_Click reads only
                // the form's controls. Here it runs -xy and fills _points through ReadPoints.
                button_Execute_Click(null, null);

                //Read the items.
                comboBox_option1.SelectedIndex = 0;
                while (!comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString().Equals("-Items", StringComparison.OrdinalIgnoreCase))
                {
                    comboBox_option1.SelectedIndex++;
                }
                // Runs -Items, and ReadItems fills listBox_Items, _KI and _KID.
                button_Execute_Click(null, null);

                //Go to exist
                comboBox_option1.SelectedIndex = 0;
                // Leaves -someresFILE selected, so a later manual Execute works on the someresFile
                // rows.
                while (!comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString().Equals("-someresFILE", StringComparison.OrdinalIgnoreCase))
                {
                    comboBox_option1.SelectedIndex++;
                }
                toolStripStatusLabel_Res11ReadShell.Text = "res11 information read.";

            }
        }

        #region Start Program
        
        /// <summary>
        /// Overwrites PathRead11Read.txt in _currDir with a single line, the exe folder. Write
        /// errors are ignored.
        /// </summary>
        private void WritePath_Read11Read()
        {
            //The path to res11read.exe is written into a text file.
            try
            {
                StreamWriter sw = new StreamWriter(Path.Combine(_currDir, "PathRead11Read.txt"), false);
                sw.WriteLine(textBox_PathR11r.Text);
                sw.Close();
            }
            catch { }
        }

        /// <summary>
        /// Takes the first line of PathRead11Read.txt as the exe folder and validates it. If the
        /// file cannot be opened, it falls back to the search of the default install folders.
        /// </summary>
        private void ReadPath_Read11Read()
        {
            //The path to Res11Read is read from a text file.
            try
            {
                // The trailing true lets the reader switch encoding when the file starts with a
                // byte-order mark.
                StreamReader sr = new System.IO.StreamReader(Path.Combine(_currDir, "PathRead11Read.txt"), System.Text.Encoding.Default, true);
                textBox_PathR11r.Text = sr.ReadLine();
                sr.Close();
                //test if exe is present in the path
                Validate_PathR11r();
            }
            catch
            {
                //Or try finding the path in the program files folder.
                GetRes11ReadPath();
            }
        }

        /// <summary>
        /// Returns true only when the box ends up holding a folder with res11read.exe. A failed
        /// check clears the box, then tries the default install folders, which fill the box and
        /// save the path when they find the exe.
        /// </summary>
        private bool Validate_PathR11r()
        {
            bool oka = File.Exists(Path.Combine(textBox_PathR11r.Text, "res11read.exe"));
            
            if (!oka)
            {
                // An empty box also keeps ResetPointsItems from running res11read.
                textBox_PathR11r.Text = "";
                //try to find it again
                oka = GetRes11ReadPath();
            }

            return oka;
        }

        /// <summary>
        /// Searches every year folder for "bin" before any folder for "bin\x64" and then "bin\x86",
        /// and keeps the first hit. If both 2012\bin and 2014\bin hold the exe, 2012\bin wins.
        /// </summary>
        private bool GetRes11ReadPath()
        {
            //find possible paths to Res11Read
            bool oka = false;

            // Base folder under Program Files (x86). The year folders and subfolders below are
            // combined with it.
            string programfiles = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86), "DHI");
            string[] subdirs = { "bin", "bin\\x64", "bin\\x86" };
            string exefile = "res11read.exe";

            // Only these year folders are tried. Installs under any other year are not found.
            int[] DHI_Years = { 2007, 2008, 2009, 2011, 2012, 2014 };
            foreach (string sdir in subdirs)
            {
                foreach (int year in DHI_Years)
                {
                    if (!oka)
                    {
                        string pathProgram = Path.Combine(programfiles, year.ToString("0"), sdir);
                        string res11file = Path.Combine(pathProgram, exefile);
                        if (File.Exists(res11file))
                        {
                            textBox_PathR11r.Text = pathProgram;
                            oka = true;
                            // A hit is saved to PathRead11Read.txt at once, so the next start
                            // reads it from there.
                            WritePath_Read11Read();
                        }
                    }
                }
            }
            return oka;
        }
        #endregion
        #region Initialize options for res11read command line execution

        /// <summary>
        /// Reads the options file in two passes. The first pass stores up to 30 non-empty trimmed
        /// lines after a skipped header line. The finally block then splits each stored line on
        /// tabs into the _Op arrays and fills comboBox_option1 with the group 1 options. Returns
        /// false when the file is missing or a line is malformed.
        /// </summary>
        bool InitializeOptions()
        {
            // Slots for at most 30 option lines. A 31st non-empty line raises an index error, and
            // the catch reports it as the file not being found.
            string[] stringlist = new string[30]; //30 lines expected in options file.
            string cfilename = "Res11Read_Common_Options.txt";

            //Now create the option arrays..
            bool noerr = true;
            try
            {
                StreamReader sr = new System.IO.StreamReader(Path.Combine(_currDir, cfilename), System.Text.Encoding.Default, true);

                // The first line of the file is read and discarded as a header.
                _nOp = 0;
                string c = sr.ReadLine();
                while (sr.Peek() != -1)
                {
                    string c1 = sr.ReadLine();
                    stringlist[_nOp] = c1.Trim();
                    // Blank lines leave _nOp unchanged, so the next line overwrites their slot.
                    if (stringlist[_nOp].Length > 0)
                    {
                        _nOp++;
                    }
                }
                sr.Close();
            }
            catch
            {
                // After a failure, _nOp still holds the lines read so far, 0 for a missing file.
                // The finally block then builds arrays of that size.
                MessageBox.Show(cfilename + " not found.",
                    "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                noerr = false;
            }

            //Create arrays
            finally
            {
                // Runs on both paths, so the _Op arrays always exist after this method, possibly
                // empty.
                _OpT = new string[_nOp];
                _OpD = new string[_nOp];
                _OpO = new int[_nOp];
                _OpX = new int[_nOp];
                _OpF = new int[_nOp];
                //read once again, and fill arrays
                _nOp1 = 0;
                char[] sep = { '\t' };
                for (int i = 0; i < _nOp; i++)
                {
                    // RemoveEmptyEntries makes runs of tabs count as one separator.
                    string[] sa = stringlist[i].Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    // A valid line has exactly six fields, and field 0 is ignored. For example,
                    // fields "7", "opt", "text", "2", "3" and "5" give "-opt", offered in
                    // comboBox_option2 while the option 1 position is 3, 4 or 5.
                    if (sa.Length == 6)
                    {
                        _OpT[i] = "-" + sa[1].Trim();
                        _OpD[i] = sa[2].Trim();
                        // A non-numeric group or range field throws here. This is inside finally,
                        // so that exception is not caught by this method.
                        _OpO[i] = int.Parse(sa[3]);
                        _OpX[i] = int.Parse(sa[4]);
                        _OpF[i] = int.Parse(sa[5]);
                        if (_OpO[i] == 1) _nOp1++; //Optiosn that can execute directly
                    }
                    else
                    {
                        // The malformed line keeps null or zero values in its array slots, and
                        // noerr turns false.
                        MessageBox.Show("Line not recognized in " + cfilename + Environment.NewLine +
                            "Line= " + stringlist[i], "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        noerr = false;
                    }
                }

                // On any error the combo keeps its designer content, a single empty entry.
                if (noerr)
                {
                    //First column of combobox
                    comboBox_option1.Items.Clear();
                    comboBox_option1.MaxDropDownItems = _nOp1;
                    int j = 0;
                    for (int i = 0; i < _nOp; i++)
                    {
                        if (_OpO[i] == 1)
                        {
                            comboBox_option1.Items.Add(_OpT[i]);
                            j++;
                        }
                    }
                    // Selecting the first group 1 option raises
                    // comboBox_option1_SelectedIndexChanged, which builds options 2 and 3 and the
                    // output name.
                    comboBox_option1.SelectedIndex = 0;

                }
            }
            return noerr;
        }

        /// <summary>
        /// textBox_r11 holds the res11 name passed to res11read, so both boxes always show the same
        /// name.
        /// </summary>
        private void textBox_NameIn_TextChanged(object sender, EventArgs e)
        {
            textBox_r11.Text = textBox_NameIn.Text;
            ProposedOutputName();
        }

        /// <summary>
        /// Rebuilds comboBox_option2 and comboBox_option3 for the new option 1 position. Each gets
        /// a leading " " entry for no option, plus the options whose _OpX.._OpF range contains that
        /// position. Then it selects an entry in each.
        /// </summary>
        private void comboBox_option1_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildDescription();

            // 1-based position of the chosen option 1. It is compared with the _OpX and _OpF
            // ranges.
            int j0 = comboBox_option1.SelectedIndex + 1;
            //second combobox option option
            comboBox_option2.Items.Clear();
            comboBox_option2.MaxDropDownItems = (_nOp - _nOp1) + 1;
            // The blank entry is trimmed to an empty string later, so selecting it adds nothing to
            // the command line.
            comboBox_option2.Items.Add(" ");

            int j = 1;
            for (int i = 0; i < _nOp; i++)
            {
                if (_OpO[i] == 2 && _OpX[i] <= j0 && j0 <= _OpF[i])
                {
                    comboBox_option2.Items.Add(_OpT[i]);
                    j++;
                }
            }
            comboBox_option2.MaxDropDownItems = j;

            // Items.Clear resets the selection to -1, and the blank entry is always present, so
            // this branch always runs. It selects the last applicable option 2, or the blank when
            // none applies, and so raises comboBox_option2_SelectedIndexChanged.
            if (comboBox_option2.SelectedIndex == -1 && comboBox_option2.Items.Count > 0)
            {
                comboBox_option2.SelectedIndex = comboBox_option2.Items.Count - 1;
                //triggers textBox_Desc and NameOut
            }
            else
            {
                ProposedOutputName();
            }

            // Appends the option text at array position j0 - 1. That is the selected option 1 only
            // when the group 1 lines come first in the options file, in combo order.
            textBox_Desc.Text += _OpD[j0 - 1].Trim();


            //third combobox ooption
            comboBox_option3.Items.Clear();
            comboBox_option3.MaxDropDownItems = (_nOp - _nOp1) + 1;
            comboBox_option3.Items.Add(" ");
            int k = 1;
            for (int i = 0; i < _nOp; i++)
            {
                if (_OpO[i] == 3 && _OpX[i] <= j0 && j0 <= _OpF[i])
                {
                    comboBox_option3.Items.Add(_OpT[i]);
                    k++;
                }
            }
            comboBox_option3.MaxDropDownItems = k;
            if (comboBox_option3.SelectedIndex == -1 && comboBox_option3.Items.Count > 0)
            {
                // Always selects the blank. The handler this raises calls BuildDescription, which
                // starts from an empty text, so the final description is the one BuildDescription
                // builds.
                comboBox_option3.SelectedIndex = 0;
                //triggers textBox_Desc and NameOut
            }
            else
            {
                ProposedOutputName();
            }
        }

        private void comboBox_option2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProposedOutputName();
            BuildDescription();
        }

        private void comboBox_option3_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProposedOutputName();
            BuildDescription();
        }

        /// <summary>
        /// Builds "name_extension" + option 1 + ".txt" from the input name. For "model.v2.res11"
        /// with "-xy", the parts are model, v2 and res11, giving "model.v2_res11-xy.txt". It needs
        /// an option 1 and an option 2 selection, and clears the box otherwise.
        /// </summary>
        private void ProposedOutputName()
        {
            //Propoose output file name
            if (textBox_NameIn.Text.Length > 0 && comboBox_option1.SelectedIndex >= 0
                && comboBox_option2.SelectedIndex >= 0 )
            {
                //extract the name without extension
                string[] name = textBox_NameIn.Text.Split('.');
                textBox_NameOut.Text = name[0];
                int i;
                for (i = 1; i < name.Length - 1; i++)
                {
                    textBox_NameOut.Text += "." + name[i];
                }
                // After the loop, i points at the last part, the extension, which is joined to the
                // option 1 text.
                textBox_NameOut.Text += ("_" + name[i] + comboBox_option1.Items[comboBox_option1.SelectedIndex]);

                //Append extension
                textBox_NameOut.Text += ".txt";
            }
            else
            {
                textBox_NameOut.Text = "";
            }
        }

        /// <summary>
        /// Joins the descriptions of the option 1, 2 and 3 entries now selected, in options-file
        /// order. For -someresFILE it also adds the someresFile name. Blank option entries trim to
        /// "" and match nothing.
        /// </summary>
        private void BuildDescription()
        {
            textBox_Desc.Text = "";
            //Description of command to be executed and options used.
            string o1 = comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString();
            string o2 = "";
            if (comboBox_option2.SelectedIndex != -1) 
                o2 = comboBox_option2.Items[comboBox_option2.SelectedIndex].ToString().Trim();
            string o3 = "";
            if (comboBox_option3.SelectedIndex != -1) 
                o3 = comboBox_option3.Items[comboBox_option3.SelectedIndex].ToString().Trim();
            for (int i = 0; i < _nOp; i++)
            {
                //Include the options selected
                if ( (_OpO[i] == 1 && _OpT[i].Equals(o1, StringComparison.OrdinalIgnoreCase)) ||
                    (_OpO[i] == 2 && _OpT[i].Equals(o2, StringComparison.OrdinalIgnoreCase)) ||
                    (_OpO[i] == 3 && _OpT[i].Equals(o3, StringComparison.OrdinalIgnoreCase))
                    )
                {
                    textBox_Desc.Text += _OpD[i].Trim() +" ";
                }
            }

            // The name comes from the someresFile tab. The tab-change handler calls this method,
            // so edits there appear once another tab is chosen.
            if (o1.Equals("-someresFILE", StringComparison.OrdinalIgnoreCase))
            {
                //include name of the file
                if (textBox_someresFileN.Text.Trim().Length > 0)
                {
                    textBox_Desc.Text += "someresFile name: " + textBox_someresFileN.Text;
                }
            }
        }

        #endregion
        
        #region Execute utility res11read.exe 

        /// <summary>
        /// Runs res11read.exe from the exe folder with the working directory set to the res11
        /// folder. It waits for the process to end, then reads the output back for -Items and -xy.
        /// -minX and -maxX need exactly one selected item line, and -someresFILE needs its file in
        /// the res11 folder. When a check fails, nothing runs.
        /// </summary>
        private void button_Execute_Click(object sender, EventArgs e)
        {
            Process SetProcess = new Process();
            SetProcess.StartInfo.FileName = Path.Combine(textBox_PathR11r.Text, "res11read.exe");

            // c1 becomes the first argument. pointsFile is the output name passed to res11read and
            // can differ from textBox_NameOut.
            string c1 = comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString();
            string pointsFile = textBox_NameOut.Text;
            // Skips the empty placeholder that remains when the options file failed to load.
            if (comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString().Trim().Length > 0)
            {
                bool oka = true;
                // Position 0 of listBox_Items is the header, so a valid choice is a single
                // selected index of at least 1.
                if (c1.Equals("-minX", StringComparison.OrdinalIgnoreCase) ||
                    c1.Equals("-maxX", StringComparison.OrdinalIgnoreCase))
                {
                    //Check that there is an item with label 
                    oka = (_nI > 0 && listBox_Items.SelectedIndex > 0
                        && listBox_Items.SelectedIndices.Count == 1);

                    if (oka)
                    {
                        // Keeps "-min" or "-max" and adds the item number. Selected position 3
                        // with _KI[2] = 476 gives "-min476", and "m_res11-minX.txt" becomes
                        // "m_res11-min476.txt".
                        c1 = c1.Substring(0, 4) + _KI[listBox_Items.SelectedIndex - 1].ToString("0");
                        pointsFile = pointsFile.Replace("-minX", "-min" + _KI[listBox_Items.SelectedIndex - 1].ToString("0"));
                        pointsFile = pointsFile.Replace("-maxX", "-max" + _KI[listBox_Items.SelectedIndex - 1].ToString("0"));
                    }
                    else if (_nI == 0)
                    {
                        // Only the first failed condition is reported, in the order no items, no
                        // selection, more than one selection.
                        MessageBox.Show("You must run first option 1 = -Items",
                            "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (listBox_Items.SelectedIndex <= 0)
                    {
                        MessageBox.Show("You must select an item at the Items tab",
                            "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (listBox_Items.SelectedIndices.Count != 1)
                    {
                        MessageBox.Show("You must select a single item at the Items tab",
                            "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (c1.Equals("-someresFILE", StringComparison.OrdinalIgnoreCase))
                {
                    //Check that the file is present in th folder
                    oka = File.Exists(Path.Combine(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), textBox_someresFileN.Text));
                    if (oka)
                    {
                        // Example: "-someresFILE" with selected_items.txt becomes
                        // -someres"selected_items.txt", one argument "-someresselected_items.txt".
                        c1 = c1.Replace("FILE", "\"" + textBox_someresFileN.Text + "\"");
                        // "m_res11-someresFILE.txt" with selected_items.txt becomes
                        // "m_res11-someresselected_items.txt".
                        pointsFile = pointsFile.Replace(
                            "-someresFILE", "-someres" + Path.GetFileNameWithoutExtension(textBox_someresFileN.Text));
                    }
                    else
                    {
                        MessageBox.Show("The file to be used in the -someres option :" + Environment.NewLine +
                            textBox_someresFileN.Text + Environment.NewLine + 
                            "is not found in the res11 file directory :" + Environment.NewLine +
                            comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(),
                        "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }


                if (oka)
                {
                    // Disables the tabs so that selections in the lists cannot change while the
                    // run uses them.
                    tabControl1.Enabled = false; //Prevent moving to other tabs.
                    // Options 2 and 3 are appended after trimming, and a blank entry adds only a
                    // space. Both combos must have a selection, which
                    // comboBox_option1_SelectedIndexChanged always sets.
                    c1 = c1 + " " + comboBox_option2.Items[comboBox_option2.SelectedIndex].ToString().Trim();
                    c1 = c1 + " " + comboBox_option3.Items[comboBox_option3.SelectedIndex].ToString().Trim();
                    // Options, then the quoted res11 name, then the quoted output name, for
                    // example: -xy   "model.res11" "model_res11-xy.txt".
                    SetProcess.StartInfo.Arguments = c1 + " \"" + textBox_r11.Text + "\" \"" + pointsFile + "\"";

                    // Standard output can be redirected only with UseShellExecute false.
                    SetProcess.StartInfo.UseShellExecute = false;
                    SetProcess.StartInfo.RedirectStandardOutput = true;
                    // Relative file names resolve here, so the output file is written next to the
                    // res11 file, where the readers below look for it.
                    SetProcess.StartInfo.WorkingDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();

                    SetProcess.Start();
                    // Standard output is read to its end before WaitForExit, so a full output pipe
                    // cannot block the child process while this method waits.
                    string t1 = SetProcess.StandardOutput.ReadToEnd();
                    SetProcess.WaitForExit();

                    string msg = "read11read command executed.";
                    toolStripStatusLabel_Res11ReadShell.Text = msg;
                    _logfile.WriteLine(msg);
                    _logfile.WriteLine("  Arguments= " + SetProcess.StartInfo.Arguments);

                    //Read items when -Kitems is executed.
                    if (comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString().Equals("-items", StringComparison.OrdinalIgnoreCase))
                    {
                        ReadItems(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), textBox_NameOut.Text);
                    }

                    //Read points when -x-y command is executed.
                    else if (comboBox_option1.Items[comboBox_option1.SelectedIndex].ToString().Equals("-xy", StringComparison.OrdinalIgnoreCase))
                    {
                        ReadPoints(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), textBox_NameOut.Text);
                    }

                    // Enables the tabs again after a completed run.
                    tabControl1.Enabled = true;
                    _logfile.Display();
                    // Counted only for runs that started.
                    _UT.nExecutions++;
                }
            }
        }

        #endregion
        #region Read Items

        /// <summary>
        /// Finds the first line that begins with "  Item No" and keeps it as header at list
        /// position 0. Each following non-blank line, up to the first blank line, becomes an item.
        /// It then parses _KI and _KID from those lines. Any exception, a missing header among
        /// them, clears the list and logs a failure.
        /// </summary>
        private void ReadItems(string outputFilePath, string outputFileName)
        {
            listBox_Items.Items.Clear();
            listBox_Items.SelectedIndex = -1;
            _nI = 0;
            textBox_totalItems.Text = _nI.ToString("0");
            //read output file
            try
            {
                StreamReader sr = new System.IO.StreamReader(Path.Combine(outputFilePath, outputFileName), System.Text.Encoding.Default, true);

                bool foundItems = false;
                string c1 = "";
                string c2 = "  Item No"; //Expected format: c2 = "  Item No D_plus  Option  river_name"
                //go to the first line with items
                while (!foundItems && sr.Peek() != -1)
                {
                    c1 = sr.ReadLine();
                    // Compares only the first nine characters, ignoring case. Shorter lines can
                    // never match.
                    if (c1.Length >= c2.Length) foundItems = (c1.Substring(0, c2.Length).Equals(c2, StringComparison.OrdinalIgnoreCase));

                }
                // Without a header the list stays empty. Reading Items[0] below then throws, and
                // the catch reports that the items were not read.
                if (foundItems)
                {
                    listBox_Items.Items.Add(c1);
                    // Reading stops at the first blank line after the header or at end of file.
                    while (c1.Trim().Length > 0 && sr.Peek() != -1)
                    {
                        c1 = sr.ReadLine();
                        if (c1.Trim().Length > 0)
                        {
                            listBox_Items.Items.Add(c1);
                            _nI++;
                        }
                    }
                    textBox_totalItems.Text = _nI.ToString("0");
                    // Position 1 is the first item line, because position 0 is the header.
                    listBox_Items.SelectedIndex = 1; //always a text line at the beginning
                }
                sr.Close();
                string msg = "Items read from file " + outputFileName;
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                _logfile.WriteLine(msg);

                //Read the index labels of the items and the D_plus indication.
                c1 = listBox_Items.Items[0].ToString(); //The first line is expected to be the title.
                //Let's see how the line was divided into columns by counting the blank spaces
                //Expect 4 columns if trailing blank characters (usual option from res11read are removed)
                // eg     Item No D_plus  Option  river_name
                //        87      1       QH      ts_2002_1
                //      476  1  TS 20020116.120000 flomstoi_alle_sp.res1d
                int lmax = c1.Length;
                // Column starts and widths found from the header, with room for 10 columns.
                int[] if0 = new int[10];
                int[] df0 = new int[10];
                if0[0] = 0;
                int l = 0;
                // A new column starts where two spaces follow a non-space character. For header
                // "ab  cd  ef", starts are 0, 2 and 6 and widths are 2, 4 and 4. Each width covers
                // the gap before the next column.
                for (int i = if0[0] + 1; i < c1.Length - 1; i++)
                {
                    if ( c1.Substring(i, 2).Equals("  ") && !(c1.Substring(i - 1, 1).Equals(" ")) )
                    {
                        l++;
                        if0[l] = i;
                        df0[l - 1] = if0[l] - if0[l - 1];
                    }
                }
                //last column
                df0[l] = c1.Length - if0[l]; //l must be 3, and total of columns 4.


                _KI = new int[_nI];
                _KID = new int[_nI];
                for (int i = 0; i < _nI; i++)
                {
                    c1 = listBox_Items.Items[i + 1].ToString();
                    // Takes the first-column width from each item line as the item number.
                    // Non-numeric text throws, and the catch clears all items.
                    _KI[i] = int.Parse(c1.Substring(if0[0], df0[0]).Trim());
                    
                    //check if there is a D+
                    if (c1.Length < lmax)
                    {
                        MessageBox.Show("Length of line= " + c1.Length.ToString("0") + " != " + lmax.ToString("0") +
                           Environment.NewLine +c1, 
                            "Info Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else if (c1.Length == lmax ||
                        c1.Substring(c1.Length-2,2).Equals(" 0") || c1.Substring(c1.Length - 2, 2).Equals(" 1"))
                    {
                        _KID[i] = int.Parse(c1.Substring(c1.Length - 1, 1));
                    }
                }

                msg = "A total of " + _nI.ToString("0") + " items converted to array.";
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                _logfile.WriteLine(msg);
            }
            catch
            {
                // Any failure leaves an empty list and _nI = 0.
                listBox_Items.Items.Clear();
                listBox_Items.SelectedIndex = -1;
                _nI = 0;
                textBox_totalItems.Text = _nI.ToString("0");

                string msg = "Items NOT read from file " + outputFileName;
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                _logfile.WriteLine(msg);
            }

        }

        #endregion
        #region Read Points
        /// <summary>
        /// Finds the first line that begins with eleven spaces and "X", and keeps it with the
        /// following non-blank lines up to a blank line. It splits the header into columns to fill
        /// _points, with row 0 as the header, then filters the list by the point-type checkboxes.
        /// Any exception clears the list and logs a failure.
        /// </summary>
        private void ReadPoints(string outputFilePath, string outputFileName)
        {
            listBox_Points.Items.Clear();
            listBox_Points.SelectedIndex = -1;
            _nP = 0;
            textBox_visiblePoints.Text = _nP.ToString("0");

            //Always show all points after reading again the file.
            checkBox_hPoints.Checked = true;
            checkBox_hxPoints.Checked = true;
            checkBox_qPoints.Checked = true;

            try
            {
                StreamReader sr = new System.IO.StreamReader(Path.Combine(outputFilePath, outputFileName), System.Text.Encoding.Default, true);

                bool foundPoints = false;
                string c1 = "";
                string c2 = "           X"; //Expected format: c2 = "           x             y  chainage riverName                          h-flag incoming_points"
                //go to the first line with points
                while (!foundPoints && sr.Peek() != -1)
                {
                    c1 = sr.ReadLine();
                    if (c1.Length >= c2.Length) foundPoints = (c1.Substring(0, c2.Length).Equals(c2, StringComparison.OrdinalIgnoreCase));

                }
                if (foundPoints)
                {
                    listBox_Points.Items.Add(c1);
                    while (c1.Trim().Length > 0 && sr.Peek() != -1)
                    {
                        c1 = sr.ReadLine();
                        if (c1.Trim().Length > 0)
                        {
                            listBox_Points.Items.Add(c1);
                            _nP++;
                        }
                    }
                    textBox_visiblePoints.Text = _nP.ToString("0");
                    listBox_Points.SelectedIndex = 1; //always a text line at the beginning
                }
                sr.Close();
                string msg = "Points read from file " + outputFileName;
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                _logfile.WriteLine(msg);

                //Read the index labels of the items and the D_plus indication.
                c1 = listBox_Points.Items[0].ToString(); //The first line is expected to be the title.
                //Let's see how the line was divided into columns by counting the blank spaces.
                //Expect 7 columns if trailing blank characters (usual option from res11read are removed)
                //Write out only one blank character because eg chainage is written not in fixed length as an integer.
                //Expected format: c2 = "           x             y  chainage riverName                          h-flag incoming_points"

                int lmax = c1.Length;
                // Column starts and widths, with room for 100 columns.
                int[] if0 = new int[100];
                int[] df0 = new int[100];

                if0[0] = 0;
                int l = 0;
                // Uses the same rule as ReadItems: a column starts where two spaces follow a
                // non-space character.
                for (int i = if0[0] + 1; i < c1.Length - 1; i++)
                {
                    if (c1.Substring(i, 2).Equals("  ") && !(c1.Substring(i - 1, 1).Equals(" ")) )
                    {
                        l++;
                        if0[l] = i;
                        df0[l - 1] = if0[l] - if0[l - 1];
                    }
                }
                //last column
                df0[l] = c1.Length - if0[l];
                _nF = l + 1; 

                // One extra row holds the header texts, which later become the DBF field names.
                _points = new string[_nP+1, _nF];
                for (int i = 0; i <= _nP ; i++)
                {
                    c1 = listBox_Points.Items[i].ToString();

                    // Lines of a different length than the header widen or narrow column 2 by the
                    // difference, so later columns shift with it. A header of 80 characters and a
                    // line of 83 give di = 3, so column 2 takes three more characters.
                    int di = c1.Length - lmax; //to accomodate varying in chainage
                    int df = df0[2];
                    df0[2] = df0[2] + di;

                    //check if there is a D+
                    if (di < 0)
                    {
                        MessageBox.Show("Length of line= " + c1.Length.ToString("0") + " != " + lmax.ToString("0") +
                            Environment.NewLine + c1,
                            "Info Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    int j0 = 0;
                    for (int j = 0; j < _nF; j++)
                    {
                        // A line too short for the computed columns throws here, and the catch
                        // clears all points.
                        _points[i, j] = c1.Substring(j0,df0[j]).Trim();
                        j0 = j0 + df0[j];
                    }
                    // Restores the header width for the next line.
                    df0[2] = df; //back to max
                }

                msg = "A total of " + _nP.ToString("0") + " h/q points converted to table ";
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                _logfile.WriteLine(msg);
                //Filter please    
                Filter_listBox_Points();
            }
            catch
            {
                listBox_Points.Items.Clear();
                listBox_Points.SelectedIndex = -1;
                _nP = 0;
                textBox_visiblePoints.Text = _nP.ToString("0");
                
                string msg = "Reading h/q points failed.";
                toolStripStatusLabel_Res11ReadShell.Text = msg;
                _logfile.WriteLine(msg);
            }
        }
        #endregion
        #region Filter h/q points

        /// <summary>
        /// All three checkbox handlers forbid an empty filter. Unchecking the last box checks it
        /// again, and that second change event runs the filter.
        /// </summary>
        private void checkBox_hxPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox_hxPoints.Checked && !checkBox_hPoints.Checked && !checkBox_qPoints.Checked)
            {
                checkBox_hxPoints.Checked = true; //No points are not possible
            }
            else
            {
                Filter_listBox_Points();
            }
        }

        private void checkBox_hPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox_hxPoints.Checked && !checkBox_hPoints.Checked && !checkBox_qPoints.Checked)
            {
                checkBox_hPoints.Checked = true; //No points are not possible
            }
            else
            {
                Filter_listBox_Points();
            }
        }

        private void checkBox_qPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox_hxPoints.Checked && !checkBox_hPoints.Checked && !checkBox_qPoints.Checked)
            {
                checkBox_qPoints.Checked = true; //No points are not possible
            }
            else
            {
                Filter_listBox_Points();
            }
        }

        /// <summary>
        /// Rebuilds listBox_Points from _points with the header first, then the rows whose type is
        /// checked. Fields are trimmed and joined with ", ". _indexPoints records the _points row
        /// of each visible position, so later lookups must use this mapping. A type not 0, 1 or 2
        /// is never shown.
        /// </summary>
        private void Filter_listBox_Points()
        {
            _indexPoints = new int[_nP];
            // With no points, only the empty _indexPoints array is kept.
            if (_nP > 0)
            {
                int j = -1;
                listBox_Points.Items.Clear();
                for (int i = 0; i <= _nP; i++)
                {
                    bool oka = (i==0); //All text
                    if (!oka)
                    {
                        // Type 0 is shown by checkBox_hxPoints, 1 by checkBox_hPoints and 2 by
                        // checkBox_qPoints.
                        int nt = int.Parse(_points[i, 4]);
                        oka = (nt == 0 && checkBox_hxPoints.Checked) ||
                            (nt == 1 && checkBox_hPoints.Checked) ||
                            (nt == 2 && checkBox_qPoints.Checked);
                    }
                    
                    if (oka)
                    {
                        string c1 = "";
                        for (int k = 0; k < _nF; k++)
                        {
                            c1 += _points[i, k];
                            if (k < _nF - 1) c1 += ", ";
                        }

                        listBox_Points.Items.Add(c1);
                        j++;
                        // Rows 1 to 4 with types 0, 2, 1, 2 and only q checked list the header,
                        // row 2 and row 4. That gives _indexPoints[0] = 2, _indexPoints[1] = 4 and
                        // j = 2.
                        if (j > 0) _indexPoints[j-1] = i;
                    }
                }
                // j = 0 means only the header is shown.
                if (j == 0)
                {
                    listBox_Points.SelectedIndex = -1; //start somewhere
                }
                else
                {
                    listBox_Points.SelectedIndex = 1;
                }
                // Setting this text enables or disables groupBox_shape through its TextChanged
                // handler.
                textBox_visiblePoints.Text = j.ToString("0");
                _logfile.WriteLine("List of h/q points filtered => " + j.ToString("0") + " points left.");
            }
        }
        #endregion
        #region Create Shapefile (ESRI Shapefile) 

        /// <summary>
        /// The three buttons share groupBox_shape, where WinForms already makes radio buttons
        /// exclusive. Each handler also clears the other two.
        /// </summary>
        private void radioButton_center_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_center.Checked)
            {
                radioButton_width13.Checked = false;
                radioButton_widthLR.Checked = false;
            }
        }

        private void radioButton_width13_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_width13.Checked)
            {
                radioButton_center.Checked = false;
                radioButton_widthLR.Checked = false;
            }
        }

        private void radioButton_widthLR_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_widthLR.Checked)
            {
                radioButton_center.Checked = false;
                radioButton_width13.Checked = false;
            }
        }

        /// <summary>
        /// Writes one shapefile of points (center option) or two-vertex polylines (width options)
        /// for the checked point types, plus a polyline file with suffix "_S". Both go to the res11
        /// folder. The "_S" file gets a segment for each h-point that has a q-point neighbour with
        /// the same column-2 text. Without full functionality each file takes at most _nMaxPFree
        /// records. Extra records set errorFlag and bring up a notice.
        /// </summary>
        private void button_SaveShp_Click(object sender, EventArgs e)
        {
            //Flag of error.
            bool errorFlag = false;
            // Refreshes OkFullFunctionality before the caps are applied.
            _currentRegistration.VerifyCodeInFile();

            //Points for centers, polylines for segments.
            ShapeType sf = (radioButton_center.Checked) ? ShapeType.Point : ShapeType.PolyLine;

            //*** Prepare the database model. ***
            DbfFieldDesc[] fieldsinformation = new DbfFieldDesc[_nF];
            // One character field per _points column.
            for (int k = 0; k < _nF; k++)
            {
                //Name
                fieldsinformation[k].FieldName = (_points[0, k].Length <= 10) ? _points[0, k].Replace(" ","_") : _points[0, k].Substring(0,10).Replace(" ", "_");
                fieldsinformation[k].FieldType = DbfFieldType.Character;
                fieldsinformation[k].FieldLength = 0;
                // Each field width is the longest value in that column across all rows, the
                // filtered-out ones included.
                for (int i = 1; i <= _nP; i++)
                {
                    if (fieldsinformation[k].FieldLength < _points[i, k].Length)
                    {
                        fieldsinformation[k].FieldLength = _points[i, k].Length;
                    }
                }
            }

            //** Create the ShapeFileWriter object. ***
            string newfilename = "_";
            // With h-points with sections, h-points without sections and q-points checked, plus
            // the center option, "model.res11" gives "model_hxiqPointsC".
            if (checkBox_hxPoints.Checked || checkBox_hPoints.Checked)
            {
                newfilename = newfilename + "h";
                if (checkBox_hxPoints.Checked) newfilename += "x";
                if (checkBox_hPoints.Checked) newfilename += "i";
            }
            if (checkBox_qPoints.Checked) newfilename += "q";
            newfilename = Path.GetFileNameWithoutExtension(textBox_NameIn.Text) + newfilename + "Points";
            if (radioButton_center.Checked)
            {
                newfilename += "C";
            }
            else if (radioButton_width13.Checked)
            {
                newfilename += "W13";
            }
            else
            {
                newfilename += "WLR";
            }
            
            // Both writers are created before the loop, so the "_S" file is made even when no
            // stretch gets written.
            ShapeFileWriter writer = ShapeFileWriter.CreateWriter(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), newfilename, sf, fieldsinformation);
            ShapeFileWriter writerStretch = ShapeFileWriter.CreateWriter(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), newfilename + "_S", ShapeType.PolyLine, fieldsinformation);

            //Allocate the variables for use in the shapefile writer.
            string[] values = new string[_nF];
            PointD[] points;
            if (radioButton_center.Checked)
            {
                // Center records have one vertex, and width records have two, the ends of one
                // segment.
                points = new PointD[1];
            }
            else
            {
                //Assume only two arc points, left side Qs and right side Qs.
                points = new PointD[2];
            }

            // Separate counters, so each file has its own cap.
            int j = 0; //number of valid points in shapefile
            int nS = 0; //number of valid segments in stretch shapefile

            double [] chainage = new double[_nP + 1];
            int[] points_type = new int[_nP + 1];
            try
            {

                //find chainages and their appropriate type
                for (int i = 1; i <= _nP; i++)
                {
                    // Parsing uses the invariant culture, so "1234.5" reads the same under any
                    // locale. A value that cannot be parsed throws, and the catch logs the
                    // failure.
                    chainage[i] = double.Parse(_points[i, 3], System.Globalization.CultureInfo.InvariantCulture);
                    points_type[i] = int.Parse(_points[i, 4]);
                }

                //Write points or segments
                for (int i = 1; i <= _nP; i++)
                {
                    // Applies the same type test as Filter_listBox_Points, so the file holds the
                    // listed rows.
                    if ((points_type[i] == 0 && checkBox_hxPoints.Checked) ||
                        (points_type[i] == 1 && checkBox_hPoints.Checked) ||
                        (points_type[i] == 2 && checkBox_qPoints.Checked) //Write this point.
                        )
                    {
                        //Write record in fields
                        for (int kk = 0; kk < _nF; kk++)
                        {
                            values[kk] = _points[i, kk];
                        }

                        //write records in file
                        if (radioButton_center.Checked)
                        {
                            points[0].X = double.Parse(_points[i, 0], System.Globalization.CultureInfo.InvariantCulture);
                            points[0].Y = double.Parse(_points[i, 1], System.Globalization.CultureInfo.InvariantCulture);

                            // Without full functionality, records after the first _nMaxPFree set
                            // errorFlag. The loop still continues, so stretches are still
                            // processed.
                            if (_currentRegistration.OkFullFunctionality || j < _nMaxPFree)
                            {
                                writer.AddRecord(points, j, values);
                                j++;
                            }
                            else
                            {
                                errorFlag = true;
                            }
                        }
                        //width definition
                        else
                        {
                            if (radioButton_width13.Checked)
                            {
                                // "Marker 1 to 3" takes its two ends from the last four columns,
                                // and "Left to Right" from the four before them. With _nF = 15
                                // these are columns 11 to 14 and 7 to 10.
                                points[0].X = double.Parse(_points[i, _nF - 4], System.Globalization.CultureInfo.InvariantCulture);
                                points[0].Y = double.Parse(_points[i, _nF - 3], System.Globalization.CultureInfo.InvariantCulture);
                                points[1].X = double.Parse(_points[i, _nF - 2], System.Globalization.CultureInfo.InvariantCulture);
                                points[1].Y = double.Parse(_points[i, _nF - 1], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                points[0].X = double.Parse(_points[i, _nF - 8], System.Globalization.CultureInfo.InvariantCulture);
                                points[0].Y = double.Parse(_points[i, _nF - 7], System.Globalization.CultureInfo.InvariantCulture);
                                points[1].X = double.Parse(_points[i, _nF - 6], System.Globalization.CultureInfo.InvariantCulture);
                                points[1].Y = double.Parse(_points[i, _nF - 5], System.Globalization.CultureInfo.InvariantCulture);
                            }

                            // Each segment is written as a polyline with a single part.
                            List<PointD[]> pts = new List<PointD[]>();
                            pts.Add(points);
                            ReadOnlyCollection<PointD[]> pts2 = new ReadOnlyCollection<PointD[]>(pts);
                            if (_currentRegistration.OkFullFunctionality || j < _nMaxPFree)
                            {
                                writer.AddRecord(pts2, values);
                                j++;
                            }
                            else
                            {
                                errorFlag = true;
                            }
                            
                        }
                        
                    }

                    //Create stretch segments for h-points
                    if (points_type[i] <= 1) //particular h-point
                    {
                        for (int kk = 0; kk < _nF; kk++)
                        {
                            values[kk] = _points[i, kk];
                        }
                        // Steps back one row when the previous row is a q-point with the same
                        // column-2 text.
                        int ds = i; //for looking for the D-left dike
                        if (ds > 0 && _points[ds, 2].Equals(_points[ds - 1, 2], StringComparison.OrdinalIgnoreCase)
                            && points_type[ds - 1] == 2) ds--;
                        // Steps forward one row under the same rule, and only while i is below _nP
                        // - 1.
                        int di = i; //for looking for the D-right dike
                        if (di < _nP - 1 && _points[di, 2].Equals(_points[di + 1, 2], StringComparison.OrdinalIgnoreCase)
                            && points_type[di+1] == 2) di++;

                        // A stretch needs at least one q neighbour. Rows 4 (q), 5 (h) and 6 (q) on
                        // one river give ds = 4 and di = 6, a three-vertex line. Only row 4 gives
                        // a two-vertex line.
                        if (ds < di)
                        {
                            //Now create the points array of points with same chainage or include al h-points left and right
                            //ArcSegment points
                            PointD[] pointsStretch = new PointD[di-ds+1];
                            int k = 0;
                            for (int is1 = ds; is1 <= di; is1++)
                            {
                                pointsStretch[k].X = double.Parse(_points[is1, 0], System.Globalization.CultureInfo.InvariantCulture);
                                pointsStretch[k].Y = double.Parse(_points[is1, 1], System.Globalization.CultureInfo.InvariantCulture);
                                k++;
                            }

                            List<PointD[]> pts = new List<PointD[]>();
                            pts.Add(pointsStretch);
                            ReadOnlyCollection<PointD[]> pts2 = new ReadOnlyCollection<PointD[]>(pts);
                            if (_currentRegistration.OkFullFunctionality || nS < _nMaxPFree)
                            {
                                writerStretch.AddRecord(pts2, values);
                                nS++;
                            }
                            else
                            {
                                errorFlag = true;
                            }
                        }
                    }
                } //last point

                //Display a messagebox if all points were written and no error occured.
                string ss = " segments";
                // The count reported is j, the records in the main file. Stretch records are not
                // included.
                if (radioButton_center.Checked) ss = " points";

                _logfile.WriteLine("Shape file " + newfilename + ".shp" + " created successfully with " +
                        j.ToString("0") + ss);
                toolStripStatusLabel_Res11ReadShell.Text = "Shape file created with " + j.ToString("0") + ss;
                
                if (errorFlag)
                {
                    MessageBox.Show("Only the first " + _nMaxPFree.ToString("0") + ss + " were included in the shape file.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                
            }
            catch (Exception r)
            {
                // Records added before the failure stay in the files, and both writers are still
                // closed below.
                _logfile.WriteLine("Error: Exception Message= " + r.Message);
                _logfile.WriteLine("Shape file creation failed for " + newfilename + ".shp");
                 toolStripStatusLabel_Res11ReadShell.Text = "Shape file creation failed.";
            }

            //Final cleaning
            if (writer != null) writer.Close();
            if (writerStretch != null) writerStretch.Close();
            _logfile.Display();
        }
        #endregion
        #region controls for dragging items to someresFile list

        /// <summary>
        /// Counts selected data rows and leaves out the header at position 0. Header plus two rows
        /// selected gives 2. Setting the count box enables or disables button_addPoints.
        /// </summary>
        private void listBox_Points_SelectedIndexChanged(object sender, EventArgs e)
        {
            int j = listBox_Points.SelectedItems.Count;
            if (_nP == 0) j = 0;
            else if (listBox_Points.SelectedIndices.Contains(0)) j--;
            textBox_selectedPoints.Text = j.ToString("0");
            
        }

        /// <summary>
        /// The same count for items. It enables or disables button_addItems through the count box.
        /// </summary>
        private void listBox_Items_SelectedIndexChanged(object sender, EventArgs e)
        {
            int j = listBox_Items.SelectedItems.Count;
            if (_nI == 0) j = 0;
            else if (listBox_Items.SelectedIndices.Contains(0)) j--;
            textBox_selectedItems.Text = j.ToString("0");
        }

        private void textBox_visiblePoints_TextChanged(object sender, EventArgs e)
        {
            // The box holds only digits written by this form, starting at "0".
            int j = int.Parse(textBox_visiblePoints.Text);
            groupBox_shape.Enabled =  !(j == 0); //enable only when a selection occurs.
        }

        private void textBox_selectedPoints_TextChanged(object sender, EventArgs e)
        {
            int j = int.Parse(textBox_selectedPoints.Text);
            button_addPoints.Enabled = !(j == 0); //enable only when a selection occurs.
        }

        private void textBox_selectedItems_TextChanged(object sender, EventArgs e)
        {
            int j = int.Parse(textBox_selectedItems.Text);
            button_addItems.Enabled = !(j == 0); //enable only when a selection occurs.
        }

        /// <summary>
        /// Adds one row for every pair of a selected point and a selected item whose _KID is 1.
        /// Items with _KID 0, and the headers of both lists, are skipped. With item 87, chainage
        /// "1250.5" and name "R1", the row is "   87" plus "1250.5" padded to 16 characters, three
        /// spaces and "R1".
        /// </summary>
        private void button_addPoints_Click(object sender, EventArgs e)
        {
            int j = 0;
            
            //all selected points.
            for (int k = 0; k < listBox_Points.SelectedIndices.Count; k++)
            {
                // The list position minus 1 is mapped back to the _points row. The header, at
                // position 0, gives row 0, which is skipped below.
                int i0 = (listBox_Points.SelectedIndices[k] > 0) ? _indexPoints[listBox_Points.SelectedIndices[k] - 1] : 0;
                if (i0 > 0)
                {
                    for (int m = 0; m < listBox_Items.SelectedIndices.Count; m++)
                    {
                        int i1 = listBox_Items.SelectedIndices[m] - 1;
                        if (i1 >= 0)
                        {
                            if (_KID[i1] == 1)
                            {
                                string c1 = _KI[i1].ToString("0").PadLeft(5,' ') + _points[i0, 3].PadLeft(16,' ') + "   " + _points[i0, 2];
                                listBox_someresFile.Items.Add(c1);
                                j++;
                            }

                        }
                    }

                }
            }

            // The total leaves out the header line at position 0.
            textBox_totalRows.Text = (listBox_someresFile.Items.Count - 1).ToString("0");
            textBox_totalRows.Text = (listBox_someresFile.Items.Count - 1).ToString("0");

            string c2 = j.ToString("0") + " rows added in someresFile list.";
            _logfile.WriteLine(c2);
            toolStripStatusLabel_Res11ReadShell.Text = c2;
        }

        /// <summary>
        /// Items with _KID 0 add a row with the item number alone. Items with _KID 1 add one row
        /// for each selected point, in the same format as button_addPoints_Click. With no point
        /// selected, such an item adds nothing.
        /// </summary>
        private void button_addItems_Click(object sender, EventArgs e)
        {
            int j = 0;

            //all selected items.
            for (int k = 0; k < listBox_Items.SelectedIndices.Count; k++)
            {
                int i0 = listBox_Items.SelectedIndices[k] - 1;
                if (i0 >= 0)
                {
                    if (_KID[i0] == 0)
                    {
                        // The "####" format writes the item number without padding, so 87 becomes
                        // "87".
                        string c1 = _KI[i0].ToString("####");
                        listBox_someresFile.Items.Add(c1);
                        j++;
                    }
                    else
                    {
                        //when incoming point exists, take all the possible selected h-points
                        for (int m = 0; m < listBox_Points.SelectedIndices.Count; m++)
                        {
                            int i1 = (listBox_Points.SelectedIndices[m] > 0) ? _indexPoints[listBox_Points.SelectedIndices[m] - 1] : 0;
                            if (i1 > 0)
                            {
                                string c1 = _KI[i0].ToString("0").PadLeft(5, ' ') + _points[i1, 3].PadLeft(16, ' ') + "   " + _points[i1, 2];
                                listBox_someresFile.Items.Add(c1);
                                j++;
                            }
                        }
                    }
                }
            }

            textBox_totalRows.Text = (listBox_someresFile.Items.Count - 1).ToString("0");

            string c2 = j.ToString("0") + " rows added in someresFile list.";
            _logfile.WriteLine(c2);
            toolStripStatusLabel_Res11ReadShell.Text = c2;
        }
        #endregion

        #region someresFile

        /// <summary>
        /// Position 0 is the header line and is left out of the count.
        /// </summary>
        private void listBox_someresFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            int j = listBox_someresFile.SelectedItems.Count;
            if (listBox_someresFile.SelectedIndices.Contains(0)) j--;
            textBox_selectedRows.Text = j.ToString("0");
        }

        /// <summary>
        /// Appends the non-blank lines of a text file to the list. The file's first non-blank line
        /// is skipped as its header, because the list keeps its own header. On a read error the
        /// rows read so far are kept, and the name and folder are not taken over.
        /// </summary>
        private void button_loadSomeresFile_Click(object sender, EventArgs e)
        {
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_someresFileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }

            string msg = "Loading someresFile ...";
            toolStripStatusLabel_Res11ReadShell.Text = msg;
            int j = 0;
            if (openFileDialog_someresFileIn.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    StreamReader sr = new StreamReader(openFileDialog_someresFileIn.FileName, System.Text.Encoding.Default, true);
                    while (sr.Peek() != -1)
                    {
                        string c = sr.ReadLine();
                        if (c.Trim().Length > 0)
                        {
                            // j counts every non-blank line, the skipped first one included, and
                            // the status message shows j.
                            if (j > 0) listBox_someresFile.Items.Add(c); //avoid blank
                            j++;
                        }
                    }
                    sr.Close();
                    // Saving writes to this name in the res11 folder, not in the folder the file
                    // was loaded from.
                    textBox_someresFileN.Text = Path.GetFileName(openFileDialog_someresFileIn.FileName);
                    _currentRegistration.FilePath[2] = Path.GetDirectoryName(openFileDialog_someresFileIn.FileName);
                }
                catch { }
            }
            
            textBox_totalRows.Text = (listBox_someresFile.Items.Count - 1).ToString("0");
            msg = j.ToString("0") + " rows added from someresFile.";
            toolStripStatusLabel_Res11ReadShell.Text = msg;
        }

        /// <summary>
        /// Removes the selected rows except the header, going from the highest selected index down.
        /// Removing a higher index first leaves the lower selected indices unchanged.
        /// </summary>
        private void button_removeSelected_Click(object sender, EventArgs e)
        {
            int j = 0;
            if (listBox_someresFile.SelectedIndices.Count > 0)
            {
                //most selected index thatn 0 if any
                for (int i = listBox_someresFile.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    if (listBox_someresFile.SelectedIndices[i] > 0)
                    {
                        listBox_someresFile.Items.RemoveAt(listBox_someresFile.SelectedIndices[i]);
                        j++;
                    }
                }
                // Clears the selection after removal.
                listBox_someresFile.SelectedIndex = -1; //end of job
            }

            textBox_totalRows.Text = (listBox_someresFile.Items.Count - 1).ToString("0");

            string c2 = j.ToString("0") + " rows removed in someresFile list.";
            toolStripStatusLabel_Res11ReadShell.Text = c2;
}

        /// <summary>
        /// Overwrites the file named in textBox_someresFileN in the res11 folder with the header
        /// and the rows. Without full functionality only the first _nMaxIFree + 1 lines are
        /// written. Write errors are ignored, and the status shows how many lines were written.
        /// </summary>
        private void button_saveSomeresFile_Click(object sender, EventArgs e)
        {
            //Flag of error.
            bool maxiFlag = false;
            _currentRegistration.VerifyCodeInFile();

            int j = 0; //written rows in someresFile
            try
            {
                StreamWriter sw = new StreamWriter(Path.Combine(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(),
                        textBox_someresFileN.Text), false);

                //print first row for every occasion
                int nr = listBox_someresFile.Items.Count; //at least 1
                // Items.Count includes the header, so a list of 5 lines is cut to 4, the header
                // plus 3 rows.
                if (!_currentRegistration.OkFullFunctionality && listBox_someresFile.Items.Count > _nMaxIFree+1)
                {
                    nr = (_nMaxIFree + 1);
                    maxiFlag = true;
                }
                for (int i = 0; i < nr; i++)
                {
                    sw.WriteLine(listBox_someresFile.Items[i]);
                    // j counts the header line too.
                    j++;
                }
                sw.Close();
            }
            catch { }

            string c2 = j.ToString("0") + " rows saved in someresFile.";
            toolStripStatusLabel_Res11ReadShell.Text = c2;

            if (maxiFlag)
            {
                MessageBox.Show("Only the first " + (_nMaxIFree + 1).ToString("0") + " rows were included in the shape file.",
                    "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the description when tabs change, so a new someresFile name appears in it.
        /// </summary>
        private void tabControl_res_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildDescription();
        }

        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a change made by the user reaches this point. Code that refills the combo sets
            // _okChanging first.
            if (!_okChanging) //only when this is not change in upodateComboBox_Path
            { 
                // Clearing the name makes button_FileIn_Click treat the next pick as a new file.
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null); //picks first file in list
            }
        }

        //tasks before closing the form.
        private void FormRes11ReadShell_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Close the log file.
            _logfile.Close(false);
            // Stores the usage data, including the execution count, as the form closes.
            _UT.Record();
        }
    }
}
