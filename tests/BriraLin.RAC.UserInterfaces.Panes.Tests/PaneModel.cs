/*
 * Builds a project for the pane tests. The model text is written to a temporary file and opened
 * through the wrapper's application. A MEF container is then assembled and set as the process-wide
 * MefContainer.Container before the project manager checks the document. Two layers are added to
 * the active project model. Each wall and the single floor get a component define and instance on
 * a layer chosen by their level's elevation, and a mapping manager over the project manager is
 * composed into the container last.
 */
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
using BriraLin.RAC.Core.Core.ChoiceSetManager;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RvtWrapper.Core.DB;

// The panes read the add-in's container (MefContainer.Container, one for the process): the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.UserInterfaces.Panes.Tests
{
    /// <summary>
    /// A project on a model of the Revit stand-in: two storeys (layers 1F and 2F), walls and a slab mapped to
    /// components; a column that no component maps. The container holds 009's project managers as the add-in's
    /// container does (the project model made for the opened document), and the pane parts of the given types.
    /// </summary>
    public sealed class PaneModel : IDisposable
    {
        /// <summary>
        /// The levels sit at 0 and 3000, so the elevation test in the constructor sends W1 and W2
        /// to 1F and W3 to 2F; the column C1 is never passed to Map.
        /// </summary>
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

        /// <summary>
        /// A GUID file name keeps each instance's document file apart from any other in the temp
        /// folder.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public PaneModel(params Type[] parts)
        {
            File.WriteAllText(path, Model);
            Document = new BriraLin.RvtWrapper.ApplicationServices.Application(Application).OpenDocumentFile(path);

            // The add-in's container: 009's managers (the project model and its layers, components and choice sets,
            // the component classes), the wrappers' services they use, and the pane parts of the given types.
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The creation application type is looked up by its full name in the wrappers'
            // assembly, and the parts passed in join through a catalog of their own.
            Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils)),
                new TypeCatalog(parts)));
            // The container is shared by the whole process and stays set until Dispose clears it.
            MefContainer.Container = Container;
            Manager = Container.GetExportedValue<IRevitModelManager>();
            // The project model is read from ActiveRevitModel only after this call has been given
            // the opened document.
            Manager.CheckRevitModelOrCreate(Document);
            var revitModel = Manager.ActiveRevitModel;

            Second = new Layer { Id = Guid.NewGuid(), Name = "2F", Level = 3000 };
            First = new Layer { Id = Guid.NewGuid(), Name = "1F", Level = 0 };
            // Second is added before First, so the layer list reads 2F, then 1F.
            revitModel.ProjLayerMgr.Layers.Add(Second);
            revitModel.ProjLayerMgr.Layers.Add(First);
            Components = revitModel.ModelComponentManager;
            ChoiceSets = revitModel.ChoiceSetDataManager;
            Groups = Container.GetExportedValue<IComponentGroupManager>();
            Groups.AddComponentClass(new ComponentClass { TypeId = ComponentType.Qiang, GroupId = ComponentGroupID.Group_Qiang, Name = "墙" });
            Groups.AddComponentClass(new ComponentClass { TypeId = ComponentType.Ban, GroupId = ComponentGroupID.Group_Ban, Name = "板" });

            foreach (var wall in Document.GetAllElements().OfType<IWall>())
            {
                // Each call makes a new define, so the three walls get three separate defines that
                // are all named Q1.
                Map(wall, ElevationOf(wall) > 0 ? Second : First, ComponentType.Qiang, "Q1");
            }
            // Single throws unless the document holds exactly one floor.
            Map(Document.GetAllElements().OfType<IFloor>().Single(), First, ComponentType.Ban, "B1");

            // Composed after the components are mapped, the mapping manager wraps the same project
            // manager the container already exports.
            var batch = new CompositionBatch();
            batch.AddExportedValue<IRevitMappingManager>(new RevitMappingManager(Manager));
            Container.Compose(batch);
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; } = new Autodesk.Revit.ApplicationServices.Application();

        public IDocument Document { get; }

        public Autodesk.Revit.DB.Document RevitDocument => ((BriraLin.RvtWrapper.DB.Document)Document).RvtDocument;

        public Layer First { get; }

        public Layer Second { get; }

        public IRevitModelManager Manager { get; }

        public IComponentGroupManager Groups { get; }

        public IModelComponentManager Components { get; }

        public IChoiceSetDataManager ChoiceSets { get; }

        public CompositionContainer Container { get; }

        /// <summary>
        /// The element's level is cast to ILevel, which throws if the id names another kind of
        /// element; the constructor only tests whether the elevation is above zero.
        /// </summary>
        private double ElevationOf(IElement element) => ((ILevel)Document.GetElement(element.LevelId)).Elevation;

        /// <summary>
        /// Registers the define first, then an instance that ties the element's UniqueId to that
        /// define.
        /// </summary>
        private void Map(IElement element, Layer layer, ComponentType type, string name)
        {
            var define = Components.CreateComponentDefine(name, layer.Id, type);
            Components.AddComponentDefine(define);
            Components.AddComponentInstance(Components.CreateComponentInstance(element.UniqueId, define));
        }

        public void Dispose()
        {
            // Cleared before disposal so the shared static no longer points at a disposed
            // container.
            MefContainer.Container = null;
            Container.Dispose();
            File.Delete(path);
        }
    }
}
