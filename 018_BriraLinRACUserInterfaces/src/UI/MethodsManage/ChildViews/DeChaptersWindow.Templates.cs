using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews
{
    public partial class DeChaptersWindow
    {
        private readonly List<DeItemViewModel> selectedItems = new List<DeItemViewModel>();

        /// <summary>
        /// The quota items picked (double-clicked) in the window since it was shown.
        /// </summary>
        public IList<DeItemViewModel> SelectedItems
        {
            get { return selectedItems; }
        }

        /// <summary>
        /// Whether the window's quota items are for parts (those picked are removed from the templates' part items).
        /// </summary>
        public bool IsForPart { get; set; } = true;

        /// <summary>
        /// The templates the window lists.
        /// </summary>
        public VolumeTreeRoot Root { get; } = new VolumeTreeRoot();

        public void LoadMethodViewModel(ObservableCollection<IVolumeViewModel> templates)
        {
            Root.Children.Clear();
            foreach (var template in templates)
                Root.Children.Add(template);
        }
    }
}
