using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 顶棚-抹灰饰面 - 踢脚下立面
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WT, "SKZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ShuXuanBanDeductorSkztv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
