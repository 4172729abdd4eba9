using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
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
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.UI;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodSummary;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail;
using Moq;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Report.Tests
{
    /// <summary>
    /// The quota reports of the report window, made as the window makes them (the provider its factory gives for the
    /// report's type, rendered by the report list's manager), over walls and a column on two storeys whose quota
    /// methods take their quantities from the components' calculated results.
    /// </summary>
    public class ReportTests
    {
        private readonly Layer first = new Layer { Id = Guid.NewGuid(), Name = "1F" };
        private readonly Layer second = new Layer { Id = Guid.NewGuid(), Name = "2F" };
        private readonly List<ModelInstance> instances = new List<ModelInstance>();
        private readonly MethodManager quotaMethods;
        private readonly CompositionContainer container;

        public ReportTests()
        {
            var model = new Mock<IRevitModel>();
            var components = new Mock<IModelComponentManager>();
            components.Setup(m => m.GetAllComponentInstances()).Returns(instances);
            model.Setup(m => m.ModelComponentManager).Returns(components.Object);
            model.Setup(m => m.TableComponentManager).Returns(new Mock<ITableComponentManager>().Object);
            var layers = new Mock<IProjLayerManager>();
            layers.Setup(m => m.GetLayer(It.IsAny<Guid>())).Returns((Guid id) => new[] { first, second }.FirstOrDefault(l => l.Id == id));
            layers.Setup(m => m.Layers).Returns(new List<Layer> { first, second });
            model.Setup(m => m.ProjLayerMgr).Returns(layers.Object);
            model.Setup(m => m.GetProjectFilePathWithoutExtension()).Returns(Path.Combine(Path.GetTempPath(), "办公楼"));
            quotaMethods = new MethodManager(model.Object);
            model.Setup(m => m.DeMethodManager).Returns(quotaMethods);
            var models = new Mock<IRevitModelManager>();
            models.Setup(m => m.CurrentModel).Returns(model.Object);
            var groups = new Mock<IComponentGroupManager>();
            groups.Setup(m => m.GetComponent(ComponentType.Qiang)).Returns(new ComponentClass { Name = "墙" });
            groups.Setup(m => m.GetComponent(ComponentType.Zhu)).Returns(new ComponentClass { Name = "柱" });

            container = new CompositionContainer(new TypeCatalog(typeof(ReportFactory), typeof(DeBuHanCsProvider), typeof(DeCsLayerProvider),
                typeof(MethodOutService), typeof(ReportCategoryManager), typeof(RealWorkProvider)));
            container.ComposeExportedValue(models.Object);
            container.ComposeExportedValue(groups.Object);
        }

        private static MethodItemIn Item(string number, string expression, bool isCs = false, double value = 0) =>
            new MethodItemIn { NumberText = number, Name = number, Unit = "m3", Expression = expression, IsCs = isCs, Value = value, IsInUse = true };

        /// <summary>
        /// A calculated component of the layer whose method (custom, or automatic) has these quota items.
        /// </summary>
        private ModelInstance Component(ComponentType type, Layer layer, double volume, bool isAuto, params MethodItemBase[] items)
        {
            var instance = new ModelInstance { Name = type + layer.Name, ComponentDef = new ModelDefine("d", layer.Id, type), AnalysisStatus = new AnalysisStatus() };
            instance.AnalysisStatus.SetResult("TJ", new InterResult { Value = volume });
            instances.Add(instance);
            var method = new MethodInstance { InstanceGuid = instance.Guid, IsAuto = isAuto };
            foreach (var item in items) method.AddMethodItem(item);
            quotaMethods.AddMethodInstance(method, isAuto);
            return instance;
        }

        private StiReport Make(ReportType type)
        {
            var report = container.GetExportedValue<IReportFactory>().GetProduct(type).GenerateReport(null, false);
            container.GetExportedValue<IReportCategoryManager>().RenderReport(report, true);
            return report;
        }

        private static string[] Column(StiReport report, string name) =>
            report.RenderedPages[0].Components.OfType<StiText>().Where(t => t.Name == name).Select(t => t.Text).ToArray();

        [Fact]
        public void TheQuotaReportTotalsEachItemFromTheComponentsResultsAndLeavesTheMeasuresOut()
        {
            Component(ComponentType.Qiang, first, 2.5, false, Item("A3-1", "TJ"), Item("A12-1", "TJ", isCs: true));
            Component(ComponentType.Qiang, second, 1.5, false, Item("A3-1", "TJ"));
            Component(ComponentType.Zhu, first, 0.4, false, Item("A4-5", "TJ"));

            var report = Make(ReportType.MS_DeBuHanCs);

            Assert.Equal("定额工程量汇总表（不含措施）", Column(report, "Title").Single());
            Assert.Equal(new[] { "A3-1", "A4-5" }, Column(report, "Number"));
            Assert.Equal(new[] { "4", "0.4" }, Column(report, "Quantity"));
            Assert.Equal("工程名称：办公楼", Column(report, "Project").Single());
        }

        [Fact]
        public void ByLayerACustomMethodWinsOverTheAutomaticOneAndAnItemNamingNoResultKeepsItsOwnQuantity()
        {
            var wall = Component(ComponentType.Qiang, first, 2.5, false, Item("A3-1", "TJ"), Item("A12-1", "JSJMJ", isCs: true, value: 12));
            var automatic = new MethodInstance { InstanceGuid = wall.Guid, IsAuto = true };
            automatic.AddMethodItem(Item("A3-9", "TJ"));
            quotaMethods.AddMethodInstance(automatic, true);
            Component(ComponentType.Qiang, second, 1.5, true, Item("A3-1", "TJ"));

            var report = Make(ReportType.MS_DeCsLayer);

            Assert.Equal(new[] { "1F", "1F", "2F" }, Column(report, "Layer"));
            Assert.Equal(new[] { "A12-1", "A3-1", "A3-1" }, Column(report, "Number"));
            Assert.Equal(new[] { "12", "2.5", "1.5" }, Column(report, "Quantity"));
            Assert.Equal(new[] { "True", "False", "False" }, Column(report, "Cs"));
        }

        [Fact]
        public void TheRealQuantityReportTotalsTheComponentsResultsPerLayerAndClass()
        {
            Component(ComponentType.Qiang, second, 1.5, false);
            Component(ComponentType.Qiang, first, 2.5, false);
            Component(ComponentType.Qiang, first, 1.0, false);
            Component(ComponentType.Zhu, first, 0.4, false);

            var report = Make(ReportType.RD_RealWork);

            Assert.Equal(new[] { "1F", "1F", "2F" }, Column(report, "Layer"));
            Assert.Equal(new[] { "墙", "柱", "墙" }, Column(report, "Type"));
            Assert.Equal(new[] { "2", "1", "1" }, Column(report, "Count"));
            Assert.Equal(new[] { "3.5", "0.4", "1.5" }, Column(report, "Quantity"));
        }
    }
}
