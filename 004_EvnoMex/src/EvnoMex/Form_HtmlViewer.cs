using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Window showing an html file the tool has written, or a log. The page is shown as its text:
    /// the WebBrowser control renders nothing under Mono, and the chart pages hold mostly the
    /// script lines of their plots.
    /// </summary>
    public class Form_HtmlViewer : Form
    {
        /// <summary>
        /// Opens the window on htmlFile. A size of (int.MinValue, int.MinValue) keeps the default
        /// size. Both callers pass index 0 and flag false; their meaning is not visible, and the
        /// window does not use them.
        /// </summary>
        public static void NewHtmlViewer(string htmlFile, int index, Size size, bool flag)
        {
            Form_HtmlViewer form = new Form_HtmlViewer();
            form.Text = htmlFile;
            form.Size = size.Width == int.MinValue ? new Size(800, 600) : size;
            TextBox textBox = new TextBox();
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Dock = DockStyle.Fill;
            textBox.Font = new Font(FontFamily.GenericMonospace, 9);
            // The file may still be open for writing (a log that is shown while the run goes on).
            using (StreamReader reader = new StreamReader(new FileStream(htmlFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                textBox.Text = reader.ReadToEnd();
            form.Controls.Add(textBox);
            form.Show();
        }
    }
}
