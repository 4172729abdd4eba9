/*
 * For each layer not flagged by GetGTiaoJinZuWeiZhi, zeroes
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua and sets GanEZuZhuangGuJinZongChangDu to
 * gEZuZhuangGuJinLaShenChangDu plus gEZhongJianGanChangDu, e.g., 1800 and 350 give 2150. It then
 * sets the flag and makes no gangTaoGuBianHuaCheck call.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "ZZCCMSlg")]
    public class LanGanZzccmslgCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// 组装复合箍总长度计算
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGTiaoJinZuWeiZhi(result, i) == 1)
                { // 判断是否显示过，若是则重新赋值
                    continue;
                }
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = 0;
                // 组装箍筋总长度                
                result.GetParam(ParamIdHelper.GanEZuZhuangGuJinZongChangDu, i).Value =
                    result.GetParam(ParamIdHelper.gEZuZhuangGuJinLaShenChangDu, i).Value +
                    result.GetParam(ParamIdHelper.gEZhongJianGanChangDu, i).Value;
                // The same GetGTiaoJinZuWeiZhi and SetGTiaoJinZuWeiZhi pair also guards
                // LanGanBccmslgCalculator and LanGanTccmslgCalculator. On a result passed through
                // several of them, a layer marked by one is skipped by the others.
                ComponentHelper.SetGTiaoJinZuWeiZhi(result, i, 1);
            }
            return result;
        }
        #endregion
    }
}
