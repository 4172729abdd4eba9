/*
 * Registers a deduction calculator under the key WKFBV. With no members of its own, its
 * calculations are exactly those of BaseDeductionCalculator.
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
    /// The export carries IDeductionCalculator, ComponentType.ModelInstanceGongCheng and the key
    /// WKFBV. Under NonShared, MEF creates one instance per import.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKFBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWkfbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
