using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KTZV
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KTZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KtzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
