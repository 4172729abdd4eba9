using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using Emoa.Core;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Wizard.Tests
{
    /// <summary>
    /// The wizard's pages on a new project of the add-in of two storeys (its levels 1F and 2F).
    /// </summary>
    public partial class WizardPagesTests : IDisposable
    {
        private readonly TheAddIn addIn = new TheAddIn();

        public WizardPagesTests()
        {
            addIn.Open("<model title='Demo' units='mm'><level id='L1' name='1F' elevation='0'/><level id='L2' name='2F' elevation='3000'/></model>");
        }

        public void Dispose()
        {
            addIn.Dispose();
        }

        private IList<Layer> Storeys
        {
            get { return addIn.Model.ProjLayerMgr.Layers; }
        }

        [Fact]
        public void ConfirmingTheStoreyRowsWritesTheirEditsIntoTheProjectsStoreys()
        {
            // The storey page's confirm (its view model holds WPF views, which Mono cannot load): each row written
            // into its storey, then the rows' storeys made the project's (kept in the project's document).
            var storeys = addIn.Model.ProjLayerMgr;
            var second = Storeys[1];
            var rows = Storeys.Select(l => new LayerItemViewModel(storeys, l)).ToList();
            IList<Layer> modified = null;
            storeys.LayerModified += (s, e) => modified = e.ModifiedLayers;

            Assert.DoesNotContain(rows, r => r.IsChangedWithAllChild);
            rows[1].Name = "二层";
            Assert.True(rows[1].IsChangedWithAllChild);
            rows.ForEach(r => r.BindToProj(storeys, null));
            storeys.ModifyAllLayers(rows.Select(r => r.Layer).ToList());

            Assert.Equal(new[] { "1F", "二层" }, Storeys.Select(l => l.Name));
            Assert.Same(second, modified[1]);
        }

        [Fact]
        public void TheStructurePagesConcreteTableReadsAndReplacesTheProjectsSettingsByStoreyNames()
        {
            // The structure page's tables as it loads them and its save on 完成 (its control view model holds WPF
            // tabs): a row's choices are the shipped structure data's materials.
            var settings = addIn.Model.ProjStructureSetMgr.ProjectTclSettings;
            settings.Clear();
            settings.Add(new ProjectTclSetting { Clmc = "C25", Layers = new List<Layer> { Storeys[0] } });
            var concrete = addIn.Get<TclViewModel>();
            var masonry = addIn.Get<QtclViewModel>();
            concrete.GetData();
            masonry.GetData();

            var row = concrete.TList.Single();
            Assert.Equal(new[] { "1F", "混凝土" }, new[] { row.Layers, row.ClNameList.Single() });
            row.Layers = "1F;2F";
            row.ClName = "C30";
            new ProjectWizardSaveAction(concrete, masonry).Execute();

            var saved = settings.Single();
            Assert.Equal("C30", saved.Clmc);
            Assert.Equal(Storeys, saved.Layers);
        }

        [Fact]
        public void TheModePageOpensOnTheProjectsRuleDatabaseAndChoosingKanChaMakesItTheProjectsWithItsTemplates()
        {
            // The calculation mode page below WPF: its chosen bill and quota (ProInfos), its bill list and the lookups
            // its 完成 makes (CalDbService).
            var databases = addIn.Get<ICalDbDataManager>();
            var rules = databases.GetCalDbService();
            var dangAn = rules.GetRuleItemCodes().Single(r => r.Item1.EndsWith("_DangAn.xml"));
            var kanCha = rules.GetRuleItemCodes().Single(r => r.Item1.EndsWith("_KanCha.xml"));
            var chosen = new ProInfos();

            // Confirmed unchanged, the bill's rule is the project's and the active one: no prompt.
            Assert.Equal(new[] { dangAn.Item2, "GB50500-2013" }, new[] { chosen.bill, chosen.ration });
            Assert.Equal(new[] { dangAn.Item1, dangAn.Item1, dangAn.Item1 }, new[] { rules.GetRuleItemCode(chosen.bill), rules.GetDbPath(), rules.GetRuleQTDbPath() });

            rules.ModelCalRuleSave(rules.GetRuleItemCode(kanCha.Item2));

            Assert.Equal(new[] { kanCha.Item1, kanCha.Item2 }, new[] { rules.GetDbPath(), chosen.bill });
            Assert.Equal("混凝土柱", databases.MethodTemplateManager.GetAllQdMethodTemplates().Single().Name);
        }

        [Fact]
        public void RecoveringTheBillsDeductionRulesDropsTheProjectsOwnRulesOfThatSetOnly()
        {
            // The recovery window's confirm on a bill project, with the cross-storey set left unticked.
            var rules = addIn.Model.ProjDeductionRuleMgr;
            rules.QdDeductionRules.Add(new ProjectDeductionRule());
            rules.KcDeductionRules.Add(new ProjectDeductionRule());
            var survey = rules.KcDeductionRules.Count;

            CalcRule.RecoverQdDeduction(Mode.Bill, true);
            CalcRule.RecoverQdDeduction(Mode.BillDeduct, false);

            Assert.Empty(rules.QdDeductionRules);
            Assert.Equal(survey, rules.KcDeductionRules.Count);
        }

        [Fact]
        public void ThePriorityTabShowsThePriorityDetailOfTheClassSelected()
        {
            var rules = addIn.Get<IRuleManager>();
            rules.DtlRule[7] = new QtyPriortyDetail { Id = 7, PriorityDetail = "墙优先于柱" };
            rules.ContextUIExtension = new ClassUIExtensionContext { CurrentSelectedClassInfo = new ClassInfo { Id = 7 } };
            var page = new ProjectPriorityViewModel(rules);

            page.InitData();

            Assert.Equal("墙优先于柱", page.PriorityDetial);
        }

        [Fact]
        public void TheDeductionRuleListShowsARuleItemBoundToNoNode()
        {
            // A rule item with IdReference 0 (no node): its record names the id without a node name.
            var rules = addIn.Get<IRuleManager>();
            rules.DedRule.Items[900] = new DeductionRuleItem { Id = 900, RuleId = rules.DedRule.Key, DeductTypeId = Core.DB.Component.Types.ComponentType.Chuang, IdReference = 0, Level1 = "1F", UnitName = "樘" };
            var service = addIn.Container.GetExportedValue<UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core.IDeductionRuleDataService>("Qd_De");

            var records = service.GetRuleDatas(Core.DB.Component.Types.ComponentType.Chuang, false).SelectMany(r => r.RuleExecutionRecord);

            Assert.Equal("表达式来源 : Id = 0 ", records.Single(r => r.Describe == "1F|樘").ExpString);
        }
    }
}
