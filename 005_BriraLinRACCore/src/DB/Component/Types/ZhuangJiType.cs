namespace BriraLin.RAC.Core.DB.Component.Types 
{
    /// <summary>
    /// Values are explicit and not continuous; Default = -1 marks no pile type.
    /// </summary>
    public enum ZhuangJiType
    {
        Default = -1,

        /// <summary>
        /// Stands for every pile type at once when asking for properties.
        /// </summary>
        All = -2,

        YuZhiYuanZhuang = 800,

        YuZhiGuanZhuang = 801,

        YuZhiFangZhuang = 802,

        WaKongZhuang = 806,

        XieHuBiWaKongZhuang = 809,

        ChangYuanPingDiZhuang = 823,

        QiuGuanYuanZhuang = 830,

        KuoTouZhaung = 833,

        ChangYuanZhuang = 840,

        YuanXingWaKongZhuang = 841,

        TuoYuanWaKongZhuang = 842,

        ChangYuanWaKongZhuang = 843,

        YiJinChangYuanWaKongZhuang = 844,

        JuXingWaKongZhuang = 845,
        /// <summary>A pile in a sleeve (套篱筒).</summary>
        TaoLiTong = 846,
    }
}
