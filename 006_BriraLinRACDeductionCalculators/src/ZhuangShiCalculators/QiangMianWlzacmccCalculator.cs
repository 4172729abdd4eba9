/*
 * Adds one more empty calculator type whose deduction logic is inherited whole from
 * BaseZhuangShiDeductionCalculator.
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
    /// Declared NonShared so every import receives its own object; the ComponentExport entry pairs
    /// IDeductionCalculator and ComponentType.ZhuangShi with key "LZACMCC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShi,
        "LZACMCC")]
    public class QiangMianWlzacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
