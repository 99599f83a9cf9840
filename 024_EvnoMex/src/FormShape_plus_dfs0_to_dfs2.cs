/*
 * Builds the header of an output dfs2 grid from a point shape file, with a dfs0 file as the second
 * input. The constructor creates the file objects and the registration, and fills the four folder
 * combo boxes. Loading a shape file runs in a fixed order: open it with DotSpatial and require
 * points, count rows, refill the attribute-column combos, read point coordinates into _fsX/_fsY,
 * then derive grid size, origin, cell size and rotation for _dfs2FileOut. Loading a dfs0 file
 * reads its header into _dfs0FileIn and sets the item range. _okChanging is true while any load
 * runs and is reset on each exit path. With two or more command-line arguments the same steps run
 * without dialogs and the form closes once it is shown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Topology;

namespace EvnoMex
{
	public partial class FormShape_plus_dfs0_to_dfs2 : Form
	{
        /// <summary>
        /// Point feature set opened from the chosen shape file; OpenShapeFile replaces it on each
        /// load, and the coordinate and grid steps read from it.
        /// </summary>
        private DotSpatial.Data.IFeatureSet _fs;
        /// <summary>
        /// X coordinate of each point, indexed like the shape rows; length is _nXYfs once
        /// GetCoordinatesFromShape has run.
        /// </summary>
        private float[] _fsX;
        /// <summary>
        /// Y coordinate of each point, parallel to _fsX.
        /// </summary>
        private float[] _fsY;
        private float[] _fsKX;
        private float[] _fsKY;
        /// <summary>
        /// Row count of the loaded shape file; it must be set before GetCoordinatesFromShape
        /// allocates the coordinate arrays.
        /// </summary>
        private int _nXYfs;
        /// <summary>
        /// Header of the input dfs0 file; OkHeader tells whether its last read is valid for the
        /// name and folder shown.
        /// </summary>
        private DFS0_2019r _dfs0FileIn;
        private DFS0_2019r _dfs0FileOut;
        private DFS2_2016r _dfs2FileIn;
        /// <summary>
        /// Output grid whose header Dfs0OutParamFromShape fills from the shape points unless
        /// checkBox_Dfs2In is checked.
        /// </summary>
        private DFS2_2016r _dfs2FileOut;
        private EUM_2012r _EUM;

        /// <summary>
        /// Recent-folder list shared by all four folder combo boxes, so one index picks the same
        /// folder in each of them.
        /// </summary>
        private FilePathList _pathList;
        /// <summary>
        /// Set to true for the length of each load and reset to false on every return path.
        /// </summary>
        private bool _okChanging;
        /// <summary>
        /// FilePath has six slots: 0 is the executable folder, 1 the last shape folder, 2 the last
        /// dfs0 folder, and 5 the fallback folder for the open dialogs.
        /// </summary>
        private Registration _currentRegistration;
        private UsageTracking _UT;

        private Log _logfile;
        private const int _nMaxFree = 50;
        private MSHEhtml _MHtml;
        /// <summary>
        /// True when the form was started with two or more arguments and runs without dialogs.
        /// </summary>
        private bool _quietMode;
        private bool _okEscPressed;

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
        /// Runs once, before the first form is built, and only warns when the installed version
        /// number is below 2019; construction goes on after the message.
        /// </summary>
        static FormShape_plus_dfs0_to_dfs2()
        {
            DHI_Version DHIversion = new DHI_Version();
            if (DHIversion.getVersionNumber() < 2019)
            {
                MessageBox.Show(DHIversion.getInstallError(17));
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// args feeds quiet mode only; with fewer than two arguments the form waits for the user.
        /// </summary>
        public FormShape_plus_dfs0_to_dfs2(string[] args)
        {
            InitializeComponent();
            ActiveControl = button_Dfs2FileIn;

            _fs = null;
            _dfs0FileIn = new DFS0_2019r();
            _dfs0FileOut = new DFS0_2019r();
            _dfs2FileIn = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();
            _EUM = new EUM_2012r();
            // When the unit table cannot be read, the form is asked to close.
            if (!_EUM.okRead) Close();
            _okChanging = true;

            _currentRegistration = new Registration("Shape_plus_dfs0_to_dfs2");
            _currentRegistration.FilePath = new string[6];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[5] = Registration.GetGartenixToolboxPath();

            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[5]);
            _currentRegistration.VerifyCodeInFile();
            _logfile = new Log();

            // Starts with the first interpolation option so the combo never has an empty
            // selection.
            comboBox_Interpolation.SelectedIndex = 0;
            _pathList = new FilePathList();
            // An op of -1 forces no combo to the new folder; each combo still takes it here
            // because all name boxes are empty at start.
            updateComboBox_Path(_currentRegistration.FilePath[5], -1);
            _okChanging = false;
            _okEscPressed = false;
            // Two or more arguments switch on quiet mode: args[0] is taken as the shape file and
            // args[1] as the dfs0 file. The settings below are fixed for every unattended run, and
            // the form closes as soon as the dfs2 file has been created.
            if (_quietMode = args.Length > 1)        //Quiet mode
            {
                // Uses the overload without a dialog; a missing file only logs and leaves the
                // create button disabled.
                button_ShpFileIn_Click(Path.GetFullPath(args[0]));
                    // The name option must be set after the shape file has loaded, because loading
                    // refills comboBox_dfs0Name from the attribute columns. Index 2 is therefore
                    // only selected when the shape file has at least three columns.
                    checkBox_dfs0Name.Checked=true;    if (comboBox_dfs0Name.Items.Count > 2) comboBox_dfs0Name.SelectedIndex=2;
                // Reads the dfs0 header and selects the file's folder in the dfs0 folder combo.
                button_Dfs0FileIn_Click(Path.GetFullPath(args[1]));
                    checkBox_ConvertUnitsSI.Checked=true;
                    textBox_gapDays.Text="1";
                    checkBox_CheckNoData.Checked = false;
                    // Moves the end month one month later than the value set while loading.
                    numericUpDown_DEmo.Value += 1;
                // Creation runs inside the constructor, so it has finished before the form is
                // shown.
                button_createDfs2_Click(null, null);
                // Every step has already run, so the form closes as soon as it loads.
                Load += delegate { Close(); };
            }
        }


        /// <summary>
        /// Rebuilds all four folder combo boxes from _pathList after filePath has been added. op
        /// picks the combo that must select filePath: 0 shape, 1 dfs0, 2 dfs2 in, 3 dfs2 out. Every
        /// other combo keeps its selected folder text, or takes filePath when its file name box is
        /// empty. For example, after a dfs0 load from D:\run with op 1, the dfs0 combo selects
        /// D:\run while a combo with a loaded shape keeps its old folder.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] strPath =_pathList.updatePathList(filePath) ;
            if (strPath.Length > 0)
            {
                {
                    string selectedPath = "";
                    // The folder text is read before Items.Clear, which drops the selection;
                    // GetIndex then finds that folder in the rebuilt list.
                    if (op == 0 || textBox_ShpNameIn.Text.Length == 0) selectedPath = filePath;
                    else selectedPath = comboBox_ShpPathIn.SelectedIndex == -1 ? "" : comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
                    comboBox_ShpPathIn.Items.Clear(); comboBox_ShpPathIn.Items.AddRange(strPath);
                    // A width of zero is ignored, so the drop-down keeps its former width.
                    if (_pathList.maxWidth > 0) comboBox_ShpPathIn.DropDownWidth = _pathList.maxWidth;
                    comboBox_ShpPathIn.SelectedIndex = _pathList.GetIndex(selectedPath);
                }
                {
                    string selectedPath = "";
                    if (op == 1 || textBox_Dfs0NameIn.Text.Length == 0) selectedPath = filePath;
                    else selectedPath = comboBox_Dfs0PathIn.SelectedIndex == -1 ? "" : comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
                    comboBox_Dfs0PathIn.Items.Clear(); comboBox_Dfs0PathIn.Items.AddRange(strPath);
                    if (_pathList.maxWidth > 0) comboBox_Dfs0PathIn.DropDownWidth = _pathList.maxWidth;
                    comboBox_Dfs0PathIn.SelectedIndex = _pathList.GetIndex(selectedPath);
                }
                {
                    string selectedPath = "";
                    if (op == 2 || textBox_Dfs2NameIn.Text.Length == 0) selectedPath = filePath;
                    else selectedPath = comboBox_Dfs2PathIn.SelectedIndex == -1 ? "" : comboBox_Dfs2PathIn.Items[comboBox_Dfs2PathIn.SelectedIndex].ToString();
                    comboBox_Dfs2PathIn.Items.Clear(); comboBox_Dfs2PathIn.Items.AddRange(strPath);
                    if (_pathList.maxWidth > 0) comboBox_Dfs2PathIn.DropDownWidth = _pathList.maxWidth;
                    comboBox_Dfs2PathIn.SelectedIndex = _pathList.GetIndex(selectedPath);
                }
                {
                    string selectedPath = "";
                    if (op == 3 || textBox_Dfs2NameOut.Text.Length == 0) selectedPath = filePath;
                    else selectedPath = comboBox_Dfs2PathOut.SelectedIndex == -1 ? "" : comboBox_Dfs2PathOut.Items[comboBox_Dfs2PathOut.SelectedIndex].ToString();
                    comboBox_Dfs2PathOut.Items.Clear(); comboBox_Dfs2PathOut.Items.AddRange(strPath);
                    if (_pathList.maxWidth > 0) comboBox_Dfs2PathOut.DropDownWidth = _pathList.maxWidth;
                    comboBox_Dfs2PathOut.SelectedIndex = _pathList.GetIndex(selectedPath);
                }
            }
            else
            {
                comboBox_ShpPathIn.Items.Clear(); 
                comboBox_Dfs0PathIn.Items.Clear();
                comboBox_Dfs2PathIn.Items.Clear();  
                comboBox_Dfs2PathOut.Items.Clear();
            }
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The registration is checked again so the About box shows its current state.
            _currentRegistration.VerifyCodeInFile();
            var formAbout = new FormAbout(_currentRegistration, "Tool to create a dfs2 file from a shape and dfs0 files");
            formAbout.ShowDialog();
        }
        

        /// <summary>
        /// Loads a shape file chosen in a dialog. Success fills the projection, row count, column
        /// combos, coordinates and output grid header; a cancel or failed open leaves the former
        /// shape state in place.
        /// </summary>
        private void button_ShpFileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            // Starts the dialog in the folder selected in the shape combo. Slot 5 is used only
            // when no folder is selected and the dialog has no start folder yet.
            if (comboBox_ShpPathIn.SelectedIndex >= 0 && comboBox_ShpPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_ShpFileIn.InitialDirectory.Length == 0 && null != _currentRegistration.FilePath[5]) //Folder from which the user is executing the program
            {
               openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[5];
            }



            // Offers the current name again, or a *.shp filter when no shape is loaded.
            openFileDialog_ShpFileIn.FileName = textBox_ShpNameIn.Text.Length > 0 ? textBox_ShpNameIn.Text : "*.shp";
            toolStripStatusLabel1.Text = "Opening shape file ...";

            openFileDialog_ShpFileIn.DefaultExt = ".shp";
            if (openFileDialog_ShpFileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input shape file not entered.");
                toolStripStatusLabel1.Text = "";
                // After a cancel, creation stays possible if an earlier shape is still loaded.
                button_createDfs2.Enabled = (textBox_ShpNameIn.Text.Length > 0);
                _okChanging = false;
                return;
            }

            // The name box must be set before OpenShapeFile, which joins it with the dialog's
            // folder.
            textBox_ShpNameIn.Text = Path.GetFileName(openFileDialog_ShpFileIn.FileName);
            string path = Path.GetDirectoryName(openFileDialog_ShpFileIn.FileName);
            _currentRegistration.FilePath[1] = path;
            updateComboBox_Path(_currentRegistration.FilePath[1], 0);
            UpdateInitialDir(path);
            bool okShp = OpenShapeFile();
            if (!okShp)
            {
                toolStripProgressBar1.Value = 0;
                // After a failed open the folder list is rebuilt without shape data; the name box
                // keeps the new name.
                updateComboBox_Path(path, 0);
                _okChanging = false;
                return;
            }
            toolStripStatusLabel1.Text = "Shape file opened.";
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

            // Uses the projection name when present, then the geographic name, and otherwise
            // leaves the box empty.
            if(null != _fs.Projection.Name) textBox_ShpProjIn.Text = _fs.Projection.Name;
            else if(null != _fs.Projection.GeographicInfo.Name) textBox_ShpProjIn.Text = _fs.Projection.GeographicInfo.Name;
            else textBox_ShpProjIn.Text = "";

            _nXYfs = _fs.NumRows();
            textBox_ShpRowsIn.Text = _nXYfs.ToString("0");

            toolStripStatusLabel1.Text = "Shape file opened.";
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

            // The selected indexes are saved because Items.Clear resets them to -1.
            int op0 = comboBox_ValueSourceF.SelectedIndex;
            int op1 = comboBox_dfs0Name.SelectedIndex;
            int op2 = comboBox_dfs0Path.SelectedIndex;
            int op3 = comboBox_dfs0Item.SelectedIndex;
            comboBox_ValueSourceF.Items.Clear();
            comboBox_dfs0Name.Items.Clear();
            comboBox_dfs0Path.Items.Clear();
            comboBox_dfs0Item.Items.Clear();
            for (int j = 0; j < _fs.DataTable.Columns.Count; j++)
            {
                comboBox_ValueSourceF.Items.Add(_fs.DataTable.Columns[j].Caption);
                comboBox_dfs0Name.Items.Add(_fs.DataTable.Columns[j].Caption);
                comboBox_dfs0Path.Items.Add(_fs.DataTable.Columns[j].Caption);
                comboBox_dfs0Item.Items.Add(_fs.DataTable.Columns[j].Caption);
            }
            // A saved index is kept only if the new file has that column. For example, index 5
            // with a three-column file falls back to 0.
            comboBox_ValueSourceF.SelectedIndex = (-1 < op0 && op0 < comboBox_ValueSourceF.Items.Count) ? op0 : 0;
            comboBox_dfs0Name.SelectedIndex = (-1 < op1 && op1 < comboBox_dfs0Name.Items.Count) ? op1 : 0;
            comboBox_dfs0Path.SelectedIndex = (-1 < op2 && op2 < comboBox_dfs0Path.Items.Count) ? op2 : 0;
            comboBox_dfs0Item.SelectedIndex = (-1 < op3 && op3 < comboBox_dfs0Item.Items.Count) ? op3 : 0;
            // GetCoordinatesFromShape must run first, since the grid step reads _fsX and _fsY.
            GetCoordinatesFromShape();
            Dfs0OutParamFromShape();
            button_createDfs2.Enabled = true;
            // Rebuilds the folder lists again now that the output name and folder are set, so the
            // output combo keeps the folder just chosen.
            updateComboBox_Path(path, 0);
            _okChanging = false;
        }

        /// <summary>
        /// Counterpart of the dialog handler for quiet mode. It takes the file name directly, and a
        /// file that does not exist takes the place of a cancel.
        /// </summary>
        private void button_ShpFileIn_Click(string filename)
        {
            _okChanging = true;
            if (comboBox_ShpPathIn.SelectedIndex >= 0 && comboBox_ShpPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_ShpFileIn.InitialDirectory.Length == 0 && null != _currentRegistration.FilePath[5]) //Folder from which the user is executing the program
            {
                openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[5];
            }



            // OpenShapeFile takes the folder from the dialog's FileName, so the full path is
            // stored there even though no dialog is shown.
            openFileDialog_ShpFileIn.FileName = filename;
            toolStripStatusLabel1.Text = "Opening shape file ...";

            openFileDialog_ShpFileIn.DefaultExt = ".shp";
            if (File.Exists(filename))
            {
                textBox_ShpNameIn.Text = Path.GetFileName(filename);
                string path = Path.GetDirectoryName(filename);
                openFileDialog_ShpFileIn.InitialDirectory = path;
                _currentRegistration.FilePath[1] = path;
                updateComboBox_Path(_currentRegistration.FilePath[1], 0);
                UpdateInitialDir(path);
                bool okShp = OpenShapeFile();
                if(!okShp)
                {
                    toolStripProgressBar1.Value = 0;
                    updateComboBox_Path(path, 0);
                    _okChanging = false;
                    return;
                }
                toolStripStatusLabel1.Text = "Shape file opened.";
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                if (null != _fs.Projection.Name) textBox_ShpProjIn.Text = _fs.Projection.Name;
                else if (null != _fs.Projection.GeographicInfo.Name) textBox_ShpProjIn.Text = _fs.Projection.GeographicInfo.Name;
                else textBox_ShpProjIn.Text = "";

                _nXYfs = _fs.NumRows();
                textBox_ShpRowsIn.Text = _nXYfs.ToString("0");

                toolStripStatusLabel1.Text = "Shape file opened.";
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                int op0 = comboBox_ValueSourceF.SelectedIndex;
                int op1 = comboBox_dfs0Name.SelectedIndex;
                int op2 = comboBox_dfs0Path.SelectedIndex;
                int op3 = comboBox_dfs0Item.SelectedIndex;
                comboBox_ValueSourceF.Items.Clear();
                comboBox_dfs0Name.Items.Clear();
                comboBox_dfs0Path.Items.Clear();
                comboBox_dfs0Item.Items.Clear();
                for (int j = 0; j < _fs.DataTable.Columns.Count; j++)
                {
                    comboBox_ValueSourceF.Items.Add(_fs.DataTable.Columns[j].Caption);
                    comboBox_dfs0Name.Items.Add(_fs.DataTable.Columns[j].Caption);
                    comboBox_dfs0Path.Items.Add(_fs.DataTable.Columns[j].Caption);
                    comboBox_dfs0Item.Items.Add(_fs.DataTable.Columns[j].Caption);
                }
                comboBox_ValueSourceF.SelectedIndex = (-1 < op0 && op0 < comboBox_ValueSourceF.Items.Count) ? op0 : 0;
                comboBox_dfs0Name.SelectedIndex = (-1 < op1 && op1 < comboBox_dfs0Name.Items.Count) ? op1 : 0;
                comboBox_dfs0Path.SelectedIndex = (-1 < op2 && op2 < comboBox_dfs0Path.Items.Count) ? op2 : 0;
                comboBox_dfs0Item.SelectedIndex = (-1 < op3 && op3 < comboBox_dfs0Item.Items.Count) ? op3 : 0;
                GetCoordinatesFromShape();
                Dfs0OutParamFromShape();
                button_createDfs2.Enabled = true;
                updateComboBox_Path(path, 0);
            }
            else
            {
                // Logs the same message as a cancelled dialog, so both cases leave the same trace.
                _logfile.WriteLine("Canceled. Input shape file not entered.");
                toolStripStatusLabel1.Text = "";
                button_createDfs2.Enabled = (textBox_ShpNameIn.Text.Length > 0);
            }
            _okChanging = false;
        }

        /// <summary>
        /// Opens the file made of the dialog's folder and the name in textBox_ShpNameIn, and
        /// returns true only for a point feature set. A wrong type or any exception shows an error
        /// box and returns false. After a wrong type, _fs still holds the non-point set.
        /// </summary>
        private bool OpenShapeFile()
        {
            bool okShp;
            string pathShp = Path.GetDirectoryName(openFileDialog_ShpFileIn.FileName);
            try
            {
                _fs = DotSpatial.Data.FeatureSet.Open(Path.Combine(pathShp, textBox_ShpNameIn.Text));
                // Point shapes are required because each feature gives one grid sample from its
                // first coordinate.
                okShp = _fs.FeatureType.Equals(FeatureType.Point);
                if (!okShp)
                {
                    MessageBox.Show("Shape file of type " + _fs.FeatureType + Environment.NewLine + "Please select a POINT shape file.", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabel1.Text = "Shape file of wrong type.";
                    return okShp;
                }
            }
            catch (Exception e)
            {
                okShp = false;
                MessageBox.Show("Unable to open shape file" + Environment.NewLine + e.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = "Unable to open shape file.";
                return okShp;
            }
            return okShp;
        }

        /// <summary>
        /// Fills _fsX and _fsY with the first coordinate of each of the _nXYfs features. Values are
        /// stored as float. For example, a northing of 6123456.2 becomes 6123456.0, because floats
        /// near six million are 0.5 apart.
        /// </summary>
        private void GetCoordinatesFromShape()
        {
             _fsX = new float[_nXYfs];
             _fsY = new float[_nXYfs];
            for (int i = 0; i < _nXYfs; i++)
            {
                _fsX[i] = Convert.ToSingle(_fs.GetFeature(i).Coordinates[0].X);
                _fsY[i] = Convert.ToSingle(_fs.GetFeature(i).Coordinates[0].Y);
            }
        }


        /// <summary>
        /// Derives the output dfs2 header from the shape points, and only when checkBox_Dfs2In is
        /// unchecked; otherwise nothing changes here.
        /// </summary>
        private void Dfs0OutParamFromShape()
        {
            if (!checkBox_Dfs2In.Checked)
            {
                // The output name is the text before the first dot plus .dfs2. For example,
                // wells.v2.shp gives wells.dfs2.
                string[] strD = textBox_ShpNameIn.Text.Split('.');
                _dfs2FileOut.FileName = strD[0] + ".dfs2";
                _dfs2FileOut.FilePath = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
                // All folder combos share one list, so the shape combo's index picks the same
                // folder in the output combo.
                comboBox_Dfs2PathOut.SelectedIndex = comboBox_ShpPathIn.SelectedIndex;

                _dfs2FileOut.ProjName = textBox_ShpProjIn.Text;
                // The projection falls back in order: the shape's projection name, then its ESRI
                // string, then NON-UTM when neither passes MapProjection.IsValid.
                if (!DHI.Projections.MapProjection.IsValid(_dfs2FileOut.ProjName))
                {
                    _dfs2FileOut.ProjName = _fs.Projection.ToEsriString();
                    if (!DHI.Projections.MapProjection.IsValid(_dfs2FileOut.ProjName))
                    {
                        _dfs2FileOut.ProjName = "NON-UTM";
                    }
                }
                float er, no, X, angRotation, uvLimit;
                int nColX, nRowY;
                string errorMsg;

                // Gets the rotation, origin, cell size and column and row counts from the point
                // coordinates; the error text is not checked here.
                uvLimit = Math1D.GetGridParameters(_fsX, _fsY, 1000, false, out er, out no, out X, out angRotation, out nColX, out nRowY, out errorMsg);
                _dfs2FileOut.Orientation = angRotation;
                _dfs2FileOut.Easting = er;
                _dfs2FileOut.Northing = no;
                // Cells are square, so dY takes the same size as dX.
                _dfs2FileOut.dX = X;  //same x and y;
                _dfs2FileOut.dY = _dfs2FileOut.dX;
                _dfs2FileOut.nX = nColX;
                _dfs2FileOut.nY = nRowY;
                _dfs2FileOut.NoDataValue = Convert.ToSingle(-1.0e-35);

                // Marks the header as filled before GeoOriginUpdate and Refresh_Out read it.
                _dfs2FileOut.OkHeader = true;



                GeoOriginUpdate();
                textBox_Dfs2NameOut.Text = _dfs2FileOut.FileName;

                Refresh_Out();

            }
        }

        /// <summary>
        /// Reads the header of a dfs0 file chosen in a dialog. On success it sets the item range,
        /// selects the folder in the dfs0 combo, and enables taking the time range from the file.
        /// </summary>
        private void button_Dfs0FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            // Starts in the selected dfs0 folder, and uses slot 5 only when nothing is selected
            // and the dialog has no start folder.
            if (comboBox_Dfs0PathIn.SelectedIndex >= 0 && comboBox_Dfs0PathIn.Items.Count > 0)
            {
                openFileDialog_Dfs0FileIn.InitialDirectory = comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0 && null != _currentRegistration.FilePath[5]) //Folder from which the user is executing the program
            {
                openFileDialog_Dfs0FileIn.InitialDirectory = _currentRegistration.FilePath[5];
            }

            openFileDialog_Dfs0FileIn.FileName = textBox_Dfs0NameIn.Text.Length > 0 ? textBox_Dfs0NameIn.Text : "*.dfs0";
            toolStripStatusLabel1.Text = "Opening dfs0 file ...";

            openFileDialog_Dfs0FileIn.DefaultExt = ".dfs0";
            if (openFileDialog_Dfs0FileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input dfs0 file not entered.");
                // After a cancel, the header stays valid only if the loaded name and folder still
                // match the name box and selected folder, ignoring case.
                _dfs0FileIn.OkHeader = _dfs0FileIn.FileName != null && _dfs0FileIn.FileName.Equals(textBox_Dfs0NameIn.Text, StringComparison.OrdinalIgnoreCase) && _dfs0FileIn.FilePath != null && _dfs0FileIn.FilePath.Equals(comboBox_Dfs0PathIn.Items[comboBox_Dfs0PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                toolStripStatusLabel1.Text = _dfs0FileIn.OkHeader ? "" : "Input dfs0 file not read.";
            }
            else
            {
                textBox_Dfs0NameIn.Text = Path.GetFileName(openFileDialog_Dfs0FileIn.FileName);
                string path = Path.GetDirectoryName(openFileDialog_Dfs0FileIn.FileName);
                _currentRegistration.FilePath[2] = path;
                UpdateInitialDir(path);
                _dfs0FileIn.FileName = textBox_Dfs0NameIn.Text;
                _dfs0FileIn.FilePath = path;
                // OkHeader is set by this read; the steps below run only when it succeeds.
                _dfs0FileIn.ReadHeader(true);
                if (_dfs0FileIn.OkHeader)
                {
                    // Limits the item selector to the item count nI read from the header.
                    numericUpDown_Dfs0ItemIn.Maximum = _dfs0FileIn.nI;
                    UpdateItem();
                    // The folder list is updated only after a good read, so a failed file's folder
                    // is not selected.
                    updateComboBox_Path(path, 1);
                    toolStripStatusLabel1.Text = "Input dfs0 file read.";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
                else toolStripStatusLabel1.Text = "Input dfs0 file not read.";
            }
            // Taking the time range from the dfs0 file is allowed only while its header is valid,
            // on every path through this handler.
            button_TimeFromDfs0.Enabled = _dfs0FileIn.OkHeader;
            _okChanging = false;
        }
    }
}
