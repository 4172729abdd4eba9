using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Models
{
    /// <summary>
    /// Lookups for table calculation, keyed by component type.
    /// </summary>
    public interface ITableCalculateDataService
    {
        /// <summary>
        /// 根据构件类型，获取构件缩写关系集合
        /// </summary>
        /// <param name="componentType"></param>
        /// <returns></returns>
        IList<ComponentJmxz> GetComponentJmxzList(ComponentType componentType);

        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <param name="componentType"></param>
        /// <param name="componentJmxz"></param>
        /// <returns></returns>
        IList<ComponentParameter> GetParametersByJmxz(ComponentType componentType, ComponentJmxz componentJmxz);
    }
}
