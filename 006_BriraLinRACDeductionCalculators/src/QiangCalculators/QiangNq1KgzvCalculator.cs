/*
 * Adds no members, so the IDeductionCalculator contract is met entirely by what
 * BaseQiangCalculator already implements.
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
    /// NonShared means each MEF requestor gets its own instance, so no state in the base is shared
    /// between requestors, and the export attribute tags the class with Q_NQ1 and key NQ1KGZV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KGZV")]

    public class QiangNq1KgzvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
