// Stand-in for the MIKE SDK's map projection (DHI.Projections.MapProjection). Map projections
// given as WKT (ESRI style: UTM, State Plane, ...) are handed on to ProjNET; geographic WKT keeps
// longitude/latitude; "NON-UTM", and any text that is not a usable WKT, is a local frame whose
// coordinates are the geographic ones as given (identity).
using System;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using ProjNet.IO.CoordinateSystems;

namespace DHI.Projections
{
    public class MapProjection
    {
        readonly MathTransform toProjected, toGeographic;

        public MapProjection(string wkt, bool flag)
        {
            Name = wkt;
            Known(wkt, out CoordinateSystem cs, out toProjected);
            CoordinateSystemName = cs?.Name ?? "NON-UTM";
            toGeographic = toProjected?.Inverse();
        }

        /// <summary>True for "NON-UTM" and for a WKT of a geographic or a map projection that ProjNET
        /// handles; false for "", null and anything else.</summary>
        public static bool IsValid(string wkt) => "NON-UTM".Equals(wkt, StringComparison.OrdinalIgnoreCase) || Known(wkt, out _, out _);

        /// <summary>The projection text it was made from.</summary>
        public string Name { get; }

        /// <summary>The coordinate system's name in the WKT; "NON-UTM" for the local frame.</summary>
        internal string CoordinateSystemName { get; }

        public void Geo2Proj(double lon, double lat, out double easting, out double northing) => Apply(toProjected, lon, lat, out easting, out northing);

        public void Proj2Geo(double easting, double northing, out double lon, out double lat) => Apply(toGeographic, easting, northing, out lon, out lat);

        static void Apply(MathTransform transform, double x, double y, out double tx, out double ty)
        {
            if (transform == null) { tx = x; ty = y; return; }
            double[] p = transform.Transform(new[] { x, y });
            tx = p[0];
            ty = p[1];
        }

        /// <summary>Parses a WKT; for a map projection also gives the transform from its own
        /// geographic system (no datum shift). False when ProjNET cannot use it.</summary>
        static bool Known(string wkt, out CoordinateSystem cs, out MathTransform toProjected)
        {
            cs = null;
            toProjected = null;
            try
            {
                cs = CoordinateSystemWktReader.Parse(wkt) as CoordinateSystem;
                if (cs is ProjectedCoordinateSystem pcs)
                    toProjected = new CoordinateTransformationFactory().CreateFromCoordinateSystems(pcs.GeographicCoordinateSystem, pcs).MathTransform;
                else if (!(cs is GeographicCoordinateSystem)) cs = null;
            }
            catch (Exception)
            {
                cs = null;
            }
            return cs != null;
        }
    }
}
