using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    /// <summary>
    /// The ids of a railing's rebar parameters (numbered in name order).
    /// </summary>
    public static class ParamIdHelper
    {
        public const int BaoHuCengHouDu = 1;
        public const int CaiGuGongSiYongGuTiCheng = 2;
        public const int CeRenShouCaiShenChangDu = 3;
        public const int ChaoXiaoJuZheZhi = 4;
        public const int DanGengNeiJingXinJuLi = 5;
        public const int DiBuChaJiangMiJianJu = 6;
        public const int GaiJinTouWeiZhibianhua = 7;
        public const int GanEZuZhuangGuJinZongChangDu = 8;
        public const int HouDu = 9;
        public const int JiGongSunHaoZhi = 10;
        public const int JiuLanGanJuLi = 11;
        public const int L1 = 12;
        public const int MiaoJinBanTuChuZhis = 13;
        public const int QianRenBanDingDuanBuJuJi = 14;
        public const int QianRenFeiJiaMiQuChangDu = 15;
        public const int QianRenGangTaoGuJuJi = 16;
        public const int QianRenGangTaoGuShu = 17;
        public const int QianRenGangTaoGuTongJiFangShi = 18;
        public const int QianRenLanGanGanChangDu = 19;
        public const int QiangShenXiecha = 20;
        public const int RanDianYaMingJinBanTuChuBeiLvZhuSu = 21;
        public const int SeismicGradeParamId = 22;
        public const int ShangBuChaJiangMiJianJu = 23;
        public const int ShangCengGangTaoGuJianGeJuLiCha = 24;
        public const int SunHeYuanBan1HouDu = 25;
        public const int SunHeYuanBan2HouDu = 26;
        public const int SunHeYuanBan3HouDu = 27;
        public const int SunHeYuanBan4HouDu = 28;
        public const int SunHeYuanBan5HouDu = 29;
        public const int SunHeYuanBan6HouDu = 30;
        public const int TiKeChengJinCengShu = 31;
        public const int TiKeDanGengNeiJingGao = 32;
        public const int TiKeZhuangJiaoGenShu = 33;
        public const int TiaoJinZuKuanShiFouYouJiaDaErHouBianHua = 34;
        public const int ZhongJianGeJuLi = 35;
        public const int ZhongJiangYaLianJinJuLi = 36;
        public const int ZhuChengJinQuFenGeFangShi = 37;
        public const int dTiaojinZhijing = 38;
        public const int gEZhongJianGanChangDu = 39;
        public const int gEZuZhuangGuJinLaShenChangDu = 40;
        public const int mxjPrepa1fs = 41;
        public const int mxjPrevs1fs = 42;
    }

    /// <summary>
    /// The flags and lengths a railing's rebar calculation keeps on its result, per layer (0 until
    /// set): shown (UOpUSet), protective cap (BaoHuFangFu), cover flag, bar-group place, top/bottom
    /// face marks, bar places, change status; the total length of the assembled bars; whether a bar is
    /// laid.
    /// </summary>
    public static class ComponentHelper
    {
        // The ids of the flags (after the parameters): 1001 shown, 1002 cap, 1003 cover flag, 1004
        // bar-group place, 1005/1006 top/bottom face marks, 1007 change status, 1008 bar places,
        // 1009 a bar laid.
        private static int Get(InterResult result, int name, int layer)
        {
            return result.GetParam(name, layer).Value & 0x7FFFFFFF;
        }

        private static void Set(InterResult result, int name, int layer, int value)
        {
            result.GetParam(name, layer).Value = value;
        }

        public static int GetGUOpUSetVal(InterResult result, int layer) { return Get(result, 1001, layer); }
        public static void SetGUOpUSetVal(InterResult result, int layer, int value) { Set(result, 1001, layer, value); }
        public static int GetGBaoHuFangFu(InterResult result, int layer) { return Get(result, 1002, layer); }
        public static void SetGBaoHuFangFu(InterResult result, int value) { Set(result, 1002, 0, value); }
        public static void SetGBaoHuCengHouDuFlag(InterResult result, int value) { Set(result, 1003, 0, value); }
        public static int GetGTiaoJinZuWeiZhi(InterResult result, int layer) { return Get(result, 1004, layer); }
        public static void SetGTiaoJinZuWeiZhi(InterResult result, int layer, int value) { Set(result, 1004, layer, value); }
        public static int GetGbjmZc(InterResult result, int layer) { return Get(result, 1005, layer); }
        public static void SetGbjmZc(InterResult result, int layer, int value) { Set(result, 1005, layer, value); }
        public static int GetGtjmZc(InterResult result, int layer) { return Get(result, 1006, layer); }
        public static void SetGtjmZc(InterResult result, int layer, int value) { Set(result, 1006, layer, value); }
        public static int GetGCgzgBianHuaStatus(InterResult result, int layer) { return Get(result, 1007, layer); }
        public static void SetGCgzgBianHuaStatus(InterResult result, int layer, int value) { Set(result, 1007, layer, value); }
        public static void SetGuJinZhanWeiNum(InterResult result, int layer, int value) { Set(result, 1008, layer, value); }

        /// <summary>
        /// The total length of the assembled bars: the stretched lengths of the bars of every layer.
        /// </summary>
        public static double GetTJingZuZhuangGuJinCD(InterResult result, bool a, bool b, bool c, bool d, bool e, bool f)
        {
            var total = 0.0;
            for (var layer = 1; layer <= result.LanGanLayersCount; layer++)
            {
                total += result.GetParam(ParamIdHelper.gEZuZhuangGuJinLaShenChangDu, layer).Value;
            }
            return total;
        }

        /// <summary>
        /// Whether bar x is laid under a division mode: the result keeps its length.
        /// </summary>
        public static bool IsExistenceBar(InterResult result, double mode, int x)
        {
            return result.GetParam(1009, x).Value > 0.0;
        }
    }
}
