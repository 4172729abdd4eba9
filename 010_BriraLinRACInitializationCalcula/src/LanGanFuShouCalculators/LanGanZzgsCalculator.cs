/*
 * For each layer, applies the layer-1 ZhongJiangYaLianJinJuLi adjustment, stores
 * UpdateZzNetFormula's result in TiaoJinZuKuanShiFouYouJiaDaErHouBianHua and calls
 * gangTaoGuBianHuaCheck. No layer is skipped and no done flag is read or set.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "ZZGS")]
    public class LanGanZzgsCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// 组装勾筋
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                // This must run before UpdateZzNetFormula overwrites the value tested here for
                // zero, and only layer 1 with a positive spacing qualifies. E.g.,
                // DanGengNeiJingXinJuLi 500 and JiGongSunHaoZhi 20 give 480, which replaces a
                // spacing of 200 (480 / 200 floors to 2) but not 300 (it floors to 1).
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
                // 是否组装
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = this.UpdateZzNetFormula(result);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
