/*
 * Exports the calculation inherited from BaseQiangCalculator as the Qiang deduction calculator
 * keyed "WWNAFQG". No members are added.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The contract type, component type and key identify this export. NonShared means every import
    /// receives a separate instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WWNAFQG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWWNAFQGCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
