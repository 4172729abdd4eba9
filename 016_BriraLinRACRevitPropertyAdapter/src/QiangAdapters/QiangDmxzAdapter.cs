/*
 * For QiangDuan components keyed "DMXZ", subtracts the FS value of "第二种材料" from that of "第一种材料"
 * and returns it as rule "地面面积". No geometry helper is involved.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "DMXZ")]
    public class QiangDmxzAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The difference is not clamped, so FS values 10 and 12 give −2. Operand order
            // matters, since swapping them flips the sign.
            var ret = FS(f, "第一种材料") - FS(f, "第二种材料");
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "地面面积";
            return tp;
        }

        #endregion

    }
}
