using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    /// <summary>
    /// A step that does a job when it is run (the calculate-all dialog's steps), or that reports a job
    /// done already.
    /// </summary>
    public partial class StepInfo
    {
        private Func<object> _work;

        /// <summary>
        /// What the step's job answered once it has run.
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// A step whose job runs when the step is run; the tool tip names the job.
        /// </summary>
        public static StepInfo CreateNormalTimeStepInfo(string shortDescription, string toolTip, Func<object> work)
        {
            return Alone(new StepInfo(new List<StepInfo>()) { ShortDescription = shortDescription, ToolTip = toolTip, Status = StepStatus.Waitting, _work = work });
        }

        /// <summary>
        /// A step for a job done already (its answer given).
        /// </summary>
        public static StepInfo CreateTimeConsumedStepInfo(string shortDescription, object result)
        {
            return Alone(new StepInfo(new List<StepInfo>()) { ShortDescription = shortDescription, Status = StepStatus.Done, Result = result });
        }

        /// <summary>
        /// A step made on its own is the one step of its strip.
        /// </summary>
        private static StepInfo Alone(StepInfo step)
        {
            step._stepList.Add(step);
            return step;
        }

        /// <summary>
        /// Runs the step's job (once); a failing job marks the step failed and is thrown on.
        /// </summary>
        public void Run()
        {
            if (Status == StepStatus.Done || _work == null)
            {
                Status = StepStatus.Done;
                return;
            }
            Status = StepStatus.Processing;
            try
            {
                Result = _work();
                Status = StepStatus.Done;
            }
            catch
            {
                Status = StepStatus.Failed;
                throw;
            }
        }
    }
}
