/*
 * For each seismic layer, sets the starting distance QianRenGangTaoGuJuJi. It then writes a grade
 * and three SunHeYuanBan values from GetGangTaoParamValue into a few fixed bar slots chosen by
 * c.BLayout. Layers below SeismicGradeCount update the running grade, and later layers reuse it.
 * Layers at or past that count also consult UpdateGTaoGuNetFormula and either take their distance
 * from QianRenBanDingDuanBuJuJi or hand it over to that param. Each processed layer ends with
 * gangTaoGuBianHuaCheck.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "QSGS")]
    public class LanGanQsgsCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// 计算抗震钢套箍
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            // bi holds UpdateGTaoGuNetFormula's result and is later used as a layer index. ai
            // holds the layer's TiKeChengJinCengShu, assigned inside that call's argument list.
            int bi = 0, ai = 0;
            int seismicGradeParamId = ParamIdHelper.SeismicGradeParamId;
            // Starts at the grade count; the index of the last graded layer starts there as well.
            int lastSeismicGradeCount = result.SeismicGradeCount;
            int lastSeismicGradeIndex = result.SeismicGradeCount;
            Param seismicGrade = null;
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                // seismicGrade is set on every pass, from layer i or from the stored index, before
                // the BLayout 0 slot choice reads it.
                if (i < result.SeismicGradeCount)
                {
                    seismicGrade = result.GetParam(seismicGradeParamId, i);
                    lastSeismicGradeCount = seismicGrade.Value;
                    lastSeismicGradeIndex = i;
                }
                if (i >= result.SeismicGradeCount)
                {
                    // Layers past the graded range reuse the grade found at index
                    // lastSeismicGradeIndex.
                    seismicGrade = result.GetParam(seismicGradeParamId, lastSeismicGradeIndex);
                }
                // A zero SeismicGradeCount skips every layer, and so does an IsSeismicLanGan
                // rejection.
                if (!(IsSeismicLanGan(result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value, i)) || result.SeismicGradeCount == 0)
                { // 未显示过
                    continue;
                }
                // 抗震钢套箍起始距离
                result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value = result.GetParam(ParamIdHelper.BaoHuCengHouDu, i).Value +
                        result.GetParam(ParamIdHelper.QianRenLanGanGanChangDu, i).Value / 2;
                // The default distance set just above is BaoHuCengHouDu plus half of
                // QianRenLanGanGanChangDu, e.g., 25 and 40 give 45. Layers below the grade count
                // keep that default.
                if (result.SeismicGradeCount > 0)
                {
                    if (i >= result.SeismicGradeCount)
                    {
                        // C# evaluates the arguments left to right, so ai holds the freshly read
                        // TiKeChengJinCengShu before UpdateGTaoGuNetFormula runs.
                        bi = this.UpdateGTaoGuNetFormula(result, 0, ai = result.GetParam(ParamIdHelper.TiKeChengJinCengShu, i).Value, 0);
                        // With a zero TiKeChengJinCengShu the distance is BaoHuCengHouDu alone.
                        // Otherwise it is 1.5 × QianRenLanGanGanChangDu + BaoHuCengHouDu +
                        // JiuLanGanJuLi − 2 × ZhongJiangYaLianJinJuLi −
                        // ShangCengGangTaoGuJianGeJuLiCha; e.g., 40, 25, 100, 30 and 10 give 60 +
                        // 25 + 100 − 60 − 10 = 115.
                        if (ai == 0)
                        {
                            result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value = result.GetParam(ParamIdHelper.BaoHuCengHouDu, i).Value;
                        }
                        else
                        {
                            result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value =
                                result.GetParam(ParamIdHelper.QianRenLanGanGanChangDu, i).Value * 3 / 2 +
                                result.GetParam(ParamIdHelper.BaoHuCengHouDu, i).Value +
                                result.GetParam(ParamIdHelper.JiuLanGanJuLi, i).Value - 2 *
                                result.GetParam(ParamIdHelper.ZhongJiangYaLianJinJuLi, i).Value -
                                result.GetParam(ParamIdHelper.ShangCengGangTaoGuJianGeJuLiCha, i).Value;
                        }
                        // Layer bi decides the direction of the copy. If IsSeismicLanGan accepts
                        // bi, this layer takes QianRenBanDingDuanBuJuJi as its distance; if not,
                        // its distance is copied into QianRenBanDingDuanBuJuJi, so the two params
                        // end up equal either way.
                        if (IsSeismicLanGan(result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, Convert.ToInt32(bi)).Value, Convert.ToInt32(bi)))
                        { // 若上一层未有过计算则等于端部计算
                            result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value = result.GetParam(ParamIdHelper.QianRenBanDingDuanBuJuJi, i).Value;
                        }
                        else
                        {
                            result.GetParam(ParamIdHelper.QianRenBanDingDuanBuJuJi, i).Value = result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value;
                        }
                    }
                    // 钢套箍长度
                    double qsgzd = result.GetParam(ParamIdHelper.QianRenLanGanGanChangDu, i).Value;
                    double offset = result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value;
                    // Only BLayout values 0 and 1 write slots. Any other value writes none and
                    // goes straight to gangTaoGuBianHuaCheck.
                    switch (c.BLayout)
                    {
                        case 0:
                            {
                                // Grade 3 writes bar slot 1, any other grade slot 2; the inner
                                // block writes the next slot with the same values.
                                int barSlot = seismicGrade.Value == 3 ? 1 : 2;
                                // Every GetGangTaoParamValue call in this switch passes index 0
                                // and the layer's qsgzd.
                                result.GetParam(seismicGradeParamId, barSlot).Value = lastSeismicGradeCount;
                                result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, barSlot).Value =
                                        this.GetGangTaoParamValue(result, c.ParamIds[0], 0, qsgzd);
                                result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, barSlot).Value =
                                        this.GetGangTaoParamValue(result, c.ParamIds[1], 0, qsgzd);
                                result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, barSlot).Value =
                                        this.GetGangTaoParamValue(result, c.ParamIds[2], 0, qsgzd);
                                // E.g., grade 3 with a value of exactly 3 fills slots 1 and 2,
                                // while grade 2 with a value of 3 fills slots 2 and 3.
                                if (result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value == 3)
                                {
                                    result.GetParam(seismicGradeParamId, (barSlot + 1)).Value = lastSeismicGradeCount;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, (barSlot + 1)).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[0], 0, qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, (barSlot + 1)).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[1], 0, qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, (barSlot + 1)).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[2], 0, qsgzd);
                                }
                            }
                            break;
                        // BLayout 1 writes slot 0, and also slot 1 when the value is 3, whatever
                        // the grade.
                        case 1: result.GetParam(seismicGradeParamId, 0).Value = lastSeismicGradeCount;
                            result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, 0).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[0], 0, qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, 0).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[1], 0, qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, 0).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[2], 0, qsgzd);
                            if (result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value == 3)
                            {
                                result.GetParam(seismicGradeParamId, 1).Value = lastSeismicGradeCount;
                                result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, 1).Value =
                                        this.GetGangTaoParamValue(result, c.ParamIds[0], 0, qsgzd);
                                result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, 1).Value =
                                        this.GetGangTaoParamValue(result, c.ParamIds[1], 0, qsgzd);
                                result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, 1).Value =
                                        this.GetGangTaoParamValue(result, c.ParamIds[2], 0, qsgzd);
                            }
                            break;
                    }
                }
                else
                {
                    for (int x = result.LanGanXiZhongShu.Value; x <= result.LongRangelayoutend.Value; x++)
                    {
                        result.GetParam(ParamIdHelper.QianRenGangTaoGuJuJi, i).Value = result.GetParam(ParamIdHelper.BaoHuCengHouDu, i).Value +
                            result.GetParam(ParamIdHelper.QianRenLanGanGanChangDu, i).Value / 2;
                    }
                }
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
