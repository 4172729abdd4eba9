/*
 * Builds one semicolon-separated report line per component instance (GUID, type name, name and a
 * status column) and a bare GUID for a model instance. The constructor's three filter values
 * decide how the status column is built.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using System;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    ///     离开项目后属性赋码情况描述。
    /// </summary>
    public class ComponentReportStatus
    {
        // 输出的模型构件必须赋码的分类
        private readonly string ComponentTypeStatusReport;

        // 输出的模型构件必须赋码的类型
        private readonly string ConstructTypeStatusReport;

        // 输出的模型构件必须赋码的类型计数
        private readonly int ConstructTypeCountStatusReport;

        /// <summary>
        ///     构造。包含构件种类的判断。
        /// </summary>
        public ComponentReportStatus(string constructTypeFilter, Types.ComponentType componentTypeFilter,
            int constructTypeCountFilter)
        {
            ConstructTypeStatusReport = constructTypeFilter;
            ComponentTypeStatusReport = Convert.ToString(componentTypeFilter);
            ConstructTypeCountStatusReport = constructTypeCountFilter;
        }


        public string GetInstanceReportStatus(ComponentInstance instance, int propertyCount)
        {
            // The GUID uses the hyphenated "D" format, so every line starts as guid;TypeName;Name
            // and ends with the status and a CRLF.
            var code = instance.Guid.ToString("D") + ";" + instance.TypeName + ";" + instance.Name;
            // 首先，是否过滤结构类型
            var status = ConstructTypeStatusReport == null ? "" : Convert.ToString(instance.ConstructType);
            // 如果不过滤结构类型，是否过滤了构件类型
            if (ConstructTypeStatusReport == null && ComponentTypeStatusReport != null)
            {
                // With no construct-type filter, this replaces the empty status with the model
                // instance's component type. For example, with filter null, count filter 5 and
                // propertyCount 3, the status is "<component type>[3]其他".
                status = Convert.ToString(instance.ModelInstance.ComponentType);
            }
            // 属性个数陪上
            if (ConstructTypeCountStatusReport != 999 && propertyCount != 0)
                status += "[" + propertyCount + "]";
            if (ConstructTypeStatusReport == null)
                status += "其他";
            code += ";" + status + "\r\n";
            return code;
        }   


        /// <summary>
        ///     获取组合实例中组合件的信息输出
        /// </summary>
        public string GetInstanceReportId(ModelInstance instance)
        {
            // This returns only the hyphenated GUID, with no separator or line ending, unlike the
            // status line.
            return instance.Guid.ToString("D");
        }
    }
}
