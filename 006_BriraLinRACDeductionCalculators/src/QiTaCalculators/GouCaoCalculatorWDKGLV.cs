/*
 * Registers a deduction calculator under the key WDKGLV. It declares no members of its own, so
 * every calculation comes straight from BaseDeductionCalculator.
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
    /// The export binds IDeductionCalculator and ComponentType.ModelInstanceGongCheng to the key
    /// WDKGLV. NonShared makes MEF give each import its own instance.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WDKGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWdkglv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
