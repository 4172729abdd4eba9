using ActivateClient;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.BriraLinInfo;

namespace BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels
{
    /// <summary>
    /// What the about box tells of the product: its name, maker and site from the copyright config
    /// (CopyrightInfo.config.xml, named by Copyright.config.xml), its version from Version.config,
    /// and the licence state as the activation wizard shows it.
    /// </summary>
    public class AboutInfo
    {
        public AboutInfo()
        {
            CopyrightInfo copyright = BriraLinInfos.Copyright ?? new CopyrightInfo();
            ProductName = copyright.ProductName;
            Title = "关于" + ProductName;
            CopyrightBy = copyright.CopyrightBy;
            InternetUri = copyright.InternetUri;

            ProjectVersion version = CoreSetting.ProjectVersion;
            VersionNumber = "时间:" + version.Date + "  " + "版本编码:" + "v" + version.Version;

            ClientActivate.Reload();
            ActivateStatus = ClientActivate.ActivatingInfo;
        }

        public string Title { get; private set; }

        public string ProductName { get; private set; }

        public string CopyrightBy { get; private set; }

        public string InternetUri { get; private set; }

        public string VersionNumber { get; private set; }

        public string ActivateStatus { get; private set; }
    }
}
