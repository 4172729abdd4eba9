using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交“MNTFKZV”扣减计算程序
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFKZV")]
    public class TiJiaoMntfkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
		/// <summary>
		/// 扣减计算
		/// </summary>
		/// <param name="i">输入数据</param>
		/// <param name="o">输出数据</param>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【人防门框成品饰面】=（【构件尺寸.门框尺寸】*2+【构件尺寸.门框宽度】*4+【构件尺寸.门洞口尺寸】-【构件尺寸.防护设备口部内径】）*【构件尺寸.预留洞尺寸】*【强制参数.门框饰面厚度】
    }
    }
}
