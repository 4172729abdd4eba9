using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;
using BriraLin.RAC.Core;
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
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.Zaojia.Tests
{
    /// <summary>
    /// A project model whose walls carry calculated results, joined to the cost program (the stand-in named by the
    /// setting ZaoJia.config) through IAddInAppManager.
    /// </summary>
    public class ZaojiaTests : IDisposable
    {
        private const string Model = @"<model title=""Demo"" units=""mm"">
  <level id=""L1"" name=""1F"" elevation=""0""/>
  <level id=""L2"" name=""2F"" elevation=""3000""/>
  <level id=""L3"" name=""3F"" elevation=""6000""/>
  <wallType id=""WT"" name=""墙 200"" width=""200""/>
  <wall id=""W1"" type=""WT"" level=""L1"" topLevel=""L2"" start=""0,0"" end=""6000,0""/>
  <wall id=""W2"" type=""WT"" level=""L1"" topLevel=""L2"" start=""0,9000"" end=""6000,9000""/>
  <wall id=""W3"" type=""WT"" level=""L2"" topLevel=""L3"" start=""0,0"" end=""6000,0""/>
</model>";

        /// <summary>
        /// A new file name per test instance, so tests running side by side do not overwrite each
        /// other's model.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "zaojia-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly IRevitModel _model;
        private readonly ModelInstance[] _walls;
        private readonly IAddInAppManager _addIns;

        public ZaojiaTests()
        {
            File.WriteAllText(_path, Model);
            IDocument document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(_path));
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The container is static and shared by every caller of MefContainer.Container, so
            // Dispose sets it back to null after each test.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            models.CheckRevitModelOrCreate(document);
            _model = models.CurrentModel;
            _model.Id = Guid.NewGuid();

            // The wall class: its volume and its material (a text, no quantity).
            var wallClass = new ComponentClass { TypeId = ComponentType.Qiang, GroupId = ComponentGroupID.Group_Qiang, Name = "墙" };
            wallClass.Properties["1"] = new PropertyItem { Id = 1, TypeId = ComponentType.Qiang, Code = "TJ", Name = "体积", Unit = "m3", DataType = DataType.Data_Double };
            wallClass.Properties["2"] = new PropertyItem { Id = 2, TypeId = ComponentType.Qiang, Code = "CZ", Name = "材质", DataType = DataType.Data_String };
            MefContainer.Container.GetExportedValue<IComponentGroupManager>().AddComponentClass(wallClass);

            // The storeys the project file holds; the walls as mapped and calculated.
            var layers = new[] { new Layer { Id = Guid.NewGuid(), Name = "1F" }, new Layer { Id = Guid.NewGuid(), Name = "2F" } };
            foreach (var layer in layers)
                _model.ProjLayerMgr.Layers.Add(layer);
            var components = _model.ModelComponentManager;
            // Results by wall position: after sorting by element id, W1 gets 2.4, W2 gets 1.8 and
            // W3 gets 3.0.
            var volumes = new[] { 2.4, 1.8, 3.0 };
            _walls = document.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue).Select((wall, i) =>
            {
                // i / 2 puts the walls at positions 0 and 1 on layers[0] (1F) and the wall at
                // position 2 on layers[1] (2F).
                var instance = components.CreateComponentInstance(wall.UniqueId, components.CreateComponentDefine(wall.Name, layers[i / 2].Id, ComponentType.Qiang));
                components.AddComponentInstance(instance);
                // The status is built from the class's two properties before any result is set on
                // it.
                instance.AnalysisStatus = new AnalysisStatus(instance, wallClass.Properties.Values);
                instance.AnalysisStatus.SetResult("体积", new InterResult("TJ", volumes[i]));
                instance.AnalysisStatus.SetResult("材质", new InterResult("CZ", "C30"));
                return instance;
            }).ToArray();

            _addIns = MefContainer.Container.GetExportedValue<IAddInAppManager>();
        }

        public void Dispose()
        {
            _addIns.ShutdownZaoJia();
            MefContainer.Container = null;
            File.Delete(_path);
        }

        [Fact]
        public void WithoutTheSettingTheCostProgramIsNotInstalledAndDoesNotStart()
        {
            var setting = CoreSetting.GetConfigPath("ZaoJia.config");
            // The file is renamed rather than deleted so the finally block can put it back.
            File.Move(setting, setting + ".away");
            try
            {
                Assert.False(_addIns.ZaoJiaIsInstalled);
                Assert.False(_addIns.StartupZaoJia());
                Assert.Null(_addIns.ZaoJiaSession);
            }
            finally
            {
                // The restore runs even when an assert fails, so later tests still find the
                // setting.
                File.Move(setting + ".away", setting);
            }
            // With the file back in place, installation is reported again.
            Assert.True(_addIns.ZaoJiaIsInstalled);
        }

        [Fact]
        public void PricesFedBackGoOntoTheInstancesAsTheirCostProperties()
        {
            var doc = _addIns.GclSession.ActiveDoc;
            var workset = doc.LastWorkset;
            // Single holds because the text-valued material gives no quantity, which leaves the
            // volume as the only combination.
            var volume = workset.QuantityManager.GetQuantityCombinations().Single();
            // 720 is spread over the total volume 2.4 + 1.8 + 3.0 = 7.2, which gives a unit price
            // of 720 / 7.2 = 100.
            volume.Price = 720;
            var finished = false;
            ((IGclFeedback)doc.Feedback).FeedbackFinished = () => finished = true;

            doc.Feedback.FeedbackPrice(workset);

            Assert.True(finished);
            // Assert.Single returns the only cost property of the third wall and fails if there
            // are none or several.
            var cost = Assert.Single(_model.ComponentPropertyMgr.GetInstancePropertyMap(_walls[2].Id, true).GetZaoJiaProperties());
            Assert.Equal(volume.Id, cost.Id);
            Assert.Equal(100, cost.UnitPrice, 9);
            // The third wall's price is its volume times the unit price: 3.0 × 100 = 300.
            Assert.Equal(300, cost.Price, 9);
        }
    }
}
