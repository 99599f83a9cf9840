using System;
using System.Drawing;

namespace EvnoMex
{
    /// <summary>
    /// Preview bitmaps of a grid in a banded palette like the MIKE Zero result plots: twelve
    /// classes of equal width from zmin to zmax, purple and blue through cyan, green and yellow
    /// to orange, red and dark red. Row 0 of the matrix is the top row; NoData cells are white.
    /// </summary>
    public static class MzColor
    {
        private static readonly Color[] Classes =
        {
            Color.FromArgb(96, 0, 160), Color.FromArgb(32, 0, 224), Color.FromArgb(0, 64, 255), Color.FromArgb(0, 144, 255),
            Color.FromArgb(0, 216, 240), Color.FromArgb(0, 200, 120), Color.FromArgb(64, 208, 0), Color.FromArgb(176, 232, 0),
            Color.FromArgb(255, 240, 0), Color.FromArgb(255, 160, 0), Color.FromArgb(240, 48, 0), Color.FromArgb(160, 0, 0)
        };

        public static Bitmap GetBitMapMz(float[,] m, int nRows, int nCols, float noData, float zmin, float zmax)
        {
            return GetBitMapMz(m, 0, nRows - 1, 0, nCols - 1, noData, zmin, zmax);
        }

        /// <summary>
        /// The window of rows kY0..kY1 and columns kX0..kX1 (inclusive).
        /// </summary>
        public static Bitmap GetBitMapMz(float[,] m, int kY0, int kY1, int kX0, int kX1, float noData, float zmin, float zmax)
        {
            return JetColor.GetBitMap(m, kY0, kY1, kX0, kX1, noData, zmin, zmax, Mz, Color.White);
        }

        private static Color Mz(double t)
        {
            return Classes[Math.Min((int)(t * Classes.Length), Classes.Length - 1)];
        }
    }
}
