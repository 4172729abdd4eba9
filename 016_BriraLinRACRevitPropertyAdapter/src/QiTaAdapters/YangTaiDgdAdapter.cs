/*
 * Supplies the property adapter exported for ComponentType.YangTai under key "DGD", created anew
 * per import. Unlike its QiTa neighbours, it derives directly from BasePropAdapter and uses that
 * class's volume helper.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// 钢材（外、内侧）
    ///	体积 * 密度
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YangTai, "DGD"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return GetComponentPropByVolume(f);
        }

    }

}
