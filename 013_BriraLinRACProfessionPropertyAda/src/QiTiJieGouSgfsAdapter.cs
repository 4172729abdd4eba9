using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    /// <summary>
    /// 砌体结构属性适配器
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QTFZGJ, "SGFS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTiJieGouSgfsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
