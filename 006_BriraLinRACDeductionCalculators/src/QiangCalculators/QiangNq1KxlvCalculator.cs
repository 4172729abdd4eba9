/*
 * Adds no members, so BaseDeductionCalculator alone supplies the deduction logic this
 * IDeductionCalculator exposes.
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
    /// NonShared gives every MEF requestor a new instance, and the export attribute marks the class
    /// with component type Q_NQ1 and key NQ1KXLV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.Q_NQ1, "NQ1KXLV")]

    public class QiangNq1KxlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
