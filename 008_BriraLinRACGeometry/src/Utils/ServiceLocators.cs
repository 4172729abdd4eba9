using BriraLin.Framework;

namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// 几何分析的服务容器：从 MEF 容器取得本插件的服务（几何管理器、模型管理器 ...）。
    /// </summary>
    internal static class RacGeometryContainer
    {
        internal static T Resolve<T>()
        {
            return MefContainer.Container.GetExportedValue<T>();
        }
    }

    /// <summary>
    /// Revit 封装对象的取得：从 MEF 容器取得 Revit 封装层导出的服务（几何创建、布尔运算、单位换算 ...）。
    /// </summary>
    internal static class RvtApplicationAccessor
    {
        internal static T GetRvtObject<T>()
        {
            return MefContainer.Container.GetExportedValue<T>();
        }
    }
}
