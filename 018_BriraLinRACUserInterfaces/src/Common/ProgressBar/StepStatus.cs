using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common.Constant;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    /// <summary>
    /// Implicit order follows a step's lifecycle, NotStarted (0) to Done (2).
    /// </summary>
    public enum StepStatus
    {
        NotStarted,
        Processing,
        Done
    }
}
