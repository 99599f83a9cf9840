/*
 * Windows form that takes a point shape file, builds Thiessen polygons and Delaunay triangles from
 * its points, and writes each set to a new polygon shape file. button_ShpFileIn_Click picks the
 * input and enables the create button only for a point-type file; a change of selection in the
 * path combo box re-runs that handler. button_createThPoly_Click reads the coordinates and removes
 * near-duplicate points within the precision tolerance. It then maps each kept point back to its
 * source record, computes the polygons in batches while driving the progress bar, and hands the
 * results to the two writer methods. Every step appends to one shared log, which is displayed
 * after a run and closed with the form. Unless the registration grants full functionality, each
 * output file gets only _nMaxFree records.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvnoMex
{

public class FormThiessen_Polygons : Form
{
	/// <summary>
	/// Number of records the writer methods add when _currentRegistration.OkFullFunctionality is
	/// false; any further record only sets the trial notification flag.
	/// </summary>
	private const int _nMaxFree=1;

	private FilePathList _pathList;
	/// <summary>
	/// Set while code refills the path combo box, so the SelectedIndexChanged it triggers does not
	/// clear the file name and reopen the dialog.
	/// </summary>
	private bool _okChanging;
	private Registration _currentRegistration;
	private UsageTracking _UT;
	private Log _logfile;

	private System.Windows.Forms.MenuStrip menuStrip1;
	private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
	private System.Windows.Forms.StatusStrip statusStrip1;
	private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
	private System.Windows.Forms.OpenFileDialog openFileDialog_ShpFileIn;
	private System.Windows.Forms.Button button_createThPoly;
	private System.Windows.Forms.GroupBox groupBox_ShpIn;
	private System.Windows.Forms.Label label_ShpPathIn;
	private System.Windows.Forms.TextBox textBox_ShpNameIn;
	private System.Windows.Forms.Button button_ShpFileIn;
	private System.Windows.Forms.Label label_ShpNameIn;
	private System.Windows.Forms.GroupBox groupBox_Options;
	private System.Windows.Forms.Label label_ZoomFactor;
	private System.Windows.Forms.NumericUpDown numericUpDown_ZoomFactor;
	private System.Windows.Forms.TextBox textBox_PresXY;
	private System.Windows.Forms.Label label_PresXY;
	private System.Windows.Forms.ComboBox comboBox_ShpPathIn;
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// The registration must be built and given FilePath[2] before UsageTracking is created,
	/// because the tracker takes its MAC address, tool name and that path. The combo box is filled
	/// while _okChanging is still true.
	/// </summary>
	public FormThiessen_Polygons()
	{
		this.InitializeComponent();
		_okChanging = true;
		this.ActiveControl = button_ShpFileIn;
		button_createThPoly.Enabled = false;
		_currentRegistration = new Registration("Thiessen_Polygons");
		// Slot 0 holds the executable directory, slot 1 the directory of the last chosen input
		// file, and slot 2 the toolbox path.
		_currentRegistration.FilePath = new string[3];
		_currentRegistration.FilePath[0] = Path.GetDirectoryName(
			                               Application.ExecutablePath);
		_currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();
		_UT = new UsageTracking(_currentRegistration.MacAddress,
			              _currentRegistration.ToolName[0],
			              _currentRegistration.FilePath[2]);
		_currentRegistration.VerifyCodeInFile();
		_logfile = new Log();
		toolStripProgressBar1.Maximum = 100;
		toolStripProgressBar1.Value = 0;
		_pathList = new FilePathList();
		this.updateComboBox_Path(_currentRegistration.FilePath[2]);
		_okChanging = false;
	}

	private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
	{
        _currentRegistration.VerifyCodeInFile();
        FormAbout formAbout = new FormAbout(_currentRegistration,
               "Tool to create Thiessen Polygons from a point shape file");
        formAbout.ShowDialog();
	}

	/// <summary>
	/// Rebuilds the combo box from the list FilePathList returns for filePath and selects entry 0.
	/// An empty list leaves the box empty with SelectedIndex -1, which makes the file dialog fall
	/// back to FilePath[2].
	/// </summary>
	private void updateComboBox_Path(string filePath)
	{
		comboBox_ShpPathIn.Items.Clear();
		string[] paths = _pathList.updatePathList(filePath);
		if (paths.Length>0)
		{
			comboBox_ShpPathIn.Items.AddRange(_pathList.updatePathList(filePath));
			if (_pathList.maxWidth>0)
				comboBox_ShpPathIn.DropDownWidth=_pathList.maxWidth;	
			comboBox_ShpPathIn.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// Lets the user choose a shape file, then opens it once to check that its geometry is a point
	/// type and that it has at least one record. The result sets the status text, a log line and
	/// whether the create button is enabled.
	/// </summary>
	private void button_ShpFileIn_Click(object sender, EventArgs e)
	{
		string path,message,geometryType;
		int nRecords;
		bool okShpCurve=false;
		EGIS.ShapeFileLib.ShapeFile shpFileIn;
		_okChanging = true;
        toolStripProgressBar1.Value = 0;
		if (comboBox_ShpPathIn.SelectedIndex>=0 &&
			comboBox_ShpPathIn.Items.Count>0)
		{
		    openFileDialog_ShpFileIn.InitialDirectory =
		       comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
		}
	    else if (_currentRegistration.FilePath[2]!=null)
	    {
			openFileDialog_ShpFileIn.InitialDirectory =
			   _currentRegistration.FilePath[2];
	    }
		// A name already in the text box preselects that file; otherwise the dialog opens with the
		// *.shp pattern.
		openFileDialog_ShpFileIn.FileName = textBox_ShpNameIn.Text.Length>0 ? textBox_ShpNameIn.Text : "*.shp";
		toolStripStatusLabel1.Text = "Opening shape file ...";			
		openFileDialog_ShpFileIn.DefaultExt = ".shp";
		if (openFileDialog_ShpFileIn.ShowDialog()!=DialogResult.Cancel)
		{
			textBox_ShpNameIn.Text = Path.GetFileName(openFileDialog_ShpFileIn.FileName);;
			path=Path.GetDirectoryName(openFileDialog_ShpFileIn.FileName);
			_currentRegistration.FilePath[1] = path;
			// The log is opened in the input file's directory under the shape file's name, so each
			// chosen file gets its own log.
			_logfile.Open(path,textBox_ShpNameIn.Text,
			              "Log file created by Thiessen_Polygon.exe");
			_logfile.WriteLine(label_ShpNameIn.Text+textBox_ShpNameIn.Text);
			_logfile.WriteLine(label_ShpPathIn.Text+path);
			try
			{
				_logfile.WriteLine("Verifying shape file ...");
				shpFileIn = new EGIS.ShapeFileLib.ShapeFile(openFileDialog_ShpFileIn.FileName);
				geometryType = shpFileIn.ShapeType.ToString();
				// The type is matched by its enum name, so only Point, PointZ and PointM are
				// accepted; any other type, including multipoint, goes to the wrong-type branch.
				okShpCurve =  geometryType.Equals("Point",StringComparison.OrdinalIgnoreCase) ||
						  geometryType.Equals("PointZ",StringComparison.OrdinalIgnoreCase) ||
						  geometryType.Equals("PointM",StringComparison.OrdinalIgnoreCase);
				if (okShpCurve)
				{
					nRecords=shpFileIn.RecordCount;
					// An empty point file still leaves okShpCurve true, so the create button
					// becomes enabled; the run then does nothing because GetPointShapeFileXY
					// returns no points.
					if (nRecords>0)
					{
						message="Point shape file with "+nRecords.ToString("0")+" points.";
					}
					else
					{
						MessageBox.Show("Point shape file seems to be empty. "+
						       Environment.NewLine+"Please select a Point shape file.",
						        "Error Message",MessageBoxButtons.OK,
						        MessageBoxIcon.Error);
						message="Empty point shape file.";
					}
				}
				else
				{
					MessageBox.Show("Shape file of type: "+geometryType+"."+
					    Environment.NewLine+"Please select a Point shape file.",
					    "Error Message",MessageBoxButtons.OK,MessageBoxIcon.Error);
					message="Shape file of wrong type.";
				}
				shpFileIn.Close();
			}
			catch
			{
				// Any failure while opening or reading the file disables the create button.
				okShpCurve = false;
				MessageBox.Show("Unable to open shape file",
				    "Error Message",MessageBoxButtons.OK,MessageBoxIcon.Error);
				message="Unable to open shape file.";
			}
			toolStripStatusLabel1.Text = message;
			_logfile.WriteLine(message);
			button_createThPoly.Enabled = okShpCurve;
			// Puts the new directory into the path list and selects entry 0, which the later
			// writer methods use as the output directory.
			this.updateComboBox_Path(path);
		}
		else
		{
			toolStripStatusLabel1.Text = "";
			// On cancel, an earlier selection stays usable if its name is still in the text box.
			button_createThPoly.Enabled = textBox_ShpNameIn.Text.Length>0;
		}
		_okChanging = false;
	}

	/// <summary>
	/// Runs the whole computation. The form is disabled for the duration, and Application.DoEvents
	/// inside the batch loop keeps the window repainting.
	/// </summary>
	private void button_createThPoly_Click(object sender, EventArgs e)
	{
		String message;
		EGIS.ShapeFileLib.PointD[] PointD;
		PointL[] TPO,PointL;
		PointL[][] TPJ;
		TriangleL[] TC;

		double zoomFactor,precXY=0;

		int i,i2,n;
		int[] KK;

		this.Enabled=false;
		PointD = this.GetPointShapeFileXY();
		if (PointD.Length>0)
		{
			// Zoom is held at no less than 0.1; the designer default is 1.
			zoomFactor = (double)numericUpDown_ZoomFactor.Value;
			if (zoomFactor<0.1)
				zoomFactor = 0.1;
			// Text that fails to parse, or a value of zero or below, becomes 1e-10. The value is
			// written back in a fixed format, so "1E-10" shows as "1.0e-10".
			if (!Math0D.TryParse(textBox_PresXY.Text,1e-10,out precXY) ||
			     precXY<=0)
				precXY = 1e-10;
			textBox_PresXY.Text = precXY.ToString("0.0e+00");
			PointL = this.PointD2PointL(PointD);
			PointD=null;
            message = "Finding Thiessen Polygons ...";	 
            _logfile.WriteLine(message);
			toolStripStatusLabel1.Text = message;			
			TPO = PointL1D.DeletePoints(PointL,precXY);
			if (TPO.Length<PointL.Length)
				_logfile.WriteLine((PointL.Length - TPO.Length).ToString()+
				        " duplicated points found and removed.");
			else
			    _logfile.WriteLine("No duplicated points found.");
			if (precXY<=1e-10)
				precXY = 1e-10;
			// KK[i] is the source record index of kept point i. The search starts at i and runs
			// until it finds a point equal within precXY. If none matches, it stops at
			// PointL.Length, which create_ThiessenPolygonShapeFile treats as having no attributes.
			KK = new int[TPO.Length];
			for (i=0;i<TPO.Length;i++)
			{
				KK[i]=i;
				while (KK[i]<PointL.Length && !TPO[i].Equal(PointL[KK[i]],precXY))
					KK[i]++;
			}
			PointL=null;
			TPJ = new PointL[TPO.Length][];
			n = TPO.Length;
			// With 100 points or fewer, everything runs in one batch. Beyond that, the batch size
			// shrinks steeply: 200 points gives 200 / 2^3.2 ≈ 21.8, truncated to 21. 1000 points
			// gives 1000 / 10^3.2 ≈ 0.63, which truncates to 0 and is raised to 1.
			if (TPO.Length>100)
			{
				n = (int)(TPO.Length/Math.Pow(TPO.Length / 100.0,3.2));
				if (n<1)
					n = 1;
			}
			toolStripProgressBar1.Value = 0;
			toolStripProgressBar1.Maximum = TPO.Length;
			for (i=0;i<TPO.Length;i+=n)
			{
			    // The last batch is clipped to the final index; with 200 points and n = 21 the
			    // last batch covers 189..199.
			    i2=i+n-1;
			    if (i2>=TPO.Length)
			        i2 = TPO.Length-1;
			    // Each call works on the inclusive index range i..i2 of the deduplicated points
			    // and returns a message, which is logged and flushed only when it is non-empty.
			    message = PointL1D.GetThiessenPoly(TPO,i,i2,
			              precXY,zoomFactor,out TPJ);
			    if (message.Length>0)
			    {
                    _logfile.WriteLine(message);
				    _logfile.Flush();
                }
			    toolStripProgressBar1.Value = i2;
				toolStripStatusLabel1.Text = "Finding Thiessen Polygons "+
				   (i2+1).ToString("0")+"/"+TPO.Length.ToString("0")+" ...";
				Application.DoEvents();
			}
			message = TPJ.Length.ToString("0")+" Thiessen Polygons found.";
			_logfile.WriteLine("  "+message);
			toolStripStatusLabel1.Text = message;
			this.create_ThiessenPolygonShapeFile(TPJ,KK);			
            message = "Finding Delaunay Triangles ...";
            _logfile.WriteLine(message);		
			toolStripStatusLabel1.Text = message;		
			// The triangulation uses the same deduplicated points and tolerance as the polygons.
			message=PointL1D.TriangulationSweeplineFlip(TPO,precXY,zoomFactor,out TC);
			_logfile.WriteLine(message);
            this.create_PolygonShapeFileFromTriangles(TC);
			toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
			// Counted only for runs that had points; the count is recorded when the form closes.
			_UT.nExecutions++;
			_logfile.Display();
		}
		this.Enabled=true;
	}
	
	/// <summary>
	/// Reads the file last chosen in the dialog and keeps only the first vertex of the first part
	/// of each record, logging every coordinate with its record index. The array length equals
	/// RecordCount.
	/// </summary>
	private EGIS.ShapeFileLib.PointD[] GetPointShapeFileXY()
	{
		int i,n;
		EGIS.ShapeFileLib.PointD[] vxy;
		EGIS.ShapeFileLib.ShapeFile shpFile;
		ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]> pnts;
		_logfile.WriteLine("Opening point shape file ...");
		_logfile.WriteLine("  Index , X , Y");
		shpFile = new EGIS.ShapeFileLib.ShapeFile(openFileDialog_ShpFileIn.FileName);
		n = shpFile.RecordCount;
		vxy = new EGIS.ShapeFileLib.PointD[n];
		for (i=0;i<n;i++)
		{
			pnts = shpFile.GetShapeDataD(i);
			vxy[i]=pnts[0][0];
			_logfile.WriteLine("  "+i.ToString("0")+" , "+vxy[i].X.ToString()+
			         " , "+vxy[i].Y.ToString());
		}
		_logfile.WriteLine("  => "+n.ToString("0")+" coordinates read.");
		shpFile.Close();
		return vxy;
	}

	/// <summary>
	/// TP1[j] is the polygon of kept point j, and K0[j] is that point's source record, used to copy
	/// its attribute values into the output record.
	/// </summary>
	private void create_ThiessenPolygonShapeFile(PointL[][] TP1, int[] K0)	
	{
		bool stopCreation=false;
		EGIS.ShapeFileLib.ShapeType polyType;
		string path,polyFileName,message;	
		String[] NF;
		EGIS.ShapeFileLib.DbfFieldDesc[] DDs;
		EGIS.ShapeFileLib.DbfReader DBIn = null;
		EGIS.ShapeFileLib.ShapeFile SHPIn = null;
		EGIS.ShapeFileLib.ShapeFileWriter Writer = null;
		List<EGIS.ShapeFileLib.PointD[]> newshp;
		ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]> newshape;
		EGIS.ShapeFileLib.PointD[] TPX;
		int i,j,n;
		int ie,ns;
		string[][] NK;
		_currentRegistration.VerifyCodeInFile();
		// The text after the last dot is dropped, so "wells.shp" produces the output name
		// "wells_ThiessenPolygons".
		string shpName = textBox_ShpNameIn.Text.Substring(0,
		                     textBox_ShpNameIn.Text.LastIndexOf("."));
		polyFileName=shpName+"_ThiessenPolygons";
		try
		{
			_logfile.WriteLine("Opening point shape file ...");
			SHPIn = new EGIS.ShapeFileLib.ShapeFile(openFileDialog_ShpFileIn.FileName);
			ns = SHPIn.GetAttributeFieldNames().Length;
			ie = SHPIn.RecordCount;
			// NK[i] holds the values of attribute field i; each output record looks them up by
			// source record index through K0.
			NK = new string[ns][];
			for (i=0;i<ns;i++)
				NK[i] = SHPIn.GetRecords(i);


			// The .dbf beside the input supplies the field descriptions, so the output has the
			// same attribute columns as the input.
			DBIn = new EGIS.ShapeFileLib.DbfReader(
			        openFileDialog_ShpFileIn.FileName.Substring(0,openFileDialog_ShpFileIn.FileName.LastIndexOf("."))+
			           ".dbf");
			DDs = DBIn.DbfRecordHeader.GetFieldDescriptions();
			polyType = EGIS.ShapeFileLib.ShapeType.Polygon;
			_logfile.WriteLine("Creating polygon shape file ...");
			path = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
			Writer = EGIS.ShapeFileLib.ShapeFileWriter.CreateWriter(path,
			  polyFileName,polyType,DDs);
			// Copying the .prj, with overwrite, gives the output the input's projection; without
			// one, none is written.
			if (File.Exists(Path.Combine(path,shpName+".prj")))
			{
				File.Copy(Path.Combine(path,shpName+".prj"),
					Path.Combine(path,polyFileName+".prj"),true);	
			}
			NF = new String[ns];
			n = 0;
			for (j=0;j<TP1.Length;j++ )
			{
				if (_currentRegistration.OkFullFunctionality || j<_nMaxFree)
				{
					// Indices at or beyond the record count come from points without a source
					// match and get empty attribute values.
					if (K0[j]<ie)
					{
						for (i=0;i<ns;i++)
							NF[i]=NK[i][K0[j]];
					}
					else
					{
						for (i=0;i<ns;i++)
							NF[i]="";						
					}
					// One part per record: the polygon's vertices, converted to double points.
					TPX = this.PointL2PointD(TP1[j]);
					newshp = new List<EGIS.ShapeFileLib.PointD[]>();
					newshp.Add(TPX);
					newshape = new ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]>(newshp);
					Writer.AddRecord(newshape,NF);
					n++;
				}
				else
				{
					stopCreation = true;
				}
			}
			_logfile.WriteLine("Shape file "+polyFileName+".shp created successfully with "+
			                    n.ToString("0")+" polygons.");
			toolStripStatusLabel1.Text = "Shape file created with "+
			        n.ToString("0")+" polygons.";
		    if (stopCreation)
		    {
		    	message = "Only the first polygon was included in the shape file."; 
		    	MessageBox.Show(message,"Trial version notification",
			       MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
		    }
		}
		catch (InvalidCastException excpt)
		{
			_logfile.WriteLine(excpt.Message);
			_logfile.WriteLine("Shape file creation failed for "+polyFileName+".shp");
			toolStripStatusLabel1.Text = "Shape file creation failed.";
		}
		// The readers and writer are closed after the try block, whether or not an
		// InvalidCastException was caught and logged.
		if (SHPIn!=null)
			SHPIn.Close();
		if (DBIn!=null)
			DBIn.Close();
		if (Writer!=null)	
			Writer.Close();
	}

	/// <summary>
	/// Writes each triangle as a polygon record in &lt;name&gt;_DelaunayTriangles, with a single
	/// numeric ID field that holds the triangle's array index.
	/// </summary>
	private void create_PolygonShapeFileFromTriangles(TriangleL[] T)
	{
		bool stopCreation=false;
		EGIS.ShapeFileLib.ShapeType polyType;
		string path,polyFileName;	
		String[] NF;
		EGIS.ShapeFileLib.DbfFieldDesc[] DD;
		EGIS.ShapeFileLib.DbfReader DBIn = null;
		EGIS.ShapeFileLib.ShapeFile SHPIn = null;
		EGIS.ShapeFileLib.ShapeFileWriter Writer = null;
		List<EGIS.ShapeFileLib.PointD[]> newshp;
		ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]> newShape;
		EGIS.ShapeFileLib.PointD[] TPX;
		int i,n;
		_currentRegistration.VerifyCodeInFile();
		string shpName = textBox_ShpNameIn.Text.Substring(0,
		                     textBox_ShpNameIn.Text.LastIndexOf("."));
		polyFileName=shpName+"_DelaunayTriangles";
		try
		{
			polyType = EGIS.ShapeFileLib.ShapeType.Polygon;
			_logfile.WriteLine("Creating polygon shape file ...");
			path = comboBox_ShpPathIn.Items[comboBox_ShpPathIn.SelectedIndex].ToString();
			// The input's attributes are not copied, so the schema is just the ID field, ten
			// characters wide.
			DD = new EGIS.ShapeFileLib.DbfFieldDesc[1];
			DD[0].FieldName = "ID";
			DD[0].FieldType = EGIS.ShapeFileLib.DbfFieldType.Number;
			DD[0].FieldLength = 10;
			Writer = EGIS.ShapeFileLib.ShapeFileWriter.CreateWriter(path,
			  polyFileName,polyType,DD);
			if (File.Exists(Path.Combine(path,shpName+".prj")))
			{
				File.Copy(Path.Combine(path,shpName+".prj"),
					Path.Combine(path,polyFileName+".prj"),true);	
			}
			NF = new String[1];
			n = 0;
			for (i=0;i<T.Length;++i)
			{
				if (_currentRegistration.OkFullFunctionality || i<_nMaxFree)
				{
					TPX = this.PointL2PointD(T[i].GetVerticePoints(true));
					newshp = new List<EGIS.ShapeFileLib.PointD[]>();
					newshp.Add(TPX);
					newShape = new ReadOnlyCollection<EGIS.ShapeFileLib.PointD[]>(newshp);
					NF[0] = i.ToString();
					Writer.AddRecord(newShape,NF);
					n++;
				}
				else
				{
					stopCreation = true;
				}
			}
			_logfile.WriteLine("Shape file "+polyFileName+".shp created successfully with "+
			                    T.Length.ToString("0")+" polygons.");
			toolStripStatusLabel1.Text = "Shape file created with "+
			        T.Length.ToString("0")+" polygons.";
		    if (stopCreation)
		    {
		    	String message = "Only the first polygon was included in the shape file."; 
		    	MessageBox.Show(message,"Trial version notification",
			       MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
		    }
		}
		catch (InvalidCastException excpt)
		{
			_logfile.WriteLine(excpt.Message);
			_logfile.WriteLine("Shape file creation failed for "+polyFileName+".shp");
			toolStripStatusLabel1.Text = "Shape file creation failed.";
		}
		if (SHPIn!=null)
			SHPIn.Close();
		if (DBIn!=null)
			DBIn.Close();		
		if (Writer!=null)	
			Writer.Close();			
	}

	/// <summary>
	/// Copies only X and Y into the point type used by the geometry routines.
	/// </summary>
	private PointL[] PointD2PointL(EGIS.ShapeFileLib.PointD[] Pnt)
	{
		PointL[] newPnt = new PointL[Pnt.Length];
		for (int i=0;i<Pnt.Length;i++)
			  newPnt[i] = new PointL(Pnt[i].X,Pnt[i].Y);
		return newPnt;
	}

	/// <summary>
	/// Converts back to the shape library's point type so the writer can store the vertices.
	/// </summary>
	private EGIS.ShapeFileLib.PointD[] PointL2PointD(PointL[] Pnt)
	{
		EGIS.ShapeFileLib.PointD[] newPnt = new EGIS.ShapeFileLib.PointD[Pnt.Length];
		for (int i=0;i<Pnt.Length;i++)
			  newPnt[i] = new EGIS.ShapeFileLib.PointD(Pnt[i].X,Pnt[i].Y);
		return newPnt;
	}

	/// <summary>
	/// A path the user picks clears the file name and reopens the dialog in that directory;
	/// selections made by code are skipped through _okChanging.
	/// </summary>
	private void comboBox_ShpPathIn_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!_okChanging)
		{
			textBox_ShpNameIn.Text="";
			button_ShpFileIn_Click(null,null);
		}
	}
	
	/// <summary>
	/// Closes the log and stores the usage count when the window closes.
	/// </summary>
	private void FormThiessen_Polygons_FormClosing(object sender, FormClosingEventArgs e)
	{
		_logfile.Close(false);	
		_UT.Record();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormThiessen_Polygons));
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
        this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        this.openFileDialog_ShpFileIn = new System.Windows.Forms.OpenFileDialog();
        this.button_createThPoly = new System.Windows.Forms.Button();
        this.groupBox_ShpIn = new System.Windows.Forms.GroupBox();
        this.comboBox_ShpPathIn = new System.Windows.Forms.ComboBox();
        this.label_ShpPathIn = new System.Windows.Forms.Label();
        this.textBox_ShpNameIn = new System.Windows.Forms.TextBox();
        this.button_ShpFileIn = new System.Windows.Forms.Button();
        this.label_ShpNameIn = new System.Windows.Forms.Label();
        this.groupBox_Options = new System.Windows.Forms.GroupBox();
        this.textBox_PresXY = new System.Windows.Forms.TextBox();
        this.label_PresXY = new System.Windows.Forms.Label();
        this.numericUpDown_ZoomFactor = new System.Windows.Forms.NumericUpDown();
        this.label_ZoomFactor = new System.Windows.Forms.Label();
        this.menuStrip1.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        this.groupBox_ShpIn.SuspendLayout();
        this.groupBox_Options.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ZoomFactor)).BeginInit();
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
        this.statusStrip1.Location = new System.Drawing.Point(0, 198);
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
        this.openFileDialog_ShpFileIn.DefaultExt = "*.shp";
        this.openFileDialog_ShpFileIn.FileName = "*.shp";
        this.openFileDialog_ShpFileIn.Filter = "shape files|*.shp|All files|*.*";
        this.openFileDialog_ShpFileIn.Title = "Shape file to process";
        // 
        // button_createThPoly
        // 
        this.button_createThPoly.Enabled = false;
        this.button_createThPoly.Location = new System.Drawing.Point(465, 136);
        this.button_createThPoly.Name = "button_createThPoly";
        this.button_createThPoly.Size = new System.Drawing.Size(95, 40);
        this.button_createThPoly.TabIndex = 3;
        this.button_createThPoly.Text = "Create Thiessen Polygons";
        this.button_createThPoly.UseVisualStyleBackColor = true;
        this.button_createThPoly.Click += new System.EventHandler(this.button_createThPoly_Click);
        // 
        // groupBox_ShpIn
        // 
        this.groupBox_ShpIn.Controls.Add(this.comboBox_ShpPathIn);
        this.groupBox_ShpIn.Controls.Add(this.label_ShpPathIn);
        this.groupBox_ShpIn.Controls.Add(this.textBox_ShpNameIn);
        this.groupBox_ShpIn.Controls.Add(this.button_ShpFileIn);
        this.groupBox_ShpIn.Controls.Add(this.label_ShpNameIn);
        this.groupBox_ShpIn.Location = new System.Drawing.Point(12, 27);
        this.groupBox_ShpIn.Name = "groupBox_ShpIn";
        this.groupBox_ShpIn.Size = new System.Drawing.Size(570, 76);
        this.groupBox_ShpIn.TabIndex = 1;
        this.groupBox_ShpIn.TabStop = false;
        this.groupBox_ShpIn.Text = "Input Point Shape File";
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
        // groupBox_Options
        // 
        this.groupBox_Options.Controls.Add(this.textBox_PresXY);
        this.groupBox_Options.Controls.Add(this.label_PresXY);
        this.groupBox_Options.Controls.Add(this.numericUpDown_ZoomFactor);
        this.groupBox_Options.Controls.Add(this.label_ZoomFactor);
        this.groupBox_Options.Location = new System.Drawing.Point(12, 109);
        this.groupBox_Options.Name = "groupBox_Options";
        this.groupBox_Options.Size = new System.Drawing.Size(188, 75);
        this.groupBox_Options.TabIndex = 2;
        this.groupBox_Options.TabStop = false;
        this.groupBox_Options.Text = "Options";
        // 
        // textBox_PresXY
        // 
        this.textBox_PresXY.Location = new System.Drawing.Point(121, 47);
        this.textBox_PresXY.Name = "textBox_PresXY";
        this.textBox_PresXY.Size = new System.Drawing.Size(47, 20);
        this.textBox_PresXY.TabIndex = 2;
        this.textBox_PresXY.Text = "1E-10";
        this.textBox_PresXY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // label_PresXY
        // 
        this.label_PresXY.AutoSize = true;
        this.label_PresXY.Location = new System.Drawing.Point(6, 50);
        this.label_PresXY.Name = "label_PresXY";
        this.label_PresXY.Size = new System.Drawing.Size(109, 13);
        this.label_PresXY.TabIndex = 57;
        this.label_PresXY.Text = "Coordinate precision: ";
        // 
        // numericUpDown_ZoomFactor
        // 
        this.numericUpDown_ZoomFactor.Location = new System.Drawing.Point(122, 18);
        this.numericUpDown_ZoomFactor.Name = "numericUpDown_ZoomFactor";
        this.numericUpDown_ZoomFactor.Size = new System.Drawing.Size(46, 20);
        this.numericUpDown_ZoomFactor.TabIndex = 1;
        this.numericUpDown_ZoomFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.numericUpDown_ZoomFactor.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // label_ZoomFactor
        // 
        this.label_ZoomFactor.AutoSize = true;
        this.label_ZoomFactor.Location = new System.Drawing.Point(6, 22);
        this.label_ZoomFactor.Name = "label_ZoomFactor";
        this.label_ZoomFactor.Size = new System.Drawing.Size(110, 13);
        this.label_ZoomFactor.TabIndex = 54;
        this.label_ZoomFactor.Text = "Zoom out level factor:";
        // 
        // FormThiessen_Polygons
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(592, 220);
        this.Controls.Add(this.groupBox_Options);
        this.Controls.Add(this.button_createThPoly);
        this.Controls.Add(this.groupBox_ShpIn);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.menuStrip1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(608, 259);
        this.MinimumSize = new System.Drawing.Size(608, 259);
        this.Name = "FormThiessen_Polygons";
        this.Text = "Create Thiessen Polygons from a set of Points ";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormThiessen_Polygons_FormClosing);
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.groupBox_ShpIn.ResumeLayout(false);
        this.groupBox_ShpIn.PerformLayout();
        this.groupBox_Options.ResumeLayout(false);
        this.groupBox_Options.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ZoomFactor)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
	}
}
}
