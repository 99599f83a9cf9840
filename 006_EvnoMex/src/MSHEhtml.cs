/*
 * Holds a set of time-series graph definitions spread over one or more html files. Each graph is
 * one index across parallel arrays: names, titles, plot number, height, period, and per-graph
 * lists of simulated and observed file/item pairs. The path-taking constructor fills these arrays
 * by reading every *.html file in a directory line by line and recognising six line prefixes.
 * Write emits lines in the same layout that reader parses. Between the two, callers can reshape
 * the set with SetNoGraphsPerHtml, SetHeight, SetPeriod and Decouple, or merge a second set with
 * MatchTo followed by CombineTo. Write relies on each file's graphs being contiguous and starting
 * at plot number 1, and Write and ToStringS overwrite sMessages rather than extend it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace EvnoMex
{
    /// <summary>
    /// Graph i is described by element i of every per-graph array below, and only indexes below
    /// nGraphs are meaningful; after reading, the outer jagged sim/obs arrays stay longer than
    /// nGraphs.
    /// </summary>
    public class MSHEhtml
    {

        public int nHtmlFiles;                  // number of html files

        /// <summary>
        /// In the reading constructor this is the capacity of each graph's sim/obs item arrays, so
        /// a graph can hold at most this many items there.
        /// </summary>
        public const int nPlotsMax = 5;         // max number of graphs in one tab panel
        /// <summary>
        /// Sizes the reading constructor's arrays per file and is the upper clamp in
        /// SetNoGraphsPerHtml.
        /// </summary>
        public const int nGraphsPerHtmlMax = 50; // expected max number of graphs options in one html file

        public string pathHtmlFiles;            // path where html files should or have been saved, maybe only the relative name
        public string[] nameHtmlFiles;          // html file names
        public int[] nGraphsPerFile;            // number of graphs per html file
        public int nGraphs;                     // number of graphs in total (from all files)
        /// <summary>
        /// Write closes a file when the next graph's index differs, so graphs of one file must be
        /// contiguous in this array.
        /// </summary>
        public int[] graphFileIndex;            // references on html file for every graph
        public string[] graphName;            // graph name from &lt;a name="xxxxx"
        public string[] graphNameText;        // graph name text between &lt;a name="xxxxx"&gt; and &lt;/a&gt;
        public string[] graphTitle1;          // 1st title
        public string[] graphTitle2;          // 2nd title
        /// <summary>
        /// The reader takes this from the number after TSPlot in the object id and treats a slot
        /// with a nonzero value as complete; Write opens a new file at every graph whose value is
        /// 1.
        /// </summary>
        public int[] graphPlotNumber;           // plot numbers from 1 to nPlotsMax
        public int[] graphHeight;               // plot height
        /// <summary>
        /// The reading constructor takes the value from the first classid line and reports later
        /// lines that differ; Write writes it into every object.
        /// </summary>
        public string classId;                  // object classid
        public DateTime[] graphPeriodStart;     // graph period start date and time 
        public DateTime[] graphPeriodEnd;       // graph period end date and time 
        public int[] graphNplots;               // number of plots within the graph
        public string[][] graphSimFile;         // simulated .dfs0 file(s) the graph
        /// <summary>
        /// After reading, an item slot that was never set holds -1, while Write only emits items
        /// above zero, so both -1 and 0 count as absent there.
        /// </summary>
        public int[][] graphSimItem;            // simulated .dfs0 item number(s)
        public string[][] graphObsFile;         // observed .dfs0 file(s) the graph
        public int[][] graphObsItem;            // observed .dfs0 item number(s) the graph
        public string[] href;                 // optional references at the end of time series graph page(s)
        /// <summary>
        /// Write and ToStringS replace this text; the reading constructor and CombineTo build it up
        /// line by line.
        /// </summary>
        public string sMessages;                // returned messages
        /// <summary>
        /// The reading constructor sets this to true only when at least one line produced an error;
        /// the two other constructors start it at true.
        /// </summary>
        public bool okErrors;                   // flag
        /// <summary>
        /// When above zero, Write inserts a page break before every group of this many graphs in a
        /// file; zero writes no page markup.
        /// </summary>
        public int nPlotsPerPage;
        /// <summary>
        /// When true, Write leaves out the five blank lines and the back-link paragraph after each
        /// graph.
        /// </summary>
        public bool okSupressBlankLinesAndRef;

        /// <summary>
        /// Creates an empty set: every array is null and nGraphs is 0, so only the scalar fields
        /// can be used until arrays are assigned.
        /// </summary>
        public MSHEhtml()                       // make object
        {
            //public
            nHtmlFiles = 0;
            pathHtmlFiles = "";
            nameHtmlFiles = null;
            nGraphsPerFile = null;
            nGraphs = 0;
            graphFileIndex = null;
            graphName = null;
            graphNameText = null;
            graphTitle1 = null;
            graphTitle2 = null;
            graphPlotNumber = null;
            graphHeight = null;

            classId = "clsid:979D0485-36D0-403F-B487-62F8E068B860";
            graphPeriodStart = null;
            graphPeriodEnd = null;
            graphNplots = null;
            graphSimFile = null;
            graphSimItem = null;
            graphObsFile = null;
            graphObsItem = null;
            href = null;

            sMessages = "";
            okErrors = true;
            nPlotsPerPage = 0;
            okSupressBlankLinesAndRef = false;
        }

        /// <summary>
        /// Allocates every per-graph array for nGraphs0 graphs and every file array for nHtmlFiles0
        /// files, with all heights 400; string elements and the inner sim/obs arrays stay null, so
        /// callers such as Copy and CombineTo must fill them before use.
        /// </summary>
        public MSHEhtml(int nHtmlFiles0, int nGraphs0)                  // make object
        {
            //public
            nHtmlFiles = nHtmlFiles0;
            pathHtmlFiles = "";
            nameHtmlFiles = new string[nHtmlFiles];
            nGraphsPerFile = new int[nHtmlFiles];
            nGraphs = nGraphs0;
            graphFileIndex = new int[nGraphs];
            graphName = new string[nGraphs];
            graphNameText = new string[nGraphs];
            graphTitle1 = new string[nGraphs];
            graphTitle2 = new string[nGraphs];
            graphPlotNumber = new int[nGraphs];
            graphHeight = Math1D.Uniform(nGraphs, 400);

            classId = "clsid:979D0485-36D0-403F-B487-62F8E068B860";
            graphPeriodStart = new DateTime[nGraphs];
            graphPeriodEnd = new DateTime[nGraphs];
            graphNplots = new int[nGraphs]; 
            graphSimFile = new string[nGraphs][];
            graphSimItem = new int[nGraphs][];
            graphObsFile = new string[nGraphs][];
            graphObsItem = new int[nGraphs][];
            href = new string[nGraphs];

            sMessages = "";
            okErrors = true;
            nPlotsPerPage = 0;
            okSupressBlankLinesAndRef = false;
        }

        /// <summary>
        /// Parses each html file into graph slots, with nGraphs serving as the index of the slot
        /// being filled until the end, when it becomes the count. Anchor, title and object lines
        /// open or fill slots, "rc = TSPlot" lines add period and items, and an href line closes a
        /// slot. Unknown lines are skipped silently; malformed recognised lines add an error text
        /// with the line number to sMessages.
        /// </summary>
        public MSHEhtml(string sPath)         // reads html files with spec. line structure
        {
            // read html files
            string sSearchPattern = "*.html";
            // Directory.GetFiles returns full paths in its own order; this order fixes each file's
            // index h, and the loop below reduces the entries to bare names.
            nameHtmlFiles = Directory.GetFiles(sPath, sSearchPattern);
            nHtmlFiles = nameHtmlFiles.Length;
            sMessages = "Directory = '" + sPath + Environment.NewLine;
            sMessages += "Number of files found = " + nHtmlFiles.ToString() + " with search pattern = '" +  sSearchPattern + "'" + Environment.NewLine;

            pathHtmlFiles = sPath;
            nGraphsPerFile = new int[nHtmlFiles];
            nGraphs = 0;
            // Sizes every array for at most nGraphsPerHtmlMax graphs per file, plus one slot that
            // the lines after the last graph touch. More graphs than this in a file overflow the
            // arrays; ReduceDim trims them to nGraphs afterwards.
            int nGraphsMax = nHtmlFiles * nGraphsPerHtmlMax + 1;
            graphFileIndex = new int[nGraphsMax];
            graphName = Math1D.Uniform(nGraphsMax, "");
            graphNameText = Math1D.Uniform(nGraphsMax, "");
            graphTitle1 = Math1D.Uniform(nGraphsMax, "");
            graphTitle2 = Math1D.Uniform(nGraphsMax, "");
            graphPlotNumber = new int[nGraphsMax];
            graphHeight = new int[nGraphsMax];
            classId = "";
            graphPeriodStart = new DateTime[nGraphsMax];
            graphPeriodEnd = new DateTime[nGraphsMax];
            graphNplots = new int[nGraphsMax];
            graphSimFile = new string[nGraphsMax][];
            graphSimItem = new int[nGraphsMax][];
            graphObsFile = new string[nGraphsMax][];
            graphObsItem = new int[nGraphsMax][];
            href = Math1D.Uniform(nGraphsMax, "");

            okErrors = false;
            nPlotsPerPage = 0;
            okSupressBlankLinesAndRef = false;
            // The if-chain tests these prefixes in this order; the anchor prefix must come before
            // "<p><big>" because every anchor line also starts with it.
            string [] sField = { "<p><big><a name=", "<p><big>", "<object id=", "classid=", "rc = TSPlot", "<p><a href=" };
            int nOkErrors = 0;
            // While false, the per-line echo and parsed values are not added to sMessages; setting
            // it to true adds them.
            bool okDebugMessages = false;
            for (int h = 0; h < nHtmlFiles; h++)
            {
                nameHtmlFiles[h] = Path.GetFileName(nameHtmlFiles[h]);
                sMessages += "Reading file " + nameHtmlFiles[h] + " ..." + Environment.NewLine;
                // Encoding.Default is used unless the reader detects a byte order mark, since
                // detection is switched on.
                StreamReader sr = new StreamReader(Path.Combine(sPath, nameHtmlFiles[h]) , Encoding.Default , true);
                int nLine = 0;
                // Kept so that, after the file is read, the number of slots this file added can be
                // taken as the difference.
                int nGraphsInThisFileBeforeReading = nGraphs;
                int nPlotsTotal = 0;
                // Counts title slots opened under one anchor since the last anchor or href line;
                // later Add lines hand one item to each such slot before using the current one.
                int nPlotsNotAddedToCurrentGraph = 0;
                while (sr.Peek() != -1)
                {
                    // Trimming lets indented lines match the prefixes and turns whitespace-only
                    // lines into empty ones, which are skipped.
                    string sLine = sr.ReadLine().Trim();
                    nLine++;
                    if (okDebugMessages) sMessages += nLine.ToString() + ":" + sLine + Environment.NewLine;
                    // Stamping the current slot on every line means a slot belongs to the file in
                    // which its last line was read, including the first slot of the next file.
                    graphFileIndex[nGraphs] = h;
                    if (sLine.Length > 0)
                    {
                        string sErrors = "";
                        // detect type
                        if (sLine.StartsWith(sField[0], StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: <p><big><a name="g1">Flow</a></big></p> splits on quotes
                            // into three parts, giving name g1; dropping the leading '>' of part
                            // three and cutting at '<' gives the text Flow.
                            string[] sLineSplit = sLine.Split('"');
                            if (sLineSplit.Length != 3)
                                sErrors += "  Error: line starting with " + sField[0] + " could not be decipher." + Environment.NewLine;
                            else
                            {
                                // A slot that already has a plot number has its object, so a new
                                // anchor starts the next slot instead of overwriting it.
                                if (graphPlotNumber[nGraphs] > 0) nGraphs += 1;
                                graphName[nGraphs] = sLineSplit[1];
                                string[] sTemp = sLineSplit[2].Substring(1).Split('<');
                                graphNameText[nGraphs] = sTemp[0];
                                nPlotsNotAddedToCurrentGraph = 0;
                                if (okDebugMessages) sMessages += "  =>" + graphName[nGraphs] + " ; " + graphNameText[nGraphs] + Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sField[1], StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: <p><big>Title A</big></p> split on '>' gives "<p", "<big",
                            // "Title A</big", ...; part 2 cut at '<' is the title.
                            string[] sLineSplit = sLine.Split('>');
                            if (sLineSplit.Length < 2)
                                sErrors += "  Error: line starting with " + sField[1] + " could not be decipher." + Environment.NewLine;
                            else
                            {
                                // A new slot opens when the current one already has an object, or
                                // when it has no object yet but both titles are filled, so a third
                                // title under one anchor starts a second title pair.
                                if ((graphPlotNumber[nGraphs] > 0) ||
                                    (graphPlotNumber[nGraphs] == 0 && !graphTitle1[nGraphs].Equals("") && !graphTitle2[nGraphs].Equals("")))
                                {
                                    //Make a new graph when this is the second of the titles for the same graph
                                    graphName[nGraphs + 1] = graphName[nGraphs];
                                    graphNameText[nGraphs + 1] = graphNameText[nGraphs];
                                    nGraphs += 1;
                                    nPlotsNotAddedToCurrentGraph += 1;
                                }
                                string[] sTemp = sLineSplit[2].Split('<');
                                // The first title line of a slot fills graphTitle1 and the next
                                // fills graphTitle2.
                                if (graphTitle1[nGraphs].Length == 0)
                                {
                                    graphTitle1[nGraphs] = sTemp[0];
                                    if (okDebugMessages) sMessages += ("  =>" + (graphTitle1[nGraphs]) + Environment.NewLine);
                                }
                                else
                                {
                                    graphTitle2[nGraphs] = sTemp[0];
                                    if (okDebugMessages) sMessages += "  =>" + (graphTitle1[nGraphs]) + Environment.NewLine;
                                }
                            }
                        }
                        else if (sLine.StartsWith(sField[2], StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: <object id="TSPlot2" width="100%" height="400" splits on
                            // quotes into seven parts; part 1 holds the id, part 4 is " height"
                            // and part 5 the height value.
                            string[] sLineSplit = sLine.Split('"');
                            if (sLineSplit.Length != 7)
                                sErrors += "  Error: line starting with " + sField[2] + " could not be decipher." + Environment.NewLine;
                            else
                            {
                                // As with anchors, an object line after a completed slot moves to
                                // a new slot.
                                if (graphPlotNumber[nGraphs] > 0) nGraphs += 1;
                                string sData = "TSPlot";
                                bool okIO = false;
                                // The text after "TSPlot" in the id becomes the plot number; for
                                // "TSPlot2" that is 2.
                                if (sLineSplit[1].Substring(0, sData.Length).Equals(sData, StringComparison.OrdinalIgnoreCase))
                                    okIO = int.TryParse(sLineSplit[1].Substring(sData.Length), out graphPlotNumber[nGraphs]);
                                if (!okIO) sErrors += "  Error: part of the line starting with" + sData + " could not be decipher." + Environment.NewLine;
                                sData = " height";
                                okIO = false;
                                if (sLineSplit[4].Substring(0, sData.Length).Equals(sData, StringComparison.OrdinalIgnoreCase))
                                    okIO = int.TryParse(sLineSplit[5], out graphHeight[nGraphs]);
                                if (!okIO) sErrors += "  Error: part of the line starting with" + sData + " could not be decipher." + Environment.NewLine;
                                if (okDebugMessages) sMessages += "  =>" + graphPlotNumber[nGraphs] + " ; " + graphHeight[nGraphs] + Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sField[3], StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: classid="..." align="texttop"> splits on quotes into five
                            // parts, with the class id in part 1.
                            string[] sLineSplit = sLine.Split('"');
                            if (sLineSplit.Length != 5)
                                sErrors += Environment.NewLine + "  Error: line starting with " + sField[3] + " could not be decipher." + Environment.NewLine;
                            else
                            {
                                // The first classid seen across all files becomes classId; any
                                // later one that differs, ignoring case, is reported but does not
                                // replace it.
                                if (classId.Length == 0) classId = sLineSplit[1];
                                else if (!classId.Equals(sLineSplit[1], StringComparison.OrdinalIgnoreCase))
                                    sErrors += "  Error: " + classId + " != " + sLineSplit[1] + Environment.NewLine;
                                if (okDebugMessages) sMessages += "  =>" + classId + Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sField[4], StringComparison.OrdinalIgnoreCase)) // main graph properties (from --> to)
                        {
                            // The script line must name the current slot's object, e.g. "rc =
                            // TSPlot2." when the plot number is 2; other object numbers are
                            // reported as errors. Lines without "rc = " such as the Apply call are
                            // not matched by this prefix at all.
                            string sData = sField[4] + graphPlotNumber[nGraphs].ToString() + ".";
                            if (!sLine.StartsWith(sData, StringComparison.OrdinalIgnoreCase))
                                sErrors += "  Error: line does not start with " + sData + " and could not be decipher." + Environment.NewLine;
                            else
                            {
                                // Item arrays are allocated once per slot, on its first script
                                // line, for the current slot and every pending title slot before
                                // it, each with room for nPlotsMax items preset to "" and -1.
                                if (graphSimFile[nGraphs] == null)
                                {
                                    // Example: with the current slot 5 and two pending title
                                    // slots, slots 3, 4 and 5 get arrays.
                                    for (int k = nGraphs - nPlotsNotAddedToCurrentGraph; k <= nGraphs; k++)
                                    {
                                        graphSimFile[k] = Math1D.Uniform(nPlotsMax, "");
                                        graphSimItem[k] = Math1D.Uniform(nPlotsMax, -1);
                                        graphObsFile[k] = Math1D.Uniform(nPlotsMax, "");
                                        graphObsItem[k] = Math1D.Uniform(nPlotsMax, -1);
                                    }
                                }
                                // sData2 is the call after the object prefix, e.g.
                                // "SetPeriod(2001,1,1,0,0,2001,12,31,0,0)".
                                string sData2 = sLine.Substring(sData.Length);
                                string[] sAlt = { "SetPeriod", "AddSimAndObsItem", "AddSimItem", "AddObsItem"};
                                if (sData2.StartsWith(sAlt[0], StringComparison.OrdinalIgnoreCase))
                                {
                                    string sStem = sData2.Substring(sAlt[0].Length);
                                    if (sStem.Length < 2)
                                        sErrors += "  Error: part of the line starting with" + sAlt[0] + " could not be decipher." + Environment.NewLine;
                                    else
                                    {
                                        // Drops the first and last character, the two parentheses,
                                        // leaving the comma-separated arguments.
                                        sStem = sStem.Substring(1, sStem.Length - 2);
                                        string[] sLineSplit = sStem.Split(',');
                                        // Ten numbers are expected: year, month, day, hour and
                                        // minute of the start, then the same for the end, in the
                                        // form DateTimeToString writes.
                                        if (sLineSplit.Length != 10)
                                            sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                        else
                                        {
                                            try
                                            {
                                                // Seconds are always 0. A non-numeric field or an
                                                // impossible date throws, which the catch turns into
                                                // a reported error.
                                                graphPeriodStart[nGraphs] = new DateTime(int.Parse(sLineSplit[0]), int.Parse(sLineSplit[1]), int.Parse(sLineSplit[2]),
                                                                                         int.Parse(sLineSplit[3]), int.Parse(sLineSplit[4]), 0);
                                                graphPeriodEnd[nGraphs] = new DateTime(int.Parse(sLineSplit[5]), int.Parse(sLineSplit[6]), int.Parse(sLineSplit[7]),
                                                                                       int.Parse(sLineSplit[8]), int.Parse(sLineSplit[9]), 0);
                                                if (okDebugMessages) sMessages += "  =>" + graphPeriodStart[nGraphs] + " ; " + graphPeriodEnd[nGraphs] + Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                            }
                                        }
                                    }
                                }
                                else if (sData2.StartsWith(sAlt[1], StringComparison.OrdinalIgnoreCase))
                                {
                                    // Pending title slots receive items first. Example: title
                                    // pairs opened slots 0, 1 and 2, with the object on slot 2 and
                                    // two pending. The first Add moves to slot 0, copies plot
                                    // number, height and period from slot 2, stores the item
                                    // there, returns to slot 2 and leaves one pending. The second
                                    // goes to slot 1 the same way, and later Adds go to slot 2.
                                    if (nPlotsNotAddedToCurrentGraph > 0)
                                    { //Copy graph information permanently
                                        nGraphs -= nPlotsNotAddedToCurrentGraph;
                                        graphPlotNumber[nGraphs] = graphPlotNumber[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphHeight[nGraphs] = graphHeight[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphPeriodStart[nGraphs] = graphPeriodStart[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphPeriodEnd[nGraphs] = graphPeriodEnd[nGraphs + nPlotsNotAddedToCurrentGraph];
                                    }
                                    string sStem = sData2.Substring(sAlt[1].Length);
                                    if (sStem.Length < 2)
                                    {
                                        sErrors += "  Error: part of the line starting with" + sAlt[1] + " could not be decipher." + Environment.NewLine;
                                    }
                                    else
                                    {
                                        sStem = sStem.Substring(1, sStem.Length - 2);
                                        string[] sLineSplit = sStem.Split(',');
                                        if (sLineSplit.Length != 4)
                                        {
                                            sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // k is the next free item position; a sixth item on
                                                // one slot falls outside the nPlotsMax arrays and
                                                // the exception is reported as a parse error.
                                                int k = graphNplots[nGraphs];
                                                // Example: the argument "|a.dfs0|" with its quotes
                                                // loses two characters at each end, the quote and
                                                // bar, giving a.dfs0, which is the form Write
                                                // produces.
                                                graphSimFile[nGraphs][k] = sLineSplit[0].Substring(2, sLineSplit[0].Length - 4);
                                                graphSimItem[nGraphs][k] = int.Parse(sLineSplit[1]);
                                                graphObsFile[nGraphs][k] = sLineSplit[2].Substring(2, sLineSplit[2].Length - 4);
                                                graphObsItem[nGraphs][k] = int.Parse(sLineSplit[3]);
                                                graphNplots[nGraphs] += 1;
                                                nPlotsTotal += 1;
                                                if (okDebugMessages) sMessages += "  =>" + graphSimFile[nGraphs][k] + " , " + graphSimItem[nGraphs][k] + " ; " +
                                                                                   graphObsFile[nGraphs][k] + " , " + graphObsItem[nGraphs][k] + Environment.NewLine;
                                                // Missing data files only add a warning to sMessages
                                                // and are not counted as line errors.
                                                string sFileNameComplete = RelativePath.CombineRelativePathDHI(sPath, graphSimFile[nGraphs][k], true);
                                                if (!File.Exists(sFileNameComplete)) sMessages += "  Warning: File " + sFileNameComplete + " does not exist!" + Environment.NewLine;
                                                sFileNameComplete = RelativePath.CombineRelativePathDHI(sPath, graphObsFile[nGraphs][k], true);
                                                if (!File.Exists(sFileNameComplete)) sMessages += "  Warning: File " + sFileNameComplete + " does not exist!" + Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                            }
                                        }
                                   }
                                    // Returns to the newest slot and marks one pending title slot
                                    // as served, so the next Add line targets the following one.
                                    if (nPlotsNotAddedToCurrentGraph > 0)
                                    {
                                        nGraphs += nPlotsNotAddedToCurrentGraph;
                                        nPlotsNotAddedToCurrentGraph -= 1;
                                    }
                                }
                                else if (sData2.StartsWith(sAlt[2], StringComparison.OrdinalIgnoreCase))
                                {
                                    // Same routing to pending title slots as for AddSimAndObsItem;
                                    // here only the simulated side is set, and the observed file
                                    // and item keep "" and -1.
                                    if (nPlotsNotAddedToCurrentGraph > 0)
                                    { //Copy graph information permanently
                                        nGraphs -= nPlotsNotAddedToCurrentGraph;
                                        graphPlotNumber[nGraphs] = graphPlotNumber[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphHeight[nGraphs] = graphHeight[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphPeriodStart[nGraphs] = graphPeriodStart[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphPeriodEnd[nGraphs] = graphPeriodEnd[nGraphs + nPlotsNotAddedToCurrentGraph];
                                    }
                                    string sStem = sData2.Substring(sAlt[2].Length);
                                    if (sStem.Length < 2)
                                    {
                                        sErrors += "  Error: part of the line starting with" + sAlt[2] + " could not be decipher." + Environment.NewLine;
                                    }
                                    else
                                    {
                                        sStem = sStem.Substring(1, sStem.Length - 2);
                                        string[] sLineSplit = sStem.Split(',');
                                        if (sLineSplit.Length != 2)
                                        {
                                            sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Two arguments are expected: the quoted,
                                                // bar-wrapped file and the item number.
                                                int k = graphNplots[nGraphs];
                                                graphSimFile[nGraphs][k] = sLineSplit[0].Substring(2, sLineSplit[0].Length - 4);
                                                graphSimItem[nGraphs][k] = int.Parse(sLineSplit[1]);
                                                graphNplots[nGraphs] += 1;
                                                nPlotsTotal += 1;
                                                if (okDebugMessages) sMessages += "  =>" + graphSimFile[nGraphs][k] + " , " + graphSimItem[nGraphs][k] + Environment.NewLine;
                                                string sFileNameComplete = RelativePath.CombineRelativePathDHI(sPath, graphSimFile[nGraphs][k], true);
                                                if (!File.Exists(sFileNameComplete)) sMessages += "  Warning: File " + sFileNameComplete + " does not exist!" + Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                            }
                                        }
                                    }
                                    if (nPlotsNotAddedToCurrentGraph > 0)
                                    {
                                        nGraphs += nPlotsNotAddedToCurrentGraph;
                                        nPlotsNotAddedToCurrentGraph -= 1;
                                    }
                                }
                                else if (sData2.StartsWith(sAlt[3], StringComparison.OrdinalIgnoreCase))
                                {
                                    // Same routing as the other Add lines; here only the observed
                                    // side is set, and the simulated file and item keep "" and -1.
                                    if (nPlotsNotAddedToCurrentGraph > 0)
                                    { //Copy graph information permanently
                                        nGraphs -= nPlotsNotAddedToCurrentGraph;
                                        graphPlotNumber[nGraphs] = graphPlotNumber[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphHeight[nGraphs] = graphHeight[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphPeriodStart[nGraphs] = graphPeriodStart[nGraphs + nPlotsNotAddedToCurrentGraph];
                                        graphPeriodEnd[nGraphs] = graphPeriodEnd[nGraphs + nPlotsNotAddedToCurrentGraph];
                                    }
                                    string sStem = sData2.Substring(sAlt[3].Length);
                                    if (sStem.Length < 2)
                                    {
                                        sErrors += "  Error: part of the line starting with" + sAlt[3] + " could not be decipher." + Environment.NewLine;
                                    }
                                    else
                                    {
                                        sStem = sStem.Substring(1, sStem.Length - 2);
                                        string[] sLineSplit = sStem.Split(',');
                                        if (sLineSplit.Length != 2)
                                        {
                                            sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                int k = graphNplots[nGraphs];
                                                graphObsFile[nGraphs][k] = sLineSplit[0].Substring(2, sLineSplit[0].Length - 4);
                                                graphObsItem[nGraphs][k] = int.Parse(sLineSplit[1]);
                                                graphNplots[nGraphs] += 1;
                                                nPlotsTotal += 1;
                                                if (okDebugMessages) sMessages += "  =>" + graphObsFile[nGraphs][k] + " , " + graphObsItem[nGraphs][k] + Environment.NewLine;
                                                string sFileNameComplete = RelativePath.CombineRelativePathDHI(sPath, graphObsFile[nGraphs][k], true);
                                                if (!File.Exists(sFileNameComplete)) sMessages += "  Warning: File " + sFileNameComplete + " does not exist!" + Environment.NewLine;
                                            }
                                            catch
                                            {
                                                sErrors += "  Error: part of the line '" + sStem + "' could not be decipher." + Environment.NewLine;
                                            }
                                        }
                                    }
                                    if (nPlotsNotAddedToCurrentGraph > 0)
                                    {
                                        nGraphs += nPlotsNotAddedToCurrentGraph;
                                        nPlotsNotAddedToCurrentGraph -= 1;
                                    }
                                }
                                else
                                    sErrors += "  Error: line not processed" + Environment.NewLine;
                            }
                        }
                        else if (sLine.StartsWith(sField[5], StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: <p><a href="index.html"><font face="Arial"><
                            // back</font></a></p> splits on quotes into five parts, with the
                            // target in part 1.
                            string[] sLineSplit = sLine.Split('"'); // extract reference
                            if (sLineSplit.Length != 5)
                            {
                                sErrors += "  Error: line starting with " + sField[5] + " could not be decipher." + Environment.NewLine;
                            }
                            else
                            {
                                href[nGraphs] = sLineSplit[1];
                                if (okDebugMessages) sMessages += "  =>" + href[nGraphs] + Environment.NewLine;
                                // The back-link ends a graph block, so the slot is closed here and
                                // the next line starts on a fresh slot with no pending titles.
                                nGraphs += 1;
                                nPlotsNotAddedToCurrentGraph = 0;
                            }
                        }
                        else
                        { //This line will not be noted in error log
                        }
                        // An erroneous line is counted once however many errors it produced, and
                        // the message shows its number followed directly by the trimmed text.
                        if (sErrors.Length > 0)
                        {
                            sMessages += " Line No. " + nLine.ToString() + sLine + Environment.NewLine;
                            sMessages += sErrors;
                            nOkErrors += 1;
                        }
                    }
                }
                sr.Close();
                // The last slot of a file has no following anchor or object line to close it, so
                // it is counted here if it received any item.
                if (graphNplots[nGraphs] > 0) nGraphs++;
                // Example: if nGraphs was 4 before this file and is 7 after, the file holds 3
                // graphs.
                nGraphsPerFile[h] = nGraphs-nGraphsInThisFileBeforeReading;
                sMessages += " ... Number of graphs read in html file= " + nGraphsPerFile[h].ToString() + ", total number of plots= " + nPlotsTotal.ToString() + Environment.NewLine;
            }
            // Errors are counted over all files, so one bad line anywhere sets the flag.
            okErrors = (nOkErrors > 0);
            sMessages += "Total Number of graphs= " + nGraphs.ToString() + Environment.NewLine;
            // Shrinks the oversized arrays now that the final counts are known; the copy must come
            // after every file has been read.
            ReduceDim();
        }

        /// <summary>
        /// Trims the arrays to their used lengths: file names to nHtmlFiles, per-graph arrays to
        /// nGraphs, and each graph's item arrays to its graphNplots. The outer jagged sim/obs
        /// arrays keep their allocated length, with only the first nGraphs entries trimmed.
        /// </summary>
        private void ReduceDim()
        {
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
            // Each inner array is cut to the number of items actually read, dropping the unused
            // slots preset to "" and -1.
            for (int h = 0; h < nGraphs; h++)
            {
                graphSimFile[h] = Math1D.Copy(graphSimFile[h], 0, graphNplots[h] - 1);
                graphObsFile[h] = Math1D.Copy(graphObsFile[h], 0, graphNplots[h] - 1);
                graphSimItem[h] = Math1D.Copy(graphSimItem[h], 0, graphNplots[h] - 1);
                graphObsItem[h] = Math1D.Copy(graphObsItem[h], 0, graphNplots[h] - 1);
            }
            href = Math1D.Copy(href, 0, nGraphs - 1);
        }

        /// <summary>
        /// Builds an independent set: each array is replaced by a Math1D.Copy result, and each
        /// graph's item arrays are copied one by one.
        /// </summary>
        public MSHEhtml Copy()
        {
            // The sized constructor supplies outer jagged arrays of length nGraphs for the
            // per-graph loop below; its other arrays are then replaced.
            MSHEhtml cMSHE = new MSHEhtml(nHtmlFiles, nGraphs);
            //public
            // html files
            cMSHE.pathHtmlFiles = pathHtmlFiles;
            cMSHE.nameHtmlFiles = Math1D.Copy(nameHtmlFiles);
            cMSHE.nGraphsPerFile = Math1D.Copy(nGraphsPerFile);
            // graphs 
            cMSHE.graphFileIndex = Math1D.Copy(graphFileIndex);
            cMSHE.graphName = Math1D.Copy(graphName);
            cMSHE.graphNameText = Math1D.Copy(graphNameText);
            cMSHE.graphTitle1 = Math1D.Copy(graphTitle1);
            cMSHE.graphTitle2 = Math1D.Copy(graphTitle2);
            cMSHE.graphPlotNumber = Math1D.Copy(graphPlotNumber);
            cMSHE.graphHeight = Math1D.Copy(graphHeight);

            cMSHE.classId = classId;
            cMSHE.graphPeriodStart = Math1D.Copy(graphPeriodStart);
            cMSHE.graphPeriodEnd = Math1D.Copy(graphPeriodEnd);
            cMSHE.graphNplots = Math1D.Copy(graphNplots);
            for (int h = 0; h < nGraphs; h++)
            {
                cMSHE.graphSimFile[h] = Math1D.Copy(graphSimFile[h]);
                cMSHE.graphSimItem[h] = Math1D.Copy(graphSimItem[h]);
                cMSHE.graphObsFile[h] = Math1D.Copy(graphObsFile[h]);
                cMSHE.graphObsItem[h] = Math1D.Copy(graphObsItem[h]);
            }
            cMSHE.href = Math1D.Copy(href);
            cMSHE.sMessages = sMessages;
            cMSHE.okErrors = okErrors;
            cMSHE.nPlotsPerPage = nPlotsPerPage;
            cMSHE.okSupressBlankLinesAndRef = okSupressBlankLinesAndRef;
            return cMSHE;
        }

        /// <summary>
        /// Writes graphs in index order, opening a file at each graph with plot number 1 and
        /// closing it after the last graph of that file, so graphs of one file must be contiguous.
        /// Only graphs whose file index is below nHtmlFilesMax are written. Any exception stops
        /// writing, adds a message and returns false.
        /// </summary>
        public bool Write(int nHtmlFilesMax)
        {
            // The target folder is created when missing, so Write also works for a new path such
            // as the one CombineTo sets.
            if (!Directory.Exists(pathHtmlFiles)) Directory.CreateDirectory(pathHtmlFiles);
            sMessages = "Directory = '" + pathHtmlFiles + Environment.NewLine;
            sMessages += "Number of files to create = " + nHtmlFiles.ToString() + Environment.NewLine;

            // With no graphs, only the header messages are set and no file is created.
            if (nGraphs == 0) return true;
            StreamWriter sW;
            try
            {
                sW = null;
                // qu is the double-quote character used to wrap every attribute value and quoted
                // argument.
                char qu = '\x0022';
                // cPlotsCurrent counts graphs since the last page break; cPlotsTotal counts items
                // in the current file for the closing message.
                int cPlotsCurrent = 0;
                int cPlotsTotal = 0;
                for (int iG = 0; iG < nGraphs; iG++)
                {
                    // Graphs of files at or above the limit are skipped, including the opening and
                    // closing of their files.
                    if (graphFileIndex[iG] < nHtmlFilesMax)
                    {
                        // If a file's first graph in order does not have plot number 1, the writer
                        // is still null or already closed, so the next write throws and Write
                        // returns false.
                        if (graphPlotNumber[iG] == 1)
                        {
                            sMessages += "Writing file " + nameHtmlFiles[graphFileIndex[iG]] + " ..." + Environment.NewLine;
                            // The false argument overwrites any existing file of that name.
                            sW = new StreamWriter(Path.Combine(pathHtmlFiles, nameHtmlFiles[graphFileIndex[iG]]), false);
                            if (nPlotsPerPage > 0)
                            {
                                sW.WriteLine("<style> p.page { page-break-after: always; } </style>");
                                sW.WriteLine("<body>");
                            }
                            cPlotsCurrent = 0;
                            cPlotsTotal = 0;
                        }
                        // Example: with nPlotsPerPage 2, graphs 1 and 2 are written, then a
                        // page-break paragraph comes before graph 3, then graphs 3 and 4, and so
                        // on.
                        if (nPlotsPerPage>0 && cPlotsCurrent == nPlotsPerPage)
                        {
                            sW.WriteLine("<p class=" + qu + "page" + qu + "></p>");
                            cPlotsCurrent = 0;
                        }
                        // The anchor line is written only when a name or text exists, so a reread
                        // file has no anchor for such a graph.
                        if ((graphName[iG].Length > 0) || (graphNameText[iG].Length > 0))
                            sW.WriteLine("<p><big><a name=" + qu + graphName[iG] + qu + ">" + graphNameText[iG] + "</a></big></p>");
                        if (graphTitle1[iG].Length > 0) sW.WriteLine("<p><big>" + graphTitle1[iG] + "</big></p>");
                        if (graphTitle2[iG].Length > 0) sW.WriteLine("<p><big>" + graphTitle2[iG] + "</big></p>");
                        sW.WriteLine("<p>");
                        string id = "TSPlot" + graphPlotNumber[iG].ToString();
                        // Written with exactly three quoted attributes so the reader's quote split
                        // yields the seven parts it requires.
                        sW.WriteLine("<object id=" + qu + id + qu + " width=" + qu + "100%" + qu + " height=" + qu + graphHeight[iG].ToString() + qu);
                        sW.WriteLine("classid=" + qu + classId + qu + " align=" + qu + "texttop" + qu + ">");
                        sW.WriteLine("</object>");
                        sW.WriteLine("</p>");
                        sW.WriteLine("<p><script language=" + qu + "VBScript"+ qu + "><!--");
                        sW.WriteLine("Dim mybool ");
                        sW.WriteLine("Dim rc ");
                        sW.WriteLine(id + ".InitializeFromWeb()");
                        // Start and end each take five comma-separated numbers, giving the ten the
                        // reader parses back.
                        sW.WriteLine("rc = " + id + ".SetPeriod(" +
                                     DateTimeToString(graphPeriodStart[iG]) + "," +
                                     DateTimeToString(graphPeriodEnd[iG]) + ")");
                        // Both items above zero give a combined call, otherwise the side that is
                        // above zero is written alone; an entry with neither is written as nothing
                        // but still counted.
                        for (int iP = 0; iP < graphNplots[iG]; iP++)
                        {
                            if (graphSimItem[iG][iP] > 0 && graphObsItem[iG][iP]>0)
                            {
                                sW.WriteLine("rc = " + id + ".AddSimAndObsItem(" +
                                              qu + "|" + graphSimFile[iG][iP] + "|" + qu + "," + graphSimItem[iG][iP] + "," + 
                                              qu + "|" + graphObsFile[iG][iP] + "|" + qu + "," + graphObsItem[iG][iP] + ")");
                            }
                            else if (graphSimItem[iG][iP] > 0)
                            {
                                sW.WriteLine("rc = " + id + ".AddSimItem(" +
                                              qu + "|" + graphSimFile[iG][iP] + "|" + qu + "," + graphSimItem[iG][iP] + ")");
                            }
                            else if (graphObsItem[iG][iP]>0)
                            {
                                sW.WriteLine("rc = " + id + ".AddObsItem(" +
                                              qu + "|" + graphObsFile[iG][iP] + "|" + qu + "," + graphObsItem[iG][iP] + ")");
                            }
                            cPlotsTotal += 1;
                        }
                        sW.WriteLine(id + ".Apply()");
                        sW.WriteLine("--></script></p>");
                        // The spacing lines are single blanks, which the reader trims to empty and
                        // skips.
                        if (!okSupressBlankLinesAndRef)
                        {
                            sW.WriteLine(" ");
                            sW.WriteLine(" ");
                            sW.WriteLine(" ");
                            sW.WriteLine(" ");
                            sW.WriteLine(" ");
                            if (href[iG].Length>0)
                                sW.WriteLine("<p><a href=" + qu + href[iG] + qu + "><font face=" + qu + "Arial" + qu + ">< back</font></a></p>");
                        }
                        // Counts graphs, not items, toward the page-break limit.
                        cPlotsCurrent++;
                        // A file ends at the last graph overall or when the next graph belongs to
                        // another file.
                        if (iG == nGraphs - 1 || graphFileIndex[iG]!=graphFileIndex[iG+1])
                        {
                            sW.WriteLine("</body>");
                            sW.WriteLine("</html>");
                            sW.Close();
                            // The graph count in this message comes from nGraphsPerFile, not from
                            // the graphs actually written.
                            sMessages += " ... Number of graphs saved in html file= " + nGraphsPerFile[graphFileIndex[iG]].ToString() + ", total number of plots= " + cPlotsTotal.ToString() + Environment.NewLine;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                sMessages += " Error while writing the html files. " + e.Message + " => Process Aborted." + 
                             Environment.NewLine;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Example: 4 March 2001 05:06 gives "2001,3,4,5,6"; seconds are dropped, matching the
        /// reader, which sets them to 0.
        /// </summary>
        private static string DateTimeToString(DateTime D)
        {
            return D.Year.ToString() + "," + D.Month.ToString() + "," + D.Day.ToString() + "," + 
                   D.Hour.ToString() + "," + D.Minute.ToString();
        }

        /// <summary>
        /// Replaces sMessages with a readable dump of every graph and returns it. A file heading
        /// appears at each graph with plot number 1, the same rule Write uses to open a file.
        /// </summary>
        public string ToStringS()
        {
            sMessages = "Path= " + pathHtmlFiles + Environment.NewLine;
            sMessages += "Number of html files= " + nHtmlFiles.ToString() + Environment.NewLine;
            sMessages += "classid=" + classId + Environment.NewLine;
            for (int N = 0; N < nGraphs; N++)
            {
                if (graphPlotNumber[N] == 1)
                    sMessages += "File Number " + (graphFileIndex[N] + 1).ToString() + "= " + nameHtmlFiles[graphFileIndex[N]] + Environment.NewLine;
                sMessages += " Graph Number= " + (N + 1).ToString() + Environment.NewLine;
                sMessages += " Name= " + graphName[N] + ", Text= " + graphNameText[N] + Environment.NewLine;
                sMessages += " Title 1= " + graphTitle1[N] + Environment.NewLine;
                sMessages += " Title 2= " + graphTitle2[N] + Environment.NewLine;
                sMessages += " Plot Number= " + graphPlotNumber[N].ToString() + Environment.NewLine;
                sMessages += " Height= " + graphHeight[N].ToString() + Environment.NewLine;
                sMessages += " SetPeriod= " + DateTimeToString(graphPeriodStart[N]) + "; " +
                             DateTimeToString(graphPeriodEnd[N]) + Environment.NewLine;
                sMessages += " Number of Plots= " + graphNplots[N].ToString() + Environment.NewLine;
                for (int P = 0; P < graphNplots[N]; P++)
                {
                    // Unlike Write, which needs an item above zero, this lists any item other than
                    // -1, so an item of 0 shows up here but is not written.
                    if (graphSimItem[N][P] != -1 && graphObsItem[N][P]!=-1)
                        sMessages += "  AddSimAndObsItem= " + graphSimFile[N][P] + "," + graphSimItem[N][P] + "; " +
                                   graphObsFile[N][P] + "," + graphObsItem[N][P] + Environment.NewLine; 
                    else if (graphSimItem[N][P] != -1)
                        sMessages += "  AddSimItem= " + graphSimFile[N][P] + "," + graphSimItem[N][P] + Environment.NewLine;
                    else if (graphObsItem[N][P]!= -1)
                        sMessages += "  AddObsItem= " + graphObsFile[N][P] + "," + graphObsItem[N][P] + Environment.NewLine;
                }
                sMessages += " href= " + href[N] + Environment.NewLine;
                sMessages += Environment.NewLine;
            }
            return sMessages;
        }

        /// <summary>
        /// Replaces the array with nGraphs entries all equal to newHeight.
        /// </summary>
        public void SetHeight(int newHeight)
        {
            graphHeight = Math1D.Uniform(nGraphs, newHeight);
        }

        /// <summary>
        /// For each graph, turns every item into separate observed-only and simulated-only entries
        /// and keeps only the first entry for each file name and item number pair. Directories are
        /// ignored and case does not matter in the comparison. Example: items (sim a.dfs0 1, obs
        /// b.dfs0 2) and (sim a.dfs0 1, obs c.dfs0 2) become obs b 2, sim a 1, obs c 2.
        /// </summary>
        public void Decouple()
        { 
            //Remove duplicates from graphSimFile, graphObsFile
            for (int iG = 0; iG < nGraphs; iG++)
            {
                // Each item yields at most one observed and one simulated entry, so twice the item
                // count bounds the new entries.
                int n2 = graphNplots[iG] * 2;
                string[] sFileGCD = new string[n2];
                int[] iItemGCD = new int[n2];
                string[] sFileMRR = new string[n2];
                int[] iItemMRR = new int[n2];
                int nPlots = 0;
                for (int iP = 0; iP < graphNplots[iG]; iP++)
                {
                    // Within one item the observed entry is taken before the simulated one, which
                    // fixes the output order.
                    if (graphObsItem[iG][iP] > 0)
                    {
                        string sFile = Path.GetFileName(graphObsFile[iG][iP]);
                        bool okDup = false;
                        int k = 0;
                        // Searches only the entries kept so far; entries of the other kind hold ""
                        // and item 0 on this side, and kept items are above zero, so they never
                        // count as duplicates.
                        while (!okDup && k<nPlots)
                        {
                            string sFile2 = Path.GetFileName(sFileMRR[k]);
                            okDup = sFile2.Equals(sFile, StringComparison.OrdinalIgnoreCase) &&
                                    iItemMRR[k] == graphObsItem[iG][iP];
                            k++;
                        }
                        if (!okDup)
                        {
                            sFileMRR[nPlots] = graphObsFile[iG][iP];
                            iItemMRR[nPlots] = graphObsItem[iG][iP];
                            // Setting the other side to "" keeps a null out of the later
                            // Path.GetFileName call, whose null result would make the Equals call
                            // throw; the item on that side stays 0, which Write treats as absent.
                            sFileGCD[nPlots] = "";
                            nPlots += 1;
                        }
                    }
                    if (graphSimItem[iG][iP] > 0)
                    {
                        string sFile = Path.GetFileName(graphSimFile[iG][iP]);
                        bool okDup = false;
                        int k = 0;
                        while (!okDup && k < nPlots)
                        {
                            string sFile2 = Path.GetFileName(sFileGCD[k]);
                            okDup = sFile2.Equals(sFile, StringComparison.OrdinalIgnoreCase) &&
                                    iItemGCD[k] == graphSimItem[iG][iP];
                            k++;
                        }
                        if (!okDup)
                        {
                            sFileGCD[nPlots] = graphSimFile[iG][iP];
                            iItemGCD[nPlots] = graphSimItem[iG][iP];
                            sFileMRR[nPlots] = "";
                            nPlots += 1;
                        }
                    }
                }
                // The new entries replace the graph's arrays, cut to the number kept, and
                // graphNplots follows.
                graphSimFile[iG] = Math1D.Copy(sFileGCD, 0, nPlots - 1);
                graphSimItem[iG] = Math1D.Copy(iItemGCD, 0, nPlots - 1);
                graphObsFile[iG] = Math1D.Copy(sFileMRR, 0, nPlots - 1);
                graphObsItem[iG] = Math1D.Copy(iItemMRR, 0, nPlots - 1);
                graphNplots[iG] = nPlots;
            }
        }

        /// <summary>
        /// Redistributes the existing graphs in order over numbered files of at most nGraphsPerHtml
        /// graphs each, clamped to 1 through nGraphsPerHtmlMax. Example: 12 graphs at 5 per file
        /// give 3 files, DetTS0001.html to DetTS0003.html, holding 5, 5 and 2 graphs.
        /// </summary>
        public void SetNoGraphsPerHtml(int nGraphsPerHtml)
        {
            if (nGraphsPerHtml < 1) nGraphsPerHtml = 1;
            else if (nGraphsPerHtml > nGraphsPerHtmlMax) nGraphsPerHtml = nGraphsPerHtmlMax;
            // Integer division plus one more file for a remainder rounds up; with no graphs, no
            // files result.
            nHtmlFiles = nGraphs / nGraphsPerHtml;
            if (nGraphs % nGraphsPerHtml > 0) nHtmlFiles += 1;
            nameHtmlFiles = new string[nHtmlFiles];
            nGraphsPerFile = new int[nHtmlFiles];
            for (int iG = 0; iG < nGraphs; iG++)
            {
                int iF = iG / nGraphsPerHtml;
                nameHtmlFiles[iF] = GetHtmlName(iF); 
                nGraphsPerFile[iF]++;
                graphFileIndex[iG] = iF;
                // Plot numbers restart at 1 in every file, which gives Write the point at which to
                // open each file.
                graphPlotNumber[iG] = iG % nGraphsPerHtml+1;
            }
        }

        /// <summary>
        /// Gives every graph the same period, replacing the arrays with nGraphs entries.
        /// </summary>
        public void SetPeriod(DateTime DS, DateTime DE)
        {
            graphPeriodStart = Math1D.Uniform(nGraphs, DS);
            graphPeriodEnd = Math1D.Uniform(nGraphs, DE);
        }

        /// <summary>
        /// The index is shown one-based and padded to at least four digits: 0 gives DetTS0001.html,
        /// and 9999 gives DetTS10000.html.
        /// </summary>
        public static string GetHtmlName(int kHtmlFiles)
        { 
            return "DetTS" + (kHtmlFiles+1).ToString("0000") + ".html";
        }

        /// <summary>
        /// Pairs every graph of this set with the first graph of MSHE0 that has the same first
        /// title, ignoring case, and is not paired yet. The result is the MI that CombineTo reads:
        /// entry iG below nGraphs holds the paired MSHE0 graph or -1; entry nGraphs + k holds k
        /// when MSHE0 graph k is left unpaired, else -1.
        /// </summary>
        public int[] MatchTo(MSHEhtml MSHE0)
        {
            // Example: titles A, B, A here and a, C in MSHE0 give [0, -1, -1, -1, 1]. A pairs with
            // a, B and the second A stay unpaired, and C is left over at 3 + 1.
            int[] MI = Math1D.Uniform(nGraphs + MSHE0.nGraphs, -1);
            bool[] matched = new bool[MSHE0.nGraphs];
            for (int iG = 0; iG < nGraphs; iG++)
            {
                // The MI[iG] < 0 test stops the search at the first pair, so earlier graphs here
                // claim MSHE0 graphs first.
                for (int mG = 0; mG < MSHE0.nGraphs && MI[iG] < 0; mG++)
                {
                    if (!matched[mG] && graphTitle1[iG].Equals(MSHE0.graphTitle1[mG], StringComparison.OrdinalIgnoreCase))
                    {
                        MI[iG] = mG;
                        matched[mG] = true;
                    }
                }
            }
            for (int mG = 0; mG < MSHE0.nGraphs; mG++)
                if (!matched[mG]) MI[nGraphs + mG] = mG;
            return MI;
        }

        /// <summary>
        /// Builds a new set from this one and MSHE0 using MI from MatchTo. Every graph here is
        /// kept, with its paired MSHE0 graph's items appended after its own. Each unpaired MSHE0
        /// graph is added after them in a new file that corresponds to its MSHE0 file. MSHE0 file
        /// paths are rebased to the new folder with RelativePath.ChangeRelativePathDHI.
        /// </summary>
        public MSHEhtml CombineTo(MSHEhtml MSHE0, int []MI)
        {   //MI[] ==-1 if match, else graph index from MSHE0
            // MI.Length slots hold all graphs here plus every MSHE0 graph; nGraphs is later set to
            // the number filled, and the unused slots keep constructor defaults.
            MSHEhtml MSHE = new MSHEhtml(nHtmlFiles + MSHE0.nHtmlFiles, MI.Length);
            MSHE.sMessages = "Building combined set of html files ..." + Environment.NewLine;
            MSHE.sMessages += "Graph Number: html file name, title, number of plots from set1, number of plots from set2" + Environment.NewLine;
            // The combined set targets a sibling folder, e.g. "out" becomes "out_combined", which
            // Write creates when missing.
            MSHE.pathHtmlFiles = pathHtmlFiles + "_combined";
            MSHE.classId = classId;
            //copy all html files first
            for (int iF = 0; iF < nHtmlFiles; iF++)
            {
                MSHE.nameHtmlFiles[iF] = nameHtmlFiles[iF];
                MSHE.nGraphsPerFile[iF] = nGraphsPerFile[iF];
            }
            //run through graph set 1
            for (int iG = 0; iG < nGraphs; iG++)
            {
                // Graphs here keep their file index, plot number and position, so their files keep
                // the same layout.
                MSHE.graphFileIndex[iG] = graphFileIndex[iG];
                MSHE.graphName[iG] = graphName[iG];
                MSHE.graphNameText[iG] = graphNameText[iG];
                MSHE.graphTitle1[iG] = graphTitle1[iG];
                MSHE.graphTitle2[iG] = graphTitle2[iG];
                MSHE.graphPlotNumber[iG] = graphPlotNumber[iG];
                MSHE.graphHeight[iG] = graphHeight[iG];
                MSHE.graphPeriodStart[iG] = graphPeriodStart[iG];
                MSHE.graphPeriodEnd[iG] = graphPeriodEnd[iG];
                MSHE.graphNplots[iG] = graphNplots[iG];
                MSHE.sMessages += (iG + 1).ToString() +": " + MSHE.nameHtmlFiles[graphFileIndex[iG]] + ", " +
                    MSHE.graphTitle1[iG] + ", " + graphNplots[iG] + ", ";
                // A paired graph's item count becomes the sum of both sides, e.g. 2 here plus 3
                // from MSHE0 gives 5 items.
                int mG = MI[iG];
                if (mG >= 0)
                {
                    MSHE.graphNplots[iG] += MSHE0.graphNplots[mG];
                    MSHE.sMessages += MSHE0.graphNplots[mG].ToString();
                }
                else
                {
                    MSHE.sMessages += "no match";
                }
                MSHE.sMessages += Environment.NewLine;

                // Arrays are sized for the combined count before being filled: own items first,
                // then paired items starting at position graphNplots[iG].
                MSHE.graphSimFile[iG] = new string[MSHE.graphNplots[iG]];
                MSHE.graphSimItem[iG] = new int[MSHE.graphNplots[iG]];
                MSHE.graphObsFile[iG] = new string[MSHE.graphNplots[iG]];
                MSHE.graphObsItem[iG] = new int[MSHE.graphNplots[iG]];
                for (int iP = 0; iP < graphNplots[iG]; iP++) //first part
                {
                    MSHE.graphSimFile[iG][iP] = graphSimFile[iG][iP];
                    MSHE.graphSimItem[iG][iP] = graphSimItem[iG][iP];
                    MSHE.graphObsFile[iG][iP] = graphObsFile[iG][iP];
                    MSHE.graphObsItem[iG][iP] = graphObsItem[iG][iP];
                }
                if (mG >= 0)
                {
                    for (int iP = 0; iP < MSHE0.graphNplots[mG]; iP++) //2nd part
                    {
                        // Example: with 2 own items, MSHE0 item 0 lands at position 2.
                        int pG = graphNplots[iG] + iP;
                        MSHE.graphSimFile[iG][pG] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles, MSHE0.graphSimFile[mG][iP], MSHE.pathHtmlFiles, true);
                        MSHE.graphSimItem[iG][pG] = MSHE0.graphSimItem[mG][iP];
                        MSHE.graphObsFile[iG][pG] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles, MSHE0.graphObsFile[mG][iP], MSHE.pathHtmlFiles, true);
                        MSHE.graphObsItem[iG][pG] = MSHE0.graphObsItem[mG][iP];
                    }
                }
                MSHE.href[iG] = href[iG];
            }
            //add entries for html files of 2nd set
            for (int iF = 0; iF < MSHE0.nHtmlFiles; iF++)
            {
                // Each MSHE0 file gets a new slot after this set's files, named by its combined
                // index, e.g. index 2 gives DetTS0003.html; its graph count starts at 0 and grows
                // as graphs are added.
                int kF = nHtmlFiles + iF;
                MSHE.nameHtmlFiles[kF] = GetHtmlName(kF);
                MSHE.nGraphsPerFile[kF] = 0;
            }
            // Appending starts right after this set's graphs; only unpaired MSHE0 graphs, those
            // with MI entries of 0 or more past nGraphs, take new slots.
            MSHE.nGraphs = nGraphs;
            for (int iG = nGraphs; iG < MI.Length; iG++)
            {
                int mG = MI[iG]; //index of graph in MSHE0
                if (mG >= 0)
                {
                    // The graph goes to the combined file matching its MSHE0 file; a file whose
                    // graphs were all paired keeps its name but no graphs, so Write never opens
                    // it.
                    int kF = nHtmlFiles + MSHE0.graphFileIndex[mG];
                    int nG = MSHE.nGraphs;
                    MSHE.nGraphsPerFile[kF]++;
                    MSHE.graphFileIndex[nG] = kF;
                    MSHE.graphName[nG] = MSHE0.graphName[mG];
                    MSHE.graphNameText[nG] = MSHE0.graphNameText[mG];
                    MSHE.graphTitle1[nG] = MSHE0.graphTitle1[mG];
                    MSHE.graphTitle2[nG] = MSHE0.graphTitle2[mG];
                    // The running count per file makes the first graph added to a file plot number
                    // 1, so Write opens the file there. Files stay contiguous when MSHE0's graphs
                    // are grouped by file.
                    MSHE.graphPlotNumber[nG] = MSHE.nGraphsPerFile[kF];
                    MSHE.graphHeight[nG] = MSHE0.graphHeight[mG];
                    MSHE.graphPeriodStart[nG] = MSHE0.graphPeriodStart[mG];
                    MSHE.graphPeriodEnd[nG] = MSHE0.graphPeriodEnd[mG];
                    MSHE.graphNplots[nG] = MSHE0.graphNplots[mG];
                    MSHE.graphSimFile[nG] = new string[MSHE.graphNplots[nG]];
                    MSHE.graphSimItem[nG] = new int[MSHE.graphNplots[nG]];
                    MSHE.graphObsFile[nG] = new string[MSHE.graphNplots[nG]];
                    MSHE.graphObsItem[nG] = new int[MSHE.graphNplots[nG]];
                    for (int iP = 0; iP < MSHE0.graphNplots[mG]; iP++) 
                    {
                        MSHE.graphSimFile[nG][iP] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles, MSHE0.graphSimFile[mG][iP], MSHE.pathHtmlFiles, true);
                        MSHE.graphSimItem[nG][iP] = MSHE0.graphSimItem[mG][iP];
                        MSHE.graphObsFile[nG][iP] = RelativePath.ChangeRelativePathDHI(MSHE0.pathHtmlFiles, MSHE0.graphObsFile[mG][iP], MSHE.pathHtmlFiles, true);
                        MSHE.graphObsItem[nG][iP] = MSHE0.graphObsItem[mG][iP];
                    }
                    MSHE.href[nG] = MSHE0.href[mG];
                    // nGraphs grows only here, so afterwards it equals this set's count plus the
                    // number of unpaired MSHE0 graphs.
                    MSHE.nGraphs++;
                    
                    //report match found
                    MSHE.sMessages += (nG + 1).ToString()+": " + MSHE.nameHtmlFiles[MSHE.graphFileIndex[nG]] + ", " +
                        MSHE.graphTitle1[nG] + ", no match, " + MSHE0.graphNplots[mG].ToString() + Environment.NewLine;
                }
            }
            return MSHE;
        }

    }
}
