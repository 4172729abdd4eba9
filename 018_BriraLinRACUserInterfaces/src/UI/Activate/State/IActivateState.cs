/*
 * One state of the activation request flow, with Enter, Execute and Exit hooks.
 */
using System.Security.Cryptography;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.State
{
    /// <summary>
    /// 激活请求——状态接口
    /// </summary>
    internal interface IActivateState
    {
        void Enter();
        
        void Exit();
        
        void Execute();
    }
}
