/*
 * Adds no members, so all deduction behaviour of this IDeductionCalculator comes unchanged from
 * BaseDeductionCalculator.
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
    /// NonShared makes MEF create a separate instance for each requestor, and the export attribute
    /// identifies the class by Q_NQ1 and key NQ1KLTV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KLTV")]

    public class QiangNq1KltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
