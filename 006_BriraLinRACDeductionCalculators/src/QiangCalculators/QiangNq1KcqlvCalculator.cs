/*
 * Adds no members, so this IDeductionCalculator takes every calculation step unchanged from
 * BaseQiangCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;


using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Core.DB.Component;

using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The export attribute files the class under IDeductionCalculator, component type Q_NQ1 and
    /// key NQ1KCQLV, and NonShared gives each MEF requestor a separate instance.
    /// </summary>
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KCQLV")]

    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class QiangNq1KcqlvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
