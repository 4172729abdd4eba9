/*
 * An empty subclass of BaseZhuangShiDeductionCalculator: it has no code of its own. It exists so
 * that the QiangMian key MWWFKDVE resolves to that base behaviour.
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
    /// Exports for QiangMian with key MWWFKDVE. NonShared makes MEF build a separate instance per
    /// import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
