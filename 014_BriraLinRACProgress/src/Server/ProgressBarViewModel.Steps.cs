using System.Collections.Generic;
using BriraLin.RAC.Progress.Server.UI;

namespace BriraLin.RAC.Progress.Server
{
    /// <summary>
    /// The steps, the percent and the cancel of the progress window.
    /// </summary>
    public partial class ProgressBarViewModel
    {
        private int progress;
        private int stepIndex;

        /// <summary>
        /// Shows these steps, none started, with the bar counting percent; the first call also
        /// starts the view model on the process's progressable.
        /// </summary>
        public void SetSteps(IList<string> steps)
        {
            var list = new List<StepInfo>();
            foreach (var step in steps)
            {
                list.Add(new StepInfo(list) { ShortDescription = step, ToolTip = step, Status = StepStatus.NotStarted });
            }
            this.Max = 100;
            this.StepInfoList = list;

            var progressable = BriraLin.RAC.Progress.Server.Progress.Progressable.Instance;
            progressable.Begin(list.Count);
            if (this.Progressable == null)
            {
                this.Start(progressable);
            }
        }

        /// <summary>
        /// The percent done; the bar shows it.
        /// </summary>
        public int Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                this.CurrentValue = value;
                this.RaisePropertyChanged("Progress");
            }
        }

        /// <summary>
        /// The 0-based index of the step being worked on: the steps before it are done, it is in
        /// progress, the rest have not started (an index past the last step: all are done).
        /// </summary>
        public int StepIndex
        {
            get { return stepIndex; }
            set
            {
                stepIndex = value;
                if (this.StepInfoList != null)
                {
                    for (int i = 0; i < this.StepInfoList.Count; i++)
                    {
                        this.StepInfoList[i].Status = i < value ? StepStatus.Done : i == value ? StepStatus.Processing : StepStatus.NotStarted;
                    }
                }
                this.RaisePropertyChanged("StepIndex");
            }
        }

        /// <summary>
        /// The Cancel button: the progressable tells the caller and closes the window.
        /// </summary>
        private void CancelButtonPressed()
        {
            this.Progressable.CancelByView();
        }
    }
}
