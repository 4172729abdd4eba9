/*
 * Has no members, so it behaves exactly as BaseZhuangShiDeductionCalculator does. The class is
 * needed only so that the QiangMian key MWWFKMCVE finds a calculator.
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
    /// Registers as IDeductionCalculator for QiangMian with key MWWFKMCVE. NonShared below gives
    /// each import a separate instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
