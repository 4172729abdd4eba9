using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Measure;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Rules;
using Moq;
using Xunit;

namespace BriraLin.RAC.IOServices.Tests
{
    public class SoftwareDataTests
    {
        [Fact]
        public void SoftwareDataLoadsFromTheShippedConfigDatabaseIntoTheManagers()
        {
            // The managers are doubles of 005's interfaces that keep what they are given.
            var classes = new Dictionary<ComponentType, ComponentClass>();
            var groups = new Mock<IComponentGroupManager> { DefaultValue = DefaultValue.Mock };
            groups.Setup(m => m.ComponentClassesByTypes).Returns(classes);
            groups.Setup(m => m.AddComponentClass(It.IsAny<ComponentClass>())).Callback((ComponentClass c) => classes[c.TypeId] = c).Returns(true);
            groups.Setup(m => m.GetComponent(It.IsAny<string>())).Returns((string name) => classes.Values.FirstOrDefault(c => c.Name == name));
            var rules = new Mock<IRuleManager> { DefaultValue = DefaultValue.Mock };
            rules.Setup(m => m.PrmRule).Returns(new Dictionary<ComponentType, ParameterRule>());
            rules.Setup(m => m.QtyRule).Returns(new Dictionary<ComponentType, QuantityRule>());
            rules.Setup(m => m.DedRule).Returns(new DeductionRule());
            rules.Setup(m => m.DtlRule).Returns(new Dictionary<int, QtyPriortyDetail>());
            var projectInfo = new Mock<IProjInfoManager>();
            projectInfo.Setup(m => m.ProjAttrDict).Returns(new Dictionary<string, ProjectInfoItem>());
            projectInfo.Setup(m => m.StratumItems).Returns(new List<StratumItem>());
            var structure = new Mock<IStructureSettingManager>();
            structure.Setup(m => m.ClList).Returns(new List<ConstructCl>());
            structure.Setup(m => m.JdffList).Returns(new List<ConstructJdff>());
            structure.Setup(m => m.KzList).Returns(new List<ConstructKz>());
            var measures = new Mock<IMeasureItemManager>();
            measures.Setup(m => m.MeasureItemList).Returns(new List<MeasureItem>());
            var plans = new List<MappingPlanItem>();
            var mappingPlans = new Mock<IMappingPlanManager>();
            mappingPlans.Setup(m => m.Add(It.IsAny<MappingPlanItem>())).Callback((MappingPlanItem p) => plans.Add(p));
            mappingPlans.Setup(m => m.GetAllPlanNames()).Returns(() => plans.Select(p => p.PlanName).ToList());
            var calDb = new Mock<ICalDbDataManager>();

            var container = new CompositionContainer(new AssemblyCatalog(typeof(ProjectService.ProjectDataService.ProjectDataService).Assembly));
            container.ComposeExportedValue(groups.Object);
            container.ComposeExportedValue(rules.Object);
            container.ComposeExportedValue(projectInfo.Object);
            container.ComposeExportedValue(structure.Object);
            container.ComposeExportedValue(measures.Object);
            container.ComposeExportedValue(mappingPlans.Object);
            container.ComposeExportedValue(calDb.Object);
            container.ComposeExportedValue(new Mock<ILocalRuleManager>().Object);
            container.ComposeExportedValue(new Mock<IPropertyGroupManager>().Object);
            container.ComposeExportedValue(new Mock<IModelCheckDataManager> { DefaultValue = DefaultValue.Mock }.Object);
            MefContainer.Container = container;

            container.GetExportedValue<ISoftwareDataService>().LoadSoftwareData();

            Assert.Equal(new[] { ComponentType.Zhu, ComponentType.Liang, ComponentType.Ban, ComponentType.Qiang, ComponentType.Men, ComponentType.Chuang,
                ComponentType.GouZaoZhu, ComponentType.QuanLiang, ComponentType.GuoLiang, ComponentType.YaDing, ComponentType.ZhuangJi, ComponentType.ZhuanMo,
                ComponentType.DaJiKeng, ComponentType.JiaoShouJia, ComponentType.JianZhuFanWei, ComponentType.FangJian, ComponentType.DiMian, ComponentType.TianPeng,
                ComponentType.TiJiao, ComponentType.QiangQun, ComponentType.QiangMian, ComponentType.QiTaMian, ComponentType.WuMian,
                ComponentType.XuanTiaoBan, ComponentType.GouCao, ComponentType.LouTi }, classes.Keys.ToArray());
            Assert.Equal("厚度", classes[ComponentType.Qiang].Properties.Values.Single(p => p.Code == "HD").Name);
            Assert.Equal("GB50500-2013", projectInfo.Object.ProjAttrDict["DEFBILLTEMPLATE"].DefVal);
            // The deduction rules are linked to the quantity rule they name (the wall less its openings, and the two listed not in force).
            Assert.Equal(new[] { 2, 16, 17 }, rules.Object.QtyRule[ComponentType.Qiang].Items[2].Indexes);
            Assert.Equal(2, projectInfo.Object.StratumItems.Count);
            Assert.Single(structure.Object.KzList);
            // No plan in the user folder: the default plan is loaded from the shipped mapping database.
            Assert.Equal(4, plans.Single().ComponentMappingRule.RuleItems.Count);
            calDb.Verify(m => m.LoadCalDb());
        }
    }
}
