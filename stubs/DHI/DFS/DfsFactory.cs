// Stand-in for the MIKE SDK's DfsFactory (DHI.Generic.MikeZero.DFS): the projection, time axis
// and spatial axis values a dfs builder takes, and their header parts.
using System;
using System.IO;
using System.Linq;
using DHI.Generic.MikeZero.DFS.dfs123;

namespace DHI.Generic.MikeZero.DFS
{
    public class DfsFactory
    {
        public IDfsProjection CreateProjectionUndefined() => new DfsProjection(ProjectionType.Undefined, "", 0, 0, 0);

        public IDfsProjection CreateProjectionGeoOrigin(string wkt, double lon, double lat, double orientation) =>
            new DfsProjection(ProjectionType.Projection, wkt ?? "", lon, lat, orientation);

        public IDfsTemporalAxis CreateTemporalEqCalendarAxis(eumUnit unit, DateTime start, double startOffset, double step) =>
            new DfsTemporalAxis(TimeAxisType.CalendarEquidistant, unit, start, startOffset, step);

        public IDfsTemporalAxis CreateTemporalNonEqCalendarAxis(eumUnit unit, DateTime start) =>
            new DfsTemporalAxis(TimeAxisType.CalendarNonEquidistant, unit, start, 0, 0);

        public IDfsTemporalAxis CreateTemporalEqTimeAxis(eumUnit unit, double startOffset, double step) =>
            new DfsTemporalAxis(TimeAxisType.TimeEquidistant, unit, DateTime.MinValue, startOffset, step);

        public IDfsTemporalAxis CreateTemporalNonEqTimeAxis(eumUnit unit) =>
            new DfsTemporalAxis(TimeAxisType.TimeNonEquidistant, unit, DateTime.MinValue, 0, 0);

        public IDfsSpatialAxis CreateAxisEqD0() => new DfsSpatialAxis(0, eumUnit.eumUmeter, 1, 0, 0, 1, 0, 0, 1, 0, 0);

        public IDfsAxisEqD2 CreateAxisEqD2(eumUnit unit, int nX, double x0, double dx, int nY, double y0, double dy) =>
            new DfsSpatialAxis(2, unit, nX, x0, dx, nY, y0, dy, 1, 0, 0);

        public IDfsAxisEqD3 CreateAxisEqD3(eumUnit unit, int nX, double x0, double dx, int nY, double y0, double dy, int nZ, double z0, double dz) =>
            new DfsSpatialAxis(3, unit, nX, x0, dx, nY, y0, dy, nZ, z0, dz);

        /// <summary>
        /// The name and values are ignored here and an empty block comes back. The SDK's factory
        /// makes a block that holds them.
        /// </summary>
        public IDfsCustomBlock CreateCustomBlock(string name, float[] values) => new DfsCustomBlock();
    }

    internal class DfsCustomBlock : IDfsCustomBlock { }

    internal class DfsProjection : IDfsProjection
    {
        public DfsProjection(ProjectionType type, string wkt, double lon, double lat, double orientation)
        {
            Type = type; WKTString = wkt; Longitude = lon; Latitude = lat; Orientation = orientation;
        }

        public ProjectionType Type { get; }
        public string WKTString { get; }
        public double Longitude { get; }
        public double Latitude { get; }
        public double Orientation { get; }

        internal void Write(BinaryWriter w) { w.Write((int)Type); w.Write(WKTString); w.Write(Longitude); w.Write(Latitude); w.Write(Orientation); }

        internal static DfsProjection Read(BinaryReader r) =>
            new DfsProjection((ProjectionType)r.ReadInt32(), r.ReadString(), r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
    }

    /// <summary>A time axis in seconds; once read from a file it counts that file's steps.</summary>
    internal class DfsTemporalAxis : IDfsTemporalAxis
    {
        readonly DateTime start;
        readonly double step;
        internal Dfs123File File;

        public DfsTemporalAxis(TimeAxisType type, eumUnit unit, DateTime start, double startOffset, double step)
        {
            TimeAxisType = type; TimeUnit = unit; this.start = start; StartTimeOffset = startOffset; this.step = step;
        }

        public TimeAxisType TimeAxisType { get; }
        public eumUnit TimeUnit { get; }
        public double StartTimeOffset { get; }
        public int NumberOfTimeSteps => File == null ? 0 : File.StepCount;
        public bool IsEquidistant() => TimeAxisType == TimeAxisType.CalendarEquidistant || TimeAxisType == TimeAxisType.TimeEquidistant;
        /// <summary>
        /// The step is returned as it was passed, whatever TimeUnit is. The SDK converts the axis
        /// step to seconds from its time unit.
        /// </summary>
        public double TimeStepInSeconds() => IsEquidistant() ? step : 0;

        public double TimeSpanInSeconds()
        {
            double[] t = Times();
            return t.Length == 0 ? 0 : t[t.Length - 1] - t[0];
        }

        public DateTime[] GetDateTimes() => Times().Select(t => start.AddSeconds(t - StartTimeOffset)).ToArray();

        /// <summary>The time of a step of an equidistant axis, seconds from the axis start.</summary>
        internal double StepTime(long index) => StartTimeOffset + index * step;

        /// <summary>The time of every step, seconds from the axis start.</summary>
        double[] Times() => IsEquidistant()
            ? Enumerable.Range(0, NumberOfTimeSteps).Select(k => StepTime(k)).ToArray()
            : File.ReadTimes();

        internal void Write(BinaryWriter w) { w.Write((int)TimeAxisType); w.Write((int)TimeUnit); w.Write(start.Ticks); w.Write(StartTimeOffset); w.Write(step); }

        internal static DfsTemporalAxis Read(BinaryReader r) =>
            new DfsTemporalAxis((TimeAxisType)r.ReadInt32(), (eumUnit)r.ReadInt32(), new DateTime(r.ReadInt64()), r.ReadDouble(), r.ReadDouble());
    }

    /// <summary>An equidistant axis of 0, 2 or 3 dimensions; unused dimensions count 1.</summary>
    internal class DfsSpatialAxis : IDfsAxisEqD3
    {
        public DfsSpatialAxis(int dimension, eumUnit unit, int nX, double x0, double dx, int nY, double y0, double dy, int nZ, double z0, double dz)
        {
            Dimension = dimension; AxisUnit = unit;
            XCount = nX; X0 = x0; Dx = dx; YCount = nY; Y0 = y0; Dy = dy; ZCount = nZ; Z0 = z0; Dz = dz;
        }

        public string AxisType => "EqD" + Dimension;
        public eumUnit AxisUnit { get; }
        public int Dimension { get; }
        public int SizeOfData => XCount * YCount * ZCount;
        public int XCount { get; }
        public int YCount { get; }
        public int ZCount { get; }
        public double X0 { get; }
        public double Y0 { get; }
        public double Z0 { get; }
        public double Dx { get; }
        public double Dy { get; }
        public double Dz { get; }

        internal void Write(BinaryWriter w)
        {
            w.Write(Dimension); w.Write((int)AxisUnit);
            w.Write(XCount); w.Write(X0); w.Write(Dx); w.Write(YCount); w.Write(Y0); w.Write(Dy); w.Write(ZCount); w.Write(Z0); w.Write(Dz);
        }

        internal static DfsSpatialAxis Read(BinaryReader r) =>
            new DfsSpatialAxis(r.ReadInt32(), (eumUnit)r.ReadInt32(), r.ReadInt32(), r.ReadDouble(), r.ReadDouble(),
                r.ReadInt32(), r.ReadDouble(), r.ReadDouble(), r.ReadInt32(), r.ReadDouble(), r.ReadDouble());
    }
}
