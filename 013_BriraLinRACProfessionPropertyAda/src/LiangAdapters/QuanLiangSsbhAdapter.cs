using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// 栅栏、扶手构件面量属性适配器
    /// </summary>
    [ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter), ComponentType.减法量, "SSBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSsbhAdapter : BasePropAdapter, BriraLin.RAC.Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
}
