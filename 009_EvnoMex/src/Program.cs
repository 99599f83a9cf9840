using System;
using System.Windows.Forms;
using EvnoMex.Properties;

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
            // A form that closed itself inside its constructor is not started.
            FormSwmm5OutToCsv form = new FormSwmm5OutToCsv(args);
            if (!form.IsDisposed) Application.Run(form);
        }
    }
}
