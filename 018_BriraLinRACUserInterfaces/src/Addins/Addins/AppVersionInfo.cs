using BriraLin.RAC.Core;

namespace BriraLin.RAC.UserInterfaces.Addins.Addins
{
    /// <summary>
    /// The add-in as it is deployed: its folder and its vendor.
    /// </summary>
    public static class AppVersionInfo
    {
        public static string AddInPath
        {
            get { return AddInStartup.AddInFolder; }
        }

        public static string VendorId
        {
            get { return CoreSetting.VendorId; }
        }
    }
}
