using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace EvnoMex
{
    /// <summary>
    /// Licence state of a tool. The folders in FilePath are where a licence file may be found;
    /// the caller fills them after construction. OkFullFunctionality is true only for a code that
    /// the vendor's check accepts. That check is not part of these sources, so no code is
    /// accepted and every tool runs as a trial.
    /// </summary>
    public class Registration
    {
        public string[] FilePath;
        public string[] ToolName;
        public string MacAddress;
        public bool OkFullFunctionality;

        public Registration(string toolName)
        {
            ToolName = new string[] { toolName };
            MacAddress = "";
            try
            {
                NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                    .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
                if (adapter != null)
                    MacAddress = string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            }
            catch (Exception) { }
            OkFullFunctionality = false;
        }

        /// <summary>
        /// The toolbox folder: the folder of the toolbox library, beside the tool programs.
        /// </summary>
        public static string GetGartenixToolboxPath()
        {
            try
            {
                return Path.GetDirectoryName(typeof(Registration).Assembly.Location) ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the licence again. Without the vendor's check no code is accepted: the tool
        /// stays a trial. Never throws and shows nothing.
        /// </summary>
        public void VerifyCodeInFile()
        {
            OkFullFunctionality = false;
        }
    }
}
