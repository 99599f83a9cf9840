/*
 * Feeds FormProcess_PP_Print_log_file_2012 a pre-processing print log, with the
 * model_PreProcessed.dfs2 grid beside it and, in some tests, a model.res11 text, then checks the
 * shapefiles it writes. WriteGrid fixes cell size, origin and projection, and these turn the log's
 * ix, iy cells into coordinates. WriteLog joins the link, flooding and drainage tables, and Lines
 * reduces each output geometry to rounded x,y pairs. The cases cover a full run, a run without
 * .res11, a log with links alone, and a non-UTM grid with more links than are written.
 */
using System;
using System.IO;
using System.Linq;
using DHI.Generic.MikeZero;
using NetTopologySuite.IO.Esri;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Process_PP_Print_log_fileTests
    {
        // UTM 17N: the grid origin (81 W, 0 N) lies at easting 500000, northing 0
        const string Utm = "PROJCS[\"WGS_1984_UTM_Zone_17N\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," +
            "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0]," +
            "PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",-81.0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]";
        static string Toolbox => Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../toolbox"));

        /// <summary>model_PreProcessed.dfs2: 6 x 5 cells of 100 m, surface 10, drainage level 8.5, drainage
        /// constant 0.5 (0 in cell (6, 5)).</summary>
        static void WriteGrid(string folder, string wkt, double lon, double lat)
        {
            // Three items over 6 x 5 cells. Longitude and Latitude act as the lower-left corner in
            // every expected coordinate.
            DFS2_2016r g = new DFS2_2016r { FilePath = folder, FileName = "model_PreProcessed.dfs2", nX = 6, nY = 5, dX = 100, dY = 100, nT = 1,
                T = new[] { new DateTime(2020, 1, 1) }, dT = 86400, ProjName = wkt, Longitude = lon, Latitude = lat, NoDataValue = -1e-35f, nI = 3,
                NameI = new[] { "Surface topography", "Drainage Levels", "Drainage Constants" }, QuantityI = new[] { new eumQuantity(), new eumQuantity(), new eumQuantity() } };
            g.CreateEmptyFile("", "", 1, true, true);
            foreach (float v in new[] { 10f, 8.5f, 0.5f })
            {
                g.Values = Math2D.Uniform(5, 6, v);
                // Values is indexed [row, column], so [4, 5] is cell (6, 5) in the log's one-based
                // ix, iy. Only the drainage constants item gets this 0.
                if (g.kI == 2) g.Values[4, 5] = 0;
                g.WriteMatrix(true, 50);
                g.kI++;
            }
            g.Close();
        }

        const string RiverLinks = @"
 MIKE SHE River Link overview

       Link    ix    iy Dir Branch
   ====== ===== ===== === ======
  1     1     2     3   W Main
  0     2     3     3   S Main
";
        /// <summary>
        /// The second row leaves the link cell columns empty, and its flooded cell is (1, 4).
        /// </summary>
        const string Flooding = @"
 References between river links and grids of flooding coupling reaches:

 Rch  Link  Nr  Flag  ix1  iy1  ix2  iy2  Code  ix  iy
 ------------------------------------------------------
   1     1   1     1    1    3    2    3     1   1   3
   1     1   2     1                         1   1   4
   2     2   1     1    3    2    3    3     1   3   2
";
        // ix 0-4, iy 5-9, code 10-17, then the destination
        const string Drainage = @"
 MAKING SZ DRAINAGE REFERENCES
 Drainage routing of the saturated zone
   ix   iy    Code  Destination
 -----------------------------------------------
    4    4       1     1 - Drainage to river link
    5    2       1   2  4 - Drainage to local depression
    5    5       1     0 - MIKE 11 H-point: Main,100.0
    1    1       2     0 - Drainage to boundary
    6    5       1     2 - Drainage to river link
    2    1       0       - No drainage specified
 Making SZ drainage references done
";

        /// <summary>A log in the folder with the version line and the given tables; returns its path.</summary>
        static string WriteLog(string folder, params string[] tables)
        {
            string path = Path.Combine(folder, "model_PP_Print.log");
            File.WriteAllText(path, "MIKE SHE version 2019 pre-processing print" + string.Concat(tables) + "\n End of pre-processing\n");
            return path;
        }

        /// <summary>A stand-in .res11 with the h-points of branch Main every 100 m and a q-point between.</summary>
        static void WriteRes11(string folder)
        {
            File.WriteAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "PathRead11Read.txt"), Toolbox + "\n");
            // Branch Main has h-points at chainage 0 and 100, at x 500300 and 500400 and y 500.
            // The drainage row to Main,100.0 therefore ends at 500400,500.
            File.WriteAllText(Path.Combine(folder, "model.res11"), "start 2020-01-01 00:00:00\nstep 3600\npoint Main 0 h 500300 500\npoint Main 50 q 500350 500\n" +
                "point Main 100 h 500400 500\nitem 1 h Water Level\nvalues 1 1 2\n");
        }

        static string[] Lines(string shp)
        {
            return Shapefile.ReadAllGeometries(shp).Select(g => string.Join(" ", g.Coordinates.Select(c => c.X.ToString("0.##") + "," + c.Y.ToString("0.##")))).ToArray();
        }

        [Test]
        public void QuietRunWritesLinksFloodingAndDrainageShapefiles()
        {
            string folder = Ui.NewFolder();
            // The origin is at easting 500000, northing 0, with 100 m cells, so cell (ix, iy)
            // starts at x 500000 + 100(ix - 1) and y 100(iy - 1). Link 1 at (2, 3) facing W is the
            // edge x = 500100, y 200 to 300.
            WriteGrid(folder, Utm, -81, 0);
            WriteLog(folder, RiverLinks, Flooding, Drainage);
            WriteRes11(folder);
            using (Dialogs d = new Dialogs())
            {
                // the names as typed in the data folder
                Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new FormProcess_PP_Print_log_file_2012(new[] { "model_PP_Print.log", "model.res11" }))));
                Assert.IsEmpty(d.Texts);
            }

            // links on the west and south cell edges
            Assert.AreEqual(new[] { "500100,200 500100,300", "500200,200 500300,200" }, Lines(Path.Combine(folder, "model_MSHE_Links.shp")));
            var links = Shapefile.ReadAllFeatures(Path.Combine(folder, "model_MSHE_Links.shp"));
            Assert.AreEqual(new object[] { "1", "1", "2", "3", "W", "Main" }, links[0].Attributes.GetValues());
            // from the middle of the link's edge to the centre of the flooded cell; the short row takes the link's cells
            Assert.AreEqual(new[] { "500100,250 500050,250", "500100,250 500050,350", "500250,200 500250,150" },
                Lines(Path.Combine(folder, "model_flooding_coupling.shp")));
            Assert.AreEqual("3", Shapefile.ReadAllFeatures(Path.Combine(folder, "model_flooding_coupling.shp"))[1].Attributes["iy1"]);
            // active rows: to the middle of link 1, to the depression's cell centre, to the h-point at Main 100
            Assert.AreEqual(new[] { "500100,250 500350,350", "500150,350 500450,150", "500400,500 500450,450" },
                Lines(Path.Combine(folder, "model_drainage_coupling.shp")));
            // Cell (4, 4) at 500350,350 joins the middle of link 1; cell (5, 2) at 500450,150
            // joins depression cell (2, 4) at 500150,350; cell (5, 5) joins the h-point. The rows
            // to the boundary, with code 0, and for cell (6, 5), whose constant is 0, give no
            // line.
            var drains = Shapefile.ReadAllFeatures(Path.Combine(folder, "model_drainage_coupling.shp"));
            Assert.AreEqual(new[] { "Drainage to river link", "Drainage to local depression", "MIKE 11 H-point" }, drains.Select(f => f.Attributes["ReceiPoint"]));
            // 1.5 equals that cell's surface 10 minus its drainage level 8.5, and 0.5 is its
            // drainage constant.
            Assert.AreEqual(new object[] { "5", "5", "1", "MIKE 11 H-point", "", "", "", "Main", "100.0", 1.5.ToString(), 0.5.ToString() }, drains[2].Attributes.GetValues());
            StringAssert.StartsWith("PROJCS[\"WGS_1984_UTM_Zone_17N\"", File.ReadAllText(Path.Combine(folder, "model_drainage_coupling.prj")));
            // The run log takes the input log's name with .log appended.
            StringAssert.Contains("MIKE 11 H-point: 1", File.ReadAllText(Path.Combine(folder, "model_PP_Print.log.log")));
        }

        [Test]
        public void QuietRunWithTheLogAloneWritesTheCouplings()
        {
            string folder = Ui.NewFolder();
            WriteGrid(folder, Utm, -81, 0);
            WriteLog(folder, RiverLinks, Flooding, Drainage);
            using (new Dialogs())
                Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new FormProcess_PP_Print_log_file_2012(new[] { "model_PP_Print.log" }))));
            Assert.AreEqual(new[] { "500100,200 500100,300", "500200,200 500300,200" }, Lines(Path.Combine(folder, "model_MSHE_Links.shp")));
            Assert.IsTrue(File.Exists(Path.Combine(folder, "model_drainage_coupling.shp")));
        }

        [Test]
        public void LogWithoutCouplingTablesGivesLinksAndTheExtendedPrintHint()
        {
            string folder = Ui.NewFolder();
            WriteGrid(folder, Utm, -81, 0);
            string log = WriteLog(folder, RiverLinks);
            using (Dialogs d = new Dialogs())
            {
                // model.res11 is never written in this test, and a log without coupling tables
                // leads to a single message.
                new FormProcess_PP_Print_log_file_2012(new[] { log, Path.Combine(folder, "model.res11") });
                StringAssert.Contains("'extended pp print'", d.Texts.Single());
            }
            Assert.AreEqual(new[] { "model_MSHE_Links.dbf", "model_MSHE_Links.prj", "model_MSHE_Links.shp", "model_MSHE_Links.shx",
                "model_PP_Print.log", "model_PP_Print.log.log", "model_PreProcessed.dfs2" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Test]
        public void NonUtmGridGivesLocalCoordinatesNoPrjAndTheTrialKeeps25Links()
        {
            string folder = Ui.NewFolder();
            WriteGrid(folder, "NON-UTM", 1000, 2000);
            // 27 links. Link i sits at ix = i % 6 + 1, iy = 1, facing S, so link 1 is the south
            // edge of cell (2, 1): x 1100 to 1200 at y 2000.
            string links = "\n MIKE SHE River Link overview\n       Link    ix    iy Dir Branch\n   ====== ===== ===== === ======\n" +
                string.Concat(Enumerable.Range(1, 27).Select(i => string.Format("  0{0,6}{1,6}     1   S Main\n", i, i % 6 + 1)));
            // The first drainage row now points at link 26, at ix 3. Its edge middle is 1250,2000,
            // and cell (4, 4) has its centre at 1350,2350.
            string log = WriteLog(folder, links, Drainage.Replace("     1 - Drainage to river", "    26 - Drainage to river"));
            using (Dialogs d = new Dialogs())
            {
                new FormProcess_PP_Print_log_file_2012(new[] { log, Path.Combine(folder, "model.res11") });
                Assert.AreEqual(new[] { "Only the first 25 MIKESHE links were included in the shape file." }, d.Texts);
            }
            string[] written = Lines(Path.Combine(folder, "model_MSHE_Links.shp"));
            Assert.AreEqual(25, written.Length);
            Assert.AreEqual("1100,2000 1200,2000", written[0]);
            // link 26 is past the trial's rows, yet drainage still starts at its middle; without a
            // .res11 the h-point row has no start
            Assert.AreEqual(new[] { "1250,2000 1350,2350", "1150,2350 1450,2150" }, Lines(Path.Combine(folder, "model_drainage_coupling.shp")));
            // With the NON-UTM grid, no .prj is expected beside any output.
            Assert.IsEmpty(Directory.GetFiles(folder, "*.prj"));
        }
    }
}
