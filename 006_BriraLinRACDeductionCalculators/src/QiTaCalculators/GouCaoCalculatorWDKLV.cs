/*
 * Registers a deduction calculator under the key WDKLV. The class body is empty, so everything it
 * does is inherited from BaseDeductionCalculator.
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
    /// NonShared makes MEF build a new instance on each import. The export lists
    /// IDeductionCalculator, ComponentType.ModelInstanceGongCheng and the key WDKLV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WDKLV")]
    public class GouCaoCalculatorWdklv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
