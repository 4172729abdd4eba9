/*
 * Adds no members, so this IDeductionCalculator inherits its whole deduction behaviour from
 * BaseDeductionCalculator unchanged.
 */
using System.Runtime.CompilerServices;



using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;




namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The export attribute links the class to IDeductionCalculator, Q_NQ1 and key NQ1KXBV, and
    /// NonShared makes MEF build a separate instance for each requestor.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KXBV")]

    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangNq1KxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
