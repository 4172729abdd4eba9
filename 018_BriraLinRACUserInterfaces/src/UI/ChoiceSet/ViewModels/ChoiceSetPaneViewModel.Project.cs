using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    /// <summary>
    /// The choice-set pane over the project's choice sets.
    /// </summary>
    public partial class ChoiceSetPaneViewModel
    {
        private readonly ChoiceSetTreeViewViewModel _choiceSetTreeViewViewModel = new ChoiceSetTreeViewViewModel();
        private bool _isOperationValid = true;

        /// <summary>
        /// Whether a rename is under way (the name is checked against the node's siblings).
        /// </summary>
        public bool IsBack { get; set; }

        /// <summary>
        /// Whether the pane takes edits (the pane is greyed out while a command runs).
        /// </summary>
        public bool IsOperationValid
        {
            get { return _isOperationValid; }
            set
            {
                _isOperationValid = value;
                RaisePropertyChanged("IsOperationValid");
            }
        }

        /// <summary>
        /// The tree as its view lays it out.
        /// </summary>
        public ChoiceSetTreeViewViewModel ChoiceSetTreeViewViewModel
        {
            get { return _choiceSetTreeViewViewModel; }
        }

        /// <summary>
        /// The styles of the pane's grid, by name.
        /// </summary>
        public IDictionary<string, Style> Tables { get; private set; } = new Dictionary<string, Style>();

        private void KeepStyles(ResourceDictionary resources)
        {
            Tables = resources == null ? new Dictionary<string, Style>()
                : resources.Keys.OfType<string>().Where(k => resources[k] is Style).ToDictionary(k => k, k => (Style)resources[k]);
        }

        /// <summary>
        /// The name is taken: the user is told (the message of the edit).
        /// </summary>
        private void IsShowMessage(ChoiceSetEditEnum choiceSetEditEnum)
        {
            MessageService.MessageServiceInstance.ShowMessageBox(GetValueValue(choiceSetEditEnum));
        }

        /// <summary>
        /// A new folder joins the project's choice sets: under the selected node, else as a root.
        /// </summary>
        private void KeepFolder(ChoiceSetTreeViewModelData folder)
        {
            if (SelectedNode != null)
            {
                SelectedNode.AddToRevit(folder);
            }
            else
            {
                ChoiceSetTreeViewModelData.AddRoot(folder);
            }
        }

        /// <summary>
        /// The folders and sets among the nodes.
        /// </summary>
        private ObservableCollection<ChoiceSetTreeViewModelData> GetChoiceSetTreeViewModelDatas(IEnumerable<SelectableTreeNode> items)
        {
            return new ObservableCollection<ChoiceSetTreeViewModelData>((items ?? Enumerable.Empty<SelectableTreeNode>()).OfType<ChoiceSetTreeViewModelData>());
        }

        /// <summary>
        /// The components the pane's selection holds; none without a selection.
        /// </summary>
        public IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> SelectedComponentsOfSelection()
        {
            return SelectionManager == null ? new List<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>() : SelectionManager.Selection.SelectedComponents;
        }

        /// <summary>
        /// The tree shows the active project's choice sets.
        /// </summary>
        public void LoadChoiceSets()
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            ChoiceSetTreeViewModelDatas = ChoiceSetTreeViewModelData.Load(model == null ? null : model.ChoiceSetDataManager);
            ChoiceSetTreeViewViewModel.RootChoiceSetTreeNode = ChoiceSetTreeViewModelDatas.FirstOrDefault();
            SelectedNode = null;
            RaisePropertyChanged("ChoiceSetTreeViewModelDatas");
        }
    }
}
