using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiangAdapters
{
    /// <summary>
    /// 通用墙
    /// </summary>
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Qiang, "SCZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangSczAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
