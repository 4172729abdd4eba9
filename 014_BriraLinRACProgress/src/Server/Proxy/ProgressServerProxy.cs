/*
 * WCF service that the caller drives over the named pipe to show a step-by-step progress window.
 * Start loads the step names into the shared view model and shows the main window. Each
 * Progressing call then pushes the overall progress and current step index into that view model
 * and forwards the step index and status to Progressable. One instance serves each session, and
 * calls within a session run one at a time.
 */
using System;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.Progress.Server.UI;
using System.Collections.Generic;
using BriraLin.RAC.Progress.Server.Manager;
using BriraLin.RAC.Progress.Server.Progress;
using System.ServiceModel;
using BriraLin.RAC.Progress.Core.Data;

namespace BriraLin.RAC.Progress.Server.Proxy
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.PerSession)]
    public class ProgressServerProxy : IProgress
    {
        private ProgressBar ProgressBar { get { return WindowManager.CreateOrGetMainWindow(); } }
        private Progressable progressable { get { return Progressable.Instance; } }

        #region IProgress 成员

        public void Start(IList<string> steps)
        {
            System.Diagnostics.Debug.WriteLine("Received step - start");
            var viewModel = ViewModelManager.ProgressViewModelInstance;
            viewModel.SetSteps(steps);
            ProgressBar.Show();
        }

        /// <param name="progress">获取进度</param>
        /// <param name="item">获取进度情况</param>
        public void Progressing(int progress, StatusWithStepData item)
        {
            System.Diagnostics.Debug.WriteLine(String.Format("Received server {0}-{1}", item.Id, item.Status));
            var viewModel = ViewModelManager.ProgressViewModelInstance;
            if (progressable != null)
            {
                viewModel.Progress = progress;
                viewModel.StepIndex = item.StepIndex;
                // ProgressChangedEventArgs carries the step index as ProgressPercentage and the
                // status text as UserState.
                progressable.RaiseStatusByNamedPipe(this, new System.ComponentModel.ProgressChangedEventArgs(item.StepIndex, item.Status));
            }
        }
        #endregion
    }
}
