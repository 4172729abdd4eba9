using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 提交“MNTFACCC”扣减计算程序
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFACCC")]
    public class TiJiaoMntfacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
		/// <summary>
		/// 扣减计算
		/// </summary>
		/// <param name="i">输入数据</param>
		/// <param name="o">输出数据</param>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //【人防门框侧成窗】=（【构件尺寸.窗面积】/【构件尺寸.窗宽】+【构件尺寸.窗高】*2-【构件尺寸.窗门框净宽】）*【构件尺寸.窗厚度】+【构件尺寸.窗台宽】/【构件尺寸.窗宽】*【构件尺寸.窗面积】
    }
    }
}
