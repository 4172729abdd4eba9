/*
 * View-model item for one step in the progress strip; it raises change notifications for its
 * status, short description and tooltip. Each item keeps the shared list of all steps and uses it
 * to work out its width and whether its arrow shows.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;

namespace BriraLin.RAC.Progress.Server.UI
{
    public class StepInfo : NotificationObject
    {
        readonly IList<StepInfo> steps;

        // Fields...
        StepStatus status;
        string shortDescription;
        string toolTip;

        public StepInfo(IList<StepInfo> steps)
        {
            this.steps = steps;
        }

        public StepStatus Status
        {
            get { return status; }
            set { status = value; RaisePropertyChanged(() => Status); }
        }

        public string ShortDescription
        {
            get { return shortDescription; }
            set { shortDescription = value; RaisePropertyChanged(() => ShortDescription); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; RaisePropertyChanged(() => ToolTip); }
        }

        public int Width 
        {
            // Splits 1024 among the steps after reserving 30 per step, with integer division; with
            // 4 steps, (1024 - 120) / 4 = 226.
            get { return (1024 - (30 * steps.Count)) / steps.Count; }
        }

        public Visibility ArrowVisibility
        {
            get { return IsLastStep ? Visibility.Hidden : Visibility.Visible; }
        }

        bool IsLastStep
        {
            // Only the item at the end of the list hides its arrow; every earlier item shows one.
            get { return steps.IndexOf(this) == steps.Count - 1; }
        }
    }
}
