/*
 * Holds two geometry kind names as string constants, so callers compare against one spelling.
 */
namespace BriraLin.RAC.Core.DB.ValueTypes
{
    /// <summary>
    /// 几何种类（导出元数据 GeometryKind 的值）。
    /// </summary>
    public static class GeometryKind
    {
        public const string LIANG_GEOMETRY_KIND = "Liang";

        public const string LANGAN_FUSHOU_GEOMETRY_KIND = "LanGanFuShou";
    }
}
