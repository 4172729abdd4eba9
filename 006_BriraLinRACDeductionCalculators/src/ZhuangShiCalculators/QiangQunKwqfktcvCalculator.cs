/*
 * Computes DEDUCT_VOLUME for KWQFKTCV components from the KJYTJ and DKHJTJC entries already in o
 * and from the linked SJ_ZQN component. A positive SHEJIGD makes that component's KJYTJ plus
 * SHEJIGD the threshold; otherwise a positive QTYDJ is. The excess over the threshold is then
 * reduced by a positive DKDJ, each step floored at zero. The base calculator is not called.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types.Property;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙群砌体外墙面体积扣减计算
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFKTCV, "KWQFKTCV")]
    public class QiangQunKwqfktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            double volume = o.Parameters[KJYTJ];
            double dkhj = o.Parameters[DKHJTJC];
            double deductVolume=0;
            var zqnAdapter = FindAdapterAndConversion(Database.ComponentType.SJ_ZQN, i.MyComponentInstance);

            double jsgd;
            double dkdj;
            double qtydj;

            // A positive SHEJIGD selects this branch even when KJYTJ is missing or not positive.
            // In that case QTYDJ is never consulted and the result stays 0.
            if (zqnAdapter.TryGetProperty(SHEJIGD, out jsgd) && jsgd > 0)
            {
                double zqndj;
                if (zqnAdapter.TryGetProperty(KJYTJ, out zqndj) && zqndj > 0)
                {
                    // For example, volume 5, dkhj 1, zqndj 3 and jsgd 2 give 6 − 5 = 1.
                    deductVolume = Math.Max(0, (volume + dkhj) - (zqndj + jsgd));
                    if (zqnAdapter.TryGetProperty(DKDJ, out dkdj) && dkdj > 0)
                    {
                        // Continuing the example, dkdj = 0.4 leaves 0.6; a dkdj larger than the
                        // excess gives 0, not a negative value.
                        deductVolume = Math.Max(0,deductVolume - dkdj);
                    }
                }
            }
            else if (zqnAdapter.TryGetProperty(QTYDJ, out qtydj) && qtydj > 0)
            {
                // For example, volume 5, dkhj 1 and qtydj 4 give 2.
                deductVolume = Math.Max(0, (volume + dkhj) - qtydj);
                if (zqnAdapter.TryGetProperty(DKDJ, out dkdj) && dkdj > 0)
                {
                    deductVolume = Math.Max(0, deductVolume - dkdj);
                }
            }
            // Zero when neither SHEJIGD nor QTYDJ is positive.
            o.Parameters[DEDUCT_VOLUME] = deductVolume;
        }
    }
}
