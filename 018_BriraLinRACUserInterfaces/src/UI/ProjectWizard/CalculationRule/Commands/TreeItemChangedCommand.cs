using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Shows the rows of the tree node chosen and takes its component as the current one.
    /// </summary>
    public class TreeItemChangedCommand : OutputCommandBase
    {
        public TreeItemChangedCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            var node = parameter as ProjectOutputTreeNode;
            if (node == null) return;
            ViewModel.CurrentComponent = ViewModel.GetCurrentComponent(node);
            ViewModel.SelectedNode = node;
        }
    }
}
