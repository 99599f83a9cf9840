// Stand-in for the MIKE SDK's installation finder (DHI.Mike.Install.MikeImport). The stand-in
// stands for MIKE Zero 2019, whose setup number is 17 (DHI_Version's table).
namespace DHI.Mike.Install
{
    public static class MikeImport
    {
        const int SetupNumber = 17;
        const string Product = "MIKE Zero";

        /// <summary>True when the setup number and product are those of the release the stand-in stands for.</summary>
        public static bool Setup(int versionNumber, string product) => versionNumber == SetupNumber && product == Product;
    }
}
