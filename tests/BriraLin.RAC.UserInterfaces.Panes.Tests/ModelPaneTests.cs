/*
 * Builds the model pane's view model by hand over a PaneModel project, sets its imports and its
 * non-public show event, then initializes it against the host application. The tests read the tree
 * it builds (storeys, then component types, then components), select a component through it, and
 * list hidden categories through ShowHideInfo. UIHost is reset before and after each test so that
 * host state from one test does not carry into another.
 */
using System.Linq;
using System.Reflection;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ExternalEvents;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Panes.Tests
{
    /// <summary>
    /// The model pane (构件显示) as the start sets it up: its view model with its imports (set here: MEF reads the
    /// type's WPF members, which don't load under Mono), initialized with the host application.
    /// </summary>
    public class ModelPaneTests : System.IDisposable
    {
        private readonly PaneModel model = new PaneModel();
        private readonly ModelPaneViewModel viewModel;

        public ModelPaneTests()
        {
            UIHost.Reset();
            viewModel = new ModelPaneViewModel(model.Groups)
            {
                RevitModelManager = model.Manager,
                RevitMappingManager = model.Container.GetExportedValue<IRevitMappingManager>()
            };
            // The event property is non-public, so it is set by reflection. Initialize runs after
            // this step and after both imports are in place.
            typeof(ModelPaneViewModel).GetProperty("ComponentShowExtEvent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(viewModel, new ComponentShowEvent());
            viewModel.Initialize(new UIControlledApplication(model.Application));
        }

        public void Dispose()
        {
            model.Dispose();
            UIHost.Reset();
        }

        [Fact]
        public void TheTreeListsTheMappedComponentsByLayerAndType()
        {
            var tree = viewModel.ModelTreeManager.TreeItems;

            Assert.Equal(new[] { "1F", "2F" }, tree.Select(n => n.Name));
            // Types in the order of the component types (板 before 墙), components by name.
            Assert.Equal(new[] { "板", "墙" }, tree[0].Children.Select(n => n.Name));
            // The second type node of 1F, 墙, holds two walls, each with a name that starts with Q1
            // [.
            Assert.Equal(2, tree[0].Children[1].Children.Count);
            Assert.All(tree[0].Children[1].Children.Cast<ModelTreeNode>(), n => Assert.StartsWith("Q1 [", n.Name));
            Assert.Equal(new[] { "墙" }, tree[1].Children.Select(n => n.Name));
            // Three walls and the slab; the column maps to no component.
            Assert.Equal(4, tree.SelectMany(n => n.Leaves()).Count());
            Assert.All(tree, n => Assert.True(n.IsChecked));
        }

        [Fact]
        public void APickedComponentIsSelectedAndShownInRevit()
        {
            var host = new UIApplication(model.Application);
            // 板 sorts first, so TreeItems[0].Children[0] is the slab type of 1F, which holds the
            // single slab.
            var slab = viewModel.ModelTreeManager.TreeItems[0].Children[0].Children.Cast<ModelTreeNode>().Single();

            // The selection reaches Revit only after UIHost.DoIdle runs the host's idle step, so
            // the check on the selection must come after it.
            viewModel.SelectChangedEventHandler(slab);
            UIHost.DoIdle();

            var selected = host.ActiveUIDocument.Selection.GetElementIds().Single();
            Assert.Equal(slab.Element.UniqueId, model.RevitDocument.GetElement(selected).UniqueId);
        }

        [Fact]
        public void ASelectedIdWhoseElementIsGoneIsPassedOverWhenTheHiddenCategoriesAreListed()
        {
            var document = model.RevitDocument;
            var wall = new Autodesk.Revit.DB.FilteredElementCollector(document).OfClass(typeof(Autodesk.Revit.DB.Wall)).FirstElement();
            var info = new BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper.ShowHideInfo(document, document.ActiveView);
            var collection = new BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.OperateCollection();

            // A second id is passed along with the wall's id; the test checks only that the wall's
            // category reaches the collection's value.
            info.AddElements(new[] { wall.Id, new Autodesk.Revit.DB.ElementId(987654) }, null);
            info.FillOperateCollection(collection);

            Assert.Contains(wall.Category.Name, collection.OperateValue);
        }
    }
}
