/*
 * Holds the list of items for a method being saved, and tells the bound view when that list is
 * replaced.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail
{
    /// <summary>
    /// The items (子项) of a method being saved.
    /// </summary>
    public class ItemDetailViewModel : NotificationObject
    {
        /// <summary>
        /// Starts as an empty list rather than null, so readers can enumerate Items before anything
        /// assigns it.
        /// </summary>
        private IList<PieceItemViewModel> _items = new List<PieceItemViewModel>();

        public IList<PieceItemViewModel> Items
        {
            get { return _items; }
            // Only a new list raises the change; items added to the current IList notify nothing.
            set
            {
                _items = value;
                RaisePropertyChanged("Items");
            }
        }
    }
}
