/*
 * Tests the program that turns a csv of values per grid code into dfs0 files. Each test writes a
 * csv and a .she model into a new temporary folder and starts the form with those two paths. It
 * then checks the dfs0 files written beside the csv and the "_RET.she" copy of the model. Series
 * and PotEvap build the model's text, and QuietRun runs the form while a Dialogs object answers
 * and counts its message boxes. Open reads the written values back.
 */
using System;
using System.IO;
using System.Linq;
using DHI.Generic.MikeZero.DFS;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    /// <summary>
    /// Windows Forms windows and Application.Run need a single-threaded apartment, and the Dialogs
    /// timer only ticks inside that thread's message loop.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class GOES_USGS_ET_to_dfs0Tests
    {
        /// <summary>
        /// The folder is created first, so nested paths such as data/ and model/ exist before the
        /// file is written.
        /// </summary>
        static string Write(string folder, string name, params string[] lines)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>The lines of a [TIME_SERIES_n] block with its grid code and data file.</summary>
        static string[] Series(int n, int gridCode)
        {
            // The data file starts as .\old\et.dfs0 with item 3, so any rewrite of these two lines
            // is visible in the asserts.
            return new[] { "      [TIME_SERIES_" + n + "]", "         GRIDCODE = " + gridCode, "         [DATA_FILE]",
                "            FILE_NAME = |.\\old\\et.dfs0|", "            ITEM_NUMBERS = 3", "         EndSect  // DATA_FILE",
                "      EndSect  // TIME_SERIES_" + n };
        }

        static string[] PotEvap(params string[][] series)
        {
            // Each series adds seven lines, so a block of n series is 2 + 7n lines long; the she
            // indexes used in the tests count on this.
            return new[] { "   [POTEVAPTRANS]" }.Concat(series.SelectMany(s => s)).Concat(new[] { "   EndSect  // POTEVAPTRANS" }).ToArray();
        }

        /// <summary>Reads item 1 of every step of a dfs0 file (values and times); the closed file keeps its header.</summary>
        static IDfsFile Open(string path, out float[] values, out double[] times)
        {
            IDfsFile dfs = DfsFileFactory.DfsGenericOpen(path);
            int n = dfs.FileInfo.TimeAxis.NumberOfTimeSteps;
            // ReadItemTimeStep takes the 1-based item number and a 0-based step index, so this
            // reads the first item at steps 0 to n-1.
            IDfsItemData[] data = Enumerable.Range(0, n).Select(k => dfs.ReadItemTimeStep(1, k)).ToArray();
            dfs.Close();
            // A dfs0 step holds one value per item, so element 0 is the value. Time is in seconds
            // from the first step: hours 0, 1 and 3 give 0, 3600 and 10800.
            values = data.Select(d => ((float[])d.Data)[0]).ToArray();
            times = data.Select(d => d.Time).ToArray();
            return dfs;
        }

        /// <summary>
        /// Dialogs is created before the form, so its timer is already running inside
        /// Application.Run and answers every message box the form shows. A file dialog is
        /// cancelled, because FileName stays null.
        /// </summary>
        static string[] QuietRun(string csv, string she, int notices)
        {
            using (Dialogs d = new Dialogs())
            {
                Assert.IsTrue(Ui.ClosesItself(new FormGOES_USGS_ET_to_dfs0(new[] { csv, she })));
                Assert.AreEqual(notices, d.Texts.Count);
                return d.Texts.ToArray();
            }
        }

        /// <summary>
        /// The csv has three grid codes, 101 to 103, so the trial notice reports 1 file created and
        /// 2 skipped. Of the two series in [POTEVAPTRANS], 1 is fully rewritten and 1 is not.
        /// </summary>
        [Test]
        public void QuietRunWritesTheFirstPixelAndPointsTheSheAtIt()
        {
            string folder = Ui.NewFolder();
            string csv = Write(Path.Combine(folder, "data"), "et.csv", "Date,101,102,103",
                "2010-01-01,1.5,2.0,3.0", "2010-01-02,-9999.9,2.1,3.1", "2010-01-03,1.7,2.2,3.2");
            // a time series outside [POTEVAPTRANS] stays as it is
            string[] she = new[] { "[MIKESHE_FLOWMODEL]", "   [PRECIPITATION]" }.Concat(Series(1, 101)).Concat(new[] { "   EndSect  // PRECIPITATION" })
                .Concat(PotEvap(Series(1, 101), Series(2, 102))).Concat(new[] { "EndSect  // MIKESHE_FLOWMODEL" }).ToArray();
            string model = Write(Path.Combine(folder, "model"), "model.she", she);

            string[] notices = QuietRun(csv, model, 2);
            StringAssert.StartsWith("Only the first 1 dfs0 files are created." + Environment.NewLine + "2 dfs0 files were not created.", notices[0]);
            StringAssert.StartsWith("Only the first 1 lines for dfs0 files are created." + Environment.NewLine + "1 lines for dfs0 files were not created.", notices[1]);

            // The dfs0 is written beside the csv and named after its grid code. Only the first
            // column, 101, is converted.
            Assert.AreEqual(new[] { "101.dfs0" }, Directory.GetFiles(Path.Combine(folder, "data"), "*.dfs0").Select(Path.GetFileName));
            float[] values; double[] times;
            IDfsFile dfs = Open(Path.Combine(folder, "data", "101.dfs0"), out values, out times);
            Assert.AreEqual("101 RET", dfs.ItemInfo[0].Name);
            Assert.AreEqual(100387, dfs.ItemInfo[0].Quantity.ItemInt);
            Assert.AreEqual(TimeAxisType.CalendarEquidistant, dfs.FileInfo.TimeAxis.TimeAxisType);
            // The dates step by exactly one day, so the axis is equidistant with 86400 seconds per
            // step.
            Assert.AreEqual(86400, dfs.FileInfo.TimeAxis.TimeStepInSeconds());
            Assert.AreEqual(new DateTime(2010, 1, 1), dfs.FileInfo.TimeAxis.GetDateTimes()[0]);
            // The -9999.9 of 2 Jan must come back as the file's delete value, not as a number.
            Assert.AreEqual(new[] { 1.5f, dfs.FileInfo.DeleteValueFloat, 1.7f }, values);

            // the first time series of [POTEVAPTRANS] gets the file by a relative path and item 1;
            // the second only its item number (trial)
            she[14] = "               FILE_NAME = |" + Path.Combine(".", "..", "data", "101.dfs0") + "|";
            // she[14] and she[15] are the FILE_NAME and ITEM_NUMBERS lines of the first series
            // under [POTEVAPTRANS]. The path leads from the model folder up to the data folder.
            // The expected lines have 15 spaces of indent, not the 12 of the input, so these lines
            // are written out anew.
            she[15] = "               ITEM_NUMBERS = 1";
            she[22] = "               ITEM_NUMBERS = 1";
            // Whole files are compared, so the [PRECIPITATION] series must stay untouched even
            // though it uses the same grid code 101.
            Assert.AreEqual(she, File.ReadAllLines(Path.Combine(folder, "model", "model_RET.she")));
        }

        /// <summary>
        /// The steps are one hour and then two, so the axis cannot be equidistant. One column and
        /// one series stay under the trial limits, so no notice is expected.
        /// </summary>
        [Test]
        public void UnevenDatesGiveANonEquidistantAxis()
        {
            string folder = Ui.NewFolder();
            string csv = Write(folder, "et.csv", "Date,7", "2010-01-01 00:00,1", "2010-01-01 01:00,2", "2010-01-01 03:00,3");
            QuietRun(csv, Write(folder, "model.she", PotEvap(Series(1, 7))), 0);

            float[] values; double[] times;
            IDfsFile dfs = Open(Path.Combine(folder, "7.dfs0"), out values, out times);
            Assert.AreEqual(TimeAxisType.CalendarNonEquidistant, dfs.FileInfo.TimeAxis.TimeAxisType);
            Assert.AreEqual(new[] { 0.0, 3600, 10800 }, times);
            Assert.AreEqual(new[] { 1f, 2f, 3f }, values);
        }

        /// <summary>
        /// P102 fails to parse while the constructor runs. The exception stops the run before even
        /// column 101 is written.
        /// </summary>
        [Test]
        public void HeaderIdThatIsNoNumberStopsTheRunBeforeAnyFile()
        {
            string folder = Ui.NewFolder();
            string csv = Write(folder, "et.csv", "Date,101,P102", "2010-01-01,1,2", "2010-01-02,1,2");
            string she = Write(folder, "model.she", PotEvap(Series(1, 101)));
            Assert.Throws<FormatException>(() => new FormGOES_USGS_ET_to_dfs0(new[] { csv, she }));
            Assert.IsEmpty(Directory.GetFiles(folder, "*.dfs0"));
            Assert.IsFalse(File.Exists(Path.Combine(folder, "model_RET.she")));
        }

        [Test]
        public void TimeSeriesOutOfOrderIsCopiedUnchanged()
        {
            string folder = Ui.NewFolder();
            Write(folder, "et.csv", "Date,101", "2010-01-01,1", "2010-01-02,2");
            // Only grid code 101 has a column. [TIME_SERIES_1] comes last here, at she[8] to
            // she[14], so its FILE_NAME and ITEM_NUMBERS lines are she[11] and she[12].
            string[] she = PotEvap(Series(2, 102), Series(1, 101));
            Write(folder, "model.she", she);
            // bare file names, as typed in the folder
            Ui.InFolder(folder, () => QuietRun("et.csv", "model.she", 0));

            // only [TIME_SERIES_1] is looked for first: [TIME_SERIES_2] before it is passed over
            she[11] = "               FILE_NAME = |" + Path.Combine(".", "101.dfs0") + "|";
            // The dfs0 and the .she share one folder, so the relative path is ./101.dfs0.
            she[12] = "               ITEM_NUMBERS = 1";
            Assert.AreEqual(she, File.ReadAllLines(Path.Combine(folder, "model_RET.she")));
        }
    }
}
