/*
 * Holds the two metadata property keys, geometry kind and base name, as shared string constants.
 */
namespace BriraLin.RAC.Core.DB.Extend.BaseValueDBAccess
{
    /// <summary>
    /// 几何导出元数据的键：几何种类和基础名称。
    /// </summary>
    public static class BaseValueDBAccesser
    {
        public const string GEOMETRY_KIND_PROPERTY = "GeometryKind";

        public const string BASENAME_PROPERTY = "BaseName";
    }
}
