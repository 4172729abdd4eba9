using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.Common.ProgressBarIpc;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.BaseCommands
{
    /// <summary>
    /// A command's step progress: the steps of the step window, shown in the progress window's
    /// process through ProgressByIpc, each reported as it is done. The steps' work is the command's
    /// own (the step hooks).
    /// </summary>
    class ProgressBarGeneratorAbstract : IStepProgressable
    {
        private readonly object _locker;
        private readonly BaseCommand _command;
        private readonly IList<StepInfo> _steps;
        private bool _isCanceled;

        public ProgressBarGeneratorAbstract(BaseCommand command)
        {
            this._locker = new object();
            this._command = command;
            this._steps = StepInfoUtils.CalculateStepInfoList;
        }

        public void Cancel()
        {
            lock (_locker)
            {
                _isCanceled = true;
            }
        }

        /// <summary>
        /// The steps run with the progress window (ProgressByIpc); no assembly is reflected.
        /// </summary>
        public void DoWork()
        {
            new ProgressByIpc(this).Start(new List<string>());
        }

        void OnProgressChangedEvent(int progressPercentage, string currentNodeName)
        {
            var handler = ProgressChangedEvent;
            if (handler != null)
            {
                handler(this, new ProgressChangedEventArgs(progressPercentage, currentNodeName));
            }
        }

        void OnProgressChangedEvent(int progressPercentage, int current, string currentNodeName)
        {
        }

        /// <summary>
        /// WorkCompleted is null, so callers never see a completion from this class.
        /// </summary>
        public bool IsCanceled
        {
            get { return _isCanceled; }
        }

        public Action WorkCompleted
        {
            get { return null; }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;

        public virtual void CalculateStart()
        {
        }

        public virtual void ExecuteStart()
        {
        }

        public virtual void ExecuteEnd()
        {
        }

        public virtual void DisplayResultStart()
        {
        }

        public virtual void DisplayResultEnd()
        {
        }

        public virtual void CalculateEnd()
        {
        }

        public virtual void ProduceReportStart()
        {
        }

        public virtual void ProduceReportEnd()
        {
        }

        /// <summary>
        /// The command whose progress this is.
        /// </summary>
        public string CurrentId
        {
            get { return _command == null ? string.Empty : _command.GetType().Name; }
        }

        public IEnumerable<Tuple<StepStatus, string>> StepStatusList
        {
            get { return _steps.Select(s => Tuple.Create(s.Status, s.ShortDescription)).ToList(); }
        }

        /// <summary>
        /// A command prices nothing: no calculation input.
        /// </summary>
        public object CalculateModel
        {
            get { return null; }
        }

        public object Dressings
        {
            get { return null; }
        }

        /// <summary>
        /// The window is ProgressByIpc's, which closes it; the steps stay as they were reported.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// The first step not done yet takes the status; the share of steps done is the progress.
        /// </summary>
        public void ProductReport(string status, StepStatus stepStatus)
        {
            var step = _steps.FirstOrDefault(s => s.Status != StepStatus.Completed);
            if (step != null)
            {
                step.Status = stepStatus;
            }
            OnProgressChangedEvent(_steps.Count(s => s.Status == StepStatus.Completed) * 100 / _steps.Count, status);
        }

        public string PreviousStatus { get; set; }
    }
}
