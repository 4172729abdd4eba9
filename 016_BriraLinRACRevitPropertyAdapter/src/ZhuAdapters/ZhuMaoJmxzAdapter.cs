/*
 * For ZhuMao components keyed "JMXZ", subtracts the FS value for "第二种材料" from that for "第一种材料" and
 * returns it as rule "金属幕墙".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// The Qiang JMXZ adapter exports the same "JMXZ" key, but with a different ComponentType
    /// argument, ZhuMao here.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZhuMao, "JMXZ")]
    public class ZhuMaoJmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Unlike the QiangDuan JMXZ adapter, no "第三种材料" term is subtracted, even though the
            // rule name is the same. For example, 7 − 2.5 = 4.5, and a larger second value gives a
            // negative Result.
            var result = FS(f, "第一种材料") - FS(f, "第二种材料");
            TranslateProperty prop = new TranslateProperty();
            prop.Result = result;
            prop.RuleName = "金属幕墙";
            return prop;
        }

        #endregion
    }
}
