using System;
using System.ComponentModel;

namespace BriraLin.RAC.Progress.Server.Progress
{
    /// <summary>
    /// Server-side progress source: relays events received over a named pipe and forwards cancel
    /// requests from the view.
    /// </summary>
    public interface IProgressable
    {
        event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;

        void RaiseStatusByNamedPipe(object sender, ProgressChangedEventArgs e);

        void CancelByView();
    }
}
