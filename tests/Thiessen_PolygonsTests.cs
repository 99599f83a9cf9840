/*
 * Tests the form that builds Thiessen polygon and Delaunay triangle shapefiles from a point
 * shapefile, and the PointL1D routines behind it. WritePoints writes pts.shp with NAME and VAL
 * fields. Run chooses that file through the form and starts the build. Vertices turns rings into
 * sorted vertex sets, so shapes compare equal whatever their start point or direction. The form
 * tests check the first polygon and triangle that are kept, the size of the frame, the removal of
 * duplicates and the refusals. The last test calls PointL1D directly on random points and checks
 * the geometry with Inside and with circumcircles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EGIS.ShapeFileLib;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Thiessen_PolygonsTests
    {
        /// <summary>
        /// The first test expects this message twice from a single build.
        /// </summary>
        const string Trial = "Only the first polygon was included in the shape file.";
        // the corners of a 10 x 10 square and its centre
        static readonly double[] Square = { 0, 0, 10, 0, 10, 10, 0, 10, 5, 5 };

        /// <summary>pts.shp with a record per (x, y) pair, fields NAME ("P0", "P1" ...) and VAL (0, 1 ...).</summary>
        static string WritePoints(string folder, double[] xy, ShapeType type = ShapeType.Point)
        {
            DbfFieldDesc[] fields = {
                new DbfFieldDesc { FieldName = "NAME", FieldType = DbfFieldType.Character, FieldLength = 10 },
                new DbfFieldDesc { FieldName = "VAL", FieldType = DbfFieldType.Number, FieldLength = 5 } };
            ShapeFileWriter writer = ShapeFileWriter.CreateWriter(folder, "pts", type, fields);
            for (int i = 0; i < xy.Length / 2; i++)
            {
                // Each record gets the given point and one a unit to its right; the expected P0
                // polygon fits the given point (0, 0) alone.
                PointD[] p = { new PointD(xy[2 * i], xy[2 * i + 1]), new PointD(xy[2 * i] + 1, xy[2 * i + 1]) };
                writer.AddRecord(p, 2, new[] { "P" + i, i.ToString() });
            }
            writer.Close();
            return Path.Combine(folder, "pts.shp");
        }

        /// <summary>Chooses the file through its dialog and, if asked, creates the shapefiles; returns the messages shown.</summary>
        static List<string> Run(FormThiessen_Polygons form, string shp, bool create)
        {
            using (Dialogs d = new Dialogs { FileName = shp })
            {
                Ui.Call(form, "button_ShpFileIn_Click", null, null);
                if (create) Ui.Call(form, "button_createThPoly_Click", null, null);
                return d.Texts;
            }
        }

        /// <summary>The distinct vertices of a ring, sorted, as "x y".</summary>
        static string[] Vertices(IEnumerable<PointD> ring)
        {
            // Rounding to 6 decimals absorbs float noise, adding 0.0 turns negative zero into
            // positive zero, and Distinct drops the repeated closing vertex, so rings compare by
            // their vertex sets.
            return ring.Select(p => (Math.Round(p.X, 6) + 0.0) + " " + (Math.Round(p.Y, 6) + 0.0)).Distinct().OrderBy(s => s).ToArray();
        }

        static string[] Vertices(params double[] xy)
        {
            // Coordinate pairs become points, e.g. Vertices(0, 0, 10, 0) gives "0 0" and "10 0".
            return Vertices(Enumerable.Range(0, xy.Length / 2).Select(i => new PointD(xy[2 * i], xy[2 * i + 1])));
        }

        [Test]
        public void SquareAndCentreGiveTheFirstPolygonAndTriangle()
        {
            string shp = WritePoints(Ui.NewFolder(), Square);
            // A projection file beside the input, expected unchanged in both outputs.
            File.WriteAllText(Path.ChangeExtension(shp, ".prj"), "GEOGCS[\"GCS_WGS_1984\"]");
            FormThiessen_Polygons form = new FormThiessen_Polygons();
            Assert.AreEqual(new[] { Trial, Trial }, Run(form, shp, true));
            form.Close();

            // the frame is the points' box moved out by 1 x its side: -10 .. 20
            ShapeFile polygons = new ShapeFile(shp.Replace(".shp", "_ThiessenPolygons.shp"));
            Assert.AreEqual(1, polygons.RecordCount);
            // P0's polygon is bounded by x = 5 and y = 5 toward the neighbouring corners, by x + y
            // = 5 toward the centre, and by the frame corner (-10, -10).
            Assert.AreEqual(Vertices(-10, -10, 5, -10, 5, 0, 0, 5, -10, 5), Vertices(polygons.GetShapeDataD(0)[0]));
            Assert.AreEqual(new[] { "P0", "0" }, polygons.GetAttributeFieldValues(0));

            ShapeFile triangles = new ShapeFile(shp.Replace(".shp", "_DelaunayTriangles.shp"));
            Assert.AreEqual(1, triangles.RecordCount);
            // Any one of the four triangles around the centre may be the one kept.
            Assert.That(new[] { Vertices(5, 5, 0, 0, 10, 0), Vertices(5, 5, 10, 0, 10, 10), Vertices(5, 5, 10, 10, 0, 10), Vertices(5, 5, 0, 10, 0, 0) },
                Has.Member(Vertices(triangles.GetShapeDataD(0)[0])));
            // Triangles carry a single ID field, 0 for the first.
            Assert.AreEqual(new[] { "ID" }, triangles.GetAttributeFieldNames());
            Assert.AreEqual(new[] { "0" }, triangles.GetAttributeFieldValues(0));
            foreach (string output in new[] { "_ThiessenPolygons.prj", "_DelaunayTriangles.prj" })
                Assert.AreEqual("GEOGCS[\"GCS_WGS_1984\"]", File.ReadAllText(shp.Replace(".shp", output)));
        }

        [Test]
        public void PrecisionRemovesDuplicatesAndZoomFactorIsAtLeastOneTenth()
        {
            // a second point 0.0004 from the first
            string shp = WritePoints(Ui.NewFolder(), Square.Concat(new[] { 0.0004, 0.0003 }).ToArray());
            FormThiessen_Polygons form = new FormThiessen_Polygons();
            TextBox precision = Ui.Get<TextBox>(form, "textBox_PresXY");
            // The added point lies 0.0005 from (0, 0), 0.0004 and 0.0003 along the axes, within
            // 1E-3, so it counts as a duplicate.
            precision.Text = "1E-3";
            // Zoom factor 0 is raised to 0.1, so the frame moves out by 0.1 x 10 = 1, giving -1 in
            // the expected P0 polygon.
            Ui.Get<NumericUpDown>(form, "numericUpDown_ZoomFactor").Value = 0;
            Run(form, shp, true);
            // The precision text is rewritten in the form's own number format.
            Assert.AreEqual("1.0e-03", precision.Text);
            Assert.AreEqual(Vertices(-1, -1, 5, -1, 5, 0, 0, 5, -1, 5),
                Vertices(new ShapeFile(shp.Replace(".shp", "_ThiessenPolygons.shp")).GetShapeDataD(0)[0]));

            // a precision that is not above zero is 1e-10: the two points are both kept
            precision.Text = "0";
            using (new Dialogs()) Ui.Call(form, "button_createThPoly_Click", null, null);
            Assert.AreEqual("1.0e-10", precision.Text);
            form.Close();
            string log = File.ReadAllText(Path.ChangeExtension(shp, ".log"));
            // The log holds both runs: 6 points reduced to 5 polygons, then 6 polygons with both
            // points kept.
            StringAssert.Contains("1 duplicated points found and removed.\n  5 Thiessen Polygons found.", log.Replace("\r", ""));
            StringAssert.Contains("No duplicated points found.\n  6 Thiessen Polygons found.", log.Replace("\r", ""));
        }

        [Test]
        public void OnlyAPointFileWithPointsGivesShapefiles()
        {
            string folder = Ui.NewFolder();
            string shp = WritePoints(folder, Square, ShapeType.PolyLine);
            FormThiessen_Polygons form = new FormThiessen_Polygons();
            // A PolyLine file is refused and the build button stays disabled.
            Assert.AreEqual(new[] { "Shape file of type: PolyLine." + Environment.NewLine + "Please select a Point shape file." }, Run(form, shp, false));
            Assert.IsFalse(Ui.Get<Button>(form, "button_createThPoly").Enabled);

            // an empty point file can be chosen, but nothing is created from it
            File.Delete(shp);
            shp = WritePoints(folder, new double[0]);
            // The empty file is refused once chosen, and the build that Run still calls writes
            // nothing.
            Assert.AreEqual(new[] { "Point shape file seems to be empty. " + Environment.NewLine + "Please select a Point shape file." }, Run(form, shp, true));
            form.Close();
            // Only the input shapefile is left in the folder.
            Assert.AreEqual(new[] { "pts.shp" }, Directory.GetFiles(folder, "*.shp").Select(Path.GetFileName));
        }

        [Test]
        public void PolygonsHoldTheirOwnPointAndTrianglesHaveEmptyCircles()
        {
            // A fixed seed gives the same 150 integer points on every run; DeletePoints then drops
            // points closer than 1e-10.
            Random random = new Random(13);
            PointL[] p = Enumerable.Range(0, 150).Select(i => new PointL(random.Next(1000), random.Next(1000))).ToArray();
            p = PointL1D.DeletePoints(p, 1e-10);
            // Chunks run from i to i + 40 inclusive, e.g. 0 to 40 and 41 to 81, the last ending at
            // n - 1; an empty string means success.
            PointL[][] polygons = null;
            // in chunks, as the form calls it for more than 100 points
            for (int i = 0; i < p.Length; i += 41)
                Assert.AreEqual("", PointL1D.GetThiessenPoly(p, i, Math.Min(i + 40, p.Length - 1), 1e-10, 1, out polygons));

            // polygons[k] is read per point below, so the out value of the last call must cover
            // every point.
            double area = 0;
            for (int k = 0; k < p.Length; k++)
            {
                for (int j = 0; j < p.Length; j++)
                    Assert.AreEqual(j == k, Inside(polygons[k], p[j]), "point " + j + " in polygon " + k);
                for (int v = 0; v + 1 < polygons[k].Length; v++)
                    area += polygons[k][v].X * polygons[k][v + 1].Y - polygons[k][v + 1].X * polygons[k][v].Y;
            }
            // m is the larger side of the points' box; the frame is that box moved out by m on
            // every side, zoom factor 1.
            double w = p.Max(q => q.X) - p.Min(q => q.X), h = p.Max(q => q.Y) - p.Min(q => q.Y), m = Math.Max(w, h);
            // the polygons are clockwise and tile the frame
            Assert.AreEqual(-2 * (w + 2 * m) * (h + 2 * m), area, 1e-6 * m * m);

            TriangleL[] triangles;
            Assert.AreEqual("", PointL1D.TriangulationSweeplineFlip(p, 1e-10, 1, out triangles));
            // n points triangulate into 2n - h - 2 triangles for h hull points, which exceeds n
            // while fewer than n - 2 points lie on the hull.
            Assert.Greater(triangles.Length, p.Length);
            foreach (TriangleL t in triangles)
            {
                PointL[] v = t.GetVerticePoints(false);
                // The centroid must fall inside the closed vertex ring, which a triangle of
                // collinear points cannot satisfy.
                Assert.IsTrue(Inside(t.GetVerticePoints(true), new PointL((v[0].X + v[1].X + v[2].X) / 3, (v[0].Y + v[1].Y + v[2].Y) / 3)));
                double ax = v[0].X, ay = v[0].Y, bx = v[1].X, by = v[1].Y, cx = v[2].X, cy = v[2].Y;
                // d is zero only for collinear vertices; ux and uy are the circumcentre by the
                // standard determinant formula.
                double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
                double ux = ((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d;
                double uy = ((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d;
                double r = v[0].Distance(new PointL(ux, uy));
                // Delaunay rule: no point lies strictly inside a triangle's circumcircle; the 1e-9
                // relative margin lets the vertices and points on the circle pass.
                Assert.IsFalse(p.Any(q => q.Distance(new PointL(ux, uy)) < r * (1 - 1e-9)), "a point in the circle of a triangle");
            }
        }

        /// <summary>True when q is inside the closed ring (crossing count).</summary>
        static bool Inside(PointL[] ring, PointL q)
        {
            // Even-odd crossing test: each edge that straddles q's height and crosses to the right
            // of q flips the result.
            bool inside = false;
            // Only consecutive pairs are read, so the ring must repeat its first vertex at the end
            // for its last edge to count.
            for (int v = 0; v + 1 < ring.Length; v++)
                if ((ring[v].Y > q.Y) != (ring[v + 1].Y > q.Y) &&
                    q.X < ring[v].X + (q.Y - ring[v].Y) * (ring[v + 1].X - ring[v].X) / (ring[v + 1].Y - ring[v].Y))
                    inside = !inside;
            return inside;
        }
    }
}
