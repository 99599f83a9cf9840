/*
 * Windows Forms dialog that collects a point shape file, a dfs0 time-series file and an optional
 * input dfs2 grid, and prepares the header of an output dfs2 grid. A shape file is opened through
 * DotSpatial, rejected unless it holds points, and its attribute columns fill four field combo
 * boxes. Its point coordinates are then copied into float arrays, from which the output grid
 * origin, cell size, size and orientation are derived unless an input dfs2 is checked. All four
 * folder combo boxes are refilled from one shared FilePathList by updateComboBox_Path, and
 * _okChanging is raised while handlers change controls in code. With two or more command-line
 * arguments the constructor runs the whole chain without dialogs and closes the form as soon as it
 * loads.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Topology;
using DHI.Projections;
using DFS0_2016r = EvnoMex.DFS0_2019r;

namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2_2016 : Form
    {
        private const int _nMaxFree = 50;

        /// <summary>
        /// Point feature set currently open; it is replaced on each open, and the other members
        /// read it only after OpenShapeFile has returned true.
        /// </summary>
        private IFeatureSet _fs = null;    // FeatureSet (Points).
        /// <summary>
        /// _fsX and _fsY hold the first coordinate of each feature in row order, each of length
        /// _nXYfs, and feed the grid fit in Dfs0OutParamFromShape.
        /// </summary>
        private float[] _fsX; //X-ccordinates
        private float[] _fsY; //Y-coordinates
        private float[] _fsKX; //Kriging X-coordinates if any
        private float[] _fsKY; //Kriging Y-coordinates if any
        /// <summary>
        /// Row count of the open shape file; GetCoordinatesFromShape uses it to size the coordinate
        /// arrays, so it must be set before that call.
        /// </summary>
        private int _nXYfs;

        /// <summary>
        /// The four dfs file objects are created once in the constructor and reused. Their
        /// FileName, FilePath and OkHeader are overwritten on each open.
        /// </summary>
        private DFS0_2016r _dfs0FileIn;
        private DFS0_2016r _dfs0FileOut;
        private DFS2_2016r _dfs2FileIn;
        private DFS2_2016r _dfs2FileOut;
        private EUM_2012r _EUM;
        private FilePathList _pathList;
        /// <summary>
        /// Set to true while a handler or the constructor fills controls in code, and back to false
        /// when it ends.
        /// </summary>
        private bool _okChanging;
        private Registration _currentRegistration;
        private UsageTracking _UT;
        private Log _logfile;
        private MSHEhtml _MHtml;
        private bool _quietMode;
        private bool _okEscPressed = false;

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem licenseToolStripMenuItem;
        private GroupBox groupBox_Dfs2In;
        private Label label_Dfs2PathIn;
        private TextBox textBox_Dfs2NameIn;
        private Button button_Dfs2FileIn;
        private Label label_Dfs2NameIn;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private OpenFileDialog openFileDialog_Dfs2FileIn;
        private OpenFileDialog openFileDialog_Dfs2FileOut;
        private Button button_TimeFromDfs0;
        private TextBox textBox_Dfs2ProjIn;
        private Label label_Dfs2ProjIn;
        private GroupBox groupBox_Dfs2Out;
        private TextBox textBox_Dfs2ProjOut;
        private Label label_Dfs2ProjOut;
        private Label label_Dfs2PathOut;
        private TextBox textBox_Dfs2NameOut;
        private Button button_Dfs2FileOut;
        private Label label_Dfs2NameOut;
        private GroupBox groupBox_MissingData;
        private CheckBox checkBox_CheckNoData;
        private TabControl tabControl1;
        private TabPage tabPageSHP;
        private TabPage tabPageDFS0;
        private TabPage tabPageDFS2;
        private TabPage tabPageOp;
        private GroupBox groupBox_ShpIn;
        private Label label_ShpPathIn;
        private TextBox textBox_ShpNameIn;
        private Button button_ShpFileIn;
        private Label label_ShpNameIn;
        private Label label_ShpProjIn;
        private TextBox textBox_ShpRowsIn;
        private Label label_ShpRowsIn;
        private GroupBox groupBox_NotInShp;
        private Label label_Dfs0PathIn;
        private TextBox textBox_Dfs0NameIn;
        private Button button_Dfs0FileIn;
        private Label label_Dfs0FileIn;
        private CheckBox checkBox_Dfs2In;
        private Label label_m6;
        private Label label_deg6;
        private Label label_m5;
        private Label label_m4;
        private Label label_deg5;
        private Label label_deg4;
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
        private TextBox textBox_ItemUnit;
        private Label label_ItemUnit;
        private TextBox textBox_ItemType;
        private Label label_ItemType;
        private TextBox textBox_itemName;
        private Label label_itemName;
        private GroupBox groupBox_ValueSource;
        private ComboBox comboBox_ValueSourceF;
        private RadioButton radioButton_ValueSourceD;
        private RadioButton radioButton_ValueSourceF;
        private GroupBox groupBox_FieldSel;
        private TextBox textBox_dfs0NameStart;
        private ComboBox comboBox_dfs0Name;
        private OpenFileDialog openFileDialog_ShpFileIn;
        private CheckBox checkBox_dfs0Item;
        private ComboBox comboBox_dfs0Item;
        private TextBox textBox_dfs0PathEnd;
        private CheckBox checkBox_dfs0Path;
        private TextBox textBox_dfs0PathStart;
        private ComboBox comboBox_dfs0Path;
        private TextBox textBox_dfs0NameEnd;
        private CheckBox checkBox_dfs0Name;
        private Label label_Dfs0ItemIn;
        private OpenFileDialog openFileDialog_Dfs0FileIn;
        private GroupBox groupBox_Time;
        private Label label_DateStart;
        private Label label_field;
        private Label label_prefix;
        private Label label_suffix;
        private NumericUpDown numericUpDown_TSmm;
        private NumericUpDown numericUpDown_TShh;
        private NumericUpDown numericUpDown_TSday;
        private Label label_sec;
        private Label label_min;
        private Label label_hour;
        private Label label_day;
        private Label label_TimeStep;
        private Label label_DateEnd;
        private ComboBox comboBox_Interpolation;
        private Label label_Interpolation;
        private Label label_gapDays1;
        private TextBox textBox_gapDays;
        private Label label_gapDays0;
        private TextBox textBox_Interp_Description;
        private Label label_year;
        private Label label_month;
        private NumericUpDown numericUpDown_DEmm;
        private NumericUpDown numericUpDown_DEhh;
        private NumericUpDown numericUpDown_DEyyyy;
        private NumericUpDown numericUpDown_DSyyyy;
        private NumericUpDown numericUpDown_DSmo;
        private NumericUpDown numericUpDown_DEmo;
        private NumericUpDown numericUpDown_DSdd;
        private NumericUpDown numericUpDown_DEdd;
        private NumericUpDown numericUpDown_DSss;
        private NumericUpDown numericUpDown_DEss;
        private NumericUpDown numericUpDown_TSss;
        private NumericUpDown numericUpDown_DSmm;
        private NumericUpDown numericUpDown_DShh;
        private Button button_createDfs2;
        private TextBox textBox_NoTimeSteps;
        private Label label_NoTimeSteps;
        private TextBox textBox_searchR;
        private Label label_searchR;
        private NumericUpDown numericUpDown_Dfs0ItemIn;
        private ComboBox comboBox_Dfs2PathIn;
        private ComboBox comboBox_Dfs2PathOut;
        private ComboBox comboBox_ShpPathIn;
        private ComboBox comboBox_Dfs0PathIn;
        private CheckBox checkBox_RA;
        private NumericUpDown numericUpDown_RA;
        private Label label_RA;
        private CheckBox checkBox_html;
        private CheckBox checkBox_ConvertUnitsSI;
        private TextBox textBox_NoDataSourceF;
        private Label label_NoDataSourceF;
        private TextBox textBox_ShpProjIn;
        private Label label_LimitJulian;
        private NumericUpDown numericUpDown_LimitJulian;

        /// <summary>
        /// Builds the file and unit objects, prepares the path slots and usage tracking, and fills
        /// the folder combo boxes before any file is chosen. The optional args drive quiet mode.
        /// </summary>
        public FormShape_plus_dfs0_to_dfs2_2016(string[] args)
        {
            InitializeComponent();
            ActiveControl = button_Dfs2FileIn;

            _fs = null; //Input shape file (Points).
            _dfs0FileIn = new DFS0_2016r();
            _dfs0FileOut = new DFS0_2016r();
            _dfs2FileIn = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();
            _EUM = new EUM_2012r();
            // When the EUM unit data cannot be read, Close is requested, but the rest of the
            // constructor still runs.
            if (!_EUM.okRead) Close();
            _okChanging = true;

            _currentRegistration = new Registration("Shape_plus_dfs0_to_dfs2");
            // Six path slots are kept. Slot 0 is the executable folder, 1 the last shape folder, 2
            // the last dfs0 folder and 5 the toolbox folder that acts as the fallback start
            // directory for the dialogs.
            _currentRegistration.FilePath = new string[6];
            _currentRegistration.FilePath[0] = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[5] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[5]);
            _currentRegistration.VerifyCodeInFile();
            _logfile = new Log();

            // Selects the first interpolation method so that a create run never meets an empty
            // selection.
            comboBox_Interpolation.SelectedIndex = 0;
            _pathList = new FilePathList();
            // op -1 matches none of the cases 0 to 3, so all four folder combo boxes select the
            // toolbox folder.
            updateComboBox_Path(_currentRegistration.FilePath[5], -1);
            _okChanging = false;
            _okEscPressed = false;
            // Two or more command-line arguments switch to quiet mode: args[0] is the shape file
            // and args[1] the dfs0 file.
            _quietMode = args.Length > 1;
            if (_quietMode)
            {
                // The string overload opens the shape file directly instead of showing a dialog.
                // It also fills comboBox_dfs0Name, which the next lines depend on.
                button_ShpFileIn_Click(args[0]);
                // Ticks the option that takes dfs0 names from a shape attribute column.
                checkBox_dfs0Name.Checked = true;
                // Index 2 is set only when the shape attribute table has at least three columns.
                if (comboBox_dfs0Name.Items.Count > 2) comboBox_dfs0Name.SelectedIndex = 2;
                // Same idea for the dfs0 file: its path comes from the second argument.
                button_Dfs0FileIn_Click(args[1]);
                checkBox_ConvertUnitsSI.Checked = true;
                textBox_gapDays.Text = "1"; //one day gap
                checkBox_CheckNoData.Checked = false;
                // Moves the end date one month later than the value the form shows at this point.
                numericUpDown_DEmo.Value++;
                // Runs the creation step directly; null sender and event arguments are passed
                // because no button was pressed.
                button_createDfs2_Click(null, null);
                // All work has already run inside the constructor. Hooking Close to Load makes the
                // form shut as soon as it is shown.
                Load += delegate { Close(); };
            }
        }

        /// <summary>
        /// Refills all four folder combo boxes from the list returned for filePath. op picks the
        /// one combo that may keep its current folder: 0 shape, 1 dfs0, 2 input dfs2 and 3 output
        /// dfs2. It keeps it only when its file name box is not empty; every other combo moves to
        /// filePath. For example, op 1 with a dfs0 name present keeps the dfs0 folder and points
        /// the other three at filePath.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            var pathList = _pathList.updatePathList(filePath);
            if (pathList.Length > 0)
            {
                string curPath;

                // The current selection is read as text before Items.Clear, because clearing drops
                // the selection. GetIndex then finds that text again in the new list.
                if (op != 0 || textBox_ShpNameIn.Text.Length == 0)
                    curPath = filePath;
                else
                    curPath = comboBox_ShpPathIn.SelectedIndex == -1 ? "" : comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
                comboBox_ShpPathIn.Items.Clear();
                comboBox_ShpPathIn.Items.AddRange(pathList);                
                // A positive maxWidth from the path list widens the drop-down so long folders stay
                // readable; otherwise the default width stays.
                if (_pathList.maxWidth > 0) comboBox_ShpPathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_ShpPathIn.SelectedIndex = _pathList.GetIndex(curPath);

                if (op != 1 || textBox_Dfs0NameIn.Text.Length == 0)
                    curPath = filePath;
                else
                    curPath = comboBox_Dfs0PathIn.SelectedIndex == -1 ? "" : comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
                comboBox_Dfs0PathIn.Items.Clear();
                comboBox_Dfs0PathIn.Items.AddRange(pathList);
                if (_pathList.maxWidth > 0) comboBox_Dfs0PathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_Dfs0PathIn.SelectedIndex = _pathList.GetIndex(curPath);

                if (op != 2 || textBox_Dfs2NameIn.Text.Length == 0)
                    curPath = filePath;
                else
                    curPath = comboBox_Dfs2PathIn.SelectedIndex == -1 ? "" : comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString();
                comboBox_Dfs2PathIn.Items.Clear();
                comboBox_Dfs2PathIn.Items.AddRange(pathList);
                if (_pathList.maxWidth > 0) comboBox_Dfs2PathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_Dfs2PathIn.SelectedIndex = _pathList.GetIndex(curPath);

                if (op != 3 || textBox_Dfs2NameOut.Text.Length == 0)
                    curPath = filePath;
                else
                    curPath = comboBox_Dfs2PathOut.SelectedIndex == -1 ? "" : comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
                comboBox_Dfs2PathOut.Items.Clear();
                comboBox_Dfs2PathOut.Items.AddRange(pathList);
                if (_pathList.maxWidth > 0) comboBox_Dfs2PathOut.DropDownWidth = _pathList.maxWidth;
                comboBox_Dfs2PathOut.SelectedIndex = _pathList.GetIndex(curPath);

            }
            else
            {
                comboBox_ShpPathIn.Items.Clear();
                comboBox_Dfs0PathIn.Items.Clear();
                comboBox_Dfs2PathIn.Items.Clear();
                comboBox_Dfs2PathOut.Items.Clear();
            }
        }

        /// <summary>
        /// Rechecks the registration before showing the about box modally, so the box reflects the
        /// current state.
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout f = new FormAbout(_currentRegistration, "Tool to create a dfs2 file from a shape and dfs0 files");
            f.ShowDialog();
        }

        /// <summary>
        /// Dialog-driven shape open. On success it fills projection, row count and the four field
        /// combo boxes, then derives the output grid. On cancel it only logs and resets the status.
        /// </summary>
        private void button_ShpFileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            string filePath;
            bool okOpen;
            int i_valsrc, i_name, i_path, i_item;
            int i;

            // The dialog starts in the folder selected in the shape combo. Without a selection it
            // uses the toolbox folder, but only when the dialog has no start folder yet.
            if (comboBox_ShpPathIn.SelectedIndex >= 0 && comboBox_ShpPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
            }
            else
            {
                if ((openFileDialog_ShpFileIn.InitialDirectory.Length == 0) && (_currentRegistration.FilePath[5] != null))
                {
                    openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[5];
                }
            }
            // Prefills the last chosen name so reopening the same file takes one click; otherwise
            // a *.shp wildcard.
            openFileDialog_ShpFileIn.FileName = textBox_ShpNameIn.Text.Length > 0 ? textBox_ShpNameIn.Text : "*.shp";
            toolStripStatusLabel1.Text = "Opening shape file ...";
            openFileDialog_ShpFileIn.DefaultExt = ".shp";

            // Any result other than Cancel is treated as a chosen file.
            if (openFileDialog_ShpFileIn.ShowDialog() != DialogResult.Cancel)
            {
                textBox_ShpNameIn.Text = Path.GetFileName(openFileDialog_ShpFileIn.FileName);
                filePath = System.IO.Path.GetDirectoryName(openFileDialog_ShpFileIn.FileName);

                // Records the shape folder in slot 1. With op -1, every folder combo box moves to
                // this folder before the file is opened.
                _currentRegistration.FilePath[1] = filePath;
                updateComboBox_Path(_currentRegistration.FilePath[1], -1);
                UpdateInitialDir(filePath);
                // OpenShapeFile builds its path from the dialog's FileName folder plus
                // textBox_ShpNameIn, so both must be set before this call.
                okOpen = OpenShapeFile();
                if (!okOpen)
                {
                    toolStripProgressBar1.Value = 0;
                    
                }
                else
                {
                    toolStripStatusLabel1.Text = "Shape file opened.";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                    // Projection name fallback: the projection's own name, then its geographic
                    // name, otherwise an empty box. Dfs0OutParamFromShape reads this box later.
                    if (_fs.Projection.Name != null) textBox_ShpProjIn.Text = _fs.Projection.Name;
                    else if (_fs.Projection.GeographicInfo.Name != null) textBox_ShpProjIn.Text = _fs.Projection.GeographicInfo.Name;
                    else textBox_ShpProjIn.Text = "";
                    _nXYfs = _fs.NumRows();
                    textBox_ShpRowsIn.Text = _nXYfs.ToString("0");
                    toolStripStatusLabel1.Text = "Shape file opened.";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                    // The four field selections are saved before the lists are rebuilt from the
                    // new attribute columns. Each is restored when it still fits and reset to 0
                    // otherwise. For example, index 5 with a new table of 3 columns becomes 0.
                    i_valsrc = comboBox_ValueSourceF.SelectedIndex;
                    i_name = comboBox_dfs0Name.SelectedIndex;
                    i_path = comboBox_dfs0Path.SelectedIndex;
                    i_item = comboBox_dfs0Item.SelectedIndex;
                    comboBox_ValueSourceF.Items.Clear();
                    comboBox_dfs0Name.Items.Clear();
                    comboBox_dfs0Path.Items.Clear();
                    comboBox_dfs0Item.Items.Clear();
                    for (i = 0; i < _fs.DataTable.Columns.Count; i++)
                    {
                        comboBox_ValueSourceF.Items.Add(_fs.DataTable.Columns[i].Caption);
                        comboBox_dfs0Name.Items.Add(_fs.DataTable.Columns[i].Caption);
                        comboBox_dfs0Path.Items.Add(_fs.DataTable.Columns[i].Caption);
                        comboBox_dfs0Item.Items.Add(_fs.DataTable.Columns[i].Caption);
                    }
                    comboBox_ValueSourceF.SelectedIndex = ((-1 < i_valsrc) && (i_valsrc < comboBox_ValueSourceF.Items.Count)) ? i_valsrc : 0;
                    comboBox_dfs0Name.SelectedIndex = ((-1 < i_name) && (i_name < comboBox_dfs0Name.Items.Count)) ? i_name : 0;
                    comboBox_dfs0Path.SelectedIndex = ((-1 < i_path) && (i_path < comboBox_dfs0Path.Items.Count)) ? i_path : 0;
                    comboBox_dfs0Item.SelectedIndex = ((-1 < i_item) && (i_item < comboBox_dfs0Item.Items.Count)) ? i_item : 0;

                    // Coordinates must be copied first, because Dfs0OutParamFromShape fits the
                    // grid to _fsX and _fsY.
                    GetCoordinatesFromShape();
                    Dfs0OutParamFromShape();

                    button_createDfs2.Enabled = true;
                }
                // Runs after both success and failure of the open. op 0 lets the shape combo keep
                // its folder while the other three follow filePath.
                updateComboBox_Path(filePath, 0);
            }
            else
            {   //Cancel button.   
                _logfile.WriteLine("Canceled. Input shape file not entered.");
                toolStripStatusLabel1.Text = "";
                // On cancel, creation stays available only if a shape name was already entered
                // earlier.
                button_createDfs2.Enabled = textBox_ShpNameIn.Text.Length > 0;
            }
            _okChanging = false;
        }

        /// <summary>
        /// Path-driven twin of the dialog handler, used by quiet mode. File.Exists takes the place
        /// of the dialog result, and every later step matches the dialog version.
        /// </summary>
        private void button_ShpFileIn_Click(string filename)
        {
            _okChanging = true;
            string filePath;
            bool okOpen;
            int i_valsrc, i_name, i_path, i_item;
            int i;

            if (comboBox_ShpPathIn.SelectedIndex >= 0 && comboBox_ShpPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
            }
            else
            {
                if ((openFileDialog_ShpFileIn.InitialDirectory.Length == 0) && (_currentRegistration.FilePath[5] != null))
                {
                    openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[5];
                }
            }
            // The given name goes into the dialog's FileName even though no dialog is shown.
            // OpenShapeFile reads its folder from there.
            openFileDialog_ShpFileIn.FileName = filename;
            toolStripStatusLabel1.Text = "Opening shape file ...";
            openFileDialog_ShpFileIn.DefaultExt = ".shp";

            // A file that does not exist takes the cancel branch and logs the same message as a
            // cancelled dialog.
            if (File.Exists(filename))
            {
                textBox_ShpNameIn.Text = Path.GetFileName(filename);
                filePath = System.IO.Path.GetDirectoryName(filename);
                // Points the dialog at the file's folder, so a later interactive open starts
                // there.
                openFileDialog_ShpFileIn.InitialDirectory = filePath;

                _currentRegistration.FilePath[1] = filePath;
                updateComboBox_Path(_currentRegistration.FilePath[1], -1);
                UpdateInitialDir(filePath);
                okOpen = OpenShapeFile();
                if (!okOpen)
                {
                    toolStripProgressBar1.Value = 0;

                }
                else
                {
                    toolStripStatusLabel1.Text = "Shape file opened.";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                    if (_fs.Projection.Name != null) textBox_ShpProjIn.Text = _fs.Projection.Name;
                    else if (_fs.Projection.GeographicInfo.Name != null) textBox_ShpProjIn.Text = _fs.Projection.GeographicInfo.Name;
                    else textBox_ShpProjIn.Text = "";
                    _nXYfs = _fs.NumRows();
                    textBox_ShpRowsIn.Text = _nXYfs.ToString("0");
                    toolStripStatusLabel1.Text = "Shape file opened.";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                    i_valsrc = comboBox_ValueSourceF.SelectedIndex;
                    i_name = comboBox_dfs0Name.SelectedIndex;
                    i_path = comboBox_dfs0Path.SelectedIndex;
                    i_item = comboBox_dfs0Item.SelectedIndex;
                    comboBox_ValueSourceF.Items.Clear();
                    comboBox_dfs0Name.Items.Clear();
                    comboBox_dfs0Path.Items.Clear();
                    comboBox_dfs0Item.Items.Clear();
                    for (i = 0; i < _fs.DataTable.Columns.Count; i++)
                    {
                        comboBox_ValueSourceF.Items.Add(_fs.DataTable.Columns[i].Caption);
                        comboBox_dfs0Name.Items.Add(_fs.DataTable.Columns[i].Caption);
                        comboBox_dfs0Path.Items.Add(_fs.DataTable.Columns[i].Caption);
                        comboBox_dfs0Item.Items.Add(_fs.DataTable.Columns[i].Caption);
                    }
                    comboBox_ValueSourceF.SelectedIndex = ((-1 < i_valsrc) && (i_valsrc < comboBox_ValueSourceF.Items.Count)) ? i_valsrc : 0;
                    comboBox_dfs0Name.SelectedIndex = ((-1 < i_name) && (i_name < comboBox_dfs0Name.Items.Count)) ? i_name : 0;
                    comboBox_dfs0Path.SelectedIndex = ((-1 < i_path) && (i_path < comboBox_dfs0Path.Items.Count)) ? i_path : 0;
                    comboBox_dfs0Item.SelectedIndex = ((-1 < i_item) && (i_item < comboBox_dfs0Item.Items.Count)) ? i_item : 0;

                    GetCoordinatesFromShape();
                    Dfs0OutParamFromShape();

                    button_createDfs2.Enabled = true;
                }
                updateComboBox_Path(filePath, 0);
            }
            else
            {   //Cancel button.   
                _logfile.WriteLine("Canceled. Input shape file not entered.");
                toolStripStatusLabel1.Text = "";
                button_createDfs2.Enabled = textBox_ShpNameIn.Text.Length > 0;
            }
            _okChanging = false;
        }

        /// <summary>
        /// Returns true only for a point shape file that opens. A wrong geometry type shows a
        /// message and returns false, though _fs still holds that feature set. Any exception from
        /// FeatureSet.Open is caught, shown and reported as false.
        /// </summary>
        private bool OpenShapeFile()
        {
            bool ok;
            string currentPath = System.IO.Path.GetDirectoryName(openFileDialog_ShpFileIn.FileName);

            try
            {
                _fs = FeatureSet.Open(Path.Combine(currentPath, textBox_ShpNameIn.Text));
                ok = _fs.FeatureType.Equals(FeatureType.Point);
                if (!ok)
                {
                    MessageBox.Show("Shape file of type " + _fs.FeatureType.ToString() + Environment.NewLine + "Please select a POINT shape file.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabel1.Text = "Shape file of wrong type.";
                }
            }
            catch (Exception ex)
            {
                ok = false;
                MessageBox.Show("Unable to open shape file" + Environment.NewLine + ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = "Unable to open shape file.";
            }
            return ok;
        }

        /// <summary>
        /// Copies the first coordinate of each of the first _nXYfs features into float arrays. Each
        /// feature is taken as a single point. The double values are rounded to float: near a
        /// northing of 2150123.45 floats are 0.25 apart, so it is stored as 2150123.5.
        /// </summary>
        private void GetCoordinatesFromShape()
        {
            int i;

            _fsX = new float[_nXYfs];
            _fsY = new float[_nXYfs];
            for (i = 0; i < _nXYfs; i++)
            {
                _fsX[i] = System.Convert.ToSingle(_fs.GetFeature(i).Coordinates[0].X);
                _fsY[i] = System.Convert.ToSingle(_fs.GetFeature(i).Coordinates[0].Y);
            }
        }

        /// <summary>
        /// Fills the output dfs2 header from the shape points, but only when no input dfs2 is
        /// checked to supply the grid.
        /// </summary>
        private void Dfs0OutParamFromShape()
        {
            string[] fsNames;
            float originX, originY;
            float dxy;
            float dOri;
            int nX, nY;
            int success;
            string message;

            if (!checkBox_Dfs2In.Checked)
            {
                // The output name is the shape name up to its first dot, so wells.v2.shp gives
                // wells.dfs2.
                fsNames = textBox_ShpNameIn.Text.Split('.');
                _dfs2FileOut.FileName = fsNames[0] + ".dfs2";
                _dfs2FileOut.FilePath = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
                // The same index is valid in both combo boxes because updateComboBox_Path fills
                // all four from one path list.
                comboBox_Dfs2PathOut.SelectedIndex = comboBox_ShpPathIn.SelectedIndex;
                _dfs2FileOut.ProjName = textBox_ShpProjIn.Text;
                // Projection fallback chain: the shape's projection name, then its Esri string,
                // and "NON-UTM" when neither is accepted by MapProjection.IsValid.
                if (!MapProjection.IsValid(_dfs2FileOut.ProjName))
                {
                    _dfs2FileOut.ProjName = _fs.Projection.ToEsriString();
                    if (!MapProjection.IsValid(_dfs2FileOut.ProjName))
                    {
                        _dfs2FileOut.ProjName = "NON-UTM";
                    }
                }

                // Derives origin, cell size, orientation and column and row counts from the point
                // coordinates.
                success = Math1D.GetGridParameters(_fsX, _fsY, 1000, false, out originX, out originY, out dxy, out dOri, out nX, out nY, out message);
                _dfs2FileOut.Orientation = dOri;
                _dfs2FileOut.Easting = originX;
                _dfs2FileOut.Northing = originY;
                _dfs2FileOut.dX = dxy;
                // Square cells: the Y step copies the X step.
                _dfs2FileOut.dY = _dfs2FileOut.dX;
                _dfs2FileOut.nX = nX;
                _dfs2FileOut.nY = nY;
                // Output no-data marker, -1.0E-35 stored as a float.
                _dfs2FileOut.NoDataValue = System.Convert.ToSingle(-1.0E-35);
                // Marks the header as complete before the geographic origin and the output fields
                // are refreshed.
                _dfs2FileOut.OkHeader = true;
                GeoOriginUpdate();
                textBox_Dfs2NameOut.Text = _dfs2FileOut.FileName;
                Refresh_Out();
            }
        }

        /// <summary>
        /// Dialog-driven dfs0 open. It reads only the header, sets the item range and enables the
        /// time-from-dfs0 button when the header is valid.
        /// </summary>
        private void button_Dfs0FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            string filePath;

            // Start-folder choice follows the same rule as the shape dialog, using the dfs0 folder
            // combo.
            if (comboBox_Dfs0PathIn.SelectedIndex >=0 && comboBox_Dfs0PathIn.Items.Count > 0)
            {
                openFileDialog_Dfs0FileIn.InitialDirectory = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
            }
            else
            {
                if ((openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0) && (_currentRegistration.FilePath[5] != null))
                {
                    openFileDialog_Dfs0FileIn.InitialDirectory = _currentRegistration.FilePath[5];
                }
            }
            openFileDialog_Dfs0FileIn.FileName = textBox_Dfs0NameIn.Text.Length > 0 ? textBox_Dfs0NameIn.Text : "*.dfs0" ;
            toolStripStatusLabel1.Text = "Opening dfs0 file ...";
            openFileDialog_Dfs0FileIn.DefaultExt = ".dfs0";

            if (openFileDialog_Dfs0FileIn.ShowDialog() != DialogResult.Cancel)
            {
                textBox_Dfs0NameIn.Text = Path.GetFileName(openFileDialog_Dfs0FileIn.FileName);
                filePath = System.IO.Path.GetDirectoryName(openFileDialog_Dfs0FileIn.FileName);

                // The dfs0 folder is kept in slot 2 even when its header later fails to read.
                _currentRegistration.FilePath[2] = filePath;
                UpdateInitialDir(filePath);

                _dfs0FileIn.FileName = textBox_Dfs0NameIn.Text;
                _dfs0FileIn.FilePath = filePath;
                // The name and folder must be set on _dfs0FileIn before ReadHeader, which reports
                // its outcome through OkHeader.
                _dfs0FileIn.ReadHeader(true);
                if (_dfs0FileIn.OkHeader)
                {
                    // The item selector's upper bound becomes the file's item count nI.
                    numericUpDown_Dfs0ItemIn.Maximum = _dfs0FileIn.nI;
                    UpdateItem();
                    // The folder combo boxes are refreshed only after a header has read. With op 1
                    // the dfs0 combo keeps its selection while the others follow the new folder.
                    updateComboBox_Path(filePath, 1);
                    toolStripStatusLabel1.Text = "Input dfs0 file read.";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
                else toolStripStatusLabel1.Text = "Input dfs0 file not read.";
            }
            else
            {   //Cancel button.   
                _logfile.WriteLine("Canceled. Input dfs0 file not entered.");
                // On cancel, the earlier header stays valid only if the stored name and folder
                // still match, ignoring case, the name box and the selected dfs0 folder. So a file
                // read before remains usable, while an unread or edited name leaves OkHeader
                // false.
                _dfs0FileIn.OkHeader = (_dfs0FileIn.FileName != null) && _dfs0FileIn.FileName.Equals(textBox_Dfs0NameIn.Text, StringComparison.OrdinalIgnoreCase) && (_dfs0FileIn.FilePath != null) && _dfs0FileIn.FilePath.Equals(comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs0FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs0 file not read.";
                else toolStripStatusLabel1.Text = "";
            }
            // Time can be copied from the dfs0 only while a valid header is held, on both the open
            // and the cancel path.
            button_TimeFromDfs0.Enabled = _dfs0FileIn.OkHeader;
            _okChanging = false;
        }
    }
}
