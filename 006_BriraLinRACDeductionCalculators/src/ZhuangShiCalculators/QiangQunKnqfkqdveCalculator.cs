using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Concurrent;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    //钢龙骨防火面漆
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFKQDVE"),PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunKnqfkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {



        //扣减
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
