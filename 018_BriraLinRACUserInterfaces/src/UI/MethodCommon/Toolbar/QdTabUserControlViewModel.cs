using System;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Toolbar
{
    /// <summary>
    /// A bill picker's tab of the method window: the double-click of an item in it, and what it has
    /// picked (the selection of its item list).
    /// </summary>
    public class QdTabUserControlViewModel : NotificationObject
    {
        public QdTabUserControlViewModel(QdBaseViewModel picker)
        {
            CsCxPrjViewModel = new CsCxPrjViewModel(picker);
            picker.QdUserDoubleClickEvent += item =>
            {
                if (MouseDoubleClick != null)
                {
                    MouseDoubleClick(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>
        /// An item of the tab was double-clicked.
        /// </summary>
        public event EventHandler MouseDoubleClick;

        public CsCxPrjViewModel CsCxPrjViewModel { get; private set; }
    }

    /// <summary>
    /// The items the tab lists, with their selection.
    /// </summary>
    public class CsCxPrjViewModel
    {
        public CsCxPrjViewModel(QdBaseViewModel picker)
        {
            CselectionViewModel = new CselectionViewModel(picker);
        }

        public CselectionViewModel CselectionViewModel { get; private set; }
    }

    /// <summary>
    /// The selection of the tab's item list.
    /// </summary>
    public class CselectionViewModel
    {
        private readonly QdBaseViewModel picker;

        public CselectionViewModel(QdBaseViewModel picker)
        {
            this.picker = picker;
        }

        /// <summary>
        /// The item picked, as a node whose target is its bill item; null while none is.
        /// </summary>
        public SelectedNodeInfo SelectedNodeInfo
        {
            get { return picker.SelectedQdItem == null ? null : new SelectedNodeInfo { Target = picker.SelectedQdItem.Item }; }
        }
    }

    /// <summary>
    /// A node picked, and what it stands for.
    /// </summary>
    public class SelectedNodeInfo
    {
        public object Target { get; set; }
    }
}
