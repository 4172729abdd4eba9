/*
 * Registers an empty subclass of BaseZhuangShiDeductionCalculator as the ZhuangShiDianQi deduction
 * calculator for key "OMKBJQV".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared asks MEF for a fresh instance every time this part is imported.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuangShiDianQi, "OMKBJQV")]
    public class TianPengOmkbjqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
