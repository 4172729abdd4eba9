/*
 * Registers a deduction calculator under the key WKTGV. It has no members, so its behaviour is
 * inherited unchanged from BaseDeductionCalculator.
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
    /// The export pairs IDeductionCalculator and ComponentType.ModelInstanceGongCheng with the key
    /// WKTGV. NonShared makes MEF build a separate instance for each import.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWktgv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
