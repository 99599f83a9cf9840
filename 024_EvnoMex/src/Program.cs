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
            // These two calls must run before any form is created, so the form built from the
            // command-line arguments gets visual styles and GDI+ text defaults.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormShape_plus_dfs0_to_dfs2(args));
        }
    }
}
