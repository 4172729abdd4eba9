using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 顶棚-抹灰饰面 - 踢脚侧立面
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WT, "SKTQLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ShuXuanBanDeductorSktqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
