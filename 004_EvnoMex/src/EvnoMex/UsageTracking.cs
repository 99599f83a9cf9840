/*
 * Adds run counts to a tab-separated tally file. The caller raises nExecutions, and Record then
 * reads the file and adds that count to the line matching this tool name and address, or appends a
 * new line. It rewrites the file and zeroes the count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvnoMex
{
    /// <summary>
    /// Counts the successful runs of a tool. Record adds them to the count kept in
    /// UsageTracking.txt in the toolbox folder, one line per tool: name, machine address, count.
    /// </summary>
    public class UsageTracking
    {
        public int nExecutions;

        private string _macAddress;
        private string _toolName;
        private string _filePath;

        public UsageTracking(string macAddress, string toolName, string toolboxPath)
        {
            _macAddress = macAddress;
            _toolName = toolName;
            _filePath = Path.Combine(toolboxPath ?? "", "UsageTracking.txt");
            nExecutions = 0;
        }

        public void Record()
        {
            // With nothing to add, the file is left untouched, so a zero count never creates it.
            if (nExecutions == 0) return;
            try
            {
                List<string> lines = File.Exists(_filePath) ? File.ReadAllLines(_filePath).ToList() : new List<string>();
                bool found = false;
                for (int i = 0; i < lines.Count; i++)
                {
                    string[] s = lines[i].Split('\t');
                    // Lines without exactly three fields, or with an unparsable count, are kept as
                    // they are. Every matching line gets the count added.
                    if (s.Length == 3 && s[0] == _toolName && s[1] == _macAddress && int.TryParse(s[2], out int n))
                    {
                        lines[i] = _toolName + "\t" + _macAddress + "\t" + (n + nExecutions);
                        found = true;
                    }
                }
                if (!found) lines.Add(_toolName + "\t" + _macAddress + "\t" + nExecutions);
                File.WriteAllLines(_filePath, lines);
                // The count is reset only after the write succeeds. Any failure is swallowed below
                // and keeps the count for the next Record.
                nExecutions = 0;
            }
            catch (Exception) { }
        }
    }
}
