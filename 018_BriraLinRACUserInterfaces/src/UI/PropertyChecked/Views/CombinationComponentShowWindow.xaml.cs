/*
 * A window listing a group instance's members, one of them picked, beside a preview of the group's
 * Revit element. The constructor keeps the model manager and the group, and builds a view model
 * tied to the property pane's view model. On Loaded, the element is looked up by the group's RvtId
 * in the active model's document. The view model is initialized with the members and the picked
 * member before it becomes the DataContext. List selection goes through the view model, and its
 * pick is copied back to SelectedInstance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Commands;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels
{
    /// <summary>
    /// A group's (二级分组) members, one picked, with a preview of the group's element.
    /// </summary>
    public partial class CombinationComponentShowWindow : Window
    {
        private readonly IRevitModelManager _revitModelManager;
        private readonly GroupInstance _groupInstance;
        private readonly CombinationComponentShowViewModel _viewModel;

        public CombinationComponentShowWindow(IRevitModelManager revitModelManager, GroupInstance groupInstance, PropertyCheckedPaneViewModel propertyCheckedPaneViewModel)
        {
            InitializeComponent();
            _revitModelManager = revitModelManager;
            _groupInstance = groupInstance;
            _viewModel = new CombinationComponentShowViewModel { PropertyCheckedPaneViewModel = propertyCheckedPaneViewModel };
            // OnLoaded reads IncomingDisplayerInstances and SelectedInstance, so callers must set
            // them before the window loads; a null member list is passed on as an empty one.
            Loaded += OnLoaded;
            Closed += (sender, e) => _viewModel.Clear();
        }

        /// <summary>
        /// The members shown.
        /// </summary>
        public IList<DisplayerInstance> IncomingDisplayerInstances { get; set; }

        /// <summary>
        /// The member picked.
        /// </summary>
        public DisplayerInstance SelectedInstance { get; set; }

        /// <summary>
        /// The members ticked; null when none.
        /// </summary>
        public IList<DisplayerInstance> CheckedInstances { get; set; }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var model = _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel;
            // A ModelDoc of any other type leaves the document, and so the element, null;
            // Initialize then gets nulls.
            var document = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            var element = document == null || _groupInstance == null ? null : document.GetElement(_groupInstance.RvtId);
            _viewModel.Initialize(document == null ? null : document.RvtDocument, element,
                IncomingDisplayerInstances ?? new List<DisplayerInstance>(), SelectedInstance);
            DataContext = _viewModel;
        }

        private void PreviewHost_OnLoaded(object sender, RoutedEventArgs e)
        {
            var host = (ContentControl)sender;
            host.Content = new PreviewPlaceControl(this);
            // Without a resolved element the preview control is still placed, but its load command
            // never runs.
            if (_viewModel.Element != null)
            {
                _viewModel.CommandLoaded.Execute(host);
            }
        }

        private void MemberList_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_viewModel.CommandSelectedChanged == null)
            {
                return;
            }
            // The index goes in before the command runs and SelectedInstance is read after it, so
            // the window reports the command's pick.
            _viewModel.SelectedIndex = MemberList.SelectedIndex;
            _viewModel.CommandSelectedChanged.Execute();
            SelectedInstance = _viewModel.SelectedInstance;
        }
    }
}
