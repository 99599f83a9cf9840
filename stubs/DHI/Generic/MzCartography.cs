// Stand-in for the MIKE SDK's older cartography classes (DHI.Generic.Cartography: MzMapProjection,
// MzCartography): the DHI.Projections stand-ins under the older names and constructors.
namespace DHI.Generic.Cartography
{
    public class MzMapProjection : DHI.Projections.MapProjection
    {
        public MzMapProjection(string wkt) : base(wkt, true) { }

        public static bool IsValidProjection(string wkt) => IsValid(wkt);
    }

    public class MzCartography : DHI.Projections.Cartography
    {
        public MzCartography(string wkt, double lon0, double lat0, double orientation) : base(wkt, lon0, lat0, orientation, true) { }
    }
}
