using System;
using System.ServiceModel;
using BriraLin.RAC.Progress.Server.Properties;
using BriraLin.RAC.Progress.Core;

namespace BriraLin.RAC.Progress.Server.Proxy
{
    /// <summary>
    /// Sends cancellation back to the caller over the client endpoint named in configuration.
    /// </summary>
    public class ProgressBackClientProxy : ClientBase<IProgressBack>, IProgressBack
    {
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
