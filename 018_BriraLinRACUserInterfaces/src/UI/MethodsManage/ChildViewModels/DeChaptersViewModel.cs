/*
 * Wraps a quota item list view model supplied by MEF and passes its double-click event through, so
 * a window can subscribe without reaching into the list. MEF creates a new instance for each
 * import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeChaptersViewModel:NotificationObject
    {
        /// <summary>
        /// Set by the MEF property import after construction. Until then it is null.
        /// </summary>
        DeItemsViewModel deItemsViewModel;
        [Import]
        public DeItemsViewModel DeItemsViewModel
        {
            get { return deItemsViewModel; }
            set { deItemsViewModel = value; }
        }

        /// <summary>
        /// A quota item double-clicked in the quota list.
        /// </summary>
        public event System.Action<DeItemViewModel> DeUserIntentionDoubleClick
        {
            // Handlers are attached straight to the list's own event, so subscribing before the
            // import has filled DeItemsViewModel throws a NullReferenceException.
            add { DeItemsViewModel.DeUserDoubleClickEvent += value; }
            remove { DeItemsViewModel.DeUserDoubleClickEvent -= value; }
        }

        public void SetQdDeDataManager(BriraLin.RAC.UserInterfaces.UI.MethodCommon.QdDeViewModelDataManager QdDeDataManager)
        {
        }
    }
}
