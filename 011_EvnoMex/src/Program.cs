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
            FormProcess_PP_Print_log_file_2012 form = new FormProcess_PP_Print_log_file_2012(args);
            if (!form.IsDisposed) Application.Run(form);
        }
    }
}
