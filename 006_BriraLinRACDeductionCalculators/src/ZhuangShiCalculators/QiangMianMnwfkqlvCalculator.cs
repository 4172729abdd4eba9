/*
 * Sums the XDeductedZhuangShiArea of each selected model's ZhuangShiQiangMianLvCzfcInstance parts
 * and appends the grand total once under MN_KQMLV. The export key is MNWFKQLV.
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
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.QIANGMIANWF, "MNWFKQLV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class QiangMianMnwfkqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent( CalculatorOptions option, Core.DB.Property.InterResult result )
        {
            //获取应该扣除工程量
            var ruleData = ( from m in option.SelectModels
                             select m.GetByType<ZhuangShiQiangMianLvCzfcInstance>()
                                 .Cast<ZhuangShiQiangMianLvCzfcInstance>()
                                 .Sum( s => s.XDeductedZhuangShiArea )
                            ).Sum();

            // A model without such parts adds 0. For example, models with 0.6 and with 0.4 + 0.3
            // append 1.3.
            result.AppendDeduct( CalType.MN_KQMLV, ruleData );
        }
    }
}
