/*
 * For each seismic LanGan layer, fills numbered bar slots with a grade and six SunHeYuanBan values
 * from GetGangTaoParamValue, or zeroes them. GetGangTaoParamValue uses c.ParamIds[0] through
 * c.ParamIds[5], so those fills need at least six ids. A running grade, lastSeismicGradeCount, is
 * taken from layers below SeismicGradeCount and reused for the layers above. A layer rejected by
 * IsSeismicLanGan is skipped; the others take a counted fill, a spaced fill or an all-zero fill,
 * and each processed layer ends with gangTaoGuBianHuaCheck. Slot index x is separate from layer i,
 * so a later processed layer rewrites the slots an earlier one wrote.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "QSCCMSlg")]
    public class LanGanQsccmslgCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// 抗震钢套箍长度计算
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            int seismicGradeParamId = ParamIdHelper.SeismicGradeParamId;
            Param seismicGrade = null;
            // lastSeismicGradeCount starts as SeismicGradeCount itself and is replaced by the
            // grade of each layer below that count. E.g., a count of 3 with grades 2 and 4 on
            // layers 1 and 2 leaves 4, and layers 3 onward then read the grade param at index 4.
            int lastSeismicGradeCount = result.SeismicGradeCount;
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (i < result.SeismicGradeCount)
                {
                    seismicGrade = result.GetParam(seismicGradeParamId, i);
                    lastSeismicGradeCount = seismicGrade.Value;
                }
                if (i >= result.SeismicGradeCount)
                {
                    // A zero count makes the method return at layer 1, before any layer is
                    // processed.
                    if (result.SeismicGradeCount == 0)
                    {
                        return result;
                    }
                    seismicGrade = result.GetParam(seismicGradeParamId, lastSeismicGradeCount);
                }
                // 钢套箍长度
                if (!(IsSeismicLanGan(result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value, i)))
                {
                    // The grade tracking above has already run for a layer that is skipped here,
                    // so skipped layers still move the running grade.
                    continue;
                }
                // The first offset is BaoHuCengHouDu plus half of qsgzd, e.g., 25 and 40 give 45.
                // The counted or spaced fills run only when QianRenFeiJiaMiQuChangDu is positive
                // or that offset is below l1; otherwise slots 1 to LinearCount get the grade and
                // six zeros.
                double qsgzd = result.GetParam(ParamIdHelper.QianRenLanGanGanChangDu, i).Value;
                // L1
                double l1 = result.GetParam(ParamIdHelper.L1, i).Value;
                // The slot range ends at LongRangelayoutend, or at LinearLayOutEnd when
                // BarLayoutMode is 0.
                int LinearCount = result.LongRangelayoutend.Value;
                if (result.BarLayoutMode.Value == 0)
                {
                    LinearCount = result.LinearLayOutEnd.Value;
                }
                // 第一个箍筋的偏移距离
                double offset = result.GetParam(ParamIdHelper.BaoHuCengHouDu, i).Value + qsgzd / 2;
                //非加密区长度大于0，且钢套箍长度大于L3
                if (result.GetParam(ParamIdHelper.QianRenFeiJiaMiQuChangDu, i).Value > 0 || offset < l1)
                {
                    // 钢套箍统计方式
                    int q0ConsType = result.GetParam(ParamIdHelper.QianRenGangTaoGuTongJiFangShi, i).Value;
                    double number = result.GetParam(ParamIdHelper.QianRenGangTaoGuShu, i).Value;
                    if (q0ConsType == 1)
                    {
                        // 抗震钢套箍配置按个数统计时（布筋方式为矩形、圆形）
                        int start = q0ConsType == 1 ? 1 : result.LinearLayOutEnd.Value;
                        // In the counted fill the value index is floor((x - 1) / 2), so slots 1
                        // and 2 share index 0, slots 3 and 4 share index 1, and so on.
                        for (int x = start; x <= LinearCount; x++)
                        {
                            result.GetParam(seismicGradeParamId, x).Value = lastSeismicGradeCount;
                            result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, x).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[0], Math.Floor(Convert.ToDouble(x - 1) / 2), qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, x).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[1], Math.Floor((Convert.ToDouble(x) - 1) / 2), qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, x).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[2], Math.Floor((Convert.ToDouble(x) - 1) / 2), qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan4HouDu, x).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[3], Math.Floor((Convert.ToDouble(x) - 1) / 2), qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan5HouDu, x).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[4], Math.Floor((Convert.ToDouble(x) - 1) / 2), qsgzd);
                            result.GetParam(ParamIdHelper.SunHeYuanBan6HouDu, x).Value =
                                    this.GetGangTaoParamValue(result, c.ParamIds[5], Math.Floor((Convert.ToDouble(x) - 1) / 2), qsgzd);
                        }
                    }
                    else
                    {
                        // The spaced fill starts at LinearLayOutEnd, not at 1. A zero
                        // QianRenGangTaoGuShu leaves every slot untouched while offset still
                        // advances.
                        for (int x = result.LinearLayOutEnd.Value; x <= LinearCount; x++)
                        {
                            if (number != 0)
                            {
                                // Once offset reaches l1 the slot gets zeros. Below l1 the index
                                // is floor(offset / QianRenGangTaoGuJianGe), e.g., offset 45 with
                                // spacing 20 gives 2.
                                if (offset >= l1)
                                {
                                    result.GetParam(seismicGradeParamId, x).Value = lastSeismicGradeCount;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, x).Value = 0;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, x).Value = 0;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, x).Value = 0;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan4HouDu, x).Value = 0;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan5HouDu, x).Value = 0;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan6HouDu, x).Value = 0;
                                }
                                else
                                {
                                    result.GetParam(seismicGradeParamId, x).Value = lastSeismicGradeCount;
                                    result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, x).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[0], Math.Floor(offset / result.QianRenGangTaoGuJianGe.Value), qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, x).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[1], Math.Floor(offset / result.QianRenGangTaoGuJianGe.Value), qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, x).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[2], Math.Floor(offset / result.QianRenGangTaoGuJianGe.Value), qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan4HouDu, x).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[3], Math.Floor(offset / result.QianRenGangTaoGuJianGe.Value), qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan5HouDu, x).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[4], Math.Floor(offset / result.QianRenGangTaoGuJianGe.Value), qsgzd);
                                    result.GetParam(ParamIdHelper.SunHeYuanBan6HouDu, x).Value =
                                            this.GetGangTaoParamValue(result, c.ParamIds[5], Math.Floor(offset / result.QianRenGangTaoGuJianGe.Value), qsgzd);
                                }
                            }
                            // offset grows by the layer's ZhongJianGeJuLi on each slot. With l1
                            // 100, start 45, step 30 and spacing 20, the slots get indices 2 and 3
                            // from offsets 45 and 75, then zeros from 105 on.
                            offset = offset + result.GetParam(ParamIdHelper.ZhongJianGeJuLi, i).Value;
                        }
                    }
                }
                else
                {
                    for (int x = 1; x <= LinearCount; x++)
                    {
                        result.GetParam(seismicGradeParamId, x).Value = lastSeismicGradeCount;
                        result.GetParam(ParamIdHelper.SunHeYuanBan1HouDu, x).Value = 0;
                        result.GetParam(ParamIdHelper.SunHeYuanBan2HouDu, x).Value = 0;
                        result.GetParam(ParamIdHelper.SunHeYuanBan3HouDu, x).Value = 0;
                        result.GetParam(ParamIdHelper.SunHeYuanBan4HouDu, x).Value = 0;
                        result.GetParam(ParamIdHelper.SunHeYuanBan5HouDu, x).Value = 0;
                        result.GetParam(ParamIdHelper.SunHeYuanBan6HouDu, x).Value = 0;
                    }
                }
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
