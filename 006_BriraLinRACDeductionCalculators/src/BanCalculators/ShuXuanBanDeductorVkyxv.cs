using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 内孔表面积 - 顶棚抹灰饰面引住
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WT, "VKYXV")]
    public class ShuXuanBanDeductorVkyxv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
