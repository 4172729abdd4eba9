/*
 * Shared helpers for the mapping UI: two label constants and two tests on an IElement, one on its
 * RAC flag and one on its category name.
 */
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.RevitUtilities;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Common
{
    public static class MappingCommon
    {
        public const string CombineComponent = "组合构件";
        public const string UndefineComponent = "未识别";
        public static bool IsZnbzElement(IElement element)
        {
            var racFlag = element.GetRacElementFlag();

            // Any flag other than None counts as true.
            return racFlag != RacComponentFlag.None;
        }

        /// <summary>
        /// 判断是否为不需要算图的构件
        /// </summary>
        /// <param name="element">当前构件</param>
        /// <returns>是否为不需要算图的构件</returns>
        public static bool IsNoNeedConvertElement(IElement element)
        {
            // Enum ToString gives the member names, so the element's category name must exactly
            // match one of these two names, case included.
            List<string> noNeedConvertCategoryList = new List<string>()
            {
                NoNeedConvertCategoryNameType.楼梯.ToString(),
                NoNeedConvertCategoryNameType.止水坡.ToString(),
            };
            return noNeedConvertCategoryList.Exists(p => p == element.Category.Name);
        }
    }
}
