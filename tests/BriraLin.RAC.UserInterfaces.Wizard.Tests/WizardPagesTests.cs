using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.Framework;
using BriraLin.RAC.Impl.DataManager.RuleManager;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Impl.DataManager.ProjectManager;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Wizard.Tests
{
    /// <summary>
    /// The wizard's storey and 砼 material pages on a project of two storeys.
    /// </summary>
    public partial class WizardPagesTests
    {
        private readonly Layer first = new Layer { Id = Guid.NewGuid(), Name = "1F", Level = 0, Height = 3 };
        private readonly Layer second = new Layer { Id = Guid.NewGuid(), Name = "2F", Level = 3, Height = 3 };
        private readonly IProjLayerManager storeys;
        private readonly Mock<IRevitModel> model = new Mock<IRevitModel>();
        private readonly Mock<IRevitModelManager> manager = new Mock<IRevitModelManager>();

        public WizardPagesTests()
        {
            // 009's storey manager of a project (made by the project model in the program).
            storeys = (IProjLayerManager)Activator.CreateInstance(typeof(ProjLayerManager),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null }, null);
            storeys.Layers.Add(first);
            storeys.Layers.Add(second);
            model.Setup(m => m.ProjLayerMgr).Returns(storeys);
            manager.Setup(m => m.CurrentModel).Returns(model.Object);
        }

        [Fact]
        public void ConfirmingTheStoreyRowsWritesTheirEditsIntoTheProjectsStoreys()
        {
            // The storey page's confirm (its view model holds WPF views, which Mono cannot load):
            // each row written into its storey, then the rows' storeys made the project's (the
            // storey manager keeps them in the project's document: a document of the Revit stand-in).
            var models = OpenProject();
            var storeys = models.CurrentModel.ProjLayerMgr;
            storeys.Layers.Add(first);
            storeys.Layers.Add(second);
            var rows = storeys.Layers.Select(l => new LayerItemViewModel(storeys, l)).ToList();
            IList<Layer> modified = null;
            storeys.LayerModified += (s, e) => modified = e.ModifiedLayers;

            Assert.DoesNotContain(rows, r => r.IsChangedWithAllChild);
            rows[1].Name = "二层";
            Assert.True(rows[1].IsChangedWithAllChild);
            rows.ForEach(r => r.BindToProj(storeys, null));
            storeys.ModifyAllLayers(rows.Select(r => r.Layer).ToList());

            Assert.Equal(new[] { "1F", "二层" }, storeys.Layers.Select(l => l.Name));
            Assert.Same(second, modified[1]);
        }

        [Fact]
        public void TheConcreteTableReadsAndReplacesTheProjectsSettingsByStoreyNames()
        {
            var models = OpenProject();
            var project = models.CurrentModel;
            project.ProjLayerMgr.Layers.Add(first);
            project.ProjLayerMgr.Layers.Add(second);
            project.ProjStructureSetMgr.ProjectTclSettings.Add(new ProjectTclSetting { Clmc = "C25", Layers = new List<Layer> { first } });
            var service = new TclDataService
            {
                RmDataManage = models,
                SysStructureSetManager = MefContainer.Container.GetExportedValue<IStructureSettingManager>(),
                GroupManager = MefContainer.Container.GetExportedValue<IComponentGroupManager>()
            };

            var row = service.GetTcl().Single();
            Assert.Equal("1F", row.Layers);
            row.Layers = "1F;2F";
            row.ClName = "C30";
            service.SaveData();

            var saved = project.ProjStructureSetMgr.ProjectTclSettings.Single();
            Assert.Equal("C30", saved.Clmc);
            Assert.Equal(new[] { first, second }, saved.Layers);
        }

        [Fact]
        public void RecoveringTheBillsDeductionRulesDropsTheProjectsOwnRulesOfThatSetOnly()
        {
            // The recovery window's confirm on a bill project, with the cross-storey set left unticked.
            var rules = (IProjDeductionRuleManager)Activator.CreateInstance(typeof(ProjDeductionRuleManager), true);
            rules.QdDeductionRules.Add(new ProjectDeductionRule());
            rules.KcDeductionRules.Add(new ProjectDeductionRule());
            model.Setup(m => m.ProjDeductionRuleMgr).Returns(rules);
            manager.Setup(m => m.ActiveRevitModel).Returns(model.Object);
            var container = new CompositionContainer();
            var batch = new CompositionBatch();
            batch.AddExportedValue(manager.Object);
            container.Compose(batch);
            MefContainer.Container = container;

            CalcRule.RecoverQdDeduction(Mode.Bill, true);
            CalcRule.RecoverQdDeduction(Mode.BillDeduct, false);

            Assert.Empty(rules.QdDeductionRules);
            Assert.Single(rules.KcDeductionRules);
        }

        [Fact]
        public void ThePriorityTabShowsThePriorityDetailOfTheClassSelected()
        {
            var rules = (IRuleManager)Activator.CreateInstance(typeof(RuleManager),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { manager.Object }, null);
            rules.DtlRule[7] = new QtyPriortyDetail { Id = 7, PriorityDetail = "墙优先于柱" };
            rules.ContextUIExtension = new ClassUIExtensionContext { CurrentSelectedClassInfo = new ClassInfo { Id = 7 } };
            var page = new ProjectPriorityViewModel(rules);

            page.InitData();

            Assert.Equal("墙优先于柱", page.PriorityDetial);
        }
    }
}
