/*
 * For QiangDuan components keyed "JMXZ", subtracts the FS values for "第二种材料" and "第三种材料" from the
 * one for "第一种材料" and reports what remains as rule "金属幕墙".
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "JMXZ")]
    public class QiangJmxzAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Subtraction runs left to right with no clamp: 10 − 3 − 2 = 5, while 4 − 3 − 2 = −1
            // is returned as is. ZhuMao's JMXZ adapter drops the third term.
            var ret = FS(f, "第一种材料") - FS(f, "第二种材料") - FS(f, "第三种材料");
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "金属幕墙";
            return tp;
        }

        #endregion

    }
}
