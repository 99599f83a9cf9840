// Stands in for DotSpatial.Data (not served): how it finds the files it is given.
using System;
using System.IO;

namespace DotSpatial.Data
{
    internal static class Files
    {
        /// <summary>Windows-style paths ("dir\name.shp") work on Linux too.</summary>
        internal static string Normalise(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>
        /// The file, or a file of its folder whose name differs only in case (.DBF, .PRJ from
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
