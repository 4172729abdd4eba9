/*
 * Drives the progress display for one IProgressable. Start subscribes to its events, resets the
 * displayed state and launches two helpers: a 500 ms timer that refreshes the elapsed time, and a
 * BackgroundWorker that polls the source every 100 ms until it is done or canceled. Status-change
 * events go through the worker's ReportProgress, so BackgroundWorker_ProgressChanged runs on the
 * synchronization context that called Start and updates the step list there. Derived properties
 * such as StepVisibility, CancelVisbility, UseTime and Tip have no backing field, so other setters
 * or handlers raise their notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Progress.Server.UI;
using System.Threading;
using BriraLin.RAC.Progress.Server.Progress;

namespace BriraLin.RAC.Progress.Server
{
    public partial class ProgressBarViewModel : NotificationObject
    {
        private IList<StepInfo> stepInfoList;
        private bool isInterminate;
        private int min;
        private int max;
        private bool isShowTime;
        private int currentValue;
        private string status;
        private string id;
        private bool isShowMessage;
        private bool canCancel;
        private DelegateCommand cancelButton;
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Set by Start and ResetStartTime; the elapsed time shown is always measured from it.
        /// </summary>
        private DateTime StartTime { get; set; }

        private System.Timers.Timer timer;

        public Window Owner { get; set; }

        /// <summary>
        /// Computed from the clock on every read, so it grows without any setter; the timer's
        /// UseTime notifications make bindings read it again.
        /// </summary>
        private TimeSpan TimeSpan
        {
            get
            {
                return DateTime.Now.Subtract(StartTime);
            }
        }


        public IProgressable Progressable { get; private set; }

        /// <summary>
        /// Collapsed when there is no step list or it is empty, Visible otherwise; the StepInfoList
        /// setter raises this name too.
        /// </summary>
        public Visibility StepVisibility
        {
            get {
                if (StepInfoList == null || (StepInfoList != null && StepInfoList.Count == 0))
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
        }

        public IList<StepInfo> StepInfoList
        {
            get { return stepInfoList; }
            set 
            { 
                stepInfoList = value;
                this.RaisePropertyChanged("StepInfoList");
                this.RaisePropertyChanged("StepVisibility");
            }
        }

        public bool IsInterminate
        {
            get { return isInterminate; }
            set 
            { 
                isInterminate = value;
                this.RaisePropertyChanged("IsInterminate");
            }
        }

        public int Min
        {
            get { return min; }
            set 
            { 
                min = value;
                this.RaisePropertyChanged("Min");
            }
        }

        public int Max
        {
            get { return max; }
            set 
            { 
                max = value;
                this.RaisePropertyChanged("Max");
            }
        }

        public bool IsShowTime
        {
            get { return isShowTime; }
            set 
            { 
                isShowTime = value;
                this.RaisePropertyChanged("IsShowTime");
            }
        }

        public int CurrentValue
        {
            get { return currentValue; }
            set 
            { 
                currentValue = value;
                this.RaisePropertyChanged("CurrentValue");
            }
        }

        /// <summary>
        /// Read straight from the source with no notification of its own;
        /// BackgroundWorker_ProgressChanged raises it when a None status arrives. Null before
        /// Start.
        /// </summary>
        public string Tip
        {
            get {
                if (this.Progressable != null)
                {
                    return this.Progressable.Tip;
                }
                else
                {
                    return null;
                }
            }
        }

        public string Status
        {
            get { return status; }
            set 
            {
                status = value;
                this.RaisePropertyChanged("Status");
            }
        }

        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// hh is the hours component, so whole days are dropped: 1 day 2 h 3 min 4 s shows as
        /// 02:03:04.
        /// </summary>
        public string UseTime
        {
            get { return TimeSpan.ToString("hh\\:mm\\:ss"); }
        }

        public bool IsShowMessage
        {
            get { return isShowMessage; }
            set 
            { 
                isShowMessage = value;
                this.RaisePropertyChanged("IsShowMessage");
            }
        }

        public bool CanCancel
        {
            get { return canCancel; }
            set 
            { 
                canCancel = value;
                this.RaisePropertyChanged("CanCancel");
                this.RaisePropertyChanged("CancelVisbility");
            }
        }

        /// <summary>
        /// Derived from CanCancel, whose setter also raises this name.
        /// </summary>
        public Visibility CancelVisbility
        {
            get
            {
                if (CanCancel)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public DelegateCommand CancelButton
        {
            get { return cancelButton; }
            set 
            {
                cancelButton = value;
                this.RaisePropertyChanged("CancelButton");
            }
        }

        public BackgroundWorker BackgroundWorker
        {
            get { return backgroundWorker; }
            private set
            {
                backgroundWorker = value;
                this.RaisePropertyChanged("BackgroundWorker");
            }
        }


        public ProgressBarViewModel()
        {
            
        }

        /// <summary>
        /// Must run before the handlers, timer or worker fire, since they all dereference
        /// Progressable. Calling it again attaches the handlers again and creates a new timer and
        /// worker.
        /// </summary>
        public void Start(IProgressable progressable)
        {
            this.Progressable = progressable;
            this.Progressable.ProgressChanged += Progressable_ProgressChanged;
            this.Progressable.ProgressStatusChanged += Progressable_ProgressStatusChanged;

            this.Status = string.Empty;
            this.Id = progressable.ProgressId;
            this.Min = 0;

            // A source with no total steps shows an indeterminate bar; otherwise IsInterminate
            // keeps its current value, false on a new instance, and Max is not set here.
            if (this.Progressable.TotalSteps == 0)
            {
                this.IsInterminate = true;
            }
            
            this.StartTime = DateTime.Now;

            this.IsShowMessage = false;
            this.IsShowTime = true;

            this.CanCancel = true;
            this.CancelButton = new DelegateCommand(this.CancelButtonPressed);

            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
            timer = new System.Timers.Timer(500);
            timer.Elapsed += OnTimerElapsed;
            timer.Start();

            this.BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerAsync();

        }

        /// <summary>
        /// Restarts the elapsed-time clock without touching the timer or worker.
        /// </summary>
        public void ResetStartTime()
        {
            this.StartTime = DateTime.Now;
        }

        /// <summary>
        /// Ignores events from any source but the current one; BeginInvoke queues the hook on the
        /// UI dispatcher and returns at once, passing the Status value read at this moment.
        /// </summary>
        private void Progressable_ProgressChanged(IProgressable sender)
        {
            if (sender == this.Progressable)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action<string>(this.ProgressChangedMoreThing), this.Status);
            }
        }

        /// <summary>
        /// Runs on a worker thread. While MoreThing is non-null, the hook is invoked synchronously
        /// on the dispatcher on every 100 ms pass, so the worker waits for it each time.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (this.Progressable.MoreThing != null)
                {
                    Application.Current.Dispatcher.Invoke(new Action<string>(this.ProgressChangedMoreThing), this.Status);
                }
                // After the source finishes or is canceled, the worker stays alive 500 ms longer,
                // so status events raised in that window still find a running worker for
                // ReportProgress; then the loop ends.
                if (this.Progressable.IsDone || this.Progressable.IsCanceled)
                {
                    Thread.Sleep(500);
                    break;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The ProgressStatus value travels through ReportProgress as its integer in place of a
        /// percentage and is cast back in BackgroundWorker_ProgressChanged.
        /// </summary>
        private void Progressable_ProgressStatusChanged(object sender, ProgressStatusChangedEventArgs e)
        {
            if (sender == this.Progressable)
            {
                BackgroundWorker.ReportProgress((int)e.ProgressStatus);
            }
        }

        /// <summary>
        /// Empty here; derived types override it to react to progress changes on the UI thread.
        /// </summary>
        protected virtual void ProgressChangedMoreThing(string status)
        {
        }

        /// <summary>
        /// Stops the timer once the source is done or canceled; UseTime is still raised on that
        /// last tick, so the final elapsed time is shown.
        /// </summary>
        private void OnTimerElapsed(object source, ElapsedEventArgs e)
        {
            if (this.Progressable != null)
            {
                if (this.Progressable.IsCanceled || this.Progressable.IsDone)
                {
                    timer.Stop();
                }
            }

            this.RaisePropertyChanged("UseTime");
        }

        /// <summary>
        /// Steps is one-based, so the current step's entry is at Steps - 1: with Steps at 3,
        /// StepInfoList[2] becomes Processing on Start and Done on Done. When Steps is below 1, no
        /// entry is updated.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressStatus status = (ProgressStatus)e.ProgressPercentage;
            if (status == ProgressStatus.Start || status == ProgressStatus.Done)
            {
                if (this.Progressable.Steps >= 1)
                {
                    if (e.ProgressPercentage == (int)ProgressStatus.Start)
                    {
                        this.StepInfoList[this.Progressable.Steps - 1].Status = StepStatus.Processing;
                    }
                    else//ProgressStatus.Done
                    {
                        this.StepInfoList[this.Progressable.Steps - 1].Status = StepStatus.Done;
                    }
                }
            }
            else if (status == ProgressStatus.None)
            {
                // A None status only refreshes bindings for cancel visibility, tip and current
                // value, whose underlying values may have changed without a notification.
                this.RaisePropertyChanged("CancelVisbility");
                this.RaisePropertyChanged("Tip");
                this.RaisePropertyChanged("CurrentValue");
            }
        }
    }
}
