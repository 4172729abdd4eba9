using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ServiceModel;
using System.Windows;
using System.Windows.Forms;
using BriraLin.RAC.Services;
using cy = BriraLin.CalculationFormulaHelper;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBarIpc
{
    /// <summary>
    /// Reports simulated step progress to the progressable on the calling thread, pumping Windows
    /// Forms messages between steps so the UI keeps responding, and to the progress window
    /// (BriraLin.RAC.Progress.Server.exe) over named pipes.
    /// </summary>
    public class ProgressByIpc
    {
        IStepProgressable _progressable;
        IList<string> _referenceAssemblys;
        cy.afl _modelDraw;

        bool _hasError = false;

        /// <summary>
        /// Goes up by one on every DisplayProgress call and is passed along as the step number.
        /// </summary>
        int currentStep = 0;//计算进度值

        StatusWithStep currentStatusWithStep;//当前的进度状态

        ProgressWindowClient _window;//进度窗口

        public ProgressByIpc(IStepProgressable progressable)
        {
            this._progressable = progressable;
        }

        /// <summary>
        /// Over a progress window already reached.
        /// </summary>
        public ProgressByIpc(IStepProgressable progressable, ProgressWindowClient window)
            : this(progressable)
        {
            this._window = window;
        }

        /// <summary>
        /// 开始计算
        /// </summary>
        /// <param name="referenceAssemblys">用来反射调用</param>
        public void Start(IList<string> referenceAssemblys)
        {
            this._referenceAssemblys = referenceAssemblys;
            // The progress window shows the progressable's steps; without it the steps are reported
            // here alone.
            if (_window == null)
            {
                _window = ProgressWindowClient.Open(_progressable);
            }
            if (_window != null)
            {
                _window.Start(_progressable.StepStatusList.Select(s => s.Item2).ToList());
            }
            // Runs synchronously. Only the CalculateStart step is reported here; the window closes
            // when it ends.
            DoWork();
            CloseWindow();
        }

        /// <summary>
        /// 获取计算信息
        /// </summary>
        /// <returns></returns>
        private cy.afl InitModelDraw()
        {
            // Only the progressable's CalculateModel and Dressings are copied into the object
            // passed to the calculation helper.
            cy.afl afl1 = new cy.afl() { aib = _progressable.CalculateModel, afk = _progressable.Dressings };
            return afl1;
        }

        private void CloseWindow()
        {
            this._progressable.Close();
            if (_window != null)
            {
                _window.Dispose();
            }
        }
        private void DoWork()
        {
            //开始计算
            DisplayProgress(StatusWithStep.CalculateStart);
            System.Threading.Thread.Sleep(10);
            // Lets pending UI messages run after the short sleep, since the work stays on the UI
            // thread.
            System.Windows.Forms.Application.DoEvents();
        }


        private void DisplayProgress(StatusWithStep currentStatusWithStep)
        {
            //根据服务的反馈 返回下一步的状态 给进度条制造假象
            var status = currentStatusWithStep;
            var stepIntervalTime = MinStepIntervalTime(currentStatusWithStep);
            DisplayProgressByStep(currentStep, status.ToString(), stepIntervalTime);
            currentStep++;
        }

        private static int MinStepIntervalTime(StatusWithStep currentStatusWithStep)
        {
            // Every status currently maps to 50 ms; the switch leaves room for per-status values.
            switch (currentStatusWithStep)
            {
                case StatusWithStep.CalculateStart: return 50;
                case StatusWithStep.MatchFuncitonStart: return 50;
                case StatusWithStep.PropEditStart: return 50;
                case StatusWithStep.UnitCaculateStart: return 50;
                case StatusWithStep.ForceAccountCalculateStart: return 50;
                default: return 50;
            }
        }

        private void DisplayProgressByStep(int step, string preionStatus, int stepIntervalTime)
        {
            System.Windows.Forms.Application.DoEvents();
            // The step is reported as Completed before the pause, and PreviousStatus is updated
            // only after it, so during the sleep PreviousStatus still holds the earlier status.
            this._progressable.ProductReport(preionStatus, StepStatus.Completed);
            if (_window != null)
            {
                _window.Report(step + 1, _progressable.CurrentId, preionStatus);
            }
            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(stepIntervalTime));
            this._progressable.PreviousStatus = preionStatus;
        }
    }
}
