using System;

namespace EvnoMex
{
    /// <summary>
    /// A point of the plane: map coordinates, or grid positions (X = column, Y = row) in the
    /// interpolations of Math2D.
    /// </summary>
    public class PointL
    {
        public double X;
        public double Y;

        public PointL(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Distance(PointL p)
        {
            double dx = p.X - X;
            double dy = p.Y - Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// True when neither coordinate differs by more than tol.
        /// </summary>
        public bool Equal(PointL p, double tol)
        {
            return Math.Abs(p.X - X) <= tol && Math.Abs(p.Y - Y) <= tol;
        }
    }
}
