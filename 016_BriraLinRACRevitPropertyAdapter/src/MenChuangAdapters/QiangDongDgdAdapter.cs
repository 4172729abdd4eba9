/*
 * A QiangDongT adapter exported through MEF as IRevitPropertyAdapter under the key "DGD", built on
 * HoleCommonAdapter; NonShared creation means each import gets a separate instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 墙洞dgd属性处理
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDongT, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangDongDgdAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Every element, even a null one, results in null, so callers receive no
            // TranslateProperty from this QiangDongT adapter.
            return null;
        }
    }
}
