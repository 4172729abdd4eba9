/*
 * Supplies a deduction calculator with no members of its own, so every calculation for this entry
 * comes unchanged from BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;


using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework.Logger;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes the composition container create a new instance for each import, and the
    /// export files it under IDeductionCalculator, ComponentType.ZhuangShi and key "LZACCC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZACCC")]
    public class QiangMianWlzacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
