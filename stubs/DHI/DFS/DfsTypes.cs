// Stand-in for the MIKE SDK's dfs types (DHI.Generic.MikeZero.DFS): the enums and interfaces the
// toolbox uses to build, write and read dfs0/dfs2/dfs3 files in the stand-in's own layout.
using System;
using System.Collections.Generic;

namespace DHI.Generic.MikeZero.DFS
{
    public enum DataValueType { Instantaneous, StepAccumulated, MeanStepBackward }

    /// <summary>Item data types; every item the toolbox writes is float.</summary>
    public enum DfsSimpleType { Float }

    /// <summary>Accepted by the builder and not kept: nothing reads it back.</summary>
    public enum StatType { RegularStat, RegularStatistics, LargeStat }

    public enum TimeAxisType { CalendarEquidistant, CalendarNonEquidistant, TimeEquidistant, TimeNonEquidistant }

    /// <summary>Undefined, or a projection text with a geographic origin and orientation.</summary>
    public enum ProjectionType { Undefined, Projection }

    /// <summary>A dfs0 file opened for reading or writing.</summary>
    public interface IDfsFile
    {
        IDfsFileInfo FileInfo { get; }
        IList<IDfsDynamicItemInfo> ItemInfo { get; }
        /// <summary>One item (1-based) of one time step (0-based); null past the last step.</summary>
        IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex);
        /// <summary>The next item in file order: step 0 items 1..n, step 1, ...; null past the end.</summary>
        IDfsItemData ReadItemTimeStepNext();
        /// <summary>Writes the next item in file order. The time (seconds from the axis start) is kept
        /// on non-equidistant axes only; equidistant ones take it from the step index.</summary>
        void WriteItemTimeStepNext(double time, Array data);
        void Close();
    }

    /// <summary>The file header; stays readable after the file is closed.</summary>
    public interface IDfsFileInfo
    {
        int DataType { get; }
        string FileTitle { get; }
        IDfsTemporalAxis TimeAxis { get; }
        IDfsProjection Projection { get; }
        float DeleteValueFloat { get; }
        double DeleteValueDouble { get; }
    }

    public interface IDfsTemporalAxis
    {
        int NumberOfTimeSteps { get; }
        double StartTimeOffset { get; }
        /// <summary>The step; 0 on non-equidistant axes.</summary>
        double TimeStepInSeconds();
        double TimeSpanInSeconds();
        /// <summary>A new array with the date of every step (time axes count from 1 January 0001).</summary>
        DateTime[] GetDateTimes();
        bool IsEquidistant();
        TimeAxisType TimeAxisType { get; }
        eumUnit TimeUnit { get; }
    }

    public interface IDfsProjection
    {
        ProjectionType Type { get; }
        string WKTString { get; }
        double Longitude { get; }
        double Latitude { get; }
        double Orientation { get; }
    }

    public interface IDfsSpatialAxis
    {
        string AxisType { get; }
        eumUnit AxisUnit { get; }
        int Dimension { get; }
        /// <summary>Values per item and time step.</summary>
        int SizeOfData { get; }
    }

    public interface IDfsAxisEqD2 : IDfsSpatialAxis
    {
        int XCount { get; }
        int YCount { get; }
        double X0 { get; }
        double Y0 { get; }
        double Dx { get; }
        double Dy { get; }
    }

    public interface IDfsAxisEqD3 : IDfsAxisEqD2
    {
        int ZCount { get; }
        double Z0 { get; }
        double Dz { get; }
    }

    public interface IDfsDynamicItemInfo
    {
        string Name { get; }
        eumQuantity Quantity { get; }
        DataValueType ValueType { get; }
    }

    /// <summary>Static items are not part of the stand-in; the toolbox never reaches them.</summary>
    public interface IDfsStaticItem
    {
        string Name { get; }
        eumQuantity Quantity { get; }
        Array Data { get; }
    }

    /// <summary>Accepted by the dfs2 builder and not kept: nothing reads it back.</summary>
    public interface IDfsCustomBlock { }

    /// <summary>One item of one time step: the values (x fastest, then y, then z) and the time in
    /// seconds from the axis start.</summary>
    public interface IDfsItemData
    {
        Array Data { get; }
        double Time { get; }
    }

    public interface IDfsItemData2D<T> : IDfsItemData
    {
        /// <summary>The values indexed [x, y].</summary>
        T[,] To2DArray();
    }

    public interface IDfsItemData3D<T> : IDfsItemData
    {
        /// <summary>The values indexed [x, y, z].</summary>
        T[,,] To3DArray();
    }
}
