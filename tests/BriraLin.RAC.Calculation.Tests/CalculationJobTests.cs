using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Measure;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Utilities;
using Moq;
using Xunit;

namespace BriraLin.RAC.Calculation.Tests
{
    /// <summary>
    /// The calculation as the add-in joins it, on a storey of two walls meeting at a corner (a door in
    /// the first), a slab over them and a column under the slab. The slab gets no quantity here: no
    /// initialization calculator of slabs is in the build (010's are another version's), so 006's slab
    /// less column has no value to start from; the columns and doors have none either.
    /// </summary>
    public class CalculationJobTests : IDisposable
    {
        private const string Model = @"<model title='Job' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='6000,0' end='6000,4000'/>
  <door id='D1' type='D' host='W1' level='L1' at='3000,0' sill='0'/>
  <floor id='F1' type='FT' level='L2'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='3000,2000'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), "job-" + Guid.NewGuid().ToString("N") + ".xml");
        private CompositionContainer container;
        private IDocument document;
        private IList<ModelInstance> created;

        public void Dispose()
        {
            MefContainer.Container = null;
            container?.Dispose();
            File.Delete(path);
        }

        /// <summary>
        /// Starts the add-in's container and software data, opens the model, maps it and calculates it
        /// as the calculate-all command does; the rules may be changed before the calculation.
        /// </summary>
        private void CalculateTheStorey(Action<IRuleManager> changeRules = null)
        {
            // The container as the add-in's start composes it, over its folder's assemblies but those that
            // name WPF (which does not run here), with the wrappers' services and the mapping window's view
            // model by type; the measure manager is the one the measure rights check would have made (the
            // check refuses here and stays in force), so the software data loads from the shipped database.
            var measure = typeof(IMeasureItemManager).FullName;
            var catalog = new AggregateCatalog(Directory.GetFiles(AddInStartup.AddInFolder, "BriraLin.*.dll").Select(Assembly.LoadFrom)
                .Where(a => !a.GetReferencedAssemblies().Any(r => r.Name.StartsWith("Presentation") || r.Name == "WindowsBase"))
                .Select(a => new AssemblyCatalog(a)));
            catalog.Catalogs.Add(new TypeCatalog(typeof(BriraLin.RvtWrapper.DB.Document).Assembly.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                typeof(FeetUtils), typeof(GeometryCreationUtilities), typeof(BooleanOperationsUtils), typeof(SolidUtils), typeof(ModelMappingViewModel)));
            container = new CompositionContainer(new FilteredCatalog(catalog, part => part.ExportDefinitions.All(e => e.ContractName != measure)));
            container.ComposeExportedValue(Mock.Of<IMeasureItemManager>(m => m.MeasureItemList == new List<MeasureItem>()));
            MefContainer.Container = container;
            container.GetExportedValue<ISoftwareDataService>().LoadSoftwareData();
            changeRules?.Invoke(container.GetExportedValue<IRuleManager>());

            // The document opened gets its project model; the project's storeys (the project wizard keeps
            // them in the project file) are its levels.
            File.WriteAllText(path, Model);
            document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path));
            var models = container.GetExportedValue<IRevitModelManager>();
            models.CheckRevitModelOrCreate(document);
            foreach (var level in document.GetAllElements().OfType<ILevel>())
                models.CurrentModel.ProjLayerMgr.Layers.Add(new Layer { Id = Guid.NewGuid(), RvtId = level.Id.IntegerValue.ToString(), Name = level.Name });

            // The mapping window maps the categories by a plan.
            var plan = new MappingPlanItem { PlanName = "job" };
            foreach (var item in new[] { Tuple.Create("OST_Walls", ComponentType.Qiang), Tuple.Create("OST_Doors", ComponentType.Men),
                         Tuple.Create("OST_Floors", ComponentType.Ban), Tuple.Create("OST_StructuralColumns", ComponentType.Zhu) })
                plan.ComponentMappingRule.AllMappingItems.Add(new MappingItem { SourceBuiltInCategoryName = item.Item1, GclMatchItem = new ConstructItem { ComponentId = item.Item2 } });
            var mapping = container.GetExportedValue<ModelMappingViewModel>();
            mapping.Initialize();
            mapping.SelectedPlan = plan;
            created = mapping.ApplyMapping();

            // The calculate-all command: every component of the project model, by type, through the engine.
            var instances = models.CurrentModel.ModelComponentManager.GetAllComponentInstances()
                .GroupBy(i => i.ComponentType).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
            new CalculationProgressable(container.GetExportedValue<ICalculationManager>(), instances, null).DoWork();
        }

        /// <summary>
        /// The result of a property (by its name in the software data) of the wall W1 (0) or W2 (1).
        /// </summary>
        private double WallResult(int wall, string property)
        {
            var element = document.GetAllElements().OfType<IWall>().OrderBy(w => w.Id.IntegerValue).ElementAt(wall);
            return container.GetExportedValue<IRevitModelManager>().CurrentModel.ModelComponentManager
                .GetModelInstance(element).AnalysisStatus.GetResult(property).Value;
        }

        [Fact]
        public void TheWallsSideAreasAreCalculatedLessTheDoorInTheFirst()
        {
            CalculateTheStorey();

            // Compared as numbers: under Mono an enum value may stand for one of its aliases.
            Assert.Equal(new[] { ComponentType.Zhu, ComponentType.Ban, ComponentType.Qiang, ComponentType.Qiang, ComponentType.Men }.Select(t => (int)t),
                created.Select(i => (int)i.ComponentType).OrderBy(t => t));
            // Side areas in mm² (010), the door's face taken off (006, by the deduction rule of the
            // software data); the rule lists the side areas, not the length.
            Assert.Equal(6000.0 * 3000.0 - 900.0 * 2100.0, WallResult(0, "左侧面积"), 3);
            Assert.Equal(6000.0 * 3000.0 - 900.0 * 2100.0, WallResult(0, "右侧面积"), 3);
            Assert.Equal(6000.0, WallResult(0, "长度"), 6);
            Assert.Equal(4000.0 * 3000.0, WallResult(1, "左侧面积"), 3);
        }

        [Fact]
        public void ADeductionRuleNotInForceForTheQuotaLeavesTheWallWhole()
        {
            // The engine calculates the quota (not the bill): a rule that deducts in the bill only.
            CalculateTheStorey(rules => rules.DedRule.Items[2].RationRuleVal = 0);

            Assert.Equal(6000.0 * 3000.0, WallResult(0, "左侧面积"), 3);
        }
    }
}
