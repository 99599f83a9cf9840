/*
 * A Windows Forms tool that gives each vertex of each polyline in a shapefile an elevation, taken
 * from the nearest point of a second, point shapefile, and writes every vertex as a 3D point to a
 * new shapefile. The user picks the point file and the polyline file. Each pick is checked for
 * shape type and record count, logged, and added to a shared list of recent directories. The run
 * button reads both files, matches vertices to points within an XY tolerance, fills any remaining
 * gaps, and saves the result. Long loops call Application.DoEvents and poll an Escape flag so a
 * run can be aborted. With two command-line arguments the same steps run without any dialogs, and
 * the form then closes itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EGIS.ShapeFileLib;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Topology;
using System.Data;

namespace EvnoMex
{
    /// <summary>
    /// Fields hold the run state. _okChanging guards against events the code itself raises,
    /// _okESCpressed carries a pending abort, and _currentRegistration.FilePath keeps four
    /// directories: [0] the executable, [1] the point file, [2] the polyline file, [3] the toolbox
    /// path.
    /// </summary>
    public class FormPointsZ_plus_Polylines_to_VerticesZ : Form
    {
        private const int _nMaxFree = 1;

        /// <summary>
        /// One list of recent directories fills both path combo boxes, so a directory picked for
        /// either file can be chosen for the other.
        /// </summary>
        private FilePathList _pathList;
        /// <summary>
        /// While true, the two path SelectedIndexChanged handlers do nothing. Code that refills or
        /// reselects the combos sets it first, so that reselecting does not clear the file name and
        /// open the file dialog again.
        /// </summary>
        private bool _okChanging;
        private Registration _currentRegistration;
        private UsageTracking _UT;
        private Log _logfile;
        /// <summary>
        /// Set when at least two command-line arguments are given. Every MessageBox and the log
        /// display are skipped while it is true.
        /// </summary>
        private bool _quietMode;
        /// <summary>
        /// Set by the Escape key handler and reset at the start of each run. abortOnEscape reads it
        /// inside the loops.
        /// </summary>
        private bool _okESCpressed;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_ShpFileIn;
        private System.Windows.Forms.Button button_createPolylineZ;
        private System.Windows.Forms.GroupBox groupBox_ShpInL;
        private System.Windows.Forms.ComboBox comboBox_ShpPathInL;
        private System.Windows.Forms.Label label_ShpPathInL;
        private System.Windows.Forms.TextBox textBox_ShpNameInL;
        private System.Windows.Forms.Button button_ShpFileInL;
        private System.Windows.Forms.Label label_ShpNameInL;
        private System.Windows.Forms.GroupBox groupBox_ShpIn;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.ComboBox comboBox_ShpPathIn;
        private System.Windows.Forms.ComboBox comboBox_N;
        private System.Windows.Forms.Label label_ShpPathIn;
        private System.Windows.Forms.TextBox textBox_ShpNameIn;
        private System.Windows.Forms.Button button_ShpFileIn;
        private System.Windows.Forms.Label label_ShpNameIn;
        private System.Windows.Forms.Label label_XYTol;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox_XYTol;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, registration, usage tracker and log. It then fills the path combos
        /// and, in quiet mode, validates both files and runs the conversion at once.
        /// </summary>
        public FormPointsZ_plus_Polylines_to_VerticesZ(string[] args)
        {
            InitializeComponent();

            _okChanging = true;
            this.ActiveControl = button_ShpFileIn;

            _currentRegistration = new Registration("PointsZ_plus_Polylines_to_VerticesZ");

            // Only slots 0 and 3 are filled here. Slots 1 and 2 are set later, when the point file
            // and the polyline file are picked.
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);

            _currentRegistration.VerifyCodeInFile();

            _logfile = new Log();

            toolStripProgressBar1.Maximum = 100;
            toolStripProgressBar1.Value = 0;

            _pathList = new FilePathList();
            // An op of -1 belongs to neither input. So each combo that has no file name yet
            // selects the toolbox path, and a combo that already has a name keeps its selection.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);

            _okChanging = false;

            // Two or more command-line arguments switch to quiet mode. args[0] is read as the point file
            // and args[1] as the polyline file, message boxes are suppressed, and the form closes
            // after one run.
            _quietMode = (args.Length > 1);
            _okESCpressed = false;
            if (_quietMode)
            {
                button_ShpFileIn_Click(Path.GetFullPath(args[0]));
                button_ShpFileInL_Click(Path.GetFullPath(args[1]));
                // The run starts only if both file-name boxes are still filled. The string
                // overloads clear a box when its file fails validation, so one bad file skips the
                // conversion.
                if (textBox_ShpNameIn.Text != "" && textBox_ShpNameInL.Text != "") button_button_createPolylineZ_Click(null, null);
                // The Load event is raised only when the form is first shown, which is after the
                // constructor's work is done. Closing there ends quiet mode once the single run is
                // finished.
                this.Load += delegate { this.Close(); };
            }
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout FA = new FormAbout(_currentRegistration, "Point Z plus Polyline shape files to Point Z with vertices");
            FA.ShowDialog();
        }

        /// <summary>
        /// Adds filePath to the shared list and rebuilds both combos from the result. op says which
        /// input triggered the update: 0 for points, 1 for polylines. The combo for that input, or
        /// any combo whose file-name box is empty, selects filePath. The other combo reselects the
        /// directory it had before. Example: with both names set, picking a polyline file in D:\b
        /// (op 1) makes the polyline combo select D:\b while the point combo keeps D:\a. If the
        /// list comes back empty, both combos are cleared.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] path = _pathList.updatePathList(filePath);
            string p;
            if (path.Length > 0)
            {
                p = "";
                if ((op == 0) || (textBox_ShpNameIn.Text.Length == 0)) p = filePath;
                else p = (comboBox_ShpPathIn.SelectedIndex == -1) ? "" : comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
                comboBox_ShpPathIn.Items.Clear();
                comboBox_ShpPathIn.Items.AddRange(path);
                if (_pathList.maxWidth > 0) comboBox_ShpPathIn.DropDownWidth = _pathList.maxWidth;
                // Items.Clear resets the selection, so the previous item text is captured in p
                // before the clear and looked up again in the new list by GetIndex.
                comboBox_ShpPathIn.SelectedIndex = _pathList.GetIndex(p);
                if ((op == 1) || (textBox_ShpNameInL.Text.Length == 0)) p = filePath;
                else p = (comboBox_ShpPathInL.SelectedIndex == -1) ? "" : comboBox_ShpPathInL.Items[comboBox_ShpPathInL.SelectedIndex].ToString();
                comboBox_ShpPathInL.Items.Clear();
                comboBox_ShpPathInL.Items.AddRange(path);
                if (_pathList.maxWidth > 0) comboBox_ShpPathInL.DropDownWidth = _pathList.maxWidth;
                comboBox_ShpPathInL.SelectedIndex = _pathList.GetIndex(p);
            }
            else
            {
                comboBox_ShpPathIn.Items.Clear();
                comboBox_ShpPathInL.Items.Clear();
            }
        }

        /// <summary>
        /// Opens the file dialog for the point file, starting in the selected directory or else the
        /// toolbox path. If the user does not cancel, the string overload validates the chosen
        /// file.
        /// </summary>
        private void button_ShpFileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            if (comboBox_ShpPathIn.SelectedIndex >= 0 && comboBox_ShpPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            // The current name is offered again so that reopening the dialog keeps the choice.
            // "*.shp" is used when no name exists yet.
            openFileDialog_ShpFileIn.FileName = textBox_ShpNameIn.Text.Length > 0 ? textBox_ShpNameIn.Text : "*.shp";
            toolStripStatusLabel1.Text = "Opening shape file ...";

            openFileDialog_ShpFileIn.DefaultExt = ".shp";
            if (openFileDialog_ShpFileIn.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                button_ShpFileIn_Click(openFileDialog_ShpFileIn.FileName);
            }
            else
            {
                toolStripStatusLabel1.Text = "";
            }

            // The run button is enabled only while both file names are non-empty, and a name is
            // present only for a file that passed validation.
            button_createPolylineZ.Enabled = (textBox_ShpNameIn.Text != "" && textBox_ShpNameInL.Text != "");

            _okChanging = false;
        }

        /// <summary>
        /// Validates a point shapefile and loads its attribute field names into the
        /// elevation-source combo. This overload is used both after the dialog and directly in
        /// quiet mode. A name that does not exist only clears the status text and leaves the
        /// previous selection in place.
        /// </summary>
        private void button_ShpFileIn_Click(string filename)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            if (comboBox_ShpPathIn.SelectedIndex >= 0 && comboBox_ShpPathIn.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            // The ShapeFile below is opened from openFileDialog_ShpFileIn.FileName. Setting it
            // here makes that the same path as filename, even when no dialog was shown.
            openFileDialog_ShpFileIn.FileName = filename;
            toolStripStatusLabel1.Text = "Opening shape file ...";

            openFileDialog_ShpFileIn.DefaultExt = ".shp";
            if (System.IO.File.Exists(filename))
            {
                textBox_ShpNameIn.Text = System.IO.Path.GetFileName(filename);
                String path = System.IO.Path.GetDirectoryName(filename);
                // The directory is stored in slot 1 of the registration paths, the slot for the
                // point input.
                _currentRegistration.FilePath[1] = path;


                // The log opens only once per session, in the directory and under the name of
                // whichever input file is picked first. Later picks append to it.
                if (!_logfile.IsOpen()) _logfile.Open(path, textBox_ShpNameIn.Text, "Log file created by Profiles_from_Points.exe");
                _logfile.WriteLine(label_ShpNameIn.Text + textBox_ShpNameIn.Text);
                _logfile.WriteLine(label_ShpPathIn.Text + path);
                string s;
                bool Ok;
                try
                {
                    _logfile.WriteLine("Verifying shape file ...");
                    EGIS.ShapeFileLib.ShapeFile SF = new EGIS.ShapeFileLib.ShapeFile(openFileDialog_ShpFileIn.FileName);
                    string ShapeType = SF.ShapeType.ToString();
                    // Point, PointZ and PointM are accepted. Any other type, or an exception while
                    // opening the file, leaves Ok false, and the name is cleared below.
                    Ok = ShapeType.Equals("Point", StringComparison.OrdinalIgnoreCase) ||
                        ShapeType.Equals("PointZ", StringComparison.OrdinalIgnoreCase) ||
                        ShapeType.Equals("PointM", StringComparison.OrdinalIgnoreCase);
                    if (Ok)
                    {
                        int nP = SF.RecordCount;
                        Ok = (nP > 0);
                        if (Ok)
                        {
                            s = "Point shape file with " + nP.ToString("0") + " points.";
                            string[] AttribFieldName = SF.GetAttributeFieldNames();
                            comboBox_N.Items.Clear();
                            for (int i = 0; i < AttribFieldName.Length; i++) comboBox_N.Items.Add(AttribFieldName[i]);
                            // The last attribute field is preselected. With zero fields this sets
                            // index -1, which means no selection.
                            comboBox_N.SelectedIndex = AttribFieldName.Length - 1;
                            if (ShapeType.Equals("PointZ", StringComparison.OrdinalIgnoreCase))
                            {
                                // For PointZ files a pseudo-entry "Shape.Z" is appended after the
                                // real fields, at index AttribFieldName.Length. ReadShapePoints
                                // checks for exactly that index to read Z from the geometry
                                // instead of the dbf. Example: with fields ID, ELEV, NOTE,
                                // "Shape.Z" sits at index 3 and is selected.
                                comboBox_N.Items.Add("Shape.Z");
                                comboBox_N.SelectedIndex = AttribFieldName.Length;
                            }
                            else
                            {
                                // Without Z geometry, elevation must come from an attribute, so a
                                // file with no attribute fields is rejected.
                                if (AttribFieldName.Length > 0) comboBox_N.SelectedIndex = AttribFieldName.Length - 1;
                                else
                                {
                                    if (!_quietMode) MessageBox.Show("Point shape file does not have elevation information. " + Environment.NewLine + "Please select another Point shape file.",
                                        "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    s = "No elevation found point shape file.";
                                    Ok = false;
                                }
                            }
                        }
                        else
                        {
                            if (!_quietMode) MessageBox.Show("Point shape file seems to be empty. " + Environment.NewLine + "Please select a Point shape file.",
                                "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            s = "Empty point shape file.";
                        }
                    }
                    else
                    {
                        if (!_quietMode) MessageBox.Show("Shape file of type: " + ShapeType + "." + Environment.NewLine + "Please select a Point shape file.",
                            "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        s = "Shape file of wrong type.";
                    }
                    SF.Close();
                }
                catch
                {
                    Ok = false;
                    if (!_quietMode) MessageBox.Show("Unable to open shape file", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    s = "Unable to open shape file.";
                }
                toolStripStatusLabel1.Text = s;
                _logfile.WriteLine(s);
                // op 0 makes the point path combo select the new directory, and the polyline combo
                // keeps its own selection if a polyline name is set.
                updateComboBox_Path(Path.GetDirectoryName(filename), 0);

                if (!Ok) textBox_ShpNameIn.Text = "";
            }
            else
            {
                toolStripStatusLabel1.Text = "";
            }

            button_createPolylineZ.Enabled = (textBox_ShpNameIn.Text != "" && textBox_ShpNameInL.Text != "");

            _okChanging = false;
        }

        /// <summary>
        /// The polyline counterpart of the point file dialog handler. It uses the same dialog
        /// object, but the start directory comes from the polyline path combo.
        /// </summary>
        private void button_ShpFileInL_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            if (comboBox_ShpPathInL.SelectedIndex >= 0 && comboBox_ShpPathInL.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathInL.Items[comboBox_ShpPathInL.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            openFileDialog_ShpFileIn.FileName = textBox_ShpNameInL.Text.Length > 0 ? textBox_ShpNameInL.Text : "*.shp";
            toolStripStatusLabel1.Text = "Opening shape file ...";

            openFileDialog_ShpFileIn.DefaultExt = ".shp";
            if (openFileDialog_ShpFileIn.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                button_ShpFileInL_Click(openFileDialog_ShpFileIn.FileName);
            }
            else
            {
                toolStripStatusLabel1.Text = "";
                button_createPolylineZ.Enabled = (textBox_ShpNameInL.Text.Length > 0);
            }
            // This recomputes the enabled state from both names and overrides the polyline-only
            // value set in the cancel branch.
            button_createPolylineZ.Enabled = (textBox_ShpNameIn.Text != "" && textBox_ShpNameInL.Text != "");

            _okChanging = false;
        }

        /// <summary>
        /// Validates a polyline shapefile and records its directory in registration slot 2. Only
        /// PolyLine and PolyLineZ with at least one record are accepted. Attribute fields are not
        /// read here.
        /// </summary>
        private void button_ShpFileInL_Click(string filename)
        {
            _okChanging = true;
            toolStripProgressBar1.Value = 0;

            if (comboBox_ShpPathInL.SelectedIndex >= 0 && comboBox_ShpPathInL.Items.Count > 0)
            {
                openFileDialog_ShpFileIn.InitialDirectory = comboBox_ShpPathInL.Items[comboBox_ShpPathInL.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_ShpFileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            openFileDialog_ShpFileIn.FileName = filename;
            toolStripStatusLabel1.Text = "Opening shape file ...";

            openFileDialog_ShpFileIn.DefaultExt = ".shp";
            if (System.IO.File.Exists(filename))
            {
                textBox_ShpNameInL.Text = System.IO.Path.GetFileName(filename);
                String path = System.IO.Path.GetDirectoryName(filename);
                _currentRegistration.FilePath[2] = path;

                if (!_logfile.IsOpen()) _logfile.Open(path, textBox_ShpNameInL.Text, "Log file created by Profiles_from_Points.exe");
                _logfile.WriteLine(label_ShpNameInL.Text + textBox_ShpNameInL.Text);
                _logfile.WriteLine(label_ShpPathInL.Text + path);
                string s;
                bool Ok;
                try
                {
                    _logfile.WriteLine("Verifying shape file ...");
                    EGIS.ShapeFileLib.ShapeFile SF = new EGIS.ShapeFileLib.ShapeFile(openFileDialog_ShpFileIn.FileName);
                    string ShapeType = SF.ShapeType.ToString();
                    Ok = ShapeType.Equals("PolyLine", StringComparison.OrdinalIgnoreCase) || ShapeType.Equals("PolyLineZ", StringComparison.OrdinalIgnoreCase);
                    if (Ok)
                    {
                        int nP = SF.RecordCount;
                        Ok = (nP > 0);
                        if (Ok)
                        {
                            s = "Polyline shape file with " + nP.ToString("0") + " polylines.";
                        }
                        else
                        {
                            if (!_quietMode) MessageBox.Show("Polyline shape file seems to be empty. " + Environment.NewLine + "Please select a Polyline shape file.",
                                "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            s = "Empty polyline shape file.";
                        }
                    }
                    else
                    {
                        if (!_quietMode) MessageBox.Show("Shape file of type: " + ShapeType + "." + Environment.NewLine + "Please select a Polyline shape file.",
                            "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        s = "Shape file of wrong type.";
                    }
                    SF.Close();
                }
                catch
                {
                    Ok = false;
                    if (!_quietMode) MessageBox.Show("Unable to open shape file", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    s = "Unable to open shape file.";
                }
                toolStripStatusLabel1.Text = s;
                _logfile.WriteLine(s);
                // op 1 makes the polyline combo select this directory, and the point combo keeps
                // its current choice.
                updateComboBox_Path(Path.GetDirectoryName(filename), 1);

                if (!Ok) textBox_ShpNameInL.Text = "";
            }
            else
            {
                toolStripStatusLabel1.Text = "";
                button_createPolylineZ.Enabled = (textBox_ShpNameInL.Text.Length > 0);
            }
            // As in the point overload, the final enabled state needs both names, so the
            // assignment in the missing-file branch is always replaced.
            button_createPolylineZ.Enabled = (textBox_ShpNameIn.Text != "" && textBox_ShpNameInL.Text != "");

            _okChanging = false;
        }
        /// <summary>
        /// Runs four stages in order: read points, read polylines, assign Z to vertices, write the
        /// output. Each stage resets the progress bar and yields to the message loop first, and
        /// each is followed by an Escape check. An aborted stage can leave its out-arrays partly
        /// filled, so returning at once keeps later stages away from incomplete data.
        /// </summary>
        private void button_button_createPolylineZ_Click(object sender, EventArgs e)
        {
            _logfile.WriteLine("Options:");
            _logfile.WriteLine("  Elevation Source: " + comboBox_N.Text);

            _okESCpressed = false;

            double XYTol;
            double XYTolMin = 0.001;
            // The tolerance is parsed with the current culture. A value that does not parse
            // becomes 0.1, and one below 0.001 is raised to 0.001. Examples: "abc" gives 0.1 and
            // "0.0002" gives 0.001. The adjusted value is written back to the box and logged.
            bool ok = double.TryParse(textBox_XYTol.Text, out XYTol);
            if (!ok) XYTol = 0.1;
            else if (XYTol < XYTolMin) XYTol = XYTolMin;
            textBox_XYTol.Text = XYTol.ToString();
            _logfile.WriteLine(label_XYTol.Text + "= " + textBox_XYTol.Text);

            Enabled = true;

            int nP;
            EGIS.ShapeFileLib.PointD[] Pnt;
            float[] Z;
            toolStripStatusLabel1.Text = "Reading Point Data From Shape File ...";
            // Input paths are built from the combo text and the name box. Both were set together
            // by the validation step.
            ReadShapePoints(Path.Combine(comboBox_ShpPathIn.Text, textBox_ShpNameIn.Text), out nP, out Pnt, out Z);

            if (_okESCpressed) return;

            int nPL = 0;
            EGIS.ShapeFileLib.PointD[][] PntL = null;
            string[][] LineData;
            toolStripStatusLabel1.Text = "Reading Polyline Data From Shape File ...";
            toolStripProgressBar1.Value = 0;
            Application.DoEvents();
            ReadShapePolylines(Path.Combine(comboBox_ShpPathInL.Text, textBox_ShpNameInL.Text), out nPL, out PntL, out LineData);

            if (_okESCpressed) return;

            float[][] ZL;
            toolStripStatusLabel1.Text = "Finding Points in Polylines to assign Z ...";
            toolStripProgressBar1.Value = 0;
            Application.DoEvents();
            FindPointsInLines(nP, Pnt, Z, nPL, PntL, XYTol, out ZL);

            if (_okESCpressed) return;

            toolStripStatusLabel1.Text = "Writing new Point Z Shape File ...";
            toolStripProgressBar1.Value = 0;
            Application.DoEvents();
            WriteShapePolylinesZ(nPL, PntL, ZL, LineData);

            if (_okESCpressed) return;


            Enabled = true;
            // The usage counter goes up only when all four stages finish without an abort.
            _UT.nExecutions++;
            toolStripStatusLabel1.Text = "Point Z Shape File written.";
        }

        /// <summary>
        /// PointD2PointL and the PointL2PointD overloads copy only X and Y between the shapefile
        /// library's point type and PointL. Elevation travels in separate arrays.
        /// </summary>
        private PointL[] PointD2PointL(EGIS.ShapeFileLib.PointD[] Pnt)
        {
            PointL[] PntL = new PointL[Pnt.Length];
            for (int i = 0; i < Pnt.Length; i++) PntL[i] = new PointL(Pnt[i].X, Pnt[i].Y);
            return PntL;
        }
        private EGIS.ShapeFileLib.PointD[] PointL2PointD(PointL[] Pnt)
        {
            EGIS.ShapeFileLib.PointD[] PntL = new EGIS.ShapeFileLib.PointD[Pnt.Length];
            for (int i = 0; i < Pnt.Length; i++) PntL[i] = new EGIS.ShapeFileLib.PointD(Pnt[i].X, Pnt[i].Y);
            return PntL;
        }
        private EGIS.ShapeFileLib.PointD PointL2PointD(PointL Pnt)
        {
            return new EGIS.ShapeFileLib.PointD(Pnt.X, Pnt.Y);
        }
       
        /// <summary>
        /// When the user picks a different directory for the point file, the old name is cleared
        /// and the file dialog reopens in that directory. This is skipped while _okChanging is set,
        /// so that updates made by the code do not trigger it.
        /// </summary>
        private void comboBox_ShpPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_ShpNameIn.Text = "";
                button_ShpFileIn_Click(null, null);
            }
        }

        /// <summary>
        /// The polyline version of the directory-change handler, with the same _okChanging guard.
        /// </summary>
        private void comboBox_ShpPathInL_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_ShpNameInL.Text = "";
                button_ShpFileInL_Click(null, null);
            }
        }


        /// <summary>
        /// Closes the log and records usage whenever the form closes, including the automatic close
        /// in quiet mode.
        /// </summary>
        private void FormPointsZ_plus_Polylines_to_VerticesZ_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            _UT.Record();
        }

        /// <summary>
        /// Reads one XY position and one Z value per point record. The position is the first vertex
        /// of the first part, and extra parts or vertices are counted and logged as multipart. Z
        /// comes from the geometry when "Shape.Z" is selected, and otherwise from the selected dbf
        /// column. Text that fails float.TryParse becomes NaN, and FindPointsInLines skips NaN
        /// points when matching. The progress bar runs 0..nP-1 in the loop, and the final +1 brings
        /// it to Maximum nP.
        /// </summary>
        private void ReadShapePoints(string fn, out int nP, out EGIS.ShapeFileLib.PointD[] Pnt, out float[] Z)
        {
            EGIS.ShapeFileLib.ShapeFile SF = new EGIS.ShapeFileLib.ShapeFile(fn);
            nP = SF.RecordCount;
            _logfile.WriteLine("Number of Points= " + nP.ToString());
            Pnt = new EGIS.ShapeFileLib.PointD[nP];
            Z = new float[nP];
            string[] AttribFieldName = SF.GetAttributeFieldNames();
            string[] dbfData = new string[nP];
            // ZAtTop is true only for the "Shape.Z" entry, whose index equals the attribute field
            // count.
            bool ZAtTop = (comboBox_N.SelectedIndex == AttribFieldName.Length);
            if (!ZAtTop) dbfData = SF.GetRecords(comboBox_N.SelectedIndex);
            toolStripProgressBar1.Maximum = nP;
            int nMultiParts = 0;
            for (int n = 0; n < nP; n++)
            {
                if (abortOnEscape())
                {
                    SF.Close();
                    return;
                }
                ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]> ShapeData = SF.GetShapeDataD(n);
                Pnt[n] = ShapeData[0][0];
                if (ZAtTop)
                {
                    ReadOnlyCollection<float[]> ZData = SF.GetShapeZData(n);
                    Z[n] = (float)ZData[0][0];
                }
                else
                {
                    if (!float.TryParse(dbfData[n], out Z[n])) Z[n] = float.NaN;
                }
                _logfile.WriteLine("  " + n.ToString("0") + " , " + Pnt[n].X + " , " + Pnt[n].Y + " , " + Z[n]);
                if ((ShapeData[0].Length > 1) || (ShapeData.Count > 1))
                {
                    _logfile.WriteLine("   Warning: Point seems to have multiparts. Only the first point is considered.");
                    nMultiParts++;
                }
                toolStripProgressBar1.Value = n;
                Application.DoEvents();
            }
            SF.Close();
            // The collected log is displayed after points are read, unless quiet mode is on.
            if (!_quietMode) _logfile.Display();
            toolStripProgressBar1.Value += 1;
            Application.DoEvents();
            if ((nMultiParts > 0) && (!_quietMode))
            {
                MessageBox.Show("Multiparts detected", "Please check the log file for details.", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reads the vertex list of the first part of each polyline, plus that record's attribute
        /// values, into parallel jagged arrays indexed by record. Records with more than one part
        /// are counted and logged, and their other parts are dropped. An abort returns with the
        /// arrays only partly filled.
        /// </summary>
        private void ReadShapePolylines(string fn, out int nPL, out EGIS.ShapeFileLib.PointD[][] PntL, out string[][] LineData)
        {
            EGIS.ShapeFileLib.ShapeFile SF = new EGIS.ShapeFileLib.ShapeFile(fn);
            nPL = SF.RecordCount;
            _logfile.WriteLine("Number of Polylines= " + nPL.ToString());
            PntL = new EGIS.ShapeFileLib.PointD[nPL][];
            toolStripProgressBar1.Maximum = nPL;
            LineData = new String[nPL][];

            int nMultiParts = 0;
            for (int i = 0; i < nPL; i++)
            {
                if (abortOnEscape())
                {
                    SF.Close();
                    return;
                }

                ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]> ShapeData = SF.GetShapeDataD(i);
                PntL[i] = ShapeData.First();

                LineData[i] = SF.GetAttributeFieldValues(i);

                _logfile.WriteLine("Polyline " + i.ToString("0"));
                for (int j = 0; j < PntL[i].Length; j++) _logfile.WriteLine("  " + j.ToString("0") + " , " + PntL[i][j].X + " , " + PntL[i][j].Y);
                if (ShapeData.Count > 1)
                {
                    _logfile.WriteLine("   Warning: Polyline seems to have multiparts. Only the first line is considered.");
                    nMultiParts++;
                }
                toolStripProgressBar1.Value = i;
                Application.DoEvents();
            }
            SF.Close();
            toolStripProgressBar1.Value += 1;
            Application.DoEvents();
            if ((nMultiParts > 0) && !_quietMode)
            {
                MessageBox.Show("Multiparts detected", "Please check the log file for details.", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// For each polyline, builds a PolylineL with the tolerance. For each of its nP vertices it
        /// finds the closest point with a non-NaN Z by scanning every input point, so the cost is
        /// vertices times points. A vertex whose closest point is farther than XYTol gets NaN.
        /// Missing values are then reduced by PL.InterpolateZ, whose return value is subtracted
        /// from the count. Any that remain at either end are filled from the nearest known value.
        /// The final PL.P and PL.Z replace the polyline's vertices and give its Z array.
        /// </summary>
        private void FindPointsInLines(int nP,
            EGIS.ShapeFileLib.PointD[] Pnt, float[] Z,
            int nPL, EGIS.ShapeFileLib.PointD[][] PntL,
            double XYTol, out float[][] ZL)
        {
            ZL = new float[nPL][];
            PointL[] pnt = PointD2PointL(Pnt);
            for (int u = 0; u < nPL; u++)
            {
                PointL[] plnt = PointD2PointL(PntL[u]);
                PolylineL PL = new PolylineL(plnt, XYTol);
                int nMissing = 0;
                for (int v = 0; v < PL.nP; v++)
                {
                    double dMin = double.MaxValue;
                    double d = dMin;
                    for (int j = 0; j < nP; j++)
                    {
                        // The abort check sits in the innermost loop because that loop is the
                        // longest. An abort leaves ZL only partly built, and the caller then
                        // returns.
                        if (abortOnEscape()) return;

                        d = plnt[v].Distance(pnt[j]);

                        // A strict < keeps the first of two points at exactly the same distance.
                        // NaN elevations never win, so dMin stays at MaxValue when all Z are NaN,
                        // and the tolerance test below then marks the vertex as missing.
                        if ((d < dMin) && (!float.IsNaN(Z[j])))
                        {
                            PL.Z[v] = Z[j];
                            dMin = d;
                        }
                    }
                    // Example with XYTol 0.1: if the closest valid point is 0.05 away, its Z is
                    // kept. At 0.3 away the vertex becomes NaN, even though a Z was assigned
                    // during the scan.
                    if (dMin > XYTol) PL.Z[v] = double.NaN;
                    if (double.IsNaN(PL.Z[v])) nMissing++;
                }

                if (nMissing > 0) nMissing -= PL.InterpolateZ();

                if (nMissing > 0)
                {
                    int ptIndex;
                    bool endFound;

                    // Now check first and last point to setup final interpolation
                    ptIndex = 0;
                    endFound = false;
                    List<int> toBeFilled = new List<int>();
                    while (ptIndex < PL.nP && !endFound)
                    {
                        if (double.IsNaN(PL.Z[ptIndex]))
                        {
                            toBeFilled.Add(ptIndex);
                            ptIndex++;
                        }
                        else
                            endFound = true;
                    }

                    // When every vertex is NaN there is no value to copy, so the points are
                    // deleted instead. Deletion runs from the highest index down so that indices
                    // still to be deleted are not shifted by earlier deletions.
                    if (toBeFilled.Count == PL.nP) // All Z values are missing (ALL!!)
                    {
                        int[] itemsToDelete = toBeFilled.ToArray();

                        for (int i = itemsToDelete.Length - 1; i >= 0; i--)
                        {
                            PL.DeletePoint(itemsToDelete[i], XYTol);
                        }
                    }
                    else
                    {
                        foreach (int i in toBeFilled) PL.Z[i] = PL.Z[ptIndex];
                    }

                    //Check from the other side
                    ptIndex = PL.nP - 1; // last point is at position nP-1
                    endFound = false;
                    toBeFilled = new List<int>();
                    while (ptIndex >= 0 && !endFound)
                    {
                        if (double.IsNaN(PL.Z[ptIndex]))
                        {
                            toBeFilled.Add(ptIndex);
                            ptIndex--;
                        }
                        else
                            endFound = true;
                    }

                    foreach (int i in toBeFilled) PL.Z[i] = PL.Z[ptIndex];
                }
                PntL[u] = PointL2PointD(PL.P);
                // ZL[u] is rebuilt from PL.Z after any deletions, so its length may differ from
                // the polyline's original vertex count. WriteShapePolylinesZ skips polylines left
                // with one value or none.
                ZL[u] = Math1D.ToFloat(PL.Z);
            }
        }
        /// <summary>
        /// Writes every kept vertex as a 3D point to "&lt;polyline name without its last 4
        /// characters&gt;_Z.shp" in the polyline directory, overwriting any existing file. Example:
        /// roads.shp gives roads_Z.shp. Each point carries X, Y and Z (double) plus LineNum and
        /// PointNum (int).
        /// </summary>
        private void WriteShapePolylinesZ(int nPL, EGIS.ShapeFileLib.PointD[][] PntL, float[][] ZL, string[][] LineData)
        {
            string path = "";
            string fn = "";
            fn = textBox_ShpNameInL.Text.Substring(0, textBox_ShpNameInL.Text.Length - 4) + "_Z";
            path = comboBox_ShpPathInL.Items[comboBox_ShpPathInL.SelectedIndex].ToString();
            FeatureSet fs = new FeatureSet(FeatureType.Point);
            fs.CoordinateType = CoordinateType.Z;
            DataColumn dc1 = new DataColumn();
            dc1.ColumnName = "X";
            dc1.DataType = (0.00).GetType();
            DataColumn dc2 = new DataColumn();
            dc2.ColumnName = "Y";
            dc2.DataType = (0.00).GetType();
            DataColumn dc3 = new DataColumn();
            dc3.ColumnName = "Z";
            dc3.DataType = (0.00).GetType();
            DataColumn dc4 = new DataColumn();
            dc4.ColumnName = "LineNum";
            dc4.DataType = (0).GetType();
            DataColumn dc5 = new DataColumn();
            dc5.ColumnName = "PointNum";
            dc5.DataType = (0).GetType();

            fs.DataTable.Columns.Add(dc1);
            fs.DataTable.Columns.Add(dc2);
            fs.DataTable.Columns.Add(dc3);
            fs.DataTable.Columns.Add(dc4);
            fs.DataTable.Columns.Add(dc5);

            toolStripProgressBar1.Maximum = nPL;
            int nLine = 0;
            for (int i = 0; i < nPL; i++)
            {
                // Polylines with at most one Z are skipped. Without full functionality, only the
                // first polyline that is not skipped is written. nLine counts written lines, not
                // source records, so LineNum values have no gaps.
                if ((ZL[i].Length <= 1) || (!_currentRegistration.OkFullFunctionality && nLine >= 1)) continue; // Free version limited
                List<Coordinate> cList = new List<Coordinate>();
                for (int j = 0; j < PntL[i].Length; j++)
                {
                    if (abortOnEscape()) return;

                    DotSpatial.Topology.Point p = new DotSpatial.Topology.Point(new Coordinate(PntL[i][j].X, PntL[i][j].Y, ZL[i][j]));
                    IFeature feat = fs.AddFeature(p);
                    // The five attribute columns are addressed from the end of the table. Count-5
                    // through Count-1 are the columns added above, in the order X, Y, Z, LineNum,
                    // PointNum.
                    feat.DataRow[feat.DataRow.Table.Columns.Count - 5] = PntL[i][j].X;
                    feat.DataRow[feat.DataRow.Table.Columns.Count - 4] = PntL[i][j].Y;
                    feat.DataRow[feat.DataRow.Table.Columns.Count - 3] = ZL[i][j];
                    feat.DataRow[feat.DataRow.Table.Columns.Count - 2] = nLine;
                    feat.DataRow[feat.DataRow.Table.Columns.Count - 1] = j;
                }
                nLine++;
                toolStripProgressBar1.Value = i + 1;
                Application.DoEvents();
            }
            fs.SaveAs(Path.Combine(path + "\\", fn + ".shp"), true);
            fs = null;
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            Application.DoEvents();
        }
        /// <summary>
        /// Writes the same vertex data as CSV rows "LineID,Order,X,Y,Z" to "&lt;name&gt;_Z.csv",
        /// with the same skip rules. Numbers use the invariant culture, so the decimal separator is
        /// always a period. LineID here is the source record index i, not the count of written
        /// lines.
        /// </summary>
        private void WriteCsvPolylinesZ(int nPL, EGIS.ShapeFileLib.PointD[][] PntL, float[][] ZL)
        {
            string path = "";
            string fn = "";

            EGIS.ShapeFileLib.DbfReader dbfReader = new EGIS.ShapeFileLib.DbfReader(Path.ChangeExtension(Path.Combine(comboBox_ShpPathInL.Items[comboBox_ShpPathInL.SelectedIndex].ToString(), textBox_ShpNameInL.Text), ".dbf"));
            EGIS.ShapeFileLib.DbfFieldDesc[] fieldDescs = dbfReader.DbfRecordHeader.GetFieldDescriptions();

            fn = textBox_ShpNameInL.Text.Substring(0, textBox_ShpNameInL.Text.Length - 4) + "_Z";
            path = comboBox_ShpPathInL.Items[comboBox_ShpPathInL.SelectedIndex].ToString();
            System.IO.StreamWriter sw = new StreamWriter(Path.Combine(path, fn + ".csv"));

            toolStripProgressBar1.Maximum = nPL;
            int nLine = 0;
            sw.WriteLine("LineID,Order,X,Y,Z");
            for (int i = 0; i < nPL; i++)
            {
                if ((ZL[i].Length <= 1) || (!_currentRegistration.OkFullFunctionality && nLine >= 1)) continue; // Free version limited

                for (int j = 0; j < ZL[i].Length; j++)
                {
                    sw.WriteLine(i + "," + j + "," + PntL[i][j].X.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + PntL[i][j].Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + ZL[i][j].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                nLine++;
                toolStripProgressBar1.Value = i + 1;
                Application.DoEvents();
            }
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            Application.DoEvents();
            sw.Close();
        }

        /// <summary>
        /// Returns true while an Escape press is pending, after writing the abort to the status bar
        /// and log. Callers then close files and return. The flag is reset only at the start of the
        /// next run, so later stages also see it.
        /// </summary>
        private bool abortOnEscape()
        {
            if (_okESCpressed)
            {
                toolStripStatusLabel1.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");
                Enabled = true;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even when a child control
        /// has focus. The DoEvents calls in the processing loops let the key be handled during a
        /// run.
        /// </summary>
        private void FormPointsZ_plus_Polylines_to_VerticesZ_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }

        }

        /// <summary>
        /// Disposes the designer's component container, then the base form.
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
        /// Builds the fixed-size form, which has no maximize box. The run button starts disabled
        /// and the tolerance box starts at 0.1. The point and polyline groups each hold a read-only
        /// name box, a "..." browse button and a directory combo, and the point group also has the
        /// elevation-source combo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPointsZ_plus_Polylines_to_VerticesZ));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_ShpFileIn = new System.Windows.Forms.OpenFileDialog();
            this.button_createPolylineZ = new System.Windows.Forms.Button();
            this.groupBox_ShpInL = new System.Windows.Forms.GroupBox();
            this.comboBox_ShpPathInL = new System.Windows.Forms.ComboBox();
            this.label_ShpPathInL = new System.Windows.Forms.Label();
            this.textBox_ShpNameInL = new System.Windows.Forms.TextBox();
            this.button_ShpFileInL = new System.Windows.Forms.Button();
            this.label_ShpNameInL = new System.Windows.Forms.Label();
            this.groupBox_ShpIn = new System.Windows.Forms.GroupBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.comboBox_ShpPathIn = new System.Windows.Forms.ComboBox();
            this.comboBox_N = new System.Windows.Forms.ComboBox();
            this.label_ShpPathIn = new System.Windows.Forms.Label();
            this.textBox_ShpNameIn = new System.Windows.Forms.TextBox();
            this.button_ShpFileIn = new System.Windows.Forms.Button();
            this.label_ShpNameIn = new System.Windows.Forms.Label();
            this.label_XYTol = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_XYTol = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_ShpInL.SuspendLayout();
            this.groupBox_ShpIn.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(594, 24);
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 276);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(594, 22);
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
            this.openFileDialog_ShpFileIn.DefaultExt = "*.shp";
            this.openFileDialog_ShpFileIn.FileName = "*.shp";
            this.openFileDialog_ShpFileIn.Filter = "shape files|*.shp|All files|*.*";
            this.openFileDialog_ShpFileIn.Title = "Shape file to process";
            // 
            // button_createPolylineZ
            // 
            this.button_createPolylineZ.Enabled = false;
            this.button_createPolylineZ.Location = new System.Drawing.Point(415, 230);
            this.button_createPolylineZ.Name = "button_createPolylineZ";
            this.button_createPolylineZ.Size = new System.Drawing.Size(167, 40);
            this.button_createPolylineZ.TabIndex = 60;
            this.button_createPolylineZ.Text = "Create Point Z File with Vertices";
            this.button_createPolylineZ.UseVisualStyleBackColor = true;
            this.button_createPolylineZ.Click += new System.EventHandler(this.button_button_createPolylineZ_Click);
            // 
            // groupBox_ShpInL
            // 
            this.groupBox_ShpInL.Controls.Add(this.comboBox_ShpPathInL);
            this.groupBox_ShpInL.Controls.Add(this.label_ShpPathInL);
            this.groupBox_ShpInL.Controls.Add(this.textBox_ShpNameInL);
            this.groupBox_ShpInL.Controls.Add(this.button_ShpFileInL);
            this.groupBox_ShpInL.Controls.Add(this.label_ShpNameInL);
            this.groupBox_ShpInL.Location = new System.Drawing.Point(12, 138);
            this.groupBox_ShpInL.Name = "groupBox_ShpInL";
            this.groupBox_ShpInL.Size = new System.Drawing.Size(570, 76);
            this.groupBox_ShpInL.TabIndex = 59;
            this.groupBox_ShpInL.TabStop = false;
            this.groupBox_ShpInL.Text = "Input Polyline Shape File connecting the Points";
            // 
            // comboBox_ShpPathInL
            // 
            this.comboBox_ShpPathInL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ShpPathInL.FormattingEnabled = true;
            this.comboBox_ShpPathInL.Location = new System.Drawing.Point(46, 47);
            this.comboBox_ShpPathInL.MaxDropDownItems = 4;
            this.comboBox_ShpPathInL.Name = "comboBox_ShpPathInL";
            this.comboBox_ShpPathInL.Size = new System.Drawing.Size(518, 21);
            this.comboBox_ShpPathInL.TabIndex = 3;
            this.comboBox_ShpPathInL.SelectedIndexChanged += new System.EventHandler(this.comboBox_ShpPathInL_SelectedIndexChanged);
            // 
            // label_ShpPathInL
            // 
            this.label_ShpPathInL.AutoSize = true;
            this.label_ShpPathInL.Location = new System.Drawing.Point(8, 51);
            this.label_ShpPathInL.Name = "label_ShpPathInL";
            this.label_ShpPathInL.Size = new System.Drawing.Size(32, 13);
            this.label_ShpPathInL.TabIndex = 0;
            this.label_ShpPathInL.Text = "Path:";
            // 
            // textBox_ShpNameInL
            // 
            this.textBox_ShpNameInL.Location = new System.Drawing.Point(68, 21);
            this.textBox_ShpNameInL.Name = "textBox_ShpNameInL";
            this.textBox_ShpNameInL.ReadOnly = true;
            this.textBox_ShpNameInL.Size = new System.Drawing.Size(437, 20);
            this.textBox_ShpNameInL.TabIndex = 1;
            // 
            // button_ShpFileInL
            // 
            this.button_ShpFileInL.Location = new System.Drawing.Point(511, 19);
            this.button_ShpFileInL.Name = "button_ShpFileInL";
            this.button_ShpFileInL.Size = new System.Drawing.Size(37, 22);
            this.button_ShpFileInL.TabIndex = 2;
            this.button_ShpFileInL.Text = "...";
            this.button_ShpFileInL.UseVisualStyleBackColor = true;
            this.button_ShpFileInL.Click += new System.EventHandler(this.button_ShpFileInL_Click);
            // 
            // label_ShpNameInL
            // 
            this.label_ShpNameInL.AutoSize = true;
            this.label_ShpNameInL.Location = new System.Drawing.Point(8, 25);
            this.label_ShpNameInL.Name = "label_ShpNameInL";
            this.label_ShpNameInL.Size = new System.Drawing.Size(57, 13);
            this.label_ShpNameInL.TabIndex = 0;
            this.label_ShpNameInL.Text = "File Name:";
            // 
            // groupBox_ShpIn
            // 
            this.groupBox_ShpIn.Controls.Add(this.label_Name);
            this.groupBox_ShpIn.Controls.Add(this.comboBox_ShpPathIn);
            this.groupBox_ShpIn.Controls.Add(this.comboBox_N);
            this.groupBox_ShpIn.Controls.Add(this.label_ShpPathIn);
            this.groupBox_ShpIn.Controls.Add(this.textBox_ShpNameIn);
            this.groupBox_ShpIn.Controls.Add(this.button_ShpFileIn);
            this.groupBox_ShpIn.Controls.Add(this.label_ShpNameIn);
            this.groupBox_ShpIn.Location = new System.Drawing.Point(12, 27);
            this.groupBox_ShpIn.Name = "groupBox_ShpIn";
            this.groupBox_ShpIn.Size = new System.Drawing.Size(570, 105);
            this.groupBox_ShpIn.TabIndex = 58;
            this.groupBox_ShpIn.TabStop = false;
            this.groupBox_ShpIn.Text = "Input Point Shape File with Elevation Points";
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(8, 80);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(91, 13);
            this.label_Name.TabIndex = 71;
            this.label_Name.Text = "Elevation Source:";
            // 
            // comboBox_ShpPathIn
            // 
            this.comboBox_ShpPathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ShpPathIn.FormattingEnabled = true;
            this.comboBox_ShpPathIn.Location = new System.Drawing.Point(46, 47);
            this.comboBox_ShpPathIn.MaxDropDownItems = 4;
            this.comboBox_ShpPathIn.Name = "comboBox_ShpPathIn";
            this.comboBox_ShpPathIn.Size = new System.Drawing.Size(518, 21);
            this.comboBox_ShpPathIn.TabIndex = 3;
            this.comboBox_ShpPathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_ShpPathIn_SelectedIndexChanged);
            // 
            // comboBox_N
            // 
            this.comboBox_N.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_N.FormattingEnabled = true;
            this.comboBox_N.Location = new System.Drawing.Point(101, 77);
            this.comboBox_N.MaxDropDownItems = 2;
            this.comboBox_N.Name = "comboBox_N";
            this.comboBox_N.Size = new System.Drawing.Size(140, 21);
            this.comboBox_N.TabIndex = 70;
            // 
            // label_ShpPathIn
            // 
            this.label_ShpPathIn.AutoSize = true;
            this.label_ShpPathIn.Location = new System.Drawing.Point(8, 51);
            this.label_ShpPathIn.Name = "label_ShpPathIn";
            this.label_ShpPathIn.Size = new System.Drawing.Size(32, 13);
            this.label_ShpPathIn.TabIndex = 0;
            this.label_ShpPathIn.Text = "Path:";
            // 
            // textBox_ShpNameIn
            // 
            this.textBox_ShpNameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_ShpNameIn.Name = "textBox_ShpNameIn";
            this.textBox_ShpNameIn.ReadOnly = true;
            this.textBox_ShpNameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_ShpNameIn.TabIndex = 1;
            // 
            // button_ShpFileIn
            // 
            this.button_ShpFileIn.Location = new System.Drawing.Point(511, 19);
            this.button_ShpFileIn.Name = "button_ShpFileIn";
            this.button_ShpFileIn.Size = new System.Drawing.Size(37, 22);
            this.button_ShpFileIn.TabIndex = 2;
            this.button_ShpFileIn.Text = "...";
            this.button_ShpFileIn.UseVisualStyleBackColor = true;
            this.button_ShpFileIn.Click += new System.EventHandler(this.button_ShpFileIn_Click);
            // 
            // label_ShpNameIn
            // 
            this.label_ShpNameIn.AutoSize = true;
            this.label_ShpNameIn.Location = new System.Drawing.Point(8, 25);
            this.label_ShpNameIn.Name = "label_ShpNameIn";
            this.label_ShpNameIn.Size = new System.Drawing.Size(57, 13);
            this.label_ShpNameIn.TabIndex = 0;
            this.label_ShpNameIn.Text = "File Name:";
            // 
            // label_XYTol
            // 
            this.label_XYTol.AutoSize = true;
            this.label_XYTol.Location = new System.Drawing.Point(8, 24);
            this.label_XYTol.Name = "label_XYTol";
            this.label_XYTol.Size = new System.Drawing.Size(129, 13);
            this.label_XYTol.TabIndex = 72;
            this.label_XYTol.Text = "XY Coordinate Tolerance:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_XYTol);
            this.groupBox1.Controls.Add(this.label_XYTol);
            this.groupBox1.Location = new System.Drawing.Point(12, 220);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(241, 50);
            this.groupBox1.TabIndex = 73;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // textBox_XYTol
            // 
            this.textBox_XYTol.Location = new System.Drawing.Point(143, 21);
            this.textBox_XYTol.Name = "textBox_XYTol";
            this.textBox_XYTol.Size = new System.Drawing.Size(67, 20);
            this.textBox_XYTol.TabIndex = 73;
            this.textBox_XYTol.Text = "0.1";
            // 
            // FormPointsZ_plus_Polylines_to_VerticesZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 298);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_createPolylineZ);
            this.Controls.Add(this.groupBox_ShpInL);
            this.Controls.Add(this.groupBox_ShpIn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(610, 337);
            this.MinimumSize = new System.Drawing.Size(610, 337);
            this.Name = "FormPointsZ_plus_Polylines_to_VerticesZ";
            this.Text = "Point Z plus polylines shape files to point Z shape file with vertices";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPointsZ_plus_Polylines_to_VerticesZ_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPointsZ_plus_Polylines_to_VerticesZ_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_ShpInL.ResumeLayout(false);
            this.groupBox_ShpInL.PerformLayout();
            this.groupBox_ShpIn.ResumeLayout(false);
            this.groupBox_ShpIn.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
