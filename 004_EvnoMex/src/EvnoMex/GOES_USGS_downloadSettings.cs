using System.Configuration;

namespace EvnoMex
{
    /// <summary>
    /// Settings of GOES_USGS_download, read from its config file (GOES_USGS_download.exe.config,
    /// section applicationSettings/EvnoMex.GOES_USGS_downloadSettings). DataUrl is the address
    /// the yearly county zips are downloaded from, as DataUrl + year + "/" + zip name.
    /// </summary>
    public sealed class GOES_USGS_downloadSettings : ApplicationSettingsBase
    {
        public static readonly GOES_USGS_downloadSettings Default = (GOES_USGS_downloadSettings)Synchronized(new GOES_USGS_downloadSettings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("https://fl.water.usgs.gov/et/data/")]
        public string DataUrl
        {
            get { return (string)this["DataUrl"]; }
        }
    }
}
