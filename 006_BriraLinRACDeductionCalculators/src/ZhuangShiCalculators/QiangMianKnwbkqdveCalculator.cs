using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Geometry;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面 内墙涂饰 抹灰砂浆墙面 不抹滑石粉批腻子抹光 扣减算量类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), CT.QIANG_MIAN, "KNWBKQDVE")]
    public class QiangMianKnwbkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 装饰工程量扣减计算方法
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o">计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }

}
