/*
 * Builds a tree of the files that a model file refers to, starting from one root. Each ProjectFile
 * holds its absolute path, the path as written in the file that refers to it, and a dictionary of
 * child nodes keyed by absolute path. ExtractAllChildFiles walks the tree depth first and calls
 * ExtractChildFilePaths on each node, which fills References either from pipe-delimited paths in
 * the file's text or from fixed companion-file rules. Two flags carry state between these calls:
 * subFilesSearch decides whether a node is opened and its children walked, and okCopy is cleared
 * when a file is missing or cannot be read. Once walked, the tree can be printed or flattened into
 * a set of paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlleTra
{
    public class ProjectFile
    {
        /// <summary>
        /// Absolute path of the file, which is also the key under which the parent stores this
        /// node.
        /// </summary>
        public string fileName;
        /// <summary>
        /// Children keyed by absolute path; when the scanned lines name the same path twice, the
        /// first child is kept.
        /// </summary>
        public Dictionary<string, ProjectFile> References;
        /// <summary>
        /// Folder of fileName; relative references found inside the file are resolved against it.
        /// </summary>
        public DirectoryInfo directory;
        /// <summary>
        /// The path as written in the referring file, or ".\name" for companion files; here it is
        /// used only in log output.
        /// </summary>
        public string relativePath;
        /// <summary>
        /// Whether this node may still be opened and its children walked. The three-argument
        /// constructor sets it from whether the containing folder exists; ExtractChildFilePaths
        /// clears it for folders, missing files and skipped extensions.
        /// </summary>
        public bool subFilesSearch;
        /// <summary>
        /// Cleared when the file is missing or reading it fails; otherwise it stays true.
        /// </summary>
        public bool okCopy;
        /// <summary>
        /// Node whose file referred to this one, or null for the root; used for cycle checks and to
        /// log the chain of referrers.
        /// </summary>
        public ProjectFile Parent;



        /// <summary>
        /// Overload for companion files: sub is applied after the main constructor runs, so passing
        /// false keeps the file out of any search even when its folder exists.
        /// </summary>
        public ProjectFile(string s, string r, bool sub, ProjectFile p) : this(s, r, p)
        {
            subFilesSearch = sub;
        }
        /// <summary>
        /// Only sets state; no file is opened until ExtractChildFilePaths runs.
        /// </summary>
        public ProjectFile(string s, string r, ProjectFile p)
        {
            fileName = s;
            References = new Dictionary<string, ProjectFile>();
            directory = new DirectoryInfo(Path.GetDirectoryName(fileName));
            subFilesSearch = directory.Exists;
            okCopy = true;
            relativePath = r;

            Parent = p;
        }

        /// <summary>
        /// Opens the file at ffp (ExtractAllChildFiles passes this node's own fileName) and adds a
        /// child for each file it refers to, resolving relative references against this node's
        /// directory. Early returns leave References empty and, except for a read failure, clear
        /// subFilesSearch so the walk goes no further.
        /// </summary>
        public void ExtractChildFilePaths(string ffp, EvnoMex.Log _logfile)
        {
            if (!subFilesSearch) return;

            bool fileExists = System.IO.File.Exists(ffp);
            bool directoryExists = System.IO.Directory.Exists(ffp);

            // A reference that names a folder is logged and not searched; okCopy stays true.
            if (directoryExists)
            {
                System.IO.FileAttributes attr = System.IO.File.GetAttributes(ffp);
                if ((attr & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                {
                    _logfile.WriteLine("Directory Found: " + ffp);
                    subFilesSearch = false;
                    return;
                }
            }


            // Logs the missing path, then the relativePath of this node and of every ancestor up
            // to the root, so the log shows which chain of files led to it.
            if (!fileExists)
            {
                okCopy = false;
                subFilesSearch = false;
                _logfile.WriteLine("..Skipping. Cannot Find File: " + ffp);
                ProjectFile parentFile = this;
                do
                {
                    _logfile.WriteLine("    Parent: " + parentFile.relativePath);
                    parentFile = parentFile.Parent;

                } while (parentFile != null);
                return;
            }

            // These data and result files are never opened for references. Matching is
            // case-sensitive, so only the listed spellings are skipped.
            string[] extensionsToSkip = new string[]{
                ".dfs2",
                ".dfs0",
                ".xns11",
                ".dfs3",
                ".frf",
                ".fif",
                ".hot",
                ".DFS2",
                ".DFS0",
                ".DFS3"};
            foreach (string e in extensionsToSkip)
                if (Path.GetExtension(ffp).Equals(e))
                {
                    subFilesSearch = false;
                    return;
                }



            // A shapefile is not parsed. Its sibling files that share the base name and have one
            // of the listed extensions become non-searched children: roads.shp adds roads.dbf and
            // roads.prj if they sit in the same folder.
            if (Path.GetExtension(ffp).Equals(".shp") && subFilesSearch)
            {
                IEnumerable<string> shpFiles = Directory.GetFiles(Path.GetDirectoryName(ffp), Path.GetFileNameWithoutExtension(ffp) + ".*", SearchOption.TopDirectoryOnly).
                    Where(s => s.EndsWith(".shx") || s.EndsWith(".dbf") || s.EndsWith(".sbn") || s.EndsWith(".sbx") || s.EndsWith(".fbn") || s.EndsWith(".fbx") || s.EndsWith(".ain") || s.EndsWith(".aih")
                    || s.EndsWith(".atx") || s.EndsWith(".ixs") || s.EndsWith(".mxs") || s.EndsWith(".prj") || s.EndsWith(".xml") || s.EndsWith(".cpg"));
                foreach (string n in shpFiles)
                {
                    string f = n;
                    References.Add(f, new ProjectFile(f, "." + Path.DirectorySeparatorChar + Path.GetFileName(f), false, this));
                }
            }
            else if ((Path.GetExtension(ffp).Equals(".res11") || Path.GetExtension(ffp).Equals(".res1d")) && subFilesSearch)
            {
                // For run.res11 the companion runHDAdd.res11 is added when present; a run.res1d
                // also picks up run.ADDOUT.res1d.
                string[] additionalFiles = Directory.GetFiles(Path.GetDirectoryName(ffp), Path.GetFileNameWithoutExtension(ffp) + "HDAdd.res11", SearchOption.TopDirectoryOnly);
                foreach (string n in additionalFiles)
                {
                    string f = n;
                    References.Add(f, new ProjectFile(f, "." + Path.DirectorySeparatorChar + Path.GetFileName(f), false, this));
                }

                if (Path.GetExtension(ffp).Equals(".res1d"))
                {
                    additionalFiles = Directory.GetFiles(Path.GetDirectoryName(ffp), Path.GetFileNameWithoutExtension(ffp) + ".ADDOUT.res1d", SearchOption.TopDirectoryOnly);
                    foreach (string n in additionalFiles)
                    {
                        string f = n;
                        References.Add(f, new ProjectFile(f, "." + Path.DirectorySeparatorChar + Path.GetFileName(f), false, this));
                    }
                }
            }
            else
            {
                // A .sim11 also takes the Mike11.ini in its own folder. It is added before the
                // scan, so a later pipe reference to the same path is dropped by the
                // ArgumentException catch.
                if (Path.GetExtension(ffp).Equals(".sim11") && subFilesSearch)
                {
                    var additionalFiles = Directory.GetFiles(Path.GetDirectoryName(ffp), "Mike11.ini", SearchOption.TopDirectoryOnly);
                    foreach (string n in additionalFiles)
                    {
                        string f = n;
                        References.Add(f, new ProjectFile(f, "." + Path.DirectorySeparatorChar + Path.GetFileName(f), false, this));
                    }
                }
                try
                {
                    using (System.IO.StreamReader sr = new StreamReader(ffp))
                    {
                        string[] lineParts = new string[3];

                        string currentLine;
                        char[] charArr = new char[] { '|' };
                        // Each line containing '|' is split on it, and the text between the first
                        // and second '|' is taken as a file path; an empty field is ignored.
                        // Example: "File = |.\data\rain.dfs0|" yields ".\data\rain.dfs0".
                        while ((currentLine = sr.ReadLine()) != null)
                        {
                            if (currentLine.Contains("|"))
                            {
                                lineParts = currentLine.Split(charArr);
                                if (lineParts[1].Length > 0)
                                {
                                    string fullFilePath = convertRelativeToFullFilePath(directory, lineParts[1]);

                                    try
                                    {
                                        // The child keeps the path as written; a repeat within
                                        // this file raises ArgumentException, which is caught so
                                        // that the first occurrence wins.
                                        References.Add(fullFilePath, new ProjectFile(fullFilePath, lineParts[1], this));
                                    }
                                    catch (ArgumentException)
                                    {

                                    }

                                }
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    // A read failure does not stop the walk: subFilesSearch stays true, so
                    // children added before the error are still walked. The loop below logs the
                    // full paths of this node and its ancestors, except the root.
                    _logfile.WriteLine("File Couldn't be read.");
                    _logfile.WriteLine("    " + e.Message);
                    ProjectFile parentFile = this;
                    while (parentFile.Parent != null)
                    {
                        _logfile.WriteLine("    Parent: " + parentFile.fileName);
                        parentFile = parentFile.Parent;

                    }
                    this.okCopy = false;
                }
            }
        }

        /// <summary>
        /// Depth-first walk. References of the current node and the chain of parents guard against
        /// repeats, so the same file may be walked once under each parent that refers to it.
        /// </summary>
        public void ExtractAllChildFiles(EvnoMex.Log _logfile)
        {
            // recursive method to extract all child files
            for (ProjectFile a = Parent; a != null; a = a.Parent)
                if (string.Equals(a.fileName, fileName, StringComparison.OrdinalIgnoreCase)) return;
            // Reached only when no ancestor has the same path. It must run before the check below,
            // because it may clear subFilesSearch.
            ExtractChildFilePaths(fileName, _logfile);

            // Companion-file children carry subFilesSearch false, so their own calls return at
            // once and they get no children.
            if (subFilesSearch)
            {
                foreach (KeyValuePair<string, ProjectFile> pair in References) pair.Value.ExtractAllChildFiles(_logfile);
            }
        }

        /// <summary>
        /// Resolves a path as written in a referring file against folder D. A "." part sets the
        /// base to D, and each ".." moves one folder up (from D if there is no base yet). Other
        /// parts are appended with a leading separator, except a first part containing ':', which
        /// is kept as the drive. Example: with D = C:\proj\model, ".\..\data\x.dfs0" gives base
        /// C:\proj plus "\data\x.dfs0", so C:\proj\data\x.dfs0. A path with neither "." nor ".."
        /// gets no base, so "C:\a\b.txt" comes back unchanged.
        /// </summary>
        public string convertRelativeToFullFilePath(DirectoryInfo D, String relPath)
        {
            DirectoryInfo directory = null;
            string[] partsOfRelativePath = relPath.Split(Path.DirectorySeparatorChar);
            int di = 0;
            string absPath = "";

            while (di < partsOfRelativePath.Length)
            {
                if (partsOfRelativePath[di].Equals("."))
                    directory = D;
                else if (partsOfRelativePath[di].Equals("..") && directory == null)
                    directory = D.Parent;
                else if (partsOfRelativePath[di].Equals("..") && directory != null)
                    directory = directory.Parent;
                else
                {
                    if (di == 0 && partsOfRelativePath[di].Contains(":")) absPath += partsOfRelativePath[di];
                    else absPath += Path.DirectorySeparatorChar + partsOfRelativePath[di];
                }
                di++;
            }
            // When the base ends in the separator, as a drive root like C:\ does, its last
            // character is dropped so that the joined path has no doubled separator.
            return ((directory == null) ? "" : directory.FullName.Last().Equals(absPath.First()) ? directory.FullName.Substring(0, directory.FullName.Length - 1) : directory.FullName) + absPath;
        }

        /// <summary>
        /// Writes every key in the tree to the console, each followed by its own subtree
        /// (pre-order); the root's own path is not printed.
        /// </summary>
        public void PrintAllReferences()
        {
            if (References != null)
            {
                foreach (KeyValuePair<string, ProjectFile> pair in References)
                {
                    Console.WriteLine(pair.Key);
                    pair.Value.PrintAllReferences();
                }
            }
        }

        /// <summary>
        /// Collects the keys of all descendants into one set, so a file reached from several
        /// parents appears once; the root's own path is not included. The default comparer is
        /// case-sensitive, so paths that differ only in case stay separate.
        /// </summary>
        public HashSet<string> ExtractUniqueReferences()
        {
            HashSet<string> uniqueFiles = new HashSet<string>();
            if (References != null)
            {
                foreach (KeyValuePair<string, ProjectFile> pair in References)
                {
                    uniqueFiles.Add(pair.Key);
                    pair.Value.ExtractUniqueReferences(uniqueFiles);
                }
            }
            return uniqueFiles;
        }

        /// <summary>
        /// Recursive helper that adds into the caller's set instead of creating a new one.
        /// </summary>
        public void ExtractUniqueReferences(HashSet<string> uniqueFiles)
        {
            if (References != null)
            {
                foreach (KeyValuePair<string, ProjectFile> pair in References)
                {
                    uniqueFiles.Add(pair.Key);
                    pair.Value.ExtractUniqueReferences(uniqueFiles);
                }
            }
        }
    }
}
