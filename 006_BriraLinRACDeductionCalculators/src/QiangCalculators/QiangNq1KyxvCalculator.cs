/*
 * Adds no members, so this IDeductionCalculator performs deductions purely through members
 * inherited from BaseDeductionCalculator.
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
    /// NonShared means MEF never reuses an instance between requestors, and the export attribute
    /// files the class under IDeductionCalculator, Q_NQ1 and key NQ1KYXV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KYXV")]

    public class QiangNq1KyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
