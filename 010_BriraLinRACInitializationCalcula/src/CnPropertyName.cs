namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Names (codes) of the hole properties the slab-hole calculators report.
    /// </summary>
    public static class CnPropertyName
    {
        public const string JMXZ = "JMXZ";
        public const string 宽度 = "宽度";
        public const string 高度 = "高度";
        public const string 半径 = "半径";
        public const string 延伸面 = "延伸面";
        public const string U = "U";
        public const string Sm = "Sm";
        public const string SC = "SC";
        public const string Vm = "Vm";
        public const string 所属部位 = "所属部位";
        public const string 施工措施 = "施工措施";
    }
}
