// Stands in for EGIS.ShapeFileLib (not served): its point and shape-type types, as the tools use them.
namespace EGIS.ShapeFileLib
{
    /// <summary>A point in shapefile coordinates; callers set X and Y on array elements.</summary>
    public struct PointD
    {
        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>The ESRI shape types with their file codes; callers compare ToString() with the names.</summary>
    public enum ShapeType
    {
        NullShape = 0, Point = 1, PolyLine = 3, Polygon = 5, MultiPoint = 8,
        PointZ = 11, PolyLineZ = 13, PolygonZ = 15, MultiPointZ = 18,
        PointM = 21, PolyLineM = 23, PolygonM = 25, MultiPointM = 28, MultiPatch = 31
    }
}
