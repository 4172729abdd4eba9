namespace BriraLin.RAC.RevitPropertyAdapter.Helper
{
    /// <summary>
    /// What the exchange record of a column gives when the element does not say: its IFC entity,
    /// its long name and its standard code. GZ* are constructional columns (构造柱), AZ*, MRJMZ and
    /// the code-named ones concealed columns (暗柱).
    /// </summary>
    public static class ErrorConstants
    {
        public const string IFC_CONSTANTS_GZB = "IfcColumn";
        public const string IFC_CONSTANTS_GZG = "IfcColumn";
        public const string IFC_CONSTANTS_GZZ = "IfcColumn";
        public const string IFC_CONSTANTS_AZB = "IfcColumn";
        public const string IFC_CONSTANTS_AZG = "IfcColumn";
        public const string IFC_CONSTANTS_AZH = "IfcColumn";
        public const string IFC_CONSTANTS_DGD = "IfcColumn";
        public const string IFC_CONSTANTS_DIBG = "IfcColumn";
        public const string IFC_CONSTANTS_HZDI = "IfcColumn";
        public const string IFC_CONSTANTS_MRJMZ = "IfcColumn";
        public const string IFC_CONSTANTS_PBG = "IfcColumn";

        public const string IFC_LONGNAME_CONSTANTS_GZB = "构造柱";
        public const string IFC_LONGNAME_CONSTANTS_GZG = "构造柱";
        public const string IFC_LONGNAME_CONSTANTS_GZZ = "构造柱";
        public const string IFC_LONGNAME_CONSTANTS_AZB = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_AZG = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_AZH = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_DGD = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_DIBG = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_HZDI = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_MRJMZ = "暗柱";
        public const string IFC_LONGNAME_CONSTANTS_PBG = "暗柱";

        public const string GZB = "构造柱";
        public const string GZG = "构造柱";
        public const string GZZ = "构造柱";
        public const string AZB = "暗柱";
        public const string AZG = "暗柱";
        public const string AZH = "暗柱";
        public const string DGD = "暗柱";
        public const string DIBG = "暗柱";
        public const string HZDI = "暗柱";
        public const string JMZ = "暗柱";
        public const string PBG = "暗柱";
    }
}
