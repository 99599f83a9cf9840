// Stands in for DotSpatial.Topology (not served): the coordinate and point the tools use.
namespace DotSpatial.Topology
{
    public class Coordinate
    {
        public double X;
        public double Y;
        internal double Z;

        public Coordinate(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class Point
    {
        internal readonly Coordinate Coordinate;

        public Point(Coordinate c)
        {
            Coordinate = c;
        }
    }
}
