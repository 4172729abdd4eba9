/*
 * An empty class deriving straight from BaseDeductionCalculator rather than
 * BaseZhuangShiDeductionCalculator. It therefore carries only that base's behaviour, exported
 * under key MWWFKLTV.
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
    /// Exports for QiangMian with key MWWFKLTV. NonShared makes MEF create a fresh instance for
    /// every import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
