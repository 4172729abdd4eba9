using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService
{
    /// <summary>
    /// Lookups keyed by component type and component name, used by the expression editors.
    /// </summary>
    public interface IExpressionDataService
    {
        /// <summary>
        /// 分组管理器
        /// </summary>
        IComponentGroupManager GroupManager { get;   }

        /// <summary>
        /// 构件类型下所有的编码
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="needCallDatabaseManager">调用标识</param>
        /// <returns>编码集</returns>
        IList<string> GetAllDedCodes(ComponentType componentType, string needCallDatabaseManager);

        /// <summary>
        /// 获取指定构件类型的全部中间层
        /// </summary>
        /// <param name="type">构件类型</param>
        /// <returns>中间层</returns>
        IDictionary<string, string> GetAllMiddleCode(ComponentType type);

        /// <summary>
        /// 获取指定构件类型和构件名称的复合型属性
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="componentName">构件名称</param>
        /// <param name="isReal">是否是实物工程量调用</param>
        /// <returns>属性集</returns>
        IList<PropertyData> GetCombineDatas(ComponentType componentType, string componentName, bool isReal);

        /// <summary>
        /// 获取属性集
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="componentName">构件名称</param>
        /// <param name="hasCondition">表达式是否有工程系</param>
        /// <param name="isDe">调用标识</param>
        /// <returns>属性集</returns>
        IList<PropertyData> GetPropertyDatas(ComponentType componentType, string componentName, bool hasCondition ,bool isDe = false);

        /// <summary>
        /// 属性树
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="componentName">构件名称</param>
        /// <returns>返回集合视图</returns>
        ListCollectionView GetPropertyTreeData(ComponentType componentType, string componentName);

        /// <summary>
        /// 获取当前ProjectModel下所面板
        /// </summary>
        /// <param name="isDe">调用标识</param>
        /// <returns></returns>
        IList<PropertyData> GetSystemDatas(bool isDe = false);

        /// <summary>
        /// 获取树结构
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="componentName">构件名称</param>
        /// <returns>树型集</returns>
        IList<MiddleTreeNode> GetTreeNode(ComponentType componentType, string  componentName);

        /// <summary>
        /// 桩基属性
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="componentName">构件名称</param>
        /// <returns>属性集</returns>
        IList<PropertyData> GetZhuangJiDatas(ComponentType componentType, string componentName);
    }
}
