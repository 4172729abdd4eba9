/*
 * Registers a deduction calculator under the key WKAZV. It defines no members, so
 * BaseDeductionCalculator alone decides how it computes.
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
    /// The export maps the key WKAZV under ComponentType.ModelInstanceGongCheng to this class.
    /// NonShared makes MEF give each import its own instance.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(typeof (IDeductionCalculator),
        ComponentType.ModelInstanceGongCheng, "WKAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoCalculatorWkazv : BaseDeductionCalculator, IDeductionCalculator
    {
    }

}
