/*
 * Adds no members, so this IDeductionCalculator draws all its deduction behaviour from
 * BaseQiangCalculator.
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
    /// NonShared means MEF supplies a new instance for each requestor, and the export attribute
    /// files the class under Q_NQ1 with key NQ1KTGLV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KTGLV")]

    public class QiangNq1KtglvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
