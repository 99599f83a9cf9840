using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace EvnoMex
{
    /// <summary>
    /// Preview bitmaps of a grid in the jet palette: dark blue at zmin through blue, cyan,
    /// yellow and red to dark red at zmax (values beyond are held at the ends). Row 0 of the
    /// matrix is the top row of the bitmap; NoData cells are transparent.
    /// </summary>
    public static class JetColor
    {
        public static Bitmap GetBitMapJet(float[,] m, int nRows, int nCols, float noData, float zmin, float zmax)
        {
            return GetBitMapJet(m, 0, nRows - 1, 0, nCols - 1, noData, zmin, zmax);
        }

        /// <summary>
        /// The window of rows kY0..kY1 and columns kX0..kX1 (inclusive).
        /// </summary>
        public static Bitmap GetBitMapJet(float[,] m, int kY0, int kY1, int kX0, int kX1, float noData, float zmin, float zmax)
        {
            return GetBitMap(m, kY0, kY1, kX0, kX1, noData, zmin, zmax, Jet, Color.Transparent);
        }

        private static Color Jet(double t)
        {
            return Color.FromArgb(Level(1.5 - Math.Abs(4 * t - 3)), Level(1.5 - Math.Abs(4 * t - 2)), Level(1.5 - Math.Abs(4 * t - 1)));
        }

        private static int Level(double f)
        {
            return (int)Math.Round(255 * Math.Min(Math.Max(f, 0), 1));
        }

        /// <summary>
        /// Draws the window with palette(t), t = 0 at zmin to 1 at zmax (0.5 when they are
        /// equal); cells outside the matrix are drawn as NoData.
        /// </summary>
        internal static Bitmap GetBitMap(float[,] m, int kY0, int kY1, int kX0, int kX1, float noData, float zmin, float zmax, Func<double, Color> palette, Color noDataColor)
        {
            int width = Math.Max(kX1 - kX0 + 1, 1);
            int height = Math.Max(kY1 - kY0 + 1, 1);
            int[] argb = new int[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int ky = kY0 + y, kx = kX0 + x;
                    Color c = noDataColor;
                    if (ky >= 0 && ky < m.GetLength(0) && kx >= 0 && kx < m.GetLength(1) && m[ky, kx] != noData && !float.IsNaN(m[ky, kx]))
                    {
                        double t = zmax > zmin ? (m[ky, kx] - zmin) / (double)(zmax - zmin) : 0.5;
                        c = palette(Math.Min(Math.Max(t, 0), 1));
                    }
                    argb[y * width + x] = c.ToArgb();
                }
            }
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++) Marshal.Copy(argb, y * width, data.Scan0 + y * data.Stride, width);
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }
}
