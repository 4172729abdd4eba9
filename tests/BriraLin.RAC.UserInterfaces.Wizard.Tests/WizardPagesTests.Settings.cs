/*
 * Drives the project wizard's feature page and material mapping view models directly against their
 * managers. The feature test ticks a feature, saves it with UpdateToProject, unticks it and
 * reloads with InitData. One mapping test builds MaterialMappingViewModel over a project from
 * OpenProject and checks that SaveData writes both rules into the current model's mapping data.
 * The other runs delete, add and edit on a standalone MaterialMappingRules and saves twice.
 * OpenProject sets the static MefContainer.Container.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;
using BriraLin.RAC.Impl.DataManager.ProjectManager;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Wizard.Tests
{
    /// <summary>
    /// The wizard's feature page and material mapping tabs over the project's own managers.
    /// </summary>
    public partial class WizardPagesTests
    {
        [Fact]
        public void TheChosenFeaturesAreKeptForTheProjectAndTickedAgainWhenThePageOpens()
        {
            // The true argument lets Activator use a non-public parameterless constructor as well.
            var projectInfo = (IProjInfoManager)Activator.CreateInstance(typeof(ProjInfoManager), true);
            var page = new ProjectFeatureViewModel { ProjInfoManager = projectInfo };
            // InitData fills ProjectFeatureItems, and the first group's ChildNode holds the eight
            // features listed below.
            page.InitData();
            var features = page.ProjectFeatureItems[0].ChildNode;
            Assert.Equal(new[] { "方案计算", "工料费", "款式集", "土方计算", "地质及边线", "总图填列", "土建专业", "工程量表" }, features.Select(f => f.ShowName));

            // Ticks index 3 and saves it. The local untick before InitData shows that the reload
            // takes the ticks from the project, not from the page.
            features[3].IsChecked = true;
            page.UpdateToProject();
            features[3].IsChecked = false;
            page.InitData();

            // Only EarthWorkCal is stored, and it is the feature at index 3.
            Assert.Equal(new object[] { ProjectFeatureType.EarthWorkCal }, projectInfo.ProjectInfo.ProjectFeatureTypesList.Cast<object>());
            // Each ticked feature maps to its index and every other one to −1, so the expected
            // result is [3].
            Assert.Equal(new[] { 3 }, features.Select((f, i) => f.IsChecked == true ? i : -1).Where(i => i >= 0));
        }

        [Fact]
        public void ARowAddedOnTheInstancePropertyTabBecomesTheProjectsInstanceRuleRowWhenThePageSaves()
        {
            // The page as GetData readies it (GetData itself also reads the family name tab, whose
            // part window is WPF): the project's type rule first, its instance rule second.
            var models = OpenProject();
            // These are the manager's rules, which the page is given as its source.
            var rules = models.MaterialMappingRules;
            // The type rule is added first with Level 0 and the instance rule second with Level 1,
            // the order the saved list is expected to keep.
            var typeRule = new TypePropertyMappingRule { Level = 0 };
            typeRule.RuleItems.Add(new PropertyMappingRuleItem { ComponentNames = "墙", PropertyName = "类型材质", MappingTypeStr = "解析构件名称全名" });
            rules.Add(typeRule);
            rules.Add(new InstancePropertyMappingRule { Level = 1 });
            var page = new MaterialMappingViewModel
            {
                RevitModelManager = models,
                InstancePropertyViewModel = new InstanceAndTypePropertyViewModel(),
                TypePropertyViewModel = new InstanceAndTypePropertyViewModel(),
                FamilyNameViewModel = new FamilyNameViewModel()
            };
            // Both tabs read the same rules, each filtered by its own source type.
            page.InstancePropertyViewModel.InitData(rules, MaterialSourceType.InstanceProperty);
            page.TypePropertyViewModel.InitData(rules, MaterialSourceType.TypeProperty);
            // One mapping way per rule, with ID set to the rule's index in GetAllRules.
            page.MappingWays = new ObservableCollection<MaterialDataViewModel>(rules.GetAllRules().Select((r, i) => new MaterialDataViewModel { ID = i, SourceType = r.SourceType }));
            // Index 1 selects the instance property way before InitData runs.
            page.SelectedIndex = 1;
            page.InitData();

            // Adds an empty row and names it, so the instance rule goes from no items to one.
            page.InstancePropertyViewModel.AddCommand.Execute(null);
            page.InstancePropertyViewModel.PropertyDatas[0].PropertyName = "材质";
            page.SaveData();

            // Reads back from CurrentModel's ModelMappingData, which shows SaveData reaches the
            // model itself.
            var saved = models.CurrentModel.ModelMappingData.MaterialMappingRules.GetAllRules().Cast<PropertyMappingRule>().ToList();
            Assert.Equal(new[] { MaterialSourceType.TypeProperty, MaterialSourceType.InstanceProperty }, saved.Select(r => r.SourceType).ToArray());
            // The type rule's item comes through the save unchanged.
            Assert.Equal(new[] { "类型材质" }, saved[0].RuleItems.Select(i => i.PropertyName));
            Assert.Equal(new[] { "材质" }, saved[1].RuleItems.Select(i => i.PropertyName));
        }

        /// <summary>
        /// 009's model manager with a project open over a document of the Revit stand-in.
        /// </summary>
        private static IRevitModelManager OpenProject()
        {
            // A Guid in the file name gives each call its own file.
            var path = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<model title=\"Demo\" units=\"mm\"><level id=\"L1\" name=\"1F\" elevation=\"0\"/></model>");
            var document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(path));
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The container is built from the assembly of ProjLayerManager plus three wrapper
            // types, and it is stored in the static MefContainer.Container.
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(ProjLayerManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            // This sets up the model that the caller later reads through CurrentModel.
            models.CheckRevitModelOrCreate(document);
            return models;
        }

        [Fact]
        public void ARowAddedInPlaceOfADeletedOneOnTheInstancePropertyTabIsSavedBesideTheRowKeptAndThenEdited()
        {
            // Standalone rules, with no project behind them.
            var rules = new MaterialMappingRules();
            var instanceRule = new InstancePropertyMappingRule { Level = 1 };
            instanceRule.RuleItems.Add(new PropertyMappingRuleItem { PropertyName = "材质" });
            instanceRule.RuleItems.Add(new PropertyMappingRuleItem { PropertyName = "结构材质" });
            rules.Add(instanceRule);
            var tab = new InstanceAndTypePropertyViewModel();
            tab.InitData(rules, MaterialSourceType.InstanceProperty);

            // Deleting the ticked first row (材质) and then adding one leaves the rows as 结构材质
            // followed by the new empty row.
            tab.PropertyDatas[0].IsSelected = true;
            tab.DeleteCommand.Execute(null);
            tab.AddCommand.Execute(null);
            // Index 1 is the added row.
            tab.PropertyDatas[1].PropertyName = "面层材质";
            tab.SaveData();
            // MappingDatas follows the rows' order: the kept row first, then the new one.
            Assert.Equal(new[] { "结构材质", "面层材质" }, rules.MappingDatas.Select(d => d.PropertyName));

            // Editing the same row and saving again replaces its name, so the count stays at two
            // instead of growing.
            tab.PropertyDatas[1].PropertyName = "装饰材质";
            tab.SaveData();
            Assert.Equal(new[] { "结构材质", "装饰材质" }, rules.MappingDatas.Select(d => d.PropertyName));
        }
    }
}
