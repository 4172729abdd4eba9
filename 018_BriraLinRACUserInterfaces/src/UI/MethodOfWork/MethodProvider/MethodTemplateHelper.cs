/*
 * Looks up the ProType recorded in ShareData.InfoList for a pair of component name and component
 * type.
 */
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using System.Windows.Controls;
using System.Windows;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.MethodProvider
{
    public class MethodTemplateHelper
    {
        /// <summary>
        /// 根据构件名称获取制定工作内容的Type类型
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="componentType"></param>
        /// <returns></returns>
        public static string GetProTypeByComponentName(string componentName, string componentType)
        {
            string typeString = "";

            // The loop never breaks, so when several entries match, the last one wins. When none
            // match, the empty string is returned.
            foreach(var item in ShareData.InfoList)
            {
                if (item.ComponentName == componentName && item.ComponentType == componentType)
                    typeString = item.ProType;
            }

            return typeString;
        }
    }
}
