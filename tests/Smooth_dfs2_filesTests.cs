using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Smooth_dfs2_filesTests
    {
        const float ND = -9999;
        // radius 1: the cell and its four side neighbours inside the grid, NoData left out
        static readonly float[,] Grid = { { 0, 3, 0, 6 }, { 6, 0, 9, 0 }, { 0, 9, 0, 12 } };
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
            d.nY = steps[0].GetLength(0);
            d.nX = steps[0].GetLength(1);
            d.dX = d.dY = 100;
            d.T = new[] { new DateTime(2020, 1, 1) };
            d.dT = 3600;
            d.NoDataValue = ND;
            d.nI = 1;
            d.NameI = new[] { "values" };
            d.QuantityI = new[] { quantity };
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

        static float[,] Scale(float[,] m, float f)
        {
            float[,] r = (float[,])m.Clone();
            for (int y = 0; y < m.GetLength(0); y++) for (int x = 0; x < m.GetLength(1); x++) r[y, x] = m[y, x] == ND ? ND : m[y, x] * f;
            return r;
        }

        static eumQuantity GridCodes { get { return new eumQuantity { ItemInt = 100007, UnitInt = 7000 }; } }

        static FormSmooth_dfs2_files_2016 Open(string path)
        {
            FormSmooth_dfs2_files_2016 form = new FormSmooth_dfs2_files_2016(new string[0]);
            Ui.Call(form, "button_FileIn_Click", path);
            return form;
        }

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
            Set(form, "checkBox_CapHigher", high != null);
            Set(form, "checkBox_CapLower", low != null);
            if (high != null) { Set(form, "comboBox_CapHigher", highMode); Set(form, "textBox_CapHigher", high); }
            if (low != null) { Set(form, "comboBox_CapLower", lowMode); Set(form, "textBox_CapLower", low); }
            if (sel != null)
            {
                Set(form, "checkBox_InSel", true);
                Ui.Call(form, "button_FileInSel_Click", sel);
            }
            else Set(form, "checkBox_InSel", false);
            return Write(form, input, "_smoothed_0_capped.dfs2");
        }

        static float[,] Write(FormSmooth_dfs2_files_2016 form, string input, string suffix)
        {
            string output = Path.ChangeExtension(input, null) + suffix;
            File.Delete(output);
            Ui.Call(form, "button_Write_Click", null, null);
            return ReadDfs2(output);
        }

        [Test]
        public void QuietRunSmoothsAndCapsAtThePercentilesOfTheSelectedCells()
        {
            string folder = Ui.NewFolder();
            string input = WriteDfs2(folder, "rain.dfs2", new eumQuantity(eumItem.eumIRainfall), Grid, Scale(Grid, 2));
            // every cell selected but the last one of the last row (smoothed 4)
            string sel = WriteDfs2(folder, "sel.dfs2", GridCodes, new float[,] { { 1, 1, 1, 1 }, { 2, 2, 2, 2 }, { 1, 1, 1, 0 } });
            Assert.IsTrue(new FormSmooth_dfs2_files_2016(new[] { input, sel }).IsDisposed);

            // the 11 selected smoothed values sorted: 0.75 1.5 1.8 2 2.25 3 4.5 5 5.4 6.75 7.5;
            // 95th percentile at position 0.95 * 10 = 9.5, 5th at 0.5
            float[,] expected = (float[,])Smoothed.Clone();
            expected[0, 1] = (0.75f + 1.5f) / 2;
            expected[2, 2] = (6.75f + 7.5f) / 2;
            string output = Path.Combine(folder, "rain_smoothed_1_capped.dfs2");
            Assert.That(ReadDfs2(output, 0), Is.EqualTo(expected).Within(1e-5));
            // the second step, twice the first, gets caps of its own
            Assert.That(ReadDfs2(output, 1), Is.EqualTo(Scale(expected, 2)).Within(1e-5));
            StringAssert.Contains("Number of cells capped above specified value of 7.125 = 1", File.ReadAllText(Path.Combine(folder, "rain_smoothed_1_capped.log")));
        }
    }
}
