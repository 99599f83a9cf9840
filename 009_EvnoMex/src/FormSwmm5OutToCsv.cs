/*
 * Reads a SWMM5 binary output file and exports the values of one variable for the chosen
 * subcatchments, nodes or links over a chosen run of time steps into a CSV file. Loading a file
 * goes through button_button_OutFileIn_Click(string): it checks the file with SWMM5_OUT, logs its
 * counts, fills both time-step lists and selects the Node type. That selection makes
 * comboBox_Object_SelectedIndexChanged fill the variable list and the name list.
 * button_createCsv_Click then reads values step by step through the shared outfile, writes the CSV
 * under a new name and logs the run. With a command-line argument, the constructor loads that
 * file, exports it at once and closes the form after it loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace EvnoMex
{
    public partial class FormSwmm5OutToCsv : Form
    {
        /// <summary>
        /// Most objects written per export when OkFullFunctionality is false; the header loop and
        /// the data loop both stop at this count.
        /// </summary>
        private const int _nMaxFree = 1;

        /// <summary>
        /// Recent folders for the path combo box; its order decides which folder
        /// updateComboBox_Path selects first.
        /// </summary>
        FilePathList _pathList;
        /// <summary>
        /// True while code is changing the controls, so comboBox_OutPathIn_SelectedIndexChanged
        /// does not open the file dialog in response to those changes.
        /// </summary>
        bool _okChanging;
        /// <summary>
        /// FilePath[0] holds the executable folder, FilePath[1] the folder of the last loaded out
        /// file and FilePath[2] the toolbox folder; OkFullFunctionality decides the trial limits.
        /// </summary>
        Registration _currentRegistration;
        /// <summary>
        /// Counts successful exports in nExecutions; FormClosing stores the count with Record.
        /// </summary>
        UsageTracking _UT;
        Log _logfile;
        /// <summary>
        /// Reader for the current out file; the loading code creates it and later handlers reuse it
        /// for names and values.
        /// </summary>
        SWMM5_OUT outfile;

        /// <summary>
        /// Set by the Escape key and checked inside the export loop, which then stops without
        /// writing a file.
        /// </summary>
        bool _okESCpressed;
        /// <summary>
        /// True when a file path was passed as an argument; it suppresses the log window and the
        /// spreadsheet launch after the export.
        /// </summary>
        bool _quietMode;

        public FormSwmm5OutToCsv(string[] args)
        {
            InitializeComponent();

            // Raised while updateComboBox_Path changes the selected folder, so the path handler
            // does not open a file dialog during setup.
            _okChanging = true;
            ActiveControl = button_OutFileIn;
            button_createCsv.Enabled = false;

            _currentRegistration = new Registration("Swmm5OutToCsv");
            // FilePath[1] stays null until a file has been loaded.
            _currentRegistration.FilePath = new string[3];

            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();


            _UT = new UsageTracking(
                _currentRegistration.MacAddress,
                _currentRegistration.ToolName[0],
                _currentRegistration.FilePath[2]);

            _currentRegistration.VerifyCodeInFile();

            _logfile = new Log();

            toolStripProgressBar1.Maximum = 100;
            toolStripProgressBar1.Value = 0;
            _pathList = new FilePathList();

            // Lists recent folders, starting from the toolbox folder.
            updateComboBox_Path(_currentRegistration.FilePath[2]);
            _okChanging = false;

            // Any argument switches to unattended mode; only args[0] is used.
            _quietMode = args.Length>0;

            _okESCpressed = false;

            if (args.Length>0)
            {
                // The string overload loads the file directly and skips the dialog; the export
                // then runs on whatever default object, variable and names the load selected.
                button_button_OutFileIn_Click(Path.GetFullPath(args[0]));
                button_createCsv_Click(null, null);
                // Close waits until the form loads, once its window handle exists.
                this.Load += delegate { this.Close(); };
            }
        }

        #region METHODS
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(
                _currentRegistration,
                "Tool to export data from a SWMM5 Out result file");
            formAbout.ShowDialog();
        }
        /// <summary>
        /// Replaces the folder list with the result of _pathList.updatePathList for filePath and
        /// selects its first entry; an empty result leaves the combo box empty.
        /// </summary>
        private void updateComboBox_Path(string filePath)
        {
            comboBox_OutPathIn.Items.Clear();

            if (_pathList.updatePathList(filePath).Length > 0)
            {
                comboBox_OutPathIn.Items.AddRange(_pathList.updatePathList(filePath));

                if (_pathList.maxWidth > 0)
                    comboBox_OutPathIn.DropDownWidth = _pathList.maxWidth;

                // Setting the index raises comboBox_OutPathIn_SelectedIndexChanged, so callers set
                // _okChanging first to keep that handler idle.
                comboBox_OutPathIn.SelectedIndex = 0;
            }
        }
        #endregion
        #region CONTROL EVENTS
        /// <summary>
        /// Lets the user pick an out file, starting in the selected recent folder or else in the
        /// toolbox folder.
        /// </summary>
        private void button_button_OutFileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;
            //---Select input out file
            if (comboBox_OutPathIn.SelectedIndex >= 0 && comboBox_OutPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_OutPathIn.Items[comboBox_OutPathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[2];
            }
            // An empty name falls back to the "*.out" pattern, so the dialog shows only out files.
            openFileDialog_ShpFileIn.FileName = textBox_OutNameIn.Text.Length > 0 ? textBox_OutNameIn.Text : "*.out";
            toolStripStatusLabel1.Text = "Opening out file ...";
            openFileDialog_ShpFileIn.DefaultExt = ".out";
            if (openFileDialog_ShpFileIn.ShowDialog() != DialogResult.Cancel)
            {
                button_button_OutFileIn_Click(openFileDialog_ShpFileIn.FileName);
                button_createCsv.Enabled = true;
            } else {
                toolStripStatusLabel1.Text = "";
                // On cancel, the export stays available only if a file name is already shown from
                // an earlier load.
                button_createCsv.Enabled = textBox_OutNameIn.Text.Length > 0;
            }

            _okChanging = false;
        }
        /// <summary>
        /// Loads the out file at filename and prepares all selection controls; a path that does not
        /// exist leaves every control unchanged.
        /// </summary>
        private void button_button_OutFileIn_Click(string filename)
        {
            _okChanging = true;

            if (File.Exists(filename))
            {
                textBox_OutNameIn.Text = Path.GetFileName(filename);
                string outPath = Path.GetDirectoryName(filename);
                // Keeps the folder of the loaded file in FilePath[1].
                _currentRegistration.FilePath[1] = outPath;

                // Each loaded file starts a log in the same folder as the out file.
                _logfile.Open(outPath, textBox_OutNameIn.Text, "Log file created by SWMM5OutToCsv.exe");
                _logfile.WriteLine(label_OutNameIn.Text + textBox_OutNameIn.Text);
                _logfile.WriteLine(label_OutPathIn.Text + outPath);

                // Lets the form repaint the new file name before the file is read.
                Application.DoEvents();

                bool ok = false;
                string shapeErrorMsg = "";

                outfile = new SWMM5_OUT(Path.Combine(outPath, textBox_OutNameIn.Text));

                // The file is opened only as a probe and closed at once; ReadOutputVariables and
                // IsValidFile then decide whether the controls are filled.
                if (outfile.OutOpen())
                {
                    outfile.OutClose();
                    ok = outfile.ReadOutputVariables();
                    if (ok) ok = outfile.IsValidFile();

                    if (ok)
                    {
                        _logfile.WriteLine("Total Time Steps : " + outfile.GetNumPeriods());
                        _logfile.WriteLine("Total Subcatchments : " + outfile.GetNumSubs());
                        _logfile.WriteLine("Total Nodes : " + outfile.GetNumNodes());
                        _logfile.WriteLine("Total Links : " + outfile.GetNumLinks());

                        outfile.ReadObjectNames();

                        // Both time lists hold the same DateTime items, so an index in either one
                        // is also a time-step index into the file.
                        DateTime[] AllTimes = outfile.ReadAllTimeSteps();
                        comboBox_DateTimeS.Items.Clear();
                        comboBox_DateTimeE.Items.Clear();
                        foreach (DateTime t in AllTimes)
                        {
                            comboBox_DateTimeS.Items.Add(t);
                            comboBox_DateTimeE.Items.Add(t);
                        }
                        comboBox_DateTimeS.SelectedIndex = 0;
                        // Starts with the whole run selected, first step to last.
                        comboBox_DateTimeE.SelectedIndex = AllTimes.Length-1;
                        comboBox_DateTimeS.Enabled = true;
                        comboBox_DateTimeE.Enabled = true;

                        comboBox_Object.Enabled = true;
                        // Index 1 is Node; setting it raises comboBox_Object_SelectedIndexChanged,
                        // which fills the variables and names and checks every name.
                        comboBox_Object.SelectedIndex = 1;
                        comboBox_Field.Enabled = true;
                        checkBox_All.Checked = true;

                        labelTimeSteps.Text = "Period includes " + AllTimes.Length + " Timesteps.";
                        // The count refers to node names because Node was just selected above.
                        labelObjCount.Text = outfile.GetNodeNames().Length + " / " + outfile.GetNodeNames().Length + " " + comboBox_Object.Text + "s Selected";
                    }
                }
                // The reader's message is logged whether or not the checks passed.
                shapeErrorMsg = outfile.GetErrorMsg();
                _logfile.WriteLine(shapeErrorMsg);

                // Adds the file's folder to the recent-folder list and selects it, while
                // _okChanging stops the path handler from reacting.
                updateComboBox_Path(outPath);
            }
            _okChanging = false;
        }

        #endregion

        /// <summary>
        /// Writes one CSV row per selected time step, with a Time column followed by one column per
        /// checked object. The form is disabled while this runs.
        /// </summary>
        private void button_createCsv_Click(object sender, EventArgs e)
        {
            Enabled = false;
            _okESCpressed = false;

            //Check if Object/Variable have been selected and at least one Object is Checked
            if (comboBox_Object.SelectedIndex < 0)
                MessageBox.Show("Please Select the Object Type for your Time Series");
            else if (comboBox_Field.SelectedIndex < 0)
                MessageBox.Show("Please Select a Data Field for your Time Series");
            else if (checkedListBoxNames.CheckedIndices.Count == 0)
            {
                // Maps object-type index 0, 1 and 2 to the plural word used in the prompt.
                string objTypePlural = (comboBox_Object.SelectedIndex==0?"Subcatchments":(comboBox_Object.SelectedIndex==1?"Nodes":"Links"));
                MessageBox.Show("Please select " + objTypePlural + " to be in your Time Series");
            }
            else if (comboBox_DateTimeS.SelectedIndex > comboBox_DateTimeE.SelectedIndex)
            {
                MessageBox.Show("Please select a Start Time prior to your End Time.");
            }
            else
            {
                _logfile.WriteLine("Outputing to Csv...");
                _logfile.WriteLine("Data period to extract: "+comboBox_DateTimeS.Text+" to "+comboBox_DateTimeE.Text);
                _logfile.WriteLine("Creating Time Series using " + comboBox_Field.Text + " values at " + comboBox_Object.Text + "s...");
                toolStripProgressBar1.Value = 0;
                toolStripStatusLabel1.Text = "...";
                            
                //Read Object Names
                outfile.ReadObjectNames();

                //String to input Data into, first Column will be Time, the rest will be Object Names/Values
                StringBuilder outputData = new StringBuilder();

                //Initial String for Time Column
                string dataRow = "Time";

                //Load in Object Names from input .out file
                string[] objNames = null;
                // The name list was filled from these same arrays in this order, so checked-list
                // indices are also indices into objNames and into the file's objects.
                switch(comboBox_Object.SelectedIndex)
                {
                    case 0: //Subcatchment Object Names
                        objNames = outfile.GetSubNames();
                        break;
                    case 1: //Node Object Names
                        objNames = outfile.GetNodeNames();
                        break;
                    case 2: //Link Object Names
                        objNames = outfile.GetLinkNames();
                        break;
                }

                //Log how many Objects were selected.
                _logfile.WriteLine("Number of " + comboBox_Object.Text + "s chosen: " + checkedListBoxNames.CheckedIndices.Count);
                int numObjectsSelected = 0;
                if (!(_currentRegistration.OkFullFunctionality))
                    _logfile.WriteLine("Trial Version Detected.");

                // Collects the included names for the log; the trailing ", " is removed once the
                // loop ends.
                string objListForLog = comboBox_Object.Text+"s included are : ";
                //Move Checked Object Names from List to be used
                int[] arrayCheck = new int[checkedListBoxNames.CheckedIndices.Count];
                // Checked indices come in ascending list order, so the columns keep the order of
                // the file.
                checkedListBoxNames.CheckedIndices.CopyTo(arrayCheck, 0);
                for (int ic = 0; ic < arrayCheck.Length; ic++)
                {
                    dataRow += "," + objNames[arrayCheck[ic]];
                    objListForLog += objNames[arrayCheck[ic]] + ", ";
                    //Limit trial to first n selected
                    numObjectsSelected++;
                    if (!_currentRegistration.OkFullFunctionality && numObjectsSelected >= _nMaxFree)
                    {
                        break;
                    }
                }
                // Removes the final ", "; at least one object is checked here, so the string is
                // long enough.
                _logfile.WriteLine(objListForLog.Substring(0, objListForLog.Length - 2));

                //Append Column Header 
                outputData.AppendLine(dataRow);
                                
                // One progress tick per value read: for steps 10 to 19 with 3 checked objects the
                // maximum is 10 * 3 = 30; in the trial it is 10 * 1.
                toolStripProgressBar1.Maximum = (comboBox_DateTimeE.SelectedIndex - comboBox_DateTimeS.SelectedIndex + 1) *
                    (_currentRegistration.OkFullFunctionality ? checkedListBoxNames.CheckedIndices.Count : 1);

                // The file stays open for the whole loop and is closed after it or on abort.
                outfile.OutOpen();
                for (int indexStep = comboBox_DateTimeS.SelectedIndex; indexStep <= comboBox_DateTimeE.SelectedIndex; indexStep++)
                {
                    string tsRow = "";
                    numObjectsSelected = 0;
                    for (int ic = 0; ic < arrayCheck.Length; ic++)
                    {
                        switch (comboBox_Object.SelectedIndex)
                        {
                            case 0: //Subcatchment
                                // InvariantCulture writes '.' as the decimal mark in every locale,
                                // so the values cannot clash with the comma separator.
                                tsRow += "," + outfile.SeekSubDataAtTimeStep(indexStep, arrayCheck[ic], comboBox_Field.SelectedIndex).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case 1: //Node
                                tsRow += "," + outfile.SeekNodeDataAtTimeStep(indexStep, arrayCheck[ic], comboBox_Field.SelectedIndex).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case 2: //Link
                                tsRow += "," + outfile.SeekLinkDataAtTimeStep(indexStep, arrayCheck[ic], comboBox_Field.SelectedIndex).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                break;
                        }
                        // Every tenth tick updates the percentage and pumps messages; at 20 of 30
                        // ticks the label reads 66.67%.
                        if (++toolStripProgressBar1.Value % 10 == 0)
                        {
                            toolStripStatusLabel1.Text = ((double)toolStripProgressBar1.Value / toolStripProgressBar1.Maximum * 100d).ToString("F2") + "%";
                            Application.DoEvents();
                        }
                        // Counts values in this row so the trial limit applies to each time step.
                        numObjectsSelected++;
                        //Limit trial to first _nMaxFree selected
                        if (!_currentRegistration.OkFullFunctionality && numObjectsSelected >= _nMaxFree)
                        {
                            break;
                        }
                        // Abort leaves no CSV behind; the values read so far are discarded.
                        if (_okESCpressed)
                        {
                            outfile.OutClose();
                            toolStripStatusLabel1.Text = "Process Aborted by User.";
                            toolStripProgressBar1.Value = 0;
                            _logfile.WriteLine("Process Aborted by User.");
                            Enabled = true;
                            return;
                        }
                    }
                    // The row begins with the DateTime item at this step, formatted by its default
                    // ToString.
                    outputData.AppendLine(comboBox_DateTimeS.Items[indexStep] + tsRow);
                }
                outfile.OutClose();

                int nCopy = 0;
                string outfilename = "";
                // Output goes next to the input as <out name>_<object>_<variable>.csv. If that
                // file exists, a number is added starting at 1, so run.out with Node and Depth
                // gives run_Node_Depth.csv, then run_Node_Depth1.csv, then run_Node_Depth2.csv.
                if (File.Exists(Path.Combine(comboBox_OutPathIn.Text,
                    Path.GetFileNameWithoutExtension(textBox_OutNameIn.Text)
                    + "_" + comboBox_Object.Text + "_"+comboBox_Field.Text+".csv")))
                {
                    nCopy = 1;
                    while (File.Exists(Path.Combine(comboBox_OutPathIn.Text,
                        Path.GetFileNameWithoutExtension(textBox_OutNameIn.Text)
                        + "_" + comboBox_Object.Text + "_" + comboBox_Field.Text
                        + nCopy+".csv")))
                    {
                        nCopy++;
                    }
                    outfilename = Path.Combine(comboBox_OutPathIn.Text,
                        Path.GetFileNameWithoutExtension(textBox_OutNameIn.Text)
                        + "_" + comboBox_Object.Text + "_" + comboBox_Field.Text
                        + nCopy + ".csv");
                }
                else
                    outfilename = Path.Combine(comboBox_OutPathIn.Text
                        , Path.GetFileNameWithoutExtension(textBox_OutNameIn.Text)
                        + "_" + comboBox_Object.Text + "_" + comboBox_Field.Text + ".csv");
                
                toolStripStatusLabel1.Text = "Writing to file";
                Application.DoEvents();
                // The chosen name is unused at this point, so no earlier export is overwritten.
                File.WriteAllText(outfilename, outputData.ToString());
                _logfile.WriteLine("Time Series Successfully written to " + outfilename);

                _logfile.Flush();

                // The log is flushed first so the file on screen is complete.
                if (!_quietMode) _logfile.Display();

                // Counted only for exports that reach the file write.
                _UT.nExecutions++;

                toolStripStatusLabel1.Text = "Complete";
                Enabled = true;
                string quote = '"'.ToString();
                // The quotes keep a path with spaces as one argument.
                if (!_quietMode) Process.Start("excel", quote + outfilename + quote);
            }
            // Also re-enables the form after a validation message, when no export ran.
            Enabled = true;
        }
        /// <summary>
        /// When the user picks another folder, the file name is cleared and the file dialog opens
        /// in that folder.
        /// </summary>
        private void comboBox_OutPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_OutNameIn.Text = "";
                button_button_OutFileIn_Click(null, null);
            }
        }

        private void FormSwmm5OutToCsv_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the log and stores the usage count on every close, including the automatic
            // close in argument mode.
            _logfile.Close(false);
            _UT.Record();
        }

        /// <summary>
        /// Rebuilds the variable list and the name list for the chosen object type. The position of
        /// each variable is the index passed to the Seek methods in button_createCsv_Click, so the
        /// order of these entries must not change.
        /// </summary>
        private void comboBox_Object_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox_Field.Items.Clear();
            comboBox_Field.Text = "";
            comboBox_Field.Enabled = false;
            checkedListBoxNames.Items.Clear();
            checkedListBoxNames.Text = "";
            checkedListBoxNames.Enabled = false;
            // Setting false here and true below forces CheckedChanged to fire, so every new name
            // ends up checked.
            checkBox_All.Checked = false;

            string[] objNames = null;

            if (comboBox_Object.SelectedIndex != -1)
            {
                //Different Outputs between .out file Object Types
                switch (comboBox_Object.SelectedIndex)
                {
                    case 0: //Subcatchment
                        comboBox_Field.Items.Add("Rainfall");
                        comboBox_Field.Items.Add("Snowdepth");
                        comboBox_Field.Items.Add("Evap");
                        comboBox_Field.Items.Add("Infil");
                        comboBox_Field.Items.Add("Runoff");
                        comboBox_Field.Items.Add("GW_Flow");
                        comboBox_Field.Items.Add("GW_Elev");
                        comboBox_Field.Items.Add("Soil_Moisture");

                        // Runoff, at index 4, is the default variable for subcatchments.
                        objNames = outfile.GetSubNames();
                        comboBox_Field.SelectedIndex = 4; //Runoff
                        break;
                    case 1: //Node
                        comboBox_Field.Items.Add("Depth");
                        comboBox_Field.Items.Add("Head");
                        comboBox_Field.Items.Add("Volume");
                        comboBox_Field.Items.Add("LatFlow");
                        comboBox_Field.Items.Add("InFlow");
                        comboBox_Field.Items.Add("OverFlow");

                        objNames = outfile.GetNodeNames();
                        comboBox_Field.SelectedIndex = 0; //Depth
                        break;
                    case 2: //Link
                        comboBox_Field.Items.Add("Flow");
                        comboBox_Field.Items.Add("Depth");
                        comboBox_Field.Items.Add("Velocity");
                        comboBox_Field.Items.Add("Volume");
                        comboBox_Field.Items.Add("Capacity");

                        objNames = outfile.GetLinkNames();
                        comboBox_Field.SelectedIndex = 0; //Flow
                        break;
                }

                //Add Object Names and Check into ChecklistBox
                foreach (string name in objNames)
                    checkedListBoxNames.Items.Add(name);

                comboBox_Field.Enabled = true;
                checkedListBoxNames.Enabled = true;
                checkBox_All.Checked = true;

                // All names are checked at this point, so both counts are equal.
                labelObjCount.Text = objNames.Length + " / " + objNames.Length + " " + comboBox_Object.Text + "s Selected";

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Each SetItemChecked call raises ItemCheck, which keeps the count label in step.
        /// </summary>
        private void checkBox_All_CheckedChanged(object sender, EventArgs e)
        {
            //Change Checked state for All Items
            for (int ic = 0; ic < checkedListBoxNames.Items.Count; ic++)
                checkedListBoxNames.SetItemChecked(ic, checkBox_All.Checked);
        }

        /// <summary>
        /// Keeps start at or before end by moving end forward; the handler it raises finds them
        /// equal and only updates the label. With start 5 and end 3, end becomes 5 and the label
        /// shows 1 timestep.
        /// </summary>
        private void comboBox_DateTimeS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_DateTimeS.SelectedIndex > comboBox_DateTimeE.SelectedIndex)
                comboBox_DateTimeE.SelectedIndex = comboBox_DateTimeS.SelectedIndex;
            labelTimeSteps.Text = "Period includes " + (comboBox_DateTimeE.SelectedIndex - comboBox_DateTimeS.SelectedIndex + 1) + " Timesteps.";
        }

        /// <summary>
        /// Keeps start at or before end by moving start back to the new end.
        /// </summary>
        private void comboBox_DateTimeE_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_DateTimeS.SelectedIndex > comboBox_DateTimeE.SelectedIndex)
                comboBox_DateTimeS.SelectedIndex = comboBox_DateTimeE.SelectedIndex;
            labelTimeSteps.Text = "Period includes " + (comboBox_DateTimeE.SelectedIndex - comboBox_DateTimeS.SelectedIndex + 1) + " Timesteps.";
        }

        /// <summary>
        /// ItemCheck fires before the change takes effect, so CheckedIndices still holds the old
        /// count and is adjusted by one: 3 of 5 checked plus one more shows 4 / 5.
        /// </summary>
        private void checkedListBoxNames_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            labelObjCount.Text = (e.NewValue==CheckState.Checked?
                (checkedListBoxNames.CheckedIndices.Count+1):
                (checkedListBoxNames.CheckedIndices.Count-1))
                + " / " + checkedListBoxNames.Items.Count + " " + comboBox_Object.Text + "s Selected";
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Escape before the focused control does; the flag is
        /// only read inside the export loop.
        /// </summary>
        private void FormSwmm5OutToCsv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }
        }
        #region USER INTERFACE DECLARATIONS
        /// <summary>
        /// Designer-created controls; their sizes and event wiring are set in InitializeComponent.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem licenseToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private OpenFileDialog openFileDialog_ShpFileIn;
        private Button button_createCsv;
        private GroupBox groupBox_ShpIn;
        private Label label_OutPathIn;
        private TextBox textBox_OutNameIn;
        private Button button_OutFileIn;
        private Label label_OutNameIn;
        private ComboBox comboBox_OutPathIn;
        private ComboBox comboBox_Object;
        private ComboBox comboBox_Field;
        private Label label_Object;
        private Label label_Field;
        private GroupBox groupBox1;
        private Label label_Names;
        private CheckedListBox checkedListBoxNames;
        private CheckBox checkBox_All;
        private GroupBox groupBox_InputDataPeriod;
        private Label label1;
        private ComboBox comboBox_DateTimeE;
        private Label label_DateTimeE;
        private ComboBox comboBox_DateTimeS;
        private Label label_DateTimeS;
        private Label labelObjCount;
        private Label labelTimeSteps;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the fixed-size layout. The object types are listed as Subcatchment, Node and Link
        /// so that indices 0, 1 and 2 match the switches in the handlers. KeyPreview is switched on
        /// for the Escape handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSwmm5OutToCsv));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_ShpFileIn = new System.Windows.Forms.OpenFileDialog();
            this.button_createCsv = new System.Windows.Forms.Button();
            this.groupBox_ShpIn = new System.Windows.Forms.GroupBox();
            this.comboBox_OutPathIn = new System.Windows.Forms.ComboBox();
            this.label_OutPathIn = new System.Windows.Forms.Label();
            this.textBox_OutNameIn = new System.Windows.Forms.TextBox();
            this.button_OutFileIn = new System.Windows.Forms.Button();
            this.label_OutNameIn = new System.Windows.Forms.Label();
            this.comboBox_Object = new System.Windows.Forms.ComboBox();
            this.comboBox_Field = new System.Windows.Forms.ComboBox();
            this.label_Object = new System.Windows.Forms.Label();
            this.label_Field = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelObjCount = new System.Windows.Forms.Label();
            this.labelTimeSteps = new System.Windows.Forms.Label();
            this.checkBox_All = new System.Windows.Forms.CheckBox();
            this.label_Names = new System.Windows.Forms.Label();
            this.checkedListBoxNames = new System.Windows.Forms.CheckedListBox();
            this.groupBox_InputDataPeriod = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_DateTimeE = new System.Windows.Forms.ComboBox();
            this.label_DateTimeE = new System.Windows.Forms.Label();
            this.comboBox_DateTimeS = new System.Windows.Forms.ComboBox();
            this.label_DateTimeS = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_ShpIn.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_InputDataPeriod.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(592, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.licenseToolStripMenuItem.Tag = "100";
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 318);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // openFileDialog_ShpFileIn
            // 
            this.openFileDialog_ShpFileIn.DefaultExt = "*.out";
            this.openFileDialog_ShpFileIn.FileName = "*.out";
            this.openFileDialog_ShpFileIn.Filter = "OUT File|*.out|All files|*.*";
            this.openFileDialog_ShpFileIn.Title = "Out file to process";
            // 
            // button_createCsv
            // 
            this.button_createCsv.Enabled = false;
            this.button_createCsv.Location = new System.Drawing.Point(494, 227);
            this.button_createCsv.Name = "button_createCsv";
            this.button_createCsv.Size = new System.Drawing.Size(86, 32);
            this.button_createCsv.TabIndex = 3;
            this.button_createCsv.Text = "Create CSV";
            this.button_createCsv.UseVisualStyleBackColor = true;
            this.button_createCsv.Click += new System.EventHandler(this.button_createCsv_Click);
            // 
            // groupBox_ShpIn
            // 
            this.groupBox_ShpIn.BackColor = System.Drawing.Color.White;
            this.groupBox_ShpIn.Controls.Add(this.comboBox_OutPathIn);
            this.groupBox_ShpIn.Controls.Add(this.label_OutPathIn);
            this.groupBox_ShpIn.Controls.Add(this.textBox_OutNameIn);
            this.groupBox_ShpIn.Controls.Add(this.button_OutFileIn);
            this.groupBox_ShpIn.Controls.Add(this.label_OutNameIn);
            this.groupBox_ShpIn.Location = new System.Drawing.Point(12, 27);
            this.groupBox_ShpIn.Name = "groupBox_ShpIn";
            this.groupBox_ShpIn.Size = new System.Drawing.Size(570, 76);
            this.groupBox_ShpIn.TabIndex = 1;
            this.groupBox_ShpIn.TabStop = false;
            this.groupBox_ShpIn.Text = "Input SWMM Out File";
            // 
            // comboBox_OutPathIn
            // 
            this.comboBox_OutPathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_OutPathIn.FormattingEnabled = true;
            this.comboBox_OutPathIn.Location = new System.Drawing.Point(46, 47);
            this.comboBox_OutPathIn.MaxDropDownItems = 4;
            this.comboBox_OutPathIn.Name = "comboBox_OutPathIn";
            this.comboBox_OutPathIn.Size = new System.Drawing.Size(518, 21);
            this.comboBox_OutPathIn.TabIndex = 3;
            this.comboBox_OutPathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_OutPathIn_SelectedIndexChanged);
            // 
            // label_OutPathIn
            // 
            this.label_OutPathIn.AutoSize = true;
            this.label_OutPathIn.Location = new System.Drawing.Point(8, 51);
            this.label_OutPathIn.Name = "label_OutPathIn";
            this.label_OutPathIn.Size = new System.Drawing.Size(32, 13);
            this.label_OutPathIn.TabIndex = 0;
            this.label_OutPathIn.Text = "Path:";
            // 
            // textBox_OutNameIn
            // 
            this.textBox_OutNameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_OutNameIn.Name = "textBox_OutNameIn";
            this.textBox_OutNameIn.ReadOnly = true;
            this.textBox_OutNameIn.Size = new System.Drawing.Size(453, 20);
            this.textBox_OutNameIn.TabIndex = 1;
            // 
            // button_OutFileIn
            // 
            this.button_OutFileIn.Location = new System.Drawing.Point(527, 19);
            this.button_OutFileIn.Name = "button_OutFileIn";
            this.button_OutFileIn.Size = new System.Drawing.Size(37, 22);
            this.button_OutFileIn.TabIndex = 2;
            this.button_OutFileIn.Text = "...";
            this.button_OutFileIn.UseVisualStyleBackColor = true;
            this.button_OutFileIn.Click += new System.EventHandler(this.button_button_OutFileIn_Click);
            // 
            // label_OutNameIn
            // 
            this.label_OutNameIn.AutoSize = true;
            this.label_OutNameIn.Location = new System.Drawing.Point(8, 25);
            this.label_OutNameIn.Name = "label_OutNameIn";
            this.label_OutNameIn.Size = new System.Drawing.Size(57, 13);
            this.label_OutNameIn.TabIndex = 0;
            this.label_OutNameIn.Text = "File Name:";
            // 
            // comboBox_Object
            // 
            this.comboBox_Object.Enabled = false;
            this.comboBox_Object.FormattingEnabled = true;
            this.comboBox_Object.Items.AddRange(new object[] {
            "Subcatchment",
            "Node",
            "Link"});
            this.comboBox_Object.Location = new System.Drawing.Point(70, 14);
            this.comboBox_Object.Name = "comboBox_Object";
            this.comboBox_Object.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Object.TabIndex = 52;
            this.comboBox_Object.SelectedIndexChanged += new System.EventHandler(this.comboBox_Object_SelectedIndexChanged);
            // 
            // comboBox_Field
            // 
            this.comboBox_Field.Enabled = false;
            this.comboBox_Field.FormattingEnabled = true;
            this.comboBox_Field.Location = new System.Drawing.Point(70, 42);
            this.comboBox_Field.Name = "comboBox_Field";
            this.comboBox_Field.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Field.TabIndex = 53;
            // 
            // label_Object
            // 
            this.label_Object.AutoSize = true;
            this.label_Object.Location = new System.Drawing.Point(3, 17);
            this.label_Object.Name = "label_Object";
            this.label_Object.Size = new System.Drawing.Size(68, 13);
            this.label_Object.TabIndex = 54;
            this.label_Object.Text = "Object Type:";
            // 
            // label_Field
            // 
            this.label_Field.AutoSize = true;
            this.label_Field.Location = new System.Drawing.Point(3, 45);
            this.label_Field.Name = "label_Field";
            this.label_Field.Size = new System.Drawing.Size(48, 13);
            this.label_Field.TabIndex = 55;
            this.label_Field.Text = "Variable:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.labelObjCount);
            this.groupBox1.Controls.Add(this.labelTimeSteps);
            this.groupBox1.Controls.Add(this.checkBox_All);
            this.groupBox1.Controls.Add(this.label_Names);
            this.groupBox1.Controls.Add(this.checkedListBoxNames);
            this.groupBox1.Controls.Add(this.comboBox_Object);
            this.groupBox1.Controls.Add(this.label_Field);
            this.groupBox1.Controls.Add(this.label_Object);
            this.groupBox1.Controls.Add(this.comboBox_Field);
            this.groupBox1.Location = new System.Drawing.Point(12, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 147);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters to extract";
            // 
            // labelObjCount
            // 
            this.labelObjCount.AutoSize = true;
            this.labelObjCount.Location = new System.Drawing.Point(8, 114);
            this.labelObjCount.Name = "labelObjCount";
            this.labelObjCount.Size = new System.Drawing.Size(0, 13);
            this.labelObjCount.TabIndex = 61;
            // 
            // labelTimeSteps
            // 
            this.labelTimeSteps.AutoSize = true;
            this.labelTimeSteps.Location = new System.Drawing.Point(8, 82);
            this.labelTimeSteps.Name = "labelTimeSteps";
            this.labelTimeSteps.Size = new System.Drawing.Size(0, 13);
            this.labelTimeSteps.TabIndex = 60;
            // 
            // checkBox_All
            // 
            this.checkBox_All.AutoSize = true;
            this.checkBox_All.Location = new System.Drawing.Point(210, 44);
            this.checkBox_All.Name = "checkBox_All";
            this.checkBox_All.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_All.Size = new System.Drawing.Size(70, 17);
            this.checkBox_All.TabIndex = 59;
            this.checkBox_All.Text = "Select All";
            this.checkBox_All.UseVisualStyleBackColor = true;
            this.checkBox_All.CheckedChanged += new System.EventHandler(this.checkBox_All_CheckedChanged);
            // 
            // label_Names
            // 
            this.label_Names.AutoSize = true;
            this.label_Names.Location = new System.Drawing.Point(207, 17);
            this.label_Names.Name = "label_Names";
            this.label_Names.Size = new System.Drawing.Size(77, 13);
            this.label_Names.TabIndex = 58;
            this.label_Names.Text = "Object Names:";
            // 
            // checkedListBoxNames
            // 
            this.checkedListBoxNames.Enabled = false;
            this.checkedListBoxNames.FormattingEnabled = true;
            this.checkedListBoxNames.Location = new System.Drawing.Point(290, 14);
            this.checkedListBoxNames.Name = "checkedListBoxNames";
            this.checkedListBoxNames.Size = new System.Drawing.Size(176, 124);
            this.checkedListBoxNames.TabIndex = 56;
            this.checkedListBoxNames.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxNames_ItemCheck);
            // 
            // groupBox_InputDataPeriod
            // 
            this.groupBox_InputDataPeriod.BackColor = System.Drawing.Color.White;
            this.groupBox_InputDataPeriod.Controls.Add(this.label1);
            this.groupBox_InputDataPeriod.Controls.Add(this.comboBox_DateTimeE);
            this.groupBox_InputDataPeriod.Controls.Add(this.label_DateTimeE);
            this.groupBox_InputDataPeriod.Controls.Add(this.comboBox_DateTimeS);
            this.groupBox_InputDataPeriod.Controls.Add(this.label_DateTimeS);
            this.groupBox_InputDataPeriod.Location = new System.Drawing.Point(12, 109);
            this.groupBox_InputDataPeriod.Name = "groupBox_InputDataPeriod";
            this.groupBox_InputDataPeriod.Size = new System.Drawing.Size(570, 49);
            this.groupBox_InputDataPeriod.TabIndex = 63;
            this.groupBox_InputDataPeriod.TabStop = false;
            this.groupBox_InputDataPeriod.Text = "Select data period to extract";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Start:";
            // 
            // comboBox_DateTimeE
            // 
            this.comboBox_DateTimeE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DateTimeE.Enabled = false;
            this.comboBox_DateTimeE.FormattingEnabled = true;
            this.comboBox_DateTimeE.Location = new System.Drawing.Point(380, 20);
            this.comboBox_DateTimeE.MaxDropDownItems = 1;
            this.comboBox_DateTimeE.Name = "comboBox_DateTimeE";
            this.comboBox_DateTimeE.Size = new System.Drawing.Size(184, 21);
            this.comboBox_DateTimeE.TabIndex = 2;
            this.comboBox_DateTimeE.SelectedIndexChanged += new System.EventHandler(this.comboBox_DateTimeE_SelectedIndexChanged);
            // 
            // label_DateTimeE
            // 
            this.label_DateTimeE.AutoSize = true;
            this.label_DateTimeE.Location = new System.Drawing.Point(345, 23);
            this.label_DateTimeE.Name = "label_DateTimeE";
            this.label_DateTimeE.Size = new System.Drawing.Size(29, 13);
            this.label_DateTimeE.TabIndex = 42;
            this.label_DateTimeE.Text = "End:";
            // 
            // comboBox_DateTimeS
            // 
            this.comboBox_DateTimeS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DateTimeS.Enabled = false;
            this.comboBox_DateTimeS.FormattingEnabled = true;
            this.comboBox_DateTimeS.Location = new System.Drawing.Point(132, 20);
            this.comboBox_DateTimeS.MaxDropDownItems = 1;
            this.comboBox_DateTimeS.Name = "comboBox_DateTimeS";
            this.comboBox_DateTimeS.Size = new System.Drawing.Size(184, 21);
            this.comboBox_DateTimeS.TabIndex = 1;
            this.comboBox_DateTimeS.SelectedIndexChanged += new System.EventHandler(this.comboBox_DateTimeS_SelectedIndexChanged);
            // 
            // label_DateTimeS
            // 
            this.label_DateTimeS.AutoSize = true;
            this.label_DateTimeS.Location = new System.Drawing.Point(8, 23);
            this.label_DateTimeS.Name = "label_DateTimeS";
            this.label_DateTimeS.Size = new System.Drawing.Size(64, 13);
            this.label_DateTimeS.TabIndex = 0;
            this.label_DateTimeS.Text = "Date / Time";
            // 
            // FormSwmm5OutToCsv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(592, 340);
            this.Controls.Add(this.button_createCsv);
            this.Controls.Add(this.groupBox_InputDataPeriod);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox_ShpIn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(608, 379);
            this.MinimumSize = new System.Drawing.Size(608, 379);
            this.Name = "FormSwmm5OutToCsv";
            this.Text = "Export time series data from a SWMM5 output file into a csv file";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSwmm5OutToCsv_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSwmm5OutToCsv_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_ShpIn.ResumeLayout(false);
            this.groupBox_ShpIn.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_InputDataPeriod.ResumeLayout(false);
            this.groupBox_InputDataPeriod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

}
}
