/*
 * Registers a deduction calculator under the key WKQLV. It adds nothing of its own, so it computes
 * exactly as BaseDeductionCalculator does.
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
    /// NonShared makes MEF give every import a fresh instance. The export files this class under
    /// ComponentType.ModelInstanceGongCheng with the key WKQLV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKQLV")]
    public class GouCaoCalculatorWkqlv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
