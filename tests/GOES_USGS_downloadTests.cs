/*
 * Tests the download form against a local HTTP server that serves yearly county zips, built in
 * memory, under /year/county_year.zip. Each test starts by pointing the DataUrl setting at that
 * server and making a new temporary folder the current directory. The form reads its county table
 * there and writes RET.csv, RET_processed.csv and pixels.log there. QuietRun writes the inputs and
 * runs the form with the pixel file as its argument. The last test drives the processing through
 * the form's controls instead. TearDown puts the setting and the directory back and closes the
 * server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(ApartmentState.STA)]
    public class GOES_USGS_downloadTests
    {
        /// <summary>
        /// The text that marks a missing value in both output csvs.
        /// </summary>
        const string NoData = "-9999.9";
        string _folder, _oldDir, _oldUrl;
        HttpListener _server;
        /// <summary>
        /// Maps a request path to the zip bytes returned for it. The tests fill it before the form
        /// runs.
        /// </summary>
        readonly Dictionary<string, byte[]> _served = new Dictionary<string, byte[]>();
        /// <summary>
        /// Appended to from the server thread, hence the lock. The tests read it only after the
        /// form has finished.
        /// </summary>
        readonly List<string> _requests = new List<string>();

        /// <summary>
        /// A server on 127.0.0.1 for the zips the tool downloads (DataUrl points at it), and a
        /// new current folder, where the tool reads its county table.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // Port 0 lets the system choose a free port. The listener is stopped again so that
            // HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            _served.Clear();
            _requests.Clear();
            _server = new HttpListener();
            _server.Prefixes.Add(url);
            _server.Start();
            // The thread is a background thread, so it cannot keep the test process alive. Its
            // loop ends when Close makes GetContext throw.
            new Thread(Serve) { IsBackground = true }.Start();
            // The previous DataUrl is kept here so that TearDown can restore it.
            _oldUrl = GOES_USGS_downloadSettings.Default.DataUrl;
            GOES_USGS_downloadSettings.Default["DataUrl"] = url;

            _folder = Ui.NewFolder();
            _oldDir = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(_folder);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.SetCurrentDirectory(_oldDir);
            GOES_USGS_downloadSettings.Default["DataUrl"] = _oldUrl;
            _server.Close();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until the form makes a request.
                    HttpListenerContext c = _server.GetContext();
                    string path = c.Request.Url.AbsolutePath;
                    lock (_requests) _requests.Add(path);
                    byte[] body;
                    // An unknown path answers 404, which is how a missing county year, such as Lee
                    // 2021, looks to the form.
                    if (_served.TryGetValue(path, out body)) c.Response.OutputStream.Write(body, 0, body.Length);
                    else c.Response.StatusCode = 404;
                    c.Response.Close();
                }
            }
            catch (Exception) { }   // the listener was closed
        }

        /// <summary>
        /// A zip of the county's daily table: date, two columns, pixel, PET, RET, six more; a pixel
        /// whose RET is null has no row that day.
        /// </summary>
        static byte[] Zip(string county, int year, Func<DateTime, int, float?> ret, params int[] pixels)
        {
            // The columns are separated by single spaces. RET is the sixth field, after the date,
            // the two coordinates, the pixel and PET.
            StringBuilder table = new StringBuilder("YYYYMMDD Lat Lon PixelID PET RET solar RHmax RHmin Tmax Tmin Wind\n");
            // The loop stops when the date reaches 1 January of the next year, so 2020 gets 366
            // days and 2021 gets 365.
            for (DateTime d = new DateTime(year, 1, 1); d.Year == year; d = d.AddDays(1))
                foreach (int p in pixels)
                    if (ret(d, p) != null)
                        table.AppendFormat("{0:yyyyMMdd} 25.5 -80.5 {1} 9.0 {2} 15 90 50 30 20 3\n", d, p, ret(d, p).Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            MemoryStream zip = new MemoryStream();
            using (ZipFile z = new ZipFile())
            {
                z.AddEntry(county + "_" + year + ".txt", table.ToString());
                z.Save(zip);
            }
            return zip.ToArray();
        }

        void Serve(string county, int year, Func<DateTime, int, float?> ret, params int[] pixels)
        {
            // The key matches Url.AbsolutePath as the server sees it, including the leading slash.
            _served["/" + year + "/" + county + "_" + year + ".zip"] = Zip(county, year, ret, pixels);
        }

        string[] QuietRun(string pixels, string counties)
        {
            // The county table must be in the current folder. The pixel file is passed as a full
            // path.
            File.WriteAllText("GOES_USGS_download_PixelsID_by_County.csv", counties);
            File.WriteAllText("pixels.txt", pixels);
            FormGOES_USGS_download form = new FormGOES_USGS_download(new[] { Path.Combine(_folder, "pixels.txt") });
            Assert.IsTrue(Ui.ClosesItself(form));
            return File.ReadAllLines("RET.csv");
        }

        static string Row(DateTime d, params object[] values)
        {
            // Expected dates use the current culture's short date format, so the form's csv must
            // be written in that same format.
            return d.ToShortDateString() + string.Concat(values.Select(v => "," + v));
        }

        /// <summary>
        /// For example, 9 January gives 9.5 and 31 December 2021 gives 365.5.
        /// </summary>
        static float DayValue(DateTime d) { return d.DayOfYear + 0.5f; }

        [Test]
        public void QuietRunWritesTheFirstPixelsDaysAndFillsTheirGaps()
        {
            // pixel 101 has a 3-day gap in 2020 and a 46-day gap in 2021; 102 is not asked for
            Func<DateTime, int, float?> ret = (d, p) => p == 101 && ((d >= new DateTime(2020, 1, 10) && d <= new DateTime(2020, 1, 12))
                || (d >= new DateTime(2021, 3, 1) && d <= new DateTime(2021, 4, 15))) ? (float?)null : DayValue(d);
            // Lee serves values for 205, yet 205's column is expected to stay NoData, because only
            // the first pixel's days are written.
            foreach (int year in new[] { 2020, 2021 })
            {
                Serve("Dade", year, ret, 101, 102);
                Serve("Lee", year, ret, 205);
            }
            string[] csv = QuietRun("101\n205\n", "101,Dade\n205,Lee\n");

            // RET.csv runs from 1985 to the end of the year before the current one, so its length
            // depends on today's date.
            DateTime first = new DateTime(1985, 1, 1), last = new DateTime(DateTime.Now.Year - 1, 12, 31);
            Assert.AreEqual("Date,101,205", csv[0]);
            // One header line plus the inclusive count of days, hence +2.
            Assert.AreEqual((last - first).Days + 2, csv.Length);
            // Nothing is served for 1985, so the first day has no value in either column.
            Assert.AreEqual(Row(first, NoData, NoData), csv[1]);
            Assert.AreEqual(Row(new DateTime(2020, 1, 9), 9.5f, NoData), csv[1 + (new DateTime(2020, 1, 9) - first).Days]);
            // The raw file keeps the gap. Only RET_processed.csv is filled.
            Assert.AreEqual(Row(new DateTime(2020, 1, 10), NoData, NoData), csv[1 + (new DateTime(2020, 1, 10) - first).Days]);
            Assert.AreEqual(Row(new DateTime(2021, 12, 31), 365.5f, NoData), csv[1 + (new DateTime(2021, 12, 31) - first).Days]);
            // Neither the downloaded zips nor the extracted table may be left in the folder.
            Assert.IsFalse(Directory.GetFiles(_folder, "*.zip").Any() || File.Exists("Dade_2020.txt"));

            // processed up to the year before: every day has its value, by interpolation or by the Julian-day average
            string[] processed = File.ReadAllLines("RET_processed.csv");
            Assert.AreEqual("Date,101,205", processed[0]);
            // The processed rows end a year before the raw ones. The 10 to 12 January 2020 gap
            // lies on a straight line from 9.5 to 13.5, which gives 10.5, 11.5 and 12.5. Those
            // equal DayValue, so one expected sequence checks both kinds of filling.
            Assert.AreEqual(Enumerable.Range(0, (last.AddYears(-1) - first).Days + 1).Select(i => first.AddDays(i))
                .Select(d => Row(d, DayValue(d), NoData)), processed.Skip(1));
        }

        [Test]
        public void CountyZipsComeFromTheFolderOrTheStateFile()
        {
            Serve("Dade", 2020, (d, p) => DayValue(d), 101);
            Serve("Dade", 2021, (d, p) => DayValue(d), 101);
            // Lee 2020 is only in the folder; Lee 2021 is missing, the state file has it
            File.WriteAllBytes("Lee_2020.zip", Zip("Lee", 2020, (d, p) => DayValue(d) + 0.25f, 205));
            // Lee 2021 answers 404, so the Florida zip is the only source for 205 in 2021.
            Serve("Florida", 2021, (d, p) => DayValue(d) + 0.5f, 101, 205);
            // 999 has no county, 10000205 is pixel 205 given twice
            string[] csv = QuietRun("999\n10000205\n101\n205\n", "101,Dade\n205,Lee\n");

            DateTime first = new DateTime(1985, 1, 1);
            // The 10000205 entry puts 205 first, so its column comes before 101, and only the
            // first pixel gets values.
            Assert.AreEqual("Date,205,101", csv[0]);
            // 32.5 + 0.25 = 32.75, so 2020 comes from the zip already in the folder.
            Assert.AreEqual(Row(new DateTime(2020, 2, 1), 32.75f, NoData), csv[1 + (new DateTime(2020, 2, 1) - first).Days]);
            // 32.5 + 0.5 = 33, so 2021 comes from the state file.
            Assert.AreEqual(Row(new DateTime(2021, 2, 1), 33f, NoData), csv[1 + (new DateTime(2021, 2, 1) - first).Days]);
            CollectionAssert.IsSubsetOf(new[] { "/2021/Lee_2021.zip", "/2021/Florida_2021.zip" }, _requests);
            // A zip already present in the folder is not downloaded again. With Lee 2020 found
            // there, the Florida 2020 file is never requested either.
            CollectionAssert.DoesNotContain(_requests, "/2020/Lee_2020.zip");
            CollectionAssert.DoesNotContain(_requests, "/2020/Florida_2020.zip");
            StringAssert.Contains("No County -> 1", File.ReadAllText("pixels.log"));
        }

        [Test]
        public void ProcessingSetUpThroughTheControls()
        {
            // RET.csv for pixel 7 from 30/12/2018 to 2020: 10.5 in 2019, 20.5 in 2020, with gaps
            DateTime first = new DateTime(2018, 12, 30), last = new DateTime(2020, 12, 31);
            // 13 June holds 14.5, so the interpolated values rise by 1 each day instead of
            // repeating 10.5. The 2018 value 99.5 lies before the start year and must not appear
            // in the output.
            Func<DateTime, string> value = d =>
                d.Year == 2018 ? "99.5"
                : d <= new DateTime(2019, 1, 3) || (d.Month == 6 && d.Day >= 10 && d.Day <= 12 && d.Year == 2019)
                  || (d.Month == 9 && d.Day <= 4 && d.Year == 2019) || d == last ? NoData
                : d == new DateTime(2019, 6, 13) ? "14.5"
                : d.Year == 2019 ? "10.5" : "20.5";
            File.WriteAllText("GOES_USGS_download_PixelsID_by_County.csv", "7,Dade\n");
            File.WriteAllText("pixels.txt", "7\n");
            List<DateTime> days = Enumerable.Range(0, (last - first).Days + 1).Select(i => first.AddDays(i)).ToList();
            File.WriteAllLines("RET.csv", new[] { "Date,7" }.Concat(days.Select(d => Row(d, value(d)))));

            // With no arguments the form does not run by itself. The pixel file is loaded through
            // its button handler, which Ui.Call finds by its single string parameter.
            FormGOES_USGS_download form = new FormGOES_USGS_download(new string[0]);
            Ui.Call(form, "button_FileRaw_Click", Path.Combine(_folder, "pixels.txt"));
            Ui.Get<TextBox>(form, "textBox_NameCsv").Text = "RET.csv";
            Ui.Get<NumericUpDown>(form, "numericUpDown_yStart").Value = 2019;
            Ui.Get<NumericUpDown>(form, "numericUpDown_yEnd").Value = 2020;
            // A gap of at most 3 days is interpolated. Longer gaps, and gaps at the start, take
            // the Julian-day average.
            Ui.Get<NumericUpDown>(form, "numericUpDown_MaxDays").Value = 3;
            // The two nulls match the handler's sender and event-args parameters, since null fits
            // any reference type.
            Ui.Call(form, "button_process_Click", null, null);

            // leading and long gaps from the Julian-day average (2020 only), the 3-day gap interpolated
            Func<DateTime, string> filled = d =>
                d <= new DateTime(2019, 1, 3) || (d.Month == 9 && d.Day <= 4 && d.Year == 2019) ? "20.5"
                : d.Month == 6 && d.Day >= 10 && d.Day <= 12 && d.Year == 2019 ? (d.Day + 1.5f).ToString()
                : value(d);
            // 10 to 12 June lie between 10.5 on 9 June and 14.5 on 13 June, which gives 11.5, 12.5
            // and 13.5, that is Day + 1.5. 1 to 3 January and 1 to 4 September 2019 get 20.5, the
            // only value 2020 has for those days. 31 December 2020 is expected to stay NoData.
            Assert.AreEqual(new[] { "Date,7" }.Concat(days.Where(d => d.Year > 2018).Select(d => Row(d, filled(d)))), File.ReadAllLines("RET_processed.csv"));

            // a csv whose rows are not every day is refused
            File.WriteAllLines("RET.csv", File.ReadAllLines("RET.csv").Where((line, i) => i != 100));
            // Removing any earlier output means the final assert shows that the refused run wrote
            // nothing.
            File.Delete("RET_processed.csv");
            using (Dialogs dialogs = new Dialogs())
            {
                Ui.Call(form, "button_process_Click", null, null);
                StringAssert.Contains("Please, specify a csv file from the downloaded daily data.", dialogs.Texts.Single());
            }
            Assert.IsFalse(File.Exists("RET_processed.csv"));
            // The form was never run, so it is closed here.
            form.Close();
        }
    }
}
