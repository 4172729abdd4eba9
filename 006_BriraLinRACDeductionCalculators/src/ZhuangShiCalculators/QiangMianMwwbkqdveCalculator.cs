/*
 * Exports the MWWBKQDVE calculator for the ZHUANGSHI type. It overrides the deduction step so that
 * PreMNWLJYJ, AfterMNWLJYJ and MNWLJYJ all end up holding the same double.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Property.Types;

using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators {
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZHUANGSHI, "MWWBKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMwwbkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {
            // This returned double is the only input to both writes below, so the after and merged
            // keys match it.
            double preMNWLJYJ = o.AddValue(EmnjzhipeiResult.PreMNWLJYJ, 0.0);

            // 计算模板墙拉剪孔洞挖补平墙抹灰抹腻子刷涂料防火涂料涂层
            double afterMNWLJYJ = preMNWLJYJ;
            o.SetValue(EmnjzhipeiResult.AfterMNWLJYJ, afterMNWLJYJ);

            // 合并后的值
            o.SetValue(EmnjzhipeiResult.MNWLJYJ, afterMNWLJYJ);
        }
    }
}
