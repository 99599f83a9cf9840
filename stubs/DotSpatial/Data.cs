// Stands in for DotSpatial.Data (not served): point feature sets with their attribute table,
// opened from and saved to shapefiles through NetTopologySuite.IO.Esri.Shapefile, reprojected
// through ProjNET.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using DotSpatial.Topology;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using ProjNet.CoordinateSystems.Transformations;
using Nts = NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    public enum FeatureType { Unspecified, Point, Line, Polygon, MultiPoint }

    public enum CoordinateType { Regular, M, Z }

    public interface IFeature
    {
        IList<Coordinate> Coordinates { get; }
        DataRow DataRow { get; }
    }

    public interface IFeatureSet
    {
        ProjectionInfo Projection { get; }
        FeatureType FeatureType { get; }
        DataTable DataTable { get; }
        bool CanReproject { get; }
        int NumRows();
        IFeature GetFeature(int index);
        void Reproject(ProjectionInfo target);
    }

    internal class Feature : IFeature
    {
        internal Feature(IList<Coordinate> coordinates, DataRow row)
        {
            Coordinates = coordinates;
            DataRow = row;
        }

        public IList<Coordinate> Coordinates { get; }
        public DataRow DataRow { get; }
    }

    /// <summary>Features in file order; feature i is row i of DataTable.</summary>
    public class FeatureSet : IFeatureSet
    {
        private readonly List<Feature> _features = new List<Feature>();

        public FeatureSet(FeatureType featureType)
        {
            FeatureType = featureType;
        }

        public ProjectionInfo Projection { get; private set; } = new ProjectionInfo("", null);
        public FeatureType FeatureType { get; private set; }
        public CoordinateType CoordinateType { get; set; }
        public DataTable DataTable { get; } = new DataTable();

        /// <summary>True when the projection is known to ProjNET.</summary>
        public bool CanReproject => Projection.System != null;

        public int NumRows()
        {
            return _features.Count;
        }

        public IFeature GetFeature(int index)
        {
            return _features[index];
        }

        /// <summary>Adds the point as a feature with a new, empty row of DataTable.</summary>
        public IFeature AddFeature(Topology.Point point)
        {
            DataRow row = DataTable.NewRow();
            DataTable.Rows.Add(row);
            var feature = new Feature(new List<Coordinate> { point.Coordinate }, row);
            _features.Add(feature);
            return feature;
        }

        /// <summary>Transforms every coordinate in place from Projection to target, which becomes Projection.</summary>
        public void Reproject(ProjectionInfo target)
        {
            var transform = new CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(Projection.System, target.System).MathTransform;
            foreach (Feature f in _features)
                foreach (Coordinate c in f.Coordinates)
                    transform.Transform(ref c.X, ref c.Y);
            Projection = target;
        }

        /// <summary>
        /// Opens a shapefile with its .dbf (one column per field, typed from the field) and .prj;
        /// siblings are found whatever the case of their extension.
        /// </summary>
        public static IFeatureSet Open(string shpPath)
        {
            string shp = EGIS.ShapeFileLib.Files.Need(shpPath);
            var fs = new FeatureSet(FeatureType.Unspecified);
            using (FileStream shpStream = File.OpenRead(shp))
            using (FileStream dbfStream = File.OpenRead(EGIS.ShapeFileLib.Files.Need(Path.ChangeExtension(shp, ".dbf"))))
            using (ShapefileReader reader = Shapefile.OpenRead(shpStream, dbfStream))
            {
                fs.FeatureType = Kind(reader.ShapeType);
                fs.CoordinateType = reader.ShapeType.HasZ() ? CoordinateType.Z
                    : reader.ShapeType.HasM() ? CoordinateType.M : CoordinateType.Regular;
                foreach (DbfField field in reader.Fields) fs.DataTable.Columns.Add(field.Name, ColumnType(field));
                while (reader.Read())
                {
                    DataRow row = fs.DataTable.NewRow();
                    for (int j = 0; j < reader.Fields.Count; j++) row[j] = reader.Fields[j].Value ?? DBNull.Value;
                    fs.DataTable.Rows.Add(row);
                    var coordinates = reader.Geometry.Coordinates.Select(c => new Coordinate(c.X, c.Y, c.Z)).ToList();
                    fs._features.Add(new Feature(coordinates, row));
                }
            }
            fs.Projection = ProjectionInfo.Read(EGIS.ShapeFileLib.Files.Find(Path.ChangeExtension(shp, ".prj")));
            return fs;
        }

        /// <summary>
        /// Saves a point feature set as a Point (PointZ with CoordinateType.Z) shapefile, its
        /// DataTable as the .dbf and its projection, if any, as the .prj.
        /// </summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            fileName = EGIS.ShapeFileLib.Files.Normalise(fileName);
            // Only point sets are saved here: any other feature type throws NotSupportedException,
            // whereas DotSpatial's FeatureSet also saves line and polygon sets as shapefiles.
            if (FeatureType != FeatureType.Point) throw new NotSupportedException("Only point feature sets are saved.");
            if (!overwrite && File.Exists(fileName)) throw new IOException("File exists: " + fileName);
            // The served writer's PointZM is the shape type 11, PointZ.
            var options = new ShapefileWriterOptions(CoordinateType == CoordinateType.Z ? ShapeType.PointZM : ShapeType.Point);
            foreach (DataColumn column in DataTable.Columns)
            {
                if (column.DataType == typeof(string))
                    options.AddCharacterField(column.ColumnName, Math.Max(1, DataTable.Rows.Cast<DataRow>()
                        .Select(r => r[column].ToString().Length).DefaultIfEmpty(0).Max()));
                else options.AddField(column.ColumnName, column.DataType);
            }
            if (Projection.ToEsriString().Length > 0) options.Projection = Projection.ToEsriString();
            using (ShapefileWriter writer = Shapefile.OpenWrite(fileName, options))
            {
                foreach (Feature f in _features)
                {
                    Coordinate c = f.Coordinates[0];
                    writer.Geometry = new Nts.Point(CoordinateType == CoordinateType.Z
                        ? new Nts.CoordinateZ(c.X, c.Y, c.Z) : new Nts.Coordinate(c.X, c.Y));
                    for (int j = 0; j < DataTable.Columns.Count; j++)
                        writer.Fields[j].Value = f.DataRow.IsNull(j) ? null : f.DataRow[j];
                    writer.Write();
                }
            }
        }

        private static FeatureType Kind(ShapeType type)
        {
            switch (type)
            {
                case ShapeType.Point: case ShapeType.PointM: case ShapeType.PointZM: return FeatureType.Point;
                case ShapeType.MultiPoint: case ShapeType.MultiPointM: case ShapeType.MultiPointZM: return FeatureType.MultiPoint;
                case ShapeType.PolyLine: case ShapeType.PolyLineM: case ShapeType.PolyLineZM: return FeatureType.Line;
                case ShapeType.Polygon: case ShapeType.PolygonM: case ShapeType.PolygonZM: return FeatureType.Polygon;
                default: return FeatureType.Unspecified;
            }
        }

        /// <summary>C → string, N without decimals → int or long, N/F with decimals → double, L → bool, D → DateTime.</summary>
        private static Type ColumnType(DbfField field)
        {
            switch (field)
            {
                case DbfNumericInt32Field _: return typeof(int);
                case DbfNumericInt64Field _: return typeof(long);
                case DbfNumericDoubleField _: case DbfNumericDecimalField _: case DbfFloatField _: return typeof(double);
                case DbfLogicalField _: return typeof(bool);
                case DbfDateField _: return typeof(DateTime);
                default: return typeof(string);
            }
        }
    }
}
