/*
 * Step states, some of which are aliases that share a value. Failed follows Completed (2), so it
 * takes 3 and is not a duplicate.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    public enum StepStatus
    {
        NotStarted,
        Processing,
        Done,
        Waitting = NotStarted,
        InProgress = Processing,
        Completed = Done,
        Failed
    }
}
