/*
 * Registers a deduction calculator under the key WKTTJV. It declares nothing of its own and
 * inherits all of its behaviour from BaseDeductionCalculator.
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
    /// NonShared makes MEF create an instance per import, not one shared instance. The export lists
    /// ComponentType.ModelInstanceGongCheng and the key WKTTJV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKTTJV")]
    public class GouCaoCalculatorWkttjv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
