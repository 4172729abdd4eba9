using BriraLin.RAC.Core.DB.Enum;
using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// Null is 0 and Axis starts at 50001; every member after Axis counts up from there, so
    /// inserting or reordering members changes the stored values of all later ones.
    /// </summary>
    public enum ComponentType
    {
        Null = 0,
        Axis = 50001,
        DuJiChengTai,
        TiaoJiJiChuLiang,
        FaBan,
        ZhuangJi,
        ZhuDun,
        DianCeng,
        ZhuanMo,
        KengJi,
        DaJiKeng,
        Zhu,
        JalleRa,
        GouZaoZhu,
        NiuTuiZhu,
        Liang,
        AnLiang,
        QuanLiang,
        Ban,
        YuZhiBan,
        BanDong,
        XuanTiaoBan,
        ShuXuanBan,
        ZhuMao,
        RenFangQiang,
        CheDao,
        Qiang,
        QiangDuo,
        Men,
        Chuang,
        MenLianChuang,
        DaiXingChuang,
        DaiXingDong,
        PiaoChuang,
        LaoHuChuang,
        QiangDong,
        GuoLiang,
        YuZhiGuoLiang,
        YangTai,
        LanGan,
        FuShou,
        YaDing,
        YaoXian,
        TaiJie,
        PoDao,
        SanShui,
        GouCao,
        TiaoYanTianGou,
        JianZhuMianJi,
        JianZhuFanWei,
        ChangQu,
        JiaoShouJia,
        LanBan,
        HouJiaoDai,
        YuMaiTieJian,
        LouTi,
        FangJian,
        DiMian,
        TianPeng,
        TiJiao,
        QiangQun,
        QiangMian,
        QiTaMian,
        WuMian,
        ZiDingYiDian,
        ZiDingYiXian,
        ZiDingYiMian,
        TongJieGou,
        QiTiJieGou,
        /// <summary>
        /// SuoYouLeiXing sits in the middle of the list, so code that loops over the numeric range
        /// will include it.
        /// </summary>
        SuoYouLeiXing,
        KengCao,
        TiDuan,
        CeBi
    }
}
