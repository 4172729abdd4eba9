/*
 * Builds the report window's reports for one calculated project and reads the rendered text back.
 * The constructor opens the model, maps the walls and the column to component kinds and calculates
 * them before reading the instances, so each quota item can take its quantity from a result. Each
 * test then gives the components methods, makes one report type through the factory and the report
 * manager, and checks named text fields on its first page.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Report.Tests
{
    /// <summary>
    /// The reports of the report window, made as the window makes them (the provider its factory gives for the
    /// report's type, rendered by the report list's manager), over a calculated project of the add-in as its start
    /// joins it: two walls and a column on the first storey, a wall on the second; quota methods (做法) whose items
    /// take their quantities from the components' results (a wall's 左侧面积 SL, a column's 体积 Vm; mm², mm³).
    /// </summary>
    public class ReportTests : IDisposable
    {
        private const string Model = @"<model title='Office' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <level id='L3' name='3F' elevation='6000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,4000' end='4000,4000'/>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='3000,2000'/>
  <wall id='W3' type='WT' level='L2' topLevel='L3' start='0,0' end='6000,0'/>
</model>";

        private readonly TheAddIn addIn = new TheAddIn();
        /// <summary>
        /// The three walls in component order; the tests take walls[0] and walls[2] as the 6000 mm
        /// walls on 1F and 2F, each 3000 mm high.
        /// </summary>
        private readonly ModelInstance[] walls;
        private readonly ModelInstance column;

        public ReportTests()
        {
            addIn.Open(Model);
            addIn.Map(Tuple.Create("墙", ComponentType.Qiang), Tuple.Create("柱", ComponentType.Zhu));
            addIn.Calculate();
            walls = addIn.Components.Where(c => c.ComponentType == ComponentType.Qiang).ToArray();
            column = addIn.Components.Single(c => c.ComponentType == ComponentType.Zhu);
        }

        public void Dispose()
        {
            addIn.Dispose();
        }

        /// <summary>
        /// Every item is in use and carries the unit m3 whatever its expression; its value counts
        /// only where the expression names no result.
        /// </summary>
        private static MethodItemIn Item(string number, string expression, bool isCs = false, double value = 0) =>
            new MethodItemIn { NumberText = number, Name = number, Unit = "m3", Expression = expression, IsCs = isCs, Value = value, IsInUse = true };

        /// <summary>
        /// Gives the component a quota method (custom, or automatic) with these items.
        /// </summary>
        private void Give(ModelInstance component, bool isAuto, params MethodItemBase[] items)
        {
            var method = new MethodInstance { InstanceGuid = component.Guid, IsAuto = isAuto };
            foreach (var item in items) method.AddMethodItem(item);
            // The method is keyed to the component by its Guid, and isAuto says whether it is the
            // automatic method or the custom one.
            addIn.Model.DeMethodManager.AddMethodInstance(method, isAuto);
        }

        private StiReport Make(ReportType type)
        {
            var report = addIn.Get<IReportFactory>().GetProduct(type).GenerateReport(null, false);
            addIn.Get<IReportCategoryManager>().RenderReport(report, true);
            return report;
        }

        /// <summary>
        /// Reads only the first rendered page, in page order, so each test assumes that its rows
        /// fit on one page.
        /// </summary>
        private static string[] Column(StiReport report, string name) =>
            report.RenderedPages[0].Components.OfType<StiText>().Where(t => t.Name == name).Select(t => t.Text).ToArray();

        [Fact]
        public void TheQuotaReportTotalsEachItemFromTheComponentsResultsAndLeavesTheMeasuresOut()
        {
            Give(walls[0], false, Item("A3-1", "SL"), Item("A12-1", "SL", isCs: true));
            Give(walls[2], false, Item("A3-1", "SL"));
            Give(column, false, Item("A4-5", "Vm"));

            // MS_DeBuHanCs leaves out items marked IsCs, so A12-1 is absent from this report.
            var report = Make(ReportType.MS_DeBuHanCs);

            Assert.Equal("定额工程量汇总表（不含措施）", Column(report, "Title").Single());
            Assert.Equal(new[] { "A3-1", "A4-5" }, Column(report, "Number"));
            var quantities = Column(report, "Quantity").Select(double.Parse).ToArray();
            Assert.Equal(2, quantities.Length);
            // A3-1 adds the side areas of both 6000 × 3000 walls: 2 × 18,000,000 = 36,000,000 mm².
            // The column's volume is 400 × 400 × 3000 = 480,000,000 mm³.
            Assert.Equal(2 * 6000.0 * 3000.0, quantities[0], 3);
            Assert.Equal(400.0 * 400.0 * 3000.0, quantities[1], 3);
        }

        [Fact]
        public void ByLayerACustomMethodWinsOverTheAutomaticOneAndAnItemNamingNoResultKeepsItsOwnQuantity()
        {
            Give(walls[0], false, Item("A3-1", "SL"), Item("A12-1", "JSJMJ", isCs: true, value: 12));
            Give(walls[0], true, Item("A3-9", "SL"));
            Give(walls[2], true, Item("A3-1", "SL"));

            // walls[0] has both a custom and an automatic method, and only the custom method's
            // items (A3-1, A12-1) appear. walls[2] has only the automatic method and reports A3-1
            // on 2F.
            var report = Make(ReportType.MS_DeCsLayer);

            Assert.Equal(new[] { "1F", "1F", "2F" }, Column(report, "Layer"));
            Assert.Equal(new[] { "A12-1", "A3-1", "A3-1" }, Column(report, "Number"));
            // JSJMJ names no result, so A12-1 keeps its own value of 12; A3-1 takes 6000 × 3000 =
            // 18,000,000 from each wall's SL.
            Assert.Equal(new[] { "12", (6000.0 * 3000.0).ToString(), (6000.0 * 3000.0).ToString() }, Column(report, "Quantity"));
            Assert.Equal(new[] { "True", "False", "False" }, Column(report, "Cs"));
        }

        [Fact]
        public void TheRealQuantityReportTotalsTheComponentsResultsPerLayerAndClass()
        {
            // A calculation that failed left the column's volume without a value: the report goes past it.
            column.AnalysisStatus.SetResult("体积", null);
            var report = Make(ReportType.RD_RealWork);

            Assert.DoesNotContain("体积", Column(report, "Property"));

            var rows = Column(report, "Property").Select((property, row) => new { property, row }).Where(r => r.property == "长度").Select(r => r.row).ToArray();
            Assert.Equal(new[] { "1F", "2F" }, rows.Select(r => Column(report, "Layer")[r]));
            Assert.Equal(new[] { "墙", "墙" }, rows.Select(r => Column(report, "Type")[r]));
            // On 1F the two walls give a count of 2 and a length of 6000 + 4000 = 10000; on 2F the
            // one wall gives 6000.
            Assert.Equal(new[] { "2", "1" }, rows.Select(r => Column(report, "Count")[r]));
            Assert.Equal(new[] { "10000", "6000" }, rows.Select(r => Column(report, "Quantity")[r]));
        }
    }
}
