/*
 * Tests the component method window against a fixture project: each test builds the window over
 * some components, selects a method node under a component type, saves, and then reads the
 * project's bill or quota method managers to check what was written. xUnit creates a new class
 * instance for each fact, so every test starts from the same two walls, one column and own
 * templates, and Dispose releases the fixture afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsForInstances;
using BriraLin.RAC.UserInterfaces.UI.MethodsForInstances.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The component method window's job: the selected components grouped by type with the methods their type can be
    /// given; the method picked becomes each component's own method in the project model.
    /// </summary>
    public class MethodsForComponentsTests : System.IDisposable
    {
        /// <summary>
        /// One fixture per test instance, so whatever Save writes in one fact never reaches
        /// another.
        /// </summary>
        private readonly ProjectMethods project = new ProjectMethods();

        public void Dispose()
        {
            project.Dispose();
        }

        /// <summary>
        /// Looks up the type node by its component type name in the window's preview tree, then the
        /// method node under it by name. Single throws when either is missing or repeated, so a
        /// wrong grouping fails the test here rather than at Save.
        /// </summary>
        private static MethodSetViewModel MethodNode(AddInsMethodsViewModel window, string type, string method)
        {
            var typeNode = window.PreviewTreeDatas.OfType<ComponentTypeNode>().Single(n => n.ComponentTypeName == type);
            return typeNode.Children.OfType<MethodSetViewModel>().Single(n => n.Name == method);
        }

        [Fact]
        public void TheWallMethodPickedBecomesEachWallsBillMethod()
        {
            var walls = project.Walls;
            var window = new AddInsMethodsViewModel();
            window.Initialize(walls);

            // The node is selected through the same command the tree's selection change uses, and
            // Save is called only after that.
            window.SelectedTreeNodeChangedCommand.Execute(MethodNode(window, "墙", "砌体墙"));
            window.Save();

            foreach (var wall in walls)
            {
                // false asks for the component's own method instance; the column test reads the
                // automatic one with true.
                MethodInstance method = project.BillMethods.GetMethodInstance(wall.Guid, false);
                var bill = Assert.IsType<MethodItemQd>(method.GetCurrentMethodItems().Single());
                Assert.Equal(new[] { "010401003", "实心砖墙", "m3", "TJ" }, new[] { bill.NumberText, bill.Name, bill.Unit, bill.Expression });
                Assert.Equal(new[] { "A3-1", "A3-2" }, bill.DeItems.Select(d => d.NumberText));
                Assert.Equal("砖品种", bill.Features.Values.Single().Feature);
                Assert.Same(project.WallMethod, wall.MethodAssignment.MethodSet);
            }
            // Picking a bill method must leave the quota manager with no own instances at all.
            Assert.Empty(project.QuotaMethods.GetAllMethodInstance(false));
        }

        [Fact]
        public void AQuotaMethodReplacesTheColumnsOwnQuotaMethodAndLeavesItsAutomaticOne()
        {
            var column = project.Column;
            // The column starts with both an own (false) and an automatic (true) quota method, so
            // the test can show that Save replaces only the own one.
            project.QuotaMethods.AddMethodInstance(new MethodInstance { InstanceGuid = column.Guid }, false);
            var automatic = new MethodInstance { InstanceGuid = column.Guid, IsAuto = true };
            project.QuotaMethods.AddMethodInstance(automatic, true);
            var window = new AddInsMethodsViewModel();
            window.Initialize(new List<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> { column });

            window.SelectedTreeNodeChangedCommand.Execute(MethodNode(window, "柱", "矩形柱"));
            window.Save();

            var own = project.QuotaMethods.GetMethodInstance(column.Guid, false);
            Assert.Equal("A4-5", Assert.IsType<MethodItemDe>(own.GetCurrentMethodItems().Single()).NumberText);
            // Assert.Same checks the very object added before Save, not an equal copy, so the
            // automatic instance is left in place.
            Assert.Same(automatic, project.QuotaMethods.GetMethodInstance(column.Guid, true));
        }
    }
}
