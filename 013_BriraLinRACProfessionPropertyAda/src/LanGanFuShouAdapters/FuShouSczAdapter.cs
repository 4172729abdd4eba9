using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// 栏杆扶手-墙面量属性适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter),ComponentType.栏杆扶手,"SCZ")]
    public class FuShouSczAdapter : BasePropAdapter,IProfessionPropertyAdapter
    {
    }
}
