using System;
using ActivateClients;
using ActivateServices;
using BriraLin.Framework;
using BriraLin.RAC.Core.BriraLinInfo;
using BriraLin.RAC.ExtensionService.Core.Data;

namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// Asks the update server about newer versions of the installation.
    /// </summary>
    public static class ProjectCheckService
    {
        /// <summary>
        /// The newest release for this product's partner and year, as the licence server's version
        /// information tells (023's verify client), against this installation's version; when no
        /// server can be reached the check says so.
        /// </summary>
        public static CheckUpdateInfoList CheckProjectUpdateNew()
        {
            var result = new CheckUpdateInfoList();
            ClientLocalVersion local = ActivateService.GetInstance().GetLocalVersion();
            try
            {
                CopyrightInfo copyright = BriraLinInfos.Copyright;
                result.Latest = ActivateServiceClient.GetInstance().GetVersionInfo(copyright == null ? null : copyright.PartnerCode, local.Year);
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("检查更新：连接服务器失败", ex);
                result.Message = "检查更新失败：" + ex.Message;
                return result;
            }
            if (string.IsNullOrEmpty(result.Latest.Version) || result.Latest.Version == local.Version)
            {
                result.Message = "当前为最新的正式发布版（v" + local.Version + "）";
            }
            else
            {
                result.HasUpdate = true;
                result.Message = "已有更新的正式发布版 v" + result.Latest.Version + "（" + result.Latest.DateTime + "）：" + result.Latest.UpdateWebPath;
            }
            return result;
        }
    }
}
