/*
 * Registers a deduction calculator under the key WKTZV. Its empty body means every calculation
 * comes from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Runtime.CompilerServices;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Each import gets its own instance because of NonShared. The export binds
    /// IDeductionCalculator, ComponentType.ModelInstanceGongCheng and the key WKTZV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKTZV")]
    public class GouCaoCalculatorWktzv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
