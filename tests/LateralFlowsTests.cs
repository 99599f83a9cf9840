using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class LateralFlowsTests
    {
        const float ND = -1e-35f;
        static readonly DateTime Day1 = new DateTime(2021, 3, 1);

        /// <summary>A daily dfs3 of the items through DFS3_2016r, or with nZ 0 a dfs2 through DFS2_2016r,
        /// nX x nY cells of 10 m; v(item, t, x, y, z) per cell.</summary>
        static string Grid(string folder, string name, string[] items, int nT, int nZ, Func<int, int, int, int, int, float> v, int nX = 4, int nY = 4)
        {
            DFS3_2016r d3 = new DFS3_2016r { FilePath = folder, FileName = name, nX = nX, nY = nY, nZ = Math.Max(nZ, 1), dX = 10, dY = 10, dZ = 1,
                nT = nT, dT = 86400, T = Enumerable.Range(0, nT).Select(k => Day1.AddDays(k)).ToArray(), ProjName = "NON-UTM",
                NoDataValue = ND, nI = items.Length, NameI = items, QuantityI = items.Select(i => new eumQuantity()).ToArray() };
            DFS2_2016r d2 = new DFS2_2016r();
            d2.Copy(d3);
            Assert.IsTrue(nZ == 0 ? d2.CreateEmptyFile("test", "test", 0, true, true) : d3.CreateEmptyFile("test", "test", 0, true, true));
            for (int t = 0; t < nT; t++)
                for (int i = 0; i < items.Length; i++)
                {
                    d2.kT = d3.kT = t;
                    d2.kI = d3.kI = i;
                    d2.Values = new float[nY, nX];
                    d3.Values3 = new float[d3.nZ, nY, nX];
                    for (int z = 0; z < d3.nZ; z++)
                        for (int y = 0; y < nY; y++)
                            for (int x = 0; x < nX; x++) d2.Values[y, x] = d3.Values3[z, y, x] = v(i, t, x, y, z);
                    if (nZ == 0) d2.WriteMatrix(true, 0);
                    else d3.WriteMatrix(true, 0);
                }
            d2.Close();
            d3.Close();
            return Path.Combine(folder, name);
        }

        /// <summary>Area 2 is the north-east 2x2 block, area 1 the rest.</summary>
        static string Codes(string folder)
        {
            return Grid(folder, "codes.dfs2", new[] { "Codes" }, 1, 0, (i, t, x, y, z) => x >= 2 && y >= 2 ? 2 : 1);
        }

        /// <summary>Flows at the faces between the areas, all others 100: x faces of cells (1, 2) and
        /// (1, 3), y faces of cells (2, 1) and (3, 1); the last is NoData after the first step.</summary>
        static float Flow(int item, int t, int x, int y, int f)
        {
            if (item == 0 && x == 1 && y == 2) return f * (t + 1);
            if (item == 0 && x == 1 && y == 3) return -0.5f * f * (t + 1);
            if (item == 1 && y == 1 && x == 2) return 2 * f * (t + 1);
            if (item == 1 && y == 1 && x == 3) return t == 0 ? -3 * f : ND;
            return 100;
        }

        /// <summary>Chooses the model, both files through their dialogs and the period, as a user does,
        /// and computes; gives the texts of the message boxes shown.</summary>
        static string[] Run(string result, string codes, string model, int kStart = -1, int kEnd = -1)
        {
            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../stubs/bin"));
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs))
                Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            FormLateralFlows form = new FormLateralFlows();
            using (Dialogs d = new Dialogs())
            {
                Ui.Get<RadioButton>(form, model).Checked = true;
                d.FileName = result;
                Ui.Call(form, "button_RFileIn_Click", null, null);
                d.FileName = codes;
                Ui.Call(form, "button_GFileIn_Click", null, null);
                if (kEnd >= 0) Ui.Get<ComboBox>(form, "comboBox_eDate").SelectedIndex = kEnd;
                if (kStart >= 0) Ui.Get<ComboBox>(form, "comboBox_sDate").SelectedIndex = kStart;
                Ui.Call(form, "button_Execute_Click", null, null);
                form.Close();
                return d.Texts.ToArray();
            }
        }

        static string[] Csv(string result)
        {
            return File.ReadAllLines(result + "_LateralFlows_in_cms.csv");
        }

        static string Row(int day, params string[] values)
        {
            return Day1.AddDays(day).ToString(System.Globalization.CultureInfo.CurrentCulture) + "," + string.Join(",", values);
        }

        /// <summary>The items of the written dfs0, [item][step], and the file read.</summary>
        static float[][] Dfs0(string result, out DFS0_2019r dfs)
        {
            dfs = new DFS0_2019r(Path.GetDirectoryName(result), Path.GetFileName(result) + "_LateralFlows.dfs0", false);
            dfs.ReadMatrix();
            dfs.Close();
            float[,] v = dfs.Values;
            return Enumerable.Range(0, dfs.nI).Select(i => Enumerable.Range(0, v.GetLength(1)).Select(t => v[i, t]).ToArray()).ToArray();
        }

        [Test]
        public void OverlandFlowsSummedAcrossTheBoundaryInBothDirections()
        {
            string folder = Ui.NewFolder();
            string result = Grid(folder, "model_overland.dfs2", new[] { "overland flow in x-direction", "overland flow in y-direction" },
                2, 0, (i, t, x, y, z) => Flow(i, t, x, y, 1));
            Assert.IsEmpty(Run(result, Codes(folder), "radioButton_SW"));

            // step 1: 1 + 2 from 1 to 2, 0.5 + 3 back; step 2: 2 + 4 and 1 (the NoData flow left out)
            Assert.AreEqual(new[] { "Date,1->2,2->1", Row(0, "3", "3.5"), Row(1, "6", "1") }, Csv(result));
            DFS0_2019r dfs;
            Assert.AreEqual(new[] { new[] { 3f, 6f }, new[] { 3.5f, 1f } }, Dfs0(result, out dfs));
            Assert.AreEqual(new[] { Day1, Day1.AddDays(1) }, dfs.T);
            Assert.AreEqual(new[] { "1->2", "2->1" }, dfs.NameI);
            Assert.AreEqual("Discharge", dfs.QuantityI[0].ItemDescription);
        }

        [Test]
        public void SaturatedZoneFlowsPerLayer()
        {
            string folder = Ui.NewFolder();
            string result = Grid(folder, "model_3DSZflow.dfs3", new[] { "groundwater flow in x-direction", "groundwater flow in y-direction" },
                2, 2, (i, t, x, y, z) => Flow(i, t, x, y, 10 * z + 1));
            Assert.IsEmpty(Run(result, Codes(folder), "radioButton_SZ"));

            Assert.AreEqual(new[] { "Date,1->2(SZ0),2->1(SZ0),1->2(SZ1),2->1(SZ1)",
                Row(0, "3", "3.5", "33", "38.5"), Row(1, "6", "1", "66", "11") }, Csv(result));
            // the trial dfs0 keeps the first two items
            DFS0_2019r dfs;
            Assert.AreEqual(new[] { new[] { 3f, 6f }, new[] { 3.5f, 1f }, new[] { ND, ND }, new[] { ND, ND } }, Dfs0(result, out dfs));
        }

        [Test]
        public void Mike21FluxesTimesTheCellSizeOnlyTheFirstPairOnTrial()
        {
            // areas 1 west, 2 south-east, 3 north-east; P flux 0.5, Q flux 0.25 m3/s/m everywhere
            string folder = Ui.NewFolder();
            string result = Grid(folder, "m21.dfs2", new[] { "P Flux", "Q Flux" }, 2, 0, (i, t, x, y, z) => i == 0 ? 0.5f : 0.25f);
            string codes = Grid(folder, "areas.dfs2", new[] { "Codes" }, 1, 0, (i, t, x, y, z) => x < 2 ? 1 : y < 2 ? 2 : 3);
            Assert.AreEqual(new[] { "Only the flow between the first pairs of codes was saved." }, Run(result, codes, "radioButton_MIKE21"));

            // two x faces of 10 m between 1 and 2
            Assert.AreEqual(new[] { "Date,1->2,2->1,1->3,3->1,2->3,3->2", Row(0, "10", "0", "", "", "", ""), Row(1, "10", "0", "", "", "", "") }, Csv(result));
        }

        [Test]
        public void WideGridWithMorePairsThanRowsSquared()
        {
            // codes 1 2 3 4 5 on the south row, 2 3 4 5 1 on the north row: five pairs on a 5 x 2 grid;
            // flows of 1 in x and 2 in y everywhere
            string folder = Ui.NewFolder();
            string result = Grid(folder, "wide_overland.dfs2", new[] { "overland flow in x-direction", "overland flow in y-direction" },
                1, 0, (i, t, x, y, z) => i + 1, 5, 2);
            string codes = Grid(folder, "wide_codes.dfs2", new[] { "Codes" }, 1, 0, (i, t, x, y, z) => (x + y) % 5 + 1, 5, 2);
            Assert.AreEqual(new[] { "Only the flow between the first pairs of codes was saved." }, Run(result, codes, "radioButton_SW"));

            // 1->2: the x face east of the south-west cell and the y face north of it
            Assert.AreEqual(new[] { "Date,1->2,2->1,1->5,5->1,2->3,3->2,3->4,4->3,4->5,5->4", Row(0, "3", "0", "", "", "", "", "", "", "", "") }, Csv(result));
        }

        [Test]
        public void PeriodShorterThanTheFile()
        {
            string folder = Ui.NewFolder();
            string result = Grid(folder, "model_overland.dfs2", new[] { "overland flow in x-direction", "overland flow in y-direction" },
                4, 0, (i, t, x, y, z) => Flow(i, t, x, y, 1));
            Assert.IsEmpty(Run(result, Codes(folder), "radioButton_SW", 1, 2));

            Assert.AreEqual(new[] { "Date,1->2,2->1", Row(1, "6", "1"), Row(2, "9", "1.5") }, Csv(result));
            DFS0_2019r dfs;
            Assert.AreEqual(new[] { new[] { 6f, 9f }, new[] { 1f, 1.5f } }, Dfs0(result, out dfs));
            Assert.AreEqual(new[] { Day1.AddDays(1), Day1.AddDays(2) }, dfs.T);
        }
    }
}
