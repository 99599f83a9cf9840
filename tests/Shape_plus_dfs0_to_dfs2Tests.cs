/*
 * Tests of the form that turns point stations from a shapefile into a dfs2 grid, with values taken
 * from a field or from each station's dfs0 series, plus time- and space-interpolated dfs0 files.
 * Helpers write the inputs (a point shapefile with ID, VALUE and DFS0 fields, daily dfs0 series,
 * an empty dfs2 grid) and read the outputs back. Each test either lets the form run quietly from
 * arguments given in the data folder, or calls its handlers by name through Ui, picks the
 * interpolation method and reads the first step written. Dialogs answers the file dialogs and
 * collects message texts during a run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using DotSpatial.Data;
using DotSpatial.Topology;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Shape_plus_dfs0_to_dfs2Tests
    {
        /// <summary>
        /// First day of every dfs0 series and of the empty grid's single step; output times are
        /// checked against it.
        /// </summary>
        static readonly DateTime Start = new DateTime(2010, 1, 1);
        /// <summary>
        /// UTM zone 17N on NAD 83 with false easting 500000, so the test eastings near 500000 lie
        /// close to the central meridian.
        /// </summary>
        const string Utm17 = "PROJCS[\"NAD_1983_UTM_Zone_17N\",GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",-81.0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]";
        /// <summary>
        /// Geographic NAD 83, written as the .prj of stations given in longitude/latitude so their
        /// positions must be projected onto a UTM grid.
        /// </summary>
        const string Nad83 = "GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";

        /// <summary>A point shapefile: fields ID, VALUE and DFS0 (the station's dfs0 name), .prj if given.</summary>
        static string WriteStations(string folder, double[] x, double[] y, double[] value, string prj = null)
        {
            FeatureSet fs = new FeatureSet(FeatureType.Point);
            fs.DataTable.Columns.Add("ID", typeof(int));
            fs.DataTable.Columns.Add("VALUE", typeof(double));
            fs.DataTable.Columns.Add("DFS0", typeof(string));
            for (int i = 0; i < x.Length; i++)
            {
                IFeature f = fs.AddFeature(new DotSpatial.Topology.Point(new Coordinate(x[i], y[i], 0)));
                // DataRow indexes follow the column order above: 0 ID, 1 VALUE, 2 DFS0.
                f.DataRow[0] = i + 1;
                f.DataRow[1] = value[i];
                // Station i + 1 names the dfs0 "st" + (i + 1), the same name WriteDfs0 is given,
                // so the form can find each station's series.
                f.DataRow[2] = "st" + (i + 1);
            }
            string path = Path.Combine(folder, "stations.shp");
            fs.SaveAs(path, true);
            // Without a .prj the shapefile carries no projection; the field-valued test leaves it
            // out.
            if (prj != null) File.WriteAllText(Path.ChangeExtension(path, ".prj"), prj);
            return path;
        }

        /// <summary>A daily dfs0 of one elevation item (m) from Start; NaN is written as NoData.</summary>
        static void WriteDfs0(string folder, string name, params float[] v)
        {
            // One item, daily steps on an equidistant calendar axis (dT of 86400 with a seconds
            // unit), item code 100001 in metres.
            DFS0_2019r d = new DFS0_2019r { FilePath = folder, FileName = name + ".dfs0", nI = 1, nT = v.Length, dT = 86400,
                TType = TimeAxisType.CalendarEquidistant, TUnit = eumUnit.eumUsec, NoDataValue = -1e-35f,
                NameI = new[] { name }, QuantityI = new[] { eumQuantity.Create((eumItem)100001, eumUnit.eumUmeter) },
                DataValueTypeI = new[] { DataValueType.Instantaneous } };
            d.T = Enumerable.Range(0, v.Length).Select(k => Start.AddDays(k)).ToArray();
            d.CreateEmptyFile(name, "test", 1, true);
            d.Values = new float[1, v.Length];
            // NaN marks a missing day and is stored as the NoData value, which the form then
            // treats as a gap.
            for (int k = 0; k < v.Length; k++) d.Values[0, k] = float.IsNaN(v[k]) ? d.NoDataValue : v[k];
            d.WriteMatrix(true, 1, v.Length);
            d.Close();
        }

        /// <summary>
        /// Values a, a + 1, ..., a + n - 1; Series(10) gives 10 to 41, so day 31 holds 41.
        /// </summary>
        static float[] Series(float a, int n = 32) { return Enumerable.Range(0, n).Select(k => a + k).ToArray(); }

        static DFS2_2016r ReadDfs2(string path)
        {
            DFS2_2016r d = new DFS2_2016r { FilePath = Path.GetDirectoryName(path), FileName = Path.GetFileName(path) };
            // Header only; step values are read later through Step.
            d.ReadHeader(false, false);
            return d;
        }

        static DFS0_2019r ReadDfs0(string path)
        {
            // The whole matrix is read before closing; Values[i, k] is item i at step k.
            DFS0_2019r d = new DFS0_2019r(Path.GetDirectoryName(path), Path.GetFileName(path), false);
            d.ReadMatrix();
            d.Close();
            return d;
        }

        /// <summary>An empty dfs2 grid (one NoData step) with its corner at (e0, n0) of the projection.</summary>
        static void WriteDfs2(string path, string wkt, double e0, double n0, int nX, int nY, float d)
        {
            double lon, lat;
            // The dfs2 header holds its origin as longitude/latitude, so the projected corner is
            // converted with the same WKT first.
            new DHI.Projections.MapProjection(wkt, true).Proj2Geo(e0, n0, out lon, out lat);
            DFS2_2016r g = new DFS2_2016r { FilePath = Path.GetDirectoryName(path), FileName = Path.GetFileName(path), ProjName = wkt,
                Longitude = lon, Latitude = lat, nX = nX, nY = nY, dX = d, dY = d, nT = 1, T = new[] { Start }, dT = 86400,
                NoDataValue = -1e-35f, nI = 1, NameI = new[] { "z" }, QuantityI = new[] { eumQuantity.Create((eumItem)100001, eumUnit.eumUmeter) } };
            g.CreateEmptyFile("grid", "test", 0, true, true);
            g.Close();
        }

        /// <summary>Values of step kT of the dfs2's item.</summary>
        static float[,] Step(DFS2_2016r d, int kT)
        {
            d.kT = kT;
            // Values is indexed [y, x] and is replaced on each call, so read one step before
            // asking for the next.
            d.ReadMatrix();
            return d.Values;
        }

        [Test]
        public void QuietRunInterpolatesTheStationsOntoTheirGrid()
        {
            string folder = Ui.NewFolder();
            // the points give cells of 100 m from (500900, 2801900); the stations lie in cells
            // (x 1, y 1), (21, 6) and (11, 21)
            string shp = WriteStations(folder, new[] { 501025.0, 503025, 502025 }, new[] { 2802025.0, 2802525, 2804025 }, new[] { 1.0, 2, 3 }, Utm17);
            // Station i + 1 gets 10 (i + 1) plus the day number, so on day 31 its cell holds 41,
            // 51 or 61.
            for (int i = 0; i < 3; i++) WriteDfs0(folder, "st" + (i + 1), Series(10 * (i + 1)));

            // the names as typed in the data folder
            Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new FormShape_plus_dfs0_to_dfs2(new[] { Path.GetFileName(shp), "st1.dfs0" }))));

            // The grid is written beside the shapefile under its name with the dfs2 extension.
            DFS2_2016r dfs2 = ReadDfs2(Path.Combine(folder, "stations.dfs2"));
            Assert.AreEqual(new object[] { 23, 23, 100f, 500900.0, 2801900.0, 32, Start, Start.AddDays(31) },
                new object[] { dfs2.nX, dfs2.nY, dfs2.dX, Math.Round(dfs2.Easting, 3), Math.Round(dfs2.Northing, 3), dfs2.nT, dfs2.T[0], dfs2.T[31] });
            float[,] last = Step(dfs2, 31);
            // [y, x] order: the station in cell (x 21, y 6) is last[6, 21].
            Assert.AreEqual(new[] { 41f, 51, 61 }, new[] { last[1, 1], last[6, 21], last[21, 11] });
            Assert.AreEqual(-1e-35f, last[12, 5]);       // beyond the search radius of two cells
            dfs2.Close();

            // No day is missing, so both dfs0 give back the three input series unchanged.
            DFS0_2019r time = ReadDfs0(Path.Combine(folder, "stations_TimeInterp.dfs0")), space = ReadDfs0(Path.Combine(folder, "stations_SpatialInterp.dfs0"));
            foreach (DFS0_2019r d in new[] { time, space })
            {
                Assert.AreEqual(new object[] { 3, 32, Start }, new object[] { d.nI, d.nT, d.T[0] });
                for (int i = 0; i < 3; i++) Assert.AreEqual(Series(10 * (i + 1)), Enumerable.Range(0, 32).Select(k => d.Values[i, k]));
            }
        }

        /// <summary>Runs the form's Create with the interpolation method m and gives the output's first step.</summary>
        static float[,] Create(FormShape_plus_dfs0_to_dfs2 form, int m)
        {
            // Index order as the test uses it: 0 nearest, 1 triangles, 2 inverse squared distance,
            // 3 directional, 4 kriging.
            Ui.Get<ComboBox>(form, "comboBox_Interpolation").SelectedIndex = m;
            using (new Dialogs()) Ui.Call(form, "button_createDfs2_Click", null, null);
            // The form's own output object gives the path written, which is then reopened for
            // reading.
            DFS2_2016r d = Ui.Get<DFS2_2016r>(form, "_dfs2FileOut");
            DFS2_2016r r = ReadDfs2(Path.Combine(d.FilePath, d.FileName));
            float[,] v = Step(r, 0);
            r.Close();
            return v;
        }

        [Test]
        public void EachInterpolationOfConstantValuesFromAField()
        {
            // the centres of cells (x 1, y 1), (21, 1) and (1, 21) of the 100 m cells the points
            // give; their values 10 + x + 2 y lie on a plane
            string shp = WriteStations(Ui.NewFolder(), new[] { 501050.0, 503050, 501050 }, new[] { 2802050.0, 2802050, 2804050 }, new[] { 13.0, 33, 53 });
            FormShape_plus_dfs0_to_dfs2 form = new FormShape_plus_dfs0_to_dfs2(new string[0]);
            Ui.Call(form, "button_ShpFileIn_Click", shp);
            Ui.Get<ComboBox>(form, "comboBox_ValueSourceF").SelectedIndex = 1;
            // Picking an entry in the field list is expected to switch the value source to a
            // field.
            Assert.IsTrue(Ui.Get<RadioButton>(form, "radioButton_ValueSourceF").Checked);

            float[,] nearest = Create(form, 0);             // within the search radius of 200 m only
            // Cell (x 3, y 1) is 200 m from the station at (1, 1), inside the radius; (4, 1) is
            // 300 m away and stays NoData.
            Assert.AreEqual(new[] { 13f, 13, -1e-35f, 33 }, new[] { nearest[1, 1], nearest[1, 3], nearest[1, 4], nearest[2, 20] });
            float[,] triangles = Create(form, 1);           // on the plane inside the triangle
            // On the plane 10 + x + 2 y: cell (5, 5) gives 25 and (11, 11) gives 43.
            Assert.AreEqual(new[] { 13f, 25, 43 }, new[] { triangles[1, 1], triangles[5, 5], triangles[11, 11] });
            // A radius of 10 km brings all three stations into every cell's search.
            Ui.Get<TextBox>(form, "textBox_searchR").Text = "10000";
            // At cell (x 11, y 1) the squared distances in cells are 100, 100 and 500: 0.566 /
            // 0.022 = 25.727, which is 283 / 11.
            float[,] isd = Create(form, 2);                 // (13 + 33) / 100 + 53 / 500, over 1 / 100 + 1 / 100 + 1 / 500
            Assert.AreEqual(283 / 11f, isd[1, 11], 1e-4);
            // (13 + 33 + 53) / 3 = 33.
            float[,] directional = Create(form, 3);         // the three points in three sectors: their mean
            Assert.AreEqual(33f, directional[1, 11], 1e-4);
            float[,] kriging = Create(form, 4);             // the stations keep their values
            // Rounded to three decimals, since the kriged value at a station matches its value
            // only to within rounding.
            Assert.AreEqual(new[] { 13f, 33, 53 }, new[] { kriging[1, 1], kriging[1, 21], kriging[21, 1] }.Select(v => (float)Math.Round(v, 3)));
            form.Close();
        }

        [Test]
        public void TimeGapsFilledAndPlotsOfTheStations()
        {
            string folder = Ui.NewFolder();
            string shp = WriteStations(folder, new[] { 501025.0, 503025, 502025 }, new[] { 2802025.0, 2802525, 2804025 }, new[] { 1.0, 2, 3 }, Utm17);
            // st1 lacks days 5 and 6 (a gap of 3 days, the limit) and days 15 to 24 (11 days)
            float[] gaps = Series(10);
            // Days 5 and 6 lie between 14 and 17, so linear filling gives 15 and 16; days 15 to 24
            // form the long gap.
            foreach (int k in new[] { 5, 6 }.Concat(Enumerable.Range(15, 10))) gaps[k] = float.NaN;
            WriteDfs0(folder, "st1", gaps);
            WriteDfs0(folder, "st2", Series(20));
            WriteDfs0(folder, "st3", Series(30));
            FormShape_plus_dfs0_to_dfs2 form = new FormShape_plus_dfs0_to_dfs2(new string[0]);
            Ui.Call(form, "button_ShpFileIn_Click", shp);
            // Index 2 chooses the third column, DFS0, as the field naming each station's series.
            Ui.Get<ComboBox>(form, "comboBox_dfs0Name").SelectedIndex = 2;
            Ui.Call(form, "button_Dfs0FileIn_Click", Path.Combine(folder, "st2.dfs0"));
            Ui.Get<NumericUpDown>(form, "numericUpDown_DEmo").Value = 2;
            // With this box checked the run also writes plot images into a stations_Images folder.
            Ui.Get<CheckBox>(form, "checkBox_html").Checked = true;
            Create(form, 0);
            form.Close();

            // the short gap linear; the long one from the Julian-day average of the days within
            // 3 days (22, 23, 24 before the gap), NoData where there are none
            DFS0_2019r time = ReadDfs0(Path.Combine(folder, "stations_TimeInterp.dfs0"));
            Assert.AreEqual(new[] { 15f, 16, 23, 23.5f, time.NoDataValue }, new[] { 5, 6, 15, 16, 20 }.Select(k => time.Values[0, k]));
            string[] png = Directory.GetFiles(Path.Combine(folder, "stations_Images"), "*.png").Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.AreEqual(new[] { "st1_SpatialInterp_Item1.png", "st1_TimeInterp_Item1.png" }, png.Take(2));
            // Two images for each of the three stations, one of the spatial and one of the time
            // interpolation; sorting puts st1's first.
            Assert.AreEqual(6, png.Length);
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(Path.Combine(folder, "stations_Images", png[0])))
                Assert.AreEqual(new System.Drawing.Size(800, 360), image.Size);
        }

        [Test]
        public void GridCopiedFromADfs2InAnotherProjection()
        {
            string folder = Ui.NewFolder();
            // 10 x 10 cells of 100 m with the south-west corner at (500000, 2800000) in UTM.
            WriteDfs2(Path.Combine(folder, "grid.dfs2"), Utm17, 500000, 2800000, 10, 10, 100);
            // stations in NAD 83 longitude/latitude, a quarter cell into the UTM cells (x 2, y 3), (7, 5), (4, 8)
            int[] cx = { 2, 7, 4 }, cy = { 3, 5, 8 };
            double[] lon = new double[3], lat = new double[3];
            DHI.Projections.MapProjection utm = new DHI.Projections.MapProjection(Utm17, true);
            // An offset of 25 m from the cell corner puts each station a quarter cell in, away
            // from cell edges.
            for (int i = 0; i < 3; i++) utm.Proj2Geo(500025 + 100 * cx[i], 2800025 + 100 * cy[i], out lon[i], out lat[i]);
            string shp = WriteStations(folder, lon, lat, new[] { 1.0, 2, 3 }, Nad83);
            FormShape_plus_dfs0_to_dfs2 form = new FormShape_plus_dfs0_to_dfs2(new string[0]);
            Ui.Call(form, "button_ShpFileIn_Click", shp);
            Ui.Get<ComboBox>(form, "comboBox_ValueSourceF").SelectedIndex = 1;
            using (new Dialogs { FileName = Path.Combine(folder, "grid.dfs2") }) Ui.Call(form, "button_Dfs2FileIn_Click", null, null);
            // Loading a grid file is expected to tick the box that uses it as the output grid.
            Assert.IsTrue(Ui.Get<CheckBox>(form, "checkBox_Dfs2In").Checked);
            float[,] v = Create(form, 0);
            form.Close();

            // The output keeps the loaded grid's projection, size and origin, and is named after
            // it with _interp.
            DFS2_2016r grid = ReadDfs2(Path.Combine(folder, "grid_interp.dfs2"));
            grid.Close();
            Assert.AreEqual(new object[] { Utm17, 10, 10, 100f, 500000.0, 2800000.0 },
                new object[] { grid.ProjName, grid.nX, grid.nY, grid.dX, Math.Round(grid.Easting, 2), Math.Round(grid.Northing, 2) });
            // Each station's cell, read as [y, x], takes that station's value.
            Assert.AreEqual(new[] { 1f, 2, 3 }, new[] { v[3, 2], v[5, 7], v[8, 4] });
        }
    }
}
