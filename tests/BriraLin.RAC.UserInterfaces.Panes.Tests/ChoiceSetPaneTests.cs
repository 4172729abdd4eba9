/*
 * Round-trips a choice-set tree through the project's choice sets: a folder added as a root and a
 * set of the walls added under it are loaded back, renamed and deleted. Load rebuilds the tree
 * from model.ChoiceSets, so each check reads what the view-model calls wrote rather than the nodes
 * built in the test.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Panes.Tests
{
    /// <summary>
    /// The choice-set pane's tree (选择集) kept in the project's choice sets, as its view model adds, renames
    /// and deletes nodes.
    /// </summary>
    public class ChoiceSetPaneTests : System.IDisposable
    {
        private readonly PaneModel model = new PaneModel();

        public void Dispose() => model.Dispose();

        /// <summary>
        /// Each node gets its own empty Items collection so that children can be added under it.
        /// </summary>
        private static ChoiceSetTreeViewModelData Node(string name, bool isFolder) => new ChoiceSetTreeViewModelData
        {
            Name = name,
            IsFolder = isFolder,
            Items = new ObservableCollection<SelectableTreeNode>()
        };

        [Fact]
        public void ASetAddedUnderAFolderIsReadBackUnderItUntilDeleted()
        {
            var walls = model.Components.GetComponentInstances(BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qiang).Select(i => i.UniqueId).ToList();
            var folder = Node("一层", true);
            ChoiceSetTreeViewModelData.AddRoot(folder);
            var set = Node("墙", false);
            set.SelectedModelInstanceIds = walls;
            folder.AddToRevit(set);

            var tree = ChoiceSetTreeViewModelData.Load(model.ChoiceSets);
            var readFolder = tree.Single();
            var readSet = (ChoiceSetTreeViewModelData)readFolder.Items.Single();
            Assert.Equal("一层", readFolder.Name);
            Assert.True(readFolder.IsFolder);
            Assert.Equal("墙", readSet.Name);
            // FullPath joins the folder and set names with a backslash.
            Assert.Equal(@"一层\墙", readSet.FullPath);
            Assert.Equal(walls, readSet.SelectedModelInstanceIds);

            readSet.Name = "外墙";
            readSet.UpdateChoiceSetTreeViewModelData();
            Assert.Equal(@"一层\外墙", model.ChoiceSets.ChoiceSetDatas.Single(d => !d.IsFolder).FullPath);

            // Deleting the folder with a null argument also removes the set under it, leaving no
            // choice-set data at all.
            readFolder.DeleteNodeFromRevitModel(null);
            Assert.Empty(model.ChoiceSets.ChoiceSetDatas);
        }
    }
}
