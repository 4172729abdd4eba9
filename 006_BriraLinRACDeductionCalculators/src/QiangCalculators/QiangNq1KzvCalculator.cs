/*
 * Adds no members, so this IDeductionCalculator keeps BaseDeductionCalculator's behaviour without
 * any change.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared gives each MEF requestor its own instance, and the export attribute tags the class
    /// with IDeductionCalculator, Q_NQ1 and key NQ1KZV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KZV")]

    public class QiangNq1KzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
