using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeZyItemsViewModel : DeBaseViewModel
    {
        private ChapterItemType _itemChapterType;

        /// <summary>
        /// The component type and ownership are kept so that Refresh can reload without the caller
        /// passing them again.
        /// </summary>
        private ComponentType _currentComponentType;
        private string _currentOwnerShip;

        private string _currentSelectedOwnerShip;

        public void UpdateDeZy(ComponentType currentComponentType, string currentOwnerShip)
        {
            this.UpdateDeZyItems(ChapterItemType.Cl, currentComponentType, currentOwnerShip);
        }

        private void UpdateDeZyItems(ChapterItemType itemType,ComponentType currentComponentType, string currentOwnerShip, string currentSelectedOwnerShip = null)
        {
            this._itemChapterType = itemType;
            this._currentComponentType = currentComponentType;
            this._currentOwnerShip = currentOwnerShip;

            // The list is read again on every update: the quota items related to the component
            // type.
            this.FillDeZyData(this._currentComponentType);

            // The filter is cleared only when the selected ownership actually changes, so a
            // repeated Refresh with the same value keeps the current filter.
            if (currentSelectedOwnerShip != null && currentSelectedOwnerShip != this._currentSelectedOwnerShip)
            {
                this._currentSelectedOwnerShip = currentSelectedOwnerShip;

                this.SearchText = string.Empty;
            }
        }

        public void Refresh(ChapterItemType itemType, string currentSelectedOwnerShip)
        {
            // The stored ownership is passed as the ownership to load, and the new value
            // is passed as the selection to compare against.
            this.UpdateDeZyItems(itemType, this._currentComponentType, this._currentOwnerShip, currentSelectedOwnerShip);
        }

        public DeZyItemsViewModel()
        {
        }
    }
}
