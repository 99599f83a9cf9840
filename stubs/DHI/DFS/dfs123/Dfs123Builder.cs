// Stand-in for the MIKE SDK's dfs2/dfs3 builders (DHI.Generic.MikeZero.DFS.dfs123: Dfs2Builder,
// Dfs3Builder): the dfs0 builder's header with a 2D or 3D spatial axis, in the stand-in's own layout.
using System;

namespace DHI.Generic.MikeZero.DFS.dfs123
{
    public class Dfs2Builder : DfsBuilder
    {
        Dfs2Builder(string fileTitle, string appTitle, int appVersion) : base(fileTitle, appTitle, appVersion) { }

        public static new Dfs2Builder Create(string fileTitle, string appTitle, int appVersion) => new Dfs2Builder(fileTitle, appTitle, appVersion);
        public void SetSpatialAxis(IDfsSpatialAxis axis) => Header.SpatialAxis = (DfsSpatialAxis)axis;
        /// <summary>Not kept: nothing reads custom blocks back.</summary>
        public void AddCustomBlock(IDfsCustomBlock block) { }
        public void AddDynamicItem(string name, eumQuantity quantity, DfsSimpleType type, DataValueType valueType) =>
            Header.Items.Add(new DfsItemInfo { Name = name, Quantity = quantity, SimpleType = type, ValueType = valueType });
        /// <summary>Static items are not part of the stand-in; the toolbox never reaches them.</summary>
        public void AddStaticItem(string name, eumQuantity quantity, Array data) => throw new NotSupportedException("The dfs stand-in has no static items.");
        public new Dfs2File GetFile() => new Dfs2File(FilePath, true);
    }

    public class Dfs3Builder : DfsBuilder
    {
        Dfs3Builder(string fileTitle, string appTitle, int appVersion) : base(fileTitle, appTitle, appVersion) { }

        public static new Dfs3Builder Create(string fileTitle, string appTitle, int appVersion) => new Dfs3Builder(fileTitle, appTitle, appVersion);
        public void SetSpatialAxis(IDfsSpatialAxis axis) => Header.SpatialAxis = (DfsSpatialAxis)axis;
        public void AddDynamicItem(string name, eumQuantity quantity, DfsSimpleType type, DataValueType valueType) =>
            Header.Items.Add(new DfsItemInfo { Name = name, Quantity = quantity, SimpleType = type, ValueType = valueType });
        /// <summary>Static items are not part of the stand-in; the toolbox never reaches them.</summary>
        public void AddStaticItem(string name, eumQuantity quantity, Array data) => throw new NotSupportedException("The dfs stand-in has no static items.");
        public new Dfs3File GetFile() => new Dfs3File(FilePath, true);
    }
}
