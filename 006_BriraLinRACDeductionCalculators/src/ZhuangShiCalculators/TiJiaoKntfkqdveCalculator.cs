using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交“KNTFKQDVE”扣减计算程序
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "KNTFKQDVE")]
    public class TiJiaoKntfkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
		/// <summary>
		/// 扣减计算
		/// </summary>
		/// <param name="i">输入数据</param>
		/// <param name="o">输出数据</param>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【人防孔内墙门洞口铁皮包边成品】=(【构件尺寸.预留洞尺寸】*2+【构件尺寸.预留洞长】)*【强制参数.铁皮包边厚度】*【强制参数.包边含量系数】
    }
    }
}
