namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Codes of the values the column calculators read from a component's properties (each code is
    /// its name); an …_ACTION code holds the switch that says where its value is read from (1: by
    /// the slab's type).
    /// </summary>
    public static class MagicResourceCodePart
    {
        public const string BIAO_ZHUN_CENG_GAO = "BIAO_ZHUN_CENG_GAO";
        public const string BIAO_ZHUN_CENG_GAO_ACTION = "BIAO_ZHUN_CENG_GAO_ACTION";
        public const string BIAN_ZHUN_CENG_GAO_MO_SUN_XISHU = "BIAN_ZHUN_CENG_GAO_MO_SUN_XISHU";
        public const string ZHU_SHEN_FU = "ZHU_SHEN_FU";
        public const string HOU_DU = "HOU_DU";
        public const string ZHU_PBH = "ZHU_PBH";
        public const string IS_CYCLIC = "IS_CYCLIC";
        public const string IS_CYCLIC_ACTION = "IS_CYCLIC_ACTION";
        public const string HUI_MIAN = "HUI_MIAN";
        public const string HUI_MIAN_ACTION = "HUI_MIAN_ACTION";
        public const string DAN_WEI = "DAN_WEI";
    }

    /// <summary>
    /// Values the column calculators compare with: a slab type that is a wall, a yes, and the code
    /// of the default bottom height (PBH).
    /// </summary>
    public static class MagicString
    {
        public const string QIANG = "墙";
        public const string YES = "是";
        public const string PBH = "PBH";
    }
}
