using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    /// <summary>
    /// What a node of the choice-set tree needs of its pane: the tree's roots, and the name being given
    /// (a folder or set being made, a node being renamed).
    /// </summary>
    public class ChoiceSetPaneViewModelContext
    {
        public ObservableCollection<ChoiceSetTreeViewModelData> ChoiceSetTreeViewModelDatas { get; set; }

        public static string CreatFolderName { get; set; }

        public static bool IsCreate { get; set; }

        public static string CreatChoiceSetName { get; set; }

        public static bool IsRename { get; set; }

        public static string Rename { get; set; }
    }
}
