using System;
using DHI.Mike.Install;

namespace EvnoMex
{
    /// <summary>
    /// Detects the installed MIKE Zero release once at construction and maps setup ID numbers to
    /// release years.
    /// </summary>
    public class DHI_Version
    {

        private int _userVersion;


        public DHI_Version()
        {
            _userVersion = detectMZVersion();
        }




        public string Version2Year(int vN)
        {
            //note: the ID number only goes up to 20, so adding any new year here will cause setup(xx) to return false
            switch (vN)
            {
                case 20: return "2022";
                case 19: return "2021";
                case 18: return "2020";
                case 17: return "2019";
                case 16: return "2017";
                case 15: return "2016";
                case 14: return "2014";
                case 13: return "2012";
                case 12: return "2011";


                default: return "";
            }
        }


        public int getVersionNumber()
        {
            return _userVersion;
        }


        public string getInstallError(int vn)
        {
            return "Cannot find MIKE Zero " + Version2Year(vn) + " installation.";
        }


        public string getInstallError()
        {
            return "Cannot find MIKE Zero " + Version2Year(_userVersion) + " installation.";
        }


        /// <summary>
        /// Probes setup IDs from 20 down to 0, so the newest installed release wins; returns the
        /// year as an integer, or -1 when no ID can be set up.
        /// </summary>
        private int detectMZVersion()
        {

            //note: the ID numbers only go up to 20, so adding any new year to Version2Year() above will cause this to return false
            for (int i = 20; i >= 0; i--)
            {
                // An ID that has no year in Version2Year yields an empty string, so it is skipped.
                if (Version2Year(i) != "" && MikeImport.Setup(i, "MIKE Zero")) return Convert.ToInt32(Version2Year(i));
            }
            return -1;
        }




    }
}
