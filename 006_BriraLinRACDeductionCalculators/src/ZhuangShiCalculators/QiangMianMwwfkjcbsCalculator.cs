/*
 * All deduction behaviour is inherited from BaseZhuangShiDeductionCalculator, because the class
 * body is empty. Its role is the export for the QiangMian key MWWFKJCBS.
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
    /// Binds IDeductionCalculator, QiangMian and key MWWFKJCBS together. NonShared below means no
    /// instance is reused across imports.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), DbComponentType.QiangMian, "MWWFKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwfkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
