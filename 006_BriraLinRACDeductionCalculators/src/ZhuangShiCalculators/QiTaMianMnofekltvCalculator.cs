/*
 * Exports the MNOFEKLTV deduction calculator with no members of its own, so it runs
 * BaseDeductionCalculator's logic as is rather than the ZhuangShi base variant.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNOFEKLTV, "MNOFEKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofekltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        
    }
}
