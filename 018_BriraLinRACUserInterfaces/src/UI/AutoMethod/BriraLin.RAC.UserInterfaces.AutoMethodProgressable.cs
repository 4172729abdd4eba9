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
            // Only raises the flag; work stops where IsCanceled is checked.
            IsCanceled = true;
        }

        public bool IsCanceled { get; private set; }

        public void DoWork()
        {
            // Hands the service its progress hooks: each report goes to SetProgressBarInfo with
            // step 0, ignoring the reported number, and the service can call Cancel itself.
            _svc.ProgressPara = new ProgressPara(num => SetProgressBarInfo(0, StatusWithStep.BaseEnum), Cancel);
        }

        private void SetProgressBarInfo(int step, StatusWithStep state)
        {
        }

        #endregion
    }
}
