/*
 * Tests CalculationProgressable, which wraps a calculation manager and the instances to calculate,
 * and raises progress reports while the calculation runs. OneOfThreeDone stands in for the
 * manager. Its Calculate blocks until a report has been seen, for up to ten seconds, and its
 * GetProgress always reports one of three Qiang walls done, the current one being "w1". Reports
 * set the ProgressShown event, either from the test's handler or from ProgressWindow, and that
 * event is what releases Calculate. This handshake guarantees at least one report before the run
 * ends. The locks around the recorded reports let them arrive on a thread other than the test's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Progress.Core;
using BriraLin.RAC.Progress.Core.Data;
using BriraLin.RAC.UserInterfaces.Common.ProgressBarIpc;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using BriraLin.RvtWrapper.Core.DB;
using ProgressChangedEventArgs = System.ComponentModel.ProgressChangedEventArgs;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Calculation.Tests
{
    public class CalculationProgressableTests
    {
        /// <summary>
        /// A calculation that has done one of three walls and finishes once its progress was shown.
        /// </summary>
        private class OneOfThreeDone : ICalculationManager
        {
            /// <summary>
            /// Set by whoever receives a report; Calculate waits on it.
            /// </summary>
            public readonly ManualResetEventSlim ProgressShown = new ManualResetEventSlim();

            /// <summary>
            /// Keeps the very dictionary passed to Init, so the test can check it with Assert.Same.
            /// </summary>
            public IDictionary<ComponentType, IList<ModelInstance>> Initialized;
            public bool IsCanceled { get; set; }
            public IEnumerable<ComponentType> ComponentTypesCalculated => Initialized.Keys;
            public void Init(IDictionary<ComponentType, IList<ModelInstance>> modelInstances) => Initialized = modelInstances;
            /// <summary>
            /// Returns as soon as one report has been seen; if none is seen within ten seconds, the
            /// assertion fails the test.
            /// </summary>
            public void Calculate() => Assert.True(ProgressShown.Wait(TimeSpan.FromSeconds(10)), "no progress was shown while calculating");

            /// <summary>
            /// The tuple reads as 1 done of 3, type Qiang, current instance "w1". The tests expect
            /// 34 % from it, 1/3 = 33.3 % rounded up, along with texts naming 'w1' and a second
            /// text starting with "共3" and ending with "1".
            /// </summary>
            public CalculationProgress GetProgress() => new CalculationProgress { Completed = Tuple.Create(1, 3, ComponentType.Qiang, "w1") };

            /// <summary>
            /// These members throw, so a test fails if CalculationProgressable calls anything
            /// beyond Init, Calculate, GetProgress and Cancel.
            /// </summary>
            public bool CalParameterRule(InterResult result, string parameterName, CalculatorOptions options) => throw new NotSupportedException();
            public bool CalParameterRule(ComponentType componentType, string parameterName, bool isInstance) => throw new NotSupportedException();
            public bool CalParentParameterRule(ModelInstance modelInstance, InterResult result, string parameterName, CalculatorOptions options) => throw new NotSupportedException();
            public IDictionary<XYZ, IList<IGrid>> GridsNodes => throw new NotSupportedException();
            public ComponentProperty GetProperty(ModelInstance modelInstance, string attributeName, bool isRealCalculate) => throw new NotSupportedException();
            public IDictionary<Guid, IList<AnalysisPropertyInterSolids>> CalculateModelInstances(IDictionary<ComponentType, IList<ModelInstance>> modelInstances) => throw new NotSupportedException();
            public void CalculateModelInstances(IDictionary<ComponentType, IList<ModelInstance>> modelInstances, Action<int, int, string, string> action) => throw new NotSupportedException();
            /// <summary>
            /// Only records the request, which CancellingAsksTheCalculationToStop then reads.
            /// </summary>
            public void Cancel() => IsCanceled = true;
            public void ClearAll() { }
        }

        [Fact]
        public void DoWorkCalculatesTheInstancesAndReportsTheProgressOfTheCalculation()
        {
            // Three Qiang instances, w1 to w3, each with its own define on a fresh layer id.
            var walls = new Dictionary<ComponentType, IList<ModelInstance>>
            {
                { ComponentType.Qiang, Enumerable.Range(1, 3).Select(i => new ModelInstance { Name = "w" + i, ComponentDef = new ModelDefine("w" + i, Guid.NewGuid(), ComponentType.Qiang) }).ToList<ModelInstance>() },
            };
            var manager = new OneOfThreeDone();
            var progressable = new CalculationProgressable(manager, walls, () => { });
            var reports = new List<ProgressChangedEventArgs>();
            // Records the report under the lock before setting ProgressShown, so a report is
            // already stored when Calculate returns.
            progressable.ProgressChangedEvent += (s, e) => { lock (reports) reports.Add(e); manager.ProgressShown.Set(); };

            // Once this returns, Calculate has returned too, so at least one report is in the
            // list.
            progressable.DoWork();

            Assert.Same(walls, manager.Initialized);
            ProgressChangedEventArgs first;
            lock (reports) first = reports.First();
            // One of three done is 33.3 %, shown rounded up.
            Assert.Equal(34, first.ProgressPercentage);
            // UserState holds two texts: the first names the current instance in quotes, and the
            // second starts with the total "共3" and ends with the done count 1.
            var texts = (string[])first.UserState;
            Assert.Contains("'w1'", texts[0]);
            Assert.StartsWith("共3", texts[1]);
            Assert.EndsWith("1", texts[1]);
        }

        /// <summary>
        /// The progress window's service (014's IProgress), keeping what it is sent.
        /// </summary>
        private class ProgressWindow : IProgress
        {
            public readonly List<Tuple<int, StatusWithStepData>> Sent = new List<Tuple<int, StatusWithStepData>>();
            public IList<string> Steps;
            public Action Shown;

            public void Start(IList<string> steps) => Steps = steps;

            /// <summary>
            /// Records the percent and status under a lock, then calls Shown. Shown must be set
            /// before Progressing is called.
            /// </summary>
            public void Progressing(int precent, StatusWithStepData stepWithStatus)
            {
                lock (Sent) Sent.Add(Tuple.Create(precent, stepWithStatus));
                Shown();
            }
        }

        [Fact]
        public void TheCalculateAllRunShowsItsProgressInTheProgressWindow()
        {
            var manager = new OneOfThreeDone();
            var progressable = new CalculationProgressable(manager, new Dictionary<ComponentType, IList<ModelInstance>>(), null);
            // The window's first report releases the fake calculation.
            var window = new ProgressWindow { Shown = manager.ProgressShown.Set };

            using (var client = new ProgressWindowClient(progressable, window))
            {
                // The step name given here becomes the only step passed to Start.
                client.Run(progressable, "计算全部");
            }

            Assert.Equal(new[] { "计算全部" }, window.Steps);
            // The step runs at the calculation's percent with its texts, and is done when the calculation ends.
            Assert.Equal(34, window.Sent[0].Item1);
            Assert.Equal(0, window.Sent[0].Item2.StepIndex);
            Assert.Contains("'w1'", window.Sent[0].Item2.Status);
            Assert.Equal(100, window.Sent.Last().Item1);
            // Index 1 is one past the only step, which is how the finished run is reported.
            Assert.Equal(1, window.Sent.Last().Item2.StepIndex);
        }

        [Fact]
        public void CancellingAsksTheCalculationToStop()
        {
            var manager = new OneOfThreeDone();
            var progressable = new CalculationProgressable(manager, new Dictionary<ComponentType, IList<ModelInstance>>(), null);

            // Cancelling the progressable is expected to pass the request on to the manager and
            // also mark the progressable itself.
            progressable.Cancel();

            Assert.True(manager.IsCanceled);
            Assert.True(progressable.IsCanceled);
        }
    }
}
