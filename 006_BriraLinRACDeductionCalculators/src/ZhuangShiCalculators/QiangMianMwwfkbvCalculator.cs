/*
 * An empty class that inherits directly from BaseDeductionCalculator, unlike the
 * BaseZhuangShiDeductionCalculator subclasses beside it. All its behaviour is that base's,
 * exported under the key MWWFKBV.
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
    /// Exports for QiangMian with key MWWFKBV. NonShared makes MEF create a new instance for every
    /// import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
