/*
 * Registers key "OMKZV" under ZhuangShiDianQi to an IDeductionCalculator that adds nothing to
 * BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared means MEF constructs a new calculator per import, so instances never share
    /// per-object state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShiDianQi, "OMKZV")]
    public class TianPengOmkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
