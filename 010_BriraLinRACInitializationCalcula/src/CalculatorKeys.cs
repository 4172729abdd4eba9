namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Codes the calculators give their results and read back: a property computed by a calculator of
    /// this part has the code that calculator is exported under; the project rule items (…sz) and the
    /// project information item (QiangH) are looked up by these codes.
    /// </summary>
    public static class CalculatorKeys
    {
        public const string Sq = "Sq";
        public const string Sl = "SL";
        public const string Sr = "SR";
        public const string Hm = "HM";
        public const string Cs = "CS";
        public const string Lzx = "Lzx";

        /// <summary>
        /// 墙长（L）
        /// </summary>
        public const string SlDXL = "L";

        public const string SlHQB = "HQB";
        public const string SlHQC = "HQC";
        public const string SlHYQD = "HYQD";
        public const string SlDXDQXC2 = "XDQXC";

        /// <summary>
        /// Rule items that set a wall's height and side depth when its thickness is not given.
        /// </summary>
        public const string Hmsz = "Hmsz";
        public const string Cssz = "Cssz";

        /// <summary>
        /// Project information item: the wall height the HQB and HQC values are measured against.
        /// </summary>
        public const string QiangH = "QiangH";

        public const string SlDclj = "SlDclj";
        public const string SlHeigth = "SlHeigth";

        /// <summary>
        /// Rule items for walls: wire-mesh faces are calculated; exterior walls are meshed over the
        /// whole face.
        /// </summary>
        public const string Gsw = "Gsw";
        public const string WaiQiangManPuGsw = "WaiQiangManPuGsw";
    }
}
