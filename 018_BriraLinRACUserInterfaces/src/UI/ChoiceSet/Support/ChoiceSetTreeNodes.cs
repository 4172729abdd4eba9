using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.Common.Model
{
    /// <summary>
    /// Where a node of the choice-set tree is drawn (its box in the tree view) and the set it belongs to.
    /// </summary>
    public class ChoiceSetTreeNode
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// The unique id of the choice set the node shows.
        /// </summary>
        public string ChoiceSet_Assemble_Id { get; set; }
    }
}

namespace BriraLin.RAC.UserInterfaces.Modeling.ViewModels
{
    using BriraLin.RAC.UserInterfaces.Common.Model;

    /// <summary>
    /// A child of the choice-set tree's selected node, with its parent and the node it replaced last.
    /// </summary>
    public class ChoiceSetTreeViewModel
    {
        public ChoiceSetTreeViewModel ChoiceSetTreeParent { get; set; }

        public ChoiceSetTreeNode ChoiceSetTreeNode { get; set; }

        public ChoiceSetTreeNode LastChoiceSetTreeNode { get; set; }
    }
}

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    using BriraLin.RAC.UserInterfaces.Modeling.ViewModels;

    /// <summary>
    /// The choice-set tree as its view lays it out: its root item and the selected node's children.
    /// </summary>
    public class ChoiceSetTreeViewViewModel
    {
        public ChoiceSetTreeViewViewModel()
        {
            SelectedItemChildren = new ObservableCollection<ChoiceSetTreeViewModel>();
        }

        public object RootChoiceSetTreeNode { get; set; }

        public ObservableCollection<ChoiceSetTreeViewModel> SelectedItemChildren { get; private set; }
    }
}
