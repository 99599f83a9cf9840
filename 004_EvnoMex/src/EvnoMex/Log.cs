using System;
using System.Drawing;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// Log file of a run, written next to the output as &lt;output name without extension&gt;.log.
    /// Every line goes to the file at once, so the log is complete even when the form is
    /// disposed without closing it.
    /// </summary>
    public class Log
    {
        private StreamWriter _writer;
        private string _fileName;

        public Log()
        {
            _writer = null;
            _fileName = "";
        }

        public void Open(string folder, string fileName, string title)
        {
            Close(false);
            // The folder may be an output folder that the run has not written yet; an empty one
            // (a file named without its folder) is the current folder.
            if (folder.Length > 0) Directory.CreateDirectory(folder);
            _fileName = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + ".log");
            _writer = new StreamWriter(new FileStream(_fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
            _writer.AutoFlush = true;
            _writer.WriteLine(title);
            _writer.WriteLine(DateTime.Now.ToString());
            _writer.WriteLine();
        }

        public bool IsOpen()
        {
            return _writer != null;
        }

        public void WriteLine(string line)
        {
            if (_writer != null) _writer.WriteLine(line);
        }

        public void Flush()
        {
            if (_writer != null) _writer.Flush();
        }

        /// <summary>
        /// Shows the text of the log in a window of its own.
        /// </summary>
        public void Display()
        {
            if (_fileName.Length == 0 || !File.Exists(_fileName)) return;
            Flush();
            Form_HtmlViewer.NewHtmlViewer(_fileName, 0, new Size(700, 500), false);
        }

        public void Close(bool okDisplay)
        {
            if (_writer == null) return;
            _writer.Close();
            _writer = null;
            if (okDisplay) Display();
        }
    }
}
