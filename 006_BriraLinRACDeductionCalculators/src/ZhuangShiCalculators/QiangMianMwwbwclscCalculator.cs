/*
 * Exported as an IDeductionCalculator for MiaoNiWaiQiangMian under the key MWWBWCLSC, with an
 * empty deduction override.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MWWBWCLSC")]
    public class QiangMianMwwbwclscCalculator : BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The empty body returns at once, so o is left unchanged and no solid is removed.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
