using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views
{
    /// <summary>
    /// The choice-set pane's list of the selected components.
    /// </summary>
    public partial class ChoiceSetPane
    {
        /// <summary>
        /// Set when the pane's view was activated (its selection manager was replaced).
        /// </summary>
        public int viewActivated;

        /// <summary>
        /// The components selected (the grid's rows when no set is shown).
        /// </summary>
        public IList<ElementItem> ElementItems { get; private set; } = new List<ElementItem>();

        /// <summary>
        /// The open project documents.
        /// </summary>
        public IList<Document> Documents
        {
            get
            {
                var container = MefContainer.Container;
                var manager = container == null ? null : container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? new List<Document>()
                    : manager.RevitModels.Where(m => m != null).Select(m => m.ModelDoc as BriraLin.RvtWrapper.DB.Document)
                        .Where(d => d != null && d.RvtDocument.IsValidObject).Select(d => d.RvtDocument).ToList();
            }
        }

        /// <summary>
        /// The selection changed: the list follows it.
        /// </summary>
        public void Selected(object sender, EventArgs e)
        {
            UpdataComponentData();
        }

        /// <summary>
        /// The list becomes the components selected now.
        /// </summary>
        public void UpdataComponentData()
        {
            var selection = ChoiceSetPaneViewModel == null ? null : ChoiceSetPaneViewModel.SelectedComponentsOfSelection();
            ElementItems = (selection ?? new List<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance>()).Select(i => new ElementItem(i)).ToList();
            if (ChoiceSetPaneViewModel != null && ChoiceSetPaneViewModel.SelectedNode == null)
            {
                ElementItemsGrid.ItemsSource = ElementItems;
            }
        }

        private void ChoiceSetTreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ChoiceSetPaneViewModel != null)
            {
                ChoiceSetPaneViewModel.SelectedNode = e.NewValue as ChoiceSetTreeViewModelData;
            }
        }
    }
}
