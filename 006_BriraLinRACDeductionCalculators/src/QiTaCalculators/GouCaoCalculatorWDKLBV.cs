/*
 * Registers a deduction calculator under the key WDKLBV. It adds nothing to
 * BaseDeductionCalculator, so the base class supplies every calculation.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using System.Runtime.CompilerServices;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// Because of NonShared, MEF builds each import its own instance. The export places this class
    /// under ComponentType.ModelInstanceGongCheng with the key WDKLBV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WDKLBV")]
    public class GouCaoCalculatorWdklbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
