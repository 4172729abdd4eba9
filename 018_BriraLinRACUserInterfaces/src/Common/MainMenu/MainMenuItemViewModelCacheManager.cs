namespace BriraLin.RAC.Common.Common
{
    /// <summary>
    /// An item of the main menu: the project (or item base) it opens, by its id.
    /// </summary>
    public class MainMenuItemViewModel
    {
        public int pro_id { get; set; }
    }

    /// <summary>
    /// The main menu's items kept for the session: the project's item, once the menu has one.
    /// </summary>
    public class MainMenuItemViewModelCacheManager
    {
        private static readonly MainMenuItemViewModelCacheManager instance = new MainMenuItemViewModelCacheManager();

        public static MainMenuItemViewModelCacheManager GetInstance()
        {
            return instance;
        }

        public MainMenuItemViewModel ProjectMainMenuItemViewModel { get; set; }
    }
}
