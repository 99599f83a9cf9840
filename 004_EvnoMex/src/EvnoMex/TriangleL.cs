namespace EvnoMex
{
    /// <summary>
    /// A triangle of a triangulation: its vertices counter-clockwise, and their indices in the
    /// point array the triangulation was made from.
    /// </summary>
    public class TriangleL
    {
        internal PointL[] V;
        internal int[] K;

        internal TriangleL(PointL[] p, int k0, int k1, int k2)
        {
            K = new int[] { k0, k1, k2 };
            V = new PointL[] { p[k0], p[k1], p[k2] };
        }

        /// <summary>
        /// The vertices clockwise, the order of an outer ring in a shape file; closed repeats the
        /// first vertex at the end.
        /// </summary>
        public PointL[] GetVerticePoints(bool closed)
        {
            PointL[] ring = new PointL[closed ? 4 : 3];
            ring[0] = V[0];
            ring[1] = V[2];
            ring[2] = V[1];
            if (closed) ring[3] = V[0];
            return ring;
        }
    }
}
