/*
 * Entry point: enables visual styles and runs the main form, passing on command-line arguments so
 * a folder given there triggers an unattended run.
 */
using System;
using System.Windows.Forms;

namespace Image_Locations_To_Kmz
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_Image_Locations_To_Kmz(args));
        }
    }
}
