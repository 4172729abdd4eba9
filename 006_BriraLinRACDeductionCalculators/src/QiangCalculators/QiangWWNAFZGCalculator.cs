/*
 * Exports BaseQiangCalculator's inherited logic as the Qiang deduction calculator for key
 * "WWNAFZG". The class declares no members.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The names are written relative to BriraLin.RAC because this file has no using for the
    /// PropertyAdapter namespace.
    /// </summary>
    [Core.Calculate.PropertyAdapter.ComponentExport(typeof(Core.Calculate.PropertyAdapter.IDeductionCalculator),ComponentType.Qiang,"WWNAFZG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWWNAFZGCalculator : BaseQiangCalculator, Core.Calculate.PropertyAdapter.IDeductionCalculator
    {
    }
}
