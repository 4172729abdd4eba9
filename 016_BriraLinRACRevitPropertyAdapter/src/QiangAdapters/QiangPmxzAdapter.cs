/*
 * For QiangDuan components keyed "PMXZ", reports the FS value for "第一种材料" minus those for "第二种材料"
 * and "第三种材料", labelled "屏蔽区域".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "PMXZ")]
    public class QiangPmxzAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The arithmetic is the same as the JMXZ adapter's, differing only in key and rule
            // name. For example, 8 − 1.5 − 0.5 = 6, and an over-subtraction leaves a negative
            // Result.
            var ret = FS(f, "第一种材料") - FS(f, "第二种材料") - FS(f, "第三种材料");
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "屏蔽区域";
            return tp;
        }

        #endregion

    }
}
