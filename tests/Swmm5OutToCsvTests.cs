/*
 * Tests the form that exports one time series per object from a SWMM 5.1 binary result file to
 * CSV. WriteOut writes a small result file by hand, and Value makes every stored number distinct,
 * so each CSV cell shows which object kind, object, variable and step it came from. Row builds the
 * expected CSV lines. The form is either run with a file name as its argument, which writes the
 * depths of the first node, or set up through its controls to choose the object kind, field,
 * period and names.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Swmm5OutToCsvTests
    {
        static readonly string[] Subs = { "S1", "S2" }, Nodes = { "J1", "J2", "J3" }, Links = { "C1", "C2" };
        static readonly DateTime Start = new DateTime(2020, 5, 1, 0, 0, 0);
        const int Steps = 4;

        // value v of object i of kind k (0 sub, 1 node, 2 link) at step t
        static float Value(int k, int i, int v, int t) { return 1000 * k + 100 * i + 10 * v + t + 0.5f; }

        /// <summary>Writes a SWMM 5.1 binary result file in the layout SWMM5_OUT reads.</summary>
        static string WriteOut(string folder, int version = 51013)
        {
            string path = Path.Combine(folder, "model.out");
            using (BinaryWriter w = new BinaryWriter(File.Create(path), Encoding.ASCII))
            {
                // Header integers, including the counts of Subs, Nodes and Links; the same leading
                // integer also ends the file.
                foreach (int h in new[] { 516114522, version, 0, Subs.Length, Nodes.Length, Links.Length, 0 }) w.Write(h);
                // Each name is written as its length followed by its ASCII characters.
                foreach (string name in Subs.Concat(Nodes).Concat(Links)) { w.Write(name.Length); w.Write(name.ToCharArray()); }
                // Position where the step records begin, written twice into the closing block.
                int outputStart = (int)w.BaseStream.Position;
                string[][] objects = { Subs, Nodes, Links };
                // Values per object of each kind; with 15 system values added, a step holds a date
                // and 2 x 8 + 3 x 6 + 2 x 5 + 15 = 59 floats.
                int[] nVals = { 8, 6, 5 };
                for (int t = 0; t < Steps; t++)
                {
                    // Each step begins with its time as an OLE Automation date double, one hour
                    // apart.
                    w.Write(Start.AddHours(t).ToOADate());
                    for (int k = 0; k < 3; k++)
                        for (int i = 0; i < objects[k].Length; i++)
                            for (int v = 0; v < nVals[k]; v++) w.Write(Value(k, i, v, t));
                    for (int s = 0; s < 15; s++) w.Write(0f);
                }
                foreach (int h in new[] { 28, outputStart, outputStart, Steps, 0, 516114522 }) w.Write(h);
            }
            return path;
        }

        static string Row(int t, params float[] values)
        {
            // Date and floats use their default ToString formatting, e.g. step 2 of Value(1, 0, 0,
            // 2) gives the date of 02:00 followed by ",1002.5".
            return Start.AddHours(t) + string.Concat(values.Select(v => "," + v));
        }

        [Test]
        public void QuietRunWritesNodeDepthsOfTheFirstNode()
        {
            string path = WriteOut(Ui.NewFolder());
            // the name as typed in the data folder
            Assert.IsTrue(Ui.ClosesItself(Ui.InFolder(Path.GetDirectoryName(path), () => new FormSwmm5OutToCsv(new[] { "model.out" }))));

            // The output is named after the input, the object kind and the field.
            string[] csv = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(path), "model_Node_Depth.csv"));
            Assert.AreEqual("Time,J1", csv[0]);
            // Each row holds Value(1, 0, 0, t): node kind, first node J1, first variable.
            Assert.AreEqual(Enumerable.Range(0, Steps).Select(t => Row(t, Value(1, 0, 0, t))), csv.Skip(1));
            StringAssert.Contains("Trial Version Detected.", File.ReadAllText(Path.ChangeExtension(path, ".log")));
        }

        [Test]
        public void SecondExportGetsANewName()
        {
            string path = WriteOut(Ui.NewFolder());
            // Two runs on the same file: the second finds model_Node_Depth.csv already there and
            // writes model_Node_Depth1.csv with the same content.
            new FormSwmm5OutToCsv(new[] { path });
            new FormSwmm5OutToCsv(new[] { path });
            string folder = Path.GetDirectoryName(path);
            Assert.AreEqual(File.ReadAllText(Path.Combine(folder, "model_Node_Depth.csv")),
                File.ReadAllText(Path.Combine(folder, "model_Node_Depth1.csv")));
        }

        [Test]
        public void FileThatIsNoSwmm51OutputGivesNoCsv()
        {
            string folder = Ui.NewFolder();
            string path = Path.Combine(folder, "model.out");
            File.WriteAllText(path, "not a result");
            using (Dialogs dialogs = new Dialogs())
            {
                // For plain text, the form shows only the request for an object type and logs the
                // failed open.
                new FormSwmm5OutToCsv(new[] { path });
                Assert.AreEqual(new[] { "Please Select the Object Type for your Time Series" }, dialogs.Texts);
            }
            Assert.IsFalse(Directory.GetFiles(folder, "*.csv").Any());
            StringAssert.Contains("couldn't be opened", File.ReadAllText(Path.Combine(folder, "model.log")));

            // a SWMM 5.2 file is refused as well
            File.Delete(path);
            // 52000 takes the place of 51013 as the version integer; the rest matches a good file.
            WriteOut(folder, 52000);
            using (new Dialogs()) new FormSwmm5OutToCsv(new[] { path });
            Assert.IsFalse(Directory.GetFiles(folder, "*.csv").Any());
        }

        [Test]
        public void ExportSetUpThroughTheControls()
        {
            string path = WriteOut(Ui.NewFolder());
            // Programs in the stubs folder are found first for this process because it is put at
            // the head of PATH.
            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../stubs/bin"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            FormSwmm5OutToCsv form = new FormSwmm5OutToCsv(new string[0]);
            Ui.Call(form, "button_button_OutFileIn_Click", path);
            Ui.Get<ComboBox>(form, "comboBox_Object").SelectedIndex = 2;        // Link
            Ui.Get<ComboBox>(form, "comboBox_Field").SelectedIndex = 2;         // Velocity
            // Step indices 1 and 2 pick the second and third hours, giving two rows.
            Ui.Get<ComboBox>(form, "comboBox_DateTimeS").SelectedIndex = 1;
            Ui.Get<ComboBox>(form, "comboBox_DateTimeE").SelectedIndex = 2;
            CheckedListBox names = Ui.Get<CheckedListBox>(form, "checkedListBoxNames");
            // Only C2, the second link, is exported.
            names.SetItemChecked(0, false);
            names.SetItemChecked(1, true);
            Ui.Call(form, "button_createCsv_Click", null, null);
            form.Close();

            string[] csv = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(path), "model_Link_Velocity.csv"));
            // Value(2, 1, 2, t) is link kind, C2, the third link variable.
            Assert.AreEqual(new[] { "Time,C2", Row(1, Value(2, 1, 2, 1)), Row(2, Value(2, 1, 2, 2)) }, csv);
        }
    }
}
