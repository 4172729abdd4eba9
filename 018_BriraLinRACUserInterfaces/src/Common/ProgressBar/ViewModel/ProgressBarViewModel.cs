/*
 * Drives a step progress dialog: Start takes an IStepProgressable, starts a one-second clock and
 * runs the progressable's phases on a BackgroundWorker. The worker reports the progress values 1
 * to 5 and then 100. Each report first sets CurrentValue, then copies the progressable's
 * CurrentId, refreshes the remaining-time text and marks leading StepInfoList entries completed.
 * The cancel command stops the calculation helper and requests cancellation. The completion
 * handler clears session data, stops the clock and sets DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Timers;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar.ViewModel
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so each dialog gets its own
    /// worker and timer.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ProgressBarViewModel : NotificationObject
    {

        #region wpf绑定属性
        private IList<StepInfo> _stepInfoList = null;
        private bool _isInterminate = false;
        private int _min = 0;
        private int _max = 0;
        private bool _isShowTime;
        private int _currentValue = 0;
        private string _stepStatus;
        private string _id;
        private string useTime;
        private bool? _dialogResult;
        private bool _isShowMessage;
        private bool _canCancel = false;
        private DelegateCommand _cancelButton = null;

        /// <summary>
        /// Hides the step strip when no list is set or the list is empty.
        /// </summary>
        public Visibility StepVisibility { get { return (_stepInfoList != null && _stepInfoList.Count > 0) ? Visibility.Visible : Visibility.Collapsed; } }

        public IList<StepInfo> StepInfoList
        {
            get { return _stepInfoList; }
            set { _stepInfoList = value; RaisePropertyChanged(() => StepInfoList); }
        }

        public bool IsInterminate
        {
            get
            {
                return _isInterminate;
            }
            set
            {
                _isInterminate = value;
                RaisePropertyChanged(() => IsInterminate);
            }
        }

        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
                RaisePropertyChanged(() => Min);
            }
        }

        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
                RaisePropertyChanged(() => Max);
            }
        }

        public bool IsShowTime
        {
            get { return _isShowTime; }
            set { _isShowTime = value; RaisePropertyChanged(() => IsShowTime); }
        }

        public int CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                _currentValue = value;
                RaisePropertyChanged(() => CurrentValue);
            }
        }


        public string Tip { get { return !string.IsNullOrEmpty(Status) ? Status : Id; } }

        public string Status
        {
            get
            {
                return _stepStatus;
            }
            set
            {
                _stepStatus = value;
                RaisePropertyChanged(() => Status);
            }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged(() => Id); }
        }

        /// <summary>
        /// Read-only. The timer writes the elapsed time and ProgressChangedMoreThing writes the
        /// remaining-time estimate into the same field, so it shows whichever ran last.
        /// </summary>
        public string UseTime
        {
            get
            {
                return useTime;
            }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        public bool IsShowMessage
        {
            get { return _isShowMessage; }
            set { _isShowMessage = value; RaisePropertyChanged(() => IsShowMessage); }
        }

        public bool CanCancel
        {
            get { return _canCancel; }
            set
            {
                _canCancel = value;
                RaisePropertyChanged(() => CanCancel);
            }
        }

        public Visibility CancelVisbility
        {
            get { return CanCancel ? Visibility.Visible : Visibility.Collapsed; }
        }

        public DelegateCommand CancelButton
        {
            get { return _cancelButton; }
            set { _cancelButton = value; }
        }

        public BackgroundWorker BackgroundWorker { get; private set; }
        #endregion

        private DateTime StartTime { get; set; }

        private Timer _timer = null;
        private Timer TimeRefreshTimer { get { return _timer; } set { _timer = value; } }

        /// <summary>
        /// Elapsed time since StartTime. ResetStartTime moves that origin, which restarts both the
        /// clock text and the per-step average.
        /// </summary>
        private TimeSpan Duration { get { return DateTime.Now - StartTime; } }

        IStepProgressable _progressable;
        private IStepProgressable Progressable { get { return _progressable; } set { _progressable = value; } }

        public ProgressBarViewModel()
        {
            // Both flags are required; without them ReportProgress and CancelAsync throw
            // InvalidOperationException.
            BackgroundWorker = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            // Handlers run in subscription order, and ProgressChangedMoreThing reads CurrentValue.
            // So this handler must store the new value before BackgroundWorker_ProgressChanged
            // runs.
            BackgroundWorker.ProgressChanged += ProgressChangedMethod;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            // System.Timers.Timer raises Elapsed on a thread-pool thread every 1000 ms until it is
            // stopped in RunWorkerCompleted.
            TimeRefreshTimer = new Timer(1000) { AutoReset = true };
            TimeRefreshTimer.Elapsed += TimeRefreshTimer_Elapsed;
            CancelButton = new DelegateCommand(CancelButtonFunc);
        }

        /// <summary>
        /// Progressable must be set before RunWorkerAsync, since DoWork reads it on the worker
        /// thread. Calling Start again while the worker is busy makes RunWorkerAsync throw.
        /// </summary>
        public void Start(IStepProgressable progressable)
        {
            Progressable = progressable;
            StartTime = DateTime.Now;
            this.TimeRefreshTimer.Start();
            this.BackgroundWorker.RunWorkerAsync();
        }

        public void ResetStartTime()
        {
            StartTime = DateTime.Now;
        }

        /// <summary>
        /// When IsOldTaoJie returns true, the log and stop calls run twice, once in each block.
        /// Exceptions from either block are swallowed, so CancelAsync is always reached.
        /// CancelAsync only sets CancellationPending; DoWork never checks it, so the phases run on
        /// and the cancel is recognised in RunWorkerCompleted.
        /// </summary>
        private void CancelButtonFunc()
        {
            if (BriraLin.RAC.RCUtils.CommonUtil.IsOldTaoJie())
            {
                try
                {
                    BriraLin.RAC.RCUtils.LogUtil.WriteParticipleLogInfo("停止正在计算的套价（弹窗）", true);
                    BriraLin.RAC.RCUtils.CommonUtil.CalculationFormulaHelperSencondStop();
                }
                catch (Exception ex)
                {

                }
            }
            try
            {
                BriraLin.RAC.RCUtils.LogUtil.WriteParticipleLogInfo("停止正在计算的套价（弹窗）", true);
                BriraLin.RAC.RCUtils.CommonUtil.CalculationFormulaHelperSencondStop();
            }
            catch (Exception calEx)
            {

            }
            BackgroundWorker.CancelAsync();
        }

        #region 核心逻辑
        /// <summary>
        /// Runs on the worker thread and calls the progressable's phases in a fixed order. Each
        /// ReportProgress value n marks steps 0 to n-1 complete; 100 covers every step. An
        /// exception from any phase ends the method and arrives as e.Error.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            //第一步：开始
            BackgroundWorker.ReportProgress(1);

            //第二步：读取数据
            //  更新状态为匹配定额功效
            _progressable.CalculateStart();
            BackgroundWorker.ReportProgress(2);

            _progressable.ExecuteStart();

            _progressable.ExecuteEnd();

            //第四步：转换完成，开始属性编辑
            BackgroundWorker.ReportProgress(3);
            _progressable.DisplayResultStart();

            _progressable.DisplayResultEnd();


            //第五步：属性编辑完成，开始计算
            BackgroundWorker.ReportProgress(4);

            // Closes the CalculateStart opened before report 2, after the execute and display
            // phases.
            _progressable.CalculateEnd();

            //第六步：计算结束，开始生成报告
            BackgroundWorker.ReportProgress(5);

            _progressable.ProduceReportStart();

            _progressable.ProduceReportEnd();

            BackgroundWorker.ReportProgress(100);

        }

        /// <summary>
        /// Runs once DoWork has ended, whether normally or by exception.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //部分中间计算结果会保存在Session中  这里计算完成之后需要立刻清理
            RCUtils.CommonUtil.Clear();
            this.TimeRefreshTimer.Stop();
            bool usePSSTD = false;
            // When a dictionary is returned, it must contain the key hasPSSTD, or the indexer
            // throws KeyNotFoundException.
            Dictionary<string, bool> pssInfo = RCUtils.PlatformCommon.GetChangeContractInfo();
            if (pssInfo != null)
                usePSSTD = pssInfo["hasPSSTD"];
            // e.Cancelled is true only if DoWork sets e.Cancel, which it does not, so a cancel is
            // detected through CancellationPending. Example: the user presses cancel and the
            // phases finish without error. With hasPSSTD false, the result is DialogResult false
            // and the cancel message. With hasPSSTD true, the same run takes the else branch and
            // DialogResult becomes true.
            if (((this.BackgroundWorker.CancellationPending && !(e.Error is OperationCanceledException)) || e.Cancelled) && (!usePSSTD))
            {
                this.DialogResult = false;
                this.IsShowMessage = true;
                this.Status = Resources.Strings_zh_CN.ProgressBarWorkerCancel;
            }
            else
            {
                if (e.Error == null)
                {
                    this.DialogResult = true;
                    this.IsShowMessage = false;
                }
                else
                {
                    // An error leaves IsShowMessage and Status unchanged.
                    this.DialogResult = false;
                }
            }
        }

        private string CurrentMessage
        {
            get { return Status + "\n" + Id; }
        }


        /// <summary>
        /// Progress n gives index n-1, and steps 0 to n-1 are set Completed; the loop stops at the
        /// first position whose StepStatusList entry is Failed. Example: report 3 with statuses
        /// Completed, Failed marks step 0 Completed and leaves steps 1 and 2 untouched. The three
        /// bounds keep report 100 inside both lists.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Id = _progressable.CurrentId;

            ProgressChangedMoreThing(Id);

            if (StepInfoList != null)
            {
                var index = e.ProgressPercentage - 1;
                // Copied to a list so entries can be read by position.
                var stepStatusList = _progressable.StepStatusList.ToList();

                for (int i = 0; i <= index && i < stepStatusList.Count && i < StepInfoList.Count; i++)
                {
                    if (stepStatusList[i].Item1 == StepStatus.Failed)
                    {
                        break;
                    }
                    else
                    {
                        StepInfoList[i].Status = StepStatus.Completed;
                    }
                }
            }

        }

        /// <summary>
        /// 产品上要求增加进度、平均返还速度和大约剩余时间  稍做想象  考虑到不用太精确
        /// </summary>
        protected virtual void ProgressChangedMoreThing(string Id)
        {
            // The estimate runs only once CurrentValue is at least 1, and it stays blank at 1
            // because a single step gives no average. Example: 30 s elapsed at CurrentValue 3 with
            // Max 5 gives 10 s per step and (5 - 3) * 10 = 20 s remaining. When hasPSSTD is true,
            // the text is cleared instead.
            bool usePSSTD = false;
            if (CurrentValue >= 1)
            {
                //第一个用时的步骤后，展示预计时间
                Dictionary<string, bool> pssInfo = RCUtils.PlatformCommon.GetChangeContractInfo();
                if (pssInfo != null)
                    usePSSTD = pssInfo["hasPSSTD"];
                if (!usePSSTD)
                {
                    var averageSecondPerStep = Duration.TotalSeconds / CurrentValue;
                    if (CurrentValue <= 1)
                        useTime = "";
                    else
                    {
                        var remainSecond = (Max - CurrentValue) * averageSecondPerStep;
                        useTime = "    预计剩余时间：" + RCUtils.CommonUtil.FormatSecond(remainSecond);
                    }
                }
                else
                {
                    useTime = "";
                }
                RaisePropertyChanged(() => UseTime);
            }
        }
        #endregion

        /// <summary>
        /// Every second this overwrites useTime with the elapsed time, replacing any remaining-time
        /// estimate.
        /// </summary>
        private void TimeRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.useTime = RCUtils.CommonUtil.FormatSecond(Duration.TotalSeconds);
            RaisePropertyChanged(() => UseTime);
        }

        private void ProgressChangedMethod(object sender, ProgressChangedEventArgs e)
        {
            // This is the only place CurrentValue is set; it is subscribed in the constructor
            // ahead of the other progress handler.
            this.CurrentValue = e.ProgressPercentage;
        }
    }
}
