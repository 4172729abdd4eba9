using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// 板的属性适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.ShuXuanBan, "SSZ")]
    public class ShuXuanBanSszAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
