/*
 * Models one step of a progress strip for WPF binding. Each step keeps its label, tooltip and
 * status, plus the list it belongs to, so its width and arrow are worked out from its siblings
 * rather than stored.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    public partial class StepInfo : NotificationObject
    {
        /// <summary>
        /// This is the same list instance that the step is added to, shared with every sibling.
        /// </summary>
        readonly IList<StepInfo> _stepList;
        private StepStatus _status = StepStatus.Processing;
        private string _shortDescription;
        private string _toolTip;

        public StepInfo(IList<StepInfo> stepList)
        {
            _stepList = stepList;
        }

        public StepStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged(() => Status);
                // Width and ArrowVisibility read only the shared list, so raising them here makes
                // bindings re-read them whenever a status changes.
                RaisePropertyChanged(() => Width);
                RaisePropertyChanged(() => ArrowVisibility);
            }
        }

        public string ShortDescription
        {
            get { return _shortDescription; }
            set { _shortDescription = value; RaisePropertyChanged(() => ShortDescription); }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; RaisePropertyChanged(() => ToolTip); }
        }

        public int Width
        {
            // Integer division over the step count: 7 steps give 74 each and 6 steps give 86.
            get { return 520 / _stepList.Count; }
        }

        public Visibility ArrowVisibility
        {
            get { return _stepList.Last() == this ? Visibility.Collapsed : Visibility.Visible; }
        }
    }
}
