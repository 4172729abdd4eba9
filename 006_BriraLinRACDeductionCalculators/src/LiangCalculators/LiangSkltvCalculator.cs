using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 后浇带扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
