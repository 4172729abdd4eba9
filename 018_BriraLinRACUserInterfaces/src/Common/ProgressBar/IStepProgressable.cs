using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    /// <summary>
    /// Work done in the steps the step progress window shows (calculate, execute, display the result,
    /// produce the report), reporting each step's status and the id of what it is at.
    /// </summary>
    public interface IStepProgressable : IProgressable
    {
        void CalculateStart();
        void ExecuteStart();
        void ExecuteEnd();
        void DisplayResultStart();
        void DisplayResultEnd();
        void CalculateEnd();
        void ProduceReportStart();
        void ProduceReportEnd();

        /// <summary>
        /// The id of what the work is at.
        /// </summary>
        string CurrentId { get; }

        /// <summary>
        /// Each step's status and its message, in step order.
        /// </summary>
        IEnumerable<Tuple<StepStatus, string>> StepStatusList { get; }

        /// <summary>
        /// What the work calculates and the finishes it dresses it with, as the calculation helper takes them.
        /// </summary>
        object CalculateModel { get; }
        object Dressings { get; }

        /// <summary>
        /// Closes the progress window.
        /// </summary>
        void Close();

        /// <summary>
        /// Reports a step's status, and the status before the present one.
        /// </summary>
        void ProductReport(string status, StepStatus stepStatus);
        string PreviousStatus { get; set; }
    }
}
