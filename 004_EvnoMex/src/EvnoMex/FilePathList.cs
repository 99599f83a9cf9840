using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// The recently used folders, kept in FilePathList.txt in the toolbox folder, the latest
    /// first, for the path combo boxes of the tools.
    /// </summary>
    public class FilePathList
    {
        private const int _nMaxPaths = 20;

        public int maxWidth;

        private string _fileName;

        public FilePathList()
        {
            _fileName = Path.Combine(Registration.GetGartenixToolboxPath(), "FilePathList.txt");
            maxWidth = 0;
        }

        /// <summary>
        /// Puts the folder first in the list, stores the list and returns it.
        /// </summary>
        public string[] updatePathList(string path)
        {
            List<string> paths = loadExistingPathList().ToList();
            if (!string.IsNullOrEmpty(path))
            {
                paths.RemoveAll(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
                paths.Insert(0, path);
                if (paths.Count > _nMaxPaths) paths.RemoveRange(_nMaxPaths, paths.Count - _nMaxPaths);
                try { File.WriteAllLines(_fileName, paths); } catch (Exception) { }
            }
            string[] list = paths.ToArray();
            maxWidth = 0;
            foreach (string p in list)
                maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(p, Control.DefaultFont).Width);
            return list;
        }

        public string[] loadExistingPathList()
        {
            try
            {
                if (File.Exists(_fileName))
                    return File.ReadAllLines(_fileName).Where(p => p.Length > 0).ToArray();
            }
            catch (Exception) { }
            return new string[0];
        }

        public int GetIndex(string path)
        {
            if (string.IsNullOrEmpty(path)) return -1;
            string[] paths = loadExistingPathList();
            for (int i = 0; i < paths.Length; i++)
                if (string.Equals(paths[i], path, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
    }
}
