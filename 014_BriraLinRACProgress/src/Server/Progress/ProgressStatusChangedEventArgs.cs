using System;

namespace BriraLin.RAC.Progress.Server.Progress
{
    /// <summary>
    /// What happened to the current step. The value travels as a BackgroundWorker percentage, so
    /// the members keep small non-negative values.
    /// </summary>
    public enum ProgressStatus
    {
        /// <summary>
        /// Nothing happened to a step; only the tip or the percent changed.
        /// </summary>
        None = 0,
        /// <summary>
        /// The current step began.
        /// </summary>
        Start = 1,
        /// <summary>
        /// The current step ended.
        /// </summary>
        Done = 2
    }

    public class ProgressStatusChangedEventArgs : EventArgs
    {
        public ProgressStatusChangedEventArgs(ProgressStatus progressStatus)
        {
            this.ProgressStatus = progressStatus;
        }

        public ProgressStatus ProgressStatus { get; private set; }
    }
}
