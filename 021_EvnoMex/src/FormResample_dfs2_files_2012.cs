/*
 * Reads a dfs2 grid file, shows its geographic header and a preview of one item at one date/time,
 * lets the user edit the output grid definition, resamples each item by nearest neighbour or
 * bilinear interpolation with optional extrapolation, and writes every resampled grid to a new
 * dfs2 file. The two DFS2_2012r objects dfs2FileIn and dfs2FileOut carry all grid state. The
 * okChanging flag stops event handlers from reacting while code fills controls. The per-item
 * arrays keep each item's method and extrapolation choice in step with comboBox_Items. An input
 * header must be read before Restore, Load, Execute or Write are enabled. Writing walks the items
 * that sit outside the date/time list first, then every date/time with the remaining items, and
 * re-runs Execute for each grid before storing it. When command-line arguments are given, the
 * constructor performs the whole read, execute and write sequence and the form closes as soon as
 * it loads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using DHI.Generic.MikeZero.DFS.dfs123;
using DHI.Generic.Cartography;
using DFS2_2012r = EvnoMex.DFS2_2016r;

namespace EvnoMex
{
    /// <summary>
    /// Single form that owns the input and output grids, the per-item resampling choices and the
    /// whole user workflow; all processing runs on the UI thread, with Application.DoEvents keeping
    /// the window responsive.
    /// </summary>
    public class FormResample_dfs2_files_2012 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Grid size limit passed to WriteMatrix together with OkFullFunctionality; without full
        /// functionality and with an output wider or taller than 50 cells, the user is told that
        /// only the first 50x50 values were saved.
        /// </summary>
        readonly static int nMaxFree = 50;

        /// <summary>
        /// Created once and reused for every input file: each read sets FileName and FilePath on
        /// this same object and reads its header again.
        /// </summary>
        readonly DFS2_2012r dfs2FileIn;  //input dfs2 file
        /// <summary>
        /// Replaced as a whole by a clone of the input in button_Restore_Click, then edited field
        /// by field by the output TextChanged handlers.
        /// </summary>
        DFS2_2012r dfs2FileOut;          //output dfs2 file

        /// <summary>
        /// Supplies the folder list shared by both path combo boxes through updateComboBox_Path.
        /// </summary>
        FilePathList pathList;           //path list

        /// <summary>
        /// While true, the TextChanged, SelectedIndexChanged and CheckedChanged handlers that check
        /// it do nothing, so code can write into controls without re-running conversions,
        /// resampling or file dialogs; helpers save and restore it rather than clearing it.
        /// </summary>
        bool okChanging;                 //flag to check if the events of the form shall be processed

        Registration currentRegistration; //registration object
        UsageTracking UT;                 //monitor usage
        Log logfile;

        /// <summary>
        /// Parallel arrays indexed like comboBox_Items: the first nI slots come from ListI and the
        /// next nIs slots from ListIs; itemRmOption holds 0 for nearest neighbour and 1 for
        /// bilinear, matching the comboBox_RM indices.
        /// </summary>
        string[] itemDesc;             //item description
        int[] itemRmOption;            //RM option for each item
        bool[] itemExOption;            //extrapolation option for each item

        /// <summary>
        /// Passed unchanged to every GetPreview call; it is only ever set to 1.
        /// </summary>
        int opColor;                   //option for color type

        /// <summary>
        /// True when any command-line argument was given; its negation is passed to logfile.Close
        /// after writing.
        /// </summary>
        private bool quietMode;
        /// <summary>
        /// Set by the Escape key handler and polled between grids in the write loop. It is cleared
        /// when a write starts.
        /// </summary>
        bool okEscPressed;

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

        private OpenFileDialog openFileDialog_FileIn;
        private OpenFileDialog openFileDialog_FileOut;
        private TextBox textBox_RM_Description;
        private ComboBox comboBox_RM;
        private Label label_RM;
        private Button button_Execute;
        private Button button_Write;
        private Button button_Restore;
        private TextBox textBox_projIn;
        private Label label_projIn;
        private GroupBox groupBoxOut;
        private TextBox textBox_projOut;
        private Label label_projOut;
        private PictureBox pictureBoxOut;
        private TextBox textBox_oriOut;
        private TextBox textBox_latOut;
        private TextBox textBox_lonOut;
        private Label label_oriOut;
        private Label label_latOut;
        private Label label_lonOut;
        private TextBox textBox_NoDataOut;
        private TextBox textBox_cellsizeOut;
        private TextBox textBox_northingOut;
        private TextBox textBox_eastingOut;
        private TextBox textBox_nYOut;
        private TextBox textBox_nXOut;
        private Label label_NoDataOut;
        private Label label_cellsizeOut;
        private Label label_northingOut;
        private Label label_eastingOut;
        private Label label_nYOut;
        private Label label_nXOut;
        private Label label_PathOut;
        private TextBox textBox_NameOut;
        private Button button_FileOut;
        private Label label_NameOut;
        private Label label_DateTime;
        private ComboBox comboBox_Items;
        private Label label_Items;
        private GroupBox groupBox_Navigation;
        private ComboBox comboBox_DateTime;
        private Label label_m3;
        private Label label_m2;
        private Label label_m1;
        private Label label_deg3;
        private Label label_deg2;
        private Label label_deg1;
        private Label label_m6;
        private Label label_deg6;
        private Label label_m5;
        private Label label_m4;
        private Label label_deg5;
        private Label label_deg4;
        private CheckBox checkBox_Extrapolation;
        /// <summary>
        /// Shows "valid WKT" or "not valid WKT" for the output projection text, set by Refresh_Out
        /// and textBox_projOut_TextChanged.
        /// </summary>
        private Label label_projValid;
        /// <summary>
        /// Mirrors the selected index of comboBox_DateTime; its Scroll handler only moves the combo
        /// box, which then does the real work.
        /// </summary>
        private HScrollBar hScrollBar_DateTime;
        /// <summary>
        /// Both path combo boxes hold the same list from pathList, so an index means the same
        /// folder in each.
        /// </summary>
        private ComboBox comboBox_PathIn;
        private ComboBox comboBox_PathOut;
        private Button button_Load;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //
        //public FormResample_dfs2_files_2012()
        //  Constructor
        public FormResample_dfs2_files_2012(string[] args)
        {
            //
            //Required for Windows Form Designer support
            //
            InitializeComponent();

            // Focus starts on the input file button, the first step of the workflow.
            ActiveControl = button_FileIn;

            // Selecting index 0 runs comboBox_RM_SelectedIndexChanged, which fills the method
            // description; itemRmOption is still null here, so the per-item update in that handler
            // is skipped.
            comboBox_RM.SelectedIndex = 0; //default

            // Every action button stays disabled until an input header has been read successfully.
            button_Restore.Enabled = false;
            button_Load.Enabled = false;
            button_Execute.Enabled = false;
            button_Write.Enabled = false;

            dfs2FileIn = new DFS2_2012r();
            dfs2FileOut = new DFS2_2012r();

            // Raised during setup so that filling comboBox_PathIn does not fire its handler, which
            // would otherwise open the input file dialog before the form is shown.
            okChanging = true;

            // FilePath slots: 0 is the executable folder, 1 the input folder (set when a file is
            // read), 2 the output folder (set when an output file is chosen), and 3 the toolbox
            // path used as the fallback start folder for dialogs.
            currentRegistration = new Registration("Resample_dfs2_files");
            currentRegistration.FilePath = new string[4];
            currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();

            UT = new UsageTracking(currentRegistration.MacAddress, currentRegistration.ToolName[0],
                currentRegistration.FilePath[3]);

            currentRegistration.VerifyCodeInFile();

            logfile = new Log();

            opColor = 1; //option for color type

            pathList = new FilePathList();

            // Option -1 forces neither combo box to a new selection; with both name boxes still
            // empty, both end up selecting the toolbox path.
            updateComboBox_Path(currentRegistration.FilePath[3], -1);

            // From here on, user edits of controls are processed by their handlers.
            okChanging = false;

            // Any argument at all switches to unattended mode; only args[0] is used, as the input
            // file path.
            quietMode = (args.Length > 0);
            okEscPressed = false;

            // Batch run: read the given file, type fixed values into the output boxes, resample
            // the selected item, write the file, then close the form once it loads. Each Text
            // assignment runs its TextChanged handler because okChanging is false at this point.
            if (args.Length > 0)
            {

                // Calls the string overload directly, so no dialog is shown; a missing file leaves
                // the input unread.
                button_FileIn_Click(args[0]);

                // Easting and northing each call GeoOriginUpdate, recomputing longitude and
                // latitude in the current projection; the cell size handler copies the value into
                // dY; orientation is set last and rebuilds MzCart with the updated origin.
                textBox_eastingOut.Text = "320000";
                textBox_northingOut.Text = "6123000";
                textBox_cellsizeOut.Text = "450";
                textBox_nXOut.Text = "128";
                textBox_nYOut.Text = "234";
                textBox_oriOut.Text = "360";
                // The CheckedChanged handler stores this only for the item currently selected in
                // comboBox_Items; other items keep the option set when the file was read.
                checkBox_Extrapolation.Checked = false;

                // Passing a null EventArgs makes Execute skip its status-bar messages while still
                // resampling and logging.
                button_Execute_Click(null, null);

                button_Write_Click(null, null);

                // All work is already finished inside the constructor, so the form closes as soon
                // as its Load event fires.
                Load += delegate { Close(); };

            }

        }


        /// <summary>
        /// Update combo box of file paths
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {

            //op: -1 -> no other combobox is ajusted
            //     0 -> combobox IN is ajusted
            //     1 -> combobox OUT is ajusted
            //     2 -> comboboxes IN and OUT are adjusted

            string[] pathArray = pathList.updatePathList(filePath);

            // An empty path list leaves both combo boxes without entries or selection.
            if (pathArray.Length > 0)
            {

                string selectedPath = "";

                // The input box moves to filePath when op is 0 or no input name exists yet;
                // otherwise it keeps its current folder text, so rebuilding the list does not
                // change the chosen folder. Option 2 forces neither box; each one takes filePath
                // only when its name box is empty.
                if ((op == 0) || (textBox_NameIn.Text.Length == 0))
                {
                    selectedPath = filePath;
                }
                else
                {
                    selectedPath = (comboBox_PathIn.SelectedIndex == -1) ?
                        "" : comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
                }

                // Clearing and refilling the items, and setting SelectedIndex, can raise
                // SelectedIndexChanged; every caller raises okChanging first, so the input path
                // handler does not reopen the file dialog.
                comboBox_PathIn.Items.Clear();
                comboBox_PathIn.Items.AddRange(pathArray);

                // DropDownWidth is widened only when pathList reports a positive width, so long
                // folder names are not cut off.
                if (pathList.maxWidth > 0)
                {
                    comboBox_PathIn.DropDownWidth = pathList.maxWidth;
                }

                // The saved selection is looked up again by text, because refilling the list can
                // move an entry to a different index.
                comboBox_PathIn.SelectedIndex = pathList.GetIndex(selectedPath);


                // Same selection rule for the output box, forced to filePath when op is 1 or no
                // output name exists yet.
                if ((op == 1) || (textBox_NameOut.Text.Length == 0))
                {
                    selectedPath = filePath;
                }
                else
                {
                    selectedPath = (comboBox_PathOut.SelectedIndex == -1) ?
                        "" : comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
                }

                comboBox_PathOut.Items.Clear();
                comboBox_PathOut.Items.AddRange(pathArray);

                if (pathList.maxWidth > 0)
                {
                    comboBox_PathOut.DropDownWidth = pathList.maxWidth;
                }

                comboBox_PathOut.SelectedIndex = pathList.GetIndex(selectedPath);


            }
            else
            {
                // Both lists are emptied so that no stale folder stays selectable.
                comboBox_PathIn.Items.Clear();
                comboBox_PathOut.Items.Clear();
            }


        }


        //
        //private void licenseToolStripMenuItem_Click
        //  Provides access to the License information
        private void licenseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // The registration is checked again before the About dialog shows it; the dialog is
            // modal, so nothing else runs until it closes.
            currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(currentRegistration, "Tool to Resample dfs2 Files");
            formAbout.ShowDialog();

        }


        //
        //private void button_FileIn_Click
        //  Open file dialog box and input file read when event occures
        private void button_FileIn_Click(object sender, System.EventArgs e)
        {

            // Held for the whole handler so that dialog setup does not fire control handlers; the
            // string overload also raises and clears the flag itself.
            okChanging = true;

            // Start folder priority: the selected input path entry, else the toolbox path, but the
            // toolbox path is used only if the dialog has no start folder yet.
            if ((comboBox_PathIn.SelectedIndex >= 0) && (comboBox_PathIn.Items.Count > 0))
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if ((openFileDialog_FileIn.InitialDirectory.Length == 0) &&
                (currentRegistration.FilePath[3] != null))
            {
                openFileDialog_FileIn.InitialDirectory = currentRegistration.FilePath[3];
            }

            // Reuses the current input name so the dialog opens on it; otherwise the wildcard
            // shows only dfs2 files.
            openFileDialog_FileIn.FileName =
                (textBox_NameIn.Text.Length > 0) ? textBox_NameIn.Text : "*.dfs2";

            toolStripStatusLabel1.Text = "Opening dfs2 file ...";


            openFileDialog_FileIn.DefaultExt = ".dfs2";

            // On cancel, the header stays valid only if the object's FileName and FilePath still
            // match the name box and the selected path entry, ignoring case. For example, after
            // comboBox_PathIn_SelectedIndexChanged has cleared the name box, cancelling marks the
            // input as unread.
            if (openFileDialog_FileIn.ShowDialog() == DialogResult.Cancel)
            {
                logfile.WriteLine("Canceled. Input dfs2 file not read.");
                dfs2FileIn.OkHeader = ((dfs2FileIn.FileName != null) && dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    (dfs2FileIn.FilePath != null) && dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
                okChanging = false;
                return;
            };

            // The chosen full path goes to the overload that does the actual reading.
            button_FileIn_Click(openFileDialog_FileIn.FileName);

            okChanging = false;

        }



        //
        //private void button_FileIn_Click
        //  Open file dialog box and input file read when event occures
        private void button_FileIn_Click(string filename)
        {

            // Held until the end so that filling the date/time, item and method controls does not
            // trigger reads or resampling midway.
            okChanging = true;

            string pathIn;

            // Same start-folder rule as the dialog handler, so the next dialog opens where this
            // file was found.
            if ((comboBox_PathIn.SelectedIndex >= 0) && (comboBox_PathIn.Items.Count > 0))
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if ((openFileDialog_FileIn.InitialDirectory.Length == 0) &&
                (currentRegistration.FilePath[3] != null))
            {
                openFileDialog_FileIn.InitialDirectory = currentRegistration.FilePath[3];
            }

            openFileDialog_FileIn.FileName = filename;
            toolStripStatusLabel1.Text = "Opening dfs2 file ...";


            openFileDialog_FileIn.DefaultExt = ".dfs2";

            // Only an existing file is read; a missing one is handled exactly like a cancelled
            // dialog.
            if (File.Exists(filename))
            {


                // The path is split into name and folder; the folder also goes into registration
                // slot 1.
                textBox_NameIn.Text = Path.GetFileName(filename);
                pathIn = Path.GetDirectoryName(filename);

                dfs2FileIn.FileName = textBox_NameIn.Text;
                dfs2FileIn.FilePath = pathIn;
                currentRegistration.FilePath[1] = pathIn; //Input

                // The output dialog starts in the input folder unless it already has a start
                // folder.
                if (openFileDialog_FileOut.InitialDirectory.Length == 0)
                    openFileDialog_FileOut.InitialDirectory = pathIn;

                // Whether reading worked is judged only through OkHeader afterwards.
                dfs2FileIn.ReadHeader(false, false);

                if (dfs2FileIn.OkHeader)
                {


                    // The input boxes are read-only and have no handlers, so these writes have no
                    // side effects.
                    textBox_projIn.Text = dfs2FileIn.ProjName;
                    textBox_lonIn.Text = dfs2FileIn.Longitude.ToString();
                    textBox_latIn.Text = dfs2FileIn.Latitude.ToString();
                    textBox_oriIn.Text = dfs2FileIn.Orientation.ToString();
                    textBox_eastingIn.Text = dfs2FileIn.Easting.ToString();
                    textBox_northingIn.Text = dfs2FileIn.Northing.ToString();
                    textBox_cellsizeIn.Text = dfs2FileIn.dX.ToString();
                    textBox_nXIn.Text = dfs2FileIn.nX.ToString();
                    textBox_nYIn.Text = dfs2FileIn.nY.ToString();
                    textBox_NoDataIn.Text = dfs2FileIn.NoDataValue.ToString();

                    // The drop-down shows at most 10 entries, fewer when nT is smaller; for
                    // example, nT = 4 gives 4. One entry is added per element of T.
                    comboBox_DateTime.Items.Clear(); //max items
                    comboBox_DateTime.MaxDropDownItems = 10;
                    if (dfs2FileIn.nT<10)
                    {
                        comboBox_DateTime.MaxDropDownItems = dfs2FileIn.nT;
                    }

                    for (int i = 0; i < dfs2FileIn.nT; i++)
                    {
                        comboBox_DateTime.Items.Add(dfs2FileIn.T[i].ToString());
                    }
                    // Setting the index fires the date/time handler, but okChanging is true, so
                    // the matrix is read later by Update_item_time instead.
                    comboBox_DateTime.SelectedIndex = dfs2FileIn.kT;

                    //
                    //prepare scroll bar
                    hScrollBar_DateTime.Minimum = 0;
                    // The scroll bar runs from 0 to nT - 1. LargeChange is the rounded square root
                    // of nT; for example, nT = 20 gives 4, while nT = 2 gives round(1.41) = 1,
                    // which is below 2, so LargeChange becomes nT itself.
                    hScrollBar_DateTime.Maximum = dfs2FileIn.nT - 1;
                    hScrollBar_DateTime.SmallChange = 1;

                    int largeChange = (int)Math.Round(Math.Sqrt(dfs2FileIn.nT)); //smaller change
                    if (largeChange < 2) largeChange = dfs2FileIn.nT;
                    hScrollBar_DateTime.LargeChange = largeChange;

                    hScrollBar_DateTime.Value = dfs2FileIn.kT;

                    //
                    //prepare list for items
                    itemDesc = new string[dfs2FileIn.nI + dfs2FileIn.nIs];
                    itemRmOption = new int[dfs2FileIn.nI + dfs2FileIn.nIs];
                    itemExOption = new bool[dfs2FileIn.nI + dfs2FileIn.nIs];

                    comboBox_Items.Items.Clear(); //max items
                    comboBox_Items.MaxDropDownItems = 10;
                    if (dfs2FileIn.nI + dfs2FileIn.nIs < 10)
                    {
                        comboBox_Items.MaxDropDownItems = dfs2FileIn.nI + dfs2FileIn.nIs;
                    }

                    for (int k = 0; k < dfs2FileIn.nI; k++)
                    {

                        //Item description
                        itemDesc[k] = dfs2FileIn.ListI[k];

                        //Resampling method
                        if (dfs2FileIn.QuantityI[k].ItemDescription.Equals("Grid codes",StringComparison.OrdinalIgnoreCase))
                        {
                            itemRmOption[k] = 0; //NearestNeighbor option (0) should be the best bet for grid codes
                        }
                        else
                        {
                            itemRmOption[k] = 1; //Bilinear option (1)
                        }

                        //Extrapolation boolean
                        itemExOption[k] = checkBox_Extrapolation.Checked;

                        //
                        comboBox_Items.Items.Add(Get_line_comboBox_Items(k));

                    }

                    for (int k = 0; k < dfs2FileIn.nIs; k++)
                    {

                        //Item description
                        itemDesc[dfs2FileIn.nI + k] = dfs2FileIn.ListIs[k];

                        //Resampling method
                        if (dfs2FileIn.QuantityIs[k].ItemDescription.Equals("Grid codes", StringComparison.OrdinalIgnoreCase))
                        {
                            itemRmOption[dfs2FileIn.nI + k] = 0; //NearestNeighbor option (0) should be the best bet for grid codes
                        }
                        else
                        {
                            itemRmOption[dfs2FileIn.nI + k] = 1; //Bilinear option (1)
                        }

                        //Extrapolation boolean
                        itemExOption[dfs2FileIn.nI + k] = checkBox_Extrapolation.Checked;

                        comboBox_Items.Items.Add(Get_line_comboBox_Items(dfs2FileIn.nI + k));

                    }

                    // Selects the object's kI item; setting comboBox_RM then shows that item's
                    // method, and the RM handler finds the array already equal, so it changes
                    // nothing.
                    comboBox_Items.SelectedIndex = dfs2FileIn.kI;
                    comboBox_RM.SelectedIndex = itemRmOption[dfs2FileIn.kI];

                    // Date/time navigation is enabled only when nT exceeds 1 and the selected item
                    // is among the first nI, the same split the write loop uses between
                    // per-date/time items and the others.
                    comboBox_DateTime.Enabled = (dfs2FileIn.nT > 1) && (dfs2FileIn.kI < dfs2FileIn.nI);
                    hScrollBar_DateTime.Enabled = comboBox_DateTime.Enabled;
                    comboBox_Items.Enabled = (dfs2FileIn.nI + dfs2FileIn.nIs > 1);

                    // Reads the grid for the current kI and kT and draws the input preview.
                    Update_item_time(); //read matrix and preview

                    toolStripStatusLabel1.Text = "Input dfs2 file read successfully";

                }
                else
                {
                    toolStripStatusLabel1.Text = "Input dfs2 file not read";
                }

                // Option 0 makes the input path box select the folder just read from.
                updateComboBox_Path(pathIn, 0); //update combobox boxes: Input is ajusted

                // Restore runs even after a failed read; the cloned output then has no valid
                // header, and Refresh_Out clears the output boxes.
                button_Restore.Enabled = true;

                button_Restore_Click(null, null); //default values for output

            }
            else
            {

                logfile.WriteLine("Canceled. Input dfs2 file not read.");
                dfs2FileIn.OkHeader = ((dfs2FileIn.FileName != null) && dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    (dfs2FileIn.FilePath != null) && dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";

            }

            // A failed read blanks every input field, both navigation lists and the output side.
            // After a successful read, the else branch runs a first resampling with the restored
            // defaults, so the output preview appears at once.
            if (!dfs2FileIn.OkHeader) //reset all that was read
            {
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

                comboBox_DateTime.Items.Clear(); //max items
                comboBox_DateTime.MaxDropDownItems = 1;

                comboBox_Items.Items.Clear(); //max items
                comboBox_Items.MaxDropDownItems = 1;

                dfs2FileOut.OkHeader = dfs2FileIn.OkHeader;

                Refresh_Out();

            }
            else button_Execute_Click(null,null);

            // Button availability follows the input header, whichever branch ran.
            button_Restore.Enabled = dfs2FileIn.OkHeader;
            button_Load.Enabled = dfs2FileIn.OkHeader;

            button_Execute.Enabled = dfs2FileIn.OkHeader;
            button_Write.Enabled = dfs2FileIn.OkHeader;


            // Handlers respond to user edits again.
            okChanging = false;

        }


        //
        //private void button_Load_Click
        //  Open file dialog box and to load a grid
        private void button_Load_Click(object sender, System.EventArgs e)
        {

            // Raised so that updating the path boxes later in this handler does not open another
            // dialog.
            okChanging = true;

            if ((comboBox_PathIn.SelectedIndex >= 0) && (comboBox_PathIn.Items.Count > 0))
            {
                openFileDialog_FileIn.InitialDirectory =
                    comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if ((openFileDialog_FileIn.InitialDirectory.Length == 0) &&
                (currentRegistration.FilePath[3] != null))
            {
                openFileDialog_FileIn.InitialDirectory = currentRegistration.FilePath[3];
            }

            openFileDialog_FileIn.FileName =
                (textBox_NameIn.Text.Length > 0) ? textBox_NameIn.Text : "*.dfs2";

            toolStripStatusLabel1.Text = "Opening dfs2 file ...";


            openFileDialog_FileIn.DefaultExt = ".dfs2";

            // Cancelling leaves both grids and all boxes unchanged.
            if (openFileDialog_FileIn.ShowDialog() == DialogResult.Cancel)
            {
                okChanging = false;
                return;
            };

            // A temporary object reads the chosen file's header only to copy its grid definition
            // into the output; the input grid, items and per-item options stay as they were.
            DFS2_2012r dfs2Aux = new DFS2_2012r();

            dfs2Aux.FileName = Path.GetFileName(openFileDialog_FileIn.FileName);
            dfs2Aux.FilePath = Path.GetDirectoryName(openFileDialog_FileIn.FileName);

            dfs2Aux.ReadHeader(true, false);

            if (dfs2Aux.OkHeader)
            {

                dfs2FileOut.ProjName = dfs2Aux.ProjName;
                dfs2FileOut.Longitude = dfs2Aux.Longitude;
                dfs2FileOut.Latitude = dfs2Aux.Latitude;
                dfs2FileOut.MzCart = dfs2Aux.MzCart;
                // Rotation is taken from the copied MzCart, the same way the origin-update helpers
                // derive it.
                dfs2FileOut.Rotation = dfs2FileOut.MzCart.ProjectionNorth;
                dfs2FileOut.Orientation = dfs2Aux.Orientation;
                dfs2FileOut.Easting = dfs2Aux.Easting;
                dfs2FileOut.Northing = dfs2Aux.Northing;
                dfs2FileOut.dX = dfs2Aux.dX;
                dfs2FileOut.dY = dfs2Aux.dY;
                dfs2FileOut.nX = dfs2Aux.nX;
                dfs2FileOut.nY = dfs2Aux.nY;
                dfs2FileOut.NoDataValue = dfs2Aux.NoDataValue;

                // OkHeader is true only while Refresh_Out fills the output boxes and unlocks them;
                // it is then set false so that Execute must run before the grid counts as ready.
                // OkValues is false, so no stale preview is drawn.
                dfs2FileOut.OkHeader = true;
                dfs2FileOut.OkValues = false;
                Refresh_Out();
                dfs2FileOut.OkHeader = false;

                // Refresh_Out enabled Write through ReadyForResampling, so it is turned off again
                // until a resampling runs.
                button_Write.Enabled = false;
                pictureBoxOut.Image = null;

                toolStripStatusLabel1.Text = "Grid from dfs2 file read successfully";

                // Option 2 refreshes both path lists with the loaded file's folder added.
                updateComboBox_Path(dfs2Aux.FilePath, 2); //combobox of output is adjusted

            }
            else
            {
                toolStripStatusLabel1.Text = "Grid from dfs2 file not read";
            }

            okChanging = false;

        }



        //
        //private void button_FileOut_Click
        //  Open file dialog box and set output file when event occures
        private void button_FileOut_Click(object sender, System.EventArgs e)
        {

            // Raised so that refreshing the path boxes at the end does not fire the input path
            // handler.
            okChanging = true;

            string pathOut;

            // Same start-folder rule as for input, applied to the output dialog and the output
            // path box.
            if ((comboBox_PathOut.SelectedIndex >= 0) && (comboBox_PathOut.Items.Count > 0))
            {
                openFileDialog_FileOut.InitialDirectory =
                    comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
            }
            else if ((openFileDialog_FileOut.InitialDirectory.Length == 0) &&
                (currentRegistration.FilePath[3] != null))
            {
                openFileDialog_FileOut.InitialDirectory = currentRegistration.FilePath[3];
            }

            openFileDialog_FileOut.FileName =
                (textBox_NameOut.Text.Length > 0) ? textBox_NameOut.Text : "*.dfs2";

            toolStripStatusLabel1.Text = "Open dfs2 file ...";


            openFileDialog_FileOut.DefaultExt = ".dfs2";

            // A cancel clears the status text and keeps the previous output name.
            if (openFileDialog_FileOut.ShowDialog() == DialogResult.Cancel)
            {
                toolStripStatusLabel1.Text = "";
                okChanging = false;
                return;
            };

            // Only the name and folder are recorded here; the file is created later by
            // button_Write_Click. The dialog has CheckFileExists off, so a new name can be
            // entered.
            textBox_NameOut.Text = Path.GetFileName(openFileDialog_FileOut.FileName);
            pathOut = Path.GetDirectoryName(openFileDialog_FileOut.FileName);

            dfs2FileOut.FileName = textBox_NameOut.Text;
            dfs2FileOut.FilePath = pathOut;
            // The output folder is also kept in registration slot 2.
            currentRegistration.FilePath[2] = dfs2FileOut.FilePath; //Output

            // The input dialog starts in the output folder unless it already has a start folder.
            if (openFileDialog_FileIn.InitialDirectory.Length == 0)
                openFileDialog_FileIn.InitialDirectory = dfs2FileOut.FilePath;

            // Option 1 makes the output path box select the chosen folder.
            updateComboBox_Path(pathOut, 1); //update combobox boxes: Output is ajusted

            okChanging = false;

        }



        //
        //private void button_Restore_Click
        //  When Clicked, button restore values from input
        private void button_Restore_Click(object sender, System.EventArgs e)
        {

            // The whole output object is replaced, so every earlier edit to the output grid is
            // discarded.
            dfs2FileOut = dfs2FileIn.Clone();

            // The output name is the input name with "_resampled" inserted before its last
            // extension. For example, "grid.v2.dfs2" splits into grid, v2, dfs2 and becomes
            // "grid.v2_resampled.dfs2"; a name without a dot, such as "grid", becomes
            // "grid_resampled.dfs2".
            if (dfs2FileOut.FileName!=null)
            {

                string[] auxS = dfs2FileIn.FileName.Split('.');
                dfs2FileOut.FileName = auxS[0];

                if (auxS.Length>1)
                {
                    int i;
                    // After the loop, i equals auxS.Length - 1, so auxS[i] is the last extension.
                    for (i = 1; i < auxS.Length - 1; i++)
                    {
                        dfs2FileOut.FileName += "." + auxS[i];
                    }
                    dfs2FileOut.FileName += "_resampled." + auxS[i];
                }
                else
                {
                    dfs2FileOut.FileName += "_resampled.dfs2";
                }

            }

            // The name box has no TextChanged handler, so this only updates the display.
            textBox_NameOut.Text = dfs2FileOut.FileName;

            // Both path lists hold the same entries, so the same index selects the input folder;
            // the output path handler has no okChanging check and copies that folder into
            // dfs2FileOut.FilePath.
            comboBox_PathOut.SelectedIndex = comboBox_PathIn.SelectedIndex;

            // Shows the cloned values and unlocks or locks the output boxes according to the
            // clone's header flag.
            Refresh_Out();

            if (dfs2FileOut.OkHeader)
            {
                toolStripStatusLabel1.Text = "Output dfs2 file set as default.";
            }

        }



        //
        //private void Refresh_Out
        //  To refresh output dfs2 file parameters and preview
        private void Refresh_Out()
        {


            // The previous flag is saved and restored, so a caller that already raised okChanging
            // keeps it raised after this returns.
            bool okChangingOld = okChanging;
            okChanging = true;

            if (dfs2FileOut.OkHeader)
            {
                textBox_projOut.Text = dfs2FileOut.ProjName;
                // The validity label is computed from the text just written, so it always matches
                // what is shown.
                label_projValid.Text = MzMapProjection.IsValidProjection(textBox_projOut.Text) ? "valid WKT" : "not valid WKT";
                textBox_lonOut.Text = dfs2FileOut.Longitude.ToString();
                textBox_latOut.Text = dfs2FileOut.Latitude.ToString();
                textBox_oriOut.Text = dfs2FileOut.Orientation.ToString();
                textBox_eastingOut.Text = dfs2FileOut.Easting.ToString();
                textBox_northingOut.Text = dfs2FileOut.Northing.ToString();
                textBox_cellsizeOut.Text = dfs2FileOut.dX.ToString();  
                // nX and nY use the "0" format, so they show without decimals.
                textBox_nXOut.Text = dfs2FileOut.nX.ToString("0");
                textBox_nYOut.Text = dfs2FileOut.nY.ToString("0");
                textBox_NoDataOut.Text = dfs2FileOut.NoDataValue.ToString();

                // The output preview uses the input's Vmin and Vmax, so both pictures share one
                // colour scale.
                if (dfs2FileOut.OkValues)
                {
                    dfs2FileOut.GetPreview(pictureBoxOut.Width, pictureBoxOut.Height, dfs2FileIn.Vmin, dfs2FileIn.Vmax, opColor);
                    pictureBoxOut.Image = dfs2FileOut.Preview;
                }
                else
                {
                    pictureBoxOut.Image = null;
                }

                // A valid header unlocks the output boxes and enables Execute and Write; an
                // invalid one locks them.
                ReadyForResampling(true);

            }
            else //reset all that was read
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

            okChanging = okChangingOld;

        }


        //
        //private void comboBox_RM_SelectedIndexChanged
        //  Action performed when comboBox_RM.SelectedIndex is changed
        private void comboBox_RM_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Only indices 0 and 1 exist in the designer list; the description follows the
            // selection.
            if (comboBox_RM.SelectedIndex == 0)
            {
                textBox_RM_Description.Text =
                    "Note: The Nearest Neighbor Method copies the existing values of neighbor cells. " +
                    "Thus, this method is recommended when the values are discrete.  An example is " +
                    "when the values represent classification codes.";
            }
            else if (comboBox_RM.SelectedIndex == 1)
            {
                textBox_RM_Description.Text =
                    "Note: The Bilinear Method uses a quadratic interpolation (linear in both directions) " +
                    "from the values of neighbor cells. Thus, this method is recommended when the values " +
                    "vary continuously. ";
            }

            // This part has no okChanging check, so it also runs when code sets the index; the
            // array and the combo line are rewritten only when the value really changes, which
            // keeps a programmatic sync from doing anything.
            if (itemRmOption != null && comboBox_Items.SelectedIndex >= 0)
            {
                int kI = comboBox_Items.SelectedIndex;
                if (itemRmOption[kI] != comboBox_RM.SelectedIndex)
                {
                    itemRmOption[kI] = comboBox_RM.SelectedIndex;
                    comboBox_Items.Items[kI] = Get_line_comboBox_Items(kI);
                }
            }

        }


        //
        //private void checkBox_Extrapolation_CheckedChanged
        //  Action performed when checkBox_Extrapolation.CheckedChanged is changed
        private void checkBox_Extrapolation_CheckedChanged(object sender, System.EventArgs e)
        {

            // Ignored while okChanging is set. When comboBox_Items_SelectedIndexChanged copies the
            // stored option into the checkbox, the values are equal, so nothing is rewritten.
            if (!okChanging)
            {
                int kI = comboBox_Items.SelectedIndex;

                if ((itemExOption != null) && kI >= 0 && (itemExOption[kI] != checkBox_Extrapolation.Checked))
                {
                    itemExOption[kI] = checkBox_Extrapolation.Checked;
                    comboBox_Items.Items[kI] = Get_line_comboBox_Items(kI);
                }
            }

        }


        //
        //private void textBox_projOut_TextChanged
        //    Action performed when textBox_projOut.TextChanged is changed
        private void textBox_projOut_TextChanged(object sender, System.EventArgs e)
        {

            // Handled only for user edits; Refresh_Out fills this box with okChanging raised.
            if (!okChanging)
            {

                // The text counts as valid only if MzMapProjection accepts it and the projection
                // built from it reports the same name, ignoring case.
                bool okValidProj = MzMapProjection.IsValidProjection(textBox_projOut.Text);

                if (okValidProj)
                {
                    MzMapProjection projOut = new MzMapProjection(textBox_projOut.Text);
                    okValidProj = projOut.Name.Equals(textBox_projOut.Text, StringComparison.OrdinalIgnoreCase);
                }

                // A valid projection invalidates the current output header and unlocks the boxes.
                // For "NON-UTM", easting and northing are kept and longitude/latitude are
                // recomputed; for any other projection, longitude/latitude are kept and
                // easting/northing are recomputed.
                if (okValidProj)
                {

                    dfs2FileOut.ProjName = textBox_projOut.Text;

                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;

                    label_projValid.Text = "valid WKT";

                    ReadyForResampling(true);

                    if ("NON-UTM".Equals(dfs2FileOut.ProjName, StringComparison.OrdinalIgnoreCase))
                    {
                        GeoOriginUpdate();
                    }
                    else
                    {
                        ProjOriginUpdate();
                    }

                    // The old resampled grid belongs to the previous definition, so its preview is
                    // dropped.
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;

                }
                else
                {
                    // On invalid text everything is locked, but the projection box is made
                    // editable again so the user can correct it.
                    label_projValid.Text = "not valid WKT";
                    ReadyForResampling(false); //prevent to Execute, Write
                    textBox_projOut.ReadOnly = false;
                }

            }

        }

        //
        //private void textBox_lonOut_TextChanged
        //    Action performed when textBox_lonOut.TextChanged is changed
        private void textBox_lonOut_TextChanged(object sender, System.EventArgs e)
        {

            if (!okChanging)
            {
                try
                {
                    dfs2FileOut.Longitude = Convert.ToDouble(textBox_lonOut.Text);
                }
                catch
                {
                    textBox_lonOut.Text = dfs2FileOut.Longitude.ToString();
                }
                finally
                {
                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    ProjOriginUpdate();
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }

        }

        //
        //private void textBox_latOut_TextChanged
        //    Action performed when textBox_latOut.TextChanged is changed
        private void textBox_latOut_TextChanged(object sender, System.EventArgs e)
        {

            // Same pattern as longitude: bad text is restored from the stored latitude, and
            // easting/northing are recomputed.
            if (!okChanging)
            {
                try
                {

                    dfs2FileOut.Latitude = Convert.ToDouble(textBox_latOut.Text);
                }
                catch
                {
                    textBox_latOut.Text = dfs2FileOut.Latitude.ToString();
                }
                finally
                {
                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    ProjOriginUpdate();
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }

        }

        //
        //private void textBox_oriOut_TextChanged
        //    Action performed when textBox_oriOut.TextChanged is changed
        private void textBox_oriOut_TextChanged(object sender, System.EventArgs e)
        {

            // Orientation changes only rebuild MzCart and Rotation; origin coordinates are not
            // converted.
            if (!okChanging)
            {
                try
                {
                    dfs2FileOut.Orientation = Convert.ToDouble(textBox_oriOut.Text);
                }
                catch
                {
                    textBox_oriOut.Text = dfs2FileOut.Orientation.ToString();
                }
                finally
                {
                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    // Rebuilt from the current projection, origin and the new orientation, the
                    // same four values the origin-update helpers use.
                    dfs2FileOut.MzCart = new MzCartography(dfs2FileOut.ProjName, dfs2FileOut.Longitude, dfs2FileOut.Latitude, dfs2FileOut.Orientation);
                    dfs2FileOut.Rotation = dfs2FileOut.MzCart.ProjectionNorth;
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }

        }


        //
        //private void textBox_eastingOut_TextChanged
        //    Action performed when textBox_eastingOut.TextChanged is changed
        private void textBox_eastingOut_TextChanged(object sender, System.EventArgs e)
        {

            // Easting and northing edits run GeoOriginUpdate, which rewrites the
            // longitude/latitude boxes with okChanging raised so that no conversion is triggered
            // back.
            if (!okChanging)
            {
                try
                {
                    dfs2FileOut.Easting = System.Convert.ToDouble(textBox_eastingOut.Text);
                }
                catch
                {
                    textBox_eastingOut.Text = dfs2FileOut.Easting.ToString();
                }
                finally
                {
                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    GeoOriginUpdate();
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }

        }

        //
        //private void textBox_northingOut_TextChanged
        //    Action performed when textBox_northingOut.TextChanged is changed
        private void textBox_northingOut_TextChanged(object sender, System.EventArgs e)
        {

            if (!okChanging)
            {
                try
                {
                    dfs2FileOut.Northing = System.Convert.ToDouble(textBox_northingOut.Text);
                }
                catch
                {
                    textBox_northingOut.Text = dfs2FileOut.Northing.ToString();
                }
                finally
                {
                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    GeoOriginUpdate();
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }
            }

        }


        //
        //private void textBox_cellsizeOut_TextChanged
        //    Action performed when textBox_cellsizeOut.TextChanged is changed
        private void textBox_cellsizeOut_TextChanged(object sender, System.EventArgs e)
        {

            // auxS keeps the previous cell size as text so that a non-positive entry can be
            // undone.
            if (!okChanging)
            {
                string auxS = dfs2FileOut.dX.ToString();
                try
                {
                    dfs2FileOut.dX = (float)System.Convert.ToDouble(textBox_cellsizeOut.Text);
                }
                catch
                {
                    textBox_cellsizeOut.Text = dfs2FileOut.dX.ToString();
                }
                finally
                {

                    // Cells are kept square by copying dX into dY. For example, "-5" parses as -5,
                    // fails the check, and both dX and the box return to the saved value; "450"
                    // becomes dX = dY = 450 and invalidates the output.
                    if (dfs2FileOut.dX > 0)
                    {
                        dfs2FileOut.dY = dfs2FileOut.dX;
                        dfs2FileOut.OkHeader = false;
                        button_Write.Enabled = false;
                        dfs2FileOut.OkValues = false;
                        pictureBoxOut.Image = null;
                    }
                    else
                    {
                        dfs2FileOut.dX = (float)System.Convert.ToDouble(auxS);
                        dfs2FileOut.dY = dfs2FileOut.dX;
                        textBox_cellsizeOut.Text = auxS;
                    }

                }

            }

        }


        //
        //private void textBox_nXOut_TextChanged
        //    Action performed when textBox_nXOut.TextChanged is changed
        private void textBox_nXOut_TextChanged(object sender, System.EventArgs e)
        {

            // Convert.ToInt32 rejects decimal text such as "12.5", which is then restored from nX;
            // zero or negative values revert to the saved value.
            if (!okChanging)
            {
                string auxS = dfs2FileOut.nX.ToString();
                try
                {
                    dfs2FileOut.nX = System.Convert.ToInt32(textBox_nXOut.Text);
                }
                catch
                {
                    textBox_nXOut.Text = dfs2FileOut.nX.ToString();
                }
                finally
                {

                    if (dfs2FileOut.nX > 0)
                    {
                        dfs2FileOut.OkHeader = false;
                        button_Write.Enabled = false;
                        dfs2FileOut.OkValues = false;
                        pictureBoxOut.Image = null;
                    }
                    else
                    {
                        dfs2FileOut.nX = System.Convert.ToInt32(auxS);
                        textBox_nXOut.Text = auxS;
                    }

                }

            }

        }

        //
        //private void textBox_nYOut_TextChanged
        //    Action performed when textBox_nYOut.TextChanged is changed
        private void textBox_nYOut_TextChanged(object sender, System.EventArgs e)
        {

            // Same rules as nX. The accepted branch parses the box text again, which gives the
            // value already stored.
            if (!okChanging)
            {
                string auxS = dfs2FileOut.nY.ToString();
                try
                {
                    dfs2FileOut.nY = System.Convert.ToInt32(textBox_nYOut.Text);
                }
                catch
                {
                    textBox_nYOut.Text = dfs2FileOut.nY.ToString();
                }
                finally
                {

                    if (dfs2FileOut.nY > 0)
                    {
                        dfs2FileOut.nY = System.Convert.ToInt32(textBox_nYOut.Text);
                        dfs2FileOut.OkHeader = false;
                        button_Write.Enabled = false;
                        dfs2FileOut.OkValues = false;
                        pictureBoxOut.Image = null;
                    }
                    else
                    {
                        dfs2FileOut.nY = System.Convert.ToInt32(auxS);
                        textBox_nYOut.Text = auxS;
                    }

                }
            }

        }


        //
        //private void textBox_NoDataOut_TextChanged
        //    Action performed when textBox_NoDataOut.TextChanged is changed
        private void textBox_NoDataOut_TextChanged(object sender, System.EventArgs e)
        {

            // Any parsable number is accepted, including zero and negative values; unparsable text
            // is restored from the stored value.
            if (!okChanging)
            {
                try
                {
                    dfs2FileOut.NoDataValue = (float)System.Convert.ToDouble(textBox_NoDataOut.Text);
                }
                catch
                {
                    textBox_NoDataOut.Text = dfs2FileOut.NoDataValue.ToString();
                }
                finally
                {
                    dfs2FileOut.OkHeader = false;
                    button_Write.Enabled = false;
                    dfs2FileOut.OkValues = false;
                    pictureBoxOut.Image = null;
                }

            }

        }


        //
        //private void comboBox_DateTime_SelectedIndexChanged
        //    Action performed when index of comboBox_DateTime is changed
        //    Called from event handler method
        private void comboBox_DateTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // The scroll bar is moved with okChanging raised, then the new index becomes kT on
            // both grids before the input is read again.
            if (!okChanging)
            {

                okChanging = true;
                hScrollBar_DateTime.Value = comboBox_DateTime.SelectedIndex;
                okChanging = false;

                dfs2FileIn.kT = comboBox_DateTime.SelectedIndex;
                dfs2FileOut.kT = dfs2FileIn.kT;


                Update_item_time();

            }

        }



        //
        //private void hScrollBar_DateTime_Scroll
        //    Action performed when value of scroll bar pick is changed
        private void hScrollBar_DateTime_Scroll(object sender, ScrollEventArgs e)
        {

            // Setting the combo index fires its handler, so reading and resampling happen in one
            // place only.
            if (!okChanging)
            {
                comboBox_DateTime.SelectedIndex = hScrollBar_DateTime.Value;
            }

        }



        //
        //private void comboBox_Items_SelectedIndexChanged
        //    Action performed when index of comboBox_Items is changed
        //    Called from event handler method
        private void comboBox_Items_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // kI is shared by both grids. Method and extrapolation controls are synced from the
            // arrays, and their handlers see equal values, so the arrays are not touched; then the
            // grid is read and resampled again if needed.
            if (!okChanging)
            {

                dfs2FileIn.kI = comboBox_Items.SelectedIndex;
                dfs2FileOut.kI = dfs2FileIn.kI;

                // Items from index nI upward have no date/time navigation, the same rule applied
                // when a file is read.
                comboBox_DateTime.Enabled = (dfs2FileIn.nT > 1) && (dfs2FileIn.kI < dfs2FileIn.nI);

                comboBox_RM.SelectedIndex = itemRmOption[dfs2FileIn.kI];

                checkBox_Extrapolation.Checked = itemExOption[dfs2FileIn.kI];

                Update_item_time();

            }

        }


        //
        //private void Update_item_time
        //  Called when the selection of item and time step of input change
        private void Update_item_time()
        {

            // ReadMatrix reads the grid for the current kI and kT, and GetParam runs before the
            // preview, which uses Vmin and Vmax as its colour range.
            dfs2FileIn.ReadMatrix();
            dfs2FileIn.GetParam();

            dfs2FileIn.GetPreview(pictureBoxIn.Width, pictureBoxIn.Height, dfs2FileIn.Vmin, dfs2FileIn.Vmax, opColor);
            pictureBoxIn.Image = dfs2FileIn.Preview;

            // An output that already holds values is resampled again for the new item or
            // date/time, so the output preview follows the navigation; otherwise the output
            // picture is cleared.
            if (dfs2FileOut.OkValues) //send one resampling based on current option
            {
                button_Execute_Click(null, null);
            }
            else //simply state that it is not yet processed
            {
                pictureBoxOut.Image = null;
            }

            // Lets the window repaint and lets an Escape key press reach the KeyDown handler while
            // the write loop runs.
            Application.DoEvents();

        }


        //
        //private void Get_line_comboBox_Items
        //    Get line for comboBox_Items
        private string Get_line_comboBox_Items(int kI)
        {

            // Builds the item's display line from its description, the method name in comboBox_RM
            // and the extrapolation flag; for example, an item described "Depth" with option 1 and
            // no extrapolation reads "Depth; Bilinear Interpolation without extrapolation".
            string lineItem =
                itemDesc[kI] + "; " + comboBox_RM.Items[itemRmOption[kI]];
            if (itemExOption[kI])
            {
                lineItem += " with extrapolation";
            }
            else
            {
                lineItem += " without extrapolation";
            }

            return lineItem;
        }

        //
        //private void ProjOriginUpdate
        //    Update Easting and Northing at volatile form event
        //    Called when textBox_projOut or textBox_lonOut or textBox_latOut changes
        private void ProjOriginUpdate()
        {

            // Geo2Proj writes straight into the output object's Easting and Northing fields
            // through its out parameters.
            MzMapProjection MzMap = new MzMapProjection(dfs2FileOut.ProjName);
            MzMap.Geo2Proj(dfs2FileOut.Longitude, dfs2FileOut.Latitude, out dfs2FileOut.Easting, out dfs2FileOut.Northing);

            // The easting/northing boxes are written with okChanging raised, because their
            // handlers would call GeoOriginUpdate and convert back the other way.
            bool okChangingOld = okChanging;
            okChanging = true;

            textBox_eastingOut.Text = dfs2FileOut.Easting.ToString();
            textBox_northingOut.Text = dfs2FileOut.Northing.ToString();

            okChanging = okChangingOld;

            // MzCart and Rotation are rebuilt after every origin change so that they match the new
            // longitude and latitude.
            dfs2FileOut.MzCart = new MzCartography(dfs2FileOut.ProjName, dfs2FileOut.Longitude, dfs2FileOut.Latitude, dfs2FileOut.Orientation);
            dfs2FileOut.Rotation = dfs2FileOut.MzCart.ProjectionNorth;

        }


        //
        //private void GeoOriginUpdate
        //    Update Longitude and Latitude at volatile form event
        //    Called when textBox_projOut or textBox_eastingOut or textBox_northingOut changes
        private void GeoOriginUpdate()
        {

            // The reverse of ProjOriginUpdate: Proj2Geo fills Longitude and Latitude from the
            // current easting and northing.
            MzMapProjection MzMap = new MzMapProjection(dfs2FileOut.ProjName);
            MzMap.Proj2Geo(dfs2FileOut.Easting, dfs2FileOut.Northing, out dfs2FileOut.Longitude, out dfs2FileOut.Latitude);


            // The flag stops the longitude/latitude handlers from converting back and overwriting
            // easting/northing.
            bool okChangingOld = okChanging;
            okChanging = true;

            textBox_lonOut.Text = dfs2FileOut.Longitude.ToString();
            textBox_latOut.Text = dfs2FileOut.Latitude.ToString();

            okChanging = okChangingOld;

            dfs2FileOut.MzCart = new MzCartography(dfs2FileOut.ProjName, dfs2FileOut.Longitude, dfs2FileOut.Latitude, dfs2FileOut.Orientation);
            dfs2FileOut.Rotation = dfs2FileOut.MzCart.ProjectionNorth;

        }


        //
        //private void ReadyForResampling(bool okReadyForResampling)
        // Message that it is ready or not to execute a resampling
        private void ReadyForResampling(bool okReadyForResampling) //
        {

            // The same flag governs the editability of every output box and the Execute and Write
            // buttons, while Restore and Load depend only on the input header.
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
            button_Restore.Enabled = dfs2FileIn.OkHeader;
            button_Load.Enabled = dfs2FileIn.OkHeader;
            button_Execute.Enabled = okReadyForResampling;
            button_Write.Enabled = okReadyForResampling;

        }

        //
        //private void button_Execute_Click
        //  When Clicked, resampling is executed
        private void button_Execute_Click(object sender, System.EventArgs e)
        {

            // Uses the item selected in comboBox_Items; the per-item arrays exist only after a
            // successful read, which is also when this button becomes enabled.
            string aux = "";

            int kI = comboBox_Items.SelectedIndex;

            if (itemRmOption[kI] == 0)
            {
                aux = "NearestNeighbor resampling";
            }
            else if (itemRmOption[kI] == 1)
            {
                aux = "Bilinear resampling";
            }

            // A null EventArgs marks an internal call from the constructor, Update_item_time or
            // the write loop; those calls skip the status bar and the DoEvents pump.
            if (e!=null)
            {
                toolStripStatusLabel1.Text = aux + " ...";
                Application.DoEvents();
            }

            // The stored option picks the method for this item; extrapolation, when enabled, runs
            // after the resampling on the new output grid.
            if (itemRmOption[kI]==0)
            {
                dfs2FileOut.NearestNeighbor(dfs2FileIn);
            }
            else if (itemRmOption[kI] == 1)
            {
                dfs2FileOut.Bilinear(dfs2FileIn);
            }

            if (itemExOption[kI])
            {
                dfs2FileOut.Extrapolation();
                aux += " + extrapolation";
            }

            // Write is enabled after any execution, manual or internal.
            button_Write.Enabled = true;

            aux += " conducted.";

            if (e != null)  toolStripStatusLabel1.Text = aux ;

            // Every execution is logged with the item line, including each one made inside the
            // write loop.
            logfile.WriteLine(
                " For item " + comboBox_Items.Items[comboBox_Items.SelectedIndex] + 
                " -> " + aux);

            // Marking the header valid lets Refresh_Out redisplay the output fields and draw the
            // preview when OkValues is set.
            dfs2FileOut.OkHeader = true;
            Refresh_Out();

        }


        //
        //private void button_Write_Click
        //  When Clicked, resampled grid is written to file
        private void button_Write_Click(object sender, System.EventArgs e)
        {


            // DoEvents shows the status text before the long work begins.
            toolStripStatusLabel1.Text = "Creating resampled file ...";
            Application.DoEvents();

            // The log is opened using the output file's folder and name, and the input and output
            // parameters are recorded exactly as shown in the boxes.
            logfile.Open(dfs2FileOut.FilePath, dfs2FileOut.FileName,"Log file created by Resample_dfs2_files.exe");
            logfile.WriteLine("Input dfs2 file parameters:");
            logfile.WriteLine(label_NameIn.Text + " " + textBox_NameIn.Text);
            logfile.WriteLine(label_PathIn.Text + " " + comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString());
            logfile.WriteLine(label_projIn.Text + " " + textBox_projIn.Text);
            logfile.WriteLine(label_lonIn.Text + " " + textBox_lonIn.Text);
            logfile.WriteLine(label_latIn.Text + " " + textBox_latIn.Text);
            logfile.WriteLine(label_oriIn.Text + " " + textBox_oriIn.Text);
            logfile.WriteLine(label_eastingIn.Text + " " + textBox_eastingIn.Text);
            logfile.WriteLine(label_northingIn.Text + " " + textBox_northingIn.Text);
            logfile.WriteLine(label_cellsizeIn.Text + " " + textBox_cellsizeIn.Text);
            logfile.WriteLine(label_nXIn.Text + " " + textBox_nXIn.Text);
            logfile.WriteLine(label_nYIn.Text + " " + textBox_nYIn.Text);
            logfile.WriteLine(label_NoDataIn.Text + " " + textBox_NoDataIn.Text);
            logfile.WriteLine("Output dfs2 file parameters:");
            logfile.WriteLine(label_NameOut.Text + " " + textBox_NameOut.Text);
            logfile.WriteLine(label_PathOut.Text + " " + comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString());
            logfile.WriteLine(label_projOut.Text + " " + textBox_projOut.Text);
            logfile.WriteLine(label_lonOut.Text + " " + textBox_lonOut.Text);
            logfile.WriteLine(label_latOut.Text + " " + textBox_latOut.Text);
            logfile.WriteLine(label_oriOut.Text + " " + textBox_oriOut.Text);
            logfile.WriteLine(label_eastingOut.Text + " " + textBox_eastingOut.Text);
            logfile.WriteLine(label_northingOut.Text + " " + textBox_northingOut.Text);
            logfile.WriteLine(label_cellsizeOut.Text + " " + textBox_cellsizeOut.Text);
            logfile.WriteLine(label_nXOut.Text + " " + textBox_nXOut.Text);
            logfile.WriteLine(label_nYOut.Text + " " + textBox_nYOut.Text);
            logfile.WriteLine(label_NoDataOut.Text + " " + textBox_NoDataOut.Text);

            // Disabling the controls blocks clicks during the long loop. The form keeps the focus,
            // so Escape still reaches the key handler when DoEvents runs.
            foreach (Control c in Controls) c.Enabled = false;
            // The form takes focus, and any Escape pressed before this write is forgotten.
            Focus();
            okEscPressed = false;

            currentRegistration.VerifyCodeInFile();

            // Nothing else is written if the empty output file cannot be created; that case only
            // logs and shows an error.
            if (dfs2FileOut.CreateEmptyFile(
                "Output from resampling " + dfs2FileIn.FileName,
                "Resampling dfs2 files", 0, false, false))
            {

                // With OkValues set, every item selection in the loops makes Update_item_time run
                // Execute, so each grid is resampled right before WriteMatrix stores it.
                dfs2FileOut.OkValues = true;

                int frac = 0;
                // Progress counts grids: fracMax = nI * nT + nIs. For example, nI = 2, nT = 10 and
                // nIs = 1 give 21 grids; after 7 grids the bar shows 7 * 100 / 21 = 33 percent.
                int fracMax = dfs2FileIn.nI * dfs2FileIn.nT + dfs2FileIn.nIs;

                // Items from index nI onward are written once, before the date/time loop.
                // Selecting the index that is already selected fires no event, so Update_item_time
                // is called directly in that case.
                for (int k = 0; k < dfs2FileIn.nIs; k++)
                {

                    if (abortOnEscape())
                        return;

                    if (comboBox_Items.SelectedIndex == dfs2FileIn.nI + k)
                    {
                        Update_item_time(); //it is not needed to call ResampleFiles
                    }
                    else
                    {
                        comboBox_Items.SelectedIndex = dfs2FileIn.nI + k;
                    }

                    // A grid is written only while OkValues is still set after its resampling.
                    if (dfs2FileOut.OkValues)
                    {
                        dfs2FileOut.WriteMatrix(currentRegistration.OkFullFunctionality, nMaxFree);
                    }

                    frac++;
                    toolStripProgressBar_Resample_dfs2_files.Value = frac * 100 / fracMax;

                }

                // Dfs2File is taken from the builder after the first loop and before the date/time
                // loop.
                dfs2FileOut.Dfs2File = dfs2FileOut.Builder.GetFile();

                // Captured once, so GetRemainingTime always measures from the start of the
                // date/time loop.
                DateTime lastTime = DateTime.Now;

                for (int t = 0; t < dfs2FileIn.nT; t++)
                {

                    // OkValues is false while the date/time changes, so that change only reads the
                    // input without resampling; resampling happens per item in the inner loop.
                    dfs2FileOut.OkValues = false; //prevent resampling

                    comboBox_DateTime.SelectedIndex = t;

                    dfs2FileOut.OkValues = true;

                    // For example, t = 2 and nT = 10 give "time step 3/10", with a remaining-time
                    // estimate added from the second step on.
                    string remaining = "Processsing dfs2 file time step " + (t + 1).ToString("0") + "/" + 
                        dfs2FileIn.nT.ToString("0");
                    if (t>0) 
                    remaining += ". Remaining "+Math0D.GetRemainingTime(t, dfs2FileIn.nT, lastTime);

                    remaining += "...";

                    toolStripStatusLabel1.Text = remaining;
                    Application.DoEvents();

                    logfile.WriteLine(remaining);

                    // Escape is checked before each grid; on abort the method returns at once,
                    // skipping the rest of this method, including the success message and the
                    // final re-enable of the controls.
                    for (int k = 0; k < dfs2FileIn.nI; k++)
                    {

                        if (abortOnEscape())
                            return;

                        if (comboBox_Items.SelectedIndex == k)
                        {
                            Update_item_time(); //it is not needed to call updateItem
                        }
                        else
                        {
                            comboBox_Items.SelectedIndex = k;
                        }

                        if (dfs2FileOut.OkValues)
                        {
                            dfs2FileOut.WriteMatrix(currentRegistration.OkFullFunctionality, nMaxFree);
                        }

                        frac++;
                        toolStripProgressBar_Resample_dfs2_files.Value = frac * 100 / fracMax;

                    }

                }

                ((Dfs123File)dfs2FileOut.Dfs2File).Close();


                logfile.WriteLine("Successful attempt to create file " + dfs2FileOut.FileName);

                toolStripStatusLabel1.Text = "File created.";

                // Shown only without full functionality when either output dimension exceeds
                // nMaxFree.
                if (!currentRegistration.OkFullFunctionality && (dfs2FileOut.nX > nMaxFree || dfs2FileOut.nY > nMaxFree))
                {
                    MessageBox.Show("Only the first " + nMaxFree + "x" + nMaxFree + " values were saved.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                UT.nExecutions++;

            }
            else
            {
                string s = "Failed attempt to create file";
                toolStripStatusLabel1.Text = s + ".";
                s += " " + dfs2FileOut.FileName + Environment.NewLine + "In folder " + dfs2FileOut.FilePath;
                logfile.WriteLine(s);
                MessageBox.Show(s, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // In quiet mode the negated flag is passed, so the log is closed with false.
            logfile.Close(!quietMode);

            // Controls are re-enabled after both the success and the failure branch.
            foreach (Control c in Controls) c.Enabled = true;

        }


        //
        //private void comboBox_PathIn_SelectedIndexChanged
        //    Action performed when index of comboBox_PathIn is changed
        //    This action implies that the input file changes too
        private void comboBox_PathIn_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Picking a folder clears the input name and opens the input dialog there; cancelling
            // it then marks the input unread, because the name no longer matches.
            if (!okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }

        }


        //
        //private void comboBox_PathOut_SelectedIndexChanged
        //    Action performed when index of comboBox_PathOut is changed
        private void comboBox_PathOut_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Has no okChanging check, so every selection change, including those made by
            // updateComboBox_Path and button_Restore_Click, sets the output folder.
            dfs2FileOut.FilePath = comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();

        }



        //
        //private void FormResample_dfs2_files_FormClosing
        //    Close input dfs2 file and monitor usage on exit
        private void FormResample_dfs2_files_FormClosing(
            object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            // Both grid objects are closed when the form closes.
            dfs2FileIn.Close();
            dfs2FileOut.Close();

            UT.Record();

        }


        //
        //private void abortOnEscape
        //  The process should stop if Escape is pressed
        private bool abortOnEscape()
        {

            // Closes both files and re-enables the controls. The caller must return straight away,
            // because the loop cannot continue on closed files.
            if (okEscPressed)
            {

                // Escape is noticed only when a DoEvents call in the loop lets the KeyDown handler
                // run, so the abort takes effect at the next grid boundary.
                dfs2FileIn.Close();
                dfs2FileOut.Close();

                toolStripStatusLabel1.Text = "Process aborted by user...";
                logfile.WriteLine("Process aborted by user...");
                foreach (Control c in Controls) c.Enabled = true;

                return true;
            }

            // No abort requested: the write loop continues.
            return false;

        }

        //
        //private void FormResample_dfs2_files_KeyDown
        //    Recognize Escape key pression
        private void FormResample_dfs2_files_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is on for this form, so Escape reaches this handler even while a child
            // control has focus; it only sets the flag that abortOnEscape reads.
            if (e.KeyCode == Keys.Escape) //The process should stop
            {
                okEscPressed = true;
            }

        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when the form is disposed, then lets the
            // base class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResample_dfs2_files_2012));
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
