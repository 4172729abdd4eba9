using System;
using System.Linq;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Loader;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Modeling.Tests
{
    /// <summary>
    /// The mapping plan window's data, on a new project of the add-in with a plan of the user's.
    /// </summary>
    public class MappingPlanTests : IDisposable
    {
        private readonly TheAddIn addIn = new TheAddIn();
        private readonly MappingPlanItem saved = new MappingPlanItem { PlanName = "柱梁-" + Guid.NewGuid().ToString("N") };

        public MappingPlanTests()
        {
            addIn.Open("<model title='Plans' units='mm'><level id='L1' name='1F' elevation='0'/></model>");
            saved.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem { BimName = "柱", RevitKey = "KZ", GroupName = "柱" });
            addIn.Get<MappingPlanService>().AddPlan(saved);
        }

        public void Dispose()
        {
            addIn.Get<MappingPlanService>().RemovePlan(saved);
            addIn.Dispose();
        }

        [Fact]
        public void APlanAppliedWithItsEditedRowsBecomesTheProjectsRulesAndIsKeptInItsFile()
        {
            // The plans' rows as the window's 应用 reaches them (its plan list holds WPF views, which Mono cannot load).
            var session = addIn.Get<IRevitModelManager>().CurSessionCtx;
            var data = CtxHelper.GetData<ComponentMappingData>(session);
            var rows = data.GetPlanData(saved.PlanName);
            rows["KZ"].RevitKey = "框架柱";
            data.LocalSave(saved.PlanName, rows);
            data.ApplyPlanToCurDoc(saved.PlanName);
            // Closing, the window keeps the plan shown in its file.
            var file = MappingPlanService.PlanFilePath(saved.PlanName);
            addIn.Get<ICommonIoService>().SessionSave(file, saved.PlanName);

            Assert.Equal(new[] { "框架柱" }, addIn.Model.ModelMappingData.ComponentMappingRule.RuleItems.Select(r => r.RevitKey));
            Assert.Equal("框架柱", addIn.Get<MappingPlanService>().LoadFromFile(file).ComponentMappingRule.RuleItems.Single().RevitKey);
            Assert.Same(data, CtxHelper.GetData<ComponentMappingData>(session));
        }

        [Fact]
        public void ANameGivenToThePlanNameBoxShowsAndEnablesItsConfirm()
        {
            // The rename window puts the old name in the box; duplicating, the user types one into the empty box.
            var name = new NewPlanNameViewModel();
            string changed = null;
            var refreshed = 0;
            name.PropertyChanged += (s, e) => changed = e.PropertyName;
            name.ConfirmCommand.CanExecuteChanged += (s, e) => refreshed++;

            name.PlanName = "柱梁方案";

            Assert.Equal("PlanName", changed);
            Assert.Equal(1, refreshed);
            Assert.True(name.ConfirmCommand.CanExecute(null));
        }
    }
}
