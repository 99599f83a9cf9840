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
            FormResample_ASCII_files form = new FormResample_ASCII_files(args);
            if (!form.IsDisposed) Application.Run(form);
        }
    }
}
