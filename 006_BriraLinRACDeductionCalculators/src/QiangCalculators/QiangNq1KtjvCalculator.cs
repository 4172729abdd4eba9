/*
 * Adds no members, so all deduction logic of this IDeductionCalculator is inherited from
 * BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared makes MEF hand each requestor its own instance, and the export attribute labels
    /// the class with Q_NQ1 and key NQ1KTJV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KTJV")]

    public class QiangNq1KtjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
