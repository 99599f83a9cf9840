// Stand-in for the MIKE SDK's dfs builders (DHI.Generic.MikeZero.DFS: DfsBuilder,
// DfsDynamicItemBuilder): they gather a header and write it as the start of a new file in the
// stand-in's own layout (DfsHeader); the file returned by GetFile takes the data.
using System.Collections.Generic;
using System.IO;
using DHI.Generic.MikeZero.DFS.dfs123;

namespace DHI.Generic.MikeZero.DFS
{
    /// <summary>Builds a dfs0 file: Create, Set..., AddDynamicItem per item, CreateFile, GetFile.</summary>
    public class DfsBuilder
    {
        internal readonly DfsHeader Header = new DfsHeader();
        internal string FilePath;

        protected DfsBuilder(string fileTitle, string appTitle, int appVersion)
        {
            Header.FileTitle = fileTitle ?? "";
            Header.AppTitle = appTitle ?? "";
            Header.AppVersion = appVersion;
        }

        public static DfsBuilder Create(string fileTitle, string appTitle, int appVersion) => new DfsBuilder(fileTitle, appTitle, appVersion);

        public void SetDataType(int dataType) => Header.DataType = dataType;
        public double DeleteValueDouble { set => Header.DeleteValueDouble = value; }
        public float DeleteValueFloat { set => Header.DeleteValueFloat = value; }
        public void SetGeographicalProjection(IDfsProjection projection) => Header.Projection = (DfsProjection)projection;
        public void SetTemporalAxis(IDfsTemporalAxis axis) => Header.TimeAxis = (DfsTemporalAxis)axis;
        /// <summary>Not kept: nothing reads item statistics back.</summary>
        public void SetItemStatisticsType(StatType type) { }
        public DfsDynamicItemBuilder CreateDynamicItemBuilder() => new DfsDynamicItemBuilder();
        /// <summary>An item from an item builder or from another file's ItemInfo.</summary>
        public void AddDynamicItem(IDfsDynamicItemInfo item) => Header.Items.Add(item);

        /// <summary>Creates (or overwrites) the file with its header.</summary>
        public void CreateFile(string path)
        {
            FilePath = path;
            using (var w = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write, Dfs123File.Share))) Header.Write(w);
        }

        /// <summary>The created file, open for WriteItemTimeStepNext.</summary>
        public IDfsFile GetFile() => new Dfs123File(FilePath, true);
    }

    public class DfsDynamicItemBuilder
    {
        readonly DfsItemInfo item = new DfsItemInfo();

        public void Set(string name, eumQuantity quantity, DfsSimpleType type) { item.Name = name; item.Quantity = quantity; item.SimpleType = type; }
        public void SetValueType(DataValueType valueType) => item.ValueType = valueType;
        /// <summary>Not kept: a file's items share its spatial axis (eqD0 for dfs0).</summary>
        public void SetAxis(IDfsSpatialAxis axis) { }
        /// <summary>Not kept: nothing reads reference coordinates back.</summary>
        public void SetReferenceCoordinates(float x, float y, float z) { }
        public IDfsDynamicItemInfo GetDynamicItemInfo() => item;
    }

    internal class DfsItemInfo : IDfsDynamicItemInfo
    {
        public string Name { get; set; }
        public eumQuantity Quantity { get; set; }
        public DataValueType ValueType { get; set; }
        public DfsSimpleType SimpleType { get; set; }
    }

    /// <summary>
    /// The header at the start of a stand-in dfs file: a mark, titles, data type, delete values,
    /// projection, time axis, spatial axis and the items (name, item and unit codes, data type,
    /// value type). One record per time step follows it (see Dfs123File).
    /// </summary>
    internal class DfsHeader : IDfsFileInfo
    {
        const string Mark = "EvnoMex dfs stand-in 1";
        public string FileTitle { get; set; }
        public string AppTitle;
        public int AppVersion;
        public int DataType { get; set; }
        public float DeleteValueFloat { get; set; } = -1e-35f;
        public double DeleteValueDouble { get; set; } = -1e-255;
        public DfsProjection Projection = new DfsProjection(ProjectionType.Undefined, "", 0, 0, 0);
        public DfsTemporalAxis TimeAxis;
        public DfsSpatialAxis SpatialAxis = (DfsSpatialAxis)new DfsFactory().CreateAxisEqD0();
        public readonly List<IDfsDynamicItemInfo> Items = new List<IDfsDynamicItemInfo>();
        IDfsTemporalAxis IDfsFileInfo.TimeAxis => TimeAxis;
        IDfsProjection IDfsFileInfo.Projection => Projection;

        internal void Write(BinaryWriter w)
        {
            w.Write(Mark); w.Write(FileTitle); w.Write(AppTitle); w.Write(AppVersion); w.Write(DataType);
            w.Write(DeleteValueFloat); w.Write(DeleteValueDouble);
            Projection.Write(w); TimeAxis.Write(w); SpatialAxis.Write(w);
            w.Write(Items.Count);
            foreach (DfsItemInfo item in Items)
            {
                w.Write(item.Name); w.Write(item.Quantity.ItemInt); w.Write(item.Quantity.UnitInt);
                w.Write((int)item.SimpleType); w.Write((int)item.ValueType);
            }
        }

        /// <summary>Reads a header; throws on a file that is not a stand-in dfs file.</summary>
        internal static DfsHeader Read(BinaryReader r)
        {
            if (r.ReadString() != Mark) throw new InvalidDataException("Not a dfs file of the stand-in layout.");
            var h = new DfsHeader { FileTitle = r.ReadString(), AppTitle = r.ReadString(), AppVersion = r.ReadInt32(), DataType = r.ReadInt32(),
                DeleteValueFloat = r.ReadSingle(), DeleteValueDouble = r.ReadDouble(),
                Projection = DfsProjection.Read(r), TimeAxis = DfsTemporalAxis.Read(r), SpatialAxis = DfsSpatialAxis.Read(r) };
            for (int n = r.ReadInt32(); n > 0; n--)
                h.Items.Add(new DfsItemInfo { Name = r.ReadString(), Quantity = new eumQuantity { ItemInt = r.ReadInt32(), UnitInt = r.ReadInt32() },
                    SimpleType = (DfsSimpleType)r.ReadInt32(), ValueType = (DataValueType)r.ReadInt32() });
            return h;
        }
    }
}
