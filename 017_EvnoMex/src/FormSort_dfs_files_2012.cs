/*
 * Builds a new dfs file in which each value series over a chosen time window is sorted in
 * ascending order, with NoData values moved to the start or the end, and writes it beside the
 * input as <name>_sorted.<ext>. Picking a file in button_FileDfs_Click reads its header through
 * the DFS0/DFS2/DFS3 wrapper aliased above and fills the start and end combo boxes with every time
 * step. button_Execute_Click then sends the chosen window to ReadSaveSortedDfs0,
 * ReadSaveSortedDfs2 or ReadSaveSortedDfs3, or loops over every dfs0 file in the directory. All
 * methods share the log, the status strip and the _okChanging flag, which keeps selection handlers
 * quiet while code changes the controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using DFS0_2012r = EvnoMex.DFS0_2019r;
using DFS2_2012r = EvnoMex.DFS2_2016r;
using DFS3_2012r = EvnoMex.DFS3_2016r;
namespace EvnoMex
{
	/// \brief Tool to write sorted series in a new dfs file
	public class FormSort_dfs_files_2012: Form
	{
		/// <summary>
		/// Item limit used by ReadSaveSortedDfs0_old: when OkFullFunctionality is false, items
		/// whose index is at or above this value are written as the delete value, so only item 0
		/// keeps data.
		/// </summary>
		private const int _nMaxFree_nI = 1;
		/// <summary>
		/// Grid limit passed to WriteMatrix for dfs2 and dfs3 output, and shown in the notice as
		/// 50x50 when OkFullFunctionality is false and a grid dimension is larger.
		/// </summary>
		private const int _nMaxFree_nXY = 50;
		#region Own variables
		/// <summary>
		/// Supplies the directory list shown in comboBox_PathIn through updatePathList and its
		/// maxWidth for the drop-down width.
		/// </summary>
		private FilePathList      _pathList;
		/// <summary>
		/// True while code is changing combo boxes, so the SelectedIndexChanged handlers return at
		/// once instead of reopening the file dialog or adjusting the time window; it is reset to
		/// false at the end of the constructor and of button_FileDfs_Click.
		/// </summary>
		private bool              _okChanging;
		/// <summary>
		/// Opened for each file picked in button_FileDfs_Click, written by every processing step,
		/// displayed after each execution and closed when the form closes.
		/// </summary>
		private Log               _logfile;
		/// <summary>
		/// FilePath has three slots here: [0] the executable directory, [1] the directory of the
		/// last file picked, [2] the toolbox path used as the fallback start directory.
		/// </summary>
		private Registration      _currentRegistration;
		/// <summary>
		/// Counts successful runs in nExecutions; Record is called once, when the form closes.
		/// </summary>
		private UsageTracking     _UT;
		#endregion
		#region MikeForm

		private GroupBox    groupBox_Dfs_file;
		private Label       label_NameDfs;
		private Label       label_PathDfs;
		private Button      button_FileDfs;
		private TextBox     textBox_NameDfs;
		private MenuStrip   menuStrip1;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private StatusStrip statusStrip1;
		private ToolStripProgressBar toolStripProgressBar1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private OpenFileDialog openFileDialog_FileDfs;
		private Label label_NoData;
		private GroupBox groupBox_Options;
		/// <summary>
		/// Index 0 ("beginning") places NoData values at the start of each sorted series; index 1
		/// ("end") places them at the end.
		/// </summary>
		private ComboBox comboBox_NoData;
		private Button button_Execute;
		/// <summary>
		/// The selected entry is both the input and output directory for Execute, and its items are
		/// used as the dialog's start directory.
		/// </summary>
		private ComboBox comboBox_PathIn;
		/// <summary>
		/// Visible only after a dfs0 header has been read, because batch mode handles dfs0 files
		/// only.
		/// </summary>
		private CheckBox checkBox_otherFiles;
		private GroupBox groupBox_InputDataPeriod;
		/// <summary>
		/// Start and end combos list every time step of the file in order, so their selected
		/// indices are used directly as time-step indices kT1 and kT2.
		/// </summary>
		private ComboBox comboBox_DateTimeE;
		private Label label_DateTimeE;
		private ComboBox comboBox_DateTimeS;
		private Label label_DateTimeS;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Sets up the controls first, then registration, logging and usage tracking; _okChanging
		/// stays true until the end so filling the path combo cannot trigger the file dialog.
		/// </summary>
		public FormSort_dfs_files_2012()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Create a new registration and usage metrics tracking instances.
			//
			_okChanging                 = true;
			_logfile                    = new Log();
			_currentRegistration        = new Registration("Sort_dfs_files");
			// The array is created with three empty slots; slot 1 is filled only once a file is
			// picked.
			_currentRegistration.FilePath = new string[3];
			_currentRegistration.FilePath[0] = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			_currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();
			// Built after FilePath[2] is set because the usage tracker takes that path along with
			// the MAC address and tool name.
			_UT                         = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[2]);
			
			// Check mac address in file
			_currentRegistration.VerifyCodeInFile();
			
			//
			// Modify User Interface
			//
			comboBox_NoData.SelectedIndex      = 0;
			// Every later progress value is a percentage between 0 and 100.
			toolStripProgressBar1.Maximum      = 100;

			//
			// Update list of directory
			//
			_pathList           = new FilePathList();
			// Selecting index 0 inside updateComboBox_Path raises SelectedIndexChanged, but
			// _okChanging is still true so the handler does nothing here.
			updateComboBox_Path(_currentRegistration.FilePath[2]);
			_okChanging         = false;
		}

		/// <summary>
		/// Checks the registration code again before showing the About box modally.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_currentRegistration.VerifyCodeInFile();

			FormAbout box = new FormAbout(_currentRegistration, "Tool to sort time-varying values in a dfs file");
			box.ShowDialog();
		}

		/// <summary>
		/// Rebuilds the directory combo from the path list with filePath added; when the list is
		/// not empty the first entry is selected and the drop-down widened, otherwise the combo is
		/// left empty with no selection. Callers set _okChanging first, since the selection raises
		/// SelectedIndexChanged.
		/// </summary>
		private void updateComboBox_Path(string filePath)
		{
			comboBox_PathIn.Items.Clear();
			string[] pathVector = _pathList.updatePathList(filePath);
			if (pathVector.Length > 0){
				comboBox_PathIn.Items.AddRange(_pathList.updatePathList(filePath));
				if(_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
				comboBox_PathIn.SelectedIndex  = 0;
			}
		}
		#endregion

		#region Read header of dfs file
		/// <summary>
		/// Lets the user pick a dfs0, dfs2 or dfs3 file, opens a log beside it, reads its header
		/// and fills the time-window combos; Execute is enabled only when the header read succeeds.
		/// comboBox_PathIn_SelectedIndexChanged also calls it, with null arguments, after clearing
		/// the file name.
		/// </summary>
		private void button_FileDfs_Click(object sender, EventArgs e)
		{
			//
			// Open dfs file and read header
			//
			string sMessage, newPath;
			DateTime[] T;
			DFS0_2012r dfs0;
			DFS2_2012r dfs2;
			DFS3_2012r dfs3;

			_okChanging                         = true;
			toolStripProgressBar1.Value         = 0;
			// Start directory: the selected entry of the path combo if there is one, else the
			// toolbox path in FilePath[2] when it is not null; otherwise the dialog's previous
			// directory is kept.
			if(comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0){
				openFileDialog_FileDfs.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
			}else{
				if(_currentRegistration.FilePath[2] != null){
					openFileDialog_FileDfs.InitialDirectory = _currentRegistration.FilePath[2];
				}
			}
			// With no name yet the dialog opens filtered on "*.dfs2"; otherwise it opens on the
			// current name, and the default extension follows that name's extension, e.g. "a.dfs0"
			// gives "*.dfs0".
			openFileDialog_FileDfs.FileName     = textBox_NameDfs.Text.Length > 0 ? textBox_NameDfs.Text : "*.dfs2";
			string sExt                         = System.IO.Path.GetExtension(textBox_NameDfs.Text);
			openFileDialog_FileDfs.DefaultExt   = sExt.Length > 0 ? "*" + sExt : "*.dfs2";
			sMessage                            = "Opening a dfs file ...";
			toolStripStatusLabel1.Text          = sMessage;
			toolStripProgressBar1.Value         = 0;
			// Lets the status text repaint before the modal dialog blocks the UI thread.
			System.Windows.Forms.Application.DoEvents();

			if(openFileDialog_FileDfs.ShowDialog() != DialogResult.Cancel){
				textBox_NameDfs.Text            = System.IO.Path.GetFileName(openFileDialog_FileDfs.FileName);
				newPath                         = System.IO.Path.GetDirectoryName(openFileDialog_FileDfs.FileName);
				// Remembers the directory of the picked file in slot 1 of the registration's path
				// array.
				_currentRegistration.FilePath[1]= newPath;

				//
				// Open log file
				//
				_logfile.Open(newPath, textBox_NameDfs.Text, "Log file created by Sort_dfs_files.exe");
				_logfile.WriteLine("Dfs file name: " + textBox_NameDfs.Text);
				_logfile.WriteLine("File path: " + newPath);

				//
				// Read dfs file
				//
				T                               = null;
				sExt                            = System.IO.Path.GetExtension(textBox_NameDfs.Text);
				// A name without an extension disables Execute at once; otherwise the header read
				// below decides.
				button_Execute.Enabled          = sExt.Length > 0;
				checkBox_otherFiles.Visible     = false;
				if(button_Execute.Enabled){
					comboBox_DateTimeS.Items.Clear();
					comboBox_DateTimeE.Items.Clear();
					// Reset to 10 before update_ComboBox_DateTime lowers the value for series
					// shorter than 10 steps.
					comboBox_DateTimeS.MaxDropDownItems = 10;
					comboBox_DateTimeE.MaxDropDownItems = 10;

					if (sExt.Equals(".dfs0", StringComparison.OrdinalIgnoreCase)){
						dfs0                    = new DFS0_2012r();
						dfs0.FileName           = textBox_NameDfs.Text;
						dfs0.FilePath  = newPath;
						dfs0.ReadHeader(true);
						button_Execute.Enabled  = dfs0.OkHeader;
						// T, the header's time axis, is taken only when OkHeader is true, so on
						// failure T stays null and is never passed on.
						if(button_Execute.Enabled) T = dfs0.T;
						// Only a readable dfs0 reaches this line, so only then is the batch option
						// offered.
						checkBox_otherFiles.Visible = true;
					}else{
						if (sExt.Equals(".dfs2", StringComparison.OrdinalIgnoreCase)){
							dfs2                    = new DFS2_2012r();
							dfs2.FileName           = textBox_NameDfs.Text;
							dfs2.FilePath           = newPath;
							dfs2.ReadHeader(true,false);
							button_Execute.Enabled  = dfs2.OkHeader;
							if(button_Execute.Enabled) T = dfs2.T;
						}else{
							if (sExt.Equals(".dfs3", StringComparison.OrdinalIgnoreCase)){
								dfs3                    = new DFS3_2012r();
								dfs3.FileName           = textBox_NameDfs.Text;
								dfs3.FilePath           = newPath;
								dfs3.ReadHeader(true,false);
								button_Execute.Enabled  = dfs3.OkHeader;
								if(button_Execute.Enabled) T = dfs3.T;
							}else{
								// Any other extension, e.g. ".txt", disables Execute and leads to
								// the error message below.
								button_Execute.Enabled = false;
							}
						}
					}
				}
				sMessage                        = "";
				// On success the combos get one entry per time step; on failure the name is
				// cleared so Execute cannot act on a stale file.
				if(button_Execute.Enabled){
					update_ComboBox_DateTime(T);
					sMessage                    = "File header read succesfully";
				}else{
					textBox_NameDfs.Text        = "";
					sMessage                    = "File must be a valid dfs0, dfs2 or dfs3 file";
					System.Windows.Forms.MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				// Adds the new directory to the path list; _okChanging is still true, so
				// reselecting in the combo does not reopen the dialog.
				updateComboBox_Path(newPath);

			}else{
				//
				// Filename for the dfs file was not changed
				//
				int ii                          = textBox_NameDfs.Text.LastIndexOf('.');
				// After Cancel, Execute depends only on the existing name having a dot after its
				// first character: "a.dfs2" gives 1 (enabled), ".dfs2" gives 0 and an empty name
				// gives -1 (both disabled).
				button_Execute.Enabled          = ii > 0;
				toolStripStatusLabel1.Text      = "";
			}

			toolStripProgressBar1.Value         = 0;
			// Writes pending log lines to disk in both the chosen and the cancelled case.
			_logfile.Flush();
			_okChanging                         = false;
		}

		/// <summary>
		/// Fills the start and end combos with the same formatted time steps, start at the first
		/// step and end at the last, so the default window is the whole file. With 4 steps
		/// MaxDropDownItems becomes 4 and the end index 3. T must hold at least one step for the
		/// index 0 selection to be valid; _okChanging is true here, so the start/end handlers do
		/// not react.
		/// </summary>
		private void update_ComboBox_DateTime(DateTime[] T)
		{
			if (T.Length < 10){
				comboBox_DateTimeS.MaxDropDownItems = T.Length;
				comboBox_DateTimeE.MaxDropDownItems = T.Length;
			}
			for(int i=0;i<T.Length;i++){
				comboBox_DateTimeS.Items.Add(T[i].ToString(System.Globalization.CultureInfo.CurrentCulture));
				comboBox_DateTimeE.Items.Add(T[i].ToString(System.Globalization.CultureInfo.CurrentCulture));
			}
			comboBox_DateTimeS.SelectedIndex    = 0;
			comboBox_DateTimeE.SelectedIndex    = T.Length-1;
		}
		#endregion

		#region Perform sorting
		/// <summary>
		/// Runs with the whole form disabled so no control can start a second run. Batch mode, when
		/// the dfs0 checkbox is shown and ticked, sorts every dfs0 file in the selected directory;
		/// otherwise only the picked file is sorted using the combo indices.
		/// </summary>
		private void button_Execute_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;
			_currentRegistration.VerifyCodeInFile();
			bool okData = false;
			
			//
			// Checking input items from dfs0 or dfs2 file
			//
			string sPath = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();

			//
			// Apply this tool only to dfs0 files in the directory if check box is check
			//
			if(checkBox_otherFiles.Visible && checkBox_otherFiles.Checked){
				// The dates are parsed back from the combo text with the current culture, the same
				// one used to format them, so they can be matched against each file's own time
				// axis.
				DateTime dtS        = Convert.ToDateTime(comboBox_DateTimeS.Items[comboBox_DateTimeS.SelectedIndex].ToString());
				DateTime dtE        = Convert.ToDateTime(comboBox_DateTimeE.Items[comboBox_DateTimeE.SelectedIndex].ToString());
				// Takes every .dfs0 in the directory, which includes the file picked in the dialog
				// and any earlier *_sorted.dfs0 output.
				string[] sFilenames = System.IO.Directory.GetFiles(sPath, "*.dfs0");

				string sMessage     = "";
				int nSorted         = 0;
				for(int i=0;i<sFilenames.Length;i++){
					// Check if it is a dfs0 file
					string filenameIn   = System.IO.Path.GetFileName(sFilenames[i]);
					_logfile.WriteLine("Dfs file name: " + filenameIn);
					_logfile.WriteLine("File path: " + sPath);
					toolStripStatusLabel1.Text  = "Processing " + filenameIn + " ...";
							
					//
					// Open header
					//
					DFS0_2012r dfs0     = new DFS0_2012r();
					dfs0.FileName       = filenameIn;
					dfs0.FilePath       = sPath;
					dfs0.ReadHeader(true);
					button_Execute.Enabled  = dfs0.OkHeader;
					if(dfs0.OkHeader){
						// Create output file dfs0
						string filenameOut  = System.IO.Path.GetFileNameWithoutExtension(filenameIn) + "_sorted" + System.IO.Path.GetExtension(filenameIn);
						//
						// Find index of time selected
						//
						int kT1 = 0;
						while(dfs0.T[kT1] < dtS && kT1 < dfs0.nT-1) kT1++;
						// kT1 above moves to the first step at or after dtS, capped at nT-1; kT2
						// moves back to the last step at or before dtE, floored at 0. For steps
						// 00:00, 01:00, 02:00, 03:00 with dtS 00:30 and dtE 02:30 this gives kT1 =
						// 1 and kT2 = 2.
						int kT2 = dfs0.nT-1;
						while(dtE < dfs0.T[kT2] && kT2 > 0) kT2--;
						// nSorted counts only files for which ReadSaveSortedDfs0 returned true;
						// header failures and exceptions are left out of the total.
						if(ReadSaveSortedDfs0(sPath, filenameIn, filenameOut, kT1, kT2)) nSorted++;
					}else{
						_logfile.WriteLine("File must be a valid dfs0 file");
					}
				}
				_logfile.WriteLine("");
				sMessage            = "A total of " + nSorted.ToString() + " dfs0 files processed.";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text  = sMessage;
				// A batch run adds one execution, however many files it sorted.
				_UT.nExecutions++;

			//
			// Sort indicated file
			//
			}else{
				// The output keeps the input's extension, e.g. "rain.dfs2" becomes
				// "rain_sorted.dfs2" in the same directory.
				string  sExt        = System.IO.Path.GetExtension(textBox_NameDfs.Text);
				string  filenameOut = System.IO.Path.GetFileNameWithoutExtension(textBox_NameDfs.Text) + "_sorted" + sExt;
				int kT1             = comboBox_DateTimeS.SelectedIndex;
				int kT2             = comboBox_DateTimeE.SelectedIndex;
				
				// The extension picks the sorter; any other extension leaves okData false and
				// reports the file as not created.
				if (sExt.Equals(".dfs0", StringComparison.OrdinalIgnoreCase)){
					okData          = ReadSaveSortedDfs0(sPath, textBox_NameDfs.Text, filenameOut, kT1, kT2);
				}else {
					if (sExt.Equals(".dfs2", StringComparison.OrdinalIgnoreCase)){
						okData          = ReadSaveSortedDfs2(sPath, textBox_NameDfs.Text, filenameOut, kT1, kT2);
					}else{
						if (sExt.Equals(".dfs3", StringComparison.OrdinalIgnoreCase)){
							okData          = ReadSaveSortedDfs3(sPath, textBox_NameDfs.Text, filenameOut, kT1, kT2);
						}
					}
				}

				string sMessage     = "File " + filenameOut;
				if(okData) {
					sMessage    += " created.";
					// Usage is counted only when a file was written.
					_UT.nExecutions++;
				}else           sMessage += " not created.";
				toolStripStatusLabel1.Text  = sMessage;
				_logfile.WriteLine(sMessage);
			}
			// The log is shown after both modes, and the form is enabled again only afterwards.
			_logfile.Display();
			this.Enabled = true;
		}

		#region dfs0
		/// <summary>
		/// Sorts each item of a dfs0 file over steps kT1..kT2 and writes the result to sNameDfs0Out
		/// in sPath. It reads the header, copies it to a new wrapper, trims the time axis, creates
		/// the empty output, reads all values as Values[item, step], sorts each item's window and
		/// writes the matrix. Returns false when the header cannot be read or created, or on any
		/// exception, which is also logged and shown in a message box.
		/// </summary>
		private bool ReadSaveSortedDfs0(string sPath, string sNameDfs0In, string sNameDfs0Out, int kT1, int kT2)
		{
			string sMessage;
			try{
				sMessage                        = "Reading input dfs0 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				toolStripProgressBar1.Value     = 10;
				System.Windows.Forms.Application.DoEvents();
				DFS0_2012r dfs0_In              = new DFS0_2012r();
				dfs0_In.FileName                = sNameDfs0In;
				dfs0_In.FilePath                = sPath;
				dfs0_In.ReadHeader(false);
				if(!dfs0_In.OkHeader){
					sMessage                    = "Input dfs0 file header could not be read.";
					_logfile.WriteLine(sMessage);
					toolStripStatusLabel1.Text  = sMessage;
					toolStripProgressBar1.Value = 0;
					return false;
				}

				// Create output file
				sMessage                        = "Creating output dfs0 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				toolStripProgressBar1.Value     = 10;
				System.Windows.Forms.Application.DoEvents();
				DFS0_2012r dfs0_Out             = new DFS0_2012r();
				dfs0_Out.Copy(dfs0_In);
				dfs0_Out.FileName               = sNameDfs0Out;
				// The time axis is trimmed only when the window is shorter than the file: for nT =
				// 10, kT1 = 2 and kT2 = 5 the output has 4 steps copied from T[2..5]; a full
				// window keeps the copied axis unchanged.
				if (kT2 - kT1 + 1 < dfs0_In.nT){
					dfs0_Out.nT                 = kT2 - kT1 + 1;
					dfs0_Out.T                  = Math1D.Copy(dfs0_In.T, kT1, kT2);
					_logfile.WriteLine("Time period reduced by user from " + dfs0_In.nT.ToString() + " to " + dfs0_Out.nT.ToString() + " time steps.");
					_logfile.WriteLine("  Time period considered is from " + dfs0_In.T[kT1].ToString(System.Globalization.CultureInfo.CurrentCulture) + " to " + dfs0_In.T[kT2].ToString(System.Globalization.CultureInfo.CurrentCulture));
				}
				// The empty output file must exist before WriteMatrix can store values in it.
				if(!dfs0_Out.CreateEmptyFile("Output from sorting "+dfs0_In.FileName, "Sort dfs files", 0, false)){
					sMessage                    = "Empty dfs0 file header could not be created.";
					_logfile.WriteLine(sMessage);
					toolStripStatusLabel1.Text  = sMessage;
					toolStripProgressBar1.Value = 0;
					return false;
				}

				//
				// Read original dfs0 file
				//
				sMessage                        = "Reading input dfs0 file ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;

				//
				// Read and sort grid point series
				//
				dfs0_In.ReadMatrix();
				toolStripProgressBar1.Value     = 40;
				System.Windows.Forms.Application.DoEvents();

				bool noDatastayAtMin = comboBox_NoData.SelectedIndex == 0;

				sMessage                        = "Sorting time series data ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;

				_logfile.WriteLine(" " + label_NoData.Text+" "+comboBox_NoData.GetItemText(comboBox_NoData.SelectedItem) + ".");

				// Sized to the window length, so output step iT holds input step iT + kT1.
				dfs0_Out.Values                 = new float[dfs0_Out.nI, dfs0_Out.nT];

				// Each item is sorted on its own, so the time stamps stay in place but values at
				// one step no longer belong to the same moment across items.
				for(int iI=0;iI<dfs0_In.nI;iI++){
					// Move values to array and replace NODATA by extreme value
					float[] aux = new float[dfs0_Out.nT];
					for(int iT=0;iT<dfs0_Out.nT;iT++){
						// NoData becomes float.MinValue or float.MaxValue so Array.Sort moves it
						// to the start or end. Example, "beginning": [3, NoData, 1] becomes [Min,
						// 3, 1], sorts to [Min, 1, 3] and is written as [NoData, 1, 3]; with "end"
						// it is written as [1, 3, NoData].
						if(dfs0_In.Values[iI,iT+kT1] == dfs0_In.NoDataValue) aux[iT] = noDatastayAtMin ? float.MinValue : float.MaxValue; else aux[iT] = dfs0_In.Values[iI,iT+kT1];
					}
					Array.Sort(aux);
					// Move value from array back to dfs0
					for(int iT=0;iT<dfs0_Out.nT;iT++){
						// Sentinels go back out as the output file's NoDataValue; any real value
						// equal to the chosen extreme is written as NoData too.
						if(noDatastayAtMin && aux[iT] == float.MinValue || !noDatastayAtMin && aux[iT] == float.MaxValue) dfs0_Out.Values[iI,iT] = dfs0_Out.NoDataValue;
						else dfs0_Out.Values[iI,iT] = aux[iT];
					}
				}
				toolStripProgressBar1.Value     = 70;
				System.Windows.Forms.Application.DoEvents();

				//
				// Save sorted values
				//
				sMessage                        = "Writing sorted dfs0 file ...";
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.Application.DoEvents();
				// The 1 passed here matches the single item named in the notice below when
				// OkFullFunctionality is false.
				dfs0_Out.WriteMatrix(_currentRegistration.OkFullFunctionality, 1, dfs0_Out.nT);
				toolStripProgressBar1.Value     = 100;
				System.Windows.Forms.Application.DoEvents();

				//
				// Close dfs0 files
				//
				dfs0_Out.Close();
				dfs0_In.Close();

				// The notice appears only when values could be dropped, i.e. without full
				// functionality and with more than one item.
				if(!_currentRegistration.OkFullFunctionality && dfs0_Out.nI > 1){
					System.Windows.Forms.MessageBox.Show("Only the first "+1.ToString("0")+" items were saved.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return true;

			}catch(Exception ex){
				sMessage                        = "Exception caught: " + ex.Message;
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		/// <summary>
		/// Sorts a dfs0 file directly with the generic DFS API (IDfsFile, DfsBuilder) over all time
		/// steps, with no time window. It detects from the first value whether data are double or
		/// float and stores everything in one matrix of that type. The new file gets an equidistant
		/// axis starting at 0 with a 1-second step instead of the input's time stamps. Returns
		/// okData, or false on exception.
		/// </summary>
		private bool ReadSaveSortedDfs0_old(string sPath, string sNameDfs0In, string sNameDfs0Out)
		{
			string sMessage;
			try{
				sMessage                    = "Reading input dfs0 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text  = sMessage;
				toolStripProgressBar1.Value = 10;
				System.Windows.Forms.Application.DoEvents();
				DHI.Generic.MikeZero.DFS.IDfsFile dfs0_In       = DHI.Generic.MikeZero.DFS.DfsFileFactory.DfsGenericOpen(System.IO.Path.Combine(sPath, sNameDfs0In));
				DHI.Generic.MikeZero.DFS.IDfsFileInfo FileInfo  = dfs0_In.FileInfo;
				int nT                      = FileInfo.TimeAxis.NumberOfTimeSteps;
				int nI                      = dfs0_In.ItemInfo.Count;

				// Create output file
				sMessage                    = "Creating output dfs0 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text  = sMessage;
				toolStripProgressBar1.Value = 20;
				System.Windows.Forms.Application.DoEvents();
				DHI.Generic.MikeZero.DFS.DfsFactory dfs0Factory = new DHI.Generic.MikeZero.DFS.DfsFactory();
				// Title is the input title plus " Sorted"; data type and item definitions are
				// copied from the input, the projection is left undefined.
				DHI.Generic.MikeZero.DFS.DfsBuilder builder     = DHI.Generic.MikeZero.DFS.DfsBuilder.Create(FileInfo.FileTitle + " Sorted", "Sort_dfs_files.exe", 1);

				// Type: Time-series
				builder.SetDataType(FileInfo.DataType);

				// Geographical projection.
				builder.SetGeographicalProjection(dfs0Factory.CreateProjectionUndefined());

				// Time axis
				builder.SetTemporalAxis(dfs0Factory.CreateTemporalEqTimeAxis(DHI.Generic.MikeZero.eumUnit.eumUsec, 0, 1));

				// Item statistics
				builder.SetItemStatisticsType(DHI.Generic.MikeZero.DFS.StatType.LargeStat);

				// Add item
				for(int i=0;i<nI;i++) builder.AddDynamicItem(dfs0_In.ItemInfo[i]);

				//
				// Create file
				//
				builder.CreateFile(System.IO.Path.Combine(sPath, sNameDfs0Out));
				// The output file handle comes from the builder only after CreateFile has written
				// the header.
				DHI.Generic.MikeZero.DFS.IDfsFile dfs0_Out  = builder.GetFile();
				DHI.Generic.MikeZero.DFS.IDfsFileInfo FileInfoOut = dfs0_Out.FileInfo;

				//
				// Get data in dfs0 file
				//
				sMessage                    = "Reading time series data ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text  = sMessage;
				toolStripProgressBar1.Value = 30;
				System.Windows.Forms.Application.DoEvents();
				// 1x1 placeholders; the real nI x nT matrix of the detected type replaces one of
				// them at the first read.
				double[,] dAux              = new double[1,1];
				float[,] fAux               = new float[1,1];
				bool okConversion           = false;
				bool okData                 = true;
				// ReadItemTimeStepNext returns items in file order, step by step with items inside
				// each step, so the loop nesting must keep this order for values to land in the
				// right [item, step] cell.
				for(int iT=0;iT<nT;iT++){
					for(int iI=0;iI<nI;iI++){
						if(okData){
							//Read time step from dfs0 file
							DHI.Generic.MikeZero.DFS.IDfsItemData dfs0Data  = dfs0_In.ReadItemTimeStepNext();

							//Convert dfs0 time-step values into vector values
							if(iT == 0 && iI == 0){
								// The element type of the first item at the first step decides
								// storage for the whole file: double sets okConversion, float
								// clears it, anything else stops further reads.
								Type oType  = dfs0Data.Data.GetType().GetElementType();
								if(oType == typeof(double)){
									okConversion = true;
									dAux        = new double[nI, nT];
									_logfile.WriteLine("Dfs0 data of type = double.");
								}else{
									if(oType == typeof(float)){
										okConversion = false;
										fAux        = new float[nI, nT];
										_logfile.WriteLine("Dfs0 data of type = float.");
									}else{
										sMessage    = "Dfs0 data of type = " + oType + " is not recognized";
										_logfile.WriteLine(sMessage);
										System.Windows.Forms.MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
										okData      = false;
									}
								}
							}
							if(okConversion){
								dAux[iI, iT]    = (double)dfs0Data.Data.GetValue(0);
							}else{
								fAux[iI, iT]    = (float)dfs0Data.Data.GetValue(0);
							}
						}
					}
				}
				toolStripProgressBar1.Value = 50;
				System.Windows.Forms.Application.DoEvents();

				if (okData){
					bool noDatastayAtMin = comboBox_NoData.SelectedIndex == 0;

					if(okConversion){
						sMessage                    = "Sorting time series data as double ...";
						_logfile.WriteLine(sMessage);
						toolStripStatusLabel1.Text  = sMessage;
						_logfile.WriteLine(" " + label_NoData.Text+" "+comboBox_NoData.GetItemText(comboBox_NoData.SelectedItem) + ".");
						for(int iI=0;iI<nI;iI++){
							// Move values to array and replace NODATA by extreme value
							double[] aux = new double[nT];
							for(int iT=0;iT<nT;iT++){
								// Same sentinel scheme as the dfs0 wrapper path, using the input's
								// double delete value as NoData.
								if(dAux[iI,iT] == FileInfo.DeleteValueDouble) aux[iT] = noDatastayAtMin ? double.MinValue : double.MaxValue; else aux[iT] = dAux[iI,iT];
							}
							Array.Sort(aux);
							// Move value from array back to time-varying variable
							for(int iT=0;iT<nT;iT++){
								if(noDatastayAtMin && aux[iT] == double.MinValue || !noDatastayAtMin && aux[iT] == double.MaxValue) dAux[iI,iT] = FileInfo.DeleteValueDouble;
								else dAux[iI,iT] = aux[iT];
							}
							// Sorting fills 50 to 70 percent: with nI = 4, after the second item
							// (iI = 1) the bar is at 50 + 20*2/4 = 60.
							toolStripProgressBar1.Value     = 50 + 20*(iI+1)/nI;
							System.Windows.Forms.Application.DoEvents();
						}

						//
						// Save sorted values
						//
						sMessage                    = "Writing time series data as double...";
						_logfile.WriteLine(sMessage);
						toolStripStatusLabel1.Text  = sMessage;
						double[] auxWrite       = new double[1];
						for(int iT=0;iT<nT;iT++){
							for(int iI=0;iI<nI;iI++){
								// Without full functionality only items below _nMaxFree_nI keep
								// values; the rest are written as the output's delete value. Input
								// delete values are mapped to the output file's own delete value.
								if(iI < _nMaxFree_nI || _currentRegistration.OkFullFunctionality){
									auxWrite[0] = dAux[iI,iT];
									if(auxWrite[0] == FileInfo.DeleteValueDouble) auxWrite[0] = FileInfoOut.DeleteValueDouble;
								}else{
									auxWrite[0] = FileInfoOut.DeleteValueDouble;
								}
								// Each call writes the next item slot in file order, so the loops
								// must stay time outer and item inner, as in reading; the 0 passed
								// is the time value.
								dfs0_Out.WriteItemTimeStepNext(0, auxWrite);
							}
							// Writing fills 70 to 100 percent in proportion to the time steps
							// written.
							toolStripProgressBar1.Value     = 70 + 30*(iT+1)/nT;
							System.Windows.Forms.Application.DoEvents();
						}
					}else{
						sMessage                    = "Sorting time series data as float ...";
						_logfile.WriteLine(sMessage);
						toolStripStatusLabel1.Text  = sMessage;
						_logfile.WriteLine(" " + label_NoData.Text+" "+comboBox_NoData.GetItemText(comboBox_NoData.SelectedItem) + ".");
						for(int iI=0;iI<nI;iI++){
							// Move values to array and replace NODATA by extreme value
							float[] aux = new float[nT];
							for(int iT=0;iT<nT;iT++){
								if(fAux[iI,iT] == FileInfo.DeleteValueFloat) aux[iT] = noDatastayAtMin ? float.MinValue : float.MaxValue; else aux[iT] = fAux[iI,iT];
							}
							Array.Sort(aux);
							// Move value from array back to time-varying variable
							for(int iT=0;iT<nT;iT++){
								fAux[iI,iT] = aux[iT];
								if(noDatastayAtMin && aux[iT] == float.MinValue || !noDatastayAtMin && aux[iT] == float.MaxValue) fAux[iI,iT] = FileInfo.DeleteValueFloat;
								else fAux[iI,iT] = aux[iT];
							}
							toolStripProgressBar1.Value     = 50 + 20*(iI+1)/nI;
							System.Windows.Forms.Application.DoEvents();
						}
						//
						// Save sorted values
						//
						sMessage                    = "Writing time series data as float ...";
						_logfile.WriteLine(sMessage);
						toolStripStatusLabel1.Text  = sMessage;
						float[] auxWrite        = new float[1];
						for(int iT=0;iT<nT;iT++){
							for(int iI=0;iI<nI;iI++){
								if(iI < _nMaxFree_nI || _currentRegistration.OkFullFunctionality){
									auxWrite[0] = fAux[iI,iT];
									if(auxWrite[0] == FileInfo.DeleteValueFloat)  auxWrite[0] = FileInfoOut.DeleteValueFloat;
								}else{
									auxWrite[0] = FileInfoOut.DeleteValueFloat;
								}
								dfs0_Out.WriteItemTimeStepNext(0, auxWrite);
							}
							toolStripProgressBar1.Value     = 70 + 30*(iT+1)/nT;
							System.Windows.Forms.Application.DoEvents();
						}
					}
				}

				//
				// Close dfs0 files
				//
				dfs0_Out.Close();
				dfs0_In.Close();

				// Reported only when data were read and items beyond the first were blanked.
				if(okData && (nI > 1 && !_currentRegistration.OkFullFunctionality)){
					sMessage                = "Only the first item in the output dfs0 file is populated.";
					string s                = sMessage + System.Environment.NewLine + "The original dfs0 file has " + nI.ToString("0")+ " items.";
					sMessage                = s;
					_logfile.WriteLine("Trial version: " + sMessage);
					System.Windows.Forms.MessageBox.Show(sMessage, "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return okData;
			}catch(Exception ex){
				sMessage                    = "Exception caught: " + ex.Message;
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion

		#region dfs2
		/// <summary>
		/// Sorts each grid cell's series of every dynamic item of a dfs2 file over steps kT1..kT2.
		/// Static items are copied unchanged first, then all dynamic values of the window are held
		/// in memory as value[step, item, y, x], sorted cell by cell and written back step by step.
		/// Memory grows as steps x items x nY x nX floats, e.g. 100 x 2 x 200 x 200 is 8,000,000
		/// floats, about 32 MB. Returns false on header failure or exception.
		/// </summary>
		private bool ReadSaveSortedDfs2(string sPath, string sNameDfs2In, string sNameDfs2Out, int kT1, int kT2)
		{
			string sMessage;
			try{
				sMessage                        = "Reading input dfs2 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				toolStripProgressBar1.Value     = 5;
				System.Windows.Forms.Application.DoEvents();
				DFS2_2012r dfs2_In              = new DFS2_2012r();
				dfs2_In.FileName                = sNameDfs2In;
				dfs2_In.FilePath                = sPath;
				dfs2_In.ReadHeader(false,false);
				if(!dfs2_In.OkHeader){
					sMessage                    = "Input dfs2 file header could not be read.";
					_logfile.WriteLine(sMessage);
					toolStripStatusLabel1.Text  = sMessage;
					toolStripProgressBar1.Value = 0;
					return false;
				}

				// Create output file
				sMessage                        = "Creating output dfs2 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				toolStripProgressBar1.Value     = 10;
				System.Windows.Forms.Application.DoEvents();
				DFS2_2012r dfs2_Out             = new DFS2_2012r();
				dfs2_Out.Copy(dfs2_In);
				dfs2_Out.FileName               = sNameDfs2Out;
				// Same window trimming as for dfs0: the output axis holds T[kT1..kT2] only when
				// that is shorter than the input.
				if (kT2 - kT1 + 1 < dfs2_In.nT){
					dfs2_Out.nT                 = kT2 - kT1 + 1;
					dfs2_Out.T                  = Math1D.Copy(dfs2_In.T, kT1, kT2);
					_logfile.WriteLine("Time period reduced by user from " + dfs2_In.nT.ToString() + " to " + dfs2_Out.nT.ToString() + " time steps.");
					_logfile.WriteLine("  Time period considered is from " + dfs2_In.T[kT1].ToString(System.Globalization.CultureInfo.CurrentCulture) + " to " + dfs2_In.T[kT2].ToString(System.Globalization.CultureInfo.CurrentCulture));
				}
				if(!dfs2_Out.CreateEmptyFile("Output from sorting "+dfs2_In.FileName, "Sort dfs files", 0, false, false)){
					sMessage                    = "Empty dfs2 file header could not be created.";
					_logfile.WriteLine(sMessage);
					toolStripStatusLabel1.Text  = sMessage;
					toolStripProgressBar1.Value = 0;
					return false;
				}

				//
				// Copy static items
				//
				for(int i=0;i<dfs2_In.nIs;i++){
					dfs2_In.kI                  = dfs2_In.nI + i;
					dfs2_In.ReadMatrix();
					dfs2_Out.kI                 = dfs2_In.kI;
					dfs2_Out.Values             = dfs2_In.Values;
					dfs2_Out.OkValues           = dfs2_In.OkValues;
					// Static grids pass through the same _nMaxFree_nXY limit as dynamic ones; a
					// failed read is logged and that item is skipped.
					if(dfs2_Out.OkValues) dfs2_Out.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree_nXY);
					else _logfile.WriteLine("Error reading static item #" + (i+1).ToString("0") + " => not saved in sorted file.");
				}


				// Reset dfs file in builder
				dfs2_Out.Dfs2File           = dfs2_Out.Builder.GetFile();

				//
				// Get data in dfs2 file
				//
				sMessage                        = "Reading input dfs2 file ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;

				//
				// Read and sort each grid point series
				//
				float[,,,] value                = new float[dfs2_Out.nT, dfs2_In.nI, dfs2_In.nY, dfs2_In.nX];

				// Find no data values and replace by extreme value
				bool noDatastayAtMin = comboBox_NoData.SelectedIndex == 0;

				for(int iT=0;iT<dfs2_Out.nT;iT++){
					// The window starts at the start combo's index, which equals kT1 in
					// single-file mode, the only mode that calls this method.
					dfs2_In.kT                  = iT + comboBox_DateTimeS.SelectedIndex;
					for(int iI=0;iI<dfs2_In.nI;iI++){
						dfs2_In.kI              = iI;
						// ReadMatrix loads item kI at step kT into Values[y, x], so kT and kI must
						// be set before each call.
						dfs2_In.ReadMatrix();
						for(int iY=0;iY<dfs2_In.nY;iY++){
							for(int iX=0;iX<dfs2_In.nX;iX++){
								// NoData becomes the chosen extreme so the sort moves it to the
								// start or end of each cell's series.
								if(dfs2_In.Values[iY,iX] == dfs2_In.NoDataValue){
									value[iT,iI,iY,iX] = noDatastayAtMin ? float.MinValue : float.MaxValue;
								}else value[iT,iI,iY,iX] = dfs2_In.Values[iY,iX];
							}
						}
					}
				}
				toolStripProgressBar1.Value     = 40;
				System.Windows.Forms.Application.DoEvents();

				sMessage                        = "Sorting time series data ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;

				_logfile.WriteLine(" " + label_NoData.Text+" "+comboBox_NoData.GetItemText(comboBox_NoData.SelectedItem) + ".");

				// Each cell of each item is sorted independently over time, so at one output step
				// neighbouring cells may hold values from different input times.
				for(int iI=0;iI<dfs2_Out.nI;iI++){
					for(int iY=0;iY<dfs2_Out.nY;iY++){
						for(int iX=0;iX<dfs2_Out.nX;iX++){
							// Move values to array
							float[] aux = new float[dfs2_Out.nT];
							for(int iT=0;iT<dfs2_Out.nT;iT++){
								aux[iT] = value[iT,iI,iY,iX];
							}
							Array.Sort(aux);
							// Move value from array back to dfs2
							for(int iT=0;iT<dfs2_Out.nT;iT++){
								// Sentinels at the ends of the sorted series go back out as the
								// output's NoDataValue.
								if(noDatastayAtMin && aux[iT] == float.MinValue || !noDatastayAtMin && aux[iT] == float.MaxValue) value[iT,iI,iY,iX] = dfs2_Out.NoDataValue;
								else value[iT,iI,iY,iX] = aux[iT];
							}
						}
					}
				}
				toolStripProgressBar1.Value     = 70;
				System.Windows.Forms.Application.DoEvents();

				//
				// Save dfs2 file ready
				//
				sMessage                        = "Writing sorted dfs2 file ...";
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.Application.DoEvents();
				// One nY x nX buffer is reused: for each step and item it is refilled from the 4D
				// array and written at the kT and kI set just before WriteMatrix.
				dfs2_Out.Values                 = new float[dfs2_Out.nY, dfs2_Out.nX];
				dfs2_Out.OkValues               = true;
				for(int iT=0;iT<dfs2_Out.nT;iT++){
					dfs2_Out.kT                 = iT;
					for(int iI=0;iI<dfs2_Out.nI;iI++){
						dfs2_Out.kI             = iI;
						for(int iY=0;iY<dfs2_Out.nY;iY++){
							for(int iX=0;iX<dfs2_Out.nX;iX++){
								dfs2_Out.Values[iY,iX] = value[iT,iI,iY,iX];
							}
						}
						dfs2_Out.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree_nXY);
					}
				}
				toolStripProgressBar1.Value     = 100;
				System.Windows.Forms.Application.DoEvents();

				dfs2_In.Close();
				dfs2_Out.Close();
				// The notice appears when either grid dimension exceeds 50 and full functionality
				// is off.
				if(!_currentRegistration.OkFullFunctionality && (dfs2_Out.nX > _nMaxFree_nXY || dfs2_Out.nY > _nMaxFree_nXY))
					System.Windows.Forms.MessageBox.Show("Only the first "+_nMaxFree_nXY.ToString("0")+"x"+_nMaxFree_nXY.ToString("0")+" values were saved.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}catch(Exception ex){
				sMessage                        = "Exception caught: " + ex.Message;
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The progress bar is cleared on failure so a half-filled bar is not left showing.
				toolStripProgressBar1.Value     = 0;
				return false;
			}
		}
		#endregion

		#region dfs3
		/// <summary>
		/// Same procedure as ReadSaveSortedDfs2 with a vertical layer dimension: static items are
		/// copied first, then the window is held as value[step, item, z, y, x] through Values3,
		/// each cell's series is sorted and the file is written step by step. Memory is steps x
		/// items x nZ x nY x nX floats. Returns false on header failure or exception.
		/// </summary>
		private bool ReadSaveSortedDfs3(string sPath, string sNameDfs3In, string sNameDfs3Out, int kT1, int kT2)
		{
			string sMessage;
			try{
				sMessage                        = "Reading input dfs3 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				toolStripProgressBar1.Value     = 5;
				System.Windows.Forms.Application.DoEvents();
				DFS3_2012r dfs3_In              = new DFS3_2012r();
				dfs3_In.FileName                = sNameDfs3In;
				dfs3_In.FilePath                = sPath;
				dfs3_In.ReadHeader(false,false);
				if(!dfs3_In.OkHeader){
					sMessage                    = "Input dfs3 file header could not be read.";
					_logfile.WriteLine(sMessage);
					toolStripStatusLabel1.Text  = sMessage;
					toolStripProgressBar1.Value = 0;
					return false;
				}

				// Create output file
				sMessage                        = "Creating output dfs3 file header ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;
				toolStripProgressBar1.Value     = 10;
				System.Windows.Forms.Application.DoEvents();
				DFS3_2012r dfs3_Out             = new DFS3_2012r();
				dfs3_Out.Copy(dfs3_In);
				dfs3_Out.FileName               = sNameDfs3Out;
				if (kT2 - kT1 + 1 < dfs3_In.nT){
					dfs3_Out.nT                 = kT2 - kT1 + 1;
					dfs3_Out.T                  = Math1D.Copy(dfs3_In.T, kT1, kT2);
					_logfile.WriteLine("Time period reduced by user from " + dfs3_In.nT.ToString() + " to " + dfs3_Out.nT.ToString() + " time steps.");
					_logfile.WriteLine("  Time period considered is from " + dfs3_In.T[kT1].ToString(System.Globalization.CultureInfo.CurrentCulture) + " to " + dfs3_In.T[kT2].ToString(System.Globalization.CultureInfo.CurrentCulture));
				}
				if(!dfs3_Out.CreateEmptyFile("Output from sorting "+dfs3_In.FileName, "Sort dfs files", 0, false, false)){
					sMessage                    = "Empty dfs3 file header could not be created.";
					_logfile.WriteLine(sMessage);
					toolStripStatusLabel1.Text  = sMessage;
					toolStripProgressBar1.Value = 0;
					return false;
				}

				//
				// Copy static items
				//
				for(int i=0;i<dfs3_In.nIs;i++){
					// Static items follow the dynamic ones in numbering, so static item i is read
					// at kI = nI + i.
					dfs3_In.kI                  = dfs3_In.nI + i;
					dfs3_In.ReadMatrix();
					dfs3_Out.kI                 = dfs3_In.kI;
					dfs3_Out.Values             = dfs3_In.Values;
					dfs3_Out.OkValues           = dfs3_In.OkValues;
					if(dfs3_Out.OkValues) dfs3_Out.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree_nXY);
					else _logfile.WriteLine("Error reading static item #" + (i+1).ToString("0") + " => not saved in sorted file.");
				}

				// Reset dfs file in builder
				dfs3_Out.Dfs3File               = dfs3_Out.Builder.GetFile();

				//
				// Get data in dfs3 file
				//
				sMessage                        = "Reading input dfs3 file ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;

				//
				// Read and sort each grid point series
				//
				float[,,,,] value               = new float[dfs3_Out.nT, dfs3_In.nI, dfs3_In.nZ, dfs3_In.nY, dfs3_In.nX];

				// Find no data values and replace by extreme value
				bool noDatastayAtMin = comboBox_NoData.SelectedIndex == 0;

				// Reads the window starting at the start combo's index, one 3D grid per step and
				// item.
				for(int iT=0;iT<dfs3_Out.nT;iT++){
					dfs3_In.kT                  = iT + comboBox_DateTimeS.SelectedIndex;
					for(int iI=0;iI<dfs3_In.nI;iI++){
						dfs3_In.kI              = iI;
						dfs3_In.ReadMatrix();
						for(int iZ=0;iZ<dfs3_In.nZ;iZ++){
							for(int iY=0;iY<dfs3_In.nY;iY++){
								for(int iX=0;iX<dfs3_In.nX;iX++){
									// NoData becomes the chosen extreme so it sorts to the start
									// or end.
									if(dfs3_In.Values3[iZ,iY,iX] == dfs3_In.NoDataValue){
										value[iT,iI,iZ,iY,iX]   = noDatastayAtMin ? float.MinValue : float.MaxValue;
									}else value[iT,iI,iZ,iY,iX] = dfs3_In.Values3[iZ,iY,iX];
								}
							}
						}
					}
				}
				toolStripProgressBar1.Value     = 40;
				System.Windows.Forms.Application.DoEvents();

				sMessage                        = "Sorting time series data ...";
				_logfile.WriteLine(sMessage);
				toolStripStatusLabel1.Text      = sMessage;

				_logfile.WriteLine(" " + label_NoData.Text+" " + comboBox_NoData.GetItemText(comboBox_NoData.SelectedItem) + ".");

				// Every (item, z, y, x) cell is sorted on its own over the window's time steps.
				for(int iI=0;iI<dfs3_Out.nI;iI++){
					for(int iZ=0;iZ<dfs3_Out.nZ;iZ++){
						for(int iY=0;iY<dfs3_Out.nY;iY++){
							for(int iX=0;iX<dfs3_Out.nX;iX++){
								// Move values to array
								float[] aux = new float[dfs3_Out.nT];
								for(int iT=0;iT<dfs3_Out.nT;iT++){
									aux[iT] = value[iT,iI,iZ,iY,iX];
								}
								Array.Sort(aux);
								// Move value from array back to dfs3
								for(int iT=0;iT<dfs3_Out.nT;iT++){
									// Sentinels are turned back into the output's NoDataValue.
									if(noDatastayAtMin && aux[iT] == float.MinValue || !noDatastayAtMin && aux[iT] == float.MaxValue) value[iT,iI,iZ,iY,iX] = dfs3_Out.NoDataValue;
									else value[iT,iI,iZ,iY,iX] = aux[iT];
								}
							}
						}
					}
				}
				toolStripProgressBar1.Value     = 70;
				System.Windows.Forms.Application.DoEvents();

				//
				// Save dfs3 file ready
				//
				sMessage                        = "Writing sorted dfs3 file ...";
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.Application.DoEvents();
				// One nZ x nY x nX buffer is reused for each step and item before WriteMatrix.
				dfs3_Out.Values3                = new float[dfs3_Out.nZ, dfs3_Out.nY, dfs3_Out.nX];
				dfs3_Out.OkValues3              = true;
				for(int iT=0;iT<dfs3_Out.nT;iT++){
					dfs3_Out.kT                 = iT;
					for(int iI=0;iI<dfs3_Out.nI;iI++){
						dfs3_Out.kI             = iI;
						for(int iZ=0;iZ<dfs3_Out.nZ;iZ++){
							for(int iY=0;iY<dfs3_Out.nY;iY++){
								for(int iX=0;iX<dfs3_Out.nX;iX++){
									dfs3_Out.Values3[iZ,iY,iX] = value[iT,iI,iZ,iY,iX];
								}
							}
						}
						dfs3_Out.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree_nXY);
					}
				}
				toolStripProgressBar1.Value     = 100;
				System.Windows.Forms.Application.DoEvents();

				dfs3_In.Close();
				dfs3_Out.Close();
				// Only nX and nY are checked against the grid limit for the notice; nZ is not part
				// of this test.
				if(!_currentRegistration.OkFullFunctionality && (dfs3_Out.nX > _nMaxFree_nXY || dfs3_Out.nY > _nMaxFree_nXY))
					System.Windows.Forms.MessageBox.Show("Only the first "+_nMaxFree_nXY.ToString("0")+"x"+_nMaxFree_nXY.ToString("0")+" values were saved.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}catch(Exception ex){
				sMessage                        = "Exception caught: " + ex.Message;
				_logfile.WriteLine(sMessage);
				System.Windows.Forms.MessageBox.Show(sMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				toolStripProgressBar1.Value     = 0;
				return false;
			}
		}
		#endregion

		/// <summary>
		/// When the user picks another directory, the file name is cleared and the file dialog
		/// opens there; code-made selections are ignored through _okChanging.
		/// </summary>
		private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!_okChanging){
				textBox_NameDfs.Text            = "";
				button_FileDfs_Click(null,null);
			}
		}
		/// <summary>
		/// Keeps start at or before end: moving start from 3 to 5 while end is 3 sets end to 5.
		/// That change raises the end handler, which finds end &gt;= start and leaves it alone.
		/// </summary>
		private void comboBox_DateTimeS_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!_okChanging){
				if(comboBox_DateTimeS.SelectedIndex > comboBox_DateTimeE.SelectedIndex){
					comboBox_DateTimeE.SelectedIndex = comboBox_DateTimeS.SelectedIndex;
				}
			}
		}

		/// <summary>
		/// Mirror of the start rule: moving end before start pulls start back to the same step.
		/// </summary>
		private void comboBox_DateTimeE_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!_okChanging){
				if(comboBox_DateTimeE.SelectedIndex < comboBox_DateTimeS.SelectedIndex){
					comboBox_DateTimeS.SelectedIndex = comboBox_DateTimeE.SelectedIndex;
				}
			}
		}
		#endregion

		/// <summary>
		/// Closes the log and records usage once, when the window closes.
		/// </summary>
		private void FormSort_dfs_files_FormClosing(object sender, FormClosingEventArgs e)
		{
			_logfile.Close(false);
			_UT.Record();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees designer components only on explicit disposal, not on finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSort_dfs_files_2012));
			this.groupBox_Dfs_file = new System.Windows.Forms.GroupBox();
			this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
			this.label_NameDfs = new System.Windows.Forms.Label();
			this.label_PathDfs = new System.Windows.Forms.Label();
			this.button_FileDfs = new System.Windows.Forms.Button();
			this.textBox_NameDfs = new System.Windows.Forms.TextBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog_FileDfs = new System.Windows.Forms.OpenFileDialog();
			this.label_NoData = new System.Windows.Forms.Label();
			this.groupBox_Options = new System.Windows.Forms.GroupBox();
			this.checkBox_otherFiles = new System.Windows.Forms.CheckBox();
			this.comboBox_NoData = new System.Windows.Forms.ComboBox();
			this.button_Execute = new System.Windows.Forms.Button();
			this.groupBox_InputDataPeriod = new System.Windows.Forms.GroupBox();
			this.comboBox_DateTimeE = new System.Windows.Forms.ComboBox();
			this.label_DateTimeE = new System.Windows.Forms.Label();
			this.comboBox_DateTimeS = new System.Windows.Forms.ComboBox();
			this.label_DateTimeS = new System.Windows.Forms.Label();
			this.groupBox_Dfs_file.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.groupBox_Options.SuspendLayout();
			this.groupBox_InputDataPeriod.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Dfs_file
			// 
			this.groupBox_Dfs_file.Controls.Add(this.comboBox_PathIn);
			this.groupBox_Dfs_file.Controls.Add(this.label_NameDfs);
			this.groupBox_Dfs_file.Controls.Add(this.label_PathDfs);
			this.groupBox_Dfs_file.Controls.Add(this.button_FileDfs);
			this.groupBox_Dfs_file.Controls.Add(this.textBox_NameDfs);
			this.groupBox_Dfs_file.Location = new System.Drawing.Point(8, 38);
			this.groupBox_Dfs_file.Name = "groupBox_Dfs_file";
			this.groupBox_Dfs_file.Size = new System.Drawing.Size(535, 87);
			this.groupBox_Dfs_file.TabIndex = 1;
			this.groupBox_Dfs_file.TabStop = false;
			this.groupBox_Dfs_file.Text = "Dfs file to process";
			// 
			// comboBox_PathIn
			// 
			this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PathIn.FormattingEnabled = true;
			this.comboBox_PathIn.Location = new System.Drawing.Point(47, 50);
			this.comboBox_PathIn.MaxDropDownItems = 4;
			this.comboBox_PathIn.Name = "comboBox_PathIn";
			this.comboBox_PathIn.Size = new System.Drawing.Size(482, 21);
			this.comboBox_PathIn.TabIndex = 3;
			this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
			// 
			// label_NameDfs
			// 
			this.label_NameDfs.AutoSize = true;
			this.label_NameDfs.Location = new System.Drawing.Point(9, 23);
			this.label_NameDfs.Name = "label_NameDfs";
			this.label_NameDfs.Size = new System.Drawing.Size(55, 13);
			this.label_NameDfs.TabIndex = 21;
			this.label_NameDfs.Text = "File name:";
			// 
			// label_PathDfs
			// 
			this.label_PathDfs.AutoSize = true;
			this.label_PathDfs.Location = new System.Drawing.Point(9, 55);
			this.label_PathDfs.Name = "label_PathDfs";
			this.label_PathDfs.Size = new System.Drawing.Size(32, 13);
			this.label_PathDfs.TabIndex = 20;
			this.label_PathDfs.Text = "Path:";
			// 
			// button_FileDfs
			// 
			this.button_FileDfs.Location = new System.Drawing.Point(492, 18);
			this.button_FileDfs.Name = "button_FileDfs";
			this.button_FileDfs.Size = new System.Drawing.Size(37, 22);
			this.button_FileDfs.TabIndex = 2;
			this.button_FileDfs.Text = "...";
			this.button_FileDfs.UseVisualStyleBackColor = true;
			this.button_FileDfs.Click += new System.EventHandler(this.button_FileDfs_Click);
			// 
			// textBox_NameDfs
			// 
			this.textBox_NameDfs.Location = new System.Drawing.Point(70, 19);
			this.textBox_NameDfs.Name = "textBox_NameDfs";
			this.textBox_NameDfs.ReadOnly = true;
			this.textBox_NameDfs.Size = new System.Drawing.Size(416, 20);
			this.textBox_NameDfs.TabIndex = 1;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aboutToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(550, 24);
			this.menuStrip1.TabIndex = 34;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProgressBar1,
			this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 280);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(550, 22);
			this.statusStrip1.TabIndex = 35;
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
			// openFileDialog_FileDfs
			// 
			this.openFileDialog_FileDfs.DefaultExt = "*.dfs2";
			this.openFileDialog_FileDfs.FileName = "*.dfs2";
			this.openFileDialog_FileDfs.Filter = "dfs0 file|*.dfs0|dfs2 file|*.dfs2|dfs3 file|*.dfs3";
			this.openFileDialog_FileDfs.Title = "Time-varying dfs file";
			// 
			// label_NoData
			// 
			this.label_NoData.AutoSize = true;
			this.label_NoData.Location = new System.Drawing.Point(9, 28);
			this.label_NoData.Name = "label_NoData";
			this.label_NoData.Size = new System.Drawing.Size(153, 13);
			this.label_NoData.TabIndex = 38;
			this.label_NoData.Text = "No Data values are kept at the";
			// 
			// groupBox_Options
			// 
			this.groupBox_Options.Controls.Add(this.checkBox_otherFiles);
			this.groupBox_Options.Controls.Add(this.comboBox_NoData);
			this.groupBox_Options.Controls.Add(this.label_NoData);
			this.groupBox_Options.Location = new System.Drawing.Point(8, 186);
			this.groupBox_Options.Name = "groupBox_Options";
			this.groupBox_Options.Size = new System.Drawing.Size(266, 85);
			this.groupBox_Options.TabIndex = 3;
			this.groupBox_Options.TabStop = false;
			this.groupBox_Options.Text = "Other Options";
			// 
			// checkBox_otherFiles
			// 
			this.checkBox_otherFiles.AutoSize = true;
			this.checkBox_otherFiles.Location = new System.Drawing.Point(12, 56);
			this.checkBox_otherFiles.Name = "checkBox_otherFiles";
			this.checkBox_otherFiles.Size = new System.Drawing.Size(216, 17);
			this.checkBox_otherFiles.TabIndex = 2;
			this.checkBox_otherFiles.Text = "Sort other dfs0 files in the same directory";
			this.checkBox_otherFiles.UseVisualStyleBackColor = true;
			this.checkBox_otherFiles.Visible = false;
			// 
			// comboBox_NoData
			// 
			this.comboBox_NoData.AutoCompleteCustomSource.AddRange(new string[] {
			"beginning",
			"end"});
			this.comboBox_NoData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_NoData.FormattingEnabled = true;
			this.comboBox_NoData.Items.AddRange(new object[] {
			"beginning",
			"end"});
			this.comboBox_NoData.Location = new System.Drawing.Point(168, 25);
			this.comboBox_NoData.Name = "comboBox_NoData";
			this.comboBox_NoData.Size = new System.Drawing.Size(86, 21);
			this.comboBox_NoData.TabIndex = 1;
			// 
			// button_Execute
			// 
			this.button_Execute.Enabled = false;
			this.button_Execute.Location = new System.Drawing.Point(428, 236);
			this.button_Execute.Name = "button_Execute";
			this.button_Execute.Size = new System.Drawing.Size(82, 26);
			this.button_Execute.TabIndex = 4;
			this.button_Execute.Text = "Execute";
			this.button_Execute.UseVisualStyleBackColor = true;
			this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
			// 
			// groupBox_InputDataPeriod
			// 
			this.groupBox_InputDataPeriod.Controls.Add(this.comboBox_DateTimeE);
			this.groupBox_InputDataPeriod.Controls.Add(this.label_DateTimeE);
			this.groupBox_InputDataPeriod.Controls.Add(this.comboBox_DateTimeS);
			this.groupBox_InputDataPeriod.Controls.Add(this.label_DateTimeS);
			this.groupBox_InputDataPeriod.Location = new System.Drawing.Point(8, 131);
			this.groupBox_InputDataPeriod.Name = "groupBox_InputDataPeriod";
			this.groupBox_InputDataPeriod.Size = new System.Drawing.Size(535, 49);
			this.groupBox_InputDataPeriod.TabIndex = 2;
			this.groupBox_InputDataPeriod.TabStop = false;
			this.groupBox_InputDataPeriod.Text = "Input data period to be used";
			// 
			// comboBox_DateTimeE
			// 
			this.comboBox_DateTimeE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DateTimeE.FormattingEnabled = true;
			this.comboBox_DateTimeE.Location = new System.Drawing.Point(337, 19);
			this.comboBox_DateTimeE.MaxDropDownItems = 1;
			this.comboBox_DateTimeE.Name = "comboBox_DateTimeE";
			this.comboBox_DateTimeE.Size = new System.Drawing.Size(184, 21);
			this.comboBox_DateTimeE.TabIndex = 2;
			this.comboBox_DateTimeE.SelectedIndexChanged += new System.EventHandler(this.comboBox_DateTimeE_SelectedIndexChanged);
			// 
			// label_DateTimeE
			// 
			this.label_DateTimeE.AutoSize = true;
			this.label_DateTimeE.Location = new System.Drawing.Point(302, 23);
			this.label_DateTimeE.Name = "label_DateTimeE";
			this.label_DateTimeE.Size = new System.Drawing.Size(29, 13);
			this.label_DateTimeE.TabIndex = 42;
			this.label_DateTimeE.Text = "End:";
			// 
			// comboBox_DateTimeS
			// 
			this.comboBox_DateTimeS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DateTimeS.FormattingEnabled = true;
			this.comboBox_DateTimeS.Location = new System.Drawing.Point(106, 19);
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
			this.label_DateTimeS.Size = new System.Drawing.Size(92, 13);
			this.label_DateTimeS.TabIndex = 0;
			this.label_DateTimeS.Text = "Date / Time Start:";
			// 
			// FormSort_dfs_files
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(550, 302);
			this.Controls.Add(this.groupBox_InputDataPeriod);
			this.Controls.Add(this.button_Execute);
			this.Controls.Add(this.groupBox_Options);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.groupBox_Dfs_file);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(566, 341);
			this.MinimumSize = new System.Drawing.Size(566, 341);
			this.Name = "FormSort_dfs_files";
			this.Text = "Sort time-varying values in dfs files ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSort_dfs_files_FormClosing);
			this.groupBox_Dfs_file.ResumeLayout(false);
			this.groupBox_Dfs_file.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.groupBox_Options.ResumeLayout(false);
			this.groupBox_Options.PerformLayout();
			this.groupBox_InputDataPeriod.ResumeLayout(false);
			this.groupBox_InputDataPeriod.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
