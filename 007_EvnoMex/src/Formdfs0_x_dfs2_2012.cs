/*
 * Reads a dfs0 time-series file and a dfs2 grid file, then writes a new dfs2 file in which every
 * dfs2 item is multiplied by every dfs0 item at each dfs0 time step. Each input has two load
 * handlers: one shows a file dialog and one takes a path, and the dialog handler hands off to the
 * path handler. Both share one folder history through updateComboBox_Path, and _okChanging stops
 * selection events from reopening dialogs while code fills the controls. button_createDfs2_Click
 * needs both headers read, logs its progress and stops when Esc is pressed. With two or more
 * command-line arguments the constructor runs the whole job without user input and closes the form
 * once it loads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DFS0_2012r = EvnoMex.DFS0_2019r;
using DFS2_2012r = EvnoMex.DFS2_2016r;
namespace EvnoMex
{
	public class Formdfs0_x_dfs2_2012 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid-size limit. It is passed to WriteMatrix together with the full-functionality flag,
		/// and after writing it decides whether to show the notice about saved values when the grid
		/// is wider or taller than this.
		/// </summary>
		private const int _nMaxFree = 50;

		#region Declaraciones
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox_Dfs2In;
		private System.Windows.Forms.Label label_Dfs2PathIn;
		private System.Windows.Forms.TextBox textBox_Dfs2NameIn;
		private System.Windows.Forms.Button button_Dfs2FileIn;
		private System.Windows.Forms.Label label_Dfs2NameIn;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Dfs2FileIn;
		private System.Windows.Forms.GroupBox groupBox_dfs0;
		private System.Windows.Forms.Label label_Dfs0PathIn;
		private System.Windows.Forms.TextBox textBox_Dfs0NameIn;
		private System.Windows.Forms.Button button_Dfs0FileIn;
		private System.Windows.Forms.Label label_Dfs0FileIn;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Dfs0FileIn;
		private System.Windows.Forms.Button button_createDfs2;
		private System.Windows.Forms.ComboBox comboBox_Dfs2PathIn;
		private System.Windows.Forms.ComboBox comboBox_Dfs0PathIn;
		private System.Windows.Forms.HScrollBar hScrollBar_DateTime;
		private System.Windows.Forms.ComboBox comboBox_DateTime;
		private System.Windows.Forms.Label label_DateTime;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Keeps the full item-by-step value matrix after ReadMatrix in the create step, indexed as
		/// Values[item, step].
		/// </summary>
		private DFS0_2012r _dfs0FileIn;
		private DFS2_2012r _dfs2FileIn;
		/// <summary>
		/// Replaced by a clone of the input dfs2 header each time a dfs2 file loads. Its item list,
		/// time axis and name are then rewritten for the product.
		/// </summary>
		private DFS2_2012r _dfs2FileOut;
		private FilePathList _pathList;
		/// <summary>
		/// True while code changes combo boxes or the scroll bar. Their event handlers check it so
		/// that programmatic changes don't open file dialogs or echo back.
		/// </summary>
		private bool _okChanging;
		private Registration _currentRegistration;
		private UsageTracking _UT;
        private Log _logfile;
        /// <summary>
        /// Set by the KeyDown handler and polled in the create loops. The Application.DoEvents
        /// calls there let the key event run during the work.
        /// </summary>
        private bool _okESCpressed;
        /// <summary>
        /// Set when file paths come from the command line. It suppresses showing the log at the end
        /// of a run.
        /// </summary>
        private bool _quietMode;
        #endregion

        #region Rituals
        /// <summary>
        /// FilePath slots used here: 0 is the executable folder, 1 the last dfs0 folder, 2 the last
        /// dfs2 folder and 3 the toolbox path, which also seeds the dialogs and the folder history.
        /// </summary>
        public Formdfs0_x_dfs2_2012(string[] args)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			this.ActiveControl = button_Dfs2FileIn;
			_dfs0FileIn = new DFS0_2012r();
			_dfs2FileIn = new DFS2_2012r();
			_dfs2FileOut = new DFS2_2012r();
			// Guards the initial combo fill. Setting SelectedIndex in updateComboBox_Path would
			// otherwise fire the path handlers and pop up file dialogs during construction.
			_okChanging = true;
			_currentRegistration = new Registration( "dfs0_x_dfs2" );
			_currentRegistration.FilePath = new string[ 4 ];
			_currentRegistration.FilePath[0] = Path.GetDirectoryName( Application.ExecutablePath );
			_currentRegistration.FilePath[ 3 ] = Registration.GetGartenixToolboxPath();
			_UT = new UsageTracking( _currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3] );
			_currentRegistration.VerifyCodeInFile();
			_logfile = new Log();
			_pathList = new FilePathList();
			// op -1 forces neither combo. Both name boxes are still empty, so both combos select
			// the toolbox path.
			updateComboBox_Path( _currentRegistration.FilePath[3], -1 );
			_okChanging = false;
			_okESCpressed = false;
			// Assignment inside the condition: quiet mode starts when at least two arguments
			// exist. The first is the dfs0 file and the second the dfs2 file, both made absolute.
			if( _quietMode = args.Length > 1 )
			{
				button_Dfs0FileIn_Click( Path.GetFullPath( args[ 0 ] ) );
                button_Dfs2FileIn_Click( Path.GetFullPath( args[ 1 ] ) );
                // Creation runs only when both headers were read. Either load handler clears its
                // name box on a failed read, which keeps the button disabled.
                if( button_createDfs2.Enabled && _dfs0FileIn.OkHeader && _dfs2FileIn.OkHeader ) button_createDfs2_Click( null, null );
                // Closing is attached to Load rather than called here, so the form shuts as soon
                // as it is loaded after the batch work has finished.
                Load += delegate { Close(); };
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Formdfs0_x_dfs2_2012));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_Dfs2In = new System.Windows.Forms.GroupBox();
            this.hScrollBar_DateTime = new System.Windows.Forms.HScrollBar();
            this.comboBox_DateTime = new System.Windows.Forms.ComboBox();
            this.label_DateTime = new System.Windows.Forms.Label();
            this.comboBox_Dfs2PathIn = new System.Windows.Forms.ComboBox();
            this.label_Dfs2PathIn = new System.Windows.Forms.Label();
            this.textBox_Dfs2NameIn = new System.Windows.Forms.TextBox();
            this.button_Dfs2FileIn = new System.Windows.Forms.Button();
            this.label_Dfs2NameIn = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_Dfs2FileIn = new System.Windows.Forms.OpenFileDialog();
            this.groupBox_dfs0 = new System.Windows.Forms.GroupBox();
            this.comboBox_Dfs0PathIn = new System.Windows.Forms.ComboBox();
            this.label_Dfs0PathIn = new System.Windows.Forms.Label();
            this.textBox_Dfs0NameIn = new System.Windows.Forms.TextBox();
            this.button_Dfs0FileIn = new System.Windows.Forms.Button();
            this.label_Dfs0FileIn = new System.Windows.Forms.Label();
            this.button_createDfs2 = new System.Windows.Forms.Button();
            this.openFileDialog_Dfs0FileIn = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.groupBox_Dfs2In.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_dfs0.SuspendLayout();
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
            // groupBox_Dfs2In
            // 
            this.groupBox_Dfs2In.Controls.Add(this.hScrollBar_DateTime);
            this.groupBox_Dfs2In.Controls.Add(this.comboBox_DateTime);
            this.groupBox_Dfs2In.Controls.Add(this.label_DateTime);
            this.groupBox_Dfs2In.Controls.Add(this.comboBox_Dfs2PathIn);
            this.groupBox_Dfs2In.Controls.Add(this.label_Dfs2PathIn);
            this.groupBox_Dfs2In.Controls.Add(this.textBox_Dfs2NameIn);
            this.groupBox_Dfs2In.Controls.Add(this.button_Dfs2FileIn);
            this.groupBox_Dfs2In.Controls.Add(this.label_Dfs2NameIn);
            this.groupBox_Dfs2In.Location = new System.Drawing.Point(12, 114);
            this.groupBox_Dfs2In.Name = "groupBox_Dfs2In";
            this.groupBox_Dfs2In.Size = new System.Drawing.Size(570, 110);
            this.groupBox_Dfs2In.TabIndex = 2;
            this.groupBox_Dfs2In.TabStop = false;
            this.groupBox_Dfs2In.Text = "Input dfs2 File";
            // 
            // hScrollBar_DateTime
            // 
            this.hScrollBar_DateTime.Location = new System.Drawing.Point(268, 76);
            this.hScrollBar_DateTime.Name = "hScrollBar_DateTime";
            this.hScrollBar_DateTime.Size = new System.Drawing.Size(286, 18);
            this.hScrollBar_DateTime.TabIndex = 9;
            this.hScrollBar_DateTime.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_DateTime_Scroll);
            // 
            // comboBox_DateTime
            // 
            this.comboBox_DateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DateTime.FormattingEnabled = true;
            this.comboBox_DateTime.Location = new System.Drawing.Point(72, 75);
            this.comboBox_DateTime.MaxDropDownItems = 1;
            this.comboBox_DateTime.Name = "comboBox_DateTime";
            this.comboBox_DateTime.Size = new System.Drawing.Size(184, 21);
            this.comboBox_DateTime.TabIndex = 8;
            this.comboBox_DateTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_DateTime_SelectedIndexChanged);
            // 
            // label_DateTime
            // 
            this.label_DateTime.AutoSize = true;
            this.label_DateTime.Location = new System.Drawing.Point(6, 79);
            this.label_DateTime.Name = "label_DateTime";
            this.label_DateTime.Size = new System.Drawing.Size(67, 13);
            this.label_DateTime.TabIndex = 7;
            this.label_DateTime.Text = "Date / Time:";
            // 
            // comboBox_Dfs2PathIn
            // 
            this.comboBox_Dfs2PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Dfs2PathIn.FormattingEnabled = true;
            this.comboBox_Dfs2PathIn.Location = new System.Drawing.Point(66, 46);
            this.comboBox_Dfs2PathIn.MaxDropDownItems = 4;
            this.comboBox_Dfs2PathIn.Name = "comboBox_Dfs2PathIn";
            this.comboBox_Dfs2PathIn.Size = new System.Drawing.Size(489, 21);
            this.comboBox_Dfs2PathIn.TabIndex = 4;
            this.comboBox_Dfs2PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_Dfs2PathIn_SelectedIndexChanged);
            // 
            // label_Dfs2PathIn
            // 
            this.label_Dfs2PathIn.AutoSize = true;
            this.label_Dfs2PathIn.Location = new System.Drawing.Point(6, 52);
            this.label_Dfs2PathIn.Name = "label_Dfs2PathIn";
            this.label_Dfs2PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_Dfs2PathIn.TabIndex = 0;
            this.label_Dfs2PathIn.Text = "Path:";
            // 
            // textBox_Dfs2NameIn
            // 
            this.textBox_Dfs2NameIn.Location = new System.Drawing.Point(66, 22);
            this.textBox_Dfs2NameIn.Name = "textBox_Dfs2NameIn";
            this.textBox_Dfs2NameIn.ReadOnly = true;
            this.textBox_Dfs2NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_Dfs2NameIn.TabIndex = 2;
            // 
            // button_Dfs2FileIn
            // 
            this.button_Dfs2FileIn.Location = new System.Drawing.Point(509, 20);
            this.button_Dfs2FileIn.Name = "button_Dfs2FileIn";
            this.button_Dfs2FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_Dfs2FileIn.TabIndex = 3;
            this.button_Dfs2FileIn.Text = "...";
            this.button_Dfs2FileIn.UseVisualStyleBackColor = true;
            this.button_Dfs2FileIn.Click += new System.EventHandler(this.button_Dfs2FileIn_Click);
            // 
            // label_Dfs2NameIn
            // 
            this.label_Dfs2NameIn.AutoSize = true;
            this.label_Dfs2NameIn.Location = new System.Drawing.Point(6, 26);
            this.label_Dfs2NameIn.Name = "label_Dfs2NameIn";
            this.label_Dfs2NameIn.Size = new System.Drawing.Size(57, 13);
            this.label_Dfs2NameIn.TabIndex = 0;
            this.label_Dfs2NameIn.Text = "File Name:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 282);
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
            // openFileDialog_Dfs2FileIn
            // 
            this.openFileDialog_Dfs2FileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_Dfs2FileIn.FileName = "*.dfs2";
            this.openFileDialog_Dfs2FileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_Dfs2FileIn.Title = "dfs2 file with input grid";
            // 
            // groupBox_dfs0
            // 
            this.groupBox_dfs0.Controls.Add(this.comboBox_Dfs0PathIn);
            this.groupBox_dfs0.Controls.Add(this.label_Dfs0PathIn);
            this.groupBox_dfs0.Controls.Add(this.textBox_Dfs0NameIn);
            this.groupBox_dfs0.Controls.Add(this.button_Dfs0FileIn);
            this.groupBox_dfs0.Controls.Add(this.label_Dfs0FileIn);
            this.groupBox_dfs0.Location = new System.Drawing.Point(12, 27);
            this.groupBox_dfs0.Name = "groupBox_dfs0";
            this.groupBox_dfs0.Size = new System.Drawing.Size(570, 81);
            this.groupBox_dfs0.TabIndex = 1;
            this.groupBox_dfs0.TabStop = false;
            this.groupBox_dfs0.Text = "Input dfs0 File";
            // 
            // comboBox_Dfs0PathIn
            // 
            this.comboBox_Dfs0PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Dfs0PathIn.FormattingEnabled = true;
            this.comboBox_Dfs0PathIn.Location = new System.Drawing.Point(68, 45);
            this.comboBox_Dfs0PathIn.MaxDropDownItems = 4;
            this.comboBox_Dfs0PathIn.Name = "comboBox_Dfs0PathIn";
            this.comboBox_Dfs0PathIn.Size = new System.Drawing.Size(489, 21);
            this.comboBox_Dfs0PathIn.TabIndex = 3;
            this.comboBox_Dfs0PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_Dfs0PathIn_SelectedIndexChanged);
            // 
            // label_Dfs0PathIn
            // 
            this.label_Dfs0PathIn.AutoSize = true;
            this.label_Dfs0PathIn.Location = new System.Drawing.Point(8, 51);
            this.label_Dfs0PathIn.Name = "label_Dfs0PathIn";
            this.label_Dfs0PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_Dfs0PathIn.TabIndex = 0;
            this.label_Dfs0PathIn.Text = "Path:";
            // 
            // textBox_Dfs0NameIn
            // 
            this.textBox_Dfs0NameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_Dfs0NameIn.Name = "textBox_Dfs0NameIn";
            this.textBox_Dfs0NameIn.ReadOnly = true;
            this.textBox_Dfs0NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_Dfs0NameIn.TabIndex = 1;
            // 
            // button_Dfs0FileIn
            // 
            this.button_Dfs0FileIn.Location = new System.Drawing.Point(511, 19);
            this.button_Dfs0FileIn.Name = "button_Dfs0FileIn";
            this.button_Dfs0FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_Dfs0FileIn.TabIndex = 2;
            this.button_Dfs0FileIn.Text = "...";
            this.button_Dfs0FileIn.UseVisualStyleBackColor = true;
            this.button_Dfs0FileIn.Click += new System.EventHandler(this.button_Dfs0FileIn_Click);
            // 
            // label_Dfs0FileIn
            // 
            this.label_Dfs0FileIn.AutoSize = true;
            this.label_Dfs0FileIn.Location = new System.Drawing.Point(8, 25);
            this.label_Dfs0FileIn.Name = "label_Dfs0FileIn";
            this.label_Dfs0FileIn.Size = new System.Drawing.Size(57, 13);
            this.label_Dfs0FileIn.TabIndex = 0;
            this.label_Dfs0FileIn.Text = "File Name:";
            // 
            // button_createDfs2
            // 
            this.button_createDfs2.Enabled = false;
            this.button_createDfs2.Location = new System.Drawing.Point(455, 230);
            this.button_createDfs2.Name = "button_createDfs2";
            this.button_createDfs2.Size = new System.Drawing.Size(127, 44);
            this.button_createDfs2.TabIndex = 3;
            this.button_createDfs2.Text = "Create time-varying dfs2 file";
            this.button_createDfs2.UseVisualStyleBackColor = true;
            this.button_createDfs2.Click += new System.EventHandler(this.button_createDfs2_Click);
            // 
            // openFileDialog_Dfs0FileIn
            // 
            this.openFileDialog_Dfs0FileIn.DefaultExt = "*.dfs0";
            this.openFileDialog_Dfs0FileIn.FileName = "*.dfs0";
            this.openFileDialog_Dfs0FileIn.Filter = "dfs0 files|*.dfs0|All files|*.*";
            this.openFileDialog_Dfs0FileIn.Title = "dfs0 file selection";
            // 
            // Formdfs0_x_dfs2_2012
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 304);
            this.Controls.Add(this.groupBox_Dfs2In);
            this.Controls.Add(this.button_createDfs2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox_dfs0);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(608, 343);
            this.MinimumSize = new System.Drawing.Size(608, 343);
            this.Name = "Formdfs0_x_dfs2";
            this.Text = "dfs0 x dfs2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Formdfs0_x_dfs2_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Formdfs0_x_dfs2_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_Dfs2In.ResumeLayout(false);
            this.groupBox_Dfs2In.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_dfs0.ResumeLayout(false);
            this.groupBox_dfs0.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Myfunctions
		/// <summary>
		/// Adds filePath to the shared folder history and refills both path combos from it. op 0
		/// moves the dfs0 combo to filePath and op 1 moves the dfs2 combo. Any other op moves
		/// neither. A combo that is not moved keeps its old folder, unless its name box is empty.
		/// Example: dfs0 loaded from C:\a, then dfs2 from C:\b with op 1, leaves the dfs0 combo on
		/// C:\a and the dfs2 combo on C:\b.
		/// </summary>
		private void updateComboBox_Path( string filePath, int op )
		{
			string sLastPath = "";
			string[] pathList = _pathList.updatePathList( filePath );
			if( pathList.Length > 0 )
			{
				// An empty dfs0 name means no file is loaded there, so that combo follows the new
				// folder too.
				if( op == 0 || textBox_Dfs0NameIn.Text.Length == 0 ) sLastPath = filePath;
				else sLastPath = ( comboBox_Dfs0PathIn.SelectedIndex == -1 )? "" : comboBox_Dfs0PathIn.Items[ comboBox_Dfs0PathIn.SelectedIndex ].ToString();
				// Clearing and setting SelectedIndex raise SelectedIndexChanged. Callers set
				// _okChanging first so this does not reopen a dialog.
				comboBox_Dfs0PathIn.Items.Clear();
				comboBox_Dfs0PathIn.Items.AddRange( pathList );
				if( _pathList.maxWidth > 0 ) comboBox_Dfs0PathIn.DropDownWidth = _pathList.maxWidth;
				// GetIndex maps the remembered folder back to its position in the refreshed list,
				// because the list order can change after the update.
				comboBox_Dfs0PathIn.SelectedIndex = _pathList.GetIndex( sLastPath );
				if( op == 1 || textBox_Dfs2NameIn.Text.Length == 0 ) sLastPath = filePath;
				else sLastPath = ( comboBox_Dfs2PathIn.SelectedIndex == -1 )? "" : comboBox_Dfs2PathIn.Items[ comboBox_Dfs2PathIn.SelectedIndex ].ToString();
				comboBox_Dfs2PathIn.Items.Clear();
				comboBox_Dfs2PathIn.Items.AddRange( pathList );
				if( _pathList.maxWidth > 0 ) comboBox_Dfs2PathIn.DropDownWidth = _pathList.maxWidth;
				comboBox_Dfs2PathIn.SelectedIndex = _pathList.GetIndex( sLastPath );
			}
			else
			{
				// An empty history leaves both combos with no items and no selection.
				comboBox_Dfs0PathIn.Items.Clear();
				comboBox_Dfs2PathIn.Items.Clear();
			}
		}

		private void licenseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Registration is checked again before the About dialog shows it.
			_currentRegistration.VerifyCodeInFile();
			FormAbout formAbout = new FormAbout( _currentRegistration, "Tool to multiply dsf0 and dfs2 files" );
			formAbout.ShowDialog();		
		}

		/// <summary>
		/// Dialog entry for the dfs0 file. The start folder is the selected history folder, or else
		/// the toolbox path if the dialog has no folder yet. The current name is prefilled.
		/// </summary>
		private void button_Dfs0FileIn_Click(object sender, System.EventArgs e)
		{
			_okChanging = true;
			if( comboBox_Dfs0PathIn.SelectedIndex >= 0 && comboBox_Dfs0PathIn.Items.Count > 0 )
			{
				openFileDialog_Dfs0FileIn.InitialDirectory = comboBox_Dfs0PathIn.Items[ comboBox_Dfs0PathIn.SelectedIndex ].ToString();
			}
			else
			{
				if( openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0 
					&& _currentRegistration.FilePath[3] != null )
				{
					openFileDialog_Dfs0FileIn.InitialDirectory = _currentRegistration.FilePath[3];
				}
			}
			openFileDialog_Dfs0FileIn.FileName = (textBox_Dfs0NameIn.Text.Length > 0 )? textBox_Dfs0NameIn.Text : "*.dfs0";
			toolStripStatusLabel1.Text = "Opening dfs0 file ...";
			openFileDialog_Dfs0FileIn.DefaultExt = ".dfs0";
			if( openFileDialog_Dfs0FileIn.ShowDialog() != DialogResult.Cancel )
			{
				// A confirmed choice goes through the path overload, which does the actual
				// reading.
				button_Dfs0FileIn_Click( openFileDialog_Dfs0FileIn.FileName );
			}
			else
			{
                _logfile.WriteLine("Canceled. Input dfs0 file not entered.");
                // After a cancel, the header counts as valid only if the loaded file's name and
                // folder still match the name box and the selected folder. Picking a new folder
                // clears the name box, so cancelling then marks the dfs0 input as not read.
                _dfs0FileIn.OkHeader = ( _dfs0FileIn.FileName != null && _dfs0FileIn.FileName.Equals( textBox_Dfs0NameIn.Text, StringComparison.OrdinalIgnoreCase ) &&
					_dfs0FileIn.FilePath != null && _dfs0FileIn.FilePath.Equals( comboBox_Dfs0PathIn.Items[ comboBox_Dfs0PathIn.SelectedIndex ].ToString(), StringComparison.OrdinalIgnoreCase ) );
				if( !_dfs0FileIn.OkHeader ) toolStripStatusLabel1.Text = "Input dfs0 file not read.";
				else toolStripStatusLabel1.Text = "";
			}
			_okChanging = false;
			// The create button needs both names shown. Failed reads and folder changes clear the
			// names.
			button_createDfs2.Enabled = textBox_Dfs0NameIn.Text.Length > 0 && textBox_Dfs2NameIn.Text.Length > 0;
		}

		/// <summary>
		/// Loads a dfs0 file from a full path, for the dialog and the command line alike. It also
		/// sets the dialog's start folder and file name, so a later dialog opens there.
		/// </summary>
		private void button_Dfs0FileIn_Click(string filename)
		{
			_okChanging = true;
			string sPath = "";
			if( comboBox_Dfs0PathIn.SelectedIndex >= 0 && comboBox_Dfs0PathIn.Items.Count > 0 )
			{
				openFileDialog_Dfs0FileIn.InitialDirectory = comboBox_Dfs0PathIn.Items[ comboBox_Dfs0PathIn.SelectedIndex ].ToString();
			}
			else
			{
				if( openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0 
					&& _currentRegistration.FilePath[3] != null )
				{
					openFileDialog_Dfs0FileIn.InitialDirectory = _currentRegistration.FilePath[3];
				}
			}
			openFileDialog_Dfs0FileIn.FileName = filename;
			toolStripStatusLabel1.Text = "Opening dfs0 file ...";
			openFileDialog_Dfs0FileIn.DefaultExt = ".dfs0";
			// A path that does not exist is handled like a cancelled dialog.
			if( System.IO.File.Exists( filename ) )
			{
				textBox_Dfs0NameIn.Text = Path.GetFileName( filename );
				sPath = Path.GetDirectoryName( filename );
				// Stores the dfs0 folder in registration slot 1, and seeds empty dialog folders
				// through UpdateInitialDir.
				_currentRegistration.FilePath[ 1 ] = sPath;
				UpdateInitialDir( sPath );
				_dfs0FileIn.FileName = textBox_Dfs0NameIn.Text;
				_dfs0FileIn.FilePath = sPath;
				_dfs0FileIn.ReadHeader( true );
				if( _dfs0FileIn.OkHeader )
				{
					// The folder history is updated only after a good header read, with op 0 so
					// that the dfs0 combo selects this folder.
					updateComboBox_Path( sPath, 0 );
					toolStripStatusLabel1.Text = "Input dfs0 file read.";
					toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
				}
				else
				{
					// On a bad header the name is cleared, which keeps the create button disabled.
					textBox_Dfs0NameIn.Text = "";
					toolStripStatusLabel1.Text = "Input dfs0 file not read.";
				}
			}
			else
			{
                _logfile.WriteLine("Canceled. Input dfs0 file not entered.");
                _dfs0FileIn.OkHeader = ( _dfs0FileIn.FileName != null && _dfs0FileIn.FileName.Equals( textBox_Dfs0NameIn.Text, StringComparison.OrdinalIgnoreCase ) &&
					_dfs0FileIn.FilePath != null && _dfs0FileIn.FilePath.Equals( comboBox_Dfs0PathIn.Items[ comboBox_Dfs0PathIn.SelectedIndex ].ToString(), StringComparison.OrdinalIgnoreCase ) );
				if( !_dfs0FileIn.OkHeader ) toolStripStatusLabel1.Text = "Input dfs0 file not read.";
				else toolStripStatusLabel1.Text = "";
			}
			_okChanging = false;
			button_createDfs2.Enabled = textBox_Dfs0NameIn.Text.Length > 0 && textBox_Dfs2NameIn.Text.Length > 0;
		}

		private void button_Dfs2FileIn_Click(object sender, System.EventArgs e)
		{
			_okChanging = true;
			if( comboBox_Dfs2PathIn.SelectedIndex >= 0 && comboBox_Dfs2PathIn.Items.Count > 0 )
			{
				openFileDialog_Dfs2FileIn.InitialDirectory = comboBox_Dfs2PathIn.Items[ comboBox_Dfs2PathIn.SelectedIndex ].ToString();
			}
			else
			{
				if( openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0 
					&& _currentRegistration.FilePath[3] != null )
				{
					openFileDialog_Dfs2FileIn.InitialDirectory = _currentRegistration.FilePath[3];
				}
			}
			openFileDialog_Dfs2FileIn.FileName = (textBox_Dfs2NameIn.Text.Length > 0 )? textBox_Dfs2NameIn.Text : "*.dfs2";
			toolStripStatusLabel1.Text = "Opening dfs2 file ...";
			openFileDialog_Dfs2FileIn.DefaultExt = ".dfs2";
			if( openFileDialog_Dfs2FileIn.ShowDialog() != DialogResult.Cancel )
			{
				button_Dfs2FileIn_Click( openFileDialog_Dfs2FileIn.FileName );
			}
			else
			{
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                _dfs2FileIn.OkHeader = ( _dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals( textBox_Dfs2NameIn.Text, StringComparison.OrdinalIgnoreCase ) &&
					_dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals( comboBox_Dfs2PathIn.Items[ comboBox_Dfs2PathIn.SelectedIndex ].ToString(), StringComparison.OrdinalIgnoreCase ) );
				if( !_dfs2FileIn.OkHeader ) toolStripStatusLabel1.Text = "Input dfs2 file not read.";
				else toolStripStatusLabel1.Text = "";
			}
			_okChanging = false;
			button_createDfs2.Enabled = textBox_Dfs0NameIn.Text.Length > 0 && textBox_Dfs2NameIn.Text.Length > 0;
		}
		/// <summary>
		/// Loads a dfs2 file from a full path. On success it prepares the output header and fills
		/// the time-step picker. Unlike the dfs0 path, the folder history is updated before the
		/// header is read.
		/// </summary>
		private void button_Dfs2FileIn_Click(string filename)
		{
			_okChanging = true;
			string sPath, name, ext;
			int size, i;
			if( comboBox_Dfs2PathIn.SelectedIndex >= 0 && comboBox_Dfs2PathIn.Items.Count > 0 )
			{
				openFileDialog_Dfs2FileIn.InitialDirectory = comboBox_Dfs2PathIn.Items[ comboBox_Dfs2PathIn.SelectedIndex ].ToString();
			}
			else
			{
				if( openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0 
					&& _currentRegistration.FilePath[3] != null )
				{
					openFileDialog_Dfs2FileIn.InitialDirectory = _currentRegistration.FilePath[3];
				}
			}
			openFileDialog_Dfs2FileIn.FileName = filename;
			toolStripStatusLabel1.Text = "Opening dfs2 file ...";
			openFileDialog_Dfs2FileIn.DefaultExt = ".dfs2";
			if( System.IO.File.Exists( filename ) )
			{
				textBox_Dfs2NameIn.Text = Path.GetFileName( filename );
				sPath = Path.GetDirectoryName( filename );
				_dfs2FileIn.FileName = textBox_Dfs2NameIn.Text;
				_dfs2FileIn.FilePath = sPath;
				_currentRegistration.FilePath[2] = _dfs2FileIn.FilePath;
				UpdateInitialDir( _dfs2FileIn.FilePath );
				updateComboBox_Path( sPath, 1 );
				_dfs2FileIn.ReadHeader( true, false );
				if( _dfs2FileIn.OkHeader )
				{
					// The output starts as a copy of the input header. Its name gets a suffix,
					// e.g. grid.dfs2 becomes grid_x_dfs0.dfs2, and it is written to the input's
					// folder.
					_dfs2FileOut = _dfs2FileIn.Clone();
					if( _dfs2FileOut.FileName != null )
					{
						name = Path.GetFileNameWithoutExtension( _dfs2FileIn.FileName );
						ext = Path.GetExtension( _dfs2FileIn.FileName );
						_dfs2FileOut.FileName = name + "_x_dfs0" + ext;
					}
					comboBox_DateTime.Items.Clear();
					comboBox_DateTime.MaxDropDownItems = 10;
					// The dropdown shows at most 10 rows, or nT when fewer steps exist.
					if( _dfs2FileIn.nT < 10 )
					{
						comboBox_DateTime.MaxDropDownItems = _dfs2FileIn.nT;
					}
					for( i=0; i < _dfs2FileIn.nT; i++ )
					{
						comboBox_DateTime.Items.Add( _dfs2FileIn.T[ i ].ToString() );
					}
					// Both the picker and the scroll bar start at the header's current step kT.
					comboBox_DateTime.SelectedIndex = (int)(_dfs2FileIn.kT);
					hScrollBar_DateTime.Minimum = 0;
					hScrollBar_DateTime.Maximum = _dfs2FileIn.nT - 1;
					hScrollBar_DateTime.SmallChange = 1;
					// A page jump on the scroll bar is about the square root of the step count.
					// Example: nT=100 gives 10, and nT=2 rounds 1.41 to 1, which is below 2, so
					// the jump becomes 2.
					size = (int)Math.Round( Math.Sqrt( _dfs2FileIn.nT ) );
					if( size < 2 )
						size = _dfs2FileIn.nT;
					hScrollBar_DateTime.LargeChange = size;
					hScrollBar_DateTime.Value = _dfs2FileIn.kT;
					// Step selection is enabled only when the file has more than one time step and
					// kI is below nI.
					comboBox_DateTime.Enabled = ( _dfs2FileIn.nT > 1 && _dfs2FileIn.kI < _dfs2FileIn.nI );
					hScrollBar_DateTime.Enabled = comboBox_DateTime.Enabled;
					toolStripStatusLabel1.Text = "Input dfs2 file read successfully";
					toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
				}
				else
				{
					// Clearing the name on a failed read keeps creation disabled.
					textBox_Dfs2NameIn.Text = "";
					toolStripStatusLabel1.Text = "Input dfs2 file not read";
					toolStripProgressBar1.Value = 0;
				}
			}
			else
			{
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                _dfs2FileIn.OkHeader = ( _dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals( textBox_Dfs2NameIn.Text, StringComparison.OrdinalIgnoreCase ) &&
					_dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals( comboBox_Dfs2PathIn.Items[ comboBox_Dfs2PathIn.SelectedIndex ].ToString(), StringComparison.OrdinalIgnoreCase ) );
				if( !_dfs2FileIn.OkHeader ) toolStripStatusLabel1.Text = "Input dfs2 file not read.";
				else toolStripStatusLabel1.Text = "";
			}
			_okChanging = false;
			button_createDfs2.Enabled = textBox_Dfs0NameIn.Text.Length > 0 && textBox_Dfs2NameIn.Text.Length > 0;
		}

		/// <summary>
		/// Mirrors the picked step onto the scroll bar. The flag stops the write-back from looping
		/// between the two controls.
		/// </summary>
		private void comboBox_DateTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !_okChanging )
			{
				_okChanging = true;
				hScrollBar_DateTime.Value = comboBox_DateTime.SelectedIndex;
				_okChanging = false;
			}		
		}

		/// <summary>
		/// Scrolling sets the combo index. The combo handler then writes the same value back to the
		/// scroll bar.
		/// </summary>
		private void hScrollBar_DateTime_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if( !_okChanging )
			{
				comboBox_DateTime.SelectedIndex = hScrollBar_DateTime.Value;
			}		
		}

		/// <summary>
		/// Builds the product file. The output items are all dfs2-item × dfs0-item pairs, and the
		/// output time axis is the dfs0 one. The dfs2 input contributes only the single step picked
		/// in the Date / Time controls.
		/// </summary>
		private void button_createDfs2_Click(object sender, System.EventArgs e)
		{
			int i, j, k, m, l;
			DateTime timei = DateTime.Now;
			float factor;
			string sLine = "";
			toolStripProgressBar1.Value = 0;
			// The progress bar counts output time steps, which equal the dfs0 steps.
			toolStripProgressBar1.Maximum = _dfs0FileIn.nT;
			_okESCpressed = false;
			toolStripStatusLabel1.Text = "Creating dfs2 file ...";
			// Repaints the status text before the long work starts.
			Application.DoEvents();
			// The log is opened next to the output file under the output's name.
			_logfile.Open( _dfs2FileOut.FilePath, _dfs2FileOut.FileName, "Log file created by dfs0_x_dfs2" );
            _logfile.WriteLine( "Input dfs0 file:" );
            _logfile.WriteLine( label_Dfs0FileIn.Text + " " + textBox_Dfs0NameIn.Text );
			_logfile.WriteLine( label_Dfs0PathIn.Text + " " + comboBox_Dfs0PathIn.Items[ comboBox_Dfs0PathIn.SelectedIndex ].ToString() );
			_logfile.WriteLine( "  Number of Items= " + _dfs0FileIn.nI.ToString() );
			_logfile.WriteLine( "  Number of Time steps= " + _dfs0FileIn.nT.ToString() );
			_logfile.WriteLine( "Input dfs2 file:" );
			_logfile.WriteLine( label_Dfs2NameIn.Text + " " + textBox_Dfs2NameIn.Text );
			_logfile.WriteLine( label_Dfs2PathIn.Text + " " + comboBox_Dfs2PathIn.Items[ comboBox_Dfs2PathIn.SelectedIndex ].ToString() );
			_logfile.WriteLine( "  Number of Items= " + _dfs2FileIn.nI.ToString() );
			_logfile.WriteLine( "  Time step selected= " + comboBox_DateTime.Items[ comboBox_DateTime.SelectedIndex ] );

			// Example: 3 dfs2 items and 2 dfs0 items give 6 output items. They are ordered
			// dfs2-item first, so item k = i*2 + j, named like "Depth x Rain", and each takes its
			// dfs2 item's quantity.
			_dfs2FileOut.nI = _dfs0FileIn.nI * _dfs2FileIn.nI;
			_dfs2FileOut.NameI = new string[_dfs2FileOut.nI];
			_dfs2FileOut.QuantityI = new DHI.Generic.MikeZero.eumQuantity[_dfs2FileOut.nI];
			_dfs2FileOut.kI = 0;
			for( i=0; i < _dfs2FileIn.nI; i++ )
			{
				for( j=0; j < _dfs0FileIn.nI; j++ )
				{
					// Esc pressed here stops before any file is created.
					if( _okESCpressed )
					{
						_logfile.WriteLine( "Process aborted by user" );
						toolStripStatusLabel1.Text = "Process aborted by user";
						return;
					}
					_dfs2FileOut.NameI[_dfs2FileOut.kI] = _dfs2FileIn.NameI[i]+" x "+_dfs0FileIn.NameI[j];
					_dfs2FileOut.QuantityI[_dfs2FileOut.kI] = _dfs2FileIn.QuantityI[i];
					_dfs2FileOut.kI++;
				}
			}
			_dfs2FileOut.nT = _dfs0FileIn.nT;
			// The output shares the dfs0 time array object itself, because arrays are assigned by
			// reference.
			_dfs2FileOut.T = _dfs0FileIn.T;
			// dT is the mean step in seconds. Example: 5 steps spanning 4 days gives 345600 / 4 =
			// 86400. A single step defaults to one day.
			if( _dfs2FileOut.nT > 1 )
				_dfs2FileOut.dT = (_dfs0FileIn.T[ _dfs0FileIn.nT-1 ]).Subtract( _dfs0FileIn.T[ 0 ] ).TotalSeconds / 
					(_dfs0FileIn.nT-1);
			else 
				_dfs2FileOut.dT = 86400.0;
			_logfile.WriteLine( "In output file, Number of items= " + _dfs2FileOut.nI.ToString()
				+ ", Number of time steps= " + _dfs2FileOut.nT.ToString() );
			_currentRegistration.VerifyCodeInFile();
			_dfs2FileOut.dataType = 0;
			_dfs2FileOut.nIs = 0;
			if( _dfs2FileOut.CreateEmptyFile( "Created from the product of " + _dfs0FileIn.FileName 
				+ " and " + _dfs2FileIn.FileName, "dfs0_x_dfs2",0, false, false ) )
			{
				_dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();
				// The dfs0 header is read again and its whole value matrix loaded, then the file
				// is closed. All factors for every step are in memory from here on.
				_dfs0FileIn.ReadHeader( false );
				_dfs0FileIn.ReadMatrix();
				_dfs0FileIn.Close();
				_dfs2FileIn.ReadHeader( false, false );
				// The dfs2 input is reopened and kT is fixed to the picked step before the
				// per-item reads below.
				_dfs2FileIn.kT = comboBox_DateTime.SelectedIndex;
				// A single output grid buffer is reused for every matrix written.
				_dfs2FileOut.Values = new float[_dfs2FileOut.nY,_dfs2FileOut.nX];
				timei = DateTime.Now;
				for(m=0;m<_dfs2FileOut.nT;m++)
				{
					// The Esc check at the top of each time step closes both dfs2 files before
					// returning. The inner loops only break out and end up here.
					if( _okESCpressed )
					{
						_logfile.WriteLine( "Process aborted by user" );
						toolStripStatusLabel1.Text = "Process aborted by user";
						_dfs2FileIn.Close();
						_dfs2FileOut.Close();
						return;
					}
					sLine = "Writing dfs2 file time step " + (m+1).ToString("0") + "/" + _dfs2FileOut.nT.ToString("0");
					// The remaining-time estimate uses the steps done and the time since the loop
					// started.
					if( m > 0 ) sLine = sLine + ". Remaining " + Math0D.GetRemainingTime( m, _dfs2FileOut.nT, timei );
					sLine = sLine + "...";
					toolStripStatusLabel1.Text = sLine;
					Application.DoEvents();
					_logfile.WriteLine( sLine );
					_dfs2FileOut.kI = 0;
					// Write order is time step, then dfs2 item, then dfs0 item. This matches the
					// item order built above, with kI advancing once per written matrix.
					for( i=0;i<_dfs2FileIn.nI;i++)
					{
						if( _okESCpressed ) break;
						_dfs2FileIn.kI = i;
						// Each dfs2 item's grid is read once per time step and reused for all the
						// dfs0 factors.
						_dfs2FileIn.ReadMatrix();
						for( j=0;j<_dfs0FileIn.nI;j++)
						{
							if( _okESCpressed ) break;
							factor = _dfs0FileIn.Values[ j, m ];
							// A missing factor makes the whole output grid missing for that item
							// and step. This replaces the buffer with a new uniform array.
							if( factor == _dfs0FileIn.NoDataValue )
							{
								_dfs2FileOut.Values = Math2D.Uniform( _dfs2FileOut.nY, _dfs2FileOut.nX, 
									_dfs2FileOut.NoDataValue );
							}
							else
							{
								for( k=0;k<_dfs2FileOut.nY;k++)
								{
									for( l=0;l<_dfs2FileOut.nX;l++)
									{
										if( _okESCpressed ) break;
										// Cells multiply one by one. Example: a cell of 2.0 with
										// factor 0.5 writes 1.0. A missing input cell becomes the
										// output's missing value.
										if( _dfs2FileIn.Values[ k, l ] != _dfs2FileIn.NoDataValue )
											_dfs2FileOut.Values[ k, l ] = _dfs2FileIn.Values[ k, l ] * factor;
										else
											_dfs2FileOut.Values[ k, l ] = _dfs2FileOut.NoDataValue;
									}
								}
							}
							// WriteMatrix receives the full-functionality flag and the size limit.
							_dfs2FileOut.WriteMatrix( _currentRegistration.OkFullFunctionality, _nMaxFree );
							_dfs2FileOut.kI++;
						}
					}
					toolStripProgressBar1.Value = toolStripProgressBar1.Value + 1;
				}
				_dfs2FileIn.Close();
				_dfs2FileOut.Close();
				_logfile.WriteLine( "Successful attempt to create file " + _dfs2FileOut.FileName );
				toolStripStatusLabel1.Text = "dfs2 file created.";
				toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
				// Without full functionality, grids beyond the limit in either direction trigger
				// the notice.
				if( !_currentRegistration.OkFullFunctionality 
					&& ( _dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree ) )
				{
					MessageBox.Show( "Only the first " + _nMaxFree.ToString("0") + "x"
						+ _nMaxFree.ToString("0") + " values were saved.", "Trial version notification",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				}
				// Only successful runs increase the usage count. FormClosing records it.
				_UT.nExecutions ++;
			}
			else
			{
				_logfile.WriteLine( "Failed attempt to create file " + _dfs2FileOut.FileName );
				_logfile.WriteLine( "In " + _dfs2FileOut.FilePath );
				toolStripStatusLabel1.Text = "Failed attempt to create file.";
			}
			// The log is shown only in interactive runs.
			if( !_quietMode ) _logfile.Display();
		}

		/// <summary>
		/// Only fills dialog start folders that are still empty, so the first folder loaded seeds
		/// both dialogs.
		/// </summary>
		private void UpdateInitialDir( string sDir )
		{
			if( !String.IsNullOrEmpty( sDir ) )
			{
				if( openFileDialog_Dfs0FileIn.InitialDirectory.Length == 0 ) openFileDialog_Dfs0FileIn.InitialDirectory = sDir;
				if( openFileDialog_Dfs2FileIn.InitialDirectory.Length == 0 ) openFileDialog_Dfs2FileIn.InitialDirectory = sDir;
			}
		}

		/// <summary>
		/// Choosing a folder by hand clears the file name and opens the dialog there. If the dialog
		/// is cancelled, the cleared name marks the dfs0 input as not read.
		/// </summary>
		private void comboBox_Dfs0PathIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !_okChanging)
			{
				textBox_Dfs0NameIn.Text = "";
				button_Dfs0FileIn_Click( null, null );
			}
		}

		/// <summary>
		/// Same behaviour for the dfs2 folder, which leaves creation disabled until a dfs2 file is
		/// chosen again.
		/// </summary>
		private void comboBox_Dfs2PathIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !_okChanging)
			{
				textBox_Dfs2NameIn.Text = "";
				button_Dfs2FileIn_Click( null, null );
			}
		}

		/// <summary>
		/// Closes the log and both dfs2 handles and records the usage count. The dfs0 file is
		/// already closed after its matrix was read.
		/// </summary>
		private void Formdfs0_x_dfs2_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			_logfile.Close( false );
			_dfs2FileIn.Close();
			_dfs2FileOut.Close();
			_UT.Record();
		}

        /// <summary>
        /// KeyPreview is on, so Esc reaches the form from any focused control. The handler only
        /// raises the flag, and the running create loop checks it.
        /// </summary>
        private void Formdfs0_x_dfs2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                _okESCpressed = true;
        }
		#endregion
	}
}
