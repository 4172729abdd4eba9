using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Common.RevitUtilities;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.RAC.Impl.DataManager.ComponentManager;
using BriraLin.RAC.ModelCheck.Impl;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.ModelCheck.Tests
{
    /// <summary>
    /// The model check on one storey of walls: the check rows come from the config's check items, the components from
    /// the ticked storey and wall type, the findings from the rule the item's code names (as the window runs them).
    /// </summary>
    public class ModelCheckTests : IDisposable
    {
        private const string Model = @"<model title='Check' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0' mark='W1'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='3000,0' end='9000,0' mark='W2'/>
  <wall id='W3' type='WT' level='L1' topLevel='L2' start='0,0' end='0,4000' mark='W3'/>
  <wall id='W4' type='WT' level='L1' baseOffset='500' topLevel='L2' start='0,8000' end='6000,8000' mark='W4'/>
  <wall id='W5' type='WT' level='L1' height='3600' start='0,12000' end='6000,12000' mark='W5'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Mock<IModelCheckDataManager> checkItems = new Mock<IModelCheckDataManager>();
        private readonly List<ModelCheckData> items = new List<ModelCheckData>();
        private readonly IModelCheckerFactory factory;
        private readonly List<ModelInstance> walls;
        private readonly Layer storey;
        private readonly ModelDefine wallType;

        public ModelCheckTests()
        {
            File.WriteAllText(path, Model);
            var document = new BriraLin.RvtWrapper.ApplicationServices.Application(new Autodesk.Revit.ApplicationServices.Application()).OpenDocumentFile(path);
            var level = document.GetAllElements().OfType<ILevel>().Single(l => l.Name == "1F");
            var upper = document.GetAllElements().OfType<ILevel>().Single(l => l.Name == "2F");
            storey = new Layer { Id = Guid.NewGuid(), RvtId = level.Id.IntegerValue.ToString(), Name = "1F" };
            var layers = new List<Layer> { storey, new Layer { Id = Guid.NewGuid(), RvtId = upper.Id.IntegerValue.ToString(), Name = "2F" } };

            var layerManager = new Mock<IProjLayerManager>();
            layerManager.Setup(m => m.Layers).Returns(layers);
            layerManager.Setup(m => m.GetLayer(It.IsAny<Guid>())).Returns((Guid id) => layers.FirstOrDefault(l => l.Id == id));
            var revitModel = new Mock<IRevitModel>();
            revitModel.Setup(m => m.ModelDoc).Returns(document);
            revitModel.Setup(m => m.ProjLayerMgr).Returns(layerManager.Object);
            var components = new ModelComponentManager(revitModel.Object);
            revitModel.Setup(m => m.ModelComponentManager).Returns(components);
            var manager = new Mock<IRevitModelManager>();
            manager.Setup(m => m.ActiveRevitModel).Returns(revitModel.Object);
            manager.Setup(m => m.Document).Returns(document);
            manager.Setup(m => m.GetRevitModel(It.IsAny<IDocument>())).Returns(revitModel.Object);
            var groups = new Mock<IComponentGroupManager>();
            groups.Setup(m => m.GetComponent(ComponentType.Qiang)).Returns(new ComponentClass { TypeId = ComponentType.Qiang, GroupId = ComponentGroupID.Group_Qiang, Name = "墙" });

            // The storey's walls are Qiang components of one define, in the order of the model (W1 ... W5).
            wallType = components.CreateComponentDefine("墙 200", storey.Id, ComponentType.Qiang);
            components.AddComponentDefine(wallType);
            walls = document.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue)
                .Select(w => components.CreateComponentInstance(w.UniqueId, wallType)).ToList();
            walls.ForEach(components.AddComponentInstance);

            // The rules (011), the intersection search (003) and the wrappers' services (020) by MEF, as the add-in
            // composes them; 020 also holds ribbon types that name WPF, which Mono cannot load.
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(BaseImport).Assembly),
                new TypeCatalog(typeof(IIntersect).Assembly.GetType("BriraLin.RAC.Common.RevitUtilities.Intersect"),
                    typeof(BriraLin.RvtWrapper.Utilities.UnitUtils), typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities),
                    typeof(BriraLin.RvtWrapper.Utilities.BooleanOperationsUtils), typeof(BriraLin.RvtWrapper.Utilities.SolidUtils),
                    typeof(BriraLin.RvtWrapper.DB.WallUtils), wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication")));
            var container = new CompositionContainer(catalog);
            container.ComposeExportedValue(manager.Object);
            container.ComposeExportedValue(groups.Object);
            MefContainer.Container = container;
            factory = container.GetExportedValue<IModelCheckerFactory>();

            HandleLayerTypeCollection.StoreRelationShip(components);
            checkItems.Setup(m => m.ModelCheckDatas).Returns(items);
        }

        public void Dispose() => File.Delete(path);

        /// <summary>
        /// The rows the window makes of the config's check items, the one of the code ticked, and its findings on the
        /// walls of the ticked storey and type.
        /// </summary>
        private IList<IrregularInformation> Check(string code, string name, double accuracy)
        {
            items.Add(new ModelCheckData { CheckItem = name, Code = code, Category = "几何", IsChecked = true, Enable = true, Accuracy = accuracy });
            var row = new CheckItemDataCreator(checkItems.Object).CreateCheckItems().Single(r => r.Code == code);
            Assert.True(row.IsShow);
            var instances = HandleLayerTypeCollection.GetModelInstance(new List<Layer> { storey }, new List<ComponentDefine> { wallType });
            Assert.Equal(walls.Count, instances.Count);
            return HandleLayerTypeCollection.Check(factory, row.Name, row, instances, (index, count, instance) => { });
        }

        private ModelInstance Wall(string mark) => walls[int.Parse(mark.Substring(1)) - 1];

        [Fact]
        public void TwoOverlappingWallsAreReportedOnceAndWallsMeetingAtACornerAreNot()
        {
            var found = Check(NameRuleValue.Overlap, "构件重叠", 10);

            var overlap = Assert.Single(found);
            Assert.Equal(new[] { Wall("W1"), Wall("W2") }, new[] { overlap.ModelInstance, overlap.OtherComponents.Single() }.OrderBy(w => walls.IndexOf(w)));
            Assert.Contains("重叠3000mm", overlap.Message);
        }

        [Fact]
        public void AWallOffItsStoreysLevelAndAWallAboveTheNextStoreyAreReported()
        {
            var found = Check(NameRuleValue.WallHeight, "墙高", 10);

            Assert.Equal(new[] { Wall("W4"), Wall("W5") }, found.Select(f => f.ModelInstance).OrderBy(w => walls.IndexOf(w)));
            Assert.Contains("500mm", found.First(f => f.ModelInstance == Wall("W4")).Message);
            Assert.Contains("600mm", found.First(f => f.ModelInstance == Wall("W5")).Message);
        }

        [Fact]
        public void ACheckItemWhoseCodeHasNoRuleFindsNothing()
        {
            Assert.Empty(Check("XX", "未知", 0));
        }
    }
}
