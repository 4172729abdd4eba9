/*
 * Contract for cancelling an activation: callers invoke Cancel and can subscribe to NextEvent, a
 * parameterless notification.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Cancel
{
    /// <summary>
    /// 撤销激活ws类——接口
    /// </summary>
    internal interface ICancelActivate
    {
        event Action NextEvent;

        void Cancel();
    }
}
