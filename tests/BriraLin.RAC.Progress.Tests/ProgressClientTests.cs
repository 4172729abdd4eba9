using System.Collections.Generic;
using System.ComponentModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.Progress.Core.Data;
using BriraLin.RAC.Progress.Server.Progress;
using BriraLin.RAC.UserInterfaces.Common.ProgressBarIpc;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using Xunit;

// The window's step state (Progressable.Instance) is one for the process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.Progress.Tests
{
    /// <summary>
    /// The add-in's side of the progress window (018's ProgressWindowClient) talking to the window's service: the
    /// steps it shows and each step's progress drive the window's step state, and the window's Cancel cancels the
    /// add-in's calculation. Named pipes don't run under Mono: the service is reached in-process.
    /// </summary>
    public class ProgressClientTests
    {
        /// <summary>
        /// The window's service as ProgressServerProxy serves it (without its WPF window and view model): the steps
        /// begin the window's progressable, each status goes to it as step index and text.
        /// </summary>
        private class WindowService : IProgress
        {
            public readonly List<int> Percents = new List<int>();

            public void Start(IList<string> steps)
            {
                Progressable.Instance.Begin(steps.Count);
            }

            public void Progressing(int precent, StatusWithStepData stepWithStatus)
            {
                Percents.Add(precent);
                Progressable.Instance.RaiseStatusByNamedPipe(this, new ProgressChangedEventArgs(stepWithStatus.StepIndex, stepWithStatus.Status));
            }
        }

        [Fact]
        public void TheWindowFollowsTheStepsSentAndItsCancelStopsTheCalculation()
        {
            var calculation = new CalculationManager();
            var service = new WindowService();
            var window = new ProgressWindowClient(new CalculationProgressable(calculation, new Dictionary<ComponentType, IList<ModelInstance>>(), null), service);

            window.Start(new[] { "读取模型", "计算", "报告" });
            window.Report(1, "Q1", "计算");

            Assert.Equal(2, Progressable.Instance.Steps);
            Assert.Equal("计算", Progressable.Instance.Tip);
            Assert.False(Progressable.Instance.IsDone);

            window.Report(3, "Q1", "完成");

            Assert.True(Progressable.Instance.IsDone);
            Assert.Equal(new[] { 33, 100 }, service.Percents);

            window.Cancel();

            Assert.True(calculation.IsCanceled);
        }
    }
}
