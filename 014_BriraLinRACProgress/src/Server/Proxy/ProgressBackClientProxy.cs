using System;
using System.ServiceModel;
using BriraLin.RAC.Progress.Server.Properties;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.Progress.Server.Manager;

namespace BriraLin.RAC.Progress.Server.Proxy
{
    /// <summary>
    /// Sends cancellation back to the caller at the callback address the caller gave at start.
    /// </summary>
    public class ProgressBackClientProxy : ClientBase<IProgressBack>, IProgressBack
    {
        public ProgressBackClientProxy()
            : base(ProgressBackManager.CallBackBinding, new EndpointAddress(ProgressBackManager.CallBackEndPointAddress))
        {
        }

        #region IProgressBack 成员

        public void Cancel()
        {
            System.Diagnostics.Debug.WriteLine("Client proxy cancel");
            // Each instance opens its own channel on first use.
            Channel.Cancel();
        }

        #endregion
    }
}
