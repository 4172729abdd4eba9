/*
 * Exercises automatic method assignment by AutoMethodService and three method commands on a
 * project of three 1F walls, 6000, 4000 and 9000 long and 3000 high. The constructor opens the
 * model, maps the walls as Qiang components and calculates them. Only after that does it add two
 * wall templates whose conditions split on L at 6000. Run builds a new service over the add-in's
 * managers for one mode and applies it. Tests read results back through the project's
 * QdMethodManager, StatisticsHelper, or command subclasses that expose protected entry points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// 自动套做法 over a calculated project of the add-in as its start joins it, three walls on the first storey (6 m,
    /// 4 m and 9 m long, 3 m high): the project's bill method templates of walls (a brick wall up to 6 m long, a
    /// concrete wall above) given by the auto-method service, and the bill items' quantities (左侧面积 SL, mm²) the
    /// statistics sum over the walls' results.
    /// </summary>
    public class AutoMethodTests : IDisposable
    {
        private const string Model = @"<model title='Uphold' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' topLevel='L2' start='0,4000' end='4000,4000'/>
  <wall id='W3' type='WT' level='L1' topLevel='L2' start='0,8000' end='9000,8000'/>
</model>";

        /// <summary>
        /// Holds the opened document, the mapped walls and the add-in's managers; it is disposed
        /// after every test.
        /// </summary>
        private readonly TheAddIn addIn = new TheAddIn();
        private readonly Autodesk.Revit.DB.Document document;
        private readonly IList<ModelInstance> walls;

        public AutoMethodTests()
        {
            document = addIn.Open(Model);
            // Tests index into this list; the CoverAllMethod case expects walls[0] to fit L<=6000.
            walls = addIn.Map(Tuple.Create("墙", ComponentType.Qiang));
            addIn.Calculate();

            // The templates are added after Calculate, so calculation runs with none; a wall
            // exactly 6000 long meets the first condition, not the second.
            AddBillMethod(addIn.Model.MethodTemplateManager, "砌体墙", "L<=6000", "010401003", "实心砖墙");
            AddBillMethod(addIn.Model.MethodTemplateManager, "混凝土墙", "L>6000", "010504001", "直形墙");
        }

        public void Dispose()
        {
            addIn.Dispose();
        }

        private IMethodManager BillMethods
        {
            get { return addIn.Model.QdMethodManager; }
        }

        /// <summary>
        /// Adds one bill item, one quota item A3-1 linked to it through MethodItemId, and one
        /// template listing that item id; both templates reuse the quota number A3-1, which is why
        /// its total covers every wall.
        /// </summary>
        private static void AddBillMethod(IMethodTemplateManager library, string name, string condition, string number, string itemName)
        {
            var item = new QdMethodQdItem { MethodName = name, NumberText = number, Name = itemName, Unit = "m2", Expression = "SL" };
            library.AddQdMethodQdItem(item);
            library.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = item.MethodItemId, NumberText = "A3-1", Name = "砌筑", Expression = "SL" });
            library.AddQdMethodTemplate(new QdMethodTemplate { Name = name, ComponentName = "墙", JudgeCondition = condition, Ids = new List<int> { item.MethodItemId } });
        }

        /// <summary>
        /// A new service per call, so two runs in one test share no service state; Initialize is
        /// given only the mode.
        /// </summary>
        private AutoMethodService Run(AutoMethodMode mode)
        {
            var service = new AutoMethodService(addIn.Get<IRevitModelManager>(), addIn.Get<ICalDbDataManager>(), addIn.Get<IComponentGroupManager>());
            service.Initialize(null, new AutoMethodOption { Mode = mode }, null, null);
            service.ApplyMethod();
            return service;
        }

        [Fact]
        public void EachWallTakesTheMethodItsLengthFitsAndTheBillItemsSumTheirAreas()
        {
            Run(AutoMethodMode.CoverAutoMethod);

            var statistics = new StatisticsHelper(addIn.Get<IRevitModelManager>(), addIn.Get<IComponentGroupManager>());
            statistics.Statistics(walls);
            Assert.Equal(new[] { "010401003", "010504001" }, statistics.QdWorks.Select(w => w.DeNumberText));
            // Worked sums: W1 6000 and W2 4000 fit L<=6000, giving (6000+4000)*3000 = 30,000,000;
            // W3 9000 fits L>6000, giving 27,000,000.
            Assert.Equal(new[] { (6000.0 + 4000.0) * 3000.0, 9000.0 * 3000.0 }, statistics.QdWorks.Select(w => w.Work));
            // A3-1 belongs to both templates, so it sums all three walls: 19000*3000 = 57,000,000.
            Assert.Equal(19000.0 * 3000.0, statistics.DeWorks.Single(w => w.DeNumberText == "A3-1").Work);
            Assert.True(BillMethods.GetMethodInstance(walls[0].Guid, true).IsAuto);
        }

        [Fact]
        public void AMethodSetByHandStaysUnlessAllMethodsAreCovered()
        {
            var wall = walls[0];
            var own = new MethodInstance { InstanceGuid = wall.Guid };
            own.AddMethodItem(new MethodItemQd { NumberText = "010401004", Name = "多孔砖墙", Expression = "SL", IsInUse = true });
            // Added with false and read back with false, apart from the automatic method read with
            // true.
            BillMethods.AddMethodInstance(own, false);

            // CoverAutoMethod keeps the hand-set method and assigns no automatic one to this wall;
            // CoverAllMethod then removes it and assigns the template the 6000 wall fits.
            Run(AutoMethodMode.CoverAutoMethod);
            Assert.Same(own, BillMethods.GetMethodInstance(wall.Guid, false));
            Assert.Null(BillMethods.GetMethodInstance(wall.Guid, true));

            Run(AutoMethodMode.CoverAllMethod);
            Assert.Null(BillMethods.GetMethodInstance(wall.Guid, false));
            Assert.Equal("010401003", BillMethods.GetMethodInstance(wall.Guid, true).SubjectItem.Single().NumberText);
        }

        [Fact]
        public void AWallNoMethodFitsIsReportedAsFailed()
        {
            var wall = walls[0];
            // With its 长度 result removed the test expects no template to fit this wall.
            wall.AnalysisStatus.Results.Remove("长度");

            var service = Run(AutoMethodMode.CoverNothing);

            // Even in CoverNothing mode the wall is recorded as failed and the service message
            // counts it.
            Assert.Equal(new ComponentInstance[] { wall }, BillMethods.FailedInstances);
            Assert.Null(BillMethods.GetMethodInstance(wall.Guid, true));
            Assert.Contains("1个构件没有符合条件的做法", service.GetMessage());
        }

        /// <summary>
        /// Subclass only to reach the command's ExecuteInternal from a test, passing null command
        /// data and element set.
        /// </summary>
        private sealed class UpholdMethod : BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands.UpholdMethodCommand
        {
            public Autodesk.Revit.UI.Result Run()
            {
                string message = null;
                return ExecuteInternal(null, ref message, null);
            }
        }

        private sealed class MethodReport : BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands.AutoMethodReportCommand
        {
            /// <summary>
            /// Exposes WriteReport, which returns the path of the written report; the test deletes
            /// it in its finally block.
            /// </summary>
            public static string Write(string textData)
            {
                return WriteReport(textData);
            }
        }

        [Fact]
        public void UpholdingByTheReportSelectsTheComponentsItListsLeftWithoutAMethod()
        {
            var bare = walls[1];
            // The report lists walls[1] after the 未套清单做法的构件 heading, identified by 构件Id: and its
            // Guid.
            var report = MethodReport.Write("做法方案：规则库做法模板\r\n自动套做法完成\r\n*\r\n未套清单做法的构件\r\n-\r\n图元先关系属性\r\n编号:清单做法\r\n"
                + "墙1\t墙\t1F\t构件Id:" + bare.Guid + "\r\n*\r\n");
            try
            {
                Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new UpholdMethod().Run());
            }
            finally
            {
                File.Delete(report);
            }

            // Running the command must select exactly that wall's element in the active UI
            // document.
            Assert.Equal(new[] { document.GetElement(bare.RvtId).Id }, addIn.Host.ActiveUIDocument.Selection.GetElementIds());
        }

        private sealed class ClearMethod : BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands.ClearMethodCommand
        {
            public Autodesk.Revit.UI.Result Run()
            {
                string message = null;
                return ExecuteInternal(null, ref message, null);
            }
        }

        [Fact]
        public void ClearingMethodsTakesOffTheWallsMethodsAndTheFailedList()
        {
            var wall = walls[0];
            // walls[1] loses its 长度 result so the run leaves a non-empty failed list for the clear
            // command to empty.
            walls[1].AnalysisStatus.Results.Remove("长度");
            Run(AutoMethodMode.CoverAutoMethod);
            Assert.NotEmpty(BillMethods.FailedInstances);

            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new ClearMethod().Run());

            Assert.Null(BillMethods.GetMethodInstance(wall.Guid, true));
            Assert.Empty(BillMethods.FailedInstances);
        }
    }
}
