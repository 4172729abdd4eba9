/*
 * Runs two calculation phases in sequence and reports them as one progress bar: the real-work
 * summary first, then the method-work summary. Each phase's own 0–100 percentage is rescaled into
 * a shared range and sent through ProgressChangedEvent. Cancel and IsCanceled reach only the first
 * phase's instance.
 */
using System;
using System.ComponentModel;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.CursorExtension;


namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Progressable
{
    /// <summary>
    /// 计算工程量功能进度条实现类，
    /// 进度条显示该Work计算阶段,已完成进度，并且可以取消计算核查任务
    /// </summary>
    public class WorkCombineProgressable : IProgressable
    {
        /// <summary>
        /// Backing delegate for the explicit event accessors, so ReportProgress can test it and
        /// invoke it directly.
        /// </summary>
        private EventHandler<ProgressChangedEventArgs> progressChangedEvent;
        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent
        {
            add { progressChangedEvent += value; } remove { progressChangedEvent -= value; }
        }

        private Action workCompleted;
        public Action WorkCompleted
        {
            get { return workCompleted; }
        }

        /// <summary>
        /// 工况1实例
        /// </summary>
        private IRealWorkSummary realWorkSummaryInstance;

        /// <summary>
        /// 工况2实例
        /// </summary>
        private IMethodItemSummary methodWorkSummaryInstance;

        /// <summary>
        /// The as-cast gives null if the instance does not implement IProgressable, and the call
        /// then throws.
        /// </summary>
        public void Cancel()
        {
            (realWorkSummaryInstance as IProgressable).Cancel();
        }

        /// <summary>
        /// Reflects only the real-work phase, not the method-work phase.
        /// </summary>
        public bool IsCanceled
        {
            get { return realWorkSummaryInstance.IsCanceled; }
        }

        public void DoWork()
        {
            // Maps the first phase to 0–20: 50% reports 10, and 100% reports 20. Each DoWork call
            // adds another handler, so repeated calls report each step more than once.
            realWorkSummaryInstance.prs.ChanageEvent += delegate(int progresssPercent, int Count, string infoMsg)
                {
                    ReportProgress((int) (progresssPercent*0.2), Count, infoMsg);
                };
            // Locks on this, so only one caller at a time runs the two phases. The first
            // subscription above is outside the lock.
            lock (this)
            {
                realWorkSummaryInstance.Work();
                // This handler is attached only after Work returns. It maps the second phase to
                // 20–100: 50% gives 20 + 40 = 60, and 100% gives 100.
                methodWorkSummaryInstance.prs.ChanageEvent += delegate(int progresssPercent, int Count, string infoMsg)
                    {
                        ReportProgress(20 + (int) (progresssPercent*0.8), Count, infoMsg);
                    };
                methodWorkSummaryInstance.DoMethodWork();
            }
        }

        public WorkCombineProgressable(System.Action workCompleted)
        {
            this.workCompleted = workCompleted;
        }

        /// <summary>
        /// The count argument is dropped. Only the percentage and the text, as user state, reach
        /// the listeners, and nothing is raised when there are none.
        /// </summary>
        private void ReportProgress(int percentage, int count, string text)
        {
            if (progressChangedEvent != null)
                progressChangedEvent(this, new ProgressChangedEventArgs(percentage, text));
        }
    }
}
