/*
 * Registers a deduction calculator under the key WKTDJV. An empty body leaves all of its
 * calculation to BaseDeductionCalculator.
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
    /// Under NonShared, MEF never reuses an instance across imports. The export names
    /// ComponentType.ModelInstanceGongCheng and the key WKTDJV for this class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKTDJV")]
    public class GouCaoCalculatorWktdjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
