// Stands in for DotSpatial.Projections (not served): a projection read from ESRI WKT (.prj text),
// parsed by ProjNET.
using System.IO;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        private readonly string _esri;

        /// <summary>The parsed system; null without a .prj or when ProjNET cannot read it.</summary>
        internal readonly CoordinateSystem System;

        internal ProjectionInfo(string esri, CoordinateSystem system)
        {
            _esri = esri;
            System = system;
            var projected = system as ProjectedCoordinateSystem;
            GeographicInfo = new GeographicInfo(projected != null ? projected.GeographicCoordinateSystem.Name
                : (system as GeographicCoordinateSystem)?.Name);
        }

        /// <summary>The PROJCS name; null for a geographic (or unknown) projection.</summary>
        public string Name => (System as ProjectedCoordinateSystem)?.Name;

        public GeographicInfo GeographicInfo { get; }

        /// <summary>The ESRI WKT as it was read ("" when there was none).</summary>
        public string ToEsriString()
        {
            return _esri;
        }

        /// <summary>Parses an ESRI WKT; throws for text that is not one (a bare projection name, say).</summary>
        public static ProjectionInfo FromEsriString(string esriString)
        {
            return new ProjectionInfo(esriString, new CoordinateSystemFactory().CreateFromWkt(esriString));
        }

        /// <summary>The projection of a .prj file; an empty one when there is no file or ProjNET cannot read it.</summary>
        internal static ProjectionInfo Read(string prjPath)
        {
            if (prjPath == null) return new ProjectionInfo("", null);
            string esri = File.ReadAllText(prjPath).Trim();
            try
            {
                return FromEsriString(esri);
            }
            catch
            {
                return new ProjectionInfo(esri, null);
            }
        }
    }

    public class GeographicInfo
    {
        internal GeographicInfo(string name)
        {
            Name = name;
        }

        /// <summary>The GEOGCS name.</summary>
        public string Name { get; }
    }
}
