using System;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    public class AutoMethodProgressable : IProgressable
    {
        readonly IAutoMethodService _svc;
        public AutoMethodProgressable(IAutoMethodService svc)
        {
            _svc = svc;
        }

        #region IProgressable Members

        public event EventHandler<System.ComponentModel.ProgressChangedEventArgs> ProgressChangedEvent;

        public Action WorkCompleted { get; private set; }

        public void Cancel()
        {
            // Raises the flag and stops the service, which calls back here when it stops itself.
            if (IsCanceled) return;
            IsCanceled = true;
            _svc.Cancel();
        }

        public bool IsCanceled { get; private set; }

        public void DoWork()
        {
            // Hands the service its progress hooks: each report goes to SetProgressBarInfo with the
            // number of components done, and the service can call Cancel itself; then runs it.
            _svc.ProgressPara = new ProgressPara(num => SetProgressBarInfo(num, StatusWithStep.BaseEnum), Cancel);
            _svc.ApplyMethod();
            if (WorkCompleted != null) WorkCompleted();
        }

        private void SetProgressBarInfo(int step, StatusWithStep state)
        {
            if (ProgressChangedEvent != null)
            {
                ProgressChangedEvent(this, new System.ComponentModel.ProgressChangedEventArgs(0, step));
            }
        }

        #endregion
    }
}
