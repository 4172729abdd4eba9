/*
 * Adds no members, so the deduction logic exposed through IDeductionCalculator is exactly what
 * BaseDeductionCalculator implements.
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
    /// The export attribute tags the class with IDeductionCalculator, Q_NQ1 and key NQ1KTBV, and
    /// NonShared gives each MEF requestor a separate instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KTBV")]

    public class QiangNq1KtbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
