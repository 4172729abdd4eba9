using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using AccessControl;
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
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Utilities;
using Xunit;

namespace BriraLin.RAC.Calculation.Tests
{
    /// <summary>
    /// The calculation as the add-in joins it, on a storey of four walls round a room (a door in the
    /// first, two windows in the second), a slab over them, two columns under the slab and a beam
    /// between the columns, and a pile table. The software data lists each kind's quantities (the
    /// codes of the calculators exported for it) and its deduction rules; the engine reaches every
    /// calculator it names. Of the storey's calculators the walls', the columns' and the beam's compute
    /// from the model; the slab's (another product's precast-slab options, which nothing makes) and the
    /// door's and windows' (the door values MC_* they read are set by nothing here, the windows' go
    /// to a property list nothing reads) give no area or volume: the build holds no beam volume,
    /// ordinary slab volume, door area or window area calculator.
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
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <family name='推拉窗' category='OST_Windows'>
    <symbol id='N' name='1200x1500'><param name='宽度' value='1200' type='length'/><param name='高度' value='1500' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='6000,0' end='6000,4000'/>
  <wall id='W3' type='WT' level='L1' topLevel='L2' start='6000,4000' end='0,4000'/>
  <wall id='W4' type='WT' level='L1' topLevel='L2' start='0,4000' end='0,0'/>
  <door id='D1' type='D' host='W1' level='L1' at='3000,0' sill='0'/>
  <window id='N1' type='N' host='W2' level='L1' at='6000,1000' sill='900'/>
  <window id='N2' type='N' host='W2' level='L1' at='6000,3000' sill='900'/>
  <floor id='F1' type='FT' level='L2'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='2000,2000'/>
  <column id='C2' type='C4' level='L1' topLevel='L2' at='4000,2000'/>
  <beam id='B1' type='B' level='L2' start='2000,2000' end='4000,2000'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), "job-" + Guid.NewGuid().ToString("N") + ".xml");
        private CompositionContainer container;
        private readonly IDisposable measureRight = AclService.GrantForTest(AclService.MeasureKey);
        private IDocument document;
        private IList<ModelInstance> created;

        public void Dispose()
        {
            MefContainer.Container = null;
            container?.Dispose();
            measureRight.Dispose();
            File.Delete(path);
        }

        /// <summary>
        /// Starts the add-in's container and software data and opens the model with its project model;
        /// the rules may be changed before anything is calculated.
        /// </summary>
        private IRevitModelManager Start(Action<IRuleManager> changeRules = null)
        {
            // The container as the add-in's start composes it, over its folder's assemblies but those that
            // name WPF (which does not run here), with the wrappers' services and the mapping window's view
            // model by type; the measure rights check grants the test's own call, so the software data loads
            // from the shipped database. The geometry names WPF only in its boundary solid manager's message
            // boxes, which no calculation runs.
            var catalog = new AggregateCatalog(Directory.GetFiles(AddInStartup.AddInFolder, "BriraLin.*.dll").Select(Assembly.LoadFrom)
                .Where(a => a.GetName().Name == "BriraLin.RAC.Geometry"
                            || !a.GetReferencedAssemblies().Any(r => r.Name.StartsWith("Presentation") || r.Name == "WindowsBase"))
                .Select(a => new AssemblyCatalog(a)));
            catalog.Catalogs.Add(new TypeCatalog(typeof(BriraLin.RvtWrapper.DB.Document).Assembly.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                typeof(FeetUtils), typeof(GeometryCreationUtilities), typeof(BooleanOperationsUtils), typeof(SolidUtils), typeof(ModelMappingViewModel)));
            container = new CompositionContainer(catalog);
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
            return models;
        }

        /// <summary>
        /// Starts, maps the model and calculates it as the calculate-all command does.
        /// </summary>
        private void CalculateTheStorey(Action<IRuleManager> changeRules = null)
        {
            var models = Start(changeRules);

            // The mapping window maps the kinds by the shipped plan (each rule's key is in its elements' names).
            var mapping = container.GetExportedValue<ModelMappingViewModel>();
            mapping.Initialize();
            mapping.SelectedPlan = mapping.Plans.Single(p => p.PlanName == "默认");
            created = mapping.ApplyMapping();

            // The calculate-all command: every component of the project model, by type, through the engine.
            var instances = models.CurrentModel.ModelComponentManager.GetAllComponentInstances()
                .GroupBy(i => i.ComponentType).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
            new CalculationProgressable(container.GetExportedValue<ICalculationManager>(), instances, null).DoWork();
        }

        /// <summary>
        /// The result of a property (by its name in the software data) of the components of a type, in
        /// the model file's order (W1 .. W4, C1 and C2).
        /// </summary>
        private double[] Results(ComponentType type, string property)
        {
            return created.Where(i => (int)i.ComponentType == (int)type).OrderBy(i => i.Instance.Id.IntegerValue)
                .Select(i => i.AnalysisStatus.GetResult(property).Value).ToArray();
        }

        private static void Near(IEnumerable<double> expected, double[] actual, int precision)
        {
            Assert.Equal(expected.Count(), actual.Length);
            foreach (var pair in expected.Zip(actual, Tuple.Create))
                Assert.Equal(pair.Item1, pair.Item2, precision);
        }

        [Fact]
        public void EachKindIsCalculatedByTheCalculatorsTheSoftwareDataNames()
        {
            CalculateTheStorey();

            // Compared as numbers: under Mono an enum value may stand for one of its aliases.
            Assert.Equal(new[] { ComponentType.Zhu, ComponentType.Zhu, ComponentType.Liang, ComponentType.Ban, ComponentType.Qiang, ComponentType.Qiang,
                    ComponentType.Qiang, ComponentType.Qiang, ComponentType.Men, ComponentType.Chuang, ComponentType.Chuang }.Select(t => (int)t),
                created.Select(i => (int)i.ComponentType).OrderBy(t => t));
            // Every kind mapped has the quantities the software data lists for it to calculate.
            Assert.All(created, i => Assert.NotEmpty(i.AnalysisStatus.PropertyItems.Where(p => p.WhoDecideFlag == WhoDecideFlag.Analysis)));

            // The columns: 400 x 400 from 0 to 3000 (mm³, mm²).
            Near(new[] { 400.0 * 400.0 * 3000.0, 400.0 * 400.0 * 3000.0 }, Results(ComponentType.Zhu, "体积"), 3);
            Near(new[] { 4 * 400.0 * 3000.0, 4 * 400.0 * 3000.0 }, Results(ComponentType.Zhu, "侧面积"), 3);
            // The walls, 200 thick and 3000 high: their side areas less the door (900 x 2100) in W1 and the
            // two windows (1200 x 1500) in W2 (006, by the software data's deduction rule); their lengths,
            // top faces and end faces whole.
            var walls = new[] { 6000.0, 4000.0, 6000.0, 4000.0 };
            var openings = new[] { 900.0 * 2100.0, 2 * 1200.0 * 1500.0, 0, 0 };
            Near(walls.Select((l, w) => l * 3000.0 - openings[w]), Results(ComponentType.Qiang, "左侧面积"), 3);
            Near(walls.Select((l, w) => l * 3000.0 - openings[w]), Results(ComponentType.Qiang, "右侧面积"), 3);
            Near(walls, Results(ComponentType.Qiang, "长度"), 6);
            Near(walls.Select(l => l * 200.0), Results(ComponentType.Qiang, "顶面积"), 3);
            Near(walls.Select(l => 200.0 * 3000.0), Results(ComponentType.Qiang, "终点端面积"), 3);
            // The wall cut along its centre line: a 1 mm sheet over its length and height, kept where it
            // lies in the wall (the sheet is intersected with the wall's solid in place).
            Near(walls.Select(l => l * 1.0 * 3000.0), Results(ComponentType.Qiang, "清模"), 3);
            Near(walls.Select(l => l * 1.0 * 3000.0), Results(ComponentType.Qiang, "清模1"), 3);
            // Wire-mesh faces are calculated where the project's parameter rules (from the software data's)
            // ask for them; these ask for none.
            Near(walls.Select(l => 0.0), Results(ComponentType.Qiang, "挂丝面"), 6);
            // The beam, 250 wide and 500 deep under its line from (2000,2000) to (4000,2000): the length of its
            // line, its width and height, and its left and right side faces, whole (the data deducts nothing from it).
            Near(new[] { 2000.0, 250.0, 500.0, 2000.0 * 500.0, 2000.0 * 500.0 },
                new[] { "LXL", "Bd", "PD", "SL", "SR" }.Select(code => Results(ComponentType.Liang, code).Single()).ToArray(), 3);
        }

        [Fact]
        public void ADeductionRuleNotInForceForTheQuotaLeavesTheWallWhole()
        {
            // The engine calculates the quota (not the bill): a rule that deducts in the bill only.
            CalculateTheStorey(rules => rules.DedRule.Items[2].RationRuleVal = 0);

            Assert.Equal(6000.0 * 3000.0, Results(ComponentType.Qiang, "左侧面积")[0], 3);
        }

        [Fact]
        public void APileTableIsCalculatedByItsTableCalculators()
        {
            // The table window's new table: one pile table on the first storey, two piles of 10 x 0.4 x 0.4 m
            // with a 12 m height (its parameter window writes the sizes into the table).
            var models = Start();
            var tables = models.CurrentModel.TableComponentManager;
            var define = tables.CreateComponentDefine(models.CurrentModel.ProjLayerMgr.Layers[0].Id, ComponentType.ZhuangJi);
            tables.AddComponentDefine(define);
            var table = tables.CreateComponentInstance(define);
            table.TableCount = 2;
            tables.AddComponentInstance(table);
            foreach (var size in new[] { Tuple.Create("LENGTH", 10.0), Tuple.Create("WIDTH", 0.4), Tuple.Create("THICKNESS", 0.4), Tuple.Create("HEIGHT", 12.0) })
                table.AnalysisProperty[size.Item1] = new AnalysisProperty(size.Item1) { Value = size.Item2 };

            var results = container.GetExportedValue<ITableCalculationManager>().CalculateTableInstance(table).ToDictionary(p => p.Name, p => p.Value);

            // The pile's quantities as the software data lists them, each a volume (m³) of the count and sizes.
            Assert.Equal(new[] { "SC", "SCf", "Sj", "U", "Vf" }, results.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(2 * 10.0 * 0.4 * 0.4, results["SC"], 9);
            Assert.Equal(2 * 10.0 * 0.4 * 12.0, results["Vf"], 9);
        }
    }
}
