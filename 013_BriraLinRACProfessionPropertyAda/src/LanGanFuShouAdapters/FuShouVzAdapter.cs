using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// 栏杆扶手-柱面 量属性适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter),ComponentType.栏杆扶手,"VZ")]
    public class FuShouVzAdapter:BasePropAdapter,IProfessionPropertyAdapter
    {
    }
}
