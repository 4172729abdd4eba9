/*
 * Exports the MNOFEKBV deduction calculator as an empty subclass of BaseDeductionCalculator, so
 * all of its behaviour is inherited, unlike the ZhuangShi-based calculators beside it.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKBV, "MNOFEKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
}
