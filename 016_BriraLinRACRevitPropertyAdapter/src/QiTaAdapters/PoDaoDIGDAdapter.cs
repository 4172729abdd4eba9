/*
 * Supplies the property adapter exported for ComponentType.PoDao under key "DIGD". Because of the
 * NonShared policy, MEF gives each importer a fresh instance, and it keeps no state of its own.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PoDao, "DIGD"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class PoDaoDIGDAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 设置属性值
        /// 按投影的平面
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The element is forwarded unchanged, so the result is exactly what the inherited area
            // helper returns.
            return GetComponentPropByArea(f);

        }

    }
}
