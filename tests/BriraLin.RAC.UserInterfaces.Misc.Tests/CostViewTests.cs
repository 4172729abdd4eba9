/*
 * Writes a two-wall model to a temp file, opens it, composes the add-in's MEF container, registers
 * a wall class with a volume property and creates a component instance with an analysis result for
 * each wall. The test then sets a price on the cost workset, feeds it back, selects the second
 * wall and checks the row the added-value view model shows. The container is a static shared by
 * the process and is replaced in the constructor, so Dispose clears it, closes the document and
 * deletes the file.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// The cost view of the added-value pane: after the cost program fed its prices back through IAddInAppManager,
    /// the selected wall's cost items are its rows.
    /// </summary>
    public class CostViewTests : IDisposable
    {
        private const string Model = @"<model title='Cost' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,9000' end='6000,9000'/>
</model>";

        /// <summary>
        /// A unique file name per test instance keeps runs from sharing or overwriting a model
        /// file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "cost-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly Autodesk.Revit.ApplicationServices.Application application = new Autodesk.Revit.ApplicationServices.Application();
        private readonly Document document;
        private readonly IRevitModelManager models;

        public CostViewTests()
        {
            File.WriteAllText(path, Model);
            document = application.OpenDocumentFile(path);
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The container joins every export of the calculation engine assembly with a few
            // wrapper types; CreationApplication is looked up by name in the wrapper assembly.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            IDocument wrapped = new BriraLin.RvtWrapper.DB.Document(document);
            // Creates or finds the project model for the wrapped document; CurrentModel is read
            // only after this call.
            models.CheckRevitModelOrCreate(wrapped);
            var model = models.CurrentModel;
            model.Id = Guid.NewGuid();

            var wallClass = new ComponentClass { TypeId = ComponentType.Qiang, GroupId = ComponentGroupID.Group_Qiang, Name = "墙" };
            wallClass.Properties["1"] = new PropertyItem { Id = 1, TypeId = ComponentType.Qiang, Code = "TJ", Name = "体积", Unit = "m3", DataType = DataType.Data_Double };
            // Registers the class whose TJ property gives the row name 墙-体积 and the unit m3
            // checked in the test.
            MefContainer.Container.GetExportedValue<IComponentGroupManager>().AddComponentClass(wallClass);
            var layer = new Layer { Id = Guid.NewGuid(), Name = "1F" };
            model.ProjLayerMgr.Layers.Add(layer);
            var components = model.ModelComponentManager;
            // Volumes go to the walls in element id order, so the second wall, which the test
            // later selects, gets 1.8.
            var volumes = new[] { 2.4, 1.8 };
            var walls = wrapped.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue).ToList();
            for (int i = 0; i < walls.Count; i++)
            {
                var instance = components.CreateComponentInstance(walls[i].UniqueId, components.CreateComponentDefine(walls[i].Name, layer.Id, ComponentType.Qiang));
                components.AddComponentInstance(instance);
                instance.AnalysisStatus = new AnalysisStatus(instance, wallClass.Properties.Values);
                // The result is stored under the property's name with code TJ; it is the quantity
                // the cost row shows as Value.
                instance.AnalysisStatus.SetResult("体积", new InterResult("TJ", volumes[i]));
            }
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            document.Close(false);
            File.Delete(path);
        }

        [Fact]
        public void TheSelectedWallShowsTheCostTheCostProgramFedBack()
        {
            var addIns = MefContainer.Container.GetExportedValue<IAddInAppManager>();
            var workset = addIns.GclSession.ActiveDoc.LastWorkset;
            // The single combination covers both walls, 2.4 + 1.8 = 4.2 m3. A total price of 840
            // therefore gives a unit price of 840 / 4.2 = 200, and the second wall's 1.8 m3 costs
            // 360.
            workset.QuantityManager.GetQuantityCombinations().Single().Price = 840;
            addIns.GclSession.ActiveDoc.Feedback.FeedbackPrice(workset);

            var viewModel = new ZaoJiaPropertyViewModel(new SelectionChangedWatcher(new UIControlledApplication(application)), models);
            var host = new UIApplication(application);
            // The last wall by id is the second one, the wall with volume 1.8.
            var secondWall = new FilteredElementCollector(document).OfClass(typeof(Wall)).OrderBy(w => w.Id.IntegerValue).Last();
            host.ActiveUIDocument.Selection.SetElementIds(new[] { secondWall.Id });
            // The handler is called directly with the host as sender, and it reads the current
            // selection from there.
            viewModel.ShowZaoJiaProperties(host, EventArgs.Empty);

            var row = Assert.Single(viewModel.PropertyList);
            Assert.Equal("墙-体积", row.Name);
            Assert.Equal("m3", row.Unit);
            Assert.Equal(1.8, row.Value, 9);
            Assert.Equal(200, row.UnitPrice, 9);
            Assert.Equal(360, row.Price, 9);
        }
    }
}
