using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using Moq;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    /// <summary>
    /// The initialization calculator factory as the engine (009) declares it.
    /// </summary>
    [Export(typeof(IInitializationCalculatorFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InitializationCalculatorFactory : BaseFactoryWithCache<IInitializationCalculator>, IInitializationCalculatorFactory
    {
    }

    /// <summary>
    /// A model file of the Revit stand-in seen through 020's wrappers, with the calculators (010), the geometry (008)
    /// and the wrappers' services (020) composed by MEF with the factory; the engine's calculation manager, project
    /// information and exterior-wall search are doubles.
    /// </summary>
    internal sealed class WallModel
    {
        internal readonly Mock<ICalculationManager> CalculationManager = new Mock<ICalculationManager>();
        internal readonly Mock<IProjInfoValueManager> ProjectInfo = new Mock<IProjInfoValueManager>();
        internal readonly IInitializationCalculatorFactory Factory;
        private readonly Dictionary<Layer, WallExtraDataOneLayer> m_exteriorWalls = new Dictionary<Layer, WallExtraDataOneLayer>();
        private readonly List<ModelInstance> m_instances = new List<ModelInstance>();
        private readonly Rvt.Document m_document;

        internal WallModel(string fileName)
        {
            var path = Path.Combine(Path.GetDirectoryName(typeof(WallModel).Assembly.Location), "TestData", fileName);
            m_document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);

            var model = new Mock<IRevitModel>();
            var components = new Mock<IModelComponentManager>();
            components.Setup(m => m.GetComponentInstance(It.IsAny<Guid>())).Returns((Guid id) => m_instances.FirstOrDefault(i => i.Id == id));
            components.Setup(m => m.GetAllComponentInstances()).Returns(() => m_instances);
            model.Setup(m => m.ModelComponentManager).Returns(components.Object);
            model.Setup(m => m.ProjInfoMgr).Returns(ProjectInfo.Object);
            var exterior = new Mock<IExternalWallsWithLayersManager>();
            exterior.Setup(e => e.ExternalWallInfo).Returns(m_exteriorWalls);
            model.Setup(m => m.ExternalWallsWithLayersManager).Returns(exterior.Object);
            var modelManager = new Mock<IRevitModelManager>();
            modelManager.Setup(m => m.CurrentModel).Returns(model.Object);
            modelManager.Setup(m => m.Document).Returns(new BriraLin.RvtWrapper.DB.Document(m_document));

            // The wrappers' services by type: 020 also holds ribbon types that name WPF, which Mono cannot load.
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(BaseCalculator).Assembly),
                new TypeCatalog(typeof(GeometryManager), typeof(InitializationCalculatorFactory),
                    typeof(BriraLin.RvtWrapper.Utilities.FeetUtils), typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities),
                    typeof(BriraLin.RvtWrapper.Utilities.BooleanOperationsUtils), typeof(BriraLin.RvtWrapper.Utilities.SolidUtils),
                    wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication")));
            var container = new CompositionContainer(catalog);
            container.ComposeExportedValue(new Mock<IParameterCalculatorFactory>().Object);
            container.ComposeExportedValue(modelManager.Object);
            container.ComposeExportedValue(CalculationManager.Object);
            MefContainer.Container = container;
            Factory = container.GetExportedValue<IInitializationCalculatorFactory>();
        }

        /// <summary>
        /// The wall of the given mark as a component instance.
        /// </summary>
        internal ModelInstance Wall(string mark)
        {
            var element = new Rvt.FilteredElementCollector(m_document).OfClass(typeof(Rvt.Wall))
                .First(e => e.get_Parameter(Rvt.BuiltInParameter.ALL_MODEL_MARK)?.AsString() == mark);
            var wall = new BriraLin.RvtWrapper.DB.Document(m_document).GetElement(element.UniqueId);
            var instance = new ModelInstance { ComponentDef = new ComponentDefine { TypeId = ComponentType.Qiang }, Instance = wall };
            m_instances.Add(instance);
            return instance;
        }

        /// <summary>
        /// The element of the given mark as a component instance of the given type.
        /// </summary>
        internal ModelInstance Component(string mark, ComponentType type)
        {
            var element = new Rvt.FilteredElementCollector(m_document).WhereElementIsNotElementType()
                .First(e => e.get_Parameter(Rvt.BuiltInParameter.ALL_MODEL_MARK)?.AsString() == mark);
            var instance = new ModelInstance { ComponentDef = new ComponentDefine { TypeId = type }, Instance = new BriraLin.RvtWrapper.DB.Document(m_document).GetElement(element.UniqueId) };
            m_instances.Add(instance);
            return instance;
        }

        /// <summary>
        /// The exterior-wall search of a level found the wall.
        /// </summary>
        internal void MarkExterior(ModelInstance wall)
        {
            var layer = new WallExtraDataOneLayer();
            layer.WallData.Add(new WallExtraData { WallInstance = wall });
            m_exteriorWalls[new Layer { Id = Guid.NewGuid() }] = layer;
        }
    }
}
