/*
 * Reads, edits, merges and writes html pages in which each graph is an embedded TSPlot object
 * driven by script lines that set a period and add simulated and observed series items. The
 * reading constructor scans one named file or every *.html file in a folder line by line,
 * recognizing six line prefixes and filling parallel per-graph arrays at a running graph counter,
 * then trims them. Write and WritePngs emit the same line shapes, so a written file can be read
 * again. Between reading and writing, callers can regroup graphs into files, override heights and
 * periods, drop duplicate series with Decouple, copy the object or merge a second set with
 * CombineTo. Write relies on graphFileIndex and graphPlotNumber: the graphs of one file must be
 * adjacent and start at plot number 1.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// class to read and write detailed timeseries html files
    /// </summary>
    public class MSHEhtml
    {
        /// <summary>
        /// While reading, each graph's four plot arrays are built from this count when its first rc
        /// line arrives; an Add line beyond them throws inside the try and is reported as an error.
        /// Decouple and CombineTo size their arrays from graphNplots instead, so their results can
        /// hold more series.
        /// </summary>
        public const int nPlotsMax = 5;     // maximum number of plots in one graph
        /// <summary>
        /// The reading constructor sizes its arrays as files times this value plus one, and
        /// SetNoGraphsPerHtml clamps its argument to it.
        /// </summary>
        public const int nGraphsPerHtmlMax = 50;    // maximum number of graphs in one html file

        public int nHtmlFiles;          // number of html files
        public string pathHtmlFiles;   // path of the html files
        public string[] nameHtmlFiles;  // names of the html files
        /// <summary>
        /// Write reads it only for the per-file message; where a file starts and ends comes from
        /// graphFileIndex and graphPlotNumber.
        /// </summary>
        public int[] nGraphsPerFile;    // number of graphs in each tml the files

        /// <summary>
        /// All graph* arrays and href are parallel and indexed by graph; only indices below nGraphs
        /// hold graphs. After reading, the outer jagged arrays (graphSimFile and the other three)
        /// keep their capacity length, so loops are bounded by nGraphs rather than by Length.
        /// </summary>
        public int nGraphs;            // number of graphs / html sheets
        /// <summary>
        /// Graphs of one file are adjacent; Write ends a file when this value changes from one
        /// graph to the next.
        /// </summary>
        public int[] graphFileIndex;    // for each graph the file index
        public string[] graphName;      // name of hte graph (for cross reference)
        public string[] graphNameText;  // text of the graph (for cross reference display in place of the graph name
        public string[] graphTitle1;    // first line of the title, if any
        public string[] graphTitle2;    // second line of the title, if any
        /// <summary>
        /// One-based position of the graph in its file, and the number in its TSPlot object id.
        /// Write opens a new file at value 1, and the reader treats a value above 0 as a slot
        /// already taken by a graph.
        /// </summary>
        public int[] graphPlotNumber;   // plot number in the page
        public int[] graphHeight;       // height of the graph
        /// <summary>
        /// The two sized constructors set a fixed value. The reading constructor starts it empty,
        /// takes it from the first classid line it meets and reports any later one that differs,
        /// ignoring case. Write puts this one value on every object.
        /// </summary>
        public string classId;          // clsid of the graph object
        public DateTime[] graphPeriodStart;     // period start for the commands SetPeriod
        public DateTime[] graphPeriodEnd;       // period end for the commands SetPeriod
        /// <summary>
        /// Count of filled entries in the four per-plot arrays of each graph; entries at or above
        /// it are unused slots.
        /// </summary>
        public int[] graphNplots;       // number of plots in the graph
        public string[][] graphSimFile;          // for each plot the name of the simulation file
        public string[][] graphObsFile;          // for each plot the name of the measurement file
        /// <summary>
        /// The reader fills unused and absent items with -1; Write emits a series side only for
        /// items above 0.
        /// </summary>
        public int[][] graphSimItem;            // for each plot the item number of the simulation file
        public int[][] graphObsItem;            // for each plot the item number of the measurement file
        /// <summary>
        /// Read from the back-link line, which also closes the graph while reading; Write emits it
        /// only when it is non-empty and not suppressed.
        /// </summary>
        public string[] href;           // reference to other graph ("back to start")
        
        /// <summary>
        /// The reading constructor, Write, WritePngs and ToStringS overwrite it at their start and
        /// then append to it; CombineTo fills the result's own copy.
        /// </summary>
        public string sMessages;            // for user information
        public bool okDetailed;         // false to process html files created by DHI software, true to process files created by this application
        /// <summary>
        /// The parameterless and sized constructors start it true. Reading sets it true exactly
        /// when at least one line produced an error; missing-file warnings do not count.
        /// </summary>
        public bool okErrors;       // is set to true if errors are met when reading the html files

        /// <summary>
        /// Write counts graphs, not series, against this value; 0 writes neither the page-break
        /// style nor any break paragraph.
        /// </summary>
        public int nPlotsPerPage;   // number of plots per page
        public bool okSupressBlankLinesAndRef;  // to supress blank lines at the end of the section, and to supress the href statement (reference to other graph)

        /// <summary>
        /// constructor
        /// </summary>

        public MSHEhtml()
        {
            // Every array stays null and nGraphs is 0, so the fields must be assigned before any
            // method that indexes them.
            nHtmlFiles = 0; pathHtmlFiles = ""; nameHtmlFiles = null; nGraphsPerFile = null;
            nGraphs = 0; graphFileIndex = null; graphName = null; graphNameText = null;
            graphTitle1 = null; graphTitle2 = null; graphPlotNumber = null; graphHeight = null; 
            classId = "clsid:979D0485-36D0-403F-B487-62F8E068B860";
            graphPeriodStart = null; graphPeriodEnd = null; graphNplots = null; 
            graphSimFile = null; graphSimItem = null; graphObsFile = null; graphObsItem = null;
            href = null;
            sMessages = "";
            okDetailed = true; okErrors = true;
            nPlotsPerPage = 0; okSupressBlankLinesAndRef = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nHtmlFiles0"> number of html files</param>
        /// <param name="nGraphs0"> number of graphs in the html files</param>

        public MSHEhtml(int nHtmlFiles0, int nGraphs0)
        {
            // Sizes the arrays for a caller to fill: string elements and per-plot arrays start
            // null, while heights start at 400. Write calls Length on names, titles and href, so
            // those must be set for each written graph; Copy and CombineTo fill them.
            nHtmlFiles = nHtmlFiles0; pathHtmlFiles = ""; 
            nameHtmlFiles = new string[nHtmlFiles]; 
            nGraphsPerFile = new int[nHtmlFiles];
            nGraphs = nGraphs0; 
            graphFileIndex = new int[nGraphs]; 
            graphName = new string[nGraphs]; 
            graphNameText = new string[nGraphs]; 
            graphTitle1 = new string[nGraphs];
            graphTitle2 = new string[nGraphs]; 
            graphPlotNumber = new int[nGraphs];
            graphHeight = Math1D.Uniform(nGraphs,400);
            classId = "clsid:979D0485-36D0-403F-B487-62F8E068B860";
            graphPeriodStart = new DateTime[nGraphs]; 
            graphPeriodEnd = new DateTime[nGraphs];
            graphNplots = new int[nGraphs];  
            graphSimFile = new string[nGraphs][]; graphSimItem = new int[nGraphs][];
            graphObsFile = new string[nGraphs][]; graphObsItem = new int[nGraphs][]; 
            href = new string[nGraphs]; 
            sMessages = "";
            okDetailed = true; okErrors = true;
            nPlotsPerPage = 0; okSupressBlankLinesAndRef = false;
        }

        /// <summary>
        /// Constructor, with read of the HTML files in the directory sPath, with search pattern filename
        /// </summary>
        /// <param name="sPath">directory path</param>
        /// <param name="filename">search pattern, typically "*.html"</param>
        public MSHEhtml(string sPath, string filename)
        {
            string search = "";
            // Single-file mode is chosen when the argument contains both "Detailed" and "TS"
            // (case-sensitive). Any other argument is ignored and every *.html file in sPath is
            // read. A name from GetHtmlName such as DetTS0001.html lacks "Detailed", so it selects
            // directory mode.
            if (filename.Contains("Detailed") && filename.Contains("TS"))
            {
                nameHtmlFiles = new string[] { Path.Combine(sPath, filename) };
                okDetailed = true;
            }
            else
            {
                search = "*.html";
                nameHtmlFiles = Directory.GetFiles(sPath, search);  // returns absolute path if wildcards are used
                okDetailed = false;
            }
            // In directory mode these are full paths; the loop reduces each to its file name and
            // recombines it with sPath to open it.
            nHtmlFiles = nameHtmlFiles.Length;
            sMessages = "Directory = '" + sPath + System.Environment.NewLine;
            sMessages = sMessages + "Number of files found = " + nHtmlFiles.ToString() + " with search pattern = '" + (okDetailed ? filename : search) + "'" + Environment.NewLine;
            pathHtmlFiles = sPath;
            nGraphsPerFile = new int[nHtmlFiles];

            nGraphs = 0;
            // Capacity assumes at most nGraphsPerHtmlMax (50) graphs per file, plus one slot that
            // the lines after the last graph touch. ReduceDim trims the arrays to the graphs
            // actually read at the end.
            int estimatedNumberOfGraphs = nHtmlFiles * nGraphsPerHtmlMax + 1;
            // Every per-graph array gets this capacity; string arrays start as empty strings, so
            // the Length and Equals checks below work on untouched slots.
            graphFileIndex = new int[estimatedNumberOfGraphs];
            graphName = Math1D.Uniform(estimatedNumberOfGraphs,"");
            graphNameText = Math1D.Uniform(estimatedNumberOfGraphs,"");
            graphTitle1 = Math1D.Uniform(estimatedNumberOfGraphs,"");
            graphTitle2 = Math1D.Uniform(estimatedNumberOfGraphs,"");
            graphPlotNumber = new int[estimatedNumberOfGraphs];
            graphHeight = new int[estimatedNumberOfGraphs];
            classId = "";
            graphPeriodStart = new DateTime[estimatedNumberOfGraphs];
            graphPeriodEnd = new DateTime[estimatedNumberOfGraphs];
            graphNplots = new int[estimatedNumberOfGraphs];  
            graphSimFile = new string[estimatedNumberOfGraphs][]; graphSimItem = new int[estimatedNumberOfGraphs][];
            graphObsFile = new string[estimatedNumberOfGraphs][]; graphObsItem = new int[estimatedNumberOfGraphs][]; 
            href = Math1D.Uniform(estimatedNumberOfGraphs,""); 

            // Stays false while reading; its final value comes from the error line count ni after
            // all files.
            okErrors = false;
            nPlotsPerPage = 0;
            okSupressBlankLinesAndRef = false;

            // Tag 0 is tested before tag 1 because "<p><big>" is a prefix of "<p><big><a name=",
            // so tag 1 would otherwise claim anchor lines. A non-empty line matching none of the
            // six, such as "<p>", "</object>", "Dim rc" or "TSPlot1.Apply()", is skipped without
            // an error.
            string[] sTag = new string[] { "<p><big><a name=", "<p><big>", "<object id=", "classid=", "rc = TSPlot", "<p><a href=" };
            // Counts lines that produced at least one error, across all files.
            int ni = 0;
            // When set, every trimmed line and each parsed value is echoed into sMessages.
            bool okDebug = false;
            for (int kFile = 0; kFile < nHtmlFiles; kFile++)
            {
                nameHtmlFiles[kFile] = Path.GetFileName(nameHtmlFiles[kFile]);
                sMessages = sMessages + "Reading file " + nameHtmlFiles[kFile] + " ..." + Environment.NewLine;
                // The reader detects byte-order marks and otherwise decodes with Encoding.Default.
                StreamReader ofile = new StreamReader(Path.Combine(sPath, nameHtmlFiles[kFile]), Encoding.Default, true);
                int indexLine= 0;
                // Graph count at the start of this file; the difference afterwards gives the
                // graphs read from it.
                int ng = nGraphs;
                // np counts graphs opened by extra title lines under the current anchor that still
                // wait for a series from the shared object; npTotal counts series lines read in
                // this file.
                int np = 0, npTotal=0;
                string sLine = "";
                int nCloseTagToFind = 1;
                // Single-file mode first counts lines up to and including the second line that
                // starts with "<p><big>" (anchor lines match too): the counter goes 1, 0, then -1
                // and the loop stops. If there is no second such line, the count is the file
                // length.
                if (okDetailed)
                {
                    while (ofile.Peek() != -1 && nCloseTagToFind>=0)
                    {
                        sLine = ofile.ReadLine().Trim();
                        if (sLine.StartsWith(sTag[1])) nCloseTagToFind--;
                        indexLine++;
                    }

                    nCloseTagToFind = indexLine;
                    indexLine = 0;
                    ofile.Close();
                    ofile = new StreamReader(Path.Combine(sPath, nameHtmlFiles[kFile]), Encoding.Default, true);
                    while (indexLine < nCloseTagToFind-1)
                    {
                        sLine = ofile.ReadLine();
                        indexLine++;
                    }
                }
                while (ofile.Peek() != -1)
                {
                    sLine = ofile.ReadLine().Trim(); indexLine++;
                    if (okDebug)
                    {
                        sMessages = sMessages + indexLine.ToString() + ":" + sLine + System.Environment.NewLine;
                    }
                    // Every line stamps the current slot with this file, whether or not it holds a
                    // graph yet; after the last graph this writes to slot nGraphs, which is why
                    // the capacity has one extra slot.
                    graphFileIndex[nGraphs] = kFile;
                    
                    // Empty lines are skipped but still counted, so reported line numbers stay
                    // right.
                    if (sLine.Length > 0)
                    {
                        string sError = "";
                        // Anchor line: splitting <p><big><a name="G1">Text</a></big></p> on double
                        // quotes gives three parts, with the name G1 at 1 and >Text</a></big></p>
                        // at 2.
                        if (sLine.StartsWith(sTag[0],StringComparison.OrdinalIgnoreCase))
                        {
                            string[] sWords = sLine.Split(new char[] { '"' });
                            if (sWords.Length != 3)
                            {
                                sError = sError + "  Error: line starting with " + sTag[0] + " could not be decipher." + System.Environment.NewLine;
                            }
                            else
                            {
                                // A slot whose plot number is already set holds a graph from an
                                // object line, so the anchor opens the next slot; a fresh slot
                                // still has plot number 0 and is reused.
                                if(graphPlotNumber[nGraphs]>0) nGraphs++;
                                graphName[nGraphs] = sWords[1];
                                // Substring(1) drops the leading '>' and the split on '<' keeps
                                // the visible text, Text in the example.
                                string[] sWords2 = sWords[2].Substring(1).Split(new char[] { '<' });
                                graphNameText[nGraphs] = sWords2[0];
                                // A new anchor starts with no title-opened graphs pending.
                                np = 0;
                                if (okDebug)
                                    sMessages = sMessages + "  =>" + graphName[nGraphs] + " ; " + graphNameText[nGraphs] + System.Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sTag[1],StringComparison.OrdinalIgnoreCase))    // one arguement only, and this is the title
                        {
                            // Title line: <p><big>Title</big></p> split on '>' gives "<p", "<big",
                            // "Title</big", "</p" and "", so part 2 up to the first '<' is the
                            // title.
                            string[] sWords = sLine.Split(new char[] { '>' });
                            if (sWords.Length<2)
                            {
                                sError = sError + "  Error: line starting with " + sTag[1] + " could not be decipher." + System.Environment.NewLine;
                            }
                            else
                            {
                                // A new graph with the same name and text is opened when the
                                // current one already has an object, or has no object yet but both
                                // titles filled, so a slot holds at most two titles. np records
                                // each graph opened the second way, since such graphs share the
                                // object and series lines that follow.
                                if (graphPlotNumber[nGraphs] > 0 || (graphPlotNumber[nGraphs]==0 && !graphTitle1[nGraphs].Equals("") && !graphTitle2[nGraphs].Equals("")) )
                                {
                                    // next graph with same identification
                                    graphName[nGraphs + 1] = graphName[nGraphs];
                                    graphNameText[nGraphs + 1] = graphNameText[nGraphs];
                                    nGraphs++;
                                    np++;
                                }
                                string[] sWords2 = sWords[2].Split(new char[] { '<' });
                                if (graphTitle1[nGraphs].Length==0)
                                {
                                    graphTitle1[nGraphs] = sWords2[0];
                                    if (okDebug) sMessages = sMessages + "  =>" + graphTitle1[nGraphs] + System.Environment.NewLine;
                                }
                                else
                                {
                                    graphTitle2[nGraphs] = sWords2[0];
                                    if (okDebug) sMessages = sMessages + "  =>" + graphTitle1[nGraphs] + System.Environment.NewLine;
                                }
                            }
                        }
                        else if (sLine.StartsWith(sTag[2],StringComparison.OrdinalIgnoreCase))
                        {
                            // Object line: <object id="TSPlot1" width="100%" height="400" splits
                            // on double quotes into seven parts, with the id at 1, " height=" at 4
                            // and the height at 5. The classid attribute must be on the next line,
                            // as Write puts it.
                            string[] sWords = sLine.Split(new char[] { '"' });
                            if (sWords.Length!=7)
                            {
                                sError = sError + "  Error: line starting with " + sTag[2] + " could not be decipher." + System.Environment.NewLine;
                            }
                            else
                            {
                                // An object after a graph that already has one opens a new graph
                                // with no name or title of its own.
                                if (graphPlotNumber[nGraphs] > 0) nGraphs++;
                                string sFormat = "TSPlot";
                                bool ok = false;
                                // TSPlot3 gives plot number 3; on a failed parse TryParse leaves 0
                                // in the slot and an error is recorded.
                                if (sWords[1].Substring(0, sFormat.Length).Equals(sFormat,StringComparison.OrdinalIgnoreCase))
                                    ok = int.TryParse(sWords[1].Substring(sFormat.Length), out graphPlotNumber[nGraphs]);
                                if (!ok)
                                {
                                    sError = sError + "  Error: part of the line starting with" + sFormat + " could not be decipher." + System.Environment.NewLine;
                                }

                                // The part at index 4 must begin with a space before height, as in
                                // the object line Write produces.
                                sFormat = " height";
                                ok = false;
                                if (sWords[4].Substring(0, sFormat.Length).Equals(sFormat,StringComparison.OrdinalIgnoreCase))
                                    ok = int.TryParse(sWords[5], out graphHeight[nGraphs]);
                                if (!ok)
                                {
                                    sError = sError + "  Error: part of the line starting with" + sFormat + " could not be decipher." + System.Environment.NewLine;
                                }

                                if (okDebug) sMessages = sMessages + "  =>" + graphPlotNumber[nGraphs].ToString() + " ; " + graphHeight[nGraphs] + System.Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sTag[3],StringComparison.OrdinalIgnoreCase))
                        {
                            // The line classid="..." align="texttop"> splits on double quotes into
                            // five parts, with the class id at 1.
                            string[] sWords = sLine.Split(new char[] { '"' });
                            if (sWords.Length != 5)
                            {
                                sError = sError + System.Environment.NewLine + "  Error: line starting with " + sTag[3] + " could not be decipher." + System.Environment.NewLine;
                            }
                            else
                            {
                                if (classId.Length == 0) classId = sWords[1];
                                else if (!classId.Equals(sWords[1],StringComparison.OrdinalIgnoreCase))
                                {
                                    sError = sError + "  Error: " + classId + " != " + sWords[1] + System.Environment.NewLine;
                                }

                                if (okDebug) sMessages = sMessages + "  =>" + classId + System.Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sTag[4],StringComparison.OrdinalIgnoreCase))
                        {
                            // Series lines must address the current object: for plot number 2 the
                            // prefix is "rc = TSPlot2.", and a line naming another object is
                            // reported and ignored. Script lines without "rc = ", such as
                            // InitializeFromWeb and Apply, never reach this branch.
                            string sFormat = sTag[4] + graphPlotNumber[nGraphs].ToString() + ".";
                            if (!sLine.StartsWith(sFormat,StringComparison.OrdinalIgnoreCase))
                            {
                                sError = sError + "  Error: line does not start with " + sFormat + " and could not be decipher." + System.Environment.NewLine;
                            }
                            else
                            {

                                // The first rc line of an object allocates slots, with items -1
                                // and files empty, for the current slot and the np title-opened
                                // slots before it, because the first Add lines are moved to those
                                // slots.
                                if (graphSimFile[nGraphs] == null)
                                {
                                    for (int i = nGraphs - np; i <= nGraphs; i++)
                                    {
                                        graphSimFile[i] = Math1D.Uniform(MSHEhtml.nPlotsMax,"") ;
                                        graphSimItem[i] = Math1D.Uniform(MSHEhtml.nPlotsMax, -1);
                                        graphObsFile[i] = Math1D.Uniform(MSHEhtml.nPlotsMax,"");
                                        graphObsItem[i] = Math1D.Uniform(MSHEhtml.nPlotsMax, -1);
                                    }
                                }
                                // Keeps only the command and its argument list, for example
                                // SetPeriod(...).
                                sLine = sLine.Substring(sFormat.Length);
                                string[] sFormats = new string[] { "SetPeriod", "AddSimAndObsItem", "AddSimItem", "AddObsItem" };

                                if (sLine.StartsWith(sFormats[0],StringComparison.OrdinalIgnoreCase))
                                {
                                    // The argument list must have at least its two parentheses;
                                    // Substring(1, Length - 2) then drops the first and last
                                    // character, so "(a,b)" becomes "a,b".
                                    string sLine1 = sLine.Substring(sFormats[0].Length);
                                    if (sLine1.Length < 2)
                                    {
                                        sError = sError + "  Error: part of the line starting with" + sFormats[0] + " could not be decipher." + System.Environment.NewLine;
                                    }
                                    else
                                    {
                                        sLine1 = sLine1.Substring(1, sLine1.Length - 2);
                                        string[] sWords = sLine1.Split(new char[] { ',' });
                                        // The ten fields are year, month, day, hour and minute of
                                        // the start and then of the end, the form DateTimeToString
                                        // writes; seconds are set to 0. A non-numeric field or an
                                        // invalid date throws and is reported through the catch.
                                        if (sWords.Length != 10)
                                        {
                                            sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                graphPeriodStart[nGraphs] = new DateTime(int.Parse(sWords[0]), int.Parse(sWords[1]), int.Parse(sWords[2]), int.Parse(sWords[3]), int.Parse(sWords[4]), 0);
                                                graphPeriodEnd[nGraphs] = new DateTime(int.Parse(sWords[5]), int.Parse(sWords[6]), int.Parse(sWords[7]), int.Parse(sWords[8]), int.Parse(sWords[9]), 0);
                                                if (okDebug) sMessages = sMessages + "  =>" + graphPeriodStart[nGraphs].ToString() + " ; " + graphPeriodEnd[nGraphs].ToString() + System.Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                            }
                                        }
                                    }
                                }
                                else if (sLine.StartsWith(sFormats[1],StringComparison.OrdinalIgnoreCase))
                                {
                                    // Series lines are shared out to the title-opened graphs: with
                                    // np graphs waiting, nGraphs steps back np slots, copies plot
                                    // number, height and period from the slot holding the object,
                                    // takes the series, then steps forward and lowers np. Example
                                    // with np = 2 on slots s, s+1, s+2: the first Add goes to s,
                                    // the second to s+1 and later ones to s+2.
                                    if (np > 0)
                                    {
                                        nGraphs -= np;
                                        graphPlotNumber[nGraphs] = graphPlotNumber[nGraphs + np];
                                        graphHeight[nGraphs] = graphHeight[nGraphs + np];
                                        graphPeriodStart[nGraphs] = graphPeriodStart[nGraphs + np];
                                        graphPeriodEnd[nGraphs] = graphPeriodEnd[nGraphs + np];
                                    }

                                    string sLine1 = sLine.Substring(sFormats[1].Length);
                                    if (sLine1.Length < 2)
                                    {
                                        sError = sError + "  Error: part of the line starting with" + sFormats[1] + " could not be decipher." + System.Environment.NewLine;
                                    }
                                    else
                                    {
                                        sLine1 = sLine1.Substring(1, sLine1.Length - 2);
                                        string[] sWords = sLine1.Split(new char[] { ',' });
                                        // Four fields: quoted sim file, sim item, quoted obs file,
                                        // obs item. A comma inside a file name changes the count
                                        // and the line is reported.
                                        if (sWords.Length != 4)
                                        {
                                            sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                int np1 = graphNplots[nGraphs];
                                                // Substring(2, Length - 4) strips the quote and bar
                                                // before and after the name, so "|x.dat|" (9
                                                // characters) gives x.dat. A field of fewer than
                                                // four characters throws and is reported by the
                                                // catch.
                                                graphSimFile[nGraphs][np1] = sWords[0].Substring(2, sWords[0].Length - 4);
                                                graphSimItem[nGraphs][np1] = int.Parse(sWords[1]);
                                                graphObsFile[nGraphs][np1] = sWords[2].Substring(2, sWords[2].Length - 4);
                                                graphObsItem[nGraphs][np1] = int.Parse(sWords[3]);
                                                // The plot count grows only after all four fields
                                                // are stored; on a failure above it stays unchanged,
                                                // though fields already assigned in this try remain
                                                // in the slot.
                                                graphNplots[nGraphs]++;
                                                npTotal++;

                                                if (okDebug) sMessages = sMessages + "  =>" + graphSimFile[nGraphs][np1] + " , " + graphSimItem[nGraphs][np1].ToString()
                                                    + " ; " + graphObsFile[nGraphs][np1] + " , " + graphObsItem[nGraphs][np1].ToString()
                                                    + System.Environment.NewLine;

                                                // Both files are checked with File.Exists on the
                                                // path RelativePath returns for sPath and the stored
                                                // name; a missing file only adds a warning and does
                                                // not count toward okErrors.
                                                string s1 = RelativePath.CombineRelativePathDHI(sPath, graphSimFile[nGraphs][np1],true);
                                                if(!File.Exists(s1))
                                                    sMessages = sMessages + "  Warning: File " + s1 + " does not exist!" + System.Environment.NewLine;
                                                s1 = RelativePath.CombineRelativePathDHI(sPath, graphObsFile[nGraphs][np1],true);
                                                if (!File.Exists(s1))
                                                    sMessages = sMessages + "  Warning: File " + s1 + " does not exist!" + System.Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                            }
                                        }
                                    }
                                    // Moves back to the object's slot; with np lowered, the next
                                    // series line goes to the following title-opened slot, or to
                                    // the object's slot once np reaches 0.
                                    if (np > 0)
                                    {
                                        nGraphs += np;
                                        np--;
                                    }
                                }
                                else if (sLine.StartsWith(sFormats[2],StringComparison.OrdinalIgnoreCase))
                                {
                                    if (np > 0)
                                    {
                                        nGraphs -= np;
                                        graphPlotNumber[nGraphs] = graphPlotNumber[nGraphs + np];
                                        graphHeight[nGraphs] = graphHeight[nGraphs + np];
                                        graphPeriodStart[nGraphs] = graphPeriodStart[nGraphs + np];
                                        graphPeriodEnd[nGraphs] = graphPeriodEnd[nGraphs + np];
                                    }

                                    string sLine1 = sLine.Substring(sFormats[2].Length);

                                   
                                    if (sLine1.Length < 2)
                                    {
                                        sError = sError + "  Error: part of the line starting with" + sFormats[2] + " could not be decipher." + System.Environment.NewLine;
                                    }
                                    else
                                    {
                                        sLine1 = sLine1.Substring(1, sLine1.Length - 2);
                                        string[] sWords = sLine1.Split(new char[] { ',' });
                                        // AddSimItem takes a quoted sim file and an item; the
                                        // slot's obs item stays -1 and its obs file empty.
                                        if (sWords.Length != 2)
                                        {
                                            sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                int np1 = graphNplots[nGraphs];
                                                graphSimFile[nGraphs][np1] = sWords[0].Substring(2, sWords[0].Length - 4);
                                                graphSimItem[nGraphs][np1] = int.Parse(sWords[1]);
                                                graphNplots[nGraphs]++;
                                                npTotal++;

                                                if (okDebug) sMessages = sMessages + "  =>" + graphSimFile[nGraphs][np1] + " , " + graphSimItem[nGraphs][np1].ToString() + System.Environment.NewLine;

                                                string s1 = RelativePath.CombineRelativePathDHI(sPath, graphSimFile[nGraphs][np1],true);
                                                if (!File.Exists(s1))
                                                    sMessages = sMessages + "  Warning: File " + s1 + " does not exist!" + System.Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                            }
                                        }
                                    }
                                    if (np > 0)
                                    {
                                        nGraphs += np;
                                        np--;
                                    }
                                }
                                else if (sLine.StartsWith(sFormats[3],StringComparison.OrdinalIgnoreCase))
                                {
                                    if (np > 0)
                                    {
                                        nGraphs -= np;
                                        graphPlotNumber[nGraphs] = graphPlotNumber[nGraphs + np];
                                        graphHeight[nGraphs] = graphHeight[nGraphs + np];
                                        graphPeriodStart[nGraphs] = graphPeriodStart[nGraphs + np];
                                        graphPeriodEnd[nGraphs] = graphPeriodEnd[nGraphs + np];
                                    }

                                    string sLine1 = sLine.Substring(sFormats[3].Length);

                                    if (sLine1.Length < 2)
                                    {
                                        sError = sError + "  Error: part of the line starting with" + sFormats[3] + " could not be decipher." + System.Environment.NewLine;
                                    }
                                    else
                                    {
                                        sLine1 = sLine1.Substring(1, sLine1.Length - 2);
                                        string[] sWords = sLine1.Split(new char[] { ',' });
                                        // AddObsItem mirrors AddSimItem for the obs side; the
                                        // slot's sim item stays -1 and its sim file empty.
                                        if (sWords.Length != 2)
                                        {
                                            sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                int np1 = graphNplots[nGraphs];
                                                graphObsFile[nGraphs][np1] = sWords[0].Substring(2, sWords[0].Length - 4);
                                                graphObsItem[nGraphs][np1] = int.Parse(sWords[1]);
                                                graphNplots[nGraphs]++;
                                                npTotal++;

                                                if (okDebug) sMessages = sMessages + "  =>" + graphObsFile[nGraphs][np1] + " , " + graphObsItem[nGraphs][np1].ToString() + System.Environment.NewLine;

                                                string s1 = RelativePath.CombineRelativePathDHI(sPath, graphObsFile[nGraphs][np1],true); 
                                                if (!File.Exists(s1))
                                                    sMessages = sMessages + "  Warning: File " + s1 + " does not exist!" + System.Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sError = sError + "  Error: part of the line '" + sLine1 + "' could not be decipher." + System.Environment.NewLine;
                                            }
                                        }
                                    }
                                    if (np > 0)
                                    {
                                        nGraphs += np;
                                        np--;
                                    }
                                }
                                else sError = sError + "  Error: line not processed" + System.Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sTag[5],StringComparison.OrdinalIgnoreCase))
                        {
                            // Back-link line: <p><a href="#x"><font face="Arial"><
                            // back</font></a></p> splits on double quotes into five parts, with
                            // the target at 1.
                            string[] sWords = sLine.Split(new char[] { '"' });
                            if (sWords.Length != 5)
                            {
                                sError = sError + "  Error: line starting with " + sTag[5] + " could not be decipher." + System.Environment.NewLine;
                            }
                            else
                            {
                                href[nGraphs] = sWords[1];
                                if (okDebug) sMessages = sMessages +  "  =>" + href[nGraphs] + System.Environment.NewLine;
                                // The back link closes the graph: the next slot becomes current
                                // and np resets, so a following anchor finds plot number 0 there
                                // and does not advance again.
                                nGraphs++;
                                np=0;   // for error handling
                            }
                        }
                        // Each failing line is reported once with its file line number and text,
                        // followed by all its error texts.
                        if (sError.Length > 0)
                        {
                            sMessages = sMessages + " Line No. " + indexLine.ToString() + sLine + System.Environment.NewLine;
                            sMessages = sMessages + sError;
                            ni++;
                        }
                    }
                }
                ofile.Close();
                // A last graph with series but no back-link line is counted here; one that has an
                // object but no series is not.
                if(graphNplots[nGraphs]>0) nGraphs++;
                nGraphsPerFile[kFile] = nGraphs - ng;
                sMessages = sMessages + " ... Number of graphs read in html file= " + nGraphsPerFile[kFile].ToString()
                    + ", total number of plots= " + npTotal.ToString() + System.Environment.NewLine;
            }

            okErrors = (ni > 0) ? true : false;

            sMessages = sMessages + "Total Number of graphs= " + nGraphs.ToString() + System.Environment.NewLine;
            ReduceDim();
        }

        /// <summary>
        /// reduce the dimension of the arrays
        /// </summary>
        private void ReduceDim()
        {
            // Each array is passed to Math1D.Copy with bounds 0 and count minus one;
            // nGraphsPerFile already has nHtmlFiles entries and is left as is.
            nameHtmlFiles = Math1D.Copy(nameHtmlFiles, 0, nHtmlFiles - 1);
            graphFileIndex = Math1D.Copy(graphFileIndex, 0, nGraphs - 1);
            graphName = Math1D.Copy(graphName, 0, nGraphs - 1);
            graphNameText = Math1D.Copy(graphNameText, 0, nGraphs - 1);
            graphTitle1 = Math1D.Copy(graphTitle1, 0, nGraphs - 1);
            graphTitle2 = Math1D.Copy(graphTitle2, 0, nGraphs - 1);
            graphPlotNumber = Math1D.Copy(graphPlotNumber, 0, nGraphs - 1);
            graphHeight = Math1D.Copy(graphHeight, 0, nGraphs - 1);
            graphPeriodStart = Math1D.Copy(graphPeriodStart, 0, nGraphs - 1);
            graphPeriodEnd = Math1D.Copy(graphPeriodEnd, 0, nGraphs - 1);


            graphNplots = Math1D.Copy(graphNplots, 0, nGraphs - 1);
            // Only the first nGraphs inner arrays are replaced, using graphNplots[i] - 1 as the
            // upper bound; the outer jagged arrays keep their capacity length.
            for (int i = 0; i < nGraphs; i++)
            {
                graphSimFile[i] = Math1D.Copy(graphSimFile[i], 0, graphNplots[i] - 1);
                graphObsFile[i] = Math1D.Copy(graphObsFile[i], 0, graphNplots[i] - 1);
                graphSimItem[i] = Math1D.Copy(graphSimItem[i], 0, graphNplots[i] - 1);
                graphObsItem[i] = Math1D.Copy(graphObsItem[i], 0, graphNplots[i] - 1);
            }
            href = Math1D.Copy(href, 0, nGraphs - 1);
        }

        /// <summary>
        ///    method to copy the object
        /// </summary>
        /// <returns>copy of the " this" object </returns>
        public MSHEhtml Copy()
        {
            // The copy is built with the sized constructor and each array then replaced with a
            // Math1D.Copy result. okDetailed is not copied, so the copy keeps the constructor's
            // true.
            MSHEhtml NewObject = new MSHEhtml(nHtmlFiles, nGraphs);
            NewObject.pathHtmlFiles = pathHtmlFiles;
            NewObject.nameHtmlFiles = Math1D.Copy(nameHtmlFiles);
            NewObject.nGraphsPerFile = Math1D.Copy(nGraphsPerFile);
            NewObject.graphFileIndex = Math1D.Copy(graphFileIndex);
            NewObject.graphName = Math1D.Copy(graphName);
            NewObject.graphNameText = Math1D.Copy(graphNameText);
            NewObject.graphTitle1 = Math1D.Copy(graphTitle1);
            NewObject.graphTitle2 = Math1D.Copy(graphTitle2);
            NewObject.graphPlotNumber = Math1D.Copy(graphPlotNumber);
            NewObject.graphHeight = Math1D.Copy(graphHeight);
            NewObject.classId = classId;
            NewObject.graphPeriodStart = Math1D.Copy(graphPeriodStart);
            NewObject.graphPeriodEnd = Math1D.Copy(graphPeriodEnd);
            NewObject.graphNplots = Math1D.Copy(graphNplots);


            // The outer jagged arrays come from the sized constructor with length nGraphs, so only
            // their inner arrays are copied here.
            for (int i = 0; i < nGraphs; i++)
            {
                NewObject.graphSimFile[i] = Math1D.Copy(graphSimFile[i]);
                NewObject.graphSimItem[i] = Math1D.Copy(graphSimItem[i]);
                NewObject.graphObsFile[i] = Math1D.Copy(graphObsFile[i]);
                NewObject.graphObsItem[i] = Math1D.Copy(graphObsItem[i]);
            }
            NewObject.href = Math1D.Copy(href);

            // Messages and the page and suppression settings are carried over, so the copy writes
            // its files the same way.
            NewObject.sMessages = sMessages;
            NewObject.okErrors = okErrors;
            NewObject.nPlotsPerPage = nPlotsPerPage;
            NewObject.okSupressBlankLinesAndRef = okSupressBlankLinesAndRef;
            return NewObject;
        }
        /// <summary>
        /// to write MSHE in form of a html file,, to be read by this constructor
        /// </summary>
        /// <param name="nHtmlFilesMax">only the graphs of the first nHtmlFilesMax html files are written</param>
        /// <returns>true if the files were written without error</returns>
        public bool Write(int nHtmlFilesMax)
        {
            // The folder is created before the empty check, so a call with no graphs still creates
            // it and returns true; sMessages is overwritten.
            if (!Directory.Exists(pathHtmlFiles))
                Directory.CreateDirectory(pathHtmlFiles);
            sMessages = "Directory = '" + pathHtmlFiles + System.Environment.NewLine;
            sMessages = sMessages + "Number of files to create = " + nHtmlFiles.ToString() + Environment.NewLine;

            if (nGraphs == 0) return true;
            try
            {

                StreamWriter ofile = null;
                char chr = '"';
                int page = 0;
                int nTSofthisFile = 0;
                for (int i = 0; i < nGraphs; i++)
                {
                    // Graphs of files with index nHtmlFilesMax or above are skipped, so a value of
                    // at least nHtmlFiles writes every file.
                    if (graphFileIndex[i]<nHtmlFilesMax)
                    {

                        // A file is opened, and overwritten, only at a graph with plot number 1,
                        // so each written file's graphs must be adjacent and start at 1, as
                        // SetNoGraphsPerHtml sets them. Otherwise lines go to the writer of a
                        // closed file or to null; the exception is caught and Write returns false.
                        if (graphPlotNumber[i] == 1)
                        {
                            sMessages = sMessages + "Writing file " + nameHtmlFiles[graphFileIndex[i]] + " ..." + Environment.NewLine;
                            ofile = new StreamWriter(Path.Combine(pathHtmlFiles, nameHtmlFiles[graphFileIndex[i]]), false);
                            // The page-break style and the opening body tag are written only when
                            // paging is on.
                            if (nPlotsPerPage > 0)
                            {
                                ofile.WriteLine("<style> p.page { page-break-after: always; } </style>");
                                ofile.WriteLine("<body>");
                            }
                            page = 0; nTSofthisFile = 0;
                        }

                        // With nPlotsPerPage = 3, graphs 1 to 3 are written, a page-break
                        // paragraph precedes graph 4, and so on; the counter restarts with each
                        // file.
                        if (nPlotsPerPage > 0 && page == nPlotsPerPage)
                        {
                            ofile.WriteLine("<p class=" + chr + "page" + chr + "></p>");
                            page = 0;
                        }

                        // Anchor and title lines are written only when non-empty, in the shapes
                        // the reader's tags 0 and 1 expect.
                        if(graphName[i].Length>0 || graphNameText[i].Length>0)
                            ofile.WriteLine("<p><big><a name=" + chr + graphName[i] + chr+ ">"+ graphNameText[i]+"</a></big></p>");
                        if (graphTitle1[i].Length > 0)
                            ofile.WriteLine("<p><big>" + graphTitle1[i] + "</big></p>");
                        if (graphTitle2[i].Length > 0)
                            ofile.WriteLine("<p><big>" + graphTitle2[i] + "</big></p>");
                        ofile.WriteLine("<p>");

                        string tsplot = "TSPlot" + graphPlotNumber[i].ToString();
                        // The object id and classid go on two lines that match the reader's
                        // seven-part and five-part splits, so a written file reads back.
                        ofile.WriteLine("<object id=" + chr + tsplot + chr + " width=" + chr + "100%" + chr + " height=" + chr + graphHeight[i].ToString() + chr);
                        ofile.WriteLine("classid=" + chr + classId + chr + " align=" + chr + "texttop" + chr + ">");
                        ofile.WriteLine("</object>");
                        ofile.WriteLine("</p>");
                        ofile.WriteLine("<p><script language=" + chr + "VBScript" + chr + "><!--");
                        ofile.WriteLine("Dim mybool ");
                        ofile.WriteLine("Dim rc ");
                        ofile.WriteLine(tsplot + ".InitializeFromWeb()");
                        // SetPeriod is written for every graph, even one whose dates were never
                        // set and hold DateTime default values.
                        ofile.WriteLine("rc = " + tsplot + ".SetPeriod(" + DateTimeToString(graphPeriodStart[i])
                            + "," + DateTimeToString(graphPeriodEnd[i]) + ")");

                        for (int j = 0; j < graphNplots[i]; j++)
                        {
                            // A series with both items above 0 becomes AddSimAndObsItem, otherwise
                            // its positive side alone; a series with neither item positive writes
                            // nothing but is still counted. File names are wrapped in quotes and
                            // bars, which the reader strips with Substring(2, Length - 4).
                            if (graphSimItem[i][j] > 0 && graphObsItem[i][j] > 0)
                                ofile.WriteLine("rc = " + tsplot + ".AddSimAndObsItem(" + chr + "|" + graphSimFile[i][j] + "|" + chr
                                    + "," + graphSimItem[i][j] + "," + chr + "|" + graphObsFile[i][j] + "|" + chr + "," + graphObsItem[i][j] + ")");
                            else if (graphSimItem[i][j] > 0)
                                ofile.WriteLine("rc = " + tsplot + ".AddSimItem(" + chr + "|" + graphSimFile[i][j] + "|" + chr
                                    + "," + graphSimItem[i][j] + ")");
                            else if (graphObsItem[i][j] > 0)
                                ofile.WriteLine("rc = " + tsplot + ".AddObsItem(" + chr + "|" + graphObsFile[i][j] + "|" + chr + ","
                                    + graphObsItem[i][j] + ")");
                            nTSofthisFile++;
                        }
                        ofile.WriteLine(tsplot + ".Apply()");
                        ofile.WriteLine("--></script></p>");
                        // When suppressed, no back link closes the graph on reading; the reader
                        // then opens the next graph when the following anchor or object meets a
                        // slot whose plot number is set.
                        if (!okSupressBlankLinesAndRef)
                        {
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            if (href[i].Length > 0)
                                ofile.WriteLine("<p><a href=" + chr + href[i] + chr + "><font face=" + chr + "Arial" + chr + ">< back</font></a></p>");
                        }
                        page++;

                        // The file is finished at the last graph or when the next graph has
                        // another file index; the count in the message comes from nGraphsPerFile,
                        // not from the graphs actually written.
                        if (i == nGraphs - 1 || graphFileIndex[i] != graphFileIndex[i + 1])
                        {
                            ofile.WriteLine("</body>");
                            ofile.WriteLine("</html>");
                            ofile.Close();

                            sMessages = sMessages + " ... Number of graphs saved in html file= " + nGraphsPerFile[graphFileIndex[i]].ToString() + ", total number of plots= " + nTSofthisFile.ToString() + System.Environment.NewLine;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // On any exception the message is appended and false returned; files finished
                // before the failure stay on disk.
                sMessages = sMessages + " Error while writing the html files. " + ee.Message + " => Process Aborted." + System.Environment.NewLine;
                return false;
            }

            return true;
        }


        /// <summary>
        /// to write MSHE in form of a html file,, to be read by this constructor
        /// </summary>
        /// <param name="nHtmlFilesMax">only the graphs of the first nHtmlFilesMax html files are written</param>
        /// <returns>true if the files were written without error</returns>
        public bool WritePngs(int nHtmlFilesMax)
        {
            // Despite its name it writes the same html as Write, line for line, and no image
            // files; a change to the output of one leaves the other unchanged.
            if (!Directory.Exists(pathHtmlFiles))
                Directory.CreateDirectory(pathHtmlFiles);
            sMessages = "Directory = '" + pathHtmlFiles + System.Environment.NewLine;
            sMessages = sMessages + "Number of files to create = " + nHtmlFiles.ToString() + Environment.NewLine;

            if (nGraphs == 0) return true;
            try
            {

                StreamWriter ofile = null;
                char chr = '"';
                int page = 0;
                int nTSofthisFile = 0;
                for (int i = 0; i < nGraphs; i++)
                {
                    if (graphFileIndex[i] < nHtmlFilesMax)
                    {

                        if (graphPlotNumber[i] == 1)
                        {
                            sMessages = sMessages + "Writing file " + nameHtmlFiles[graphFileIndex[i]] + " ..." + Environment.NewLine;
                            ofile = new StreamWriter(Path.Combine(pathHtmlFiles, nameHtmlFiles[graphFileIndex[i]]), false);
                            if (nPlotsPerPage > 0)
                            {
                                ofile.WriteLine("<style> p.page { page-break-after: always; } </style>");
                                ofile.WriteLine("<body>");
                            }
                            page = 0; nTSofthisFile = 0;
                        }

                        if (nPlotsPerPage > 0 && page == nPlotsPerPage)
                        {
                            ofile.WriteLine("<p class=" + chr + "page" + chr + "></p>");
                            page = 0;
                        }

                        if (graphName[i].Length > 0 || graphNameText[i].Length > 0)
                            ofile.WriteLine("<p><big><a name=" + chr + graphName[i] + chr + ">" + graphNameText[i] + "</a></big></p>");
                        if (graphTitle1[i].Length > 0)
                            ofile.WriteLine("<p><big>" + graphTitle1[i] + "</big></p>");
                        if (graphTitle2[i].Length > 0)
                            ofile.WriteLine("<p><big>" + graphTitle2[i] + "</big></p>");
                        ofile.WriteLine("<p>");

                        string tsplot = "TSPlot" + graphPlotNumber[i].ToString();
                        ofile.WriteLine("<object id=" + chr + tsplot + chr + " width=" + chr + "100%" + chr + " height=" + chr + graphHeight[i].ToString() + chr);
                        ofile.WriteLine("classid=" + chr + classId + chr + " align=" + chr + "texttop" + chr + ">");
                        ofile.WriteLine("</object>");
                        ofile.WriteLine("</p>");
                        ofile.WriteLine("<p><script language=" + chr + "VBScript" + chr + "><!--");
                        ofile.WriteLine("Dim mybool ");
                        ofile.WriteLine("Dim rc ");
                        ofile.WriteLine(tsplot + ".InitializeFromWeb()");
                        ofile.WriteLine("rc = " + tsplot + ".SetPeriod(" + DateTimeToString(graphPeriodStart[i])
                            + "," + DateTimeToString(graphPeriodEnd[i]) + ")");


                        for (int j = 0; j < graphNplots[i]; j++)
                        {
                            if (graphSimItem[i][j] > 0 && graphObsItem[i][j] > 0)
                                ofile.WriteLine("rc = " + tsplot + ".AddSimAndObsItem(" + chr + "|" + graphSimFile[i][j] + "|" + chr
                                    + "," + graphSimItem[i][j] + "," + chr + "|" + graphObsFile[i][j] + "|" + chr + "," + graphObsItem[i][j] + ")");
                            else if (graphSimItem[i][j] > 0)
                                ofile.WriteLine("rc = " + tsplot + ".AddSimItem(" + chr + "|" + graphSimFile[i][j] + "|" + chr
                                    + "," + graphSimItem[i][j] + ")");
                            else if (graphObsItem[i][j] > 0)
                                ofile.WriteLine("rc = " + tsplot + ".AddObsItem(" + chr + "|" + graphObsFile[i][j] + "|" + chr + ","
                                    + graphObsItem[i][j] + ")");
                            nTSofthisFile++;
                        }

                        ofile.WriteLine(tsplot + ".Apply()");
                        ofile.WriteLine("--></script></p>");
                        if (!okSupressBlankLinesAndRef)
                        {
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            ofile.WriteLine(" ");
                            if (href[i].Length > 0)
                                ofile.WriteLine("<p><a href=" + chr + href[i] + chr + "><font face=" + chr + "Arial" + chr + ">< back</font></a></p>");
                        }
                        page++;

                        if (i == nGraphs - 1 || graphFileIndex[i] != graphFileIndex[i + 1])
                        {
                            ofile.WriteLine("</body>");
                            ofile.WriteLine("</html>");
                            ofile.Close();

                            sMessages = sMessages + " ... Number of graphs saved in html file= " + nGraphsPerFile[graphFileIndex[i]].ToString()
                                + ", total number of plots= " + nTSofthisFile.ToString() + System.Environment.NewLine;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                sMessages = sMessages + " Error while writing the html files. " + ee.Message + " => Process Aborted." + System.Environment.NewLine;
                return false;
            }

            return true;
        }

        /// <summary>
        /// private method to convert a date to a string
        /// </summary>
        /// <param name="D"> date</param>
        /// <returns>date as a string, with format year,month,day,hour,minute</returns>
        private static string DateTimeToString(DateTime D)
        {
            // Fields are not zero-padded and seconds are dropped: month 3, day 5, hour 7, minute 5
            // give the year followed by ",3,5,7,5". The reader's SetPeriod branch splits exactly
            // this five-field form.
            return D.Year.ToString() + "," + D.Month.ToString() + "," + D.Day.ToString() + "," + D.Hour.ToString() + "," + D.Minute.ToString();
        }
        /// <summary>
        /// toString method
        /// </summary>
        /// <returns> string of all the variables of the object</returns>
        public string ToStringS()
        {
            // Overwrites sMessages with the listing and returns it.
            sMessages = "Path= " + pathHtmlFiles + Environment.NewLine;
            sMessages = sMessages + "Number of html files= " + nHtmlFiles.ToString() + Environment.NewLine;
            sMessages = sMessages + "classid=" + classId + Environment.NewLine;
            for (int i = 0; i < nGraphs; i++)
            {
                // A file heading precedes the first graph of each file, found by plot number 1.
                if (graphPlotNumber[i] == 1){
                    sMessages = sMessages + "File Number " + (graphFileIndex[i] + 1).ToString() + "= " + nameHtmlFiles[graphFileIndex[i]] + System.Environment.NewLine;
                }
                sMessages = sMessages + " Graph Number= " + (i + 1).ToString() + System.Environment.NewLine;
                sMessages = sMessages + " Name= " + graphName[i] + ", Text= " + graphNameText[i] + System.Environment.NewLine;;
                sMessages = sMessages + " Title 1= " + graphTitle1[i] + System.Environment.NewLine;;
                sMessages = sMessages + " Title 2= " + graphTitle2[i] + System.Environment.NewLine;;
                sMessages = sMessages + " Plot Number= " + graphPlotNumber[i].ToString() + System.Environment.NewLine;
                sMessages = sMessages + " Height= " + graphHeight[i].ToString() + System.Environment.NewLine;
                sMessages = sMessages + " SetPeriod= " + DateTimeToString(graphPeriodStart[i])
                    + "; " + DateTimeToString(graphPeriodEnd[i]) + System.Environment.NewLine;
                sMessages = sMessages + " Number of Plots= " + graphNplots[i].ToString() + System.Environment.NewLine;
                for (int j = 0; j < graphNplots[i]; j++)
                {
                    // Here only -1 counts as absent, while Write skips items at or below 0, so an
                    // item of 0, as Decouple leaves, is listed though Write omits it.
                    if (graphSimItem[i][j] != -1 && graphObsItem[i][j] != -1)
                        sMessages = sMessages + "  AddSimAndObsItem= "
                        + graphSimFile[i][j] + "," + graphSimItem[i][j] + "; "
                        + graphObsFile[i][j] + "," + graphObsItem[i][j] + Environment.NewLine;
                    else if (graphSimItem[i][j] != -1)
                        sMessages = sMessages + "  AddSimItem= "
                        + graphSimFile[i][j] + "," + graphSimItem[i][j] + Environment.NewLine;
                    else if (graphObsItem[i][j] != -1)
                        sMessages = sMessages + "  AddObsItem= "
                        + graphObsFile[i][j] + "," + graphObsItem[i][j] + Environment.NewLine;
                }
                sMessages = sMessages + " href= " + href[i] + Environment.NewLine;
                sMessages += Environment.NewLine;
            }
            
            return sMessages;
        }

        public void SetHeight(int newHeight)
        {
            // Replaces the array with a new one of length nGraphs, all entries newHeight.
            graphHeight = Math1D.Uniform(nGraphs, newHeight);
        }

        /// <summary>
        /// to eliminate redundancy. First ocurrence is kept
        /// </summary>
        public void Decouple()
        {
            // Splits each graph's series into one-sided entries and drops repeats: for each series
            // the obs side, then the sim side, is added unless an entry with the same file name,
            // compared by Path.GetFileName ignoring case, and the same item exists. Example:
            // (A,1,B,2) and (A,1,C,2) become obs B 2, sim A 1, obs C 2. Same-named files in
            // different folders count as duplicates.
            for (int i = 0; i < nGraphs; i++)
            {
                // Each series adds at most two entries, so twice the series count is enough.
                int n = graphNplots[i]*2;
                string[] graphSimFile_i = new string[n];
                int[] graphSimItem_i = new int[n];
                string[] graphObsFile_i = new string[n];
                int[] graphObsItem_i = new int[n];
                int np=0;
                for (int j = 0; j < graphNplots[i]; j++)
                {
                    if (graphObsItem[i][j] > 0)
                    {
                        string s1 = Path.GetFileName(graphObsFile[i][j]);
                        bool ok = false;
                        int k = 0;
                        while (!ok && k < np)
                        {
                            string s2 = Path.GetFileName(graphObsFile_i[k]);
                            ok = s2.Equals(s1, StringComparison.OrdinalIgnoreCase) && graphObsItem_i[k] == graphObsItem[i][j];
                            k++;
                        }
                        if (!ok)
                        {
                            graphObsFile_i[np] = graphObsFile[i][j];
                            graphObsItem_i[np] = graphObsItem[i][j];
                            // The other side gets an empty file and item 0, not -1, since the new
                            // int arrays start at 0.
                            graphSimFile_i[np] = "";
                            
                            np++;
                        }
                    }
                    if (graphSimItem[i][j] > 0)
                    {
                        string s1 = Path.GetFileName(graphSimFile[i][j]);
                        bool ok = false;
                        int k = 0;
                        while (!ok && k < np)
                        {
                            // Sim matches are sought among all entries so far; obs entries carry
                            // an empty sim file and match only a sim name that is empty too.
                            string s2 = Path.GetFileName(graphSimFile_i[k]);
                            ok = s2.Equals(s1, StringComparison.OrdinalIgnoreCase) &&  graphSimItem_i[k] == graphSimItem[i][j];
                            k++;
                        }
                        if (!ok)
                        {
                            graphSimFile_i[np] = graphSimFile[i][j];
                            graphSimItem_i[np] = graphSimItem[i][j];
                            graphObsFile_i[np] = "";

                            np++;
                        }
                    }
                }

                // Items at or below 0 are not kept, so a graph without positive items ends with np
                // 0 and Copy is passed bounds 0 and -1.
                graphSimFile[i] = Math1D.Copy(graphSimFile_i, 0, np - 1);
                graphSimItem[i] = Math1D.Copy(graphSimItem_i, 0, np - 1);
                graphObsFile[i] = Math1D.Copy(graphObsFile_i, 0, np - 1);
                graphObsItem[i] = Math1D.Copy(graphObsItem_i, 0, np - 1);

                graphNplots[i] = np;
            }
        }
        /// <summary>
        /// distributes the graphs over html files, with a given number of graphs per file
        /// </summary>
        /// <param name="nGraphsPerHtml">number of graphs per html file, limited between 1 and nGraphsPerHtmlMax</param>
        public void SetNoGraphsPerHtml(int nGraphsPerHtml)
        {
            if (nGraphsPerHtml < 1)
                nGraphsPerHtml = 1;
            else if (nGraphsPerHtml > nGraphsPerHtmlMax)
                nGraphsPerHtml = nGraphsPerHtmlMax;


            // The file count is rounded up: 12 graphs at 5 per file give 12 / 5 = 2, plus 1 for
            // the remainder, so 3 files.
            nHtmlFiles = nGraphs / nGraphsPerHtml;
            if (nGraphs % nGraphsPerHtml > 0) nHtmlFiles++;
            // Both arrays are rebuilt, so names and counts from reading or combining are
            // discarded.
            nameHtmlFiles = new string[nHtmlFiles];
            nGraphsPerFile = new int[nHtmlFiles];
            for (int i = 0; i < nGraphs; i++)
            {
                // Graph i goes to file i / n with plot number i % n + 1; in the example, graphs 10
                // and 11 are plots 1 and 2 of the third file.
                int j = i / nGraphsPerHtml;
                nameHtmlFiles[j] = GetHtmlName(j);
                nGraphsPerFile[j]++;
                graphFileIndex[i] = j;
                graphPlotNumber[i] = (i % nGraphsPerHtml) + 1;
            }
        }

        public void SetPeriod(DateTime DS, DateTime DE)
        {
            // Every graph gets the same start and end; both arrays are replaced with length
            // nGraphs.
            graphPeriodStart = Math1D.Uniform(nGraphs, DS);
            graphPeriodEnd = Math1D.Uniform(nGraphs, DE);
        }

        public static string GetHtmlName(int kHtmlFiles)
        {
            // Takes a zero-based index: 0 gives DetTS0001.html and 11 gives DetTS0012.html; from
            // index 9999 on the number has five digits.
            return "DetTS" + (kHtmlFiles + 1).ToString("0000") + ".html";
        }

        /// <summary>
        /// match (if one) the graphs in this object with the graphs of the parameterr MSHE0 object.
        /// </summary>
        /// <param name="MSHE0">despository object for the graphs</param>
        /// <param name="MI">has has the same dimension as the number of graphs in this object.  It summarize the match between  graphs: MI[i] gives the graph number of MSHE0 that matches with graph i of this object.  MI=-1 if there is no match </param>
        /// <returns>combined object</returns>
        public MSHEhtml CombineTo(MSHEhtml MSHE0, int[] MI)
        {
            
            
            // MI has one entry per possible graph of the result, which also sets the result's
            // array size. Entries below nGraphs map this object's graph j to an MSHE0 graph whose
            // series are appended, or to -1. Entries from nGraphs on name MSHE0 graphs to add as
            // new graphs, and negative ones are skipped, so MI must be at least nGraphs long.
            MSHEhtml MSHE = new MSHEhtml(nHtmlFiles + MSHE0.nHtmlFiles, MI.Length);
            MSHE.sMessages = "Building combined set of html files ..." + System.Environment.NewLine;
            MSHE.sMessages = MSHE.sMessages + "Graph Number: html file name, title, number of plots from set1, number of plots from set2" + System.Environment.NewLine;
            // The result points to a folder named after this one with _combined appended; Write
            // creates it if absent.
            MSHE.pathHtmlFiles = pathHtmlFiles + "_combined";
            MSHE.classId = classId;
            // This object's files keep their names and counts and stay first in the list.
            for (int i = 0; i < nHtmlFiles; i++)
            {
                MSHE.nameHtmlFiles[i] = nameHtmlFiles[i];
                MSHE.nGraphsPerFile[i] = nGraphsPerFile[i];
            }
            for (int j = 0; j < nGraphs; j++)
            {
                MSHE.graphFileIndex[j] = graphFileIndex[j];
                MSHE.graphName[j] = graphName[j];
                MSHE.graphNameText[j] = graphNameText[j];
                MSHE.graphTitle1[j] = graphTitle1[j];
                MSHE.graphTitle2[j] = graphTitle2[j];
                MSHE.graphPlotNumber[j] = graphPlotNumber[j];
                MSHE.graphHeight[j] = graphHeight[j];
                MSHE.graphPeriodStart[j] = graphPeriodStart[j];
                MSHE.graphPeriodEnd[j] = graphPeriodEnd[j];
                MSHE.graphNplots[j] = graphNplots[j];
                MSHE.sMessages = MSHE.sMessages + (j + 1).ToString() + ": " + MSHE.nameHtmlFiles[graphFileIndex[j]]
                    + ", " + MSHE.graphTitle1[j] + ", " + graphNplots[j] + ", ";
                int k = MI[j];
                if (k >= 0)
                {
                    // A matched graph's series count is its own plus MSHE0's.
                    MSHE.graphNplots[j] += MSHE0.graphNplots[k];
                    MSHE.sMessages = MSHE.sMessages + MSHE0.graphNplots[k].ToString();
                }
                else
                {
                    MSHE.sMessages = MSHE.sMessages + "no match";
                }
                MSHE.sMessages = MSHE.sMessages + System.Environment.NewLine;

                // The arrays are sized to the combined series count, which may exceed nPlotsMax.
                MSHE.graphSimFile[j] = new string[MSHE.graphNplots[j]];
                MSHE.graphSimItem[j] = new int[MSHE.graphNplots[j]];
                MSHE.graphObsFile[j] = new string[MSHE.graphNplots[j]];
                MSHE.graphObsItem[j] = new int[MSHE.graphNplots[j]];

                for (int ip = 0; ip < graphNplots[j]; ip++)
                {
                    MSHE.graphSimFile[j][ip] = graphSimFile[j][ip];
                    MSHE.graphSimItem[j][ip] = graphSimItem[j][ip];
                    MSHE.graphObsFile[j][ip] = graphObsFile[j][ip];
                    MSHE.graphObsItem[j][ip] = graphObsItem[j][ip];
                }
                if (k >= 0)
                {
                    for (int ip = 0; ip < MSHE0.graphNplots[k]; ip++)
                    {
                        int ipp = graphNplots[j] + ip;
                        // Series from MSHE0 follow this graph's own series, their file references
                        // passed through RelativePath with MSHE0's folder and the combined folder.
                        MSHE.graphSimFile[j][ipp] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles, MSHE0.graphSimFile[k][ip],MSHE.pathHtmlFiles,true); 
                        MSHE.graphSimItem[j][ipp] = MSHE0.graphSimItem[k][ip];
                        MSHE.graphObsFile[j][ipp] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles,MSHE0.graphObsFile[k][ip],MSHE.pathHtmlFiles,true);
                        MSHE.graphObsItem[j][ipp] = MSHE0.graphObsItem[k][ip];
                    }
                }
                // A matched graph keeps its own names, titles, period, height and back link; only
                // the series come from MSHE0.
                MSHE.href[j] = href[j];
            }

            for (int i = 0; i < MSHE0.nHtmlFiles; i++)
            {
                int ii = nHtmlFiles + i;
                // MSHE0's files get new names that continue the numbering: with 3 files here, its
                // first file becomes DetTS0004.html. Their counts start at 0 and grow as graphs
                // are appended.
                MSHE.nameHtmlFiles[ii] = GetHtmlName(ii);
                MSHE.nGraphsPerFile[ii] = 0;
            }

            // Appended graphs are placed after this object's graphs, at the running count.
            MSHE.nGraphs = nGraphs;
            for (int j = nGraphs; j < MI.Length; j++)
            {
                if (MI[j] >= 0)
                {
                    int k = MI[j];
                    // Appended graphs keep their MSHE0 file, shifted past this object's files, and
                    // take the running count of that file as plot number, so the first one in each
                    // file has number 1 and makes Write open it. Write also needs one file's
                    // graphs adjacent, which depends on the order of MI.
                    int o = nHtmlFiles + MSHE0.graphFileIndex[k];
                    int m = MSHE.nGraphs;
                    MSHE.nGraphsPerFile[o]++;
                    MSHE.graphFileIndex[m] = o;
                    MSHE.graphName[m] = MSHE0.graphName[k];
                    MSHE.graphNameText[m] = MSHE0.graphNameText[k];
                    MSHE.graphTitle1[m] = MSHE0.graphTitle1[k];
                    MSHE.graphTitle2[m] = MSHE0.graphTitle2[k];
                    MSHE.graphPlotNumber[m] = MSHE.nGraphsPerFile[o];
                    MSHE.graphHeight[m] = MSHE0.graphHeight[k];
                    MSHE.graphPeriodStart[m] = MSHE0.graphPeriodStart[k];
                    MSHE.graphPeriodEnd[m] = MSHE0.graphPeriodEnd[k];
                    MSHE.graphNplots[m] = MSHE0.graphNplots[k];
                    MSHE.graphSimFile[m] = new string[MSHE.graphNplots[m]];
                    MSHE.graphSimItem[m] = new int[MSHE.graphNplots[m]];
                    MSHE.graphObsFile[m] = new string[MSHE.graphNplots[m]];
                    MSHE.graphObsItem[m] = new int[MSHE.graphNplots[m]];
                    
                    for (int ip = 0; ip < MSHE0.graphNplots[k]; ip++)
                    {
                        MSHE.graphSimFile[m][ip] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles, MSHE0.graphSimFile[k][ip],MSHE.pathHtmlFiles,true);
                        MSHE.graphSimItem[m][ip] = MSHE0.graphSimItem[k][ip];
                        MSHE.graphObsFile[m][ip] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles,MSHE0.graphObsFile[k][ip],MSHE.pathHtmlFiles,true);
                        MSHE.graphObsItem[m][ip] = MSHE0.graphObsItem[k][ip];
                    }
                    MSHE.href[m] = MSHE0.href[k];
                    // nGraphs counts the graphs placed; slots from it up to MI.Length - 1 stay
                    // unfilled.
                    MSHE.nGraphs++;
                    MSHE.sMessages = MSHE.sMessages + (m + 1).ToString() + ": " + MSHE.nameHtmlFiles[MSHE.graphFileIndex[m]] + ", " + MSHE.graphTitle1[m] + ", no match, "
                        + MSHE0.graphNplots[k].ToString() + System.Environment.NewLine;
                }
            }

            return MSHE;
        }
    }
}
