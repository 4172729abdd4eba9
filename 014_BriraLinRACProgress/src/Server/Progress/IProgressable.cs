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

        /// <summary>
        /// Raised after each status received, with the progressable as sender.
        /// </summary>
        event Action<IProgressable> ProgressChanged;

        /// <summary>
        /// Raised when the current step starts or ends, and (with None) after each status.
        /// </summary>
        event EventHandler<ProgressStatusChangedEventArgs> ProgressStatusChanged;

        /// <summary>
        /// The last status text received.
        /// </summary>
        string Tip { get; }

        string ProgressId { get; }

        int TotalSteps { get; }

        /// <summary>
        /// The current step, 1-based; 0 before the first step starts.
        /// </summary>
        int Steps { get; }

        /// <summary>
        /// Extra work the view runs while it is set.
        /// </summary>
        object MoreThing { get; }

        bool IsDone { get; }

        bool IsCanceled { get; }
    }
}
