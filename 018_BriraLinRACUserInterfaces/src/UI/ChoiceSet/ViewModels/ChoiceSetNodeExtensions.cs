using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    public static class ChoiceSetNodeExtensions
    {
        /// <summary>
        /// The folder of the name being made exists already: it is selected instead.
        /// </summary>
        public static void ExsitCreatFolder(this SelectableTreeNode node)
        {
            node.IsSelected = true;
        }

        /// <summary>
        /// The set of the name being made exists already: it is selected instead.
        /// </summary>
        public static void ExsitCreatChoiceSet(this SelectableTreeNode node)
        {
            node.IsSelected = true;
        }
    }
}
