using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// Checks expressions and rewrites them for the component set by Initialize.
    /// </summary>
    public interface ISatisfyExpression
    {
        /// <summary>
        /// 是否符合表达式
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <returns>是/否</returns>
        bool IsSatisfyExpression(string expression);

        /// <summary>
        /// 获取换算表达式
        /// </summary>
        /// <param name="expression">换算表达式</param>
        /// <returns>返回处理后的换算表达式</returns>
        string GetConversionExpression(string expression);

        /// <summary>
        /// 获取属性表达式
        /// </summary>
        /// <param name="expression">属性表达式</param>
        /// <returns>返回处理后的属性表达式</returns>
        string GetPropertyExpression(string expression);

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="componentType">构件类型</param>
        /// <param name="componentName">构件名称</param>
        void Initialize(ComponentType componentType, string componentName, bool hasCondition);
    }
}
