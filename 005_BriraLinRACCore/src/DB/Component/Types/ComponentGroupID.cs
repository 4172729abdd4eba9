namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 is not a group.
    /// </summary>
    public enum ComponentGroupID 
    {
        Group_Axis = 1,
        Group_JiChu,
        Group_JiKeng,
        Group_Zhu,
        Group_Liang,
        Group_Ban,
        Group_CanShuTuXing,
        Group_Qiang,
        Group_MenChuang,
        Group_YangTai,
        Group_LanGanFuShou,
        Group_QiTa,
        Group_LouTi,
        Group_ZhuangShi,
        Group_ZiDingYi,
        Group_ShuXingHuaFen,
        /// <summary>
        /// Another version's group of property definitions, which the copy-define screen leaves out;
        /// no component class of this product is in it.
        /// </summary>
        PropertyID = 1001
    }
}
