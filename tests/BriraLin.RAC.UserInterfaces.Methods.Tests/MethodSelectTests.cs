/*
 * Drives the method select window's DataProvider without the window. The test adds a second wall
 * template 混凝土墙 and reloads templates. It registers the 墙 template mapping as the instance list,
 * moves 砌体墙 to the top, builds a ComponentTypeMethodMapping in the listed order and saves. The
 * asserts read the project's own Qiang templates and the bill item behind the first one.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.MethodViewMgrImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The method select window's job through its data provider: a component type's methods listed from where the
    /// method screens keep them (the project's own), reordered, and confirmed, kept as the project's own bill methods
    /// of the type (copies with their items).
    /// </summary>
    public class MethodSelectTests : System.IDisposable
    {
        private readonly ProjectMethods project = new ProjectMethods();

        public void Dispose()
        {
            project.Dispose();
        }

        [Fact]
        public void TheWallMethodsConfirmedBecomeTheProjectsOwnInTheirNewOrder()
        {
            var item = new QdMethodQdItem { NumberText = "010504001", Name = "直形墙", Unit = "m3", Expression = "TJ" };
            project.Own.AddQdMethodQdItem(item);
            project.Own.AddQdMethodTemplate(new QdMethodTemplate { Id = 2, Name = "混凝土墙", ComponentName = "墙", Ids = new List<int> { item.MethodItemId } });
            var provider = new DataProvider(project.AddIn.Get<IRevitModelManager>(), project.AddIn.Get<ICalDbDataManager>(), project.AddIn.Get<IComponentGroupManager>(), new QdMethodViewMgr());

            provider.ReLoadMethodTemplates();
            // This template list keeps its order, 混凝土墙 then 砌体墙; the instance list made from it is
            // the one reordered.
            var walls = provider.GetTemplateMappings<IMethodTemplateView>()["墙"];
            provider.AddInstanceMapping("墙", walls);
            provider.MoveMethodInstanceTop(walls.Single(v => v.Name == "砌体墙"));
            var listed = provider.GetAllMethodInstances("墙");
            // The mapping is built from the listed instances in their new order, and the saved
            // templates follow that order.
            provider.GetComponentTypeMethodMappings().Add(new ComponentTypeMethodMapping("墙", listed.Select(v => v.ToMethodTemplate()).ToArray()));
            provider.SaveMethodInstances();

            Assert.Equal(new[] { "混凝土墙", "砌体墙" }, walls.Select(v => v.Name));
            Assert.Equal(new[] { "砌体墙", "混凝土墙" }, listed.Select(v => v.Name));
            var own = project.Own.GetQdMethodTemplate(ComponentType.Qiang);
            Assert.Equal(new[] { "砌体墙", "混凝土墙" }, own.Select(t => t.Name));
            // The saved 砌体墙 refers to a bill item numbered 010401003 that carries the two quota
            // items and the feature.
            var wallItem = own[0].Ids.Single();
            Assert.Equal("010401003", project.Own.GetQdMethodQdItem(wallItem).NumberText);
            Assert.Equal(new[] { "A3-1", "A3-2" }, project.Own.GetQdMethodDeItem(wallItem).Select(d => d.NumberText));
            Assert.Equal("砖品种", project.Own.GetQdMethodFeature(wallItem).Single().Feature);
        }
    }
}
