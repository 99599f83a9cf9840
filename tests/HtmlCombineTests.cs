/*
 * Tests the html combine form on pages written by WritePage into set1 and set2 folders under a new
 * temporary root. The output in set1_combined, or in set1_rewritten when only one set is usable,
 * is read back with MSHEhtml. Quiet runs pass the page paths to the constructor. The other tests
 * open the form through Window, change its controls, and click Combine while a Dialogs object
 * collects the notices. TearDown closes every form left open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class HtmlCombineTests
    {
        /// <summary>
        /// The trial notice that each combine in these tests is expected to show.
        /// </summary>
        const string Trial = "Only the first combined html file is saved.";
        /// <summary>
        /// The period runs from 1 January 2000, 00:00, to 1 January 2001, 00:00.
        /// </summary>
        const string Year2000 = "2000,1,1,0,0,2001,1,1,0,0";

        /// <summary>
        /// Writes &lt;folder&gt;/&lt;name&gt;.html in the layout MSHEhtml reads: per graph a name
        /// anchor, two titles, the TSPlot object, its period and one series (&lt;name&gt;.dfs0 and
        /// obs/&lt;name&gt;.dfs0, item = graph number) and the back link.
        /// </summary>
        static string WritePage(string folder, string name, string period, params string[] titles)
        {
            Directory.CreateDirectory(folder);
            List<string> lines = new List<string> { "<html>", "<body>" };
            for (int i = 0; i < titles.Length; i++)
            {
                // Graph i is written as object TSPlot(i+1) with anchor G(i+1), and item i+1 in
                // both the simulated and the observed file. The items therefore show where each
                // combined graph came from.
                string id = "TSPlot" + (i + 1);
                lines.AddRange(new[] {
                    "<p><big><a name=\"G" + (i + 1) + "\">" + titles[i] + "</a></big></p>",
                    "<p><big>" + titles[i] + "</big></p>",
                    "<p><big>Head</big></p>",
                    "<object id=\"" + id + "\" width=\"100%\" height=\"400\"",
                    "classid=\"clsid:979D0485-36D0-403F-B487-62F8E068B860\" align=\"texttop\">",
                    "rc = " + id + ".SetPeriod(" + period + ")",
                    "rc = " + id + ".AddSimAndObsItem(\"|./" + name + ".dfs0|\"," + (i + 1) + ",\"|obs/" + name + ".dfs0|\"," + (i + 1) + ")",
                    "<p><a href=\"#top\"><font face=\"Arial\">< back</font></a></p>" });
            }
            lines.AddRange(new[] { "</body>", "</html>" });
            string path = Path.Combine(folder, name + ".html");
            File.WriteAllLines(path, lines);
            return path;
        }

        static Form_HtmlCombine Window(string html1, string html2)
        {
            // The pages are loaded through the file button handlers, each called with a path.
            Form_HtmlCombine form = new Form_HtmlCombine(new string[0]);
            Ui.Call(form, "button_FileIn1_Click", html1);
            if (html2 != null) Ui.Call(form, "button_FileIn2_Click", html2);
            return form;
        }

        static void Combine(Form_HtmlCombine form, params string[] notices)
        {
            using (Dialogs d = new Dialogs())
            {
                Ui.Call(form, "button_Combine_Click", null, null);
                // The notices are compared as an ordered list, so an extra or missing message box
                // fails the test.
                Assert.AreEqual(notices, d.Texts);
            }
        }

        // the windows the tool leaves open: logs, viewer
        [TearDown]
        public void CloseWindows()
        {
            // OpenForms is copied first, because closing a form removes it from the collection
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
        }

        [Test]
        public void QuietRunAppendsTheMatchingPlotsOfSet2()
        {
            string root = Ui.NewFolder();
            string a = WritePage(Path.Combine(root, "set1"), "a", Year2000, "Well 1", "Well 2");
            // Set 2 lists the wells in reverse, so pairing by title puts item 2 of b beside item 1
            // of a.
            string b = WritePage(Path.Combine(root, "set2"), "b", Year2000, "Well 2", "Well 1");
            using (Dialogs d = new Dialogs())
            {
                Assert.IsTrue(Ui.ClosesItself(new Form_HtmlCombine(new[] { a, b })));
                Assert.AreEqual(new[] { Trial }, d.Texts);
            }

            MSHEhtml combined = new MSHEhtml(Path.Combine(root, "set1_combined"));
            Assert.AreEqual(new[] { "a.html" }, combined.nameHtmlFiles);
            Assert.AreEqual(new[] { "Well 1", "Well 2" }, combined.graphTitle1);
            Assert.AreEqual(new[] { 600, 600 }, combined.graphHeight);
            // Set 2's files are reached from set1_combined by going up one folder.
            Assert.AreEqual(new[] { "./a.dfs0", Path.Combine(".", "..", "set2", "b.dfs0") }, combined.graphSimFile[0]);
            Assert.AreEqual(new[] { "obs/a.dfs0", Path.Combine(".", "..", "set2", "obs", "b.dfs0") }, combined.graphObsFile[0]);
            Assert.AreEqual(new[] { 1, 2 }, combined.graphSimItem[0]);
            // Well 2 pairs item 2 of a with item 1 of b.
            Assert.AreEqual(new[] { 2, 1 }, combined.graphSimItem[1]);
        }

        [Test]
        public void OneUsableSetIsRewrittenBesideIt()
        {
            string root = Ui.NewFolder();
            string a = WritePage(Path.Combine(root, "set1"), "a", Year2000, "Well 1", "Well 2");
            // With only one set, the pages are rewritten into set1_rewritten beside set1.
            Assert.IsTrue(Ui.ClosesItself(new Form_HtmlCombine(new[] { a })));
            Assert.AreEqual(new[] { "Well 1", "Well 2" }, new MSHEhtml(Path.Combine(root, "set1_rewritten")).graphTitle1);

            // a page of fifty graphs, the most a page holds
            root = Ui.NewFolder();
            a = WritePage(Path.Combine(root, "set1"), "a", Year2000, Enumerable.Range(1, 50).Select(i => "Well " + i).ToArray());
            Assert.IsTrue(Ui.ClosesItself(new Form_HtmlCombine(new[] { a })));
            Assert.AreEqual(50, new MSHEhtml(Path.Combine(root, "set1_rewritten")).graphTitle1.Length);

            // a set 2 with a line that can't be read is discarded
            root = Ui.NewFolder();
            a = WritePage(Path.Combine(root, "set1"), "a", Year2000, "Well 1");
            string b = WritePage(Path.Combine(root, "set2"), "b", Year2000, "Well 1");
            // An object with no period or series lines cannot be read, so set 2 is dropped.
            File.AppendAllText(b, "<object id=\"TSPlot2\">\n");
            // The constructor alone writes the output, without Application.Run.
            new Form_HtmlCombine(new[] { a, b });
            Assert.IsTrue(File.Exists(Path.Combine(root, "set1_rewritten", "a.html")));
            Assert.IsFalse(Directory.Exists(Path.Combine(root, "set1_combined")));
        }

        [Test]
        public void UnmatchedGraphOfSet2IsPairedInTheCrossWalk()
        {
            string root = Ui.NewFolder();
            string a = WritePage(Path.Combine(root, "set1"), "a", Year2000, "Well 1", "Well 2");
            string b = WritePage(Path.Combine(root, "set2"), "b", Year2000, "Well 1", "River");
            Form_HtmlCombine form = Window(a, b);
            DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");
            // River has no title in set 1, so row 1 (Well 2) starts unpaired. The output then
            // holds Well 1, Well 2 and River, which makes 3.
            Assert.AreEqual("", grid.Rows[1].Cells[1].Value);
            Assert.AreEqual("1", Ui.Get<TextBox>(form, "textBox_nMatching").Text);
            Assert.AreEqual("3", Ui.Get<TextBox>(form, "textBox_nTotalOut").Text);

            grid.CurrentCell = grid.Rows[1].Cells[0];
            Ui.Get<ComboBox>(form, "comboBox_setHtml2").SelectedIndex = 2;    // River
            Assert.AreEqual("River", grid.Rows[1].Cells[1].Value);
            // Pairing River with Well 2 turns two output graphs into one, leaving 2.
            Assert.AreEqual("2", Ui.Get<TextBox>(form, "textBox_nTotalOut").Text);
            Combine(form, Trial);

            MSHEhtml combined = new MSHEhtml(Path.Combine(root, "set1_combined"));
            Assert.AreEqual(new[] { 1, 1 }, combined.graphSimItem[0]);
            // Graph 2 now plots item 2 of a against item 2 of b, the River.
            Assert.AreEqual(new[] { 2, 2 }, combined.graphSimItem[1]);
        }

        [Test]
        public void GraphsPerFileSplitTheOutput()
        {
            string root = Ui.NewFolder();
            Form_HtmlCombine form = Window(WritePage(Path.Combine(root, "set1"), "a", Year2000, "Well 1", "Well 2"), null);
            Ui.Get<CheckBox>(form, "checkBox_NoGraphsPerFile").Checked = true;
            // One graph per file splits the output into DetTS0001.html, DetTS0002.html and so on.
            // The trial saves only the first.
            Ui.Get<NumericUpDown>(form, "numericUpDown_NoGraphsPerFile").Value = 1;
            Combine(form, Trial);

            MSHEhtml written = new MSHEhtml(Path.Combine(root, "set1_rewritten"));
            Assert.AreEqual(new[] { "DetTS0001.html" }, written.nameHtmlFiles);
            Assert.AreEqual(new[] { "Well 1" }, written.graphTitle1);
        }

        [Test]
        public void PeriodFromBothSetsThenRestricted()
        {
            string root = Ui.NewFolder();
            Form_HtmlCombine form = Window(WritePage(Path.Combine(root, "set1"), "a", Year2000, "Well 1"),
                WritePage(Path.Combine(root, "set2"), "b", "2000,6,1,0,0,2002,3,1,12,0", "Well 1"));
            // The period now spans both sets: from 1 January 2000 in set 1 to 1 March 2002, 12:00,
            // in set 2.
            Ui.Call(form, "button_PeriodFromHtml_Click", null, null);
            Ui.Get<CheckBox>(form, "checkBox_Period").Checked = true;
            Ui.Get<NumericUpDown>(form, "numericUpDown_DSdd").Value = 31;
            Ui.Get<NumericUpDown>(form, "numericUpDown_DSmo").Value = 2;     // the day follows February
            Combine(form, Trial);

            MSHEhtml combined = new MSHEhtml(Path.Combine(root, "set1_combined"));
            // Day 31 in February 2000 becomes the month's last day, the 29th, since 2000 is a leap
            // year. The end stays as taken from set 2.
            Assert.AreEqual(new DateTime(2000, 2, 29), combined.graphPeriodStart[0]);
            Assert.AreEqual(new DateTime(2002, 3, 1, 12, 0, 0), combined.graphPeriodEnd[0]);
        }
    }
}
