/*
 * Lets the user pick a res11 result file and a folder holding res11read.exe, runs that utility
 * with the -xy switch to write a text table beside the input, then parses the table into the
 * public string grid _Points with counts _nP and _nF and closes the form. The executable folder
 * comes from the text box, from PathRead11Read.txt in _currDir, or from a probe of fixed folders
 * under Program Files (x86), and a found folder is saved back. Choosing the input file, by dialog
 * or through the filename constructor, starts execution once an executable folder is set. Recently
 * used input folders come from FilePathList and fill the combo box, and _okChanging must be true
 * while code changes that box so its change handler does not reopen the file dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;


namespace EvnoMex
{
    /// <summary>
    /// _nP, _nF and _Points hold zero, zero and a 1x1 grid until a successful ReadPoints fills
    /// them, and a failed read sets _nP back to zero.
    /// </summary>
    public class FormRes11ReadPoints_2012 : System.Windows.Forms.Form
    {
        #region Designer

        private System.Windows.Forms.GroupBox groupBox_In;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.TextBox textBox_NameIn;
        private System.Windows.Forms.Button button_FileIn;
        private System.Windows.Forms.Label label_NameIn;
        private System.Windows.Forms.GroupBox groupBox_R11r;
        private System.Windows.Forms.Button button_PathR11r;
        private System.Windows.Forms.TextBox textBox_PathR11r;
        private System.Windows.Forms.Label label_PathR11r;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.StatusStrip statusStrip_Res11Read;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_Res11Read;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Res11Read;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.OpenFileDialog openFileDialog_PathR11r;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRes11ReadPoints_2012));
            this.groupBox_In = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.textBox_NameIn = new System.Windows.Forms.TextBox();
            this.button_FileIn = new System.Windows.Forms.Button();
            this.label_NameIn = new System.Windows.Forms.Label();
            this.groupBox_R11r = new System.Windows.Forms.GroupBox();
            this.button_PathR11r = new System.Windows.Forms.Button();
            this.textBox_PathR11r = new System.Windows.Forms.TextBox();
            this.label_PathR11r = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.statusStrip_Res11Read = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar_Res11Read = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel_Res11Read = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_PathR11r = new System.Windows.Forms.OpenFileDialog();
            this.groupBox_In.SuspendLayout();
            this.groupBox_R11r.SuspendLayout();
            this.statusStrip_Res11Read.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_In
            // 
            this.groupBox_In.Controls.Add(this.comboBox_PathIn);
            this.groupBox_In.Controls.Add(this.label_PathIn);
            this.groupBox_In.Controls.Add(this.textBox_NameIn);
            this.groupBox_In.Controls.Add(this.button_FileIn);
            this.groupBox_In.Controls.Add(this.label_NameIn);
            this.groupBox_In.Location = new System.Drawing.Point(12, 68);
            this.groupBox_In.Name = "groupBox_In";
            this.groupBox_In.Size = new System.Drawing.Size(603, 78);
            this.groupBox_In.TabIndex = 2;
            this.groupBox_In.TabStop = false;
            this.groupBox_In.Text = "Input  res11 File";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(68, 44);
            this.comboBox_PathIn.MaxDropDownItems = 1;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(524, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // label_PathIn
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 52);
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
            this.textBox_NameIn.Size = new System.Drawing.Size(479, 20);
            this.textBox_NameIn.TabIndex = 1;
            // 
            // button_FileIn
            // 
            this.button_FileIn.Location = new System.Drawing.Point(553, 20);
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
            // groupBox_R11r
            // 
            this.groupBox_R11r.Controls.Add(this.button_PathR11r);
            this.groupBox_R11r.Controls.Add(this.textBox_PathR11r);
            this.groupBox_R11r.Controls.Add(this.label_PathR11r);
            this.groupBox_R11r.Location = new System.Drawing.Point(12, 12);
            this.groupBox_R11r.Name = "groupBox_R11r";
            this.groupBox_R11r.Size = new System.Drawing.Size(603, 50);
            this.groupBox_R11r.TabIndex = 1;
            this.groupBox_R11r.TabStop = false;
            this.groupBox_R11r.Text = "res11read.exe";
            // 
            // button_PathR11r
            // 
            this.button_PathR11r.Location = new System.Drawing.Point(553, 18);
            this.button_PathR11r.Name = "button_PathR11r";
            this.button_PathR11r.Size = new System.Drawing.Size(37, 22);
            this.button_PathR11r.TabIndex = 2;
            this.button_PathR11r.Text = "...";
            this.button_PathR11r.UseVisualStyleBackColor = true;
            this.button_PathR11r.Click += new System.EventHandler(this.button_PathR11r_Click);
            // 
            // textBox_PathR11r
            // 
            this.textBox_PathR11r.Location = new System.Drawing.Point(68, 19);
            this.textBox_PathR11r.Name = "textBox_PathR11r";
            this.textBox_PathR11r.ReadOnly = true;
            this.textBox_PathR11r.Size = new System.Drawing.Size(479, 20);
            this.textBox_PathR11r.TabIndex = 1;
            this.textBox_PathR11r.Text = "C:\\Program Files (x86)\\DHI\\2014\\bin";
            // 
            // label_PathR11r
            // 
            this.label_PathR11r.AutoSize = true;
            this.label_PathR11r.Location = new System.Drawing.Point(8, 23);
            this.label_PathR11r.Name = "label_PathR11r";
            this.label_PathR11r.Size = new System.Drawing.Size(32, 13);
            this.label_PathR11r.TabIndex = 0;
            this.label_PathR11r.Text = "Path:";
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(259, 162);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(109, 26);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // statusStrip_Res11Read
            // 
            this.statusStrip_Res11Read.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar_Res11Read,
            this.toolStripStatusLabel_Res11Read});
            this.statusStrip_Res11Read.Location = new System.Drawing.Point(0, 196);
            this.statusStrip_Res11Read.Name = "statusStrip_Res11Read";
            this.statusStrip_Res11Read.Size = new System.Drawing.Size(626, 22);
            this.statusStrip_Res11Read.TabIndex = 54;
            this.statusStrip_Res11Read.Text = "statusStrip1";
            // 
            // toolStripProgressBar_Res11Read
            // 
            this.toolStripProgressBar_Res11Read.Name = "toolStripProgressBar_Res11Read";
            this.toolStripProgressBar_Res11Read.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel_Res11Read
            // 
            this.toolStripStatusLabel_Res11Read.Name = "toolStripStatusLabel_Res11Read";
            this.toolStripStatusLabel_Res11Read.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel_Res11Read.Text = "...";
            // 
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.res11";
            this.openFileDialog_FileIn.FileName = "*.res11";
            this.openFileDialog_FileIn.Filter = "res11 files|*.res11|All files|*.*";
            this.openFileDialog_FileIn.Title = "res11 file to process";
            // 
            // openFileDialog_PathR11r
            // 
            this.openFileDialog_PathR11r.DefaultExt = "*.exe";
            this.openFileDialog_PathR11r.FileName = "res11read.exe";
            this.openFileDialog_PathR11r.Filter = "res11read|res11read.exe|All files|*.*";
            this.openFileDialog_PathR11r.Title = "Path to res11read.exe ";
            // 
            // FormRes11ReadPoints_2012
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 218);
            this.Controls.Add(this.statusStrip_Res11Read);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.groupBox_In);
            this.Controls.Add(this.groupBox_R11r);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(642, 256);
            this.MinimumSize = new System.Drawing.Size(642, 256);
            this.Name = "FormRes11ReadPoints";
            this.Text = "Reading calculation (h and q) points from res11 file by using the res11read.exe u" +
                "tility";
            this.groupBox_In.ResumeLayout(false);
            this.groupBox_In.PerformLayout();
            this.groupBox_R11r.ResumeLayout(false);
            this.groupBox_R11r.PerformLayout();
            this.statusStrip_Res11Read.ResumeLayout(false);
            this.statusStrip_Res11Read.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        //For control of changing
        private bool _okChanging;

        ////Declare object that handles the log file
        Log _logfile;

        //Current path
        string _currDir;

        //The total number of points in the res11 file
        public int _nP;

        //The total number of values in the table, and columns in the _Points array
        public int _nF;


        //Read points (X, Y) coordinates and eventually elements
        //[0, i] - line number
        //[i, 0] - ID
        //[i, 1] - XCo-ordinate
        //[i, 2] - YCo-ordinate
        //[i, 3] - Element#
        //[i, 4] - Any other values
        public string[,] _Points;


        //Declare obect to handle input paths
        FilePathList _pathList;

        //Constructor 1
        public FormRes11ReadPoints_2012(
                    Log logfile,
                    string  currDir)
        {
            InitializeComponent();

            // Raised so that filling the combo box and setting SelectedIndex below does not fire
            // the change handler, which would clear the file name and open the file dialog during
            // construction.
            _okChanging = true;
            _logfile = logfile;
            _currDir = currDir;

            //If path to res11read.exe is not valid then read it from the path file
            if (!validate_PathR11r()) readPath_Read11Read();
            
            _nP = 0;
            _nF = 0;
            // A 1x1 placeholder keeps _Points non-null before any read.
            _Points = new string[1, 1];

            //Initialize object to handle input paths
            _pathList = new FilePathList();
            //Read existing paths stored in this file and initialize ComboBox
            comboBox_PathIn.Items.AddRange(_pathList.loadExistingPathList());
            // The first stored path becomes the selection, which later sets the dialog's initial
            // folder and the working directory for res11read.exe.
            if (comboBox_PathIn.Items.Count > 0)
            {
               comboBox_PathIn.SelectedIndex = 0;
               if (_pathList.maxWidth > 0)
                  {comboBox_PathIn.DropDownWidth = _pathList.maxWidth; }
            }
            _okChanging = false;

        }

		//Constructor 2
		public FormRes11ReadPoints_2012(
					Log logfile,
					string currDir,
					string filename)
		{
			InitializeComponent();

			// Same setup as the first constructor; only the final call differs, and it loads the
			// given file without a dialog.
			_okChanging = true;
			_logfile = logfile;
			_currDir = currDir;

			//If path to res11read.exe is not valid then read it from the path file
			if (!validate_PathR11r()) readPath_Read11Read();

			_nP = 0;
			_nF = 0;
			_Points = new string[1, 1];

			//Initialize object to handle input paths
			_pathList = new FilePathList();
			//Read existing paths stored in this file and initialize ComboBox
			comboBox_PathIn.Items.AddRange(_pathList.loadExistingPathList());
			if (comboBox_PathIn.Items.Count > 0)
			{
				comboBox_PathIn.SelectedIndex = 0;
				if (_pathList.maxWidth > 0)
				{ comboBox_PathIn.DropDownWidth = _pathList.maxWidth; }
			}
			_okChanging = false;

			// Runs inside the constructor, so with an existing file and a set executable folder
			// the utility runs and the points are read before the constructor returns.
			button_FileIn_Click(filename);

		}



        //Handling res11 path
        private void button_PathR11r_Click(object sender, System.EventArgs e)
        {
            // The text box holds a folder, not the exe path, so the browse starts in that folder
            // when one is set.
            if (textBox_PathR11r.Text.Length > 0)
            {
                openFileDialog_PathR11r.InitialDirectory = textBox_PathR11r.Text;
            }

            //Write in log file
            string info = "Path to res11read.exe file ...";
            toolStripStatusLabel_Res11Read.Text = info;
            _logfile.WriteLine(info);

            //Select file
            if (openFileDialog_PathR11r.ShowDialog() != DialogResult.Cancel)
            {
                // Only the folder is kept and validate_PathR11r appends res11read.exe, so picking
                // a file with another name still checks that folder for res11read.exe.
                textBox_PathR11r.Text = Path.GetDirectoryName(openFileDialog_PathR11r.FileName);

            }
            else
            {
                _logfile.WriteLine("Canceled. Path to res11red.exe not specified.");
            }

            // Checked even after a cancel; a missing exe clears the text box and probes the fixed
            // folders, so the result may differ from what the user picked.
            if (validate_PathR11r())
            {
                //Set path valid
                writePath_Read11Read();
                //Write in log file
                info = "Path to res11read.exe valid.";
                toolStripStatusLabel_Res11Read.Text = info;
                _logfile.WriteLine(info);
                _logfile.WriteLine("  " + textBox_PathR11r.Text);

                //Execute if input ready
                if (textBox_NameIn.Text.Trim().Length > 0) { button_Execute_Click(null, null); }
                
            }
            else
            {
                //Write in log file
                info = "Path to res11read.exe NOT valid.";
                toolStripStatusLabel_Res11Read.Text = info;
                _logfile.WriteLine(info);
            }


        }

        //Write Res11Read path to path file
        private void writePath_Read11Read()
        {
            // Overwrites PathRead11Read.txt in _currDir with one folder line; any I/O error is
            // swallowed and the folder is simply not saved.
            try
            {
                StreamWriter fw = new StreamWriter(Path.Combine(_currDir, "PathRead11Read.txt"), false);
                fw.WriteLine(textBox_PathR11r.Text);
                fw.Close();
            }
            catch { }
        }

        //Read path to Read11Read
        private void readPath_Read11Read()
        {
            try
            {
                // Encoding.Default with byte-order-mark detection; only the first line is read and
                // taken as the folder.
                StreamReader fr = new StreamReader(Path.Combine(_currDir, "PathRead11Read.txt"), System.Text.Encoding.Default, true);
                textBox_PathR11r.Text = fr.ReadLine();
                fr.Close();
                // If the stored folder lacks res11read.exe, validation clears the text box and
                // falls back to probing.
                validate_PathR11r();
            }
            catch
            {
                // A missing or unreadable path file goes straight to the probe.
                GetRes11ReadPath();
            }
        }

        //Validate path to Read11Read
        private bool validate_PathR11r()
        {
            // With an empty text box the combined path is just res11read.exe, which File.Exists
            // resolves against the process's current directory.
            bool pathValid = File.Exists(Path.Combine(textBox_PathR11r.Text, "res11read.exe"));
            if (!pathValid)
            {
                // Cleared before probing, so a failed probe leaves an empty field, which the file
                // handlers check before executing.
                textBox_PathR11r.Text = "";
                pathValid = GetRes11ReadPath();
            }
            return pathValid;
        }

        //Get path to Read11Read.exe
        private bool GetRes11ReadPath()
        {
            bool fileExists = false;
            //Look in subfolder in "C:\Program Files (x86)\DHI", starting with the most probable folder related with version of this program
            string mainDHIDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "DHI");
            // The outer loop runs over these subfolders and the inner over the version folders, so
            // every version's bin is tried before any bin\x64; e.g. with the exe only in 2012\bin
            // and 2014\bin\x64, the 2012\bin folder is chosen.
            string[] mainSubDirs = { "bin", @"bin\x64", @"bin\x86" };
            string filename = "res11read.exe";
            int[] DHIversions = { 2007, 2008, 2009, 2011, 2012, 2014 };
            foreach (string mainSubDir in mainSubDirs)
            {
                foreach (int DHIversion in DHIversions)
                {
                    // After a hit the loops keep running but skip every check, so the first match
                    // in this order is kept.
                    if (!fileExists)
                    {
                        string dir = Path.Combine(mainDHIDir, DHIversion.ToString("0"), mainSubDir);
                        string fulldir = Path.Combine(dir, filename);
                        if (File.Exists(fulldir))
                        {
                            textBox_PathR11r.Text = dir;
                            fileExists = true;
                            // A found folder is saved at once, so the next start reads it from
                            // PathRead11Read.txt instead of probing.
                            writePath_Read11Read();
                        }
                    }
                }
            }
            return fileExists;

        }


        //Handling input file(s), and making sure that the res11virer utility finds input file(s)
        //There are two buttons that gives the opportunity to browse to a file
        private void button_FileIn_Click(object sender, System.EventArgs e)
        {
            // Raised so updateComboBox_Path, which resets SelectedIndex, does not re-enter this
            // method through comboBox_PathIn_SelectedIndexChanged.
            _okChanging = true;
            //Set initital directory for file open dialog
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0) 
                {openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();}

            //Set initial file name for dialog
            openFileDialog_FileIn.FileName = (textBox_NameIn.Text.Length>0) ? textBox_NameIn.Text : "*.res11";
            //Write in log file
            string info = "Opening res11 file ...";
            toolStripStatusLabel_Res11Read.Text = info;
            _logfile.WriteLine(info);

            //Default file extension
            openFileDialog_FileIn.DefaultExt = ".res11";

            //Select file
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                //Writes full filename
                textBox_NameIn.Text = Path.GetFileName(openFileDialog_FileIn.FileName);
                string pathName = Path.GetDirectoryName(openFileDialog_FileIn.FileName);
                // button_Execute_Click takes its working directory from the combo box item
                // selected here, index 0 after the update.
                updateComboBox_Path(pathName);
                //Write to log window
                _logfile.WriteLine(label_NameIn.Text + textBox_NameIn.Text);
                _logfile.WriteLine(label_PathIn.Text + pathName);

                //Write in dialog status bar
                toolStripStatusLabel_Res11Read.Text = "Input res11 file specified.";

                //Execute if path and input file ready
                if (textBox_PathR11r.Text.Trim().Length > 0) { button_Execute_Click(null, null); }

            }
            else
            {
                info = "Input res11 file operation canceled";
                _logfile.WriteLine(info);
                toolStripStatusLabel_Res11Read.Text = info;
            }
            _okChanging = false;
        }

		/// <summary>
		/// Used by the second constructor: the given full path replaces the dialog and must exist,
		/// otherwise a cancel is logged and nothing runs.
		/// </summary>
		private void button_FileIn_Click(
			string filename)
		{
			_okChanging = true;
			//Set initital directory for file open dialog
			if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
			{ openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(); }

			//Set initial file name for dialog
			openFileDialog_FileIn.FileName = filename;
			//Write in log file
			string info = "Opening res11 file ...";
			toolStripStatusLabel_Res11Read.Text = info;
			_logfile.WriteLine(info);

			//Default file extension
			openFileDialog_FileIn.DefaultExt = ".res11";


			//Select file
			if (File.Exists(filename))
			{
				//Writes full filename
				textBox_NameIn.Text = Path.GetFileName(filename);
				string pathName = Path.GetDirectoryName(filename);
				updateComboBox_Path(pathName);
				//Write to log window
				_logfile.WriteLine(label_NameIn.Text + textBox_NameIn.Text);
				_logfile.WriteLine(label_PathIn.Text + pathName);

				//Write in dialog status bar
				toolStripStatusLabel_Res11Read.Text = "Input res11 file specified.";

				//Execute if path and input file ready
				if (textBox_PathR11r.Text.Trim().Length > 0) { button_Execute_Click(null, null); }

			}
			else
			{
				info = "Input res11 file operation canceled";
				_logfile.WriteLine(info);
				toolStripStatusLabel_Res11Read.Text = info;
			}
			_okChanging = false;
		}



		//Executing res11read.exe and reading output file
		private void button_Execute_Click(object sender, System.EventArgs e)
        {

            //Input
            // res11read -xy res11file.res11 -xy.txt


            //Declare process
            Process process_Res11 = new Process();

            //Define process to be run
            process_Res11.StartInfo.FileName = Path.Combine(textBox_PathR11r.Text, "res11read.exe");

            //Define arguments
            string arg1 = "-xy";
            // For input river.res11 this gives river-xy.txt; the name is relative, so the utility
            // writes it in the working directory set below, where ReadPoints looks for it.
            string arg3 = Path.GetFileNameWithoutExtension(textBox_NameIn.Text) + arg1 + ".txt";
            // Both names are quoted so names with spaces arrive as single arguments, e.g. -xy
            // "river.res11" "river-xy.txt".
            process_Res11.StartInfo.Arguments = arg1 + " \"" + textBox_NameIn.Text + "\" \"" + arg3 + "\"";
            // UseShellExecute must be false for the output redirection set next; that output is
            // read to the end before WaitForExit so a full pipe cannot stall the utility.
            process_Res11.StartInfo.UseShellExecute = false;

            //Starts a new resource running the process file just set up
            process_Res11.StartInfo.RedirectStandardOutput = true;

            //Set working directory
            process_Res11.StartInfo.WorkingDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();

            //Start process
            process_Res11.Start();
            //output info in log file 
            string output_Res11 = process_Res11.StandardOutput.ReadToEnd();
            //Wait until finished
            process_Res11.WaitForExit();

            //Log
            string info = "res11 reading completed.";
            // Reported as completed whatever the exit code; a missing table shows up as a failure
            // in ReadPoints instead.
            toolStripStatusLabel_Res11Read.Text = info;
            _logfile.WriteLine(info);
            _logfile.WriteLine("  Arguments= " + process_Res11.StartInfo.Arguments);

            //Read points
            ReadPoints(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(),
                          arg3);
        }

        /// <summary>
        /// Parses the fixed-width table: finds the header line, collects the following non-blank
        /// lines, derives column widths from the header and cuts each line into _Points. Row 0
        /// holds the header labels and rows 1 to _nP the points; on success the form closes, and on
        /// any exception _nP is set to zero and the form stays open.
        /// </summary>
        private void ReadPoints(
            string outputFilePath,
            string outputFileName)
        {
            _nP = 0;

            List<string> lines = new List<string>();

            try
            {
                StreamReader file = new StreamReader(Path.Combine(outputFilePath, outputFileName), System.Text.Encoding.Default, true);

                //Read file, line by line
                bool foundHeaderLine = false;
                string st = "";
                // The header is the first line that starts with this run of spaces followed by X,
                // compared case-insensitively.
                string st1 = "           X";

                //Search header line
                while (!foundHeaderLine && file.Peek() != -1)
                {
                    st = file.ReadLine();
                    // Shorter lines cannot be the header; lines are skipped until it is found or
                    // the file ends.
                    if (st.Length >= st1.Length)
                        foundHeaderLine = st.Substring(0, st1.Length).Equals(st1, StringComparison.OrdinalIgnoreCase);
                }

                //Read lines
                if (foundHeaderLine)
                {
                    // The header is stored first so that lines[j] matches row j of _Points.
                    lines.Add(st);
                    // Collection stops at the first blank line after the header or at end of file;
                    // the blank line is not kept and _nP counts only the data lines.
                    while (st.Trim().Length > 0 && file.Peek() != -1)
                    {
                        st = file.ReadLine();
                        if (st.Trim().Length > 0)
                        {
                            lines.Add(st);
                            _nP ++;
                        }
                    }
                }
                file.Close();

                //Log
                string sInfo = "Points read from file " + outputFileName ;
                toolStripStatusLabel_Res11Read.Text = sInfo;
                _logfile.WriteLine(sInfo);

                //Find column numbers from header string  st1
                
                st = lines[0];
                // ls, the header length, is the reference against which each line's extra length
                // is measured below.
                int ls = st.Length;
                // icols holds each column's start and ilen its width, both sized for up to 100
                // columns.
                int[] icols = new int[100];
                int[] ilen = new int[100];
                icols[0] = 0;

                int iField = 0;
                // A column ends where a non-space character is followed by two spaces, so
                // right-aligned labels end their columns. E.g. header "    X    Y" of length 10
                // has a boundary at 5, giving column 0 the width 5.
                for (int i = icols[0]+1; i < st.Length-1; i++)
                {
                    if (st.Substring(i,2).Equals("  ") && !st.Substring(i-1,1).Equals(" "))
                    {
                        iField ++;
                        icols[iField] = i;
                        ilen[iField-1] = icols[iField] - icols[iField-1];
                    }
                }
                // The last column takes everything from its start to the header end, 10 - 5 = 5 in
                // the example.
                ilen[iField] = st.Length - icols[iField];
                // _nF is the boundary count plus one, 2 for the example header.
                _nF = iField + 1;


                // One extra row for the header, so _nP data lines give _nP+1 rows.
                _Points = new string[_nP+1, _nF];
                for (int j = 0; j <= _nP; j++)
                {
                    //Check that ilen still is the same, if not adjust to make reading better
                    st = lines[j];
                    int ls1 = st.Length - ls;
                    //Adjust ilen[2] to get XCo-ordinate to show correct
                    int ilen2_save = ilen[2];
                    ilen[2] = ilen[2] + ls1;
                    // A shorter line only raises an information box; reading continues with the
                    // narrowed column, and if the line is too short Substring throws and the catch
                    // below runs.
                    if (ls1 < 0) { MessageBox.Show(
                        "Lenght of line= " + st.Length.ToString("0") + " != " + ls.ToString("0") 
                        + Environment.NewLine + 
                        st,
                        "Info Message",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information); }
                    int ii = 0;
                    for (int i = 0; i < _nF; i++)
                    {
                        // Fields are cut by position and trimmed, so row 0 receives the header
                        // labels without padding.
                        _Points[j, i] = st.Substring(ii, ilen[i]).Trim();
                        ii = ii + ilen[i];
                    }

                    // Restored so every line is adjusted against the header widths, not the
                    // previous line's.
                    ilen[2] = ilen2_save;
                }

                sInfo = "A total of " + (_nP - 1).ToString("0") + " h/q points converted to table ";
                toolStripStatusLabel_Res11Read.Text = sInfo;
                _logfile.WriteLine(sInfo);

                // The form closes only on success, with the public fields holding the table.
                Close();


            }
            catch
            {
                // Any failure, including a missing output file, leaves _nP at zero and the form
                // open for another attempt.
                _nP = 0;
                //Log
                string info = "Reading h/q points failed.";
                toolStripStatusLabel_Res11Read.Text = info;
                _logfile.WriteLine(info);
            }

        }

        //Cancel
        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region Handling path(s) to input files


        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user selections get past this check: picking another folder clears the file
            // name and reopens the dialog in that folder.
            if (!_okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }

        }

        private void updateComboBox_Path(
            string filePath)
        {
            //...first clean out current list
            comboBox_PathIn.Items.Clear();

            //Updating object containing paths, saving it, and updating the comboBox
            string[] pathStrs = _pathList.updatePathList(filePath);
            // With an empty list the combo box stays cleared and unselected.
            if (pathStrs.Length > 0)
            {
                comboBox_PathIn.Items.AddRange(_pathList.updatePathList(filePath));
                if (_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                // Setting index 0 fires SelectedIndexChanged, which the callers' raised
                // _okChanging flag turns into a no-op.
                comboBox_PathIn.SelectedIndex = 0;
            }


        }
        #endregion


    }
}
