/*
 * Loads a project's quantity-combination data, grouped by Mode and then by string key. GetData
 * first asks GetTargetFolderPath for a folder path, which comes from an enterprise config entry
 * keyed by the project's integration environment ID. It then passes that path to
 * QuantitiesCombinationBll. Both methods log exceptions and return a fallback instead of throwing.
 */
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Private.Private;
using BriraLin.RAC.DBUtility;
using BriraLin.RAC.Loader.Common.Logger;
using BriraLin.RAC.Loader.Private.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    /// <summary>
    /// 根据项目名称，读取数据库中的对应的项目的数据
    /// </summary>
    public class ProOutputXmlReader
    {
        /// <summary>
        /// 获得数据
        /// </summary>
        /// <returns></returns>
        public static IDictionary<Mode, IDictionary<string, IList<QuantitiesCombinationItem>>> GetData(string projectName, bool isNeedData, bool isByLayer)
        {
            IDictionary<Mode, IDictionary<string, IList<QuantitiesCombinationItem>>> dictionary = null;

            try
            {
                string targetFolderPath = GetTargetFolderPath(projectName);
                // DateTime.Now and a fixed false are passed alongside the caller's flags. If this
                // returns null, the foreach throws, the catch logs it and null is returned.
                dictionary = new QuantitiesCombinationBll(LoginUtil.GetUser()).GetQuantitiesCombination(DateTime.Now, targetFolderPath, isNeedData, false,isByLayer);  //调用已封装好的获得xml数据文件的方法
                foreach (var kvDic in dictionary)
                {
                    if (kvDic.Value != null && kvDic.Value.Count > 0)
                    {
                        string[] keyWord = new[] { "1", "2", "3", "4", "5" };
                        Predicate<string> predicate = (i) =>
                        {
                            return keyWord.Any(i.Contains);
                        };

                        // A key matches if it contains any digit from 1 to 5, so "Layer2" matches
                        // and "Base" does not. Reassigning dictionary does not stop the loop over
                        // the original, so the first non-empty mode decides: a match keeps the
                        // data, and a miss leaves an empty dictionary whatever later modes hold.
                        if (kvDic.Value.Keys.Any(i => predicate(i)))
                        {
                            break;
                        }
                        else
                        {
                            dictionary = new Dictionary<Mode, IDictionary<string, IList<QuantitiesCombinationItem>>>();//这个项目下不存在续接工况数据则返回一个空的这样就会显示读不到工况数据信息了
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BriraLin.RAC.Loader.Common.Logger.Logger.Error("获取工况信息出错：", ex);
            }

            // This is still null when the combination call throws.
            return dictionary; 
        }

        /// <summary>
        /// 拿到xml文件路径
        /// </summary>
        /// <returns></returns>
        private static string GetTargetFolderPath(string projectName)
        {
            try
            { 
                //通过项目名称获取到项目配置数据
                ConfigInfo info = new ConfigInfo();
                info.ProjectName = projectName;
                ConfigBll configBll = new ConfigBll(LoginUtil.GetUser());
                // The project config is looked up by name, then its IntegrationEnvirId is appended
                // to the key prefix to read the enterprise config value.
                var project = configBll.GetProjectConfig(info).Project;
                //通过项目集成环境ID获取到项目相关的序列文件的路径
                string targetPath = configBll.GetEntConfigByKey("QuantitySchemelocationAddress.IntegrationEnvirID." + project.IntegrationEnvirId).Value;
                return targetPath;
            }
            catch (Exception ex)
            {
                BriraLin.RAC.Loader.Common.Logger.Logger.Error("获取xml数据失败：", ex);
            }
            // This is reached only after an exception, and GetData still passes the empty path on.
            return string.Empty;
        }
    }
}
