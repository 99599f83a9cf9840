using System;
using System.IO;

// This is a class for handling MSHE source file types.
//	  Main methods and functionalities are:
//    compare two .mshe model files ... Compare(MSHE_File comp)

/// <summary>
/// Class MSHE_File mainly contains functions for comparing files based on their individual lines, strings or other character etc..
/// </summary>
///

namespace EvnoMex
{
    /// <summary>
    /// Two files are equal only when their base names match and every line matches exactly, with
    /// the same number of lines.
    /// </summary>
    public class MSHE_File
    {

            private string sFileName;

            public MSHE_File()
            {
                sFileName = "";
            }

            public MSHE_File(String fn)
            {
                sFileName = fn;
            }

            public string GetFileName()
            {
                return sFileName;
            }

            public bool Compare(MSHE_File comp)
        {

            string s = comp.GetFileName();

            // The file name comparison is ordinal, so names that differ only in letter case count
            // as different.
            if (!Path.GetFileName(sFileName).Equals(Path.GetFileName(s))) return false;  // different file names, no need to compare

                // assuming both files have mshe format
                using (StreamReader str0 = new StreamReader(sFileName))
            using (StreamReader str1 = new StreamReader(s))
            {
                String s0;
                while ((s0 = str0.ReadLine()) != null)  // go until file end
                {
                    String s1 = str1.ReadLine();
                    if (s1 == null) return false;   // end of file1 was reached, file0 has more lines, so the files are different
                    if (!s0.Equals(s1)) return false;  // lines are different
                }

                return str1.ReadLine() == null;  // file1 must not have more lines than file0
            }

        }  // end of compare

        /// <summary>
        /// Compares the file with the same name fn in two folders.
        /// </summary>
        public static bool Compare(string fn, string path1, string path2)
        {
            MSHE_File file1 = new MSHE_File(Path.Combine(path1, fn));
            MSHE_File file2 = new MSHE_File(Path.Combine(path2, fn));

            return file1.Compare(file2);

        }

        }

        }
