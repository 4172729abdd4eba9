/*
 * Checks the model-mapping side of the add-in over one opened project: storeys made from its
 * levels, a saved plan applied through the model-mapping view model, rule matching by the longest
 * key found in a name, and confirming a group's category. Each test gets a new TheAddIn, opened in
 * the constructor and disposed with the test, so rules or mappings one test adds don't reach
 * another. Only the saved-plan test writes a plan file, which Dispose removes when saved is set.
 */
using System;
using System.IO;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.Tests;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Modeling.Tests
{
    /// <summary>
    /// The model-mapping window's view model in the add-in, on a new project of two storeys: two walls, a slab and a
    /// column on the first, a wall on the second.
    /// </summary>
    public class ModelMappingTests : IDisposable
    {
        private const string Model = @"<model title='Mapping' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <level id='L3' name='屋面' elevation='6300'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <family name='构造柱' category='OST_StructuralColumns'>
    <symbol id='G2' name='GZ 200'><param name='b' value='200' type='length'/><param name='h' value='200' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000'/>
  <floor id='F1' type='FT' level='L1'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='2000,2000'/>
  <column id='G1' type='G2' level='L1' topLevel='L2' at='0,2000'/>
  <wall id='W3' type='WT' level='L2' height='3000' start='0,0' end='0,4000'/>
</model>";

        private readonly TheAddIn addIn = new TheAddIn();
        /// <summary>
        /// This field is set only by the test that saves a plan; it stays null otherwise, which
        /// tells Dispose there is no plan to remove.
        /// </summary>
        private MappingPlanItem saved;

        public ModelMappingTests()
        {
            addIn.Open(Model);
        }

        public void Dispose()
        {
            if (saved != null)
            {
                addIn.Get<MappingPlanService>().RemovePlan(saved);
            }
            addIn.Dispose();
        }

        /// <summary>
        /// Builds a rule whose group name repeats its component name.
        /// </summary>
        private static ComponentMappingRuleItem Rule(string key, string name) => new ComponentMappingRuleItem { RevitKey = key, BimName = name, GroupName = name };

        [Fact]
        public void OpeningANewProjectMakesItsStoreysOfTheDocumentsLevels()
        {
            var storeys = addIn.Model.ProjLayerMgr.Layers;
            Assert.Equal(new[] { "1F", "2F", "屋面" }, storeys.Select(l => l.Name));
            // Elevations and heights in the document's units (feet): each storey up to the next level.
            Assert.Equal(new[] { 0, 3000 / 304.8, 6300 / 304.8 }, storeys.Select(l => l.Level), new Tolerance());
            // Each height runs up to the next level: 3000 mm for 1F, 6300 − 3000 = 3300 mm for 2F,
            // and 0 for the top storey, which has no level above; 3000 / 304.8 ≈ 9.843 ft.
            Assert.Equal(new[] { 3000 / 304.8, 3300 / 304.8, 0 }, storeys.Select(l => l.Height), new Tolerance());
            var levels = addIn.Model.ModelDoc.GetAllElements().OfType<ILevel>().OrderBy(l => l.Elevation);
            // Storeys keep the levels' elevation order and store each level's integer id as text.
            Assert.Equal(levels.Select(l => l.Id.IntegerValue.ToString()), storeys.Select(l => l.RvtId));
        }

        [Fact]
        public void APlanThePlanManagerSavedMapsTheStoreysWallsAndSlab()
        {
            saved = new MappingPlanItem { PlanName = "墙板-" + Guid.NewGuid().ToString("N") };
            saved.ComponentMappingRule.RuleItems.Add(Rule("墙", "墙"));
            saved.ComponentMappingRule.RuleItems.Add(Rule("板", "板"));
            addIn.Get<MappingPlanService>().AddPlan(saved);
            Assert.True(File.Exists(MappingPlanService.PlanFilePath(saved.PlanName)));

            var viewModel = addIn.Get<ModelMappingViewModel>();
            viewModel.Initialize();
            viewModel.SelectedPlan = viewModel.Plans.Single(p => p.PlanName == saved.PlanName);
            var created = viewModel.ApplyMapping();

            var components = addIn.Model.ModelComponentManager;
            // Four elements match the plan's two keys: the three walls of type 墙 200 and the slab
            // of type 楼板 120. Neither column contains 墙 or 板.
            Assert.Equal(4, created.Count);
            Assert.Equal(3, components.GetComponentInstances(ComponentType.Qiang).Count);
            Assert.Single(components.GetComponentInstances(ComponentType.Ban));
            var storeys = addIn.Model.ProjLayerMgr.Layers;
            // Three of them (W1, W2, F1) are on 1F and W3 is on 2F; the names are sorted so the
            // order of creation doesn't matter.
            Assert.Equal(new[] { "1F", "1F", "1F", "2F" }, created.Select(i => storeys.Single(l => l.Id == i.ComponentDef.LayerId).Name).OrderBy(n => n));
            // The plan's rules become the project's; the columns' row, which no rule matches, is not in its result.
            var mapping = addIn.Model.ModelMappingData;
            Assert.Equal(new[] { "墙", "板" }, mapping.ComponentMappingRule.RuleItems.Select(r => r.RevitKey));
            Assert.Equal(new[] { "墙 200", "楼板 120" }, mapping.ComponentMappingResult.ResultItems.Select(r => r.ElementName).OrderBy(n => n));
            Assert.False(viewModel.MappingItems.Single(r => r.FamilyName == "混凝土-矩形-柱").IsSelected);
            // The panes' mapping manager gives exactly the mapped elements.
            Assert.Equal(created.Select(i => i.RvtId).OrderBy(id => id),
                new RevitMappingManager(addIn.Get<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>()).GetRvtElements().Select(e => e.UniqueId).OrderBy(id => id));
        }

        [Fact]
        public void TheLongestKeyInANameWinsAKindTheSoftwareHasNotIsNoMatchAndMappedElementsAreNotMappedAgain()
        {
            // The project's own rules (the shipped mapping database's, read when the project was made) and two more.
            var rules = addIn.Model.ModelMappingData.ComponentMappingRule.RuleItems;
            Assert.Contains(rules, r => r.RevitKey == "柱");
            rules.Add(Rule("构造柱", "构造柱"));
            rules.Add(Rule("楼板", "预制板"));

            var viewModel = addIn.Get<ModelMappingViewModel>();
            viewModel.Initialize();
            var rows = viewModel.MappingItems;
            // The family 构造柱 contains both 柱 and 构造柱, and the longer key wins, giving GouZaoZhu;
            // 混凝土-矩形-柱 holds only 柱 and gets Zhu.
            Assert.Equal(ComponentType.GouZaoZhu, rows.Single(r => r.FamilyName == "构造柱").MatchedConstructItem.ComponentId);
            Assert.Equal(ComponentType.Zhu, rows.Single(r => r.FamilyName == "混凝土-矩形-柱").MatchedConstructItem.ComponentId);
            // 楼板 120 holds the added key 楼板, whose component name 预制板 is not a kind the software
            // has, so the test expects the slab still to come out as Ban.
            Assert.Equal(ComponentType.Ban, rows.Single(r => r.ElementName == "楼板 120").MatchedConstructItem.ComponentId);

            // Six elements now map: three walls, the slab and both columns. A second apply finds
            // every one already mapped and creates nothing.
            Assert.Equal(6, viewModel.ApplyMapping().Count);
            Assert.Empty(viewModel.ApplyMapping());
        }

        [Fact]
        public void ConfirmingTheCategoryOfAGroupKeepsItsComponents()
        {
            var groups = addIn.Get<IComponentGroupManager>();
            var dialog = addIn.Get<SetCategoryViewModel>();
            dialog.Initilize(null, true);
            var group = dialog.SelectedComponentGroup;
            var components = group.Components;
            // Swaps in the first two components of the first component class; the finally block
            // restores the group's own list whether or not the asserts pass.
            group.Components = groups.ComponentClasses.Values.First().Take(2).ToList();
            // If the dialog offers no category, a category item is built from the first swapped
            // component's type id, so the confirm has one to apply.
            dialog.SelectedCategoryItem = dialog.CategoryItemList.FirstOrDefault() ?? new ModelingUI.ComponentConvert.ModelMapping.Models.CategoryItem { ComponentId = group.Components[0].TypeId };
            try
            {
                dialog.ConfirmCommand.Execute(null);

                Assert.True(dialog.DialogResult);
                // The group, looked up again by its id in the group manager, still holds the two
                // components after the confirm.
                Assert.Equal(2, groups.Groups[group.ComponentGroupID].Components.Count);
            }
            finally
            {
                group.Components = components;
            }
        }

        private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            /// <summary>
            /// Doubles count as equal within 1e-9, which is enough for the feet conversions above.
            /// </summary>
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-9;

            /// <summary>
            /// Every value hashes to 0, so all comparisons fall through to Equals; values within
            /// the tolerance of each other could not otherwise be given matching hashes.
            /// </summary>
            public int GetHashCode(double obj) => 0;
        }
    }
}
