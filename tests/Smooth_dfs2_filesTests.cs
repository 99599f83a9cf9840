/*
 * Exercises the dfs2 smoothing form from start to finish. WriteDfs2 builds small rainfall grids.
 * The form is either run with file names as arguments or driven through its controls by Open, Set
 * and Cap, and Write or ReadDfs2 reads back the file the form produced. Expected grids are worked
 * out by hand as radius-1 means over a cell and its side neighbours, as in Smoothed. One form
 * instance keeps its control state between calls, so Cap resets every cap and selection control it
 * relies on before each write.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    /// <summary>
    /// The tests create and drive Windows Forms controls, which expect a single-threaded apartment.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Smooth_dfs2_filesTests
    {
        /// <summary>
        /// NoData value written into every file header here; cells holding it are expected to stay
        /// out of the means, and Scale leaves it as it is.
        /// </summary>
        const float ND = -9999;
        // radius 1: the cell and its four side neighbours inside the grid, NoData left out
        static readonly float[,] Grid = { { 0, 3, 0, 6 }, { 6, 0, 9, 0 }, { 0, 9, 0, 12 } };
        /// <summary>
        /// Worked example for [0, 1]: the cell 3, its left and right neighbours 0 and 0, and the 0
        /// below give 3 / 4 = 0.75. Edge and corner cells have fewer neighbours inside the grid, so
        /// they divide by 3 or 4 instead of 5.
        /// </summary>
        static readonly float[,] Smoothed =
        {
            { (0 + 3 + 6) / 3f, (3 + 0 + 0 + 0) / 4f, (0 + 3 + 6 + 9) / 4f, (6 + 0 + 0) / 3f },
            { (6 + 0 + 0 + 0) / 4f, (0 + 3 + 6 + 9 + 9) / 5f, (9 + 0 + 0 + 0 + 0) / 5f, (0 + 6 + 9 + 12) / 4f },
            { (0 + 6 + 9) / 3f, (9 + 0 + 0 + 0) / 4f, (0 + 9 + 9 + 12) / 4f, (12 + 0 + 0) / 3f },
        };

        /// <summary>Writes a dfs2 of one item through the wrapper, one grid [y, x] a time step.</summary>
        static string WriteDfs2(string folder, string name, eumQuantity quantity, params float[][,] steps)
        {
            DFS2_2016r d = new DFS2_2016r();
            d.FilePath = folder;
            d.FileName = name;
            // The grid size comes from the first step, so every step must share its shape; arrays
            // are [y, x], hence nY from dimension 0.
            d.nY = steps[0].GetLength(0);
            d.nX = steps[0].GetLength(1);
            d.dX = d.dY = 100;
            d.T = new[] { new DateTime(2020, 1, 1) };
            d.dT = 3600;
            d.NoDataValue = ND;
            d.nI = 1;
            d.NameI = new[] { "values" };
            d.QuantityI = new[] { quantity };
            // The file is created and its handle taken from the builder before any matrix is
            // written; kT then selects the step each WriteMatrix call fills.
            d.CreateEmptyFile("test input", "tests", 0, true, false);
            d.Dfs2File = d.Builder.GetFile();
            for (int t = 0; t < steps.Length; t++)
            {
                d.kT = t;
                d.Values = steps[t];
                d.WriteMatrix(true, 50);
            }
            d.Close();
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// Reads one time step, 0 by default, back as [y, x]; when OkHeader is false the test fails
        /// here with the path as its message instead of failing later on empty values.
        /// </summary>
        static float[,] ReadDfs2(string path, int step = 0)
        {
            DFS2_2016r d = new DFS2_2016r();
            d.FilePath = Path.GetDirectoryName(path);
            d.FileName = Path.GetFileName(path);
            d.ReadHeader(false, false);
            Assert.IsTrue(d.OkHeader, path);
            d.kT = step;
            d.ReadMatrix();
            d.Close();
            return d.Values;
        }

        /// <summary>
        /// Multiplies every valid cell by f on a copy, so the shared Grid array stays unchanged and
        /// ND cells keep ND; Scale(Grid, 2) turns 9 into 18 for the second time step.
        /// </summary>
        static float[,] Scale(float[,] m, float f)
        {
            float[,] r = (float[,])m.Clone();
            for (int y = 0; y < m.GetLength(0); y++) for (int x = 0; x < m.GetLength(1); x++) r[y, x] = m[y, x] == ND ? ND : m[y, x] * f;
            return r;
        }

        /// <summary>
        /// Item and unit given as raw integers for the selection files; those files are read only
        /// as a grid in which nonzero cells, 1 or 2 alike, are selected and 0 cells are not.
        /// </summary>
        static eumQuantity GridCodes { get { return new eumQuantity { ItemInt = 100007, UnitInt = 7000 }; } }

        /// <summary>
        /// Builds the form with an empty argument array and picks the input through the form's own
        /// file-in handler, so the controls can be set before anything is written.
        /// </summary>
        static FormSmooth_dfs2_files_2016 Open(string path)
        {
            FormSmooth_dfs2_files_2016 form = new FormSmooth_dfs2_files_2016(new string[0]);
            Ui.Call(form, "button_FileIn_Click", path);
            return form;
        }

        /// <summary>
        /// The property is chosen by control kind: CheckBox takes a bool, ComboBox an int index,
        /// and any other control is cast to TextBox and takes a string; a value of the wrong type
        /// throws InvalidCastException.
        /// </summary>
        static void Set(FormSmooth_dfs2_files_2016 form, string name, object value)
        {
            object c = Ui.Get<Control>(form, name);
            if (c is CheckBox) ((CheckBox)c).Checked = (bool)value;
            else if (c is ComboBox) ((ComboBox)c).SelectedIndex = (int)value;
            else ((TextBox)c).Text = (string)value;
        }

        /// <summary>Caps: a null text leaves that end uncapped; mode 0 value, 1 percentile, 2 median factor.</summary>
        static float[,] Cap(FormSmooth_dfs2_files_2016 form, string input, string high, int highMode, string low, int lowMode, string sel = null)
        {
            // Both cap check boxes are set on every call, so a cap left on by an earlier call
            // cannot leak into this one; mode and text are only set for a cap that is on.
            Set(form, "checkBox_CapHigher", high != null);
            Set(form, "checkBox_CapLower", low != null);
            if (high != null) { Set(form, "comboBox_CapHigher", highMode); Set(form, "textBox_CapHigher", high); }
            if (low != null) { Set(form, "comboBox_CapLower", lowMode); Set(form, "textBox_CapLower", low); }
            // The selection box is turned on before the selection file is chosen; without a
            // selection it is cleared, so the caps are taken from all valid cells.
            if (sel != null)
            {
                Set(form, "checkBox_InSel", true);
                Ui.Call(form, "button_FileInSel_Click", sel);
            }
            else Set(form, "checkBox_InSel", false);
            // The suffix holds radius 0 because the one caller sets textBox_Radius to 0 first;
            // another radius would write under a different name.
            return Write(form, input, "_smoothed_0_capped.dfs2");
        }

        static float[,] Write(FormSmooth_dfs2_files_2016 form, string input, string suffix)
        {
            // ChangeExtension with null strips the extension, so g.dfs2 with _smoothed_1.dfs2
            // gives g_smoothed_1.dfs2 beside the input.
            string output = Path.ChangeExtension(input, null) + suffix;
            // Deleting first makes ReadDfs2 fail when the form writes nothing, instead of reading
            // an earlier run's file; File.Delete does not throw when the file is absent.
            File.Delete(output);
            Ui.Call(form, "button_Write_Click", null, null);
            return ReadDfs2(output);
        }

        [Test]
        public void QuietRunWithoutASelectionFileWritesTheCappedFile()
        {
            string folder = Ui.NewFolder();
            // Two steps, the second twice the first; given only rain.dfs2, the form runs without a
            // selection and names its output after radius 1.
            WriteDfs2(folder, "rain.dfs2", new eumQuantity(eumItem.eumIRainfall), Grid, Scale(Grid, 2));
            Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new FormSmooth_dfs2_files_2016(new[] { "rain.dfs2" }))));
            Assert.IsTrue(File.Exists(Path.Combine(folder, "rain_smoothed_1_capped.dfs2")));
        }

        [Test]
        public void QuietRunSmoothsAndCapsAtThePercentilesOfTheSelectedCells()
        {
            string folder = Ui.NewFolder();
            WriteDfs2(folder, "rain.dfs2", new eumQuantity(eumItem.eumIRainfall), Grid, Scale(Grid, 2));
            // every cell selected but the last one of the last row (smoothed 4)
            WriteDfs2(folder, "sel.dfs2", GridCodes, new float[,] { { 1, 1, 1, 1 }, { 2, 2, 2, 2 }, { 1, 1, 1, 0 } });
            // named as on the command line, from their folder
            Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new FormSmooth_dfs2_files_2016(new[] { "rain.dfs2", "sel.dfs2" }))));

            // the 11 selected smoothed values sorted: 0.75 1.5 1.8 2 2.25 3 4.5 5 5.4 6.75 7.5;
            // 95th percentile at position 0.95 * 10 = 9.5, 5th at 0.5
            float[,] expected = (float[,])Smoothed.Clone();
            // 0.75 lies below the 5th percentile 1.125, halfway between 0.75 and 1.5, and is
            // raised to it.
            expected[0, 1] = (0.75f + 1.5f) / 2;
            // 7.5 lies above the 95th percentile 7.125, halfway between 6.75 and 7.5, and is
            // lowered; the unselected cell [2, 3] holding 4 lies within both caps and keeps its
            // value.
            expected[2, 2] = (6.75f + 7.5f) / 2;
            string output = Path.Combine(folder, "rain_smoothed_1_capped.dfs2");
            Assert.That(ReadDfs2(output, 0), Is.EqualTo(expected).Within(1e-5));
            // the second step, twice the first, gets caps of its own
            Assert.That(ReadDfs2(output, 1), Is.EqualTo(Scale(expected, 2)).Within(1e-5));
            // One cell, [2, 2], exceeds 7.125, so the log counts 1.
            StringAssert.Contains("Number of cells capped above specified value of 7.125 = 1", File.ReadAllText(Path.Combine(folder, "rain_smoothed_1_capped.log")));
        }

        [Test]
        public void EachWeightingGivesTheHandComputedMean()
        {
            // A single 10 in the centre makes every expected mean 10 times the centre's weight in
            // that cell's window divided by the window's total weight.
            string input = WriteDfs2(Ui.NewFolder(), "g.dfs2", new eumQuantity(eumItem.eumIRainfall), new float[,] { { 0, 0, 0 }, { 0, 10, 0 }, { 0, 0, 0 } });
            FormSmooth_dfs2_files_2016 form = Open(input);
            // 1/r, radius 1: the cell itself weighs 1 / 0.25 = 4, its side neighbours 1
            Set(form, "comboBox_AvgSelect", 1);
            // Side cell [0, 1]: itself 4, two corners 1 each, centre 1, so 10 / 7; centre: 4 x 10
            // over 4 + 4 x 1 = 8; a corner's window holds only zeros.
            float side = 10 / 7f, centre = 40 / 8f;
            Assert.That(Write(form, input, "_smoothed_1.dfs2"), Is.EqualTo(new[,] { { 0, side, 0 }, { side, centre, side }, { 0, side, 0 } }).Within(1e-5));
            // 1/r^2, radius 1.5 takes the diagonals in (weight 1/2); central radius 0.5: weight 4
            Set(form, "comboBox_AvgSelect", 2);
            // The radius text becomes part of the output name, hence the suffix _smoothed_1.5.
            Set(form, "textBox_Radius", "1.5");
            Set(form, "textBox_RadiusCenCell", "0.5");
            // Corner [0, 0]: 4 + 1 + 1 + 0.5 = 6.5 with the centre on its diagonal at 0.5, so 5 /
            // 6.5; side: 4 + 1 + 1 + 1 + 0.5 + 0.5 = 8 with the centre at 1; centre: 4 + 4 x 1 + 4
            // x 0.5 = 10 over 40.
            float corner = 5 / 6.5f;
            side = 10 / 8f;
            centre = 40 / 10f;
            Assert.That(Write(form, input, "_smoothed_1.5.dfs2"), Is.EqualTo(new[,] { { corner, side, corner }, { side, centre, side }, { corner, side, corner } }).Within(1e-5));
            form.Close();
        }

        [Test]
        public void NoDataCellsAreLeftOutOfTheMeansAndFilledOnlyOnRequest()
        {
            string input = WriteDfs2(Ui.NewFolder(), "g.dfs2", new eumQuantity(eumItem.eumIRainfall),
                new float[,] { { 1, ND, 3, ND }, { 4, 5, ND, ND }, { ND, 8, 9, ND } });
            FormSmooth_dfs2_files_2016 form = Open(input);
            // Without filling, NoData cells stay NoData and each mean divides by its valid values
            // only: [0, 0] is (1 + 4) / 2 = 2.5 since its right neighbour is NoData, and [1, 1] is
            // (5 + 4 + 8) / 3.
            Assert.That(Write(form, input, "_smoothed_1.dfs2"), Is.EqualTo(new[,]
                { { 2.5f, ND, 3, ND }, { 10 / 3f, 17 / 3f, ND, ND }, { ND, 22 / 3f, 8.5f, ND } }).Within(1e-5));

            // filling turns the caps off; a NoData cell without valid side neighbours stays NoData
            Set(form, "checkBox_CapHigher", true);
            Set(form, "checkBoxNoData", true);
            Assert.IsFalse(Ui.Get<CheckBox>(form, "checkBox_CapHigher").Checked);
            Assert.AreEqual("Fill gaps in dfs2 file", Ui.Get<Button>(form, "button_Write").Text);
            // The filled file keeps valid cells as they were and fills only NoData cells from
            // valid side neighbours: [0, 1] gets (1 + 3 + 5) / 3 = 3, [2, 0] gets (4 + 8) / 2 = 6,
            // while [1, 3] has only NoData around it.
            Assert.That(Write(form, input, "_filled_1.dfs2"), Is.EqualTo(new[,]
                { { 1, 3, 3, 3 }, { 4, 5, 17 / 3f, ND }, { 6, 8, 9, 9 } }).Within(1e-5));
            form.Close();
        }

        [Test]
        public void CapsByValuePercentileAndMedianFactorWithAndWithoutSelection()
        {
            string folder = Ui.NewFolder();
            // Nine valid values 1 to 9 and one NoData cell, which no cap changes.
            string input = WriteDfs2(folder, "g.dfs2", new eumQuantity(eumItem.eumIRainfall), new float[,] { { 1, 2, 3, 4, 5 }, { 6, 7, 8, 9, ND } });
            // the first row selected
            string sel = WriteDfs2(folder, "sel.dfs2", GridCodes, new float[,] { { 1, 1, 1, 1, 1 }, { 0, 0, 0, 0, 0 } });
            FormSmooth_dfs2_files_2016 form = Open(input);
            // radius 0 leaves the values as they are
            Set(form, "textBox_Radius", "0");
            // Mode 0 caps at the value itself: only 9 exceeds 8.
            Assert.AreEqual(new[,] { { 1, 2, 3, 4, 5 }, { 6, 7, 8, 8, ND } }, Cap(form, input, "8", 0, null, 0));
            // 75th and 25th percentiles of 1..9 (positions 6 and 2) and of 1..5 (positions 3 and 1)
            Assert.AreEqual(new[,] { { 3, 3, 3, 4, 5 }, { 6, 7, 7, 7, ND } }, Cap(form, input, "75", 1, "25", 1));
            // Caps taken from the selected row, 2 and 4, still apply to every cell, including the
            // unselected second row.
            Assert.AreEqual(new[,] { { 2, 2, 3, 4, 4 }, { 4, 4, 4, 4, ND } }, Cap(form, input, "75", 1, "25", 1, sel));
            // 1.2 and 0.5 times the median: 5 of all the valid cells, 3 of the selected ones
            Assert.AreEqual(new[,] { { 2.5f, 2.5f, 3, 4, 5 }, { 6, 6, 6, 6, ND } }, Cap(form, input, "1.2", 2, "0.5", 2));
            // With the selection median 3 the caps become 3.6 and 1.5; Within is needed because
            // 1.2 x 3 is not exact in float.
            Assert.That(Cap(form, input, "1.2", 2, "0.5", 2, sel), Is.EqualTo(new[,] { { 1.5f, 2, 3, 3.6f, 3.6f }, { 3.6f, 3.6f, 3.6f, 3.6f, ND } }).Within(1e-5));
            form.Close();
        }

        [Test]
        public void WideGridKeepsTheTrialBlockAndNeedsASelectionOfItsSize()
        {
            string folder = Ui.NewFolder();
            // 51 columns, one more than the form writes; the extra column reads back as NoData.
            float[,] ones = new float[1, 51];
            for (int x = 0; x < 51; x++) ones[0, x] = 1;
            string input = WriteDfs2(folder, "g.dfs2", new eumQuantity(eumItem.eumIRainfall), ones);
            // Grid serves as a 4 x 3 selection, which differs in size from the 51 x 1 input.
            string sel = WriteDfs2(folder, "sel.dfs2", GridCodes, Grid);
            FormSmooth_dfs2_files_2016 form = Open(input);
            using (Dialogs d = new Dialogs())
            {
                // d.Texts is compared with the message text expected from the form.
                float[,] v = Write(form, input, "_smoothed_1.dfs2");
                Assert.AreEqual(1, v[0, 49]);
                Assert.AreEqual(ND, v[0, 50]);
                Assert.AreEqual(new[] { "Only the first 50x50 values were saved." }, d.Texts);

                // Cleared so the next assertion sees only the messages of the second run.
                d.Texts.Clear();
                Set(form, "checkBox_CapHigher", true);
                Set(form, "comboBox_CapHigher", 1);
                // The second run uses a percentile upper cap over the selection, which makes the
                // form compare the selection grid's size with the input's.
                Set(form, "checkBox_InSel", true);
                Ui.Call(form, "button_FileInSel_Click", sel);
                // Removed beforehand so the final assertion shows that the refused run wrote
                // nothing.
                File.Delete(Path.Combine(folder, "g_smoothed_1_capped.dfs2"));
                Ui.Call(form, "button_Write_Click", null, null);
                Assert.AreEqual(new[] { "Please enter a valid selection grid with the same number of rows and columns." + Environment.NewLine + "(nX,nY) = (51,1) != (4,3)" }, d.Texts);
                Assert.IsFalse(File.Exists(Path.Combine(folder, "g_smoothed_1_capped.dfs2")));
            }
            form.Close();
        }
    }
}
