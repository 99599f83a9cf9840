/*
 * Loads one grid in the ASCII header format (ncols, nrows, xllcorner, yllcorner, cellsize,
 * NoData), lets the user set a target grid header, resamples the input onto that header and saves
 * the result with a log. The input file goes into _ASCIIfileIn through the string overload of
 * button_FileIn_Click, which then calls button_Restore_Click to seed _ASCIIfileOut as a copy of
 * the input. Edits to the output header boxes, the method combo and the extrapolation box each set
 * _ASCIIfileOut.OkValues to false and disable saving. button_Execute_Click must then rebuild the
 * output, and button_write_Click runs it itself when the output is stale. The _okChanging flag
 * tells the change handlers to ignore text and selection changes made by the code itself. When
 * command-line arguments are given, the whole load, resample and save sequence runs unattended and
 * the form closes as soon as it loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace EvnoMex
{
    public partial class FormResample_ASCII_files : Form
    {
        /// <summary>
        /// Grid size limit passed to Write together with OkFullFunctionality. When full
        /// functionality is off and either dimension is above 50, the user is told that only the
        /// first 50x50 values were saved.
        /// </summary>
        const int _nMaxFree = 50;
        /// <summary>
        /// Source grid. It is read from disk and is only read from after that: resampling, previews
        /// and the default output all take their values from it.
        /// </summary>
        ASCIIfile _ASCIIfileIn;
        /// <summary>
        /// Target grid. Its header comes from the input, from the edit boxes or from another file's
        /// header, and the resampling methods fill it in from the input. OkValues false means it
        /// must be executed again before saving.
        /// </summary>
        ASCIIfile _ASCIIfileOut;

        /// <summary>
        /// Recent-directory list shared by both path combo boxes. updatePathList returns the
        /// entries to show, GetIndex maps a directory to its combo index, and maxWidth sizes the
        /// drop-downs.
        /// </summary>
        FilePathList _pathList;

        /// <summary>
        /// While true, the TextChanged handlers of the output boxes and the input path combo's
        /// selection handler do nothing. Every method that fills controls from code sets it first,
        /// so that filling is not parsed back or taken as a user choice.
        /// </summary>
        bool _okChanging;

        /// <summary>
        /// Its FilePath array has four slots. Slot 0 holds the executable folder, 1 the last input
        /// folder, 2 the last output folder, and 3 the toolbox folder, which is the fallback
        /// starting folder for the dialogs. OkFullFunctionality decides the size cap on writing.
        /// </summary>
        Registration _currentRegistration;
        /// <summary>
        /// Usage counter: nExecutions goes up once per successful save, and Record is called when
        /// the form closes.
        /// </summary>
        UsageTracking _UT;
        /// <summary>
        /// Log written to by the load, execute and save handlers. It is opened at the start of each
        /// save, shown after it unless in quiet mode, and closed with the form.
        /// </summary>
        Log _logfile;

        /// <summary>
        /// Colour option passed to every GetPreview call; nothing in this form changes it from 0.
        /// </summary>
        int _opColor;

        /// <summary>
        /// True when the program was started with arguments. It stops the log window from being
        /// shown after saving, so the unattended run does not wait for the user.
        /// </summary>
        bool _quietMode;

        /// <summary>
        /// Set by the Esc key handler and cleared at the start of each save; abortOnEscape tests it
        /// between save steps.
        /// </summary>
        bool _okEscPressed;

        public FormResample_ASCII_files(string[] args)
        {
            InitializeComponent();

            // The browse button for the input file gets the initial focus, since nothing else
            // works until an input grid is loaded.
            this.ActiveControl = button_FileIn;

            _ASCIIfileIn = new ASCIIfile();
            _ASCIIfileOut = new ASCIIfile();

            comboBox_RM.SelectedIndex = 0;

            // These stay off until a readable input file is loaded.
            button_Restore.Enabled = false;
            button_Load.Enabled = false;
            button_Execute.Enabled = false;
            button_Write.Enabled = false;

            _okChanging = true;

            _currentRegistration = new Registration("Resample_ASC_files");

            // Slots 1 and 2 stay null until an input or output file is chosen.
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();

            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);

            // Also called again before each save and before the About dialog, so those see the
            // current registration state.
            _currentRegistration.VerifyCodeInFile();

            _logfile = new Log();

            _opColor = 0;

            _pathList = new FilePathList();
            // Op -1 fills both path combos from the list after adding the toolbox folder. With
            // both name boxes still empty, both combos select that folder.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);

            _okChanging = false;

            _okEscPressed = false;

            
            // The assignment inside the condition both records quiet mode and tests it. The text
            // assignments below run with _okChanging false, so the TextChanged handlers parse them
            // into _ASCIIfileOut exactly as if the user had typed them (30 columns, 40 rows, cell
            // size 10). They also mark the output stale, and so does selecting Bilinear.
            if (_quietMode = (args.Length > 0))
            {
                button_FileIn_Click(Path.GetFullPath(args[0]));
                textBox_ncolsOut.Text = "30";
                textBox_nrowsOut.Text = "40";
                textBox_cellsizeOut.Text = "10";
                comboBox_RM.SelectedIndex = 1; // Bilinear
                button_Execute_Click(null, null);
                button_write_Click(null, null);
                // The form cannot be closed from inside its constructor, so closing is attached to
                // Load and happens as soon as the form is shown after the save.
                this.Load += delegate { this.Close(); };
            }
        }

        /// <summary>
        /// Adds filePath to the recent-directory list and rebuilds both combo boxes from it. Op 0
        /// moves the input combo to filePath and op 1 moves the output combo there. Any other op,
        /// such as -1 or the 2 used by button_Load_Click, keeps each combo's current folder unless
        /// that side's file name box is empty. Rebuilding raises the combos' selection events, so
        /// callers keep _okChanging true; the output combo's handler has no such guard and copies
        /// the selected folder into _ASCIIfileOut.FilePath.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op) // op = -1, update both ; op = 0, update input ; op = 1, update output
        {
            string[] pathList = _pathList.updatePathList(filePath);
            string path;

            if (pathList.Length > 0)
            {
                path = "";
                // The folder to reselect is read before Items.Clear, because clearing the items
                // drops the selection.
                if (op == 0 || textBox_NameIn.Text.Length == 0) path = filePath;
                else path = comboBox_PathIn.SelectedIndex == -1 ? "" : comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();

                comboBox_PathIn.Items.Clear();
                comboBox_PathIn.Items.AddRange(pathList);

                if (_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;

                // Selection changes here raise comboBox_PathIn_SelectedIndexChanged, which does
                // nothing only because callers have _okChanging set.
                comboBox_PathIn.SelectedIndex = _pathList.GetIndex(path);

                if ((op == 1 || textBox_NameOut.Text.Length == 0)) path = filePath;
                else path = comboBox_PathOut.SelectedIndex == -1 ? "" : comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();

                comboBox_PathOut.Items.Clear();
                comboBox_PathOut.Items.AddRange(pathList);

                if (_pathList.maxWidth > 0) comboBox_PathOut.DropDownWidth = _pathList.maxWidth;

                comboBox_PathOut.SelectedIndex = _pathList.GetIndex(path);
            }
            else
            {
                // With an empty list both combos are left with no selection, so the dialogs fall
                // back to the toolbox folder.
                comboBox_PathIn.Items.Clear();
                comboBox_PathOut.Items.Clear();
            }
        }

        /// <summary>
        /// Browse handler for the input grid. It opens the dialog in the selected input folder, or
        /// else the toolbox folder, and hands a confirmed name to the string overload.
        /// </summary>
        private void button_FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;

            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            // The dialog starts with the current input name, or the wildcard when none is loaded
            // yet.
            openFileDialog_FileIn.FileName = (textBox_NameIn.Text.Length > 0 ? textBox_NameIn.Text : "*.asc");

            toolStripStatusLabel_Resample_ASCII_files.Text = "Opening ASCII file ...";
            openFileDialog_FileIn.DefaultExt = ".asc";

            if (openFileDialog_FileIn.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.button_FileIn_Click(openFileDialog_FileIn.FileName);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input ASCII file not read.");
                // On cancel the input counts as loaded only if the grid already in memory still
                // matches the shown name and the selected folder, compared without case. After
                // comboBox_PathIn_SelectedIndexChanged has cleared the name box this is false, so
                // the status reports that nothing was read.
                _ASCIIfileIn.OkValues = (_ASCIIfileIn.FileName != null) && (_ASCIIfileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase)) &&
                                        (_ASCIIfileIn.FilePath != null) && (_ASCIIfileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_ASCIIfileIn.OkValues) toolStripStatusLabel_Resample_ASCII_files.Text = "Input ASCII file not read.";
                else toolStripStatusLabel_Resample_ASCII_files.Text = "";
            }

            _okChanging = false;
        }

        /// <summary>
        /// Loads an input grid from a full path without showing a dialog. It serves both the browse
        /// dialog and the command-line run, fills the input panel, resets the output to a copy of
        /// the new input and sets the buttons from the read result.
        /// </summary>
        private void button_FileIn_Click(string filename)
        {
            _okChanging = true;

            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            // Keeps the dialog's name in step so a later browse starts on this file.
            openFileDialog_FileIn.FileName = filename;

            toolStripStatusLabel_Resample_ASCII_files.Text = "Opening ASCII file ...";
            openFileDialog_FileIn.DefaultExt = ".asc";

            if (File.Exists(filename))
            {
                string path;
                string readInfo;

                textBox_NameIn.Text = Path.GetFileName(filename);
                path = Path.GetDirectoryName(filename);

                _ASCIIfileIn.FileName = textBox_NameIn.Text;
                _ASCIIfileIn.FilePath = path;
                // Remembers the input folder in registration slot 1.
                _currentRegistration.FilePath[1] = path;

                // Read returns an explanation text that is only shown when OkValues comes back
                // false.
                readInfo = _ASCIIfileIn.Read();

                if (_ASCIIfileIn.OkValues)
                {
                    textBox_NameIn.Text = _ASCIIfileIn.FileName;
                    textBox_ncolsIn.Text = _ASCIIfileIn.ncols.ToString("0");
                    textBox_nrowsIn.Text = _ASCIIfileIn.nrows.ToString("0");
                    textBox_xllcornerIn.Text = _ASCIIfileIn.XllCorner.ToString();
                    textBox_yllcornerIn.Text = _ASCIIfileIn.YllCorner.ToString();
                    textBox_cellsizeIn.Text = _ASCIIfileIn.CellSize.ToString();
                    textBox_NoDataIn.Text = _ASCIIfileIn.NoDataValue.ToString();
                    textBox_meanIn.Text = _ASCIIfileIn.Vmean.ToString();
                    textBox_rangeIn.Text = "(" + _ASCIIfileIn.Vmin.ToString() + "," + _ASCIIfileIn.Vmax.ToString() + ")";
                    // NoData share as a percentage with three decimals. For example, 150 NoData
                    // cells in a 100 x 20 grid give 100.0 * 150 / 2000 = 7.500. The 100.0 factor
                    // makes the division floating point.
                    textBox_pNoDataIn.Text = (100.0 * _ASCIIfileIn.nNoData / (_ASCIIfileIn.ncols * _ASCIIfileIn.nrows)).ToString("#0.000");

                    // The preview is scaled to the input's own min and max; refresh_Out reuses
                    // these same bounds for the output preview so both images share one colour
                    // scale.
                    _ASCIIfileIn.GetPreview(pictureBoxIn.Width, pictureBoxIn.Height, _ASCIIfileIn.Vmin, _ASCIIfileIn.Vmax, _opColor);
                    pictureBoxIn.Image = _ASCIIfileIn.Preview;

                    toolStripStatusLabel_Resample_ASCII_files.Text = "Input ASCII file read successfully";
                }
                else
                {
                    toolStripStatusLabel_Resample_ASCII_files.Text = "Error: " + readInfo;
                }

                // Op 0 selects the new file's folder in the input combo while keeping the output
                // combo's folder if an output name exists.
                updateComboBox_Path(path, 0);

                button_Restore.Enabled = true;
                button_Load.Enabled = true;
                // The output is reset from the newly read input even when the read failed. The
                // block below then clears it again in that case.
                button_Restore_Click(null, null);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input ASCII file not read.");
                _ASCIIfileIn.OkValues = (_ASCIIfileIn.FileName != null) && (_ASCIIfileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase)) &&
                                        (_ASCIIfileIn.FilePath != null) && (_ASCIIfileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_ASCIIfileIn.OkValues) toolStripStatusLabel_Resample_ASCII_files.Text = "Input ASCII file not read.";
                else toolStripStatusLabel_Resample_ASCII_files.Text = "";
            }

            // After a failed read, the input panel is blanked. The output is forced invalid so
            // that refresh_Out also blanks it and locks its header boxes.
            if (!_ASCIIfileIn.OkValues)
            {
                textBox_ncolsIn.Text = "";
                textBox_nrowsIn.Text = "";
                textBox_xllcornerIn.Text = "";
                textBox_yllcornerIn.Text = "";
                textBox_cellsizeIn.Text = "";
                textBox_NoDataIn.Text = "";
                textBox_meanIn.Text = "";
                textBox_rangeIn.Text = "";
                textBox_pNoDataIn.Text = "";

                pictureBoxIn.Image = null;

                _ASCIIfileOut.OkValues = _ASCIIfileIn.OkValues;
                refresh_Out();
            }

            // Runs after refresh_Out, so on success the four buttons follow the input's state
            // whatever refresh_Out set.
            button_Restore.Enabled = _ASCIIfileIn.OkValues;
            button_Load.Enabled = _ASCIIfileIn.OkValues;
            button_Execute.Enabled = _ASCIIfileIn.OkValues;
            button_Write.Enabled = _ASCIIfileIn.OkValues;

            _okChanging = false;
        }

        /// <summary>
        /// Makes the output a copy of the input grid and derives the default output name by
        /// inserting "_resampled" before the last extension. The output folder is set to the input
        /// folder.
        /// </summary>
        private void button_Restore_Click(object sender, EventArgs e)
        {
            string[] parts;
            int i;

            _ASCIIfileOut.Copy(_ASCIIfileIn);
            if (_ASCIIfileIn.FileName != null)
            {
                // Rebuilds everything before the last dot so that names with several dots keep
                // their inner parts. For "dem.v2.asc" the parts are dem, v2 and asc; the loop
                // appends ".v2" and exits with i = 2, which then indexes the extension, giving
                // "dem.v2_resampled.asc". A name with no dot, such as "grid", becomes
                // "grid_resampled".
                parts = _ASCIIfileIn.FileName.Split('.');

                _ASCIIfileOut.FileName = parts[0];

                for (i = 1; i < parts.Length - 1; i++)
                    _ASCIIfileOut.FileName = _ASCIIfileOut.FileName + "." + parts[i]; // to avoid the posibility that there is more than 1 point in the name

                if (parts.Length > 1)
                    _ASCIIfileOut.FileName = _ASCIIfileOut.FileName + "_resampled." + parts[i];
                else
                    _ASCIIfileOut.FileName = _ASCIIfileOut.FileName + "_resampled";
            }
            textBox_NameOut.Text = _ASCIIfileOut.FileName;

            // Selecting the same index in the output combo raises its handler, which copies that
            // folder into _ASCIIfileOut.FilePath.
            comboBox_PathOut.SelectedIndex = comboBox_PathIn.SelectedIndex;

            refresh_Out();

            if (_ASCIIfileOut.OkValues)
                toolStripStatusLabel_Resample_ASCII_files.Text = "Output ASCII file set as default.";
        }

        /// <summary>
        /// Takes only the header of another grid file as the output header, so the input can be
        /// resampled onto that file's extent and cell size. Its values are not used. The output is
        /// marked stale because the header changed.
        /// </summary>
        private void button_Load_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }

            // Starts the dialog on the input file's name, since it shares the input file dialog.
            openFileDialog_FileIn.FileName = (textBox_NameIn.Text.Length > 0 ? textBox_NameIn.Text : "*.asc"); ;
            toolStripStatusLabel_Resample_ASCII_files.Text = "Opening ASCII file ...";
            openFileDialog_FileIn.DefaultExt = ".asc";
            
            if (openFileDialog_FileIn.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                ASCIIfile ASCIIfile = new ASCIIfile();
                string info;

                ASCIIfile.FileName = Path.GetFileName(openFileDialog_FileIn.FileName);
                ASCIIfile.FilePath = Path.GetDirectoryName(openFileDialog_FileIn.FileName);

                info = ASCIIfile.Read();

                if (ASCIIfile.OkValues)
                {
                    _ASCIIfileOut.ncols = ASCIIfile.ncols;
                    _ASCIIfileOut.nrows = ASCIIfile.nrows;
                    _ASCIIfileOut.XllCorner = ASCIIfile.XllCorner;
                    _ASCIIfileOut.YllCorner = ASCIIfile.YllCorner;
                    _ASCIIfileOut.CellSize = ASCIIfile.CellSize;
                    _ASCIIfileOut.NoDataValue = ASCIIfile.NoDataValue;

                    // These assignments run with _okChanging true, so the TextChanged handlers do
                    // not parse them again or reset anything.
                    textBox_ncolsOut.Text = _ASCIIfileOut.ncols.ToString("0");
                    textBox_nrowsOut.Text = _ASCIIfileOut.nrows.ToString("0");
                    textBox_xllcornerOut.Text = _ASCIIfileOut.XllCorner.ToString();
                    textBox_yllcornerOut.Text = _ASCIIfileOut.YllCorner.ToString();
                    textBox_cellsizeOut.Text = _ASCIIfileOut.CellSize.ToString();
                    textBox_NoDataOut.Text = _ASCIIfileOut.NoDataValue.ToString();

                    _ASCIIfileOut.OkValues = false;
                    button_Write.Enabled = false;
                    toolStripStatusLabel_Resample_ASCII_files.Text = "Header from ASCII file read successfully";

                    // Op 2 adds the header file's folder to the recent list without changing
                    // either combo's selection, unless a name box is empty.
                    updateComboBox_Path(ASCIIfile.FilePath, 2);
                }
            }

            _okChanging = false;
        }

        /// <summary>
        /// Copies the output grid's state into the output panel. When the output is valid, it shows
        /// its header, statistics and preview, unlocks the header boxes and enables all four
        /// buttons. Otherwise it blanks the panel, locks the boxes and disables the buttons.
        /// </summary>
        private void refresh_Out()
        {
            // The caller's _okChanging value is saved and restored, not simply cleared, so a
            // caller that already set it keeps it set after this returns.
            bool okChanging = _okChanging;
            _okChanging = true;

            if (_ASCIIfileOut.OkValues)
            {
                textBox_ncolsOut.Text = _ASCIIfileOut.ncols.ToString("0");
                textBox_nrowsOut.Text = _ASCIIfileOut.nrows.ToString("0");
                textBox_xllcornerOut.Text = _ASCIIfileOut.XllCorner.ToString();
                textBox_yllcornerOut.Text = _ASCIIfileOut.YllCorner.ToString();
                textBox_cellsizeOut.Text = _ASCIIfileOut.CellSize.ToString();
                textBox_NoDataOut.Text = _ASCIIfileOut.NoDataValue.ToString();

                textBox_meanOut.Text = _ASCIIfileOut.Vmean.ToString();
                textBox_rangeOut.Text = "(" + _ASCIIfileOut.Vmin.ToString() + "," + _ASCIIfileOut.Vmax.ToString() + ")";
                // Same NoData percentage as for the input, computed over the output's dimensions.
                textBox_pNoDataOut.Text = (100.0 * _ASCIIfileOut.nNoData / (_ASCIIfileOut.ncols * _ASCIIfileOut.nrows)).ToString("#0.000");

                // Scaled with the input's min and max, not the output's, so the two previews can
                // be compared by colour.
                _ASCIIfileOut.GetPreview(pictureBoxOut.Width, pictureBoxOut.Height, _ASCIIfileIn.Vmin, _ASCIIfileIn.Vmax, _opColor);
                pictureBoxOut.Image = _ASCIIfileOut.Preview;

                textBox_ncolsOut.ReadOnly = false;
                textBox_nrowsOut.ReadOnly = false;
                textBox_xllcornerOut.ReadOnly = false;
                textBox_yllcornerOut.ReadOnly = false;
                textBox_cellsizeOut.ReadOnly = false;
                textBox_NoDataOut.ReadOnly = false;

                button_Restore.Enabled = true;
                button_Load.Enabled = true;
                button_Execute.Enabled = true;
                button_Write.Enabled = true;
            }
            else
            {
                textBox_ncolsOut.Text = "";
                textBox_nrowsOut.Text = "";
                textBox_xllcornerOut.Text = "";
                textBox_yllcornerOut.Text = "";
                textBox_cellsizeOut.Text = "";
                textBox_NoDataOut.Text = "";

                textBox_meanOut.Text = "";
                textBox_rangeOut.Text = "";
                textBox_pNoDataOut.Text = "";

                pictureBoxOut.Image = null;

                textBox_ncolsOut.ReadOnly = true;
                textBox_nrowsOut.ReadOnly = true;
                textBox_xllcornerOut.ReadOnly = true;
                textBox_yllcornerOut.ReadOnly = true;
                textBox_cellsizeOut.ReadOnly = true;
                textBox_NoDataOut.ReadOnly = true;

                button_Restore.Enabled = false;
                button_Load.Enabled = false;
                button_Execute.Enabled = false;
                button_Write.Enabled = false;
            }
            _okChanging = okChanging;
        }

        /// <summary>
        /// Chooses the output file name and folder. The dialog allows names that do not exist yet
        /// (CheckFileExists is false in InitializeComponent).
        /// </summary>
        private void button_FileOut_Click(object sender, EventArgs e)
        {
            string path;
            _okChanging = true;

            if (comboBox_PathOut.SelectedIndex >= 0 && comboBox_PathOut.Items.Count > 0)
            {
                openFileDialog_FileOut.InitialDirectory = comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileOut.InitialDirectory = _currentRegistration.FilePath[3];
            }

            openFileDialog_FileOut.FileName = (textBox_NameOut.Text.Length > 0 ? textBox_NameOut.Text : "*.asc"); ;
            toolStripStatusLabel_Resample_ASCII_files.Text = "Open ASCII file ...";
            openFileDialog_FileOut.DefaultExt = ".asc";

            if (openFileDialog_FileOut.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                textBox_NameOut.Text = Path.GetFileName(openFileDialog_FileOut.FileName);
                path = Path.GetDirectoryName(openFileDialog_FileOut.FileName);

                _ASCIIfileOut.FileName = textBox_NameOut.Text;
                _ASCIIfileOut.FilePath = path;

                _logfile.WriteLine("Setting output ASCII file name as " + _ASCIIfileOut.FileName);
                _logfile.WriteLine("In " + _ASCIIfileOut.FilePath);

                // Remembers the output folder in registration slot 2.
                _currentRegistration.FilePath[2] = _ASCIIfileOut.FilePath;

                // Op 1 moves the output combo to the chosen folder. The input combo keeps its
                // folder while an input file name is shown.
                updateComboBox_Path(path, 1);
            }
            else
            {
                toolStripStatusLabel_Resample_ASCII_files.Text = "";
            }

            _okChanging = false;
        }

        /// <summary>
        /// Saves the output grid. It logs the input and output parameters as they appear on screen,
        /// runs the resampling first if the output is stale, writes the file and then reports and
        /// counts the save. The form's controls stay disabled for the whole run and are re-enabled
        /// on every return path.
        /// </summary>
        private void button_write_Click(object sender, EventArgs e)
        {
            string info;

            // Clears any Esc pressed during an earlier save so it cannot abort this one.
            _okEscPressed = false;

            toolStripProgressBar_Resample_ASCII_files.Value = 0;

            // The controls are disabled while saving; the form keeps the focus, so Esc still
            // reaches it.
            foreach (Control c in Controls) c.Enabled = false;
            Focus();

            // Opens the log for this run with the output grid's folder and name.
            _logfile.Open(_ASCIIfileOut.FilePath, _ASCIIfileOut.FileName, "Log file created by Resample_ASC_files.exe");

            _logfile.WriteLine("Input ASCII file parameters:");
            _logfile.WriteLine(label_NameIn.Text + " " + textBox_NameIn.Text);
            // The parameters are taken from the text boxes and selected combo entries, so the log
            // shows what the user saw rather than the grids' internal values.
            _logfile.WriteLine(label_PathIn.Text + " " + comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString());
            _logfile.WriteLine(label_ncolsIn.Text + " " + textBox_ncolsIn.Text);
            _logfile.WriteLine(label_nrowsIn.Text + " " + textBox_nrowsIn.Text);
            _logfile.WriteLine(label_xllcornerIn.Text + " " + textBox_xllcornerIn.Text);
            _logfile.WriteLine(label_yllcornerIn.Text + " " + textBox_yllcornerIn.Text);
            _logfile.WriteLine(label_cellsizeIn.Text + " " + textBox_cellsizeIn.Text);
            _logfile.WriteLine(label_NoDataIn.Text + " " + textBox_NoDataIn.Text);
            _logfile.WriteLine(label_meanIn.Text + " " + textBox_meanIn.Text);
            _logfile.WriteLine(label_rangeIn.Text + " " + textBox_rangeIn.Text);
            _logfile.WriteLine(label_pNoDataIn.Text + " " + textBox_pNoDataIn.Text);

            _logfile.WriteLine("Output ASCII file parameters:");
            _logfile.WriteLine(label_NameOut.Text + " " + textBox_NameOut.Text);
            _logfile.WriteLine(label_PathOut.Text + " " + comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString());
            _logfile.WriteLine(label_ncolsOut.Text + " " + textBox_ncolsOut.Text);
            _logfile.WriteLine(label_nrowsOut.Text + " " + textBox_nrowsOut.Text);
            _logfile.WriteLine(label_xllcornerOut.Text + " " + textBox_xllcornerOut.Text);
            _logfile.WriteLine(label_yllcornerOut.Text + " " + textBox_yllcornerOut.Text);
            _logfile.WriteLine(label_cellsizeOut.Text + " " + textBox_cellsizeOut.Text);
            _logfile.WriteLine(label_NoDataOut.Text + " " + textBox_NoDataOut.Text);
            _logfile.WriteLine(label_meanOut.Text + " " + textBox_meanOut.Text);
            _logfile.WriteLine(label_rangeOut.Text + " " + textBox_rangeOut.Text);
            _logfile.WriteLine(label_pNoDataOut.Text + " " + textBox_pNoDataOut.Text);

            // Esc is only checked between steps. The controls are disabled while saving, and
            // abortOnEscape re-enables them before returning.
            if (abortOnEscape()) return;

            // A stale output, for example after a header edit, is resampled here with the
            // currently selected method, so saving never writes an old result.
            // button_Execute_Click calls Application.DoEvents, so a pending Esc is only handled on
            // this path.
            if (!_ASCIIfileOut.OkValues)
            {
                button_Execute_Click(null, null);
                toolStripProgressBar_Resample_ASCII_files.Value = toolStripProgressBar_Resample_ASCII_files.Maximum / 2;
            }

            if (abortOnEscape()) return;

            // Refreshes the registration so OkFullFunctionality is current for the write.
            _currentRegistration.VerifyCodeInFile();

            if (_ASCIIfileOut.OkValues)
            {
                // When OkFullFunctionality is false, Write receives the 50-cell limit. The info
                // text it returns is appended to the status and the log.
                if (_ASCIIfileOut.Write(_currentRegistration.OkFullFunctionality, _nMaxFree, false, out info))
                {
                    // The file is already written by this point, so an abort here only skips the
                    // success report, the usage count and the log display.
                    if (abortOnEscape()) return;

                    toolStripStatusLabel_Resample_ASCII_files.Text = "ASCII file saved." +
                                                                     info;
                    toolStripProgressBar_Resample_ASCII_files.Value = toolStripProgressBar_Resample_ASCII_files.Maximum;

                    _logfile.WriteLine("ASCII output file " + _ASCIIfileOut.FileName + " saved." + info);

                    // The notice appears only when full functionality is off and at least one
                    // dimension exceeds 50. A 30 x 40 grid gets no notice; a 60 x 40 grid does.
                    if (!(_currentRegistration.OkFullFunctionality || (_ASCIIfileOut.ncols <= _nMaxFree && _ASCIIfileOut.nrows <= _nMaxFree)))
                        MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + "x" + _nMaxFree.ToString("0") + " values were saved.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Counts only successful saves; the count is recorded when the form closes.
                    _UT.nExecutions++;
                }
                else
                {
                    if (abortOnEscape()) return;

                    toolStripStatusLabel_Resample_ASCII_files.Text = "ASCII file not saved. " + info;
                    _logfile.WriteLine("ASCII file not saved. " + info);
                }
            }
            else
            {
                toolStripStatusLabel_Resample_ASCII_files.Text = "ASCII file not saved. Incomplete data.";
                _logfile.WriteLine("ASCII file not saved. Incomplete data.");
            }

            // The log window is skipped in quiet mode so the unattended run can reach its close.
            if (!_quietMode) _logfile.Display();

            foreach (Control c in Controls) c.Enabled = true;
        }

        /// <summary>
        /// Resamples _ASCIIfileIn onto the header held by _ASCIIfileOut with the method chosen in
        /// comboBox_RM. The indices follow the combo's item order: 0 Nearest Neighbor, 1 Bilinear,
        /// 2 Area-Weighted Average, 3 Biggest Area. Extrapolation follows when the box is checked.
        /// Afterwards it reports to the status bar and the log, and refreshes the output panel.
        /// </summary>
        private void button_Execute_Click(object sender, EventArgs e)
        {
            string action = "";

            if (comboBox_RM.SelectedIndex == 0)
            {
                action = "NearestNeighbor resampling";
            }
            else if (comboBox_RM.SelectedIndex == 1)
            {
                action = "Bilinear resampling";
            }
            else if (comboBox_RM.SelectedIndex == 2)
            {
                action = "Area-Weighted Average resampling";
            }
            else if (comboBox_RM.SelectedIndex == 3)
            {
                action = "Biggest Area resampling";
            }

            toolStripStatusLabel_Resample_ASCII_files.Text = action + " ...";
            toolStripProgressBar_Resample_ASCII_files.Value = 0;
            // Lets the status text repaint before the resampling runs. It also lets queued input
            // such as the Esc key be processed.
            Application.DoEvents();

            if (comboBox_RM.SelectedIndex == 0)
            {
                _ASCIIfileOut.NearestNeighbor(_ASCIIfileIn);
            }
            else if (comboBox_RM.SelectedIndex == 1)
            {
                _ASCIIfileOut.Bilinear(_ASCIIfileIn);
            }
            else if (comboBox_RM.SelectedIndex == 2)
            {
                _ASCIIfileOut.AreaAverage(_ASCIIfileIn);
            }
            else if (comboBox_RM.SelectedIndex == 3)
            {
                _ASCIIfileOut.BiggestArea(_ASCIIfileIn);
            }

            if (checkBox_Extrapolation.Checked)
            {
                // Runs after whichever resampling method was used, never on its own.
                _ASCIIfileOut.Extrapolation();
                action += " + extrapolation";
            }

            button_Write.Enabled = true;

            action += " conducted.";
            toolStripStatusLabel_Resample_ASCII_files.Text = action;
            toolStripProgressBar_Resample_ASCII_files.Value = toolStripProgressBar_Resample_ASCII_files.Maximum;

            _logfile.WriteLine(action);

            _ASCIIfileOut.GetPreview(pictureBoxOut.Width, pictureBoxOut.Height, _ASCIIfileIn.Vmin, _ASCIIfileIn.Vmax, _opColor);

            refresh_Out();
        }

        /// <summary>
        /// Takes a user-typed column count into the output header. Text that cannot be parsed, or a
        /// value of zero or less, puts the previous count back; an accepted count marks the output
        /// stale.
        /// </summary>
        private void textBox_ncolsOut_TextChanged(object sender, EventArgs e)
        {
            string value;

            if (!_okChanging)
            {
                // Remembers the current count so it can be restored if the new text is rejected.
                value = _ASCIIfileOut.ncols.ToString("0");

                try
                {
                    _ASCIIfileOut.ncols = Convert.ToInt32(textBox_ncolsOut.Text);
                }
                catch
                {
                    // Text that does not parse, such as "", "-" or "12a", raises an exception; the
                    // box is reset to the unchanged count. That assignment re-enters this handler,
                    // where the old count parses cleanly.
                    textBox_ncolsOut.Text = _ASCIIfileOut.ncols.ToString("0");
                }
                finally
                {
                    if (_ASCIIfileOut.ncols > 0)
                    {
                        _ASCIIfileOut.OkValues = false;
                        button_Write.Enabled = false;
                    }
                    else
                    {
                        // A parsed value of zero or less, such as "0" or "-5", is undone both in
                        // the grid and in the box.
                        _ASCIIfileOut.ncols = Convert.ToInt32(value);
                        textBox_ncolsOut.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as the column handler, applied to the output row count.
        /// </summary>
        private void textBox_nrowsOut_TextChanged(object sender, EventArgs e)
        {
            string value;

            if (!_okChanging)
            {
                value = _ASCIIfileOut.nrows.ToString("0");

                try
                {
                    _ASCIIfileOut.nrows = Convert.ToInt32(textBox_nrowsOut.Text);
                }
                catch
                {
                    textBox_nrowsOut.Text = _ASCIIfileOut.nrows.ToString("0");
                }
                finally
                {
                    if (_ASCIIfileOut.nrows > 0)
                    {
                        // The box now holds either the accepted text or the restored old value, so
                        // this second parse gives the same number nrows already has.
                        _ASCIIfileOut.nrows = Convert.ToInt32(textBox_nrowsOut.Text);
                        _ASCIIfileOut.OkValues = false;
                        button_Write.Enabled = false;
                    }
                    else
                    {
                        _ASCIIfileOut.nrows = Convert.ToInt32(value);
                        textBox_nrowsOut.Text = value;
                    }
                }
            }
        }

        private void textBox_xllcornerOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _ASCIIfileOut.XllCorner = Convert.ToDouble(textBox_xllcornerOut.Text);
                }
                catch
                {
                    textBox_xllcornerOut.Text = _ASCIIfileOut.XllCorner.ToString();
                }
                finally
                {
                    _ASCIIfileOut.OkValues = false;
                    button_Write.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same as the x handler, for the lower-left y of the output grid.
        /// </summary>
        private void textBox_yllcornerOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _ASCIIfileOut.YllCorner = Convert.ToDouble(textBox_yllcornerOut.Text);
                }
                catch
                {
                    textBox_yllcornerOut.Text = _ASCIIfileOut.YllCorner.ToString();
                }
                finally
                {
                    _ASCIIfileOut.OkValues = false;
                    button_Write.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Cell size must be above zero. Unparseable text resets the box from the unchanged value,
        /// and zero or negative values put back the remembered one; an accepted size marks the
        /// output stale.
        /// </summary>
        private void textBox_cellsizeOut_TextChanged(object sender, EventArgs e)
        {
            string value;

            if (!_okChanging)
            {
                value = _ASCIIfileOut.CellSize.ToString();

                try
                {
                    _ASCIIfileOut.CellSize = Convert.ToSingle(textBox_cellsizeOut.Text);
                }
                catch
                {
                    textBox_cellsizeOut.Text = _ASCIIfileOut.CellSize.ToString();
                }
                finally
                {
                    if (_ASCIIfileOut.CellSize > 0.0f)
                    {
                        _ASCIIfileOut.OkValues = false;
                        button_Write.Enabled = false;
                    }
                    else
                    {
                        _ASCIIfileOut.CellSize = Convert.ToSingle(value);
                        textBox_cellsizeOut.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Any float is accepted as the output NoData value. Unparseable text resets the box, and
        /// the output is marked stale either way.
        /// </summary>
        private void textBox_NoDataOut_TextChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                try
                {
                    _ASCIIfileOut.NoDataValue = Convert.ToSingle(textBox_NoDataOut.Text);
                }
                catch
                {
                    textBox_NoDataOut.Text = _ASCIIfileOut.NoDataValue.ToString();
                }
                finally
                {
                    _ASCIIfileOut.OkValues = false;
                    button_Write.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the note for the chosen method. Any change of method, including the one made in
        /// the constructor, makes the current output stale.
        /// </summary>
        private void comboBox_RM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_RM.SelectedIndex == 0)
            {
                textBox_RM_Description.Text = "Note: The Nearest Neighbor Method copies the existing values of neighbor cells. Thus, this method is recommended when the values are discrete.  " + 
                    "An example is when the values represent classification codes.";
            }
            else if (comboBox_RM.SelectedIndex == 1)
            {
                textBox_RM_Description.Text = "Note: The Bilinear Method uses a quadratic interpolation (linear in both directions) from the values of neighbor cells. " + 
                    "Thus, this method is recommended when the values vary continuously. ";
            }
            else if (comboBox_RM.SelectedIndex == 2)
            {
                textBox_RM_Description.Text = "Note: The Area-Weighted Average Method averages original values inside each of the new grid cell areas. " +
                    "Thus, this method is recommended when the values vary continuously and the new grid is coarser. ";
            }
            else if (comboBox_RM.SelectedIndex == 3)
            {
                textBox_RM_Description.Text = "Note: The Biggest Area Method finds the original values with the highest area coverage inside each of the new grid cell areas. " +
                    "Thus, this method is recommended when the values are discrete and the new grid is coarser. ";
            }

            _ASCIIfileOut.OkValues = false;
            button_Write.Enabled = false;
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refreshes the registration so the About dialog shows its current state.
            _currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(_currentRegistration, "Tool to Resample ASCII (*.asc) Files");
            formAbout.ShowDialog();
        }

        /// <summary>
        /// When the user picks another input folder, the file name is cleared and the input dialog
        /// opens there. If the dialog is cancelled, the empty name makes the input count as not
        /// loaded.
        /// </summary>
        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }
        }

        /// <summary>
        /// Not guarded by _okChanging, so selections made by code, such as the rebuild in
        /// updateComboBox_Path or the copy in button_Restore_Click, also move the output folder.
        /// Index -1, after the items are cleared, leaves it unchanged.
        /// </summary>
        private void comboBox_PathOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_PathOut.SelectedIndex >= 0)
                _ASCIIfileOut.FilePath = comboBox_PathOut.Items[comboBox_PathOut.SelectedIndex].ToString();
        }

        private void checkBox_Extrapolation_CheckedChanged(object sender, EventArgs e)
        {
            // Switching extrapolation on or off changes the result, so the output must be executed
            // again.
            _ASCIIfileOut.OkValues = false;
            button_Write.Enabled = false;
        }

        /// <summary>
        /// Closes the log and records usage when the window closes.
        /// </summary>
        private void FormResample_ASCII_files_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            // Records the nExecutions count built up by successful saves.
            _UT.Record();
        }

        /// <summary>
        /// Reports and logs the abort and re-enables the controls disabled by button_write_Click.
        /// Callers must return immediately when this is true.
        /// </summary>
        private bool abortOnEscape()
        {
            if (_okEscPressed)
            {
                toolStripStatusLabel_Resample_ASCII_files.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");

                // Undoes the disabling done at the start of button_write_Click, because its caller
                // returns without reaching its own re-enable loop. The flag is not cleared here;
                // the next save clears it.
                foreach (Control c in Controls) c.Enabled = true;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// KeyPreview is true in InitializeComponent, so this runs even when a child control has
        /// focus. During a save it works because the form itself holds the focus, and it is only
        /// processed when messages are pumped.
        /// </summary>
        private void FormResample_ASCII_files_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }
    }
}
