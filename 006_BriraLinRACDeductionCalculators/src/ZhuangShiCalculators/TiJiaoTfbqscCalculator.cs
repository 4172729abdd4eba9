using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交“TFBQSC”扣减计算程序
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "TFBQSC")]
    public class TiJiaoTfbqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
		/// <summary>
		/// 扣减计算
		/// </summary>
		/// <param name="i">输入数据</param>
		/// <param name="o">输出数据</param>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【铁皮包钢墙身侧边成品】=2*【构件尺寸.门框宽度】+【构件尺寸.门框高度】
    }
    }
}
