/*
 * Registers a deduction calculator under the key WKLTV. Because its body is empty,
 * BaseDeductionCalculator provides every piece of its behaviour.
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
    /// The export binds the key WKLTV under ComponentType.ModelInstanceGongCheng. NonShared keeps
    /// instances apart by making MEF create one for each import.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWkltv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
