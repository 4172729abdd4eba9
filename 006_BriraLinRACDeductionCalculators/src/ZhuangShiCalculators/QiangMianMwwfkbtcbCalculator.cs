/*
 * All deduction logic comes from BaseZhuangShiDeductionCalculator, since the body is empty. The
 * class only contributes an export for the QiangMian component type keyed MWWFKBTCB.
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
    /// Registers as IDeductionCalculator for QiangMian with key MWWFKBTCB. NonShared below means
    /// each import receives a separate instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
