/*
 * Exports the MNOFEKXBV deduction calculator as a memberless subclass of BaseDeductionCalculator,
 * taking all behaviour from it; NonShared means each import gets a separate instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKXBV, "MNOFEKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
}
