// Part of the stand-ins for EGIS.ShapeFileLib and DotSpatial.Data (not served), compiled into both:
// how they find the files they are given.
using System;
using System.IO;

namespace EGIS.ShapeFileLib
{
    internal static class Files
    {
        /// <summary>Windows-style paths ("dir\name.shp") work on Linux too.</summary>
        internal static string Normalise(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>
        /// The file, or a file of its folder whose name differs only in case (.DBF, .SHX, .PRJ from
        /// Windows); null when there is none.
        /// </summary>
        internal static string Find(string path)
        {
            path = Normalise(path);
            if (File.Exists(path)) return path;
            string dir = Path.GetDirectoryName(path);
            if (dir.Length == 0) dir = ".";
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileName(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        internal static string Need(string path)
        {
            return Find(path) ?? throw new FileNotFoundException("File not found: " + path, path);
        }
    }
}
