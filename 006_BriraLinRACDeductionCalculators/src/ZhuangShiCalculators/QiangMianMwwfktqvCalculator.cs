/*
 * The body is empty, so the class reuses BaseZhuangShiDeductionCalculator entirely. It only
 * provides an export mapping the QiangMian key MWWFKTQV to a calculator.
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
    /// NonShared: MEF creates a fresh instance for every import. The export that follows carries
    /// key MWWFKTQV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKTQV")]
    public class QiangMianMwwfktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
