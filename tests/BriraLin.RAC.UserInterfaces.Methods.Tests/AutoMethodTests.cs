using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// 自动套做法 over a model of walls with calculated results: the rule database's bill methods of walls
    /// (a brick wall up to 240 thick, a concrete wall above) given by the auto-method service, and the bill
    /// items' quantities the statistics sum over the walls' results.
    /// </summary>
    public class AutoMethodTests
    {
        private readonly Layer first = new Layer { Id = Guid.NewGuid(), Name = "1F" };
        private readonly List<ModelInstance> instances = new List<ModelInstance>();
        private readonly Mock<IRevitModelManager> models = new Mock<IRevitModelManager>();
        private readonly Mock<IComponentGroupManager> groups = new Mock<IComponentGroupManager>();
        private readonly Mock<ICalDbDataManager> ruleDatabases = new Mock<ICalDbDataManager>();
        private readonly MethodManager billMethods;

        public AutoMethodTests()
        {
            groups.Setup(m => m.GetComponent("墙")).Returns(new ComponentClass { Name = "墙", TypeId = ComponentType.Qiang });
            groups.Setup(m => m.GetComponent(ComponentType.Qiang)).Returns(new ComponentClass { Name = "墙", TypeId = ComponentType.Qiang });
            var model = new Mock<IRevitModel>();
            var components = new Mock<IModelComponentManager>();
            components.Setup(m => m.GetAllComponentInstances()).Returns(instances);
            model.Setup(m => m.ModelComponentManager).Returns(components.Object);
            model.Setup(m => m.TableComponentManager).Returns(new Mock<ITableComponentManager>().Object);
            var layers = new Mock<IProjLayerManager>();
            layers.Setup(m => m.Layers).Returns(new List<Layer> { first });
            layers.Setup(m => m.GetLayer(first.Id)).Returns(first);
            model.Setup(m => m.ProjLayerMgr).Returns(layers.Object);
            billMethods = new MethodManager(model.Object);
            model.Setup(m => m.QdMethodManager).Returns(billMethods);
            model.Setup(m => m.DeMethodManager).Returns(new MethodManager(model.Object));
            model.Setup(m => m.MethodTemplateManager).Returns(new MethodTemplateManager(groups.Object));
            models.Setup(m => m.ActiveRevitModel).Returns(model.Object);

            var library = new MethodTemplateManager(groups.Object);
            AddBillMethod(library, "砌体墙", "HD<=240", "010401003", "实心砖墙");
            AddBillMethod(library, "混凝土墙", "HD>240", "010504001", "直形墙");
            ruleDatabases.Setup(m => m.MethodTemplateManager).Returns(library);
        }

        private static void AddBillMethod(MethodTemplateManager library, string name, string condition, string number, string itemName)
        {
            var item = new QdMethodQdItem { MethodName = name, NumberText = number, Name = itemName, Unit = "m3", Expression = "TJ" };
            library.AddQdMethodQdItem(item);
            library.AddQdMethodDeItem(new QdMethodDeItem { MethodItemId = item.MethodItemId, NumberText = "A3-1", Name = "砌筑", Expression = "TJ" });
            library.AddQdMethodTemplate(new QdMethodTemplate { Name = name, ComponentName = "墙", JudgeCondition = condition, Ids = new List<int> { item.MethodItemId } });
        }

        private ModelInstance Wall(double thickness, double volume)
        {
            var wall = new ModelInstance { Name = "墙" + instances.Count, ComponentDef = new ModelDefine("d", first.Id, ComponentType.Qiang), AnalysisStatus = new AnalysisStatus() };
            wall.AnalysisStatus.SetResult("HD", new InterResult { Value = thickness });
            wall.AnalysisStatus.SetResult("TJ", new InterResult { Value = volume });
            instances.Add(wall);
            return wall;
        }

        private AutoMethodService Run(AutoMethodMode mode)
        {
            var service = new AutoMethodService(models.Object, ruleDatabases.Object, groups.Object);
            service.Initialize(null, new AutoMethodOption { Mode = mode }, null, null);
            service.ApplyMethod();
            return service;
        }

        [Fact]
        public void EachWallTakesTheMethodItsThicknessFitsAndTheBillItemsSumTheirVolumes()
        {
            Wall(240, 2.5);
            Wall(200, 1.5);
            Wall(300, 4);

            Run(AutoMethodMode.CoverAutoMethod);

            var statistics = new StatisticsHelper(models.Object, groups.Object);
            statistics.Statistics(instances);
            Assert.Equal(new[] { "010401003", "010504001" }, statistics.QdWorks.Select(w => w.DeNumberText));
            Assert.Equal(new[] { 4.0, 4.0 }, statistics.QdWorks.Select(w => w.Work));
            Assert.Equal(8.0, statistics.DeWorks.Single(w => w.DeNumberText == "A3-1").Work);
            Assert.True(billMethods.GetMethodInstance(instances[0].Guid, true).IsAuto);
        }

        [Fact]
        public void AMethodSetByHandStaysUnlessAllMethodsAreCovered()
        {
            var wall = Wall(240, 2.5);
            var own = new MethodInstance { InstanceGuid = wall.Guid };
            own.AddMethodItem(new MethodItemQd { NumberText = "010401004", Name = "多孔砖墙", Expression = "TJ", IsInUse = true });
            billMethods.AddMethodInstance(own, false);

            Run(AutoMethodMode.CoverAutoMethod);
            Assert.Same(own, billMethods.GetMethodInstance(wall.Guid, false));
            Assert.Null(billMethods.GetMethodInstance(wall.Guid, true));

            Run(AutoMethodMode.CoverAllMethod);
            Assert.Null(billMethods.GetMethodInstance(wall.Guid, false));
            Assert.Equal("010401003", billMethods.GetMethodInstance(wall.Guid, true).SubjectItem.Single().NumberText);
        }

        [Fact]
        public void AWallNoMethodFitsIsReportedAsFailed()
        {
            var wall = Wall(240, 2.5);
            wall.AnalysisStatus.Results.Remove("HD");

            var service = Run(AutoMethodMode.CoverNothing);

            Assert.Equal(new ComponentInstance[] { wall }, billMethods.FailedInstances);
            Assert.Null(billMethods.GetMethodInstance(wall.Guid, true));
            Assert.Contains("1个构件没有符合条件的做法", service.GetMessage());
        }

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
            public static string Write(string textData)
            {
                return WriteReport(textData);
            }
        }

        private void Serve(Autodesk.Revit.DB.Document revitDocument)
        {
            models.Setup(m => m.Document).Returns(new BriraLin.RvtWrapper.DB.Document(revitDocument));
            var batch = new CompositionBatch();
            batch.AddExportedValue(models.Object);
            batch.AddExportedValue(ruleDatabases.Object);
            BriraLin.Framework.MefContainer.Container = new CompositionContainer();
            BriraLin.Framework.MefContainer.Container.Compose(batch);
        }

        [Fact]
        public void UpholdingByTheReportSelectsTheComponentsItListsLeftWithoutAMethod()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "<model title='Uphold' units='mm'><level id='L1' name='1F' elevation='0'/><wallType id='WT' name='墙 200' width='200'/>"
                + "<wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/><wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/></model>");
            var application = new Autodesk.Revit.ApplicationServices.Application();
            var revitDocument = application.OpenDocumentFile(file);
            var ui = new Autodesk.Revit.UI.UIApplication(application);
            var walls = new Autodesk.Revit.DB.FilteredElementCollector(revitDocument).OfClass(typeof(Autodesk.Revit.DB.Wall)).ToElements();
            var fitted = Wall(240, 2.5);
            var bare = Wall(200, 1);
            fitted.RvtId = walls[0].UniqueId;
            bare.RvtId = walls[1].UniqueId;
            var report = MethodReport.Write("做法方案：规则库做法模板\r\n自动套做法完成\r\n*\r\n未套清单做法的构件\r\n-\r\n图元先关系属性\r\n编号:清单做法\r\n"
                + "墙1\t墙\t1F\t构件Id:" + bare.Guid + "\r\n*\r\n");
            Serve(revitDocument);
            try
            {
                Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new UpholdMethod().Run());
            }
            finally
            {
                BriraLin.Framework.MefContainer.Container = null;
                File.Delete(report);
                File.Delete(file);
            }

            Assert.Equal(new[] { walls[1].Id }, ui.ActiveUIDocument.Selection.GetElementIds());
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
            var wall = Wall(240, 2.5);
            var bare = Wall(200, 1);
            bare.AnalysisStatus.Results.Remove("HD");
            Run(AutoMethodMode.CoverAutoMethod);
            var revitDocument = new Autodesk.Revit.ApplicationServices.Application().NewProjectDocument(null);
            Serve(revitDocument);
            try
            {
                Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, new ClearMethod().Run());
            }
            finally
            {
                BriraLin.Framework.MefContainer.Container = null;
            }

            Assert.Null(billMethods.GetMethodInstance(wall.Guid, true));
            Assert.Empty(billMethods.FailedInstances);
        }
    }
}
