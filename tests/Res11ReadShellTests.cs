/*
 * Drives the form that runs res11read.exe from the toolbox folder on a small generated results
 * file, and checks the lists the form fills and the files it writes. WriteRes11 lays out two
 * branches of points whose stored values come from Level and Flow, so every expected number can be
 * recomputed from a point index and a step. Open writes the path file the form reads in its
 * constructor, then repeats the steps of choosing a result file. Select and Execute stand for
 * picking list rows and running an option, while Dialogs answers the message boxes and collects
 * their texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NetTopologySuite.IO.Esri;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Res11ReadShellTests
    {
        /// <summary>
        /// Number of time steps written; the someres and max checks read this many trailing rows.
        /// </summary>
        const int Steps = 3;
        /// <summary>
        /// Three levels above the test output folder, where the toolbox with res11read.exe is
        /// expected.
        /// </summary>
        static string Toolbox => Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../toolbox"));

        // h-point k (the k-th among all h-points) of item 1 and q-point k of item 2 at step t
        static double Level(int k, int t) { return k + 0.1 * t; }
        /// <summary>
        /// Gives 10, 20, ... plus t, so the first q-point peaks at 12 on the last of the three
        /// steps.
        /// </summary>
        static double Flow(int k, int t) { return 10 * (k + 1) + t; }

        /// <summary>Writes a stand-in .res11: branches Main and Side of n points each, every 50 m,
        /// an h-point with a cross section first, then q- and h-points by turns.</summary>
        static string WriteRes11(string folder, int n)
        {
            StringBuilder sb = new StringBuilder("start 2020-01-01 00:00:00\nstep 3600\n");
            int nh = 0, nq = 0;
            foreach (string branch in new[] { "Main", "Side" })
                for (int j = 0; j < n; j++)
                {
                    // Even positions are h-points and odd ones q-points, and the first point of
                    // each branch carries cross-section numbers. With n = 3 each branch has two
                    // h-points and one q-point, so nh = 4 and nq = 2.
                    string type = j % 2 == 1 ? "q" : j == 0 ? "hx" : "h";
                    // Main points lie at x 100 and Side points at x 300, with y 200, 250 and 300
                    // for chainages 0, 50 and 100.
                    sb.AppendFormat("point {0} {1} {2} {3} {4}{5}\n", branch, 50 * j, type, branch == "Main" ? 100 : 300, 200 + 50 * j, j == 0 ? " 10 5 5 10" : "");
                    if (j % 2 == 1) nq++; else nh++;
                }
            sb.Append("item 1 h Water Level\nitem 2 q Discharge\n");
            for (int t = 0; t < Steps; t++)
            {
                // Each step has one values line per item, with one value for every h-point or
                // q-point of both branches in file order.
                sb.Append("values 1" + string.Concat(Enumerable.Range(0, nh).Select(k => " " + Level(k, t))) + "\n");
                sb.Append("values 2" + string.Concat(Enumerable.Range(0, nq).Select(k => " " + Flow(k, t))) + "\n");
            }
            string path = Path.Combine(folder, "river.res11");
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        /// <summary>The shell with PathRead11Read.txt (read from the toolbox folder, here the tests'
        /// output) pointing at exeFolder, and the res11 file chosen.</summary>
        static FormRes11ReadShell Open(string res11, string exeFolder)
        {
            // The form reads the executable's folder from this file in the test output folder when
            // it is constructed, so the file must be written first.
            File.WriteAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "PathRead11Read.txt"), exeFolder + "\n");
            FormRes11ReadShell form = new FormRes11ReadShell();
            if (res11 == null) return form;
            // what button_FileIn_Click does once its file dialog returns the file
            FieldInfo changing = typeof(FormRes11ReadShell).GetField("_okChanging", BindingFlags.NonPublic | BindingFlags.Instance);
            // _okChanging is held true only while the path combo is updated, and reset before the
            // name is set, in the same order the file-choosing handler uses.
            changing.SetValue(form, true);
            Ui.Call(form, "updateComboBox_Path", Path.GetDirectoryName(res11));
            changing.SetValue(form, false);
            Ui.Get<TextBox>(form, "textBox_NameIn").Text = Path.GetFileName(res11);
            // Reloading the points and items makes the form read the chosen file.
            Ui.Call(form, "ResetPointsItems");
            return form;
        }

        static void Select(ListBox list, params int[] rows)
        {
            // Clearing first makes rows the only selection.
            list.ClearSelected();
            foreach (int r in rows) list.SetSelected(r, true);
        }

        static void Execute(FormRes11ReadShell form, string option)
        {
            ComboBox combo = Ui.Get<ComboBox>(form, "comboBox_option1");
            // The option is chosen by its text, then Execute is pressed as a click with no sender
            // or event arguments.
            combo.SelectedIndex = combo.Items.IndexOf(option);
            Ui.Call(form, "button_Execute_Click", null, null);
        }

        [Test]
        public void ChoosingTheFileFillsThePointsAndItems()
        {
            // a name with a space is handed to res11read.exe as one argument
            string river = WriteRes11(Ui.NewFolder(), 3), res11 = Path.Combine(Path.GetDirectoryName(river), "my river.res11");
            // The file is renamed after writing, so its name contains a space.
            File.Move(river, res11);
            FormRes11ReadShell form = Open(res11, Toolbox);
            string[] points = Ui.Get<ListBox>(form, "listBox_Points").Items.Cast<string>().ToArray();
            // Six points plus the header row at index 0.
            Assert.AreEqual(7, points.Length);
            // Row 2 is the second point of Main, the q-point at chainage 50 and position (100,
            // 250). Only its first five fields are compared.
            Assert.AreEqual("100.00, 250.00, Main, 50.00, 2", string.Join(", ", points[2].Split(new[] { ", " }, StringSplitOptions.None).Take(5)));
            Assert.AreEqual("2", Ui.Get<TextBox>(form, "textBox_totalItems").Text);
            // Item rows also start after a header, so index 2 is the second item.
            StringAssert.Contains("Discharge", Ui.Get<ListBox>(form, "listBox_Items").Items[2].ToString());
            form.Close();
        }

        [Test]
        public void PointExportWritesTheCalculationPoints()
        {
            string res11 = WriteRes11(Ui.NewFolder(), 3);
            FormRes11ReadShell form = Open(res11, Toolbox);
            Ui.Call(form, "button_SaveShp_Click", null, null);
            form.Close();

            string folder = Path.GetDirectoryName(res11);
            // All six calculation points in file order, Main first.
            var points = Shapefile.ReadAllFeatures(Path.Combine(folder, "river_hxiqPointsC.shp"));
            Assert.AreEqual(new[] { "100 200", "100 250", "100 300", "300 200", "300 250", "300 300" },
                points.Select(p => p.Geometry.Coordinate.X + " " + p.Geometry.Coordinate.Y));
            // Index 4 is the middle point of Side.
            Assert.AreEqual("Side", points[4].Attributes["Branch"]);
            // each h-point joined to the q-points beside it on its branch
            Assert.AreEqual(4, Shapefile.ReadAllGeometries(Path.Combine(folder, "river_hxiqPointsC_S.shp")).Length);
        }

        [Test]
        public void SomeresFileOfTwoRowsGivesTheirValues()
        {
            string res11 = WriteRes11(Ui.NewFolder(), 3);
            FormRes11ReadShell form = Open(res11, Toolbox);
            ListBox points = Ui.Get<ListBox>(form, "listBox_Points"), items = Ui.Get<ListBox>(form, "listBox_Items");
            // the header row selected too adds nothing
            Select(points, 0, 3);                               // Main 100, the second h-point
            Select(items, 1);                                   // Water Level
            Ui.Call(form, "button_addPoints_Click", null, null);
            Select(points, 0, 5);                               // Side 50, the second q-point
            Select(items, 2);                                   // Discharge
            Ui.Call(form, "button_addItems_Click", null, null);
            // The typed name is appended to river_res11-someres to form the output file name,
            // space included, as the path read below shows.
            Ui.Get<TextBox>(form, "textBox_someresFileN").Text = "my items.txt";
            Ui.Call(form, "button_saveSomeresFile_Click", null, null);
            Execute(form, "-someresFILE");
            form.Close();

            string[] lines = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(res11), "river_res11-someresmy items.txt"));
            // Each trailing row holds the date and time, then Level(1, t) and Flow(1, t) to three
            // decimals, for example "1.100 21.000" at step 1. Skip(2) drops the date and time
            // tokens.
            Assert.AreEqual(Enumerable.Range(0, Steps).Select(t => string.Format("{0:0.000} {1:0.000}", Level(1, t), Flow(1, t))),
                lines.Skip(lines.Length - Steps).Select(l => string.Join(" ", l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(2))));
        }

        [Test]
        public void MinMaxNeedTheItemsAndTakeTheSelectedOne()
        {
            string res11 = WriteRes11(Ui.NewFolder(), 3);
            using (Dialogs d = new Dialogs())
            {
                // A form with no file chosen has no items yet, so asking for a minimum only shows
                // a message.
                FormRes11ReadShell empty = Open(null, Toolbox);
                Execute(empty, "-minX");
                empty.Close();
                Assert.AreEqual(new[] { "You must run first option 1 = -Items" }, d.Texts);
            }

            FormRes11ReadShell form = Open(res11, Toolbox);
            Select(Ui.Get<ListBox>(form, "listBox_Items"), 2);  // the last item, Discharge
            Execute(form, "-maxX");
            form.Close();
            string[] lines = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(res11), "river_res11-max2.txt"));
            StringAssert.Contains("Discharge", lines[0]);
            // The first q-point's largest value, Flow(0, 2) = 12.000, is reached at the last step,
            // two steps of 3600 s after the start, hence 02:00:00.
            StringAssert.EndsWith(Flow(0, Steps - 1).ToString("0.000") + "  2020-01-01 02:00:00", lines[3]);
        }

        [Test]
        public void MissingRes11ReadRunsNothing()
        {
            string res11 = WriteRes11(Ui.NewFolder(), 3);
            // An empty new folder holds no res11read.exe.
            FormRes11ReadShell form = Open(res11, Ui.NewFolder());
            Assert.AreEqual("", Ui.Get<TextBox>(form, "textBox_PathR11r").Text);
            Assert.AreEqual(0, Ui.Get<ListBox>(form, "listBox_Points").Items.Count);
            Assert.IsFalse(Ui.Get<Button>(form, "button_Execute").Enabled);
            form.Close();
            // Only the input file remains in its folder, so no export ran.
            Assert.AreEqual(new[] { res11 }, Directory.GetFiles(Path.GetDirectoryName(res11)));
        }

        [Test]
        public void TrialKeeps25PointsAnd3SomeresRows()
        {
            // 15 points per branch gives 30 points, more than the 25 the trial keeps.
            string res11 = WriteRes11(Ui.NewFolder(), 15);
            FormRes11ReadShell form = Open(res11, Toolbox);
            using (Dialogs d = new Dialogs())
            {
                Ui.Call(form, "button_SaveShp_Click", null, null);
                Select(Ui.Get<ListBox>(form, "listBox_Points"), 1, 3, 5, 7, 9);  // h-points of Main
                Select(Ui.Get<ListBox>(form, "listBox_Items"), 1);
                // Five rows are added here, but the saved someres list keeps only four.
                Ui.Call(form, "button_addPoints_Click", null, null);
                Ui.Call(form, "button_saveSomeresFile_Click", null, null);
                Assert.AreEqual(new[] { "Only the first 25 points were included in the shape file.",
                    "Only the first 4 rows were included in the shape file." }, d.Texts);
            }
            form.Close();
            string folder = Path.GetDirectoryName(res11);
            Assert.AreEqual(25, Shapefile.ReadAllGeometries(Path.Combine(folder, "river_hxiqPointsC.shp")).Length);
            // The four kept rows, one per line.
            Assert.AreEqual(4, File.ReadAllLines(Path.Combine(folder, "selected_items.txt")).Length);
        }
    }
}
