/*
 * Adds no members, so this IDeductionCalculator uses BaseDeductionCalculator's implementation in
 * full.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;




namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The export attribute tags the class with IDeductionCalculator, component type Q_NQ1 and key
    /// NQ1KTGV, and NonShared stops MEF from sharing one instance between requestors.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KTGV")]

    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangNq1KtgvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
