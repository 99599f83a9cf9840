/*
 * Checks the grid resampling form against ESRI ASCII grids written to temporary folders. The cases
 * are the default run from the command line, each of the four resampling methods against
 * hand-computed cells, NoData handling with and without extrapolation, an output extent taken from
 * another file, and files with header or size errors. Asc builds the six header lines and the
 * rows, north first. Open loads a file through the input handler, SetOut types the output extent,
 * and Save presses the write button and reads back the _resampled.asc file next to the input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Resample_ASC_filesTests
    {
        // 4 x 4 grid, cell size 10, south-west corner at (0, 0); rows from the north
        static readonly string Grid4 = Asc(4, 4, 0, 0, 10, -9999, "1 1 3 4", "1 5 7 8", "9 10 11 12", "13 14 15 16");

        static string Asc(int ncols, int nrows, double xll, double yll, float cellSize, float noData, params string[] rows)
        {
            return string.Join("\n", new[] { "ncols " + ncols, "nrows " + nrows, "xllcorner " + xll, "yllcorner " + yll,
                "cellsize " + cellSize, "NODATA_value " + noData }.Concat(rows)) + "\n";
        }

        static string Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The values of a written grid, rows from the north.</summary>
        static float[][] Values(string path)
        {
            return File.ReadAllLines(path).Skip(6).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray()).ToArray();
        }

        static FormResample_ASCII_files Open(string path)
        {
            FormResample_ASCII_files form = new FormResample_ASCII_files(new string[0]);
            // The overload of the input handler that takes a path string is called, so no file
            // dialog opens.
            Ui.Call(form, "button_FileIn_Click", path);
            return form;
        }

        static void SetOut(FormResample_ASCII_files form, int ncols, int nrows, int xll, int yll, int cellSize)
        {
            Ui.Get<TextBox>(form, "textBox_ncolsOut").Text = ncols.ToString();
            Ui.Get<TextBox>(form, "textBox_nrowsOut").Text = nrows.ToString();
            Ui.Get<TextBox>(form, "textBox_xllcornerOut").Text = xll.ToString();
            Ui.Get<TextBox>(form, "textBox_yllcornerOut").Text = yll.ToString();
            Ui.Get<TextBox>(form, "textBox_cellsizeOut").Text = cellSize.ToString();
        }

        static float[][] Save(FormResample_ASCII_files form, string input)
        {
            Ui.Call(form, "button_write_Click", null, null);
            // The output path is the input path with its extension replaced: g.asc gives
            // g_resampled.asc.
            return Values(Path.ChangeExtension(input, null) + "_resampled.asc");
        }

        [Test]
        public void QuietRunWritesThe30By40BilinearGrid()
        {
            // A 4 x 3 grid with fractional corner coordinates, written with decimal points.
            string path = Write(Ui.NewFolder(), "dem.asc", Asc(4, 3, 100.5, 200.25, 10, -9999, "1 2 3 4", "5 6 7 8", "9 10 11 12"));
            // on a system with a decimal comma the file still has decimal points
            Assert.IsTrue(Ui.ClosesItself(Ui.InCulture("de-DE", () => Ui.InFolder(Path.GetDirectoryName(path), () => new FormResample_ASCII_files(new[] { "dem.asc" })))));

            string output = Path.Combine(Path.GetDirectoryName(path), "dem_resampled.asc");
            // The output keeps the input's corner and cell size, with 30 columns and 40 rows by
            // default.
            Assert.AreEqual(new[] { "ncols         30", "nrows         40", "xllcorner     100.5", "yllcorner     200.25", "cellsize      10", "NODATA_value  -9999" },
                File.ReadLines(output).Take(6));
            // the input fills the south-west 4 x 3 cells, the rest is extrapolated from the nearest
            float[][] v = Values(output);
            // Rows 37 to 39 hold the input rows 1-4, 5-8 and 9-12. Rows above repeat row 37 and
            // columns past 3 repeat column 3, so row 0, column 29 is 4.
            for (int i = 0; i < 40; i++)
                Assert.AreEqual(Enumerable.Range(0, 30).Select(j => 4 * Math.Max(i - 37, 0) + Math.Min(j, 3) + 1f), v[i], "row " + i);
        }

        [Test]
        public void EachMethodGivesTheHandComputedGrid()
        {
            string path = Write(Ui.NewFolder(), "g.asc", Grid4);
            FormResample_ASCII_files form = Open(path);
            // 2 x 2 cells of 15 from (5, 5): each overlaps one source cell whole, two by half and
            // one by a quarter
            SetOut(form, 2, 2, 5, 5, 15);
            // Take the north-west output cell, x 5-20 and y 20-35: it holds the 5 whole and three
            // 1s over a half, a half and a quarter. The area-weighted value is (500 + 50 + 50 +
            // 25) / 225 = 6.25 / 2.25. Bilinear at its centre (12.5, 27.5) gives 4, between 1 and
            // 5 on the y 25 row, then 4 + 0.25 (1 - 4) = 3.25.
            float[][][] expected =
            {
                new[] { new[] { 5f, 7 }, new[] { 10f, 11 } },                       // nearest neighbour
                new[] { new[] { 3.25f, 6.25f }, new[] { 10.75f, 12.25f } },         // bilinear
                new[] { new[] { 6.25f / 2.25f, 6 }, new[] { 11f, 28.5f / 2.25f } }, // area-weighted average
                new[] { new[] { 1f, 7 }, new[] { 10f, 11 } },                       // biggest area: 1 covers 1.25
            };
            for (int m = 0; m < 4; m++)
            {
                // Methods are chosen by combo index, in the order of expected.
                Ui.Get<ComboBox>(form, "comboBox_RM").SelectedIndex = m;
                float[][] v = Save(form, path);
                for (int i = 0; i < 2; i++) Assert.That(v[i], Is.EqualTo(expected[m][i]).Within(1e-5), "method " + m + ", row " + i);
            }
            form.Close();
        }

        [Test]
        public void NoDataCellsAndExtrapolation()
        {
            string path = Write(Ui.NewFolder(), "g.asc", Asc(2, 2, 0, 0, 10, -9999, "-9999 5", "5 8"));
            FormResample_ASCII_files form = Open(path);
            // One of four cells is NoData, so 25 %. The mean (5 + 5 + 8) / 3 = 6 leaves that cell
            // out.
            Assert.AreEqual("25.000", Ui.Get<TextBox>(form, "textBox_pNoDataIn").Text);
            Assert.AreEqual("6", Ui.Get<TextBox>(form, "textBox_meanIn").Text);
            // one more row to the north and one more column to the east
            SetOut(form, 3, 3, 0, 0, 10);
            Ui.Get<CheckBox>(form, "checkBox_Extrapolation").Checked = false;
            // Without extrapolation the new north row and east column are NoData too, so 6 of 9
            // cells, 66.667 %.
            Assert.AreEqual(new[] { new[] { -9999f, -9999, -9999 }, new[] { -9999f, 5, -9999 }, new[] { 5f, 8, -9999 } }, Save(form, path));
            Assert.AreEqual("66.667", Ui.Get<TextBox>(form, "textBox_pNoDataOut").Text);
            // preview in the input's range: NoData transparent, 5 dark blue, 8 dark red
            Bitmap preview = (Bitmap)Ui.Get<PictureBox>(form, "pictureBoxOut").Image;
            // Samples the centre of cell (i, j) of the 3 x 3 preview, row i from the north.
            Func<int, int, Color> cell = (i, j) => preview.GetPixel((2 * j + 1) * preview.Width / 6, (2 * i + 1) * preview.Height / 6);
            Assert.AreEqual(0, cell(0, 0).A);
            Assert.AreEqual(Color.FromArgb(0, 0, 128).ToArgb(), cell(2, 0).ToArgb());
            Assert.AreEqual(Color.FromArgb(128, 0, 0).ToArgb(), cell(2, 1).ToArgb());

            Ui.Get<CheckBox>(form, "checkBox_Extrapolation").Checked = true;
            // With extrapolation every NoData cell, the input's own included, takes a value, so
            // none is left.
            Assert.AreEqual(new[] { new[] { 5f, 5, 5 }, new[] { 5f, 5, 5 }, new[] { 5f, 8, 8 } }, Save(form, path));
            Assert.AreEqual("0.000", Ui.Get<TextBox>(form, "textBox_pNoDataOut").Text);
            form.Close();
        }

        [Test]
        public void OutputGridLoadedFromAnotherFileKeepsTheTrialBlock()
        {
            string folder = Ui.NewFolder();
            string path = Write(folder, "g.asc", Grid4);
            // A 60 x 55 grid of zeros with NoData -1, larger than the trial's 50 x 50.
            string other = Write(folder, "other.asc", Asc(60, 55, 0, 0, 10, -1, Enumerable.Repeat(string.Join(" ", Enumerable.Repeat("0", 60)), 55).ToArray()));
            FormResample_ASCII_files form = Open(path);
            float[][] v;
            // The dialogs helper answers the open-file dialog with other and collects the trial
            // message.
            using (Dialogs d = new Dialogs { FileName = other })
            {
                Ui.Call(form, "button_Load_Click", null, null);
                // Loading copies the other grid's column count into the output fields.
                Assert.AreEqual("60", Ui.Get<TextBox>(form, "textBox_ncolsOut").Text);
                v = Save(form, path);
                Assert.AreEqual(new[] { "Only the first 50x50 values were saved." }, d.Texts);
            }
            Assert.AreEqual(55, v.Length);
            // the north 5 rows and east 10 columns are left out; the input sits in the south-west corner
            Assert.IsTrue(v.Take(5).All(r => r.All(x => x == -1)) && v.All(r => r.Length == 60 && r.Skip(50).All(x => x == -1)));
            // v[54] is the south row: 13 14 15 16, then 16 extrapolated east. v[51] below is the
            // input's north row.
            Assert.AreEqual(new[] { 13f, 14, 15, 16, 16 }, v[54].Take(5));
            Assert.AreEqual(new[] { 1f, 1, 3, 4, 4 }, v[51].Take(5));
            // Row 5, column 49 is the north-east corner of the kept 50 x 50 block, extrapolated
            // from the input's 4.
            Assert.AreEqual(4f, v[5][49]);
            form.Close();
        }

        [Test]
        public void BadFilesAreRefused()
        {
            string folder = Ui.NewFolder();
            string[] bad = { Asc(2, 1, 0, 0, 10, -9999, "1 2").Replace("cellsize", "cell"), Asc(2, 2, 0, 0, 10, -9999, "1 2", "3"), Asc(2, 3, 0, 0, 10, -9999, "1 2", "3 4") };
            string[] errors = { "Error: In line 5, cellsize not found", "Error: In line 8, columns = 1 != 2", "Error: Rows = 2 != 3" };
            for (int k = 0; k < 3; k++)
            {
                FormResample_ASCII_files form = Open(Write(folder, "bad" + k + ".asc", bad[k]));
                Assert.AreEqual(errors[k], Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel_Resample_ASCII_files").Text);
                // A refused file leaves writing disabled.
                Assert.IsFalse(Ui.Get<Button>(form, "button_Write").Enabled);
                form.Close();
            }
        }
    }
}
