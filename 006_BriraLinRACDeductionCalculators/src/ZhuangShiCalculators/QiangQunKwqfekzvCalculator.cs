/*
 * Deduction calculator exported through MEF whose DedcutCompoent override replaces the
 * BaseZhuangShiDeductionCalculator logic with an empty method and inherits the rest.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF build a new instance for every import, and the key string distinguishes
    /// this export from the siblings sharing its component type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQunKwqfekbv, "KWQFEKZV")]
    public class QiangQunKwqfekzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Empty and without a base call, so neither i is read nor o changed.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
    }
}
