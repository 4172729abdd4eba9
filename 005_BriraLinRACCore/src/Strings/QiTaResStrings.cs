namespace BriraLin.RAC.Core.Strings
{
    /// <summary>The property codes of the other (QiTa) components.</summary>
    public static class QiTaResStrings
    {
        /// <summary>属性类型</summary>
        public const string SXLX = "SXLX";
    }
}
