// Stands in for EGIS.ShapeFileLib (not served): reading a shapefile. The shapes are read by
// NetTopologySuite.IO.Esri.Shapefile, the attributes by the own DBF text reader.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Shp;
using NetTopologySuite.IO.Esri.Shp.Readers;

namespace EGIS.ShapeFileLib
{
    /// <summary>A shapefile read whole by the constructor: shapes (parts of points, Z per part) and attributes as text.</summary>
    public class ShapeFile
    {
        private readonly List<ReadOnlyCollection<PointD[]>> _shapes = new List<ReadOnlyCollection<PointD[]>>();
        private readonly List<ReadOnlyCollection<float[]>> _z = new List<ReadOnlyCollection<float[]>>();
        private readonly DbfReader _dbf;

        public ShapeFile(string shpPath)
        {
            string shp = Files.Need(shpPath);
            using (FileStream stream = File.OpenRead(shp))
            using (ShpReader reader = Shp.OpenRead(stream, null))
            {
                ShapeType = (ShapeType)(int)reader.ShapeType;
                while (reader.Read()) Add(reader.Geometry);
            }
            _dbf = new DbfReader(Path.ChangeExtension(shp, ".dbf"));
        }

        public ShapeType ShapeType { get; }

        public int RecordCount => _shapes.Count;

        public string[] GetAttributeFieldNames()
        {
            DbfFieldDesc[] fields = _dbf.DbfRecordHeader.GetFieldDescriptions();
            string[] names = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++) names[i] = fields[i].FieldName;
            return names;
        }

        /// <summary>The values of one field, one per record.</summary>
        public string[] GetRecords(int fieldIndex)
        {
            string[] values = new string[_dbf.Records.Length];
            for (int r = 0; r < values.Length; r++) values[r] = _dbf.Records[r][fieldIndex];
            return values;
        }

        /// <summary>The values of one record, one per field.</summary>
        public string[] GetAttributeFieldValues(int record)
        {
            return (string[])_dbf.Records[record].Clone();
        }

        public ReadOnlyCollection<PointD[]> GetShapeDataD(int record)
        {
            return _shapes[record];
        }

        /// <summary>Z of each point, per part (NaN in a file without Z).</summary>
        public ReadOnlyCollection<float[]> GetShapeZData(int record)
        {
            return _z[record];
        }

        /// <summary>The files were read whole and closed by the constructor.</summary>
        public void Close()
        {
        }

        /// <summary>Points and multipoints are one part; lines one part per line; polygons one per ring.</summary>
        private void Add(Geometry g)
        {
            var parts = new List<PointD[]>();
            var z = new List<float[]>();
            if (g is Point || g is MultiPoint)
            {
                AddPart(g.Coordinates, parts, z);
            }
            else
            {
                for (int n = 0; n < g.NumGeometries; n++)
                {
                    Geometry part = g.GetGeometryN(n);
                    if (part is Polygon polygon)
                    {
                        AddPart(polygon.ExteriorRing.Coordinates, parts, z);
                        foreach (LineString hole in polygon.InteriorRings) AddPart(hole.Coordinates, parts, z);
                    }
                    else AddPart(part.Coordinates, parts, z);
                }
            }
            _shapes.Add(parts.AsReadOnly());
            _z.Add(z.AsReadOnly());
        }

        private static void AddPart(Coordinate[] coordinates, List<PointD[]> parts, List<float[]> z)
        {
            var points = new PointD[coordinates.Length];
            var zs = new float[coordinates.Length];
            for (int i = 0; i < coordinates.Length; i++)
            {
                points[i] = new PointD(coordinates[i].X, coordinates[i].Y);
                zs[i] = (float)coordinates[i].Z;
            }
            parts.Add(points);
            z.Add(zs);
        }
    }
}
