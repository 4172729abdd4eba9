/*
 * Adds no members, so this IDeductionCalculator works through the inherited
 * BaseDeductionCalculator members alone.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared gives each MEF requestor its own object, and the export attribute marks the class
    /// as IDeductionCalculator for Q_NQ1 under key NQ1KKJV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KKJV")]

    public class QiangNq1KkjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
