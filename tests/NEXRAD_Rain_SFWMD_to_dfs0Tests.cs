/*
 * Exercises the NEXRAD_Rain_SFWMD_to_dfs0 form from raw CSV to dfs0. Rows and WriteRaw build
 * raw.csv with one row per pixel and 15-minute step. Open selects that file and lets the form take
 * the period and input step from it, and Create picks an output step and writes one dfs0 per
 * pixel. Read reopens a result so its axis, metadata and values can be checked against sums worked
 * out from Rain. Some tests reuse one form for several Create calls, so its settings carry over,
 * and one test rewrites a .she setup so its first precipitation series points at a chosen dfs0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class NEXRAD_Rain_SFWMD_to_dfs0Tests
    {
        /// <summary>
        /// Midnight start of the data. Rows begin at step k = 1 (00:15), so step 0, Day1 itself,
        /// never appears in raw.csv but does appear on the written axes.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2020, 3, 10);

        // rain of pixel p in the 15 minutes ending at step k (k = 1 is 00:15 of Day1)
        static float Rain(int p, int k) { return (p + k) % 4 * 0.01f; }

        /// <summary>raw.csv: header and one row per (pixel, time), dates and times written with the formats given.</summary>
        static string WriteRaw(string folder, IEnumerable<string> rows)
        {
            // The fixed name ties the input to the log that the last test reads, raw.log in the
            // same folder.
            string path = Path.Combine(folder, "raw.csv");
            File.WriteAllLines(path, new[] { "PIXEL,DATE,TIME,VALUE" }.Concat(rows));
            return path;
        }

        /// <summary>
        /// Yields rows pixel by pixel, each with steps 1 to steps. The value text comes from the
        /// caller, so tests can put in non-numbers such as NA.
        /// </summary>
        static IEnumerable<string> Rows(int[] pixels, int steps, Func<int, int, string> value, string dateFormat = "MM/dd/yyyy", string timeFormat = "HH:mm")
        {
            foreach (int p in pixels)
                for (int k = 1; k <= steps; k++)
                {
                    DateTime t = Day1.AddMinutes(15 * k);
                    // Invariant culture keeps the slashes literal; under another culture the / in
                    // MM/dd/yyyy would become that machine's date separator and the detected
                    // format would differ.
                    yield return p + "," + t.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture) + ","
                        + t.ToString(timeFormat, System.Globalization.CultureInfo.InvariantCulture) + "," + value(p, k);
                }
        }

        /// <summary>Chooses the raw file through its dialog and sets the period and step from it; returns the messages shown.</summary>
        static List<string> Open(NEXRAD_Rain_SFWMD_to_dfs0 form, string raw)
        {
            using (Dialogs d = new Dialogs { FileName = raw })
            {
                Ui.Call(form, "button_FileRaw_Click", null, null);
                // This comes after the file is chosen, because it sets the period and input step
                // from that file.
                Ui.Call(form, "button_TimeFromRawData_Click", null, null);
                return d.Texts;
            }
        }

        static void Create(NEXRAD_Rain_SFWMD_to_dfs0 form, string outStep)
        {
            // SelectedItem takes the exact item text, such as Daily or Same as Input. All other
            // settings stay as the form holds them, so checkbox changes persist across repeated
            // calls.
            Ui.Get<ComboBox>(form, "comboBox_OutTS").SelectedItem = outStep;
            Ui.Call(form, "button_CreateDfs0_Click", null, null);
        }

        static DFS0_2019r Read(string folder, string name)
        {
            // Values and T are used after Close, so ReadMatrix has to load the whole matrix first.
            DFS0_2019r dfs = new DFS0_2019r(folder, name, false);
            dfs.ReadMatrix();
            dfs.Close();
            return dfs;
        }

        [Test]
        public void RawFileGivesOneDfs0PerPixelWithDailySums()
        {
            string folder = Ui.NewFolder();
            // Two pixels of 192 steps each, which is two days of 96 quarter hours, give 384 data
            // rows.
            string raw = WriteRaw(folder, Rows(new[] { 101, 102 }, 192, (p, k) => Rain(p, k).ToString()));
            NEXRAD_Rain_SFWMD_to_dfs0 form = new NEXRAD_Rain_SFWMD_to_dfs0();
            Assert.IsEmpty(Open(form, raw));
            // the trial scan reads the first 100 records (to 00:45 of the second day): 10 to 12 March
            Assert.AreEqual(new decimal[] { 2020, 3, 10, 2020, 3, 12 }, new[] { "DSyyyy", "DSmo", "DSdd", "DEyyyy", "DEmo", "DEdd" }
                .Select(n => Ui.Get<NumericUpDown>(form, "numericUpDown_" + n).Value));
            Assert.AreEqual("15 Min", Ui.Get<ComboBox>(form, "comboBox_InTS").Text);
            Create(form, "Daily");
            form.Close();

            foreach (int p in new[] { 101, 102 })
            {
                DFS0_2019r dfs = Read(folder, p + ".dfs0");
                Assert.AreEqual(p + " Rain", dfs.NameI[0]);
                Assert.AreEqual(eumItem.eumIRainfall, dfs.QuantityI[0].Item);
                Assert.AreEqual(eumUnit.eumUinch, dfs.QuantityI[0].Unit);
                Assert.AreEqual(DataValueType.StepAccumulated, dfs.DataValueTypeI[0]);
                // a value is the rain of the day ending at its time
                Assert.AreEqual(Enumerable.Range(0, 4).Select(d => Day1.AddDays(d)), dfs.T);
                // Day1 gets 0 because no step ends at its midnight. Day1 + 1 sums steps 1 to 96
                // and Day1 + 2 sums steps 97 to 192. For p = 101, Rain runs 0.02, 0.03, 0, 0.01
                // and then repeats, which is 0.06 per four steps, so a full day is 24 × 0.06 =
                // 1.44.
                float[] sums = { 0, Enumerable.Range(1, 96).Sum(k => Rain(p, k)), Enumerable.Range(97, 96).Sum(k => Rain(p, k)), 0 };
                Assert.That(Enumerable.Range(0, 4).Select(t => dfs.Values[0, t]), Is.EqualTo(sums).Within(1e-4));
            }
        }

        [Test]
        public void NonEquidistantAxisKeepsOnlyTheRainEdgesAndAnEarlierFileIsKept()
        {
            string folder = Ui.NewFolder();
            Dictionary<int, float> rain = new Dictionary<int, float> { { 10, 0.1f }, { 11, 0.2f }, { 50, 0.3f } };
            string raw = WriteRaw(folder, Rows(new[] { 101 }, 192, (p, k) => rain.ContainsKey(k) ? rain[k].ToString() : "0"));
            NEXRAD_Rain_SFWMD_to_dfs0 form = new NEXRAD_Rain_SFWMD_to_dfs0();
            Open(form, raw);
            Create(form, "Same as Input");
            // the first and last steps, the rain steps and the zero steps beside them
            int[] kept = { 0, 9, 10, 11, 12, 49, 50, 51, 193 };
            DFS0_2019r dfs = Read(folder, "101.dfs0");
            Assert.AreEqual(TimeAxisType.CalendarNonEquidistant, dfs.TType);
            // Steps 0 and 193 lie one step before the first row and one step after the last, so
            // the axis carries a zero at each end.
            Assert.AreEqual(kept.Select(k => Day1.AddMinutes(15 * k)), dfs.T);
            Assert.AreEqual(kept.Select(k => rain.ContainsKey(k) ? rain[k] : 0), Enumerable.Range(0, kept.Length).Select(t => dfs.Values[0, t]));

            // Unchecking gives an equidistant axis: 194 steps of 900 s cover k = 0 to 193, zeros
            // included.
            Ui.Get<CheckBox>(form, "checkBox_NonEq1").Checked = false;
            Create(form, "Same as Input");
            form.Close();
            dfs = Read(folder, "101.dfs0");
            Assert.AreEqual(TimeAxisType.CalendarEquidistant, dfs.TType);
            Assert.AreEqual(194, dfs.nT);
            Assert.AreEqual(900, dfs.dT);
            Assert.AreEqual(Enumerable.Range(0, 194).Select(k => rain.ContainsKey(k) ? rain[k] : 0), Enumerable.Range(0, 194).Select(t => dfs.Values[0, t]));
            // The second Create wrote 101.dfs0 again, and the first, non-equidistant result of 9
            // steps is expected as 101_.dfs0.
            Assert.AreEqual(kept.Length, Read(folder, "101_.dfs0").nT);
        }

        [Test]
        public void SheRewritePointsTheFirstTimeSeriesAtItsFile()
        {
            string folder = Ui.NewFolder();
            // An empty 101.dfs0 is enough here, because only its path relative to the .she folder
            // reaches the output.
            string rain = Directory.CreateDirectory(Path.Combine(folder, "rain")).FullName;
            File.WriteAllText(Path.Combine(rain, "101.dfs0"), "");
            string she = Path.Combine(folder, "model.she");
            // Two precipitation series of five lines each, for codes 101 and 102. A ReferenceET
            // section follows that reuses the name TIME_SERIES_1 and code 101, and it must stay as
            // it was.
            string[] series = { "[TIME_SERIES_1]", "GRIDCODE = 101", "FILE_NAME = |old1.dfs0|", "ITEM_NUMBERS = 3", "EndSect  // TIME_SERIES_1",
                "[TIME_SERIES_2]", "GRIDCODE = 102", "FILE_NAME = |old2.dfs0|", "ITEM_NUMBERS = 3", "EndSect  // TIME_SERIES_2" };
            File.WriteAllLines(she, new[] { "[Climate]", "[PrecipitationRate]" }.Concat(series).Concat(new[] { "EndSect  // PrecipitationRate",
                "[ReferenceET]", "[TIME_SERIES_1]", "GRIDCODE = 101", "FILE_NAME = |et.dfs0|", "EndSect  // TIME_SERIES_1", "EndSect  // ReferenceET", "EndSect  // Climate" }));
            NEXRAD_Rain_SFWMD_to_dfs0 form = new NEXRAD_Rain_SFWMD_to_dfs0();
            using (Dialogs d = new Dialogs())
            {
                d.FileName = Path.Combine(rain, "101.dfs0");
                Ui.Call(form, "button_FileDfs0_Click", null, null);
                d.FileName = she;
                Ui.Call(form, "button_FileSHE_Click", null, null);
                Ui.Call(form, "button_ModifySHE_Click", null, null);
                // One series was rewritten and one was not, and a single message reports both
                // counts.
                Assert.AreEqual(new[] { "Only the first 1 lines for dfs0 files are created." + Environment.NewLine + "1 lines for dfs0 files were not created." }, d.Texts);
            }
            form.Close();

            string[] written = File.ReadAllLines(Path.Combine(folder, "model_rain.she"));
            string item = "               ITEM_NUMBERS = 1";
            // The first series now names ./rain/101.dfs0. Both series get ITEM_NUMBERS = 1,
            // written with leading spaces, and the second series keeps its old file name.
            Assert.AreEqual(new[] { "[Climate]", "[PrecipitationRate]", "[TIME_SERIES_1]", "GRIDCODE = 101", "               FILE_NAME = |./rain/101.dfs0|", item,
                "EndSect  // TIME_SERIES_1", "[TIME_SERIES_2]", "GRIDCODE = 102", "FILE_NAME = |old2.dfs0|", item, "EndSect  // TIME_SERIES_2" }, written.Take(12));
            // The 12 lines before this point keep their count, so everything after them, including
            // the ReferenceET series with code 101, matches the input.
            Assert.AreEqual(File.ReadAllLines(she).Skip(12), written.Skip(12));
        }

        [Test]
        public void DateFormatsAreDetectedFromTheFirstRow()
        {
            // Index f of this array is the expected comboBox_DateF index. Even f use HH:mm and odd
            // f use HHmm, so the expected time format index is f % 2.
            string[] formats = { "MM/dd/yyyy", "MM-dd-yyyy", "MMddyyyy", "yyyyMMdd" };
            for (int f = 0; f < formats.Length; f++)
            {
                string time = f % 2 == 0 ? "HH:mm" : "HHmm";
                string raw = WriteRaw(Ui.NewFolder(), Rows(new[] { 101 }, 2, (p, k) => "0.5", formats[f], time));
                NEXRAD_Rain_SFWMD_to_dfs0 form = new NEXRAD_Rain_SFWMD_to_dfs0();
                Assert.IsEmpty(Open(form, raw));
                Assert.AreEqual(f, Ui.Get<ComboBox>(form, "comboBox_DateF").SelectedIndex);
                Assert.AreEqual(f % 2, Ui.Get<ComboBox>(form, "comboBox_TimeF").SelectedIndex);
                // Day1 plus 15 minutes in the preview shows that both formats were applied to the
                // first data row.
                StringAssert.EndsWith(" => 101, " + Day1.AddMinutes(15) + ", 0.5", (string)Ui.Get<ListBox>(form, "listBox_preview").Items[1]);
                Assert.AreEqual(10, Ui.Get<NumericUpDown>(form, "numericUpDown_DSdd").Value);
                form.Close();
            }

            // a year-first date with dashes is none of them
            string bad = WriteRaw(Ui.NewFolder(), Rows(new[] { 101 }, 2, (p, k) => "0.5", "yyyy-MM-dd"));
            NEXRAD_Rain_SFWMD_to_dfs0 other = new NEXRAD_Rain_SFWMD_to_dfs0();
            CollectionAssert.Contains(Open(other, bad), "Cannot parse Date Format.");
            Assert.AreEqual(-1, Ui.Get<ComboBox>(other, "comboBox_DateF").SelectedIndex);
            other.Close();
        }

        [Test]
        public void UndefinedValuesAreZeroOrDropTheirLine()
        {
            string folder = Ui.NewFolder();
            string raw = WriteRaw(folder, Rows(new[] { 101 }, 96, (p, k) => k == 5 ? "NA" : "0.25"));
            NEXRAD_Rain_SFWMD_to_dfs0 form = new NEXRAD_Rain_SFWMD_to_dfs0();
            Open(form, raw);
            Create(form, "Daily");
            // With the checkbox on, NA counts as 0, so the day ending at Day1 + 1 sums 95 × 0.25 =
            // 23.75.
            Assert.AreEqual(95 * 0.25f, Read(folder, "101.dfs0").Values[0, 1], 1e-4);
            Ui.Get<CheckBox>(form, "checkBox_Undefined").Checked = false;
            Create(form, "Daily");
            // With the checkbox off, the NA line is dropped instead, and the sum is still 23.75.
            Assert.AreEqual(95 * 0.25f, Read(folder, "101.dfs0").Values[0, 1], 1e-4);
            form.Close();

            string log = File.ReadAllText(Path.Combine(folder, "raw.log"));
            StringAssert.Contains("Line 6 => Warning: Undefined Value replaced with Zero.", log);
            StringAssert.Contains("--Warning: 1 total Undefined Values replaced with Zero.", log);
            // Rows with 5 steps rebuilds the exact text of the NA row, which the log quotes in
            // full.
            StringAssert.Contains(Rows(new[] { 101 }, 5, (p, k) => "NA").Last() + " => Error: Line not parsed.", log);
        }
    }
}
