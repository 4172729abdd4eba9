/*
 * For each layer, applies the layer-1 ZhongJiangYaLianJinJuLi adjustment and replaces
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua with UpdateZjNetFormula's result. It then computes
 * TiKeZhuangJiaoGenShu from four layer params and calls gangTaoGuBianHuaCheck. No layer is skipped
 * and no done flag is used.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "ZJGS")]
    public class LanGanZjgsCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// 计算转角拉筋
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                // The adjustment must come before UpdateZjNetFormula overwrites the value tested
                // here for zero. The positive spacing test keeps the division off zero, and a
                // quotient that floors to exactly 1 leaves the spacing unchanged.
                if (result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value == 0 &&
                    result.GetParam(ParamIdHelper.ZhongJiangYaLianJinJuLi, i).Value > 0 && i == 1)
                {
                    double jigongI = result.GetParam(ParamIdHelper.DanGengNeiJingXinJuLi, i).Value -
                                     result.GetParam(ParamIdHelper.JiGongSunHaoZhi, i).Value;
                    if (Math.Floor(jigongI / result.GetParam(ParamIdHelper.ZhongJiangYaLianJinJuLi, i).Value) != 1)
                    {
                        result.GetParam(ParamIdHelper.ZhongJiangYaLianJinJuLi, i).Value = jigongI;
                    }
                }
                // 设置是否转角
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = this.UpdateZjNetFormula(result);
                // 转角箍根数
                double tiaoJinZhiJing, hyyZh, hyyMjb, rdymjbtckbblzs;
                // The value just written comes from UpdateZjNetFormula, which takes no layer
                // index.
                tiaoJinZhiJing = result.GetParam(ParamIdHelper.dTiaojinZhijing, i).Value;
                hyyZh = result.GetParam(ParamIdHelper.ChaoXiaoJuZheZhi, i).Value;
                hyyMjb = result.GetParam(ParamIdHelper.MiaoJinBanTuChuZhis, i).Value;
                rdymjbtckbblzs = result.GetParam(ParamIdHelper.RanDianYaMingJinBanTuChuBeiLvZhuSu, i).Value;
                // Diameters under 14 always give 0 bars. Otherwise the count is
                // ceil(MiaoJinBanTuChuZhis × RanDianYaMingJinBanTuChuBeiLvZhuSu / diameter),
                // halved and rounded up again when ChaoXiaoJuZheZhi is positive. E.g., 100 × 2 /
                // 16 = 12.5 gives 13, or 7 with a positive ChaoXiaoJuZheZhi.
                if (hyyZh > 0)
                {
                    if (tiaoJinZhiJing < 14)
                        result.GetParam(ParamIdHelper.TiKeZhuangJiaoGenShu, i).Value = 0;
                    else
                        result.GetParam(ParamIdHelper.TiKeZhuangJiaoGenShu, i).Value = Math.Ceiling(Math.Ceiling(hyyMjb* rdymjbtckbblzs / tiaoJinZhiJing) /2);                        
                }
                else
                {
                    if (tiaoJinZhiJing < 14)
                        result.GetParam(ParamIdHelper.TiKeZhuangJiaoGenShu, i).Value = 0;
                    else
                        result.GetParam(ParamIdHelper.TiKeZhuangJiaoGenShu, i).Value = Math.Ceiling(hyyMjb * rdymjbtckbblzs / tiaoJinZhiJing);
                }
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
