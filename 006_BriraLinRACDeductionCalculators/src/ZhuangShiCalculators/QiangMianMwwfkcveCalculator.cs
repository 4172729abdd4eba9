/*
 * Adds nothing to BaseZhuangShiDeductionCalculator, so every calculation is inherited. The class
 * only maps the key MWWFKCVE to a calculator instance.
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
    /// Registers as IDeductionCalculator for QiangMian with key MWWFKCVE. NonShared below gives
    /// each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
