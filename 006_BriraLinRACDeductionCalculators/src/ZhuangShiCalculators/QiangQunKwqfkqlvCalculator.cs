using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Concurrent;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    //铜结构_铜防火面漆(矩形钢)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQFKQLV"),PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunKwqfkqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
     
       
        //扣减
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //扣铜体墙饰面
            base.DedcutCompoent(i, o);
        }

        
    }
}
