/*
 * A QiangDongT adapter registered through MEF as IRevitPropertyAdapter under the key "T",
 * extending HoleCommonAdapter; the NonShared policy gives each import a freshly created instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 墙洞T属性处理
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDongT, "T")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangDongTAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Any call, whatever element or null it receives, returns null, so consumers of this
            // adapter get no TranslateProperty back.
            return null;
        }
    }
}
