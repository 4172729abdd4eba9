using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.De;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// The item base the quota picker lists (Fj: the rule database in use): its quota items, and its
    /// name.
    /// </summary>
    public class FjItemController
    {
        private static readonly FjItemController instance = new FjItemController();

        public static FjItemController GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The quota items of the rule database in use (those of the quota chapter set, else the quota
        /// items the bill chapter set holds), one row each; none while no rule database is in use.
        /// </summary>
        public List<DeItemViewModel> GetAllFjProItemData()
        {
            var data = new QdDeViewModelDataManager();
            var items = data.GetItems<ItemDe>(ChapterItemType.De);
            if (!items.Any())
            {
                items = data.GetItems<ItemDe>(ChapterItemType.Qd);
            }
            return items.Select(item => new DeItemViewModel(item)).ToList();
        }

        /// <summary>
        /// The name of the rule database in use (null while none is).
        /// </summary>
        public string GetCurrentFjDbName()
        {
            return new QdDeViewModelDataManager().DbName;
        }
    }

    /// <summary>
    /// The index panel of the item base's screens (OwnerShip.Ma, Sys, Glf): which one is showing. This
    /// product shows none of them (null).
    /// </summary>
    public class PnlIndexCompleteViewModel
    {
        private static readonly PnlIndexCompleteViewModel instance = new PnlIndexCompleteViewModel();

        public static PnlIndexCompleteViewModel Instance
        {
            get { return instance; }
        }

        public string CurrentSelectedItemName { get; set; }
    }

    /// <summary>
    /// The keys of the pickers' messages in the add-in's string resources.
    /// </summary>
    public static class LanguageKeyCollection
    {
        public const string stringSelectFjDb = "stringSelectFjDb";
        public const string stringInvalidFjReference = "stringInvalidFjReference";

        public static System.Resources.ResourceManager ResourceManager
        {
            get { return Properties.Resources.ResourceManager; }
        }
    }
}
