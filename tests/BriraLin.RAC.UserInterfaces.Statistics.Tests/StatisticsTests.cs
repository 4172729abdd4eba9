using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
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
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Statistics.Tests
{
    /// <summary>
    /// The statistics the statistics window shows, over a project of walls on two floors and a column, with
    /// their calculated results, a quota method (做法) on two walls and a bill method on the column.
    /// </summary>
    public class StatisticsTests
    {
        private readonly Layer first = new Layer { Id = Guid.NewGuid(), Name = "1F" };
        private readonly Layer second = new Layer { Id = Guid.NewGuid(), Name = "2F" };
        private readonly Mock<IMethodManager> billMethods = new Mock<IMethodManager>();
        private readonly Mock<IMethodManager> quotaMethods = new Mock<IMethodManager>();

        private ModelInstance Calculated(ComponentType type, Layer layer, params object[] results)
        {
            var instance = new ModelInstance { ComponentDef = new ModelDefine(Guid.NewGuid().ToString(), layer.Id, type), AnalysisStatus = new AnalysisStatus() };
            for (int i = 0; i < results.Length; i += 2)
            {
                instance.AnalysisStatus.SetResult((string)results[i], new InterResult { Value = Convert.ToDouble(results[i + 1]) });
            }
            return instance;
        }

        private void GiveQuota(ModelInstance instance, string expression)
        {
            var method = new MethodInstance { InstanceGuid = instance.Guid };
            method.AddMethodItem(new MethodItemDe { NumberText = "A3-1", Name = "砖墙砌筑", Unit = "10m3", Expression = expression, CodeConversions = "10", IsInUse = true });
            quotaMethods.Setup(m => m.GetMethodInstance(instance.Guid, false)).Returns(method);
        }

        private void GiveBill(ModelInstance instance)
        {
            var bill = new MethodItemQd { NumberText = "010502001", Name = "矩形柱", Unit = "m3", Expression = "TJ", IsInUse = true };
            bill.DeItems.Add(new MethodItemDe { NumberText = "A4-5", Name = "矩形柱浇筑", Unit = "m3" });
            var method = new MethodInstance { InstanceGuid = instance.Guid };
            method.AddMethodItem(bill);
            billMethods.Setup(m => m.GetMethodInstance(instance.Guid, true)).Returns(method);
        }

        private StatisticsHelper Helper(params ModelInstance[] instances)
        {
            var layers = new Mock<IProjLayerManager>();
            layers.Setup(m => m.Layers).Returns(new List<Layer> { first, second });
            layers.Setup(m => m.GetLayer(It.IsAny<Guid>())).Returns<Guid>(id => new[] { first, second }.FirstOrDefault(l => l.Id == id));
            var components = new Mock<IModelComponentManager>();
            components.Setup(m => m.GetAllComponentInstances()).Returns(instances.ToList());
            var model = new Mock<IRevitModel>();
            model.Setup(m => m.ProjLayerMgr).Returns(layers.Object);
            model.Setup(m => m.ModelComponentManager).Returns(components.Object);
            model.Setup(m => m.QdMethodManager).Returns(billMethods.Object);
            model.Setup(m => m.DeMethodManager).Returns(quotaMethods.Object);
            var models = new Mock<IRevitModelManager>();
            models.Setup(m => m.ActiveRevitModel).Returns(model.Object);

            var groups = new Mock<IComponentGroupManager>();
            groups.Setup(m => m.GetComponent(ComponentType.Qiang)).Returns(new ComponentClass { Name = "墙", OrderIndex = 1 });
            groups.Setup(m => m.GetComponent(ComponentType.Zhu)).Returns(new ComponentClass { Name = "柱", OrderIndex = 2 });
            var quantities = new List<PropertyItem>
            {
                new PropertyItem("TJ") { Name = "体积", Unit = "m3", UseInBillRationExp = true, OrderIndex = 1 },
                new PropertyItem("MJ") { Name = "面积", Unit = "m2", UseInBillRationExp = true, OrderIndex = 2 },
                new PropertyItem("KZ") { Name = "是否扣减", UseInBillRationExp = false, OrderIndex = 3 },
            };
            groups.Setup(m => m.GetProperties(It.IsAny<ComponentType>())).Returns(quantities);
            return new StatisticsHelper(models.Object, groups.Object);
        }

        [Fact]
        public void CalculatedQuantitiesAreTotalledByComponentTypeAndLayerAndQuotaItemsThroughTheMethods()
        {
            var wall1 = Calculated(ComponentType.Qiang, second, "体积", 3, "面积", 12, "是否扣减", 1);
            var wall2 = Calculated(ComponentType.Qiang, first, "体积", 2.5, "面积", 10);
            var wall3 = Calculated(ComponentType.Qiang, first, "体积", 1.5);
            var column = Calculated(ComponentType.Zhu, first, "体积", 0.4);
            var notCalculated = new ModelInstance { ComponentDef = new ModelDefine("x", first.Id, ComponentType.Qiang), AnalysisStatus = new AnalysisStatus() };
            GiveQuota(wall1, "TJ*1.02");
            GiveQuota(wall2, "体积");
            GiveBill(column);
            var helper = Helper(wall1, wall2, wall3, column, notCalculated);

            helper.Statistics(helper.GetCalculatedInstances());

            Assert.Equal(4, helper.StatDicList.Values.Single());
            Assert.Equal(new[] { "墙 1F 体积 m3 4", "墙 1F 面积 m2 10", "墙 2F 体积 m3 3", "墙 2F 面积 m2 12", "柱 1F 体积 m3 0.4" },
                helper.RealWorks.Select(r => string.Join(" ", r.ComponentName, r.Layer, r.CalculateExpression, r.Unit, r.InstanceWork)));
            Assert.Equal(new[] { "010502001 矩形柱 0.4", "A4-5 矩形柱浇筑 0.4" }, helper.QdDeWorks.Select(r => string.Join(" ", r.DeNumberText, r.ProjectName, r.Work)));
            Assert.Equal(new[] { "A3-1 0.556", "A4-5 0.4" }, helper.DeWorks.Select(r => r.DeNumberText + " " + r.DisplayWork));
            Assert.Equal(3 * 1.02 + 2.5, helper.DeWorks[0].Work, 6);
        }
    }
}
