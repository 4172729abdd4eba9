/*
 * Exported as an IDeductionCalculator for MiaoNiWaiQiangMian under the key MNWBWCLSC, with a
 * deduction override that performs no work.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MNWBWCLSC")]
    public class QiangMianMnwbwclscCalculator : BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// Because the body is empty, a call leaves o exactly as it was and removes no solid.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
    }
}
