/*
 * Drives the process-wide Progressable with statuses as the progress service receives them, and
 * records every ProgressStatus it raises. Each test instance subscribes in its constructor and
 * unsubscribes in Dispose, so raised holds only that test's events. Every test calls Begin first
 * to set the step count. The tests show that a new step index raises Start then None and a
 * repeated index raises None alone. An index one past the last step ends the run with a single
 * Done, and with zero steps a status neither starts a step nor ends the run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BriraLin.RAC.Progress.Server.Progress;
using Xunit;

namespace BriraLin.RAC.Progress.Tests
{
    /// <summary>
    /// The statuses the progress service receives (ProgressServerProxy.Progressing hands each to
    /// Progressable.RaiseStatusByNamedPipe as step index and status text) drive the current step.
    /// </summary>
    public class ProgressableTests : IDisposable
    {
        /// <summary>
        /// Instance is one object for the process, so what one test's Begin sets lasts until the
        /// next Begin.
        /// </summary>
        readonly Progressable progressable = Progressable.Instance;
        readonly List<ProgressStatus> raised = new List<ProgressStatus>();

        public ProgressableTests()
        {
            progressable.ProgressStatusChanged += OnStatusChanged;
        }

        public void Dispose()
        {
            // Without this, the handlers of earlier test instances would keep receiving events.
            progressable.ProgressStatusChanged -= OnStatusChanged;
        }

        void OnStatusChanged(object sender, ProgressStatusChangedEventArgs e)
        {
            raised.Add(e.ProgressStatus);
        }

        void Receive(int stepIndex, string status)
        {
            progressable.RaiseStatusByNamedPipe(this, new ProgressChangedEventArgs(stepIndex, status));
        }

        [Fact]
        public void Statuses_AdvanceTheCurrentStep()
        {
            progressable.Begin(3);

            Receive(0, "reading the model");
            Receive(0, "reading the model");
            Receive(1, "calculating");

            // Steps counts the steps started, not the statuses received: indexes 0, 0, 1 give 2.
            Assert.Equal(2, progressable.Steps);
            Assert.Equal("calculating", progressable.Tip);
            Assert.False(progressable.IsDone);
            // Five events for three statuses: Start and None for the first index 0, None for the
            // repeat, then Start and None for index 1.
            Assert.Equal(new[] { ProgressStatus.Start, ProgressStatus.None, ProgressStatus.None, ProgressStatus.Start, ProgressStatus.None }, raised.ToArray());
        }

        [Fact]
        public void IndexPastTheLastStep_EndsTheRunOnce()
        {
            progressable.Begin(2);
            Receive(1, "last step");

            // With Begin(2) the steps are 0 and 1, so index 2 is one past the last. The repeat
            // must not raise Done again, and Steps stays 2.
            Receive(2, "done");
            Receive(2, "done");

            Assert.True(progressable.IsDone);
            Assert.Equal(2, progressable.Steps);
            Assert.Single(raised.FindAll(s => s == ProgressStatus.Done));
        }

        [Fact]
        public void WithoutSteps_NoStepStarts()
        {
            progressable.Begin(0);

            Receive(0, "working");

            Assert.Equal(0, progressable.Steps);
            Assert.False(progressable.IsDone);
            Assert.Equal(new[] { ProgressStatus.None }, raised.ToArray());
        }
    }
}
