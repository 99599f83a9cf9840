using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Resample_dfs2_filesTests
    {
        // Mercator on a sphere of radius R: meridians run along the northing axis, so a grid of
        // orientation 0 lies along the axes, and easting = R lon, northing = R ln tan(45° + lat/2).
        const double R = 6371000;
        const string Mercator = "PROJCS[\"Mercator_Sphere\",GEOGCS[\"GCS_Sphere\",DATUM[\"D_Sphere\",SPHEROID[\"Sphere\",6371000.0,0.0]],"
            + "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Mercator\"],PARAMETER[\"False_Easting\",0.0],"
            + "PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",0.0],PARAMETER[\"Standard_Parallel_1\",0.0],UNIT[\"Meter\",1.0]]";
        const int GridCodes = 100007, Elevation = 100001;

        static double Lon(double easting) { return easting / R * 180 / Math.PI; }
        static double Lat(double northing) { return (2 * Math.Atan(Math.Exp(northing / R)) - Math.PI / 2) * 180 / Math.PI; }

        /// <summary>Writes a dfs2 of two steps and the given items (EUM item codes) on a grid of
        /// orientation 0 whose south-west corner is at (east0, north0); item k at step t holds
        /// value(kX, kY) + 1000 k + 10000 t.</summary>
        static string WriteDfs2(string folder, string name, double east0, double north0, float cell, int nX, int nY, float noData,
            Func<int, int, float> value, params int[] items)
        {
            DFS2_2016r f = new DFS2_2016r { FileName = name, FilePath = folder, nX = nX, dX = cell, nY = nY, dY = cell, nT = 2, dT = 3600,
                T = new[] { new DateTime(2020, 1, 1), new DateTime(2020, 1, 1, 1, 0, 0) }, ProjName = Mercator,
                Longitude = Lon(east0), Latitude = Lat(north0), NoDataValue = noData, nI = items.Length };
            f.NameI = items.Select(i => "item" + i).ToArray();
            f.QuantityI = items.Select(i => new eumQuantity { ItemInt = i, UnitInt = i == GridCodes ? 7000 : 1000 }).ToArray();
            f.CreateEmptyFile("input", "tests", 0, true, false);
            f.Dfs2File = f.Builder.GetFile();
            for (f.kT = 0; f.kT < 2; f.kT++)
                for (f.kI = 0; f.kI < items.Length; f.kI++)
                {
                    f.Values = new float[nY, nX];
                    for (int kY = 0; kY < nY; kY++)
                        for (int kX = 0; kX < nX; kX++)
                            f.Values[kY, kX] = value(kX, kY) == noData ? noData : value(kX, kY) + 1000 * f.kI + 10000 * f.kT;
                    f.WriteMatrix(true, 0);
                }
            f.Dfs2File.Close();
            return Path.Combine(folder, name);
        }

        /// <summary>The header of a written dfs2, with item kI of step kT read.</summary>
        static DFS2_2016r Read(string path, int kI, int kT)
        {
            DFS2_2016r f = new DFS2_2016r { FileName = Path.GetFileName(path), FilePath = Path.GetDirectoryName(path) };
            f.ReadHeader(false, false);
            f.kI = kI;
            f.kT = kT;
            f.ReadMatrix();
            f.Close();
            return f;
        }

        static FormResample_dfs2_files Open(string path)
        {
            FormResample_dfs2_files form = new FormResample_dfs2_files(new string[0]);
            Ui.Call(form, "button_FileIn_Click", path);
            return form;
        }

        static void Type(FormResample_dfs2_files form, string box, object text)
        {
            Ui.Get<TextBox>(form, "textBox_" + box + "Out").Text = text.ToString();
        }

        /// <summary>Writes the output and gives its first item at the first step, rows from the south.</summary>
        static float[][] Save(FormResample_dfs2_files form, string input)
        {
            Ui.Call(form, "button_Write_Click", null, null);
            DFS2_2016r f = Read(Path.ChangeExtension(input, null) + "_resampled.dfs2", 0, 0);
            return Enumerable.Range(0, f.nY).Select(kY => Enumerable.Range(0, f.nX).Select(kX => f.Values[kY, kX]).ToArray()).ToArray();
        }

        // 4 x 3 cells of 1000 m from (315000, 6118000), 2 a column and 100 a row, cell (1, 1) NoData
        static string Small(params int[] items)
        {
            return WriteDfs2(Ui.NewFolder(), "small.dfs2", 315000, 6118000, 1000, 4, 3, -9999, (x, y) => x == 1 && y == 1 ? -9999 : 2 * x + 100 * y, items);
        }

        [Test]
        public void QuietRunResamplesEveryItemAndStepOntoTheFixedGrid()
        {
            // 1000 m cells from (315000, 6118000), covering the fixed grid of 128 x 234 cells of
            // 450 m from (320000, 6123000); the values grow by 2 a column and 100 a row
            string path = WriteDfs2(Ui.NewFolder(), "in.dfs2", 315000, 6118000, 1000, 65, 112, -1e-35f, (x, y) => 2 * x + 100 * y, GridCodes, Elevation);
            using (Dialogs d = new Dialogs())
            {
                Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(Path.GetDirectoryName(path), () => new FormResample_dfs2_files(new[] { "in.dfs2" }))));
                Assert.AreEqual(new[] { "Only the first 50x50 values were saved." }, d.Texts);
            }
            string output = Path.Combine(Path.GetDirectoryName(path), "in_resampled.dfs2");
            for (int t = 0; t < 2; t++)
            {
                DFS2_2016r grid = Read(output, 0, t), bilinear = Read(output, 1, t);
                Assert.AreEqual(new double[] { 320000, 6123000, 450, 128, 234, 2, 2 },
                    new[] { Math.Round(grid.Easting, 3), Math.Round(grid.Northing, 3), grid.dX, grid.nX, grid.nY, grid.nI, grid.nT });
                for (int kY = 0; kY < 234; kY++)
                    for (int kX = 0; kX < 128; kX++)
                    {
                        // cell centre in input cells from the input's first cell centre
                        double x = 4.725 + 0.45 * kX, y = 4.725 + 0.45 * kY;
                        bool kept = kX < 50 && kY < 50;
                        // Grid codes: nearest neighbour, the input cell holding the centre
                        Assert.AreEqual(kept ? 2 * Math.Floor(x + 0.5) + 100 * Math.Floor(y + 0.5) + 10000 * t : -1e-35f, grid.Values[kY, kX], 1e-3);
                        // the rest bilinear, exact for values linear in easting and northing
                        Assert.AreEqual(kept ? 2 * x + 100 * y + 1000 + 10000 * t : -1e-35f, bilinear.Values[kY, kX], 1e-2);
                    }
            }
        }

        [Test]
        public void OutputGridLoadedFromAnotherDfs2()
        {
            string path = Small(Elevation);
            string other = WriteDfs2(Path.GetDirectoryName(path), "other.dfs2", 315250, 6118250, 1500, 2, 2, -9, (x, y) => 0, GridCodes);
            FormResample_dfs2_files form = Open(path);
            using (Dialogs d = new Dialogs { FileName = other })
                Ui.Call(form, "button_Load_Click", null, null);
            Assert.AreEqual(new[] { "315250", "6118250", "1500", "2", "2", "-9" },
                new[] { "easting", "northing", "cellsize", "nX", "nY", "NoData" }.Select(b => Ui.Get<TextBox>(form, "textBox_" + b + "Out").Text));
            // bilinear between the cell centres; the NoData cell (1, 1) is left out of the first
            // cell's corners: (0 + 2 + 100) / 3
            Assert.That(Save(form, path), Is.EqualTo(new[] { new[] { 34f, 54 }, new[] { 201f, 204 } }).Within(1e-3));
            DFS2_2016r written = Read(Path.Combine(Path.GetDirectoryName(path), "small_resampled.dfs2"), 0, 0);
            Assert.AreEqual(new double[] { 315250, 6118250, 1500, -9 }, new[] { Math.Round(written.Easting, 3), Math.Round(written.Northing, 3), written.dX, written.NoDataValue });
            form.Close();
        }

        [Test]
        public void OriginAsLonLatThenAsEastingNorthing()
        {
            string path = Small(GridCodes);
            FormResample_dfs2_files form = Open(path);
            Type(form, "lon", 3);
            Type(form, "lat", 48);
            Assert.AreEqual(R * 3 * Math.PI / 180, double.Parse(Ui.Get<TextBox>(form, "textBox_eastingOut").Text), 1e-3);
            Assert.AreEqual(R * Math.Log(Math.Tan(69 * Math.PI / 180)), double.Parse(Ui.Get<TextBox>(form, "textBox_northingOut").Text), 1e-3);
            // one cell to the north-east of the input's origin
            Type(form, "easting", 316000);
            Type(form, "northing", 6119000);
            Assert.AreEqual(Lon(316000), double.Parse(Ui.Get<TextBox>(form, "textBox_lonOut").Text), 1e-9);
            Assert.AreEqual(Lat(6119000), double.Parse(Ui.Get<TextBox>(form, "textBox_latOut").Text), 1e-9);
            Type(form, "nX", 3);
            Type(form, "nY", 2);
            Ui.Get<CheckBox>(form, "checkBox_Extrapolation").Checked = false;
            // the output's cells are the input's, one row and column on (cell (1, 1) NoData)
            Assert.AreEqual(new[] { new[] { -9999f, 104, 106 }, new[] { 202f, 204, 206 } }, Save(form, path));
            form.Close();
        }

        [Test]
        public void NoDataCellAndCellsOutsideTheInputWithAndWithoutExtrapolation()
        {
            string path = Small(GridCodes);
            FormResample_dfs2_files form = Open(path);
            // one column more to the east
            Type(form, "nX", 5);
            Ui.Get<CheckBox>(form, "checkBox_Extrapolation").Checked = false;
            Assert.AreEqual(new[] { new[] { 0f, 2, 4, 6, -9999 }, new[] { 100f, -9999, 104, 106, -9999 }, new[] { 200f, 202, 204, 206, -9999 } }, Save(form, path));
            Ui.Get<CheckBox>(form, "checkBox_Extrapolation").Checked = true;
            float[][] v;
            using (Dialogs d = new Dialogs())
            {
                v = Save(form, path);
                StringAssert.StartsWith("Do you want to overwrite the file small_resampled.dfs2", d.Texts.Single());
            }
            // the new column copies its west neighbour; the NoData cell one of its four neighbours
            Assert.AreEqual(new[] { 6f, 106, 206 }, v.Select(r => r[4]));
            CollectionAssert.Contains(new[] { 2f, 100, 104, 202 }, v[1][1]);
            form.Close();
        }
    }
}
