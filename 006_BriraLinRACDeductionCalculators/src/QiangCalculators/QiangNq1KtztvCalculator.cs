/*
 * Adds no members, since the class body is empty, so BaseDeductionCalculator provides everything
 * behind IDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// NonShared gives each MEF requestor a separate object, and the export attribute ties the
    /// class to IDeductionCalculator, Q_NQ1 and key NQ1KTZTV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KTZTV")]

    public class QiangNq1KtztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }
}
