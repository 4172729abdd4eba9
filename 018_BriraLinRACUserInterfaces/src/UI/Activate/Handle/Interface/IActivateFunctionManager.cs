/*
 * Activation manager that answers questions about single functions. IsFunctionActivated checks one
 * ushort function number within a product, and Refresh is added to the base manager's members.
 */
using BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant;
using BriraLin.RAC.UserInterfaces.UI.Activate.Serializable;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle.Interface
{
    /// <summary>
    /// 激活管理器——功能接口
    /// </summary>
    internal interface IActivateFunctionManager : IActivateManager
    {
        void Refresh();

        /// <summary>
        /// 检查功能是否激活
        /// </summary>
        /// <param name="activateType">产品</param>
        /// <param name="function">功能</param>
        /// <returns></returns>
        bool IsFunctionActivated(Production activateType, ushort function);
    }
}
