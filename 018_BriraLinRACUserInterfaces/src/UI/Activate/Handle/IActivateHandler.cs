/*
 * Read-only view of activation status. Three flags report online activation, a submitted file
 * request and activation overall. Getters return the activation code, the activation state, the
 * expiration time, the install code and the activated user's details. The interface fixes no order
 * of calls, so each getter can be called on its own.
 */
using BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Serializable;
using dn;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle
{
    internal interface IActivateHandler
    {
        /// <summary>
        /// 在线激活
        /// </summary>
        bool IsOnlineActivated { get; }
        
        /// <summary>
        /// 提交文件激活请求
        /// </summary>
        bool IsFileRequestSubmitted { get; }
        
        bool IsActivated { get; }
        
        string GetActivateCode();
        
        ako GetActivateState();
        
        DateTime GetExpirationTime();
        
        string GetInstallCode();
        
        ActivatedUserInfo GetActivatedUserInfo();
    }
}
