/*
 * Registers a deduction calculator under the key WKTKJV. The class adds no code, so
 * BaseDeductionCalculator performs every calculation.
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
    /// The export ties the key WKTKJV to this class under ComponentType.ModelInstanceGongCheng.
    /// NonShared makes MEF give each import a new instance.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKTKJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWktkjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
