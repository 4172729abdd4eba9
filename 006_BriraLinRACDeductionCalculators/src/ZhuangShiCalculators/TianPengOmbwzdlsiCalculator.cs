/*
 * Exposes BaseZhuangShiDeductionCalculator's inherited behavior unchanged as the
 * IDeductionCalculator for ZhuangShiDianQi components keyed "OMBWZDLSI".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so instance state is never shared
    /// between callers.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShiDianQi, "OMBWZDLSI")]
    public class TianPengOmbwzdlsiCalculator:BaseZhuangShiDeductionCalculator ,IDeductionCalculator
    {
    }
}
