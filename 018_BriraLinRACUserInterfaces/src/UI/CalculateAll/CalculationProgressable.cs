/*
 * Adapts a calculation manager to the progress-bar IProgressable contract. DoWork initialises the
 * manager with the instances grouped by component type, then runs Calculate synchronously on the
 * caller's thread. While that runs, a 500 ms System.Timers.Timer polls the manager and raises
 * ProgressChangedEvent with a percentage and two status lines. Cancel and IsCanceled share the
 * manager's own cancel flag, and the completion callback is only exposed, not invoked, here.
 */
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BriraLin.Framework.Logging;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using System.Timers;

namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll
{
    public class CalculationProgressable : IProgressable
    {
        private readonly ICalculationManager _calculationManager;
        private readonly Action _workCompleted;
        private readonly IDictionary<ComponentType, IList<ModelInstance>> _allModelInstances;
        /// <summary>
        /// Backing delegate for the explicit event accessors; OnProgressChanged invokes it and does
        /// nothing when no handler is attached.
        /// </summary>
        private EventHandler<ProgressChangedEventArgs> _progressChanged;

        public CalculationProgressable(ICalculationManager calculationManager, IDictionary<ComponentType, IList<ModelInstance>> allModelInstances, Action workCompleted)
        {
            _calculationManager = calculationManager;
            _allModelInstances = allModelInstances;
            _workCompleted = workCompleted;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent
        {
            add
            {
                _progressChanged += value;
            }
            remove
            {
                _progressChanged -= value;
            }
        }

        public void Cancel()
        {
            // Only sets the flag; stopping the work depends on Calculate checking IsCanceled while
            // it runs.
            _calculationManager.IsCanceled = true;
        }

        public bool IsCanceled
        {
            get { return _calculationManager.IsCanceled; }
        }

        public void DoWork()
        {
            // Init must come before Calculate and before the first tick, because GetProgress reads
            // the state that Init sets up.
            _calculationManager.Init(_allModelInstances);
            Timer _timer = new Timer();
            _timer.Interval = 500;
            _timer.Start();
            // Elapsed runs on a thread-pool thread, so handlers of ProgressChangedEvent have to
            // marshal to the UI thread themselves.
            _timer.Elapsed += delegate
            {
                var progressStatus = _calculationManager.GetProgress();
                // Completed.Item1 is the done count and Item2 the total; with 3 of 8 done this
                // gives 37.5, reported as 38 after Math.Ceiling.
                var progress = ((double)progressStatus.Completed.Item1 / progressStatus.Completed.Item2) * 100.0;
                Logger.Info("calculate: {0}%, {1}/{2}/{3}", Math.Ceiling(progress),
                            progressStatus.Completed.Item1, progressStatus.Completed.Item2, progressStatus.Completed.Item3);
                // The second status line ends with "完成" (done) once the current type is
                // Unspecified, otherwise with "计算" (calculating), followed by the done count.
                OnProgressChanged((int)Math.Ceiling(progress), 100,
                    string.Format("正在计算：   {0} '{1}'", progressStatus.Completed.Item3.GetTypeName(_calculationManager.ComponentTypesCalculated.Count()), progressStatus.Completed.Item4),
                    string.Format(@"共{0}{1} 已{2}{3}", progressStatus.Completed.Item2, progressStatus.Completed.Item3.GetTypeName(_calculationManager.ComponentTypesCalculated.Count()),
                                    progressStatus.Completed.Item3 == ComponentType.Unspecified ? "完成" : "计算", progressStatus.Completed.Item1));
            };

            // Blocks until the whole calculation finishes or is cancelled; the timer keeps
            // reporting progress during this call.
            _calculationManager.Calculate();

            // No final progress report is raised after Calculate returns, so the last value shown
            // is the one from the most recent tick.
            _timer.Stop();
        }

        /// <summary>
        /// What to do when progress work Completed.
        /// </summary>
        public Action WorkCompleted
        {
            get { return _workCompleted; }
        }

        private void OnProgressChanged(int progressValue, int maxValue, string firstText, string secondText)
        {
            if (this._progressChanged != null)
                _progressChanged(this, new ProgressChangedEventArgs(progressValue * 100 / maxValue, new[] { firstText, secondText }));
        }
    }
}
