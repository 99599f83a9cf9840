// Stands in for EGIS.ShapeFileLib (not served): how it finds the files it is given.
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

        /// <summary>The file, or a file of its folder whose name differs only in case (.DBF, .SHX from Windows).</summary>
        internal static string Find(string path)
        {
            path = Normalise(path);
            if (File.Exists(path)) return path;
            string dir = Path.GetDirectoryName(path);
            if (dir.Length == 0) dir = ".";
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileName(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) return f;
            throw new FileNotFoundException("File not found: " + path, path);
        }
    }
}
