/*
 * Layer-list node that, after the base check-change handling, fires a static SomethingChanged
 * event shared by all instances; its empty default delegate keeps the invocation from meeting
 * null.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.FilterViewModels
{
    public class LayerCheckableNode : CheckableNodeForFilter
    {
        public static event Action SomethingChanged = delegate { };

        public static void RaiseEvent()
        {
            SomethingChanged();
        }

        protected override void RaiseIsChecked()
        {
            base.RaiseIsChecked();
            RaiseEvent();
        }
    }
}
