/*
 * Registers BaseDeductionCalculator's behaviour unchanged for ComponentType.外墙 under the key
 * WQ1KYXV. The class adds no members, so every call resolves to the base implementation.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.外墙, "WQ1KYXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
