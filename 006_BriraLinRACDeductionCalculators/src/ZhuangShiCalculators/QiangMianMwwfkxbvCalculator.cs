/*
 * Derives directly from BaseDeductionCalculator, not BaseZhuangShiDeductionCalculator, and adds no
 * code. All its behaviour is that base's, exported under the QiangMian key MWWFKXBV.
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
    /// NonShared makes MEF build a separate instance for each import. The export below registers
    /// key MWWFKXBV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKXBV")]
    public class QiangMianMwwfkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
