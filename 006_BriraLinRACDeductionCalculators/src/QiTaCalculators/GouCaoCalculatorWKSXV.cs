/*
 * Registers a deduction calculator under the key WKSXV. The class declares no members and relies
 * entirely on BaseDeductionCalculator for its work.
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
    /// The export registers the key WKSXV with ComponentType.ModelInstanceGongCheng as an
    /// IDeductionCalculator. NonShared makes MEF create a new instance per import.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWksxv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
