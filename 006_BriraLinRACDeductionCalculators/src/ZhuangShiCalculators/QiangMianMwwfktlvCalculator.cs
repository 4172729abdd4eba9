/*
 * An empty BaseZhuangShiDeductionCalculator subclass, so every calculation is inherited unchanged.
 * It exists to register the QiangMian key MWWFKTLV.
 */
using System.ComponentModel.Composition;
using DbComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;

using System.Collections.Concurrent;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Exports for QiangMian with key MWWFKTLV. NonShared makes each import receive its own
    /// instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
