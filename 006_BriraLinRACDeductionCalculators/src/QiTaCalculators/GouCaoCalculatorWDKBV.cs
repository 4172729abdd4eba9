/*
 * Registers a deduction calculator under the key WDKBV. The class adds no members, so all of its
 * behaviour is inherited unchanged from BaseDeductionCalculator.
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
    /// NonShared makes MEF build a fresh instance for each import. The export pairs
    /// IDeductionCalculator with ComponentType.ModelInstanceGongCheng and the key WDKBV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WDKBV")]
    public class GouCaoCalculatorWdkbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
