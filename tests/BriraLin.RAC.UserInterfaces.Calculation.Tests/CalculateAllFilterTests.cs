/*
 * Writes a two-wall model to a temporary XML file and opens it as the Revit document. It then
 * fills the static MefContainer with the calculation engine's exports and three wrapper types, and
 * registers the wall class, one layer and one component per wall in the project model. The order
 * matters: the container must be set before any manager is resolved or a CalculationManager is
 * used, and Dispose clears it again. The first test reads the walls left by the filter through
 * CalculationManager, and the second checks the calculate-all view model on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Calculation.Tests
{
    /// <summary>
    /// The calculate-all dialog's view of the components its filter leaves, below and above ground.
    /// </summary>
    public class CalculateAllFilterTests : IDisposable
    {
        /// <summary>
        /// W1 runs from B1 at -3000 mm up to L1 at 0, and W2 runs from L1 to L2. Both lie on the
        /// same 0,0 to 6000,0 line, so only their levels set them apart.
        /// </summary>
        private const string Model = @"<model title='Filter' units='mm'>
  <level id='B1' name='-1F' elevation='-3000'/>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='B1' topLevel='L1' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
</model>";

        /// <summary>
        /// Only ComponentFilter is implemented. The other members throw NotSupportedException, so a
        /// test fails if the code it runs calls any of them.
        /// </summary>
        private class Filter : IFilterManager
        {
            public ComponentFilter ComponentFilter { get; } = new ComponentFilter();
            public ITimeFilter GetTimeFilter(TimeFilterType timeFilterType) => throw new NotSupportedException();
            public void UpdateFilter(ComponentFilter componentFilter, ITimeFilter timeFilter) => throw new NotSupportedException();
            public IDictionary<ComponentType, IList<ModelInstance>> GetSelectedComponents() => throw new NotSupportedException();
        }

        /// <summary>
        /// The GUID in the name gives each test instance its own file, because every fact gets a
        /// new instance and writes the model again.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "filter-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly Autodesk.Revit.DB.Document document;
        private readonly ComponentClass wallClass = new ComponentClass { TypeId = ComponentType.Qiang, GroupId = ComponentGroupID.Group_Qiang, Name = "墙" };

        public CalculateAllFilterTests()
        {
            File.WriteAllText(path, Model);
            document = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path);
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // CreationApplication is found by its full name in the wrapper assembly, while the
            // other two types are named with typeof.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            IDocument wrapped = new BriraLin.RvtWrapper.DB.Document(document);
            models.CheckRevitModelOrCreate(wrapped);
            // The same wallClass object is later the ComponentClassFilter key that unticks the
            // walls, so it must be the instance registered here.
            MefContainer.Container.GetExportedValue<IComponentGroupManager>().AddComponentClass(wallClass);
            // Both walls go on this one layer, so the test's split into one below-ground wall and
            // one ground-floor wall cannot come from the layer.
            var layer = new Layer { Id = Guid.NewGuid(), Name = "1F" };
            models.CurrentModel.ProjLayerMgr.Layers.Add(layer);
            var components = models.CurrentModel.ModelComponentManager;
            foreach (var wall in wrapped.GetAllElements().OfType<IWall>())
            {
                // Each wall gets a define named after it on the shared layer with type Qiang, and
                // an instance keyed by the wall's UniqueId.
                components.AddComponentInstance(components.CreateComponentInstance(wall.UniqueId, components.CreateComponentDefine(wall.Name, layer.Id, ComponentType.Qiang)));
            }
        }

        /// <summary>
        /// Clears the global container so no later test resolves this one's exports, closes the
        /// document without saving, and deletes the temporary file.
        /// </summary>
        public void Dispose()
        {
            MefContainer.Container = null;
            document.Close(false);
            File.Delete(path);
        }

        [Fact]
        public void TheFilteredWallsStandBelowAndAboveGroundAndAnUntickedClassLeavesNone()
        {
            ICalculationManager manager = new CalculationManager();
            var filter = new Filter();
            manager.ApplyFilter(filter);

            var view = manager.Categories(Category.BelowGround, Category.GroundFloor);
            Assert.Equal(1, view[Category.BelowGround].Count);
            Assert.Equal(1, view[Category.GroundFloor].Count);

            // Both walls belong to wallClass, so mapping it to false leaves GetFilteredComponents
            // nothing to return.
            filter.ComponentFilter.ComponentClassFilter[wallClass] = false;
            Assert.Empty(manager.GetFilteredComponents(filter));
        }

        [Fact]
        public void TheStatisticsGridToggleBeforeTheDialogsComponentTreeIsBuiltChangesNothing()
        {
            var dialog = new CalculateAllViewModel(null, new CalculationManager(), null, null);

            // The toggle is static and touches no dialog directly; the assertion holds only if it
            // does not build this dialog's tree.
            BriraLin.RAC.Core.Common.CollapseState.StatisticsShowGridChecked(true);

            Assert.Null(dialog.ComponentTreeList);
        }
    }
}
