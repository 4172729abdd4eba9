using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.DataManager.ChoiceSetManager;
using BriraLin.RAC.Impl.DataManager.ComponentManager;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RvtWrapper.Core.DB;
using Moq;

// The panes read the add-in's container (MefContainer.Container, one for the process): the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.UserInterfaces.Panes.Tests
{
    /// <summary>
    /// A project on a model of the Revit stand-in: two storeys (layers 1F and 2F), walls and a slab mapped to
    /// components; a column that no component maps. The container holds the project's managers as the add-in's
    /// container would, and the pane parts of the given types.
    /// </summary>
    public sealed class PaneModel : IDisposable
    {
        private const string Model = @"<model title='Panes' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/>
  <floor id='F1' type='FT' level='L1'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
  <wall id='W3' type='WT' level='L2' height='3000' start='0,0' end='0,4000'/>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='0,0'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public PaneModel(params Type[] parts)
        {
            File.WriteAllText(path, Model);
            Document = new BriraLin.RvtWrapper.ApplicationServices.Application(Application).OpenDocumentFile(path);
            First = new Layer { Id = Guid.NewGuid(), Name = "1F", Level = 0 };
            Second = new Layer { Id = Guid.NewGuid(), Name = "2F", Level = 3000 };
            var layers = new Mock<IProjLayerManager>();
            layers.Setup(m => m.Layers).Returns(new List<Layer> { Second, First });
            layers.Setup(m => m.GetLayer(It.IsAny<Guid>())).Returns((Guid id) => new[] { First, Second }.FirstOrDefault(l => l.Id == id));
            var revitModel = new Mock<IRevitModel>();
            revitModel.Setup(m => m.ModelDoc).Returns(Document);
            revitModel.Setup(m => m.ProjLayerMgr).Returns(layers.Object);
            Components = new ModelComponentManager(revitModel.Object);
            revitModel.Setup(m => m.ModelComponentManager).Returns(Components);
            revitModel.Setup(m => m.ChoiceSetDataManager).Returns(ChoiceSets);
            Manager.Setup(m => m.ActiveRevitModel).Returns(revitModel.Object);
            Manager.Setup(m => m.RevitModels).Returns(new List<IRevitModel> { revitModel.Object });
            Manager.Setup(m => m.Document).Returns(Document);
            Manager.Setup(m => m.GetRevitModel(It.IsAny<IDocument>())).Returns(revitModel.Object);
            Groups.Setup(m => m.GetComponent(ComponentType.Qiang)).Returns(new ComponentClass { TypeId = ComponentType.Qiang, Name = "墙" });
            Groups.Setup(m => m.GetComponent(ComponentType.Ban)).Returns(new ComponentClass { TypeId = ComponentType.Ban, Name = "板" });

            foreach (var wall in Document.GetAllElements().OfType<IWall>())
            {
                Map(wall, ElevationOf(wall) > 0 ? Second : First, ComponentType.Qiang, "Q1");
            }
            Map(Document.GetAllElements().OfType<IFloor>().Single(), First, ComponentType.Ban, "B1");

            var batch = new CompositionBatch();
            batch.AddExportedValue(Manager.Object);
            batch.AddExportedValue(Groups.Object);
            batch.AddExportedValue<IRevitMappingManager>(new RevitMappingManager(Manager.Object));
            Container = new CompositionContainer(new TypeCatalog(parts));
            Container.Compose(batch);
            MefContainer.Container = Container;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; } = new Autodesk.Revit.ApplicationServices.Application();

        public IDocument Document { get; }

        public Autodesk.Revit.DB.Document RevitDocument => ((BriraLin.RvtWrapper.DB.Document)Document).RvtDocument;

        public Layer First { get; }

        public Layer Second { get; }

        public Mock<IRevitModelManager> Manager { get; } = new Mock<IRevitModelManager>();

        public Mock<IComponentGroupManager> Groups { get; } = new Mock<IComponentGroupManager>();

        public ModelComponentManager Components { get; }

        public ChoiceSetDataManager ChoiceSets { get; } = new ChoiceSetDataManager();

        public CompositionContainer Container { get; }

        private double ElevationOf(IElement element) => ((ILevel)Document.GetElement(element.LevelId)).Elevation;

        private void Map(IElement element, Layer layer, ComponentType type, string name)
        {
            var define = Components.CreateComponentDefine(name, layer.Id, type);
            Components.AddComponentDefine(define);
            Components.AddComponentInstance(Components.CreateComponentInstance(element.UniqueId, define));
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            Container.Dispose();
            File.Delete(path);
        }
    }
}
