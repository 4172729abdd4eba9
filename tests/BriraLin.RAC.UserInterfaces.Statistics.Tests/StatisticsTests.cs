/*
 * Checks the totals StatisticsHelper builds over a project that TheAddIn opens, maps and
 * calculates. Quota and bill methods are attached after Calculate, and each is keyed by an
 * instance's Guid. Statistics then fills StatDicList, RealWorks, QdDeWorks and DeWorks from
 * GetCalculatedInstances. The asserts check three kinds of totals: per component type and level,
 * per bill item with its quota item, and per quota item summed over every instance that shares it.
 * Dispose releases the add-in after each test.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Statistics.Tests
{
    /// <summary>
    /// The statistics the statistics window shows, over a calculated project of the add-in as its start joins it: two
    /// walls and a column on the first storey, a wall on the second; a quota method (做法) on two walls and a bill
    /// method on the column, whose items take the components' results (a wall's 左侧面积 SL, a column's 体积 Vm; mm², mm³).
    /// </summary>
    public class StatisticsTests : IDisposable
    {
        /// <summary>
        /// The 1F walls are 6000 and 4000 mm long, so the 1F wall length is 10000, and W3 gives
        /// 6000 on 2F. The column spans 1F to 2F, so its volume is 400 × 400 × 3000 = 480,000,000
        /// mm³.
        /// </summary>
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

        /// <summary>
        /// xUnit makes a new instance per test, so every test gets a fresh add-in.
        /// </summary>
        private readonly TheAddIn addIn = new TheAddIn();

        public void Dispose()
        {
            addIn.Dispose();
        }

        /// <summary>
        /// Adds one method instance holding a single quota item, keyed by the component's Guid. The
        /// item's Expression is worked out over that component's results.
        /// </summary>
        private void GiveQuota(ModelInstance instance, string expression)
        {
            var method = new MethodInstance { InstanceGuid = instance.Guid };
            method.AddMethodItem(new MethodItemDe { NumberText = "A3-1", Name = "墙面抹灰", Unit = "10m2", Expression = expression, CodeConversions = "10", IsInUse = true });
            addIn.Model.DeMethodManager.AddMethodInstance(method, false);
        }

        /// <summary>
        /// The bill item takes Vm, and the asserts show that its one quota sub-item is listed with
        /// the same quantity.
        /// </summary>
        private void GiveBill(ModelInstance instance)
        {
            var bill = new MethodItemQd { NumberText = "010502001", Name = "矩形柱", Unit = "m3", Expression = "Vm", IsInUse = true };
            bill.DeItems.Add(new MethodItemDe { NumberText = "A4-5", Name = "矩形柱浇筑", Unit = "m3" });
            var method = new MethodInstance { InstanceGuid = instance.Guid };
            method.AddMethodItem(bill);
            addIn.Model.QdMethodManager.AddMethodInstance(method, false);
        }

        [Fact]
        public void CalculatedQuantitiesAreTotalledByComponentTypeAndLayerAndQuotaItemsThroughTheMethods()
        {
            // The order matters here: the model is opened, then mapped, then calculated, and only
            // after that are methods attached.
            addIn.Open(Model);
            // Map pairs each name with a ComponentType and returns the instances it made; the test
            // picks among them by type.
            var components = addIn.Map(Tuple.Create("墙", ComponentType.Qiang), Tuple.Create("柱", ComponentType.Zhu));
            addIn.Calculate();
            // walls[0] and walls[2] both carry a 6000 × 3000 left side of 18,000,000 mm², as the
            // sum checked at the end shows.
            var walls = components.Where(c => c.ComponentType == ComponentType.Qiang).ToArray();
            GiveQuota(walls[2], "SL*1.02");
            GiveQuota(walls[0], "左侧面积");
            GiveBill(components.Single(c => c.ComponentType == ComponentType.Zhu));
            var helper = new StatisticsHelper(addIn.Get<IRevitModelManager>(), addIn.Get<IComponentGroupManager>());

            helper.Statistics(helper.GetCalculatedInstances());

            // StatDicList holds a single entry, and its value 4 counts the three walls and the
            // column.
            Assert.Equal(4, helper.StatDicList.Values.Single());
            // Only the length and volume rows are kept, and they come out column first, then walls
            // by level.
            Assert.Equal(new[] { "柱 1F 体积 mm3 480000000", "墙 1F 长度 mm 10000", "墙 2F 长度 mm 6000" },
                helper.RealWorks.Where(r => r.CalculateExpression == "长度" || r.CalculateExpression == "体积")
                    .Select(r => string.Join(" ", r.ComponentName, r.Layer, r.CalculateExpression, r.Unit, r.InstanceWork.ToString("0.###"))));
            // The bill line and its quota line both carry the column's 480,000,000 mm³.
            Assert.Equal(new[] { "010502001 矩形柱 480000000", "A4-5 矩形柱浇筑 480000000" }, helper.QdDeWorks.Select(r => string.Join(" ", r.DeNumberText, r.ProjectName, r.Work.ToString("0.###"))));
            // A3-1 appears once even though two walls use it, because quota works are summed per
            // item.
            Assert.Equal(new[] { "A3-1", "A4-5" }, helper.DeWorks.Select(r => r.DeNumberText));
            // 18,000,000 × 1.02 = 18,360,000 from walls[2], plus 18,000,000 from walls[0], gives
            // 36,360,000.
            Assert.Equal(6000.0 * 3000.0 * 1.02 + 6000.0 * 3000.0, helper.DeWorks[0].Work, 3);
            // DisplayWork shows 3636000 while Work is 36,360,000.
            Assert.Equal("3636000", helper.DeWorks[0].DisplayWork);
        }
    }
}
