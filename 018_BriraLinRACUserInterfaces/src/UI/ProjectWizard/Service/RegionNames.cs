/*
 * Holds region-name strings for shared use, each value spelled the same as its field name.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service
{
    /// <summary>
    /// 区域名称定义
    /// </summary>
    public static class RegionNames
    {
        /// <summary>
        /// 主内容区域
        /// </summary>
        public static readonly string RegionMainContent = "RegionMainContent";
        public static readonly string RegionProFeatureContent = "RegionProFeatureContent";
    }
}
