using System.IO;
using BriraLin.BraletorHasp;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.UI.Activate.Serializable;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;
using KeyCheck = BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Activate;

namespace Common.Business
{
    /// <summary>
    /// The USB-key licence over the key device: the settings and the cached holder are files of the
    /// user folder; the key licenses the add-in only when it answers.
    /// </summary>
    internal class UsbKeyActivateService : IActivateService
    {
        public const string NoKeyMessage = "未检测到加密锁";

        public const string NoKeyServerMessage = "网络加密锁 {0}:{1} 未响应";

        private static string LicenseConfigPath
        {
            get { return Path.Combine(CoreSetting.UserFolder, "UsbLicenseConfig.xml"); }
        }

        private static string UserInfoPath
        {
            get { return Path.Combine(CoreSetting.UserFolder, "ActivatedUserInfo.xml"); }
        }

        public ActivatedUserInfo GetUserInfoFromLocalCacheFile()
        {
            return XmlUtils<ActivatedUserInfo>.ImportFromXml(UserInfoPath);
        }

        /// <summary>
        /// Network activation (the default, with no settings saved) has no key server: the key is
        /// looked for on this machine then.
        /// </summary>
        public ActiveInfo GetActiveInfo()
        {
            var config = GetLicenseConfig();
            string server = config.ActivateMode == ActivateMode.UsbNet ? config.Ip : null;
            return new ActiveInfo
            {
                ActivateMode = config.ActivateMode,
                HasKey = new HaspPLCs().Login(server, config.TcpPort)
            };
        }

        /// <summary>
        /// The key alone decides; the holder is what the screens show.
        /// </summary>
        public bool CheckWhetherNeedActivate(ActivatedUserInfo userInfo, ActiveInfo activeInfo)
        {
            if (activeInfo != null && activeInfo.HasKey)
            {
                KeyCheck.last_err = string.Empty;
                return false;
            }
            var config = GetLicenseConfig();
            KeyCheck.last_err = activeInfo != null && activeInfo.ActivateMode == ActivateMode.UsbNet
                ? string.Format(NoKeyServerMessage, config.Ip, config.TcpPort)
                : NoKeyMessage;
            return true;
        }

        /// <summary>
        /// The saved settings; network activation when none are saved.
        /// </summary>
        public UsbLicenseConfig GetLicenseConfig()
        {
            return XmlUtils<UsbLicenseConfig>.ImportFromXml(LicenseConfigPath) ?? new UsbLicenseConfig();
        }

        public void SaveLicenseConfig(UsbLicenseConfig config)
        {
            Directory.CreateDirectory(CoreSetting.UserFolder);
            XmlUtils<UsbLicenseConfig>.ExportToXml(config, LicenseConfigPath, FileMode.Create);
        }
    }
}
