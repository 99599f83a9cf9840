/*
 * Tests the form that sorts the values of dfs0, dfs2 and dfs3 files along time, item by item or
 * cell by cell, and writes a _sorted copy. Dfs0 and Grid write small daily files through the
 * wrappers. Sort drives the form as a user would and returns the messages it shows. ReadDfs0 and
 * ReadGrid read the result back, with dfs2 steps wrapped as one layer so both grid kinds are
 * indexed [z, y, x]. The expected results show that the dates stay in place while each series is
 * reordered ascending, with NoData gathered at the chosen end; anything past the first item or the
 * first 50 x 50 cells comes back as NoData.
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
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Sort_dfs_filesTests
    {
        /// <summary>
        /// NoData marker for every file written here; where it lands in the sorted output is set by
        /// comboBox_NoData.
        /// </summary>
        const float ND = -1e-35f;
        static readonly DateTime Day1 = new DateTime(2021, 3, 1);

        /// <summary>
        /// Consecutive days from start, e.g. Days(Day1, 3) gives 1, 2 and 3 March; used both to
        /// write time axes and as expected dates.
        /// </summary>
        static DateTime[] Days(DateTime start, int n)
        {
            return Enumerable.Range(0, n).Select(k => start.AddDays(k)).ToArray();
        }

        /// <summary>A daily dfs0 written through DFS0_2019r, one item per series.</summary>
        static string Dfs0(string folder, string name, DateTime start, params float[][] series)
        {
            // Every series must be as long as the first, which sets nT; dT of 86400 seconds on an
            // equidistant calendar axis puts the steps one day apart, matching Days.
            DFS0_2019r dfs = new DFS0_2019r { FilePath = folder, FileName = name, nI = series.Length, nT = series[0].Length,
                dT = 86400, TType = TimeAxisType.CalendarEquidistant, TUnit = eumUnit.eumUsec, NoDataValue = ND };
            dfs.T = Days(start, dfs.nT);
            dfs.NameI = series.Select((s, i) => "Item" + i).ToArray();
            dfs.QuantityI = series.Select(s => new eumQuantity()).ToArray();
            dfs.DataValueTypeI = new DataValueType[dfs.nI];
            // Values are laid out [item, time], so each series becomes one row.
            dfs.Values = new float[dfs.nI, dfs.nT];
            for (int i = 0; i < dfs.nI; i++)
                for (int t = 0; t < dfs.nT; t++) dfs.Values[i, t] = series[i][t];
            Assert.IsTrue(dfs.CreateEmptyFile("test", "test", 0, true));
            dfs.WriteMatrix(true, dfs.nI, dfs.nT);
            dfs.Close();
            return Path.Combine(folder, name);
        }

        /// <summary>The series of a written dfs0 and its dates.</summary>
        static float[][] ReadDfs0(string path, out DateTime[] T)
        {
            DFS0_2019r dfs = new DFS0_2019r(Path.GetDirectoryName(path), Path.GetFileName(path), false);
            dfs.ReadMatrix();
            dfs.Close();
            T = dfs.T;
            // Transposes back into one array per item, to compare with the series given to Dfs0.
            return Enumerable.Range(0, dfs.nI).Select(i => Enumerable.Range(0, dfs.nT).Select(t => dfs.Values[i, t]).ToArray()).ToArray();
        }

        /// <summary>A daily one-item dfs3 written through DFS3_2016r, or with nZ 0 a dfs2 through
        /// DFS2_2016r; v(t, x, y, z) per cell.</summary>
        static string Grid(string folder, string name, int nT, int nX, int nY, int nZ, Func<int, int, int, int, float> v)
        {
            // nZ is at least 1 so the layer loop below runs once for a dfs2; d2 takes d3's
            // settings through Copy, and only the wrapper chosen by nZ creates a file.
            DFS3_2016r d3 = new DFS3_2016r { FilePath = folder, FileName = name, nX = nX, nY = nY, nZ = Math.Max(nZ, 1), dX = 10, dY = 10, dZ = 1,
                nT = nT, dT = 86400, T = Days(Day1, nT), ProjName = "NON-UTM", NoDataValue = ND, nI = 1,
                NameI = new[] { "Head" }, QuantityI = new[] { new eumQuantity() } };
            DFS2_2016r d2 = new DFS2_2016r();
            d2.Copy(d3);
            Assert.IsTrue(nZ == 0 ? d2.CreateEmptyFile("test", "test", 0, true, true) : d3.CreateEmptyFile("test", "test", 0, true, true));
            for (int t = 0; t < nT; t++)
            {
                d2.kT = d3.kT = t;
                // Both value arrays are filled from v every step, but only the wrapper whose file
                // was created writes them; for a dfs2, z is always 0.
                d2.Values = new float[nY, nX];
                d3.Values3 = new float[d3.nZ, nY, nX];
                for (int z = 0; z < d3.nZ; z++)
                    for (int y = 0; y < nY; y++)
                        for (int x = 0; x < nX; x++) d2.Values[y, x] = d3.Values3[z, y, x] = v(t, x, y, z);
                if (nZ == 0) d2.WriteMatrix(true, 0);
                else d3.WriteMatrix(true, 0);
            }
            d2.Close();
            d3.Close();
            return Path.Combine(folder, name);
        }

        /// <summary>The values of every step of a written dfs2/dfs3, [t][z, y, x], and its dates.</summary>
        static float[][,,] ReadGrid(string path, out DateTime[] T)
        {
            DFS2_2016r d2 = new DFS2_2016r { FilePath = Path.GetDirectoryName(path), FileName = Path.GetFileName(path) };
            DFS3_2016r d3 = new DFS3_2016r { FilePath = d2.FilePath, FileName = d2.FileName };
            // The kind is chosen by extension alone; any other name is read as dfs3.
            bool is2 = path.EndsWith(".dfs2");
            if (is2) d2.ReadHeader(false, false);
            else d3.ReadHeader(false, false);
            // The step count comes from the header's dates, so every step in the file is read.
            T = is2 ? d2.T : d3.T;
            float[][,,] steps = new float[T.Length][,,];
            for (int t = 0; t < steps.Length; t++)
            {
                d2.kT = d3.kT = t;
                if (is2)
                {
                    d2.ReadMatrix();
                    // A dfs2 step is copied into one layer [0, y, x], while a dfs3 step stores
                    // Values3 directly.
                    steps[t] = new float[1, d2.nY, d2.nX];
                    for (int y = 0; y < d2.nY; y++)
                        for (int x = 0; x < d2.nX; x++) steps[t][0, y, x] = d2.Values[y, x];
                }
                else
                {
                    d3.ReadMatrix();
                    steps[t] = d3.Values3;
                }
            }
            d2.Close();
            d3.Close();
            return steps;
        }

        /// <summary>Chooses the file as a user does, sets the NoData place and the period, runs Execute;
        /// gives the texts of the message boxes shown.</summary>
        static string[] Sort(string path, int noData, int kStart = -1, int kEnd = -1, bool otherFiles = false)
        {
            FormSort_dfs_files_2012 form = new FormSort_dfs_files_2012();
            form.Show();        // the folder check box counts only when it is seen
            using (Dialogs d = new Dialogs { FileName = path })
            {
                Ui.Call(form, "button_FileDfs_Click", null, null);
                Ui.Get<ComboBox>(form, "comboBox_NoData").SelectedIndex = noData;
                // The end date is set before the start date; an index of -1 leaves that combo box
                // at the form's default.
                if (kEnd >= 0) Ui.Get<ComboBox>(form, "comboBox_DateTimeE").SelectedIndex = kEnd;
                if (kStart >= 0) Ui.Get<ComboBox>(form, "comboBox_DateTimeS").SelectedIndex = kStart;
                Ui.Get<CheckBox>(form, "checkBox_otherFiles").Checked = otherFiles;
                // Execute runs only while its button is enabled, so a refused file yields just the
                // messages shown up to then.
                if (Ui.Get<Button>(form, "button_Execute").Enabled) Ui.Call(form, "button_Execute_Click", null, null);
                form.Close();
                return d.Texts.ToArray();
            }
        }

        static string Sorted(string path)
        {
            // E.g. heads.dfs2 gives heads_sorted.dfs2 in the same folder.
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "_sorted" + Path.GetExtension(path));
        }

        [Test]
        public void Dfs0ItemsSortedOnlyTheFirstKeptOnTrial()
        {
            string path = Dfs0(Ui.NewFolder(), "gauges.dfs0", Day1,
                new[] { 4f, ND, -1f, 9f, 2f }, new[] { 1f, 2f, 3f, 4f, 5f });
            // Two items bring the message about one item kept; NoData index 0 places NoData first.
            Assert.AreEqual(new[] { "Only the first 1 items were saved." }, Sort(path, 0));

            DateTime[] T;
            float[][] sorted = ReadDfs0(Sorted(path), out T);
            // 4, ND, -1, 9, 2 sorts to ND, -1, 2, 4, 9, and the second item comes back as all
            // NoData.
            Assert.AreEqual(new[] { ND, -1f, 2f, 4f, 9f }, sorted[0]);
            Assert.AreEqual(Enumerable.Repeat(ND, 5), sorted[1]);
            // The dates are unchanged; only the values are reordered.
            Assert.AreEqual(Days(Day1, 5), T);
        }

        [Test]
        public void Dfs2CellSeriesSortedFirst50x50KeptOnTrial()
        {
            // the values fall with time; cell (1, 0) misses its first value
            string path = Grid(Ui.NewFolder(), "heads.dfs2", 3, 51, 2, 0, (t, x, y, z) => x == 1 && y == 0 && t == 0 ? ND : 100 * y + x - t);
            // NoData index 1 puts NoData last; column 50 lies past the 50 x 50 block.
            Assert.AreEqual(new[] { "Only the first 50x50 values were saved." }, Sort(path, 1));

            DateTime[] T;
            float[][,,] steps = ReadGrid(Sorted(path), out T);
            Assert.AreEqual(Days(Day1, 3), T);
            // Cell (0, 0) holds 0, -1, -2 over time and reads back ascending; cell x 1, y 0 keeps
            // its NoData at the end, after -1 and 0.
            Assert.AreEqual(new[] { -2f, -1f, 0f }, steps.Select(s => s[0, 0, 0]));
            Assert.AreEqual(new[] { 147f, 148f, 149f }, steps.Select(s => s[0, 1, 49]));
            Assert.AreEqual(new[] { -1f, 0f, ND }, steps.Select(s => s[0, 0, 1]));
            Assert.AreEqual(new[] { ND, ND, ND }, steps.Select(s => s[0, 1, 50]));
        }

        [Test]
        public void Dfs3CellSeriesSortedOverThePeriodFirst50x50KeptOnTrial()
        {
            // steps 1 to 3 of 4; cell (0, 0, 1) misses its value at step 2
            string path = Grid(Ui.NewFolder(), "sz.dfs3", 4, 51, 1, 2, (t, x, y, z) => x == 0 && z == 1 && t == 2 ? ND : 1000 * z + x - 10 * t);
            // Period indices 1 to 3 keep three of the four steps, and NoData index 0 puts NoData
            // first.
            Assert.AreEqual(new[] { "Only the first 50x50 values were saved." }, Sort(path, 0, 1, 3));

            DateTime[] T;
            float[][,,] steps = ReadGrid(Sorted(path), out T);
            Assert.AreEqual(Days(Day1.AddDays(1), 3), T);
            // Layer 0, x 5 holds 5 - 10t: -5, -15, -25 for steps 1 to 3, read back as -25, -15,
            // -5; layer 1, x 0 has 990, NoData, 970 and becomes NoData, 970, 990.
            Assert.AreEqual(new[] { -25f, -15f, -5f }, steps.Select(s => s[0, 0, 5]));
            Assert.AreEqual(new[] { ND, 970f, 990f }, steps.Select(s => s[1, 0, 0]));
            Assert.AreEqual(new[] { ND, ND, ND }, steps.Select(s => s[1, 0, 50]));
        }

        [Test]
        public void NoDataKeptAtTheChosenEnd()
        {
            string folder = Ui.NewFolder();
            string path = Dfs0(folder, "rain.dfs0", Day1, new[] { 3f, ND, -7f, ND, 0f });
            DateTime[] T;
            Sort(path, 0);
            Assert.AreEqual(new[] { ND, ND, -7f, 0f, 3f }, ReadDfs0(Sorted(path), out T)[0]);
            // Both runs write the same output name; the second read shows that the second run
            // replaced the first file.
            Sort(path, 1);
            Assert.AreEqual(new[] { -7f, 0f, 3f, ND, ND }, ReadDfs0(Sorted(path), out T)[0]);
        }

        [Test]
        public void OtherDfs0FilesOfTheFolderSortedOverTheSameDates()
        {
            string folder = Ui.NewFolder();
            string a = Dfs0(folder, "a.dfs0", Day1, new[] { 6f, 5f, 4f, 3f, 2f, 1f });
            // b starts two days later, so its values are matched by date, not by index: 3 to 5
            // March are a's 4, 3, 2 and b's first three values 30, 10, 20.
            string b = Dfs0(folder, "b.dfs0", Day1.AddDays(2), new[] { 30f, 10f, 20f, 0f, 5f });
            // With one item per file no message appears, so the returned list is empty.
            Assert.IsEmpty(Sort(a, 0, 2, 4, true));     // 3 to 5 March

            DateTime[] Ta, Tb;
            Assert.AreEqual(new[] { 2f, 3f, 4f }, ReadDfs0(Sorted(a), out Ta)[0]);
            Assert.AreEqual(new[] { 10f, 20f, 30f }, ReadDfs0(Sorted(b), out Tb)[0]);
            Assert.AreEqual(Days(Day1.AddDays(2), 3), Ta);
            Assert.AreEqual(Ta, Tb);
        }

        [Test]
        public void FileThatCannotBeReadGivesTheErrorAndNoOutput()
        {
            string folder = Ui.NewFolder();
            string path = Path.Combine(folder, "broken.dfs2");
            // Plain text under a dfs2 name.
            File.WriteAllText(path, "not a dfs file");
            Assert.AreEqual(new[] { "File must be a valid dfs0, dfs2 or dfs3 file" }, Sort(path, 0));
            // Only the input matches *.dfs*, so no _sorted file was written.
            Assert.AreEqual(new[] { path }, Directory.GetFiles(folder, "*.dfs*"));
        }
    }
}
