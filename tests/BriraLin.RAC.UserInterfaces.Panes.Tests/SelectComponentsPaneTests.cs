using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Panes.Tests
{
    /// <summary>
    /// The component selection pane (进度构件选择) composed by MEF over the project, as the start sets it up.
    /// </summary>
    public class SelectComponentsPaneTests : System.IDisposable
    {
        private readonly PaneModel model = new PaneModel(typeof(SelectComponentsPaneViewModel), typeof(SelectionManager));
        private readonly SelectComponentsPaneViewModel viewModel;

        public SelectComponentsPaneTests()
        {
            UIHost.Reset();
            viewModel = model.Container.GetExportedValue<SelectComponentsPaneViewModel>();
            viewModel.InitDatas(new UIControlledApplication(model.Application));
        }

        public void Dispose()
        {
            // The pane keeps the document it read (a static of the add-in): the next test's pane reads its own.
            BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.App.Document = null;
            model.Dispose();
            UIHost.Reset();
        }

        [Fact]
        public void CheckingACategorySelectsItsComponents()
        {
            viewModel.InitComponents();

            // Categories of the mapped elements, then the model file, then its components of the category.
            var walls = viewModel.ComponentViewModelDatas.Single(n => n.Name == model.RevitDocument.Settings.Categories.get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_Walls).Name);
            var file = (ComponentViewModelData)walls.SubNodes.Single();
            Assert.Equal("Panes", file.Name);
            Assert.Equal(3, file.SubNodes.Count);
            Assert.All(file.SubNodes.Cast<ComponentViewModelData>(), n => Assert.Equal(BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qiang, n.ComponentInstance.ComponentType));

            walls.IsChecked = true;
            viewModel.ResponseComponentTreeCheckedChangeCmd.Execute();

            var selection = model.Container.GetExportedValue<SelectionManager>();
            Assert.Equal(file.SubNodes.Cast<ComponentViewModelData>().Select(n => n.ComponentInstance), selection.SelectedComponents);
        }

        [Fact]
        public void SelectAllSelectsEveryComponentOfTheTree()
        {
            viewModel.InitComponents();

            viewModel.SelectAllComponentsCmd.Execute();

            // Categories, then model files, then their components: the walls and the slab, none checked before.
            var components = viewModel.ComponentViewModelDatas.SelectMany(c => c.SubNodes).SelectMany(f => f.SubNodes).Cast<ComponentViewModelData>().Select(n => n.ComponentInstance).ToList();
            Assert.Equal(4, components.Count);
            var selection = model.Container.GetExportedValue<SelectionManager>();
            Assert.Equal(components.OrderBy(c => c.UniqueId), selection.SelectedComponents.OrderBy(c => c.UniqueId));
        }

        [Fact]
        public void ReversingTwiceGivesBackTheFirstSelection()
        {
            viewModel.InitComponents();
            // One of the three walls: the others of its model file stay unchecked.
            var walls = viewModel.ComponentViewModelDatas.Single(n => n.Name == model.RevitDocument.Settings.Categories.get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_Walls).Name);
            var first = (ComponentViewModelData)walls.SubNodes.Single().SubNodes.First();
            first.IsChecked = true;
            viewModel.ResponseComponentTreeCheckedChangeCmd.Execute();
            var selection = model.Container.GetExportedValue<SelectionManager>();

            viewModel.ReverseComponentsCmd.Execute();
            Assert.DoesNotContain(first.ComponentInstance, selection.SelectedComponents);
            viewModel.ReverseComponentsCmd.Execute();

            // The first reverse unchecked the wall; the second checks it again and selects it.
            Assert.Equal(new[] { first.ComponentInstance }, selection.SelectedComponents);
        }
    }
}
