// Stand-in for the MIKE SDK's grid cartography (DHI.Projections.Cartography): a grid frame with
// its origin at (lon0, lat0), its y axis turned clockwise by the orientation from true north, in
// the units of the projection (metres for map projections and NON-UTM). Projections go through
// the MapProjection stand-in.
using System;

namespace DHI.Projections
{
    public class Cartography
    {
        readonly MapProjection projection;
        readonly double east0, north0, cos, sin;

        public Cartography(string wkt, double lon0, double lat0, double orientation, bool flag)
        {
            projection = new MapProjection(wkt, true);
            ProjectionString = wkt;
            projection.Geo2Proj(lon0, lat0, out east0, out north0);
            projection.Geo2Proj(lon0, lat0 + 1e-4, out double eastN, out double northN);
            ProjectionNorth = Math.Atan2(eastN - east0, northN - north0) * 180 / Math.PI;
            OrientationProj = orientation + ProjectionNorth;
            cos = Math.Cos(OrientationProj * Math.PI / 180);
            sin = Math.Sin(OrientationProj * Math.PI / 180);
        }

        /// <summary>Direction of true north at the origin, degrees clockwise from the projection's north.</summary>
        public double ProjectionNorth { get; }

        /// <summary>The grid's orientation, degrees clockwise from the projection's north.</summary>
        public double OrientationProj { get; }

        /// <summary>The coordinate system's name; "NON-UTM" for the local frame.</summary>
        public string ProjectionName => projection.CoordinateSystemName;

        /// <summary>The projection text (WKT) it was made from.</summary>
        public string ProjectionString { get; }

        /// <summary>Grid coordinates to projected ones.</summary>
        public void Xy2Proj(double x, double y, ref double easting, ref double northing)
        {
            easting = east0 + x * cos + y * sin;
            northing = north0 - x * sin + y * cos;
        }

        public void Xy2Geo(double x, double y, out double lon, out double lat)
        {
            double e = 0, n = 0;
            Xy2Proj(x, y, ref e, ref n);
            projection.Proj2Geo(e, n, out lon, out lat);
        }

        public void Geo2Xy(double lon, double lat, out double x, out double y)
        {
            projection.Geo2Proj(lon, lat, out double e, out double n);
            x = (e - east0) * cos - (n - north0) * sin;
            y = (e - east0) * sin + (n - north0) * cos;
        }

        public override string ToString() => ProjectionName + ", origin (" + east0 + ", " + north0 + "), orientation " + OrientationProj;
    }
}
