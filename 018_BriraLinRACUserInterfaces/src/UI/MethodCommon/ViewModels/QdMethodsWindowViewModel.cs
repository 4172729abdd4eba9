/*
 * Window view model that MEF composes from five imported sub-view-models. SetQdDeDataManager hands
 * one manager to the bill, component-bill and quota pickers. Initialize subscribes to both bill
 * pickers' change events and loads the bill and quota trees. When either bill picker's selected
 * item becomes non-null, the same item is passed to the work content view model and then to the
 * calculation rule view model. QdTabUserControlViewModels lazily wraps the two bill pickers as two
 * tab groups, and Dispose detaches the event handlers.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// NonShared means each window gets its own set of imported pickers and its own subscriptions.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class QdMethodsWindowViewModel : NotificationObject
    {
        private QdItemsViewModel _qdItemsViewModel;
        private QdZyViewModel _qdZyItemsViewModel;
        private DeItemsViewModel _deItemsViewModel;
        private WorkContentControlViewModel _workContentViewModel;
        private CalRuleViewModel _calRuleViewModel;

        /// <summary>
        /// Every imported property stays null until composition sets it; the methods below
        /// dereference them without checks.
        /// </summary>
        [Import]
        public QdItemsViewModel QdItemsViewModel
        {
            get { return _qdItemsViewModel; }
            set { _qdItemsViewModel = value; }
        }


        [Import]
        public QdZyViewModel QdZyItemsViewModel
        {
            get { return _qdZyItemsViewModel; }
            set { _qdZyItemsViewModel = value; }
        }
        [Import]
        public DeItemsViewModel DeItemsViewModel
        {
            get { return _deItemsViewModel; }
            set { _deItemsViewModel = value; }
        }

        [Import]
        public WorkContentControlViewModel WorkContentViewModel
        {
            get { return _workContentViewModel; }
            set { _workContentViewModel = value; }
        }

        [Import]
        public CalRuleViewModel CalRuleViewModel
        {
            get { return _calRuleViewModel; }
            set { _calRuleViewModel = value; }
        }

        /// <summary>
        /// Created on the first read of QdTabUserControlViewModels and then reused.
        /// </summary>
        private System.Collections.Generic.IList<System.Collections.Generic.IList<BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel>> _qdTabUserControlViewModels;

        /// <summary>
        /// The window's bill picker tabs, one group each: the bill items (清单), then the bill items
        /// related to the component (构件相关清单).
        /// </summary>
        public System.Collections.Generic.IList<System.Collections.Generic.IList<BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel>> QdTabUserControlViewModels
        {
            get
            {
                // The pickers are wrapped at first read. Reading this before composition would
                // wrap nulls, and later reads keep the same wrappers even if the imports change.
                return _qdTabUserControlViewModels ?? (_qdTabUserControlViewModels = new System.Collections.Generic.List<System.Collections.Generic.IList<BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel>>
                {
                    new System.Collections.Generic.List<BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel> { new BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel(this.QdItemsViewModel) },
                    new System.Collections.Generic.List<BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel> { new BriraLin.RAC.UserInterfaces.Toolbar.QdTabUserControlViewModel(this.QdZyItemsViewModel) }
                });
            }
        }

        /// <summary>
        /// The item pickers receive the same manager instance and must already be imported (the
        /// work content and calculation rule come with the items).
        /// </summary>
        public void SetQdDeDataManager(QdDeViewModelDataManager qdDeDataManager)
        {
            this.QdItemsViewModel.SetQdDeDataManager(qdDeDataManager);
            this.QdZyItemsViewModel.SetQdDeDataManager(qdDeDataManager);
            this.DeItemsViewModel.SetQdDeDataManager(qdDeDataManager);
        }

        /// <summary>
        /// Reads the pickers' items and lets the work content and calculation rule follow the bill
        /// item picked in either bill list.
        /// </summary>
        public void Initialize()
        {
            // Removing a handler that was never added is a no-op, so detaching first lets
            // Initialize run repeatedly without a handler being attached twice. For example, two
            // calls still leave one subscription per picker.
            this.Dispose();
            this.QdItemsViewModel.PropertyChanged += this.OnPickerPropertyChanged;
            this.QdZyItemsViewModel.PropertyChanged += this.OnPickerPropertyChanged;
            // Only the bill and quota trees are loaded here; the component-bill picker is not
            // refreshed.
            this.QdItemsViewModel.UpdateQdTreeViewData();
            this.DeItemsViewModel.UpdateDeTreeViewData();
        }

        /// <summary>
        /// Lets go of the pickers' selection events.
        /// </summary>
        public void Dispose()
        {
            // Only the event links are undone; the pickers and their data stay as they are.
            this.QdItemsViewModel.PropertyChanged -= this.OnPickerPropertyChanged;
            this.QdZyItemsViewModel.PropertyChanged -= this.OnPickerPropertyChanged;
        }

        private void OnPickerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The cast requires every subscribed sender to be a QdBaseViewModel, or it throws
            // InvalidCastException.
            var picker = (QdBaseViewModel)sender;
            // Other property changes are ignored, and so is clearing a selection, so the work
            // content and rule panels keep showing the last picked item.
            if (e.PropertyName != "SelectedQdItem" || picker.SelectedQdItem == null)
            {
                return;
            }
            var item = picker.SelectedQdItem;
            // Both panels receive the same item, work content first and then the calculation rule.
            this.WorkContentViewModel.WorkContentChangedHandle(item);
            this.CalRuleViewModel.CalRuleChangedHandle(item);
        }
    }
}
