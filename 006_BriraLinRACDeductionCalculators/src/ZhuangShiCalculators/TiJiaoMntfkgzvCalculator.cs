using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交“MNTFKGZV”扣减计算程序
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFKGZV")]
    public class TiJiaoMntfkgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
		/// <summary>
		/// 扣减计算
		/// </summary>
		/// <param name="i">输入数据</param>
		/// <param name="o">输出数据</param>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【门框贴脸成品饰面】=（【构件尺寸.门框边长】-防护设备口部内径=）*【构件尺寸.门框贴脸厚度】*【强制参数.门框饰面厚度】
    }
    }
}
