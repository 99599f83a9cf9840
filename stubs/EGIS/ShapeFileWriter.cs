// Stands in for EGIS.ShapeFileLib (not served): writing a shapefile. The shapes (.shp, .shx) are
// written by NetTopologySuite.IO.Esri.Shapefile, the attributes (.dbf) by the own DBF text writer.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Shp.Writers;
using Esri = NetTopologySuite.IO.Esri;

namespace EGIS.ShapeFileLib
{
    /// <summary>
    /// Writes baseDir/name.shp, .shx and .dbf (the callers write or copy the .prj themselves).
    /// Point, PolyLine and Polygon files, the types the tools write.
    /// </summary>
    public class ShapeFileWriter
    {
        private static readonly GeometryFactory Factory = new GeometryFactory();
        private readonly ShapeType _type;
        private readonly FileStream _shp, _shx;
        private readonly IDisposable _shpWriter;
        private readonly Action<Geometry> _write;
        private readonly DbfWriter _dbf;

        private ShapeFileWriter(string basePath, ShapeType type, DbfFieldDesc[] fields)
        {
            _type = type;
            _shp = new FileStream(basePath + ".shp", FileMode.Create, FileAccess.ReadWrite);
            _shx = new FileStream(basePath + ".shx", FileMode.Create, FileAccess.ReadWrite);
            switch (type)
            {
                case ShapeType.Point:
                    var points = new ShpPointWriter(_shp, _shx, Esri.ShapeType.Point);
                    _write = g => points.Write((Point)g);
                    _shpWriter = points;
                    break;
                case ShapeType.PolyLine:
                    var lines = new ShpPolyLineWriter(_shp, _shx, Esri.ShapeType.PolyLine);
                    _write = g => lines.Write((MultiLineString)g);
                    _shpWriter = lines;
                    break;
                case ShapeType.Polygon:
                    var polygons = new ShpPolygonWriter(_shp, _shx, Esri.ShapeType.Polygon);
                    _write = g => polygons.Write((MultiPolygon)g);
                    _shpWriter = polygons;
                    break;
                default:
                    _shp.Dispose();
                    _shx.Dispose();
                    throw new NotSupportedException("Shape type " + type + " is not written.");
            }
            _dbf = new DbfWriter(basePath + ".dbf", fields);
        }

        public static ShapeFileWriter CreateWriter(string baseDir, string nameNoExtension, ShapeType type, DbfFieldDesc[] fields)
        {
            return new ShapeFileWriter(Path.Combine(Files.Normalise(baseDir), nameNoExtension), type, fields);
        }

        /// <summary>
        /// One record from the first pointCount points. A Point record takes points[0] whatever
        /// pointCount says: 018 passes its record counter there, starting at 0.
        /// </summary>
        public void AddRecord(PointD[] points, int pointCount, string[] fieldData)
        {
            if (_type != ShapeType.Point) points = points.Take(pointCount).ToArray();
            AddRecord(new ReadOnlyCollection<PointD[]>(new[] { points }), fieldData);
        }

        /// <summary>One record of the given parts (lines, or polygon rings, each ring its own polygon).</summary>
        public void AddRecord(ReadOnlyCollection<PointD[]> parts, string[] fieldData)
        {
            if (fieldData.Length != _dbf.FieldCount)
                throw new ArgumentException("Record has " + fieldData.Length + " values for " + _dbf.FieldCount + " fields.");
            switch (_type)
            {
                case ShapeType.Point:
                    _write(Factory.CreatePoint(new Coordinate(parts[0][0].X, parts[0][0].Y)));
                    break;
                case ShapeType.PolyLine:
                    _write(Factory.CreateMultiLineString(parts.Select(p => Factory.CreateLineString(Coordinates(p, false))).ToArray()));
                    break;
                default:
                    _write(Factory.CreateMultiPolygon(parts.Select(p => Factory.CreatePolygon(Coordinates(p, true))).ToArray()));
                    break;
            }
            _dbf.Write(fieldData);
        }

        public void Close()
        {
            _shpWriter.Dispose();
            // The served writer leaves the file length of a file without records at 0; it is
            // the 50 words of the header alone.
            if (_dbf.Count == 0)
                foreach (FileStream s in new[] { _shp, _shx })
                {
                    s.Position = 24;
                    s.Write(new byte[] { 0, 0, 0, 50 }, 0, 4);
                }
            _shp.Dispose();
            _shx.Dispose();
            _dbf.Close();
        }

        /// <summary>A ring left open by the caller is closed, as shapefile rings are.</summary>
        private static Coordinate[] Coordinates(PointD[] points, bool ring)
        {
            var c = points.Select(p => new Coordinate(p.X, p.Y)).ToList();
            if (ring && c.Count > 0 && !c[0].Equals2D(c[c.Count - 1])) c.Add(c[0].Copy());
            return c.ToArray();
        }
    }
}
