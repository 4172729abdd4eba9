/*
 * Adds no members, so this IDeductionCalculator relies wholly on BaseDeductionCalculator rather
 * than BaseQiangCalculator for its deduction logic.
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
    /// The export attribute links the class to IDeductionCalculator, Q_NQ1 and key NQ1KFBV, and
    /// NonShared makes MEF build a separate instance for each requestor.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KFBV")]

    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangNq1KfbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
