using System;
using System.Windows.Forms;

namespace EvnoMex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A command-line run does its work and closes the form inside the constructor; the
            // window is started only when the form is still there.
            FormResample_dfs2_files form = new FormResample_dfs2_files(args);
            if (!form.IsDisposed) Application.Run(form);
        }
    }
}
