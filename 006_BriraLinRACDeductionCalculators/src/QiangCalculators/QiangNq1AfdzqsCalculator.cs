/*
 * Adds no members of its own, so all deduction behaviour is inherited from BaseQiangCalculator and
 * offered through IDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared gives each MEF requestor a new instance, while the export attribute tags the class
    /// with IDeductionCalculator, Q_NQ1 and key NQ1AFDZQS.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1AFDZQS")]

    public class QiangNq1AfdzqsCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
