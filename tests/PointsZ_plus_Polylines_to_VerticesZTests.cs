/*
 * Drives FormPointsZ_plus_Polylines_to_VerticesZ with small shapefiles. Points writes elevation
 * points and Lines writes polylines, and the form writes lines_Z.shp with one point feature per
 * line vertex. Output reads each vertex back as its shape x, y, z and its X, Y, Z, LineNum and
 * PointNum fields, so tests can compare whole vertices or only heights. The cases cover the
 * elevation source, the matching tolerance, vertices between or beyond matched ones, and lines
 * left without elevation.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class PointsZ_plus_Polylines_to_VerticesZTests
    {
        /// <summary>A point shapefile with the field Elev; with z the points are PointZ at elevation z(Elev).</summary>
        static string Points(string folder, System.Func<double, double> z, params double[] xyElev)
        {
            string path = Path.Combine(folder, "points.shp");
            // xyElev is flat, three numbers per point. With z null the points are 2D; otherwise
            // shape Z is z(Elev), so the shape and the field can hold different heights.
            Shapefile.WriteAllFeatures(Enumerable.Range(0, xyElev.Length / 3).Select(i => (IFeature)new Feature(
                new Point(z == null ? new Coordinate(xyElev[3 * i], xyElev[3 * i + 1]) : new CoordinateZ(xyElev[3 * i], xyElev[3 * i + 1], z(xyElev[3 * i + 2]))),
                new AttributesTable { { "Elev", xyElev[3 * i + 2] } })), path);
            return path;
        }

        /// <summary>A polyline shapefile, one line per array of x, y pairs.</summary>
        static string Lines(string folder, params double[][] lines)
        {
            string path = Path.Combine(folder, "lines.shp");
            Shapefile.WriteAllFeatures(lines.Select((xy, i) => (IFeature)new Feature(
                new LineString(Enumerable.Range(0, xy.Length / 2).Select(j => new Coordinate(xy[2 * j], xy[2 * j + 1])).ToArray()),
                new AttributesTable { { "Id", i } })), path);
            return path;
        }

        /// <summary>The written vertices: x, y, z of the shape, then the fields X, Y, Z, LineNum, PointNum.</summary>
        static double[][] Output(string folder)
        {
            // Every vertex becomes eight numbers, and the expected rows show that LineNum and
            // PointNum are zero-based.
            return Shapefile.ReadAllFeatures(Path.Combine(folder, "lines_Z.shp")).Select(f => new[] {
                f.Geometry.Coordinate.X, f.Geometry.Coordinate.Y, f.Geometry.Coordinate.Z,
                (double)f.Attributes["X"], (double)f.Attributes["Y"], (double)f.Attributes["Z"],
                (int)f.Attributes["LineNum"], (int)f.Attributes["PointNum"] }).ToArray();
        }

        static double[] Heights(string folder)
        {
            return Output(folder).Select(v => v[2]).ToArray();
        }

        static FormPointsZ_plus_Polylines_to_VerticesZ Window(string points, string lines)
        {
            FormPointsZ_plus_Polylines_to_VerticesZ form = new FormPointsZ_plus_Polylines_to_VerticesZ(new string[0]);
            Ui.Call(form, "button_ShpFileIn_Click", points);
            Ui.Call(form, "button_ShpFileInL_Click", lines);
            return form;
        }

        static void Create(FormPointsZ_plus_Polylines_to_VerticesZ form)
        {
            Ui.Call(form, "button_button_createPolylineZ_Click", null, null);
        }

        [Test]
        public void QuietRunWritesTheFirstLinesVerticesWithElevations()
        {
            string folder = Ui.NewFolder();
            // The points give 10 at (0, 0.05), 30 at (4, 0) and 50 at (9, 9); the first is 0.05
            // off the vertex (0, 0) yet still matches. The vertex at x = 1 gets 10 + 20 × 1/4 =
            // 15, and the one at x = 3 gets 25.
            Points(folder, null, 0, 0.05, 10, 4, 0, 30, 9, 9, 50);
            Lines(folder, new double[] { 0, 0, 1, 0, 3, 0, 4, 0 }, new double[] { 4, 0, 9, 9 });
            // the names as typed in the data folder
            Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(folder, () => new FormPointsZ_plus_Polylines_to_VerticesZ(new[] { "points.shp", "lines.shp" }))));

            // the middle vertices interpolated along the line; the second line is cut by the trial
            Assert.AreEqual(new[] {
                new double[] { 0, 0, 10, 0, 0, 10, 0, 0 },
                new double[] { 1, 0, 15, 1, 0, 15, 0, 1 },
                new double[] { 3, 0, 25, 3, 0, 25, 0, 2 },
                new double[] { 4, 0, 30, 4, 0, 30, 0, 3 } }, Output(folder));
            Assert.IsFalse(File.Exists(Path.Combine(folder, "lines_Z.prj")));
            StringAssert.Contains("Number of Polylines= 2", File.ReadAllText(Path.Combine(folder, "points.log")));
        }

        [Test]
        public void ElevationFromShapeZOrFieldAndEndsCopied()
        {
            string folder = Ui.NewFolder();
            // Shape Z is Elev + 100, so heights of 110 and 120 rather than 10 and 20 show which
            // source was read.
            string points = Points(folder, e => e + 100, 0, 0, 10, 2, 0, 20);
            FormPointsZ_plus_Polylines_to_VerticesZ form = Window(points, Lines(folder, new double[] { -1, 0, 0, 0, 1, 0, 2, 0, 3, 0 }));
            ComboBox source = Ui.Get<ComboBox>(form, "comboBox_N");
            Assert.AreEqual("Shape.Z", source.Text);
            Create(form);
            // The vertex at x = -1 lies before the first matched vertex and x = 3 after the last,
            // so they copy 110 and 120; x = 1 gets 115.
            Assert.AreEqual(new double[] { 110, 110, 115, 120, 120 }, Heights(folder));

            source.SelectedItem = "Elev";
            Create(form);
            Assert.AreEqual(new double[] { 10, 10, 15, 20, 20 }, Heights(folder));
            form.Close();
        }

        [Test]
        public void ToleranceHasALowerBoundAndADefault()
        {
            string folder = Ui.NewFolder();
            // One point is 0.0005 from vertex (0, 0) and the other 0.05 from (2, 0), so the
            // tolerance decides whether the second point matches.
            FormPointsZ_plus_Polylines_to_VerticesZ form = Window(Points(folder, null, 0, 0.0005, 10, 2, 0.05, 20),
                Lines(folder, new double[] { 0, 0, 2, 0 }));
            TextBox tolerance = Ui.Get<TextBox>(form, "textBox_XYTol");
            tolerance.Text = "0.0002";
            Create(form);
            // 0.0002 is raised to 0.001. Only the first point is within that, so the unmatched end
            // copies 10.
            Assert.AreEqual(0.001.ToString(), tolerance.Text);
            Assert.AreEqual(new double[] { 10, 10 }, Heights(folder));

            tolerance.Text = "near";
            Create(form);
            // Text that is not a number falls back to 0.1, which reaches both points.
            Assert.AreEqual(0.1.ToString(), tolerance.Text);
            Assert.AreEqual(new double[] { 10, 20 }, Heights(folder));
            form.Close();
        }

        [Test]
        public void LineWithoutElevationIsDropped()
        {
            string folder = Ui.NewFolder();
            string points = Points(folder, null, 0, 0, 10, 2, 0, 20);
            // The first line lies far from both points and gets no elevation, so the output holds
            // only the second line, numbered LineNum 0.
            string lines = Lines(folder, new double[] { 5, 5, 6, 5 }, new double[] { 0, 0, 2, 0 });
            new FormPointsZ_plus_Polylines_to_VerticesZ(new[] { points, lines });
            Assert.AreEqual(new[] { new double[] { 0, 0, 10, 0, 0, 10, 0, 0 }, new double[] { 2, 0, 20, 2, 0, 20, 0, 1 } }, Output(folder));
        }
    }
}
