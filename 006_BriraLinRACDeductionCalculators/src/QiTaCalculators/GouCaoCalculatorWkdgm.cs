/*
 * Registers a deduction calculator under the key WKDGM. It has no members, so
 * BaseDeductionCalculator supplies all of its behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using System.Runtime.CompilerServices;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// The export files the key WKDGM under ComponentType.ModelInstanceGongCheng as an
    /// IDeductionCalculator. NonShared makes MEF give every import its own instance.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKDGM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWkdgm : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
