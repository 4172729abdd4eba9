using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RAC.Geometry;



namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面 墙面涂料扣减算量类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), CT.QIANG_MIAN, "MWWBKTQV")]
    public class QiangMianMwwbktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
