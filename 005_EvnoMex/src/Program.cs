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
            // A form that closed itself inside its constructor is not started.
            FormGOES_USGS_ET_to_dfs0 form = new FormGOES_USGS_ET_to_dfs0(args);
            if (!form.IsDisposed) Application.Run(form);
        }
    }
}
