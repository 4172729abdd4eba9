/*
 * Constant codes whose string values repeat their own names exactly, so a code used to export a
 * calculator and the same code used as a result key are one and the same string.
 */
namespace BriraLin.RAC.DataCore.Const
{
    /// <summary>
    /// 属性（扣减项）的编码：计算器以它导出，结果项以它命名。
    /// </summary>
    public static class PropertyCode
    {
        public const string OMKLCD = "OMKLCD";
        public const string OMACZHCC = "OMACZHCC";
        public const string OMAIZHS1 = "OMAIZHS1";
        public const string OMBWBCLSC = "OMBWBCLSC";
        public const string OMHBMHD = "OMHBMHD";
        public const string OMHD = "OMHD";
        public const string OMKAZV = "OMKAZV";
        public const string OMKZHV = "OMKZHV";
        public const string SXFENLIDENGJIAMIANJMJ = "SXFENLIDENGJIAMIANJMJ";
    }
}
