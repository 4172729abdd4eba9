using System.IO;
using System.Xml.Serialization;

namespace BriraLin.RAC.Core.BriraLinInfo
{
    /// <summary>
    /// 产品信息
    /// </summary>
    public class BriraLinInfos
    {
        /// <summary>
        /// 版权信息
        /// </summary>
        private static CopyrightInfo copyright;

        /// <summary>
        /// 版权信息
        /// </summary>
        public static CopyrightInfo Copyright
        {
            // Read on first use: the copyright config names the file that holds the information.
            get { return copyright ?? (copyright = LoadCopyright()); }
        }

        private static CopyrightInfo LoadCopyright()
        {
            string configPath = CoreSetting.GetConfigPath(Consts.CopyrightConfigFileName);
            if (!File.Exists(configPath)) return null;
            ConfigData configData = Read<ConfigData>(configPath);
            string infoPath = configData == null ? null : CoreSetting.GetConfigPath(configData.ConfigPath);
            return File.Exists(infoPath) ? Read<CopyrightInfo>(infoPath) : null;
        }

        private static T Read<T>(string path) where T : class
        {
            using (var reader = new StreamReader(path))
            {
                return new XmlSerializer(typeof(T)).Deserialize(reader) as T;
            }
        }
    }

    /// <summary>
    /// 配置信息
    /// </summary>
    [XmlType]
    public class ConfigData
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        private string configPath;

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public string ConfigPath
        {
            // Location of the configuration file that the product settings are read from.
            get { return configPath; }
            set { configPath = value; }
        }
    }

    /// <summary>
    /// 版权信息
    /// </summary>
    [XmlType]
    public class CopyrightInfo
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        private string productName;

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            // These string properties keep public getters and setters so XML serialization can
            // read and write them; an element missing from the file leaves the property null.
            get { return productName; }
            set { productName = value; }
        }

        /// <summary>
        /// 品牌名称
        /// </summary>
        private string brandName;

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName
        {
            get { return brandName; }
            set { brandName = value; }
        }

        /// <summary>
        /// 套件名称
        /// </summary>
        private string suiteName;

        /// <summary>
        /// 套件名称
        /// </summary>
        public string SuiteName
        {
            get { return suiteName; }
            set { suiteName = value; }
        }

        /// <summary>
        /// 短名称
        /// </summary>
        private string shortName;

        /// <summary>
        /// 短名称
        /// </summary>
        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        /// <summary>
        /// RibbonTab名称
        /// </summary>
        private string ribbonTab;

        /// <summary>
        /// RibbonTab名称
        /// </summary>
        public string RibbonTab
        {
            // Caption of the ribbon tab that the add-in's commands appear under.
            get { return ribbonTab; }
            set { ribbonTab = value; }
        }

        /// <summary>
        /// 合作方名称
        /// </summary>
        private string partnerName;

        /// <summary>
        /// 合作方名称
        /// </summary>
        public string PartnerName
        {
            get { return partnerName; }
            set { partnerName = value; }
        }

        /// <summary>
        /// 合作方代码
        /// </summary>
        private string partnerCode;

        /// <summary>
        /// 合作方代码
        /// </summary>
        public string PartnerCode
        {
            // Code identifying the partner, read alongside PartnerName from the same
            // configuration.
            get { return partnerCode; }
            set { partnerCode = value; }
        }

        /// <summary>
        /// 官方网址
        /// </summary>
        private string internetUri;

        /// <summary>
        /// 官方网址
        /// </summary>
        public string InternetUri
        {
            get { return internetUri; }
            set { internetUri = value; }
        }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        private string email;

        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// QQ群
        /// </summary>
        private string qqGroup;

        /// <summary>
        /// QQGroup
        /// </summary>
        public string QQGroup
        {
            get { return qqGroup; }
            set { qqGroup = value; }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        private string telephone;

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone
        {
            get { return telephone; }
            set { telephone = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        private string copyrightBy;

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CopyrightBy
        {
            get { return copyrightBy; }
            set { copyrightBy = value; }
        }

        /// <summary>
        /// 找回密码路径
        /// </summary>
        private string retrievePasswordUri;

        /// <summary>
        /// 找回密码路径
        /// </summary>
        public string RetrievePasswordUri
        {
            // Address opened when a user asks to recover a password; kept as a string and not
            // checked as a URI here.
            get { return retrievePasswordUri; }
            set { retrievePasswordUri = value; }
        }

        /// <summary>
        /// 横幅图片路径
        /// </summary>
        private string bannerPath;

        /// <summary>
        /// 横幅图片路径
        /// </summary>
        public string BannerPath
        {
            // Path to the banner image shown with the product's branding.
            get { return bannerPath; }
            set { bannerPath = value; }
        }
    }
}
