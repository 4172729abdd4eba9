/*
 * For each layer accepted by IsSeismicLanGan, may reset ZhongJiangYaLianJinJuLi on layer 1. It
 * then calls CalcZj with c.ParamIds when QianRenFeiJiaMiQuChangDu is positive, otherwise
 * CalcZjNumber for each slot, and finishes with gangTaoGuBianHuaCheck. No done flag is checked or
 * set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "ZJCCMSlg")]
    public class LanGanZjccmslgCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                // 箍筋长度
                if (!(IsSeismicLanGan(result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value, i)))
                {
                    continue;
                }
                // Only layer 1 with a zero value and a positive spacing qualifies, and the
                // positive test keeps the division off zero. E.g., 500 − 20 = 480 over a spacing
                // of 300 floors to 1 and keeps 300, while over 200 it floors to 2 and the spacing
                // becomes 480.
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
                if (result.GetParam(ParamIdHelper.QianRenFeiJiaMiQuChangDu, i).Value > 0)
                {
                    CalcZj(result, i, c.ParamIds);
                }
                else
                {
                    // The same list {1, 0, 1, 1, 0} is passed for every slot from LanGanXiZhongShu
                    // to LongRangelayoutend, and the slot index is separate from layer i.
                    for (int x = result.LanGanXiZhongShu.Value; x <= result.LongRangelayoutend.Value; x++)
                    {
                        this.CalcZjNumber(result, x, new List<int> { 1, 0, 1, 1, 0 });
                    }
                }
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
