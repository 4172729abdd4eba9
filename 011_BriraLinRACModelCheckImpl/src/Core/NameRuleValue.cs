namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 检查项代码（软件配置库 ModelCheckItem 表的 Code），检查规则按它导出
    /// </summary>
    public static class NameRuleValue
    {
        /// <summary>同类构件相互重叠</summary>
        public const string Overlap = "CD";
        /// <summary>墙厚</summary>
        public const string WallThickness = "QHD";
        /// <summary>墙面积过小</summary>
        public const string WallArea = "QMJ";
        /// <summary>墙不在所属楼层内（底标高不在楼层标高上或顶超出楼层）</summary>
        public const string WallHeight = "QG";
        /// <summary>梁跨度过小</summary>
        public const string BeamMinSpan = "LZXKD";
        /// <summary>梁跨度过大</summary>
        public const string BeamMaxSpan = "LZDKD";
        /// <summary>房间净面积过大</summary>
        public const string MaxARBNetArea = "FJZDMJ";
        /// <summary>板最小宽度</summary>
        public const string MinSlabWidth = "BZXKD";
        /// <summary>板最小厚度</summary>
        public const string MinSlabHeight = "BZXHD";
        /// <summary>阳台底面须水平</summary>
        public const string BalconyFlatRequirement = "YTPZ";
        /// <summary>飘窗底面须水平</summary>
        public const string AlcoveFlatRequirement = "PCPZ";
    }
}
