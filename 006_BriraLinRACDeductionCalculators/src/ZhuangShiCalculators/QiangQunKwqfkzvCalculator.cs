/*
 * Copies the instance's 周长 and 宽度 parameters into the deduction result for the KWQFKYZV component
 * type, which is exported under the name KWQFKZV. It then defers to the base decoration
 * calculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙群砌体框扣压边体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFKYZV, "KWQFKZV")]
    public class QiangQunKwqfkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;

            // KJ_LENGTH is written only when 周长 is present.
            if (adapter.TryGetProperty("周长", out double lj))
            {
                o.Parameters[KJ_LENGTH] = lj;
            }

            if (adapter.TryGetProperty("宽度", out double kjhd))
            {
                // KJ_PERIMETER reuses the 周长 value but is set only inside the 宽度 branch, so it
                // appears only together with KJ_WIDTH.
                o.Parameters[KJ_PERIMETER] = lj;
                o.Parameters[KJ_WIDTH] = kjhd;
            }
            // Called whether or not either property was found.
            base.DedcutCompoent(i, o);
        }
    }
}
