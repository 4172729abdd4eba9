/*
 * Totals, over every selected model, the XDeductedZhuangShiArea of its ZhuangShiQiangMianInstance
 * parts and appends that total as a single MN_KQMAZ deduction. The export key is MNWFKAZV.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.QIANGMIANWF, "MNWFKAZV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class QiangMianMnwfkazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions option, InterResult result )
        {
            //从图元中获取相应扣减属性值
            var ruleData = (from m in option.SelectModels
                            select m.GetByType<ZhuangShiQiangMianInstance>()
                                .Cast<ZhuangShiQiangMianInstance>()
                                .Sum( s => s.XDeductedZhuangShiArea )
                           ).Sum();

            // For example, one model with parts of 0.8 and 0.5 and another with 1.2 give 1.3 + 1.2
            // = 2.5. An empty selection still appends 0.
            result.AppendDeduct( CalType.MN_KQMAZ, ruleData );
        }
    }
}
