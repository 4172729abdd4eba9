using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Impl.DataManager.ComponentManager;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Modeling.Tests
{
    /// <summary>
    /// The model-mapping window's view model on a storey of two walls and a slab (a column stands on the second storey,
    /// which has no layer in the project).
    /// </summary>
    public class ModelMappingTests : IDisposable
    {
        private const string Model = @"<model title='Mapping' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/>
  <floor id='F1' type='FT' level='L1'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
  <wall id='W3' type='WT' level='L2' height='3000' start='0,0' end='0,4000'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly IDocument document;
        private readonly Mock<IRevitModel> revitModel = new Mock<IRevitModel>();
        private readonly Mock<IRevitModelManager> manager = new Mock<IRevitModelManager>();
        private readonly ModelMappingData mappingData = new ModelMappingData();
        private readonly Layer firstStorey;
        private readonly ModelMappingViewModel viewModel;

        public ModelMappingTests()
        {
            File.WriteAllText(path, Model);
            document = new BriraLin.RvtWrapper.ApplicationServices.Application(new Autodesk.Revit.ApplicationServices.Application()).OpenDocumentFile(path);
            var level = document.GetAllElements().OfType<ILevel>().Single(l => l.Name == "1F");
            firstStorey = new Layer { Id = Guid.NewGuid(), RvtId = level.Id.IntegerValue.ToString(), Name = "1F" };

            var layers = new Mock<IProjLayerManager>();
            layers.Setup(m => m.Layers).Returns(new List<Layer> { firstStorey });
            revitModel.Setup(m => m.ModelDoc).Returns(document);
            revitModel.Setup(m => m.ProjLayerMgr).Returns(layers.Object);
            revitModel.Setup(m => m.ModelMappingData).Returns(mappingData);
            revitModel.Setup(m => m.ModelComponentManager).Returns(new ModelComponentManager(revitModel.Object));
            manager.Setup(m => m.ActiveRevitModel).Returns(revitModel.Object);
            manager.Setup(m => m.Document).Returns(document);
            viewModel = new ModelMappingViewModel(manager.Object);
        }

        public void Dispose() => File.Delete(path);

        private static MappingItem Item(string category, ComponentType type, string elementName = null) => new MappingItem
        {
            SourceBuiltInCategoryName = category,
            SourceElementName = elementName,
            GclMatchItem = new ConstructItem { ComponentId = type, ItemName = type.ToString() }
        };

        [Fact]
        public void APlanMakesTheStoreysWallsAndSlabQiangAndBanComponents()
        {
            var plan = new MappingPlanItem { PlanName = "墙板" };
            plan.ComponentMappingRule.AllMappingItems.Add(Item("OST_Walls", ComponentType.Qiang));
            plan.ComponentMappingRule.AllMappingItems.Add(Item("OST_Floors", ComponentType.Ban));

            viewModel.Initialize();
            viewModel.SelectedPlan = plan;
            var created = viewModel.ApplyMapping();

            var components = revitModel.Object.ModelComponentManager;
            Assert.Equal(3, created.Count);
            Assert.Equal(2, components.GetComponentInstances(ComponentType.Qiang).Count);
            Assert.Single(components.GetComponentInstances(ComponentType.Ban));
            Assert.All(created, i => Assert.Equal(firstStorey.Id, i.ComponentDef.LayerId));
            Assert.Equal(new[] { "墙 200", "楼板 120" }, components.GetAllComponentDefines().Select(d => d.Name).OrderBy(n => n));
            var wall = document.GetAllElements().OfType<IWall>().First(w => w.LevelId.IntegerValue.ToString() == firstStorey.RvtId);
            Assert.Equal(ComponentType.Qiang, components.GetModelInstance(wall).ComponentDef.TypeId);
            // The plan becomes the project's rule; the rows are the project's mapping result.
            Assert.Equal(2, mappingData.ComponentMappingRule.AllMappingItems.Count);
            Assert.Contains(mappingData.ComponentMappingResult.ResultItems, r => r.ElementName == "墙 200" && r.IsSelected);
            // The panes' mapping manager gives exactly the mapped elements.
            Assert.Equal(created.Select(i => i.RvtId).OrderBy(id => id),
                new RevitMappingManager(manager.Object).GetRvtElements().Select(e => e.UniqueId).OrderBy(id => id));
        }

        [Fact]
        public void ATypeItemWinsOverItsCategoryAndMappedElementsAreNotMappedAgain()
        {
            mappingData.ComponentMappingRule.AllMappingItems.Add(Item("OST_Floors", ComponentType.Ban));
            mappingData.ComponentMappingRule.AllMappingItems.Add(Item("OST_Floors", ComponentType.YuZhiBan, "楼板 120"));

            viewModel.Initialize();
            Assert.Equal(ComponentType.YuZhiBan, viewModel.MappingItems.Single(r => r.ElementName == "楼板 120").MatchedConstructItem.ComponentId);
            Assert.False(viewModel.MappingItems.Single(r => r.ElementName == "墙 200").IsSelected);

            Assert.Single(viewModel.ApplyMapping());
            Assert.Empty(viewModel.ApplyMapping());
        }
    }
}
