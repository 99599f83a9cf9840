// Stand-in for the MIKE SDK's dfs file classes (DHI.Generic.MikeZero.DFS.dfs123: Dfs123File,
// Dfs2File, Dfs3File; DHI.Generic.MikeZero.DFS: DfsFileFactory). The stand-in's own layout, which
// reads what it writes, not files made by MIKE: the header (DfsHeader), then one record per time
// step: the step's time (double, seconds from the axis start), then each item's values (float,
// x fastest, then y, then z).
using System;
using System.Collections.Generic;
using System.IO;

namespace DHI.Generic.MikeZero.DFS
{
    public static class DfsFileFactory
    {
        /// <summary>Opens a file for reading; throws on a missing file or one of another layout.</summary>
        public static IDfsFile DfsGenericOpen(string path) => new dfs123.Dfs123File(path, false);
        public static dfs123.Dfs2File Dfs2FileOpen(string path) => new dfs123.Dfs2File(path, false);
        /// <summary>Opens for reading and for writing over the steps from the first one on.</summary>
        public static dfs123.Dfs2File Dfs2FileOpenEdit(string path) => new dfs123.Dfs2File(path, true);
        public static dfs123.Dfs3File Dfs3FileOpen(string path) => new dfs123.Dfs3File(path, false);
        public static dfs123.Dfs3File Dfs3FileOpenEdit(string path) => new dfs123.Dfs3File(path, true);
    }
}

namespace DHI.Generic.MikeZero.DFS.dfs123
{
    /// <summary>An open stand-in dfs file (dfs0, dfs2 or dfs3) with a sequential cursor that
    /// walks step 0 items 1..n, then step 1, and so on.</summary>
    public class Dfs123File : IDfsFile
    {
        /// <summary>Open handles never lock a file out of other opens, overwrites or deletes.</summary>
        internal const FileShare Share = FileShare.ReadWrite | FileShare.Delete;
        readonly string path;
        readonly DfsHeader header;
        readonly long dataStart;
        FileStream stream;
        long next;

        internal Dfs123File(string path, bool write)
        {
            this.path = path;
            stream = new FileStream(path, FileMode.Open, write ? FileAccess.ReadWrite : FileAccess.Read, Share);
            try { header = DfsHeader.Read(new BinaryReader(stream)); }
            catch { stream.Dispose(); throw; }
            dataStart = stream.Position;
            header.TimeAxis.File = this;
        }

        public IDfsFileInfo FileInfo => header;
        public IList<IDfsDynamicItemInfo> ItemInfo => header.Items;
        internal DfsSpatialAxis Axis => header.SpatialAxis;
        int ItemBytes => 4 * Axis.SizeOfData;
        long StepBytes => 8 + (long)header.Items.Count * ItemBytes;

        /// <summary>The complete steps in the file, also after Close.</summary>
        internal int StepCount => (int)(((stream?.Length ?? new FileInfo(path).Length) - dataStart) / StepBytes);

        /// <summary>The time of every step, read from the file (also after Close).</summary>
        internal double[] ReadTimes()
        {
            using (var r = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, Share)))
            {
                var times = new double[StepCount];
                for (int k = 0; k < times.Length; k++)
                {
                    r.BaseStream.Position = dataStart + k * StepBytes;
                    times[k] = r.ReadDouble();
                }
                return times;
            }
        }

        public IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex)
        {
            next = (long)timestepIndex * header.Items.Count + itemNumber - 1;
            return ReadItemTimeStepNext();
        }

        public IDfsItemData ReadItemTimeStepNext()
        {
            long step = next / header.Items.Count;
            if (step >= StepCount) return null;
            var r = new BinaryReader(stream);
            stream.Position = dataStart + step * StepBytes;
            double time = r.ReadDouble();
            stream.Position += next % header.Items.Count * ItemBytes;
            var data = new float[Axis.SizeOfData];
            Buffer.BlockCopy(r.ReadBytes(ItemBytes), 0, data, 0, ItemBytes);
            next++;
            return new DfsItemData(time, data, Axis);
        }

        public void WriteItemTimeStepNext(double time, Array data)
        {
            long step = next / header.Items.Count;
            var w = new BinaryWriter(stream);
            stream.Position = dataStart + step * StepBytes;
            if (next % header.Items.Count == 0) w.Write(header.TimeAxis.IsEquidistant() ? header.TimeAxis.StepTime(step) : time);
            stream.Position = dataStart + step * StepBytes + 8 + next % header.Items.Count * ItemBytes;
            float[] values = data as float[];
            if (values == null)
            {
                values = new float[data.Length];
                for (int k = 0; k < values.Length; k++) values[k] = Convert.ToSingle(data.GetValue(k));
            }
            var bytes = new byte[ItemBytes];
            Buffer.BlockCopy(values, 0, bytes, 0, ItemBytes);
            w.Write(bytes);
            next++;
        }

        /// <summary>Static items are not part of the stand-in; the toolbox never reaches them.</summary>
        public IDfsStaticItem ReadStaticItem(int itemNumber) => throw new NotSupportedException("The dfs stand-in has no static items.");

        /// <summary>Closes the file; FileInfo stays readable. A second Close does nothing.</summary>
        public void Close()
        {
            stream?.Dispose();
            stream = null;
        }
    }

    public class Dfs2File : Dfs123File
    {
        internal Dfs2File(string path, bool write) : base(path, write)
        {
            if (Axis.Dimension != 2) { Close(); throw new InvalidDataException("Not a dfs2 file: " + path); }
        }

        public IDfsAxisEqD2 SpatialAxis => Axis;
    }

    public class Dfs3File : Dfs123File
    {
        internal Dfs3File(string path, bool write) : base(path, write)
        {
            if (Axis.Dimension != 3) { Close(); throw new InvalidDataException("Not a dfs3 file: " + path); }
        }

        public IDfsAxisEqD3 SpatialAxis => Axis;
    }

    /// <summary>One item of one time step, also seen as a 2D or 3D grid.</summary>
    internal class DfsItemData : IDfsItemData2D<float>, IDfsItemData3D<float>
    {
        readonly float[] data;
        readonly DfsSpatialAxis axis;

        internal DfsItemData(double time, float[] data, DfsSpatialAxis axis) { Time = time; this.data = data; this.axis = axis; }

        public Array Data => data;
        public double Time { get; }

        public float[,] To2DArray()
        {
            var a = new float[axis.XCount, axis.YCount];
            for (int y = 0; y < axis.YCount; y++)
                for (int x = 0; x < axis.XCount; x++) a[x, y] = data[y * axis.XCount + x];
            return a;
        }

        public float[,,] To3DArray()
        {
            var a = new float[axis.XCount, axis.YCount, axis.ZCount];
            for (int z = 0; z < axis.ZCount; z++)
                for (int y = 0; y < axis.YCount; y++)
                    for (int x = 0; x < axis.XCount; x++) a[x, y, z] = data[(z * axis.YCount + y) * axis.XCount + x];
            return a;
        }
    }
}
