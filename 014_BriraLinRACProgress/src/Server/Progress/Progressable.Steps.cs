using System;
using System.ComponentModel;
using BriraLin.RAC.Progress.Server.Manager;

namespace BriraLin.RAC.Progress.Server.Progress
{
    /// <summary>
    /// The step state the statuses received over the pipe drive: the current step, the tip and
    /// whether the run is done.
    /// </summary>
    public partial class Progressable
    {
        string tip;
        int steps;
        bool isDone;

        public event Action<IProgressable> ProgressChanged;

        public event EventHandler<ProgressStatusChangedEventArgs> ProgressStatusChanged;

        public string Tip
        {
            get { return tip; }
        }

        /// <summary>
        /// The id this server's pipe address ends in.
        /// </summary>
        public string ProgressId
        {
            get
            {
                var address = ProgressBackManager.HostUriAddress;
                return address.Substring(address.LastIndexOf('/') + 1);
            }
        }

        public int TotalSteps { get; private set; }

        public int Steps
        {
            get { return steps; }
        }

        public object MoreThing { get; set; }

        public bool IsDone
        {
            get { return isDone; }
        }

        /// <summary>
        /// A new run of totalSteps steps: no step started, not done, not canceled.
        /// </summary>
        public void Begin(int totalSteps)
        {
            TotalSteps = totalSteps;
            steps = 0;
            isDone = false;
            isCanceled = false;
            tip = null;
        }

        /// <summary>
        /// A status names the 0-based index of the step being worked on; the index one past the
        /// last step means all steps are done. A new step raises Start, the end of the run Done
        /// (the current step is then the last one), and every status None.
        /// </summary>
        void OnStatusReceived(ProgressChangedEventArgs e)
        {
            tip = e.UserState as string;
            int step = e.ProgressPercentage + 1;
            if (TotalSteps > 0 && step > TotalSteps)
            {
                steps = TotalSteps;
                if (!isDone)
                {
                    isDone = true;
                    RaiseProgressStatusChanged(ProgressStatus.Done);
                }
            }
            else if (step != steps && step <= TotalSteps)
            {
                steps = step;
                RaiseProgressStatusChanged(ProgressStatus.Start);
            }
            RaiseProgressStatusChanged(ProgressStatus.None);
            var changed = ProgressChanged;
            if (changed != null)
            {
                changed(this);
            }
        }

        void RaiseProgressStatusChanged(ProgressStatus status)
        {
            var handler = ProgressStatusChanged;
            if (handler != null)
            {
                handler(this, new ProgressStatusChangedEventArgs(status));
            }
        }
    }
}
