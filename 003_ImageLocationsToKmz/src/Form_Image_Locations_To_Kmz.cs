/*
 * Collects the photos in a chosen folder and reads each one's Exif header for GPS position, time,
 * altitude and rotation. It writes them as placemarks into a zipped KML (.kmz) file and, when the
 * option is ticked, into a point shape file with a WGS 84 .prj. Choosing a path or toggling the
 * subfolder box rescans into _Imgs. The create button then runs extract_images_info to fill five
 * parallel arrays, and both writers read those arrays by the same index. Without full
 * functionality only _nMaxFree images are read and written, and long loops pump messages with
 * Application.DoEvents so the Escape handler can set the flag each loop checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;

using EGIS.ShapeFileLib;
using EvnoMex;
using NUnit.Framework;

namespace Image_Locations_To_Kmz
{
    public partial class Form_Image_Locations_To_Kmz : Form
    {
        /// <summary>
        /// Number of images read and written when the registration does not grant full
        /// functionality.
        /// </summary>
        const int _nMaxFree = 1;
        FilePathList _pathList;
        Registration _currentRegistration;
        UsageTracking _UT;
        Log _logfile;
        string _rootF;
        /// <summary>
        /// Deferred Where over the file array taken at the last scan; each Count() re-runs the
        /// filter over that array but does not read the disk again.
        /// </summary>
        IEnumerable<FileInfo> _Imgs;
        /// <summary>
        /// Parallel arrays filled by extract_images_info: entry k of each belongs to the same
        /// image, in _Imgs order.
        /// </summary>
        string[] _PictFN;
        DateTime[] _PictDT;
        PointL[] _PictP;
        double[] _PictAlt;
        int[] _PictRot;


        /// <summary>
        /// _okESCpressed is set by the Escape key and polled by the writer loops; _quietMode
        /// suppresses the log display for command-line runs.
        /// </summary>
        bool _okESCpressed, _onlyErrors, _quietMode;


        public Form_Image_Locations_To_Kmz(string[] args)
        {
            InitializeComponent();

            button_createKmzF.Enabled = false;
            //
            // Registration
            // 
            _currentRegistration = new Registration("Image_Locations_To_Kmz");
            // Slot 0 holds the program folder and slot 3 the folder used for usage tracking and
            // the initial path list; slots 1 and 2 stay null here.
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[3] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);
            _currentRegistration.VerifyCodeInFile();
            _logfile = new Log();

            toolStripProgressBar1.Maximum = 100;
            toolStripProgressBar1.Value = 0;

            _pathList = new FilePathList();

            updateComboBox_Path(_currentRegistration.FilePath[3]);

            _okESCpressed = false;

            _onlyErrors = false;

            _quietMode = false;
            // With a command-line argument the form runs unattended: args[0] is the photo folder,
            // the shape option is forced on and both files are written.
            if (args.Length > 0)  
            {
                _quietMode = true;

                button_ShpFileIn_Click_1(Path.GetFullPath(args[0]));
                checkBox_shp.Checked = true;
                button_createShapeF_Click(null, null);

                // All the work above finishes before Application.Run shows the form, so closing on
                // Load ends the program straight after.
                Load += delegate { Close(); };

            }


        }


        /// <summary>
        /// Runs the normal startup with no arguments, then overrides the error flag and the path
        /// text.
        /// </summary>
        public Form_Image_Locations_To_Kmz(bool onlyErrors, string td) : this(new string[] {})
        {
            _onlyErrors = onlyErrors; comboBox_PathIn.Text = td;

        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout f = new FormAbout(_currentRegistration, "Tool to create a Kmz File from Image GPS Locations");
            f.ShowDialog();
        }


        /// <summary>
        /// Rebuilds the path list around filePath and selects its first entry. Setting
        /// SelectedIndex after Clear raises SelectedIndexChanged, which rescans, and the closing
        /// browse_for_images call rescans again, also when the list came back empty.
        /// </summary>
        private void updateComboBox_Path(string filePath)
        {
            comboBox_PathIn.Items.Clear();

            if (_pathList.updatePathList(filePath).Length > 0)
            {
                comboBox_PathIn.Items.AddRange(_pathList.updatePathList(filePath));

                if (_pathList.maxWidth > 0)
                    comboBox_PathIn.DropDownWidth = _pathList.maxWidth;

                comboBox_PathIn.SelectedIndex = 0;
            }

            browse_for_images();
        }

        private void browse_for_images()
        {
            DirectoryInfo rootim = new DirectoryInfo(comboBox_PathIn.Text);
            _rootF = rootim.Name;
            // The extension test is case-insensitive, so IMG.JPG and a.Tif both pass; .wav files
            // are kept as well.
            _Imgs = rootim.GetFiles("*.*", (checkBox_Subdirectory.Checked) ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Where(s => (s.Name.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || s.Name.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) || s.Name.EndsWith(".tiff", StringComparison.OrdinalIgnoreCase) || s.Name.EndsWith(".tif", StringComparison.OrdinalIgnoreCase)) || s.Name.EndsWith(".wav", StringComparison.OrdinalIgnoreCase));

            toolStripStatusLabel1.Text = "Found " + _Imgs.Count() + " Images in Folder";
            // The create button is enabled only when at least one matching file was found.
            button_createKmzF.Enabled = _Imgs.Count() > 0;
        }

        private void button_ShpFileIn_Click_1(object sender, EventArgs e)
        {
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = "";

            folderBrowserDialog1.SelectedPath = comboBox_PathIn.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                button_ShpFileIn_Click_1(folderBrowserDialog1.SelectedPath);
        }

        /// <summary>
        /// Overload taking a folder path, used by the dialog and by command-line startup; a folder
        /// that does not exist leaves the list and the scan unchanged.
        /// </summary>
        private void button_ShpFileIn_Click_1(string directory)
        {
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = "";

            folderBrowserDialog1.SelectedPath = comboBox_PathIn.Text;

            if (Directory.Exists(directory))
                updateComboBox_Path(directory);
        }

        /// <summary>
        /// Sizes the arrays to every image or to _nMaxFree, then reads each file's Exif header in
        /// _Imgs order. For example, 10 images without full functionality give k = 1, so one entry
        /// is filled and the loop breaks on the second file. A missing longitude or latitude
        /// becomes 0, which the writers treat as having no position.
        /// </summary>
        private void extract_images_info()
        {
            int k = _currentRegistration.OkFullFunctionality ? _Imgs.Count() : _nMaxFree;


            _PictFN = new string[k];
            _PictDT = new DateTime[k];
            _PictP = new PointL[k];
            _PictAlt = new double[k];
            _PictRot = new int[k];

            toolStripProgressBar1.Maximum = k;

            Exif e = new Exif();

            k = 0;
            toolStripProgressBar1.Value = 0;

            foreach (FileInfo img in _Imgs)
            {
                if (_currentRegistration.OkFullFunctionality || k < _nMaxFree)
                {
                    _PictFN[k] = img.FullName;
                    e = new Exif(img.FullName);
                    _PictP[k] = new PointL(e.okLongitude() ? e.getLongitude() : 0, e.okLatitude() ? e.getLatitude() : 0);

                    string[] date = e.okDateTime() ? e.getDateTime() : new string[] { };


                    bool okDate = date.Length > 0;
                    if (okDate)
                        try
                        {
                            // Expects year, month, day, hour, minute and second in elements 0 to
                            // 5; a non-number or out-of-range value lands in the catch, and the
                            // file's last write time is used instead.
                            _PictDT[k] = new DateTime(int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]), int.Parse(date[3]), int.Parse(date[4]), int.Parse(date[5]));
                        }
                        catch
                        {
                            okDate = false;
                        }

                    if (!okDate) _PictDT[k] = img.LastWriteTime;

                    _PictAlt[k] = e.okAltitude() ? e.getAltitude() : 0;
                    _PictRot[k] = e.okRotation() ? e.getRotation() : 0;

                    k++;
                    toolStripProgressBar1.Value += 1;
                    // Percentage of images read so far, for example 3 of 8 shows 37.50.
                    toolStripStatusLabel1.Text = "Reading Image data: " + ((double)toolStripProgressBar1.Value / toolStripProgressBar1.Maximum * 100.0).ToString("F2") + "%";
                    Application.DoEvents();
                }
                else break;
            }
        }

        /// <summary>
        /// Changing the box raises CheckedChanged, which rescans, so the count reflects the new
        /// setting; setting it to its current value does not rescan.
        /// </summary>
        [Test]
        public int browse_for_images_test(bool subs)
        {
            checkBox_Subdirectory.Checked = subs;
            return _Imgs.Count();
        }

        [Test]
        public void SetDirectory(string d)
        {
            comboBox_PathIn.Text = d;
        }

        /// <summary>
        /// Runs a full extraction and hands back the data of the first image in scan order.
        /// </summary>
        [Test]
        public void GetTestImage(out string name, out DateTime date, out PointL point, out double altitude, out int rotation)
        {
            extract_images_info();
            name = _PictFN[0];
            date = _PictDT[0];
            point = _PictP[0];
            altitude = _PictAlt[0];
            rotation = _PictRot[0];
        }

        /// <summary>
        /// Resets the abort flag, logs the run, fills the arrays, writes the kmz and then, if
        /// ticked, the shape file, and finally re-enables the button and counts the execution. Each
        /// writer restarts the progress bar at 0 out of the image count.
        /// </summary>
        private void button_createShapeF_Click(object sender, EventArgs e)
        {
            _okESCpressed = false;
            
            button_createKmzF.Enabled = false;

            string sFN = "Image_Locations";
            _logfile.Open(comboBox_PathIn.Text, sFN, "Log created by Points From Pictures.");
            _logfile.WriteLine("Main Folder: " + comboBox_PathIn.Text);
            _logfile.WriteLine("Search includes Subdirectories");
            _logfile.WriteLine("Found " + _Imgs.Count() + " Images in Folder");


            extract_images_info();

            _logfile.WriteLine("File Name: " + sFN);

            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = _Imgs.Count();

            _logfile.WriteLine("Writing Points to kmz file ...");

                writePointsToKmlFile(sFN);

            if (checkBox_shp.Checked)
            {
                _logfile.WriteLine("Writing Points to Point Shape file ...");
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = _Imgs.Count();

                writePointsToShapeFile(sFN);
            }

            Application.DoEvents();

            // In full mode the count logged is the progress maximum, which equals the number of
            // scanned images.
            _logfile.WriteLine((_currentRegistration.OkFullFunctionality ? toolStripProgressBar1.Maximum + " Points" : "Trial Version: Only 1 Point") + " written to file.");
            _logfile.WriteLine(checkBox_shp.Checked ? "Shape and Kmz File Created." : "Kmz file Created.");

            button_createKmzF.Enabled = true;

            _UT.nExecutions++;
            // The log is shown only for interactive runs.
            if (!_quietMode) _logfile.Display();
        }


        private void writePointsToShapeFile(string sFN)
        {


            // The array elements are filled in place without new, which works only because
            // DbfFieldDesc is a value type; the column order here must match the fieldData order
            // written per record.
            DbfFieldDesc[] userFields = new DbfFieldDesc[5];
            userFields[0].FieldName = "FileName";
            userFields[0].FieldType = DbfFieldType.Character;
            userFields[0].FieldLength = 200;
            userFields[1].FieldName = "Date";
            userFields[1].FieldType = DbfFieldType.Character;
            userFields[1].FieldLength = 30;
            userFields[2].FieldName = "Longitude";
            userFields[2].FieldType = DbfFieldType.Numeric;
            userFields[2].FieldLength = 20;
            userFields[2].DecimalCount = 7;
            userFields[3].FieldName = "Latitude";
            userFields[3].FieldType = DbfFieldType.Numeric;
            userFields[3].FieldLength = 20;
            userFields[3].DecimalCount = 7;
            userFields[4].FieldName = "Altitude";
            userFields[4].FieldType = DbfFieldType.Numeric;
            userFields[4].FieldLength = 20;
            userFields[4].DecimalCount = 7;


            ShapeFileWriter w = ShapeFileWriter.CreateWriter(comboBox_PathIn.Text, sFN, ShapeType.Point, userFields);


            string root = comboBox_PathIn.Text;
            string relativePath;

            for (int i = 0; i < _Imgs.Count(); i++)
            {
                if (_okESCpressed)
                {
                    _logfile.WriteLine("Process aborted by user");
                    toolStripStatusLabel1.Text = "Process aborted by user";
                    w.Close();
                    // Writes the WGS 84 geographic .prj beside the shape file even when the run is
                    // aborted.
                    System.IO.File.WriteAllText(Path.Combine(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), sFN + ".prj"), "GEOGCS[\"GCS_WGS_1984\", DATUM[\"D_WGS_1984\", SPHEROID[\"WGS_1984\", 6378137.0, 298.257223563]], PRIMEM[\"Greenwich\", 0.0], UNIT[\"Degree\", 0.0174532925199433]]");
                    
                    return;
                }
                // create the point feature
                PointD[] pts = new PointD[1];
                pts[0] = new PointD(_PictP[i].X, _PictP[i].Y);
                // Stores the path below the gallery folder rather than the full file path.
                relativePath = FindRelativePath(root, _PictFN[i]);

                // write the record
                string[] fieldData = { relativePath, _PictDT[i].ToString(), Math.Round(_PictP[i].X, 7).ToString(CultureInfo.InvariantCulture), Math.Round(_PictP[i].Y, 7).ToString(CultureInfo.InvariantCulture), Math.Round(_PictAlt[i], 7).ToString(CultureInfo.InvariantCulture) };

                // One point per record, with columns relative path, date text in the current
                // culture, and longitude, latitude and altitude rounded to 7 decimals with a '.'
                // separator.
                w.AddRecord(pts, 1, fieldData);

                toolStripProgressBar1.Value += 1;
                toolStripStatusLabel1.Text = "Writing Points to Shape File: " + ((double)toolStripProgressBar1.Value / toolStripProgressBar1.Maximum * 100.0).ToString("F2") + "%";
                Application.DoEvents();

                // Setting i to the count ends the loop after the increment, which stops a run
                // without full functionality after _nMaxFree points and keeps i inside the arrays
                // sized by extract_images_info.
                if (toolStripProgressBar1.Value >= _nMaxFree && !_currentRegistration.OkFullFunctionality) i = _Imgs.Count();
            }
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            

            w.Close();
            System.IO.File.WriteAllText(Path.Combine(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), sFN + ".prj"), "GEOGCS[\"GCS_WGS_1984\", DATUM[\"D_WGS_1984\", SPHEROID[\"WGS_1984\", 6378137.0, 298.257223563]], PRIMEM[\"Greenwich\", 0.0], UNIT[\"Degree\", 0.0174532925199433]]");
            toolStripStatusLabel1.Text = "Shape File Created.";
        }


        /// <summary>
        /// Splits both paths on backslashes and keeps each file component that differs from the
        /// root component at the same depth or lies deeper, joined with "//". For example, root
        /// C:\Photos and file C:\Photos\Trip\a.jpg give "//Trip//a.jpg", and Substring(2) trims it
        /// to "Trip//a.jpg".
        /// </summary>
        private string FindRelativePath(string root, string fileName)
        {
            string relativePath = "";
            string[] rootc = root.Split('\\');    //names within root, folder or other
            string[] filec = fileName.Split(@"\".ToCharArray());    //folders and files


            for (int i = 0; i < filec.Length; i++)    //only cares for path in relation to root/gallery
            {
                if (i < rootc.Length)
                {
                    if (!rootc[i].Equals(filec[i])) relativePath = relativePath + @"//" + filec[i];
                }
                else
                    relativePath = relativePath + @"//" + filec[i];
            }
            return relativePath.Substring(2);

        }


        /// <summary>
        /// Builds the KML in memory: first a placemark for each located photo while summing
        /// coordinates, then, in full mode only, a placemark at the average position for each photo
        /// without one. The text is saved as a .kml, zipped into the .kmz, and the .kml is then
        /// deleted.
        /// </summary>
        private void writePointsToKmlFile(string sFN)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?><kml xmlns=""http://www.opengis.net/kml/2.2"" xmlns:gx=""http://www.google.com/kml/ext/2.2"" xmlns:kml=""http://www.opengis.net/kml/2.2"" xmlns:atom=""http://www.w3.org/2005/Atom"">");
            sb.AppendLine(@"<Folder><name>Model Results</name><open>1</open>");

            // get ~ average point and record faulty images
            double xc = 0;
            double yc = 0;
            System.Collections.Generic.List<int> noGPS = new System.Collections.Generic.List<int>();
            for (int i = 0; i < _Imgs.Count(); i++)
            {
                // A photo counts as located unless both its longitude and latitude are 0.
                if (_PictP[i].X != 0 || _PictP[i].Y != 0)
                {
                    sb.AppendLine("<Placemark>" +
                                 "\t<name>" + System.Security.SecurityElement.Escape(Path.GetFileNameWithoutExtension(_PictFN[i])) + "</name>" +
                                 "\t<description>" +
                                 "\t<![CDATA[" +
                                 "<style>img#myDiv {-webkit-transform: rotate(" + _PictRot[i] + "deg);}</Style>" +
                                 "<img id=\"myDiv\" src=\"file:///" + _PictFN[i] + "\" width=\"837\">" +
                                 "]]></description>" +
                                 "\t<Style>" +
                                 "\t<IconStyle>" +
                                 "\t<color>ff33ff00</color>" +
                                 "\t<scale>0.5</scale>" +
                                 "\t<Icon>" +
                                 "\t<href>H:/icon2.png</href>" +
                                 "\t</Icon>" +
                                 "\t</IconStyle>" +
                                 "\t</Style>" +
                                 "\t<Point>" +
                                 "\t<extrude>1</extrude>" +
                                 "\t<altitudeMode>relativeToGround</altitudeMode>" +
                                 "\t<coordinates>" + Math.Round(_PictP[i].X, 6).ToString(CultureInfo.InvariantCulture) + ",\t" + Math.Round(_PictP[i].Y, 6).ToString(CultureInfo.InvariantCulture) + ",\t" + Math.Round(_PictAlt[i], 6).ToString(CultureInfo.InvariantCulture) + "</coordinates>" +
                                 "\t</Point>" +
                                 "\t</Placemark>");
                }
                else
                {
                    noGPS.Add(i);
                }

                if (_okESCpressed)
                {
                    _logfile.WriteLine("Process aborted by user");
                    toolStripStatusLabel1.Text = "Process aborted by user";
                    // An abort here returns before any file is written.
                    return;
                }

                // Points without a location add 0 here, so the sums only carry located photos and
                // can be divided by the located count; with none located, the average is 0,0.
                xc += _PictP[i].X;
                yc += _PictP[i].Y;

                toolStripProgressBar1.Value += 1;
                toolStripStatusLabel1.Text = "Writing Points to Kmz File: " + ((double)toolStripProgressBar1.Value / toolStripProgressBar1.Maximum * 100.0).ToString("F2") + "%";
                Application.DoEvents();

                if (toolStripProgressBar1.Value >= _nMaxFree && !_currentRegistration.OkFullFunctionality) i = _Imgs.Count();

            }




            // With three photos, two at longitudes 10 and 12 and one without a position, xc = 22
            // and the divisor is 3 - 1 = 2, so the unlocated photo is placed at 11 with altitude
            // 0; Math.Max keeps the divisor at least 1 when no photo is located.
            if (noGPS.Count>0 && _currentRegistration.OkFullFunctionality)
            {
                foreach(int i in noGPS)
                {
                    if (_okESCpressed)
                    {
                        _logfile.WriteLine("Process aborted by user");
                        toolStripStatusLabel1.Text = "Process aborted by user";
                        return;
                    }

                    sb.AppendLine("<Placemark>" +
                                 "\t<name>" + System.Security.SecurityElement.Escape(Path.GetFileNameWithoutExtension(_PictFN[i])) + "</name>" +
                                 "\t<description>" +
                                 "\t<![CDATA[" +
                                 "<style>img#myDiv {-webkit-transform: rotate(" + _PictRot[i] + "deg);}</Style>" +
                                 "<img id=\"myDiv\" src=\"file:///" + _PictFN[i] + "\" width=\"837\">" +
                                 "]]></description>" +
                                 "\t<Style>" +
                                 "\t<IconStyle>" +
                                 "\t<color>ff33ff00</color>" +
                                 "\t<scale>0.5</scale>" +
                                 "\t<Icon>" +
                                 "\t<href>H:/icon2.png</href>" +
                                 "\t</Icon>" +
                                 "\t</IconStyle>" +
                                 "\t</Style>" +
                                 "\t<Point>" +
                                 "\t<extrude>1</extrude>" +
                                 "\t<altitudeMode>relativeToGround</altitudeMode>" +
                                 "\t<coordinates>" + Math.Round(xc / Math.Max(1, _Imgs.Count() - noGPS.Count), 6).ToString(CultureInfo.InvariantCulture) + ",\t" + Math.Round(yc / Math.Max(1, _Imgs.Count() - noGPS.Count), 6).ToString(CultureInfo.InvariantCulture) + ",\t0</coordinates>" +
                                 "\t</Point>" +
                                 "\t</Placemark>");

                    _logfile.WriteLine("Image: "+_PictFN[i]+ " didn't have GPS data. Applied average position of remaining images.");
                }
            }
                


            sb.AppendLine("</Folder>");
            sb.AppendLine("</kml>");


            File.WriteAllText(Path.Combine(comboBox_PathIn.Text, sFN + ".kml"), sb.ToString());

            // The kmz is a zip archive holding only the kml file.
            ZipFile zip = new ZipFile();
            zip.AddFile(Path.Combine(comboBox_PathIn.Text, sFN + ".kml"));
            zip.Save(Path.Combine(comboBox_PathIn.Text, sFN + ".kmz"));

            File.Delete(Path.Combine(comboBox_PathIn.Text, sFN + ".kml"));

            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            toolStripStatusLabel1.Text = "Kmz File Created.";
        }


              
        /// <summary>
        /// Closes the log and records the usage data when the window closes.
        /// </summary>
        private void Form_Image_Locations_To_Kmz_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            _UT.Record();

        }

        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            browse_for_images();
        }

        private void checkBox_Subdirectory_CheckedChanged(object sender, EventArgs e)
        {
            browse_for_images();
        }

        private void checkBox_shp_CheckedChanged(object sender, EventArgs e)
        {
            button_createKmzF.Text = checkBox_shp.Checked ? "Create Kmz and Shp File" : "Create Kmz File";
        }

        /// <summary>
        /// Only sets the flag; loops running under DoEvents see it at their next check.
        /// </summary>
        private void Form_Image_Locations_To_Kmz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }
        }

    }
}
