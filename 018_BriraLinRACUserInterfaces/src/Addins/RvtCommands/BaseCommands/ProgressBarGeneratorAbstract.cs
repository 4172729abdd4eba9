using System;
using System.ComponentModel;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.BaseCommands
{
    class ProgressBarGeneratorAbstract : IProgressable
    {
        private readonly object _locker;

        /// <summary>
        /// The command argument is accepted but never stored.
        /// </summary>
        public ProgressBarGeneratorAbstract(BaseCommand command)
        {
            this._locker = new object();
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// A view is created here but never shown or kept.
        /// </summary>
        public void DoWork()
        {
            ProgressBarView _progressBarView = new ProgressBarView();
        }

        void OnProgressChangedEvent(int progressPercentage, string currentNodeName)
        {
        }

        void OnProgressChangedEvent(int progressPercentage, int current, string currentNodeName)
        {
        }

        /// <summary>
        /// This is fixed at false and WorkCompleted is null, so callers can never see a cancel or
        /// completion from this class.
        /// </summary>
        public bool IsCanceled
        {
            get { return false; }
        }

        public Action WorkCompleted
        {
            get { return null; }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;
    }
}
