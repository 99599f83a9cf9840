/*
 * NUnit tests that write a small dfs0 series and a dfs2 grid into a fresh folder and run
 * Formdfs0_x_dfs2_2012, either from argument arrays or through its controls. They then read back
 * g_x_dfs0.dfs2 and check that every output item equals one grid item at one chosen step times one
 * series item, step by step. Expected values are recomputed from the same static data (Series and
 * Cell) that the writers used. Missing values must stay missing in the output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    /// <summary>
    /// Runs on a single-threaded apartment thread, as the Windows Forms forms and dialogs expect.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class dfs0_x_dfs2Tests
    {
        /// <summary>
        /// Used as the delete value in both input files and as the value expected wherever a
        /// product has a missing factor.
        /// </summary>
        const float NoData = -999f;
        static readonly DateTime Start = new DateTime(2021, 3, 1);
        static readonly string[] GridItems = { "Rain", "Level" }, SeriesItems = { "A", "B" };
        /// <summary>
        /// The output items take these quantities from their grid item, as the assertions on item
        /// and unit codes check.
        /// </summary>
        static readonly eumQuantity[] GridQuantities = { eumQuantity.Create(eumItem.eumIRainfall, eumUnit.eumUinch), eumQuantity.Create((eumItem)100001, eumUnit.eumUmeter) };
        // series item j at step m; A misses step 1
        static readonly float[,] Series = { { 2, NoData, 3 }, { 10, 20, 0.5f } };

        // grid item i at step t, cell (y, x); cell (1, 2) of item 0 is missing
        static float Cell(int i, int t, int y, int x) { return i == 0 && y == 1 && x == 2 ? NoData : 100 * i + 10 * t + 3 * y + x + 1; }

        /// <summary>The two series items at the given hours; hourly steps are an equidistant axis.</summary>
        static string WriteDfs0(string folder, params double[] hours)
        {
            // Each call writes s.dfs0 into the given folder. Because Series has three columns, at
            // most three hours can be passed.
            DFS0_2019r s = new DFS0_2019r();
            s.FilePath = folder;
            s.FileName = "s.dfs0";
            s.nT = hours.Length;
            s.T = hours.Select(h => Start.AddHours(h)).ToArray();
            s.dT = 3600;
            // Hours 0, 1, 2 match their indices and give an equidistant axis. With 0, 1, 4 the
            // last hour differs from index 2, so the axis becomes non-equidistant.
            s.TType = hours.Where((h, k) => h != k).Any() ? TimeAxisType.CalendarNonEquidistant : TimeAxisType.CalendarEquidistant;
            s.TUnit = eumUnit.eumUsec;
            s.NoDataValue = NoData;
            s.nI = 2;
            s.NameI = SeriesItems;
            s.QuantityI = new[] { new eumQuantity(), new eumQuantity() };
            s.DataValueTypeI = new[] { DataValueType.Instantaneous, DataValueType.Instantaneous };
            s.Values = new float[2, s.nT];
            // Copies the first nT columns of Series, so item A keeps its missing value at step 1.
            for (int m = 0; m < s.nT; m++) for (int j = 0; j < 2; j++) s.Values[j, m] = Series[j, m];
            Assert.IsTrue(s.CreateEmptyFile("series", "test", 0, true));
            // Writes both items for all nT steps from Values in one call.
            s.WriteMatrix(false, 2, s.nT);
            s.Close();
            return Path.Combine(folder, s.FileName);
        }

        /// <summary>Two grid items, nX x 2 cells, two hourly steps.</summary>
        static string WriteDfs2(string folder, int nX)
        {
            DFS2_2016r g = new DFS2_2016r();
            g.FilePath = folder;
            g.FileName = "g.dfs2";
            g.nX = nX;
            g.nY = 2;
            g.dX = g.dY = 100;
            g.nT = 2;
            g.T = new[] { Start, Start.AddHours(1) };
            g.dT = 3600;
            g.NoDataValue = NoData;
            g.nI = 2;
            g.NameI = GridItems;
            g.QuantityI = GridQuantities;
            Assert.IsTrue(g.CreateEmptyFile("grid", "test", 0, true, false));
            // Takes the file object from the builder before the loop writes each step and item
            // into it.
            g.Dfs2File = g.Builder.GetFile();
            // Writes steps in the outer loop and items in the inner loop. Values is rebuilt for
            // each item, with rows as y and columns as x.
            for (g.kT = 0; g.kT < 2; g.kT++)
                for (g.kI = 0; g.kI < 2; g.kI++)
                {
                    g.Values = new float[2, nX];
                    for (int y = 0; y < 2; y++) for (int x = 0; x < nX; x++) g.Values[y, x] = Cell(g.kI, g.kT, y, x);
                    g.WriteMatrix(false, nX);
                }
            g.Close();
            return Path.Combine(folder, g.FileName);
        }

        static DFS2_2016r ReadOutput(string folder)
        {
            DFS2_2016r o = new DFS2_2016r();
            o.FilePath = folder;
            // The form is expected to write its output under this fixed name in the input folder.
            // The caller must close the returned object.
            o.FileName = "g_x_dfs0.dfs2";
            o.ReadHeader(false, false);
            Assert.IsTrue(o.OkHeader);
            return o;
        }

        /// <summary>Each output item (grid item i x series item j) at each step m is grid step t times the series value.</summary>
        static void AssertProducts(DFS2_2016r o, int t, int nXKept)
        {
            // Expects 2 grid items x 2 series items = 4 items and one output step for each of the
            // three series steps.
            Assert.AreEqual(new[] { 4, 3 }, new[] { o.nI, o.nT });
            for (o.kT = 0; o.kT < o.nT; o.kT++)
                for (o.kI = 0; o.kI < 4; o.kI++)
                {
                    o.ReadMatrix();
                    // Items are grid-major: kI 0..3 maps to (i, j) = (0,0), (0,1), (1,0), (1,1),
                    // matching the names "Rain x A", "Rain x B", "Level x A", "Level x B".
                    int i = o.kI / 2, j = o.kI % 2;
                    float f = Series[j, o.kT];
                    for (int y = 0; y < o.nY; y++)
                        for (int x = 0; x < o.nX; x++)
                        {
                            float c = Cell(i, t, y, x);
                            // Example: kI 2, step 0, cell (0,0), t 0 gives c = 101 and f = 2, so
                            // 202 is expected. Item A at step 1 and grid cell (1,2) of item 0 both
                            // give NoData.
                            Assert.AreEqual(f == NoData || c == NoData || x >= nXKept ? NoData : c * f, o.Values[y, x], "item " + o.kI + " step " + o.kT + " cell " + y + "," + x);
                        }
                }
            o.Close();
        }

        [Test]
        public void QuietRunMultipliesTheFirstGridStepByEverySeriesValue()
        {
            string folder = Ui.NewFolder();
            WriteDfs0(folder, 0, 1, 2);
            // 51 columns is one more than the 50 the form keeps.
            WriteDfs2(folder, 51);
            // the names as given on the command line, in the current folder
            using (Dialogs d = new Dialogs())
            {
                // Bare file names are resolved against the folder. The form must finish its work
                // and close without any input from the user.
                Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new Formdfs0_x_dfs2_2012(new[] { "s.dfs0", "g.dfs2" }))));
                // Exactly one dialog text, the warning about the trimmed columns.
                Assert.AreEqual(new[] { "Only the first 50x50 values were saved." }, d.Texts);
            }

            DFS2_2016r o = ReadOutput(folder);
            Assert.AreEqual(new[] { "Rain x A", "Rain x B", "Level x A", "Level x B" }, o.NameI);
            Assert.AreEqual(new[] { 100002, 100002, 100001, 100001 }, o.QuantityI.Select(q => q.ItemInt));
            Assert.AreEqual(new[] { 1003, 1003, 1000, 1000 }, o.QuantityI.Select(q => q.UnitInt));
            Assert.AreEqual(new[] { Start, Start.AddHours(1), Start.AddHours(2) }, o.T);
            Assert.AreEqual(3600, o.dT);
            // The grid keeps all 51 columns, but AssertProducts expects column 50 to hold NoData.
            Assert.AreEqual(new[] { 51, 2 }, new[] { o.nX, o.nY });
            // the trial keeps the first 50 columns
            AssertProducts(o, 0, 50);
            StringAssert.Contains("Successful attempt to create file g_x_dfs0.dfs2", File.ReadAllText(Path.Combine(folder, "g_x_dfs0.log")));
        }

        [Test]
        public void TimeStepChosenThroughTheControls()
        {
            string folder = Ui.NewFolder();
            string dfs0 = WriteDfs0(folder, 0, 1, 2), dfs2 = WriteDfs2(folder, 3);
            // An empty argument array leaves the form open, so the inputs are supplied through the
            // click handlers.
            Formdfs0_x_dfs2_2012 form = new Formdfs0_x_dfs2_2012(new string[0]);
            Ui.Call(form, "button_Dfs0FileIn_Click", dfs0);
            Ui.Call(form, "button_Dfs2FileIn_Click", dfs2);
            ComboBox steps = Ui.Get<ComboBox>(form, "comboBox_DateTime");
            HScrollBar bar = Ui.Get<HScrollBar>(form, "hScrollBar_DateTime");
            // The combo lists the grid's two steps as DateTime strings.
            Assert.AreEqual(new[] { Start.ToString(), Start.AddHours(1).ToString() }, steps.Items.Cast<string>());
            Assert.IsTrue(steps.Enabled && Ui.Get<Button>(form, "button_createDfs2").Enabled);
            // the scrollbar and the combo follow each other
            steps.SelectedIndex = 1;
            Assert.AreEqual(1, bar.Value);
            // Setting Value in code does not raise Scroll, so the handler is called directly.
            bar.Value = 0;
            Ui.Call(form, "hScrollBar_DateTime_Scroll", null, null);
            Assert.AreEqual(0, steps.SelectedIndex);
            steps.SelectedIndex = 1;
            Ui.Call(form, "button_createDfs2_Click", null, null);
            form.Close();

            // Step 1 of the grid was chosen, and all 3 columns fit within the limit.
            AssertProducts(ReadOutput(folder), 1, 3);
        }

        [Test]
        public void OutputStepIsTheMeanSpacingOfTheSeries()
        {
            // steps at 0, 1 and 4 hours: one output step of 2 hours
            string folder = Ui.NewFolder();
            string dfs0 = WriteDfs0(folder, 0, 1, 4), dfs2 = WriteDfs2(folder, 3);
            // With two full paths the form does its work inside the constructor.
            new Formdfs0_x_dfs2_2012(new[] { dfs0, dfs2 });
            DFS2_2016r o = ReadOutput(folder);
            // (4 - 0) hours over 2 intervals gives 2 hours, which is 7200 s.
            Assert.AreEqual(7200, o.dT);
            Assert.AreEqual(new[] { Start, Start.AddHours(2), Start.AddHours(4) }, o.T);
            // Series values are still taken by index, one per output step, so the products match
            // those at hours 0, 1, 4.
            AssertProducts(o, 0, 3);

            // a single series step gives one day
            File.Delete(dfs0);
            // Only the first column of Series is written, leaving a single step.
            WriteDfs0(folder, 0);
            // Any dialog raised by the constructor is captured, and its text is not checked.
            using (Dialogs d = new Dialogs()) new Formdfs0_x_dfs2_2012(new[] { dfs0, dfs2 });
            o = ReadOutput(folder);
            Assert.AreEqual(86400, o.dT);
            Assert.AreEqual(new[] { Start }, o.T);
            // Closed here because AssertProducts expects three steps.
            o.Close();
        }

        [Test]
        public void OneArgumentOpensTheWindow()
        {
            string folder = Ui.NewFolder();
            Formdfs0_x_dfs2_2012 form = new Formdfs0_x_dfs2_2012(new[] { WriteDfs0(folder, 0, 1, 2) });
            Assert.IsFalse(form.IsDisposed);
            Assert.AreEqual("", Ui.Get<TextBox>(form, "textBox_Dfs0NameIn").Text);
            Assert.IsFalse(Ui.Get<Button>(form, "button_createDfs2").Enabled);
            form.Close();
            // Only the input file exists afterwards, so no output or log was written.
            Assert.AreEqual(new[] { "s.dfs0" }, Directory.GetFiles(folder).Select(Path.GetFileName));
        }
    }
}
