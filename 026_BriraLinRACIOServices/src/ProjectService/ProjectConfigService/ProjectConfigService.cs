/*
 * Builds a project configuration from fixed literal values and writes its serialized form to a
 * file. SaveProjectConfig is the only public entry point: it records the model it is given, gets a
 * ProjectConfig whose sub-configurations are all freshly created, and then has eight private Save
 * methods each fill one sub-configuration with a list of rules. Each Save method reads only its
 * own sub-configuration, so their order among themselves does not matter, but all of them must run
 * after GetProjectConfig and before the text is produced by ProjectConfigHelper.Context. Writing
 * the file falls back to a delayed retry through a temporary file, and any error in that retry is
 * shown in a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BriraLin.RAC.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.RevitModel;
using System.Windows.Forms;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.IO;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectConfigService
{
    /// <summary>
    /// With the Shared creation policy, the MEF container gives one instance to every import of
    /// IProjectConfigService, so the field below is shared by all callers of that instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)] 
    [Export(typeof(IProjectConfigService))]
    public class ProjectConfigService : IProjectConfigService
    {
        /// <summary>
        /// Replaced on every SaveProjectConfig call, so it holds the model from the most recent
        /// save.
        /// </summary>
        private IRevitModel _RevitModel;

        /// <summary>
        /// Returns normally even when both write attempts fail; the only sign of that failure is
        /// the message box, so the caller cannot detect it.
        /// </summary>
        public void SaveProjectConfig(IRevitModel _RevitModel, string filePath)
        {
            // The parameter has the same name as the field, so the this qualifier is what makes
            // the assignment reach the field.
            this._RevitModel = _RevitModel;
            // Must come first: every Save method below reads a sub-configuration from this object
            // and assigns a property on it, which would fail if that sub-configuration were null.
            ProjectConfig ProjectConfig = GetProjectConfig();

            SaveRevisionMark(ProjectConfig);
            SaveDeductionRule(ProjectConfig);
            SaveGridlineDeduction(ProjectConfig);
            SaveSheetParmRule(ProjectConfig);
            SaveElementCollectionRule(ProjectConfig);
            SaveProjectLevel(ProjectConfig);
            SaveProjectCategory(ProjectConfig);
            SaveProjectFamily(ProjectConfig);
            try
            {
                // Serializes the whole object once, after all sub-configurations have been filled.
                // The same call is repeated in the retry path.
                File.WriteAllText(filePath, ProjectConfigHelper.Context(ProjectConfig));
            }
            catch (Exception)
            {
                // A short pause before the retry gives a brief condition on the file a chance to
                // clear. The first exception is discarded.
                System.Threading.Thread.Sleep(100);
                // The retry runs whether or not the file exists. It writes a temporary file first
                // and replaces an existing file only after that write is complete.
                try
                {
                    string tempPath = filePath + ".tmp";
                    File.WriteAllText(tempPath, ProjectConfigHelper.Context(ProjectConfig));
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    File.Move(tempPath, filePath);
                }
                catch (Exception ex)
                {
                    // Only reached when the temporary write, the delete or the move fails. The
                    // full exception text is shown to the user, and nothing is rethrown.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Each of the eleven sub-configurations is created empty so that the Save methods can
        /// assign its rule lists. ProjectGridConfig, ProjectInstanceConfig and ProjectTypeConfig
        /// are not filled by any method here, so they are serialized in their default state.
        /// </summary>
        private ProjectConfig GetProjectConfig()
        {
            ProjectConfig ProjectConfig = new ProjectConfig();
            // The basic configuration is built from a fixed identifier string, a fixed string that
            // includes an .rvt file name, and a fixed DateTime. None of these values are taken
            // from the model passed to SaveProjectConfig.
            ProjectConfig.BasicConfig = new BasicConfig("245441134161692715", "2016-04-22 18:06:15 SampleProject-A-1-1.rvt", new DateTime(2016, 4, 15, 16, 12, 09));
            ProjectConfig.RevisionMarkConfig = new RevisionMarkConfig();
            ProjectConfig.SheetParmConfig = new SheetParmConfig();
            ProjectConfig.DeductionRuleConfig = new DeductionRuleConfig();
            ProjectConfig.ProjectGridConfig = new ProjectGridConfig();
            ProjectConfig.ProjectLevelConfig = new ProjectLevelConfig();
            ProjectConfig.ProjectCategoryConfig = new ProjectCategoryConfig();
            ProjectConfig.GridlineDeductionConfig = new GridlineDeductionConfig();
            ProjectConfig.ElementCollectionRuleConfig = new ElementCollectionRuleConfig();
            ProjectConfig.ProjectFamilyConfig = new ProjectFamilyConfig();
            ProjectConfig.ProjectInstanceConfig = new ProjectInstanceConfig();
            ProjectConfig.ProjectTypeConfig = new ProjectTypeConfig();
            return ProjectConfig;
        }
        /// <summary>
        /// Replaces any existing revision rules with two rules. The two rules have different first
        /// identifiers, share the same second identifier, and both have 0 as the third argument.
        /// </summary>
        private void SaveRevisionMark(ProjectConfig ProjectConfig)
        {
            RevisionMarkConfig RevisionMarkConfig = ProjectConfig.RevisionMarkConfig;
            List<RevisionRule> listRevisionRule = new List<RevisionRule>();

            // These same two first identifiers are reused as the leading arguments of the gridline
            // and sheet-parameter rules, and the first one is reused for the level rule.
            RevisionRule RevisionRule = new RevisionRule("e28ddd93-87f9-4b42-b3a6-7c3e89750479", "19e74070-ba12-43f8-bb69-0a27bd5f45cb", 0);
            listRevisionRule.Add(RevisionRule);

            RevisionRule = new RevisionRule("8766304e-4b5f-49af-a42e-34b8557273a2", "19e74070-ba12-43f8-bb69-0a27bd5f45cb", 0);
            listRevisionRule.Add(RevisionRule);

            RevisionMarkConfig.RevisionRule = listRevisionRule;
        }
        /// <summary>
        /// Fills both rule sets from GetDeductionRule. Each call builds a new list, so
        /// DRuleSelected and DRuleModel share no list or rule objects.
        /// </summary>
        private void SaveDeductionRule(ProjectConfig ProjectConfig)
        {
            DeductionRuleConfig DeductionRuleConfig = ProjectConfig.DeductionRuleConfig;

            List<DeductionRule> listDRuleSelected = this.GetDeductionRule(Mode.Selected);
            List<DeductionRule> listDRuleModel = this.GetDeductionRule(Mode.Model);

            DeductionRuleConfig.DRuleSelected = listDRuleSelected;
            DeductionRuleConfig.DRuleModel = listDRuleModel;
        }
        /// <summary>
        /// Both modes return the same nine rules, with ids that are the distinct powers of two from
        /// 1 to 256 and the same names and third arguments. In Selected mode the fourth argument is
        /// 1 for ids 1, 8, 32 and 64, while in Model mode it is 0 for those ids. Any other Mode
        /// value returns an empty list.
        /// </summary>
        private List<DeductionRule> GetDeductionRule(Mode Mode)
        {
            List<DeductionRule> listDRRule = new List<DeductionRule>();
            if (Mode == Mode.Selected)
            {
                DeductionRule DeductionRule = new DeductionRule(1, "隐藏相同钢筋引起的偏差", 1, 1);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(2, "隐藏所有钢筋引起的偏差", 0, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(4, "隐藏钢筋保护层前缘引起的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(8, "隐藏相同扫略体引起的偏差", 1, 1);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(16, "隐藏所有扫略体引起的偏差", 0, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(32, "隐藏与项目模型冲突的族构建引起的偏差", 1, 1);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(64, "只显示最新的偏差", 1, 1);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(128, "隐藏不是及时的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                // This rule is the only one whose fourth argument is null, so that constructor
                // parameter accepts null. The same rule in the Model branch also passes null.
                DeductionRule = new DeductionRule(256, "隐藏不符合星期的偏差", 1, null);
                listDRRule.Add(DeductionRule);
            }
            else if (Mode == Mode.Model)
            {
                DeductionRule DeductionRule = new DeductionRule(1, "隐藏相同钢筋引起的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(2, "隐藏所有钢筋引起的偏差", 0, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(4, "隐藏钢筋保护层前缘引起的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(8, "隐藏相同扫略体引起的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(16, "隐藏所有扫略体引起的偏差", 0, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(32, "隐藏与项目模型冲突的族构建引起的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(64, "只显示最新的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(128, "隐藏不是及时的偏差", 1, 0);
                listDRRule.Add(DeductionRule);

                DeductionRule = new DeductionRule(256, "隐藏不符合星期的偏差", 1, null);
                listDRRule.Add(DeductionRule);

            }
            return listDRRule;
        }
        /// <summary>
        /// Stores two grid rules, both with the flag set to false. The names are kept exactly as
        /// written, including the different capitalisation of axis1 and Axis2.
        /// </summary>
        private void SaveGridlineDeduction(ProjectConfig ProjectConfig)
        {
            GridlineDeductionConfig GridlineDeductionConfig = ProjectConfig.GridlineDeductionConfig;
            List<ProjectGridRule> listProjectGridRule = new List<ProjectGridRule>();

            ProjectGridRule ProjectGridRule = new ProjectGridRule("e28ddd93-87f9-4b42-b3a6-7c3e89750479", "axis1", false);
            listProjectGridRule.Add(ProjectGridRule);

            ProjectGridRule = new ProjectGridRule("8766304e-4b5f-49af-a42e-34b8557273a2", "Axis2", false);
            listProjectGridRule.Add(ProjectGridRule);

            GridlineDeductionConfig.ProjectGridRule = listProjectGridRule;
        }
        /// <summary>
        /// Stores two sheet rules that share 0 as the third argument and differ in the fourth: 12
        /// for the first rule and 36 for the second.
        /// </summary>
        private void SaveSheetParmRule(ProjectConfig ProjectConfig)
        {
            SheetParmConfig SheetParmConfig = ProjectConfig.SheetParmConfig;
            List<SheetParmRule> listSheetParmRule = new List<SheetParmRule>();
            
            SheetParmRule SheetParmRule = new SheetParmRule("e28ddd93-87f9-4b42-b3a6-7c3e89750479", "图纸宽度（英寸）", 0, 12);

            listSheetParmRule.Add(SheetParmRule);

            SheetParmRule = new SheetParmRule("8766304e-4b5f-49af-a42e-34b8557273a2", "图纸高度（英寸）", 0, 36); 
            
            listSheetParmRule.Add(SheetParmRule);

            SheetParmConfig.SheetRule = listSheetParmRule;
        }
        /// <summary>
        /// Builds two separate lists with two calls to GetProjectParameter, so VPInstance and
        /// VPType hold different objects, and changing a rule in one does not change the other.
        /// </summary>
        private void SaveElementCollectionRule(ProjectConfig ProjectConfig)
        {
            ElementCollectionRuleConfig ElementCollectionRuleConfig = ProjectConfig.ElementCollectionRuleConfig;
            List<ProjectParameterRule> listProjectParameterRule;

            listProjectParameterRule = GetProjectParameter(false);
            // GetProjectParameter(false) already clears the flag. This loop sets IsSelected to
            // false again, so every rule ends up unselected whatever the constructor stored.
            foreach (ProjectParameterRule item in listProjectParameterRule)
            {
                item.IsSelected = false;
            }
            ElementCollectionRuleConfig.VPInstance = listProjectParameterRule;

            listProjectParameterRule = GetProjectParameter(false);
            foreach (ProjectParameterRule item in listProjectParameterRule)
            {
                item.IsSelected = false;
            }
            ElementCollectionRuleConfig.VPType = listProjectParameterRule;

        }
        /// <summary>
        /// Returns eight parameter rules in a fixed order, and every rule receives the same
        /// isSelected value. When the argument is omitted, isSelected defaults to true, so a call
        /// without an argument returns all eight rules selected.
        /// </summary>
        private List<ProjectParameterRule> GetProjectParameter(bool isSelected = true)
        {
            List<ProjectParameterRule> ListProjectParameterRule = new List<ProjectParameterRule>();

            ProjectParameterRule ProjectParameterRule = new ProjectParameterRule("8f47e677-4c7b-4c40-8ed6-b514bcb8c8ad", "子类别", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("dd4d1633-8cf1-43a4-83a7-55edc42e9fe2", "族与类型", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("8a60cafa-f13a-44a3-88b7-8cbf8d741e82", "类型名称", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("b388c6f2-698e-470d-ba69-72a9c284cf8e", "族名称", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("7a974051-0081-4d2e-9b2e-3d39499d6f43", "可载入类族", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("9b2ccab1-1e05-446b-999e-0aa469e6ddac", "类别", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("214e4b90-be62-4bbf-a719-203f9e0bc80e", "类型 ID", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            ProjectParameterRule = new ProjectParameterRule("76a0d873-5c1a-448c-9218-2fb9bbb3e2f0", "类型名称_源模型", isSelected);
            ListProjectParameterRule.Add(ProjectParameterRule);

            return ListProjectParameterRule;
        }

        /// <summary>
        /// Stores a single level rule. It reuses the first identifier from the revision rules, uses
        /// the name 1F, and has 0 as its last argument.
        /// </summary>
        private void SaveProjectLevel(ProjectConfig ProjectConfig)
        {
            ProjectLevelConfig ProjectLevelConfig = ProjectConfig.ProjectLevelConfig;

            List<ProjectLevelRule> listProjectLevelRule = new List<ProjectLevelRule>();
            ProjectLevelRule ProjectLevelRule = new ProjectLevelRule("e28ddd93-87f9-4b42-b3a6-7c3e89750479", "1F", 0);
            listProjectLevelRule.Add(ProjectLevelRule);

            ProjectLevelConfig.ProjectLevelRule = listProjectLevelRule;
        }

        /// <summary>
        /// Stores fourteen category rules, each with a numeric id, a display name and 0 as the last
        /// argument. Most of the ids are small positive numbers, and the last three are negative.
        /// Every id used here also appears among the family rules below.
        /// </summary>
        private void SaveProjectCategory(ProjectConfig ProjectConfig)

        {
            ProjectCategoryConfig ProjectCategoryConfig = ProjectConfig.ProjectCategoryConfig;

            List<ProjectCategoryRule> listProjectCategoryRule = new List<ProjectCategoryRule>();

            ProjectCategoryRule ProjectCategoryRule = new ProjectCategoryRule(23, "墙", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(12, "楼板", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(34, "结构框架", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(66, "楼板边缘", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(54, "柱", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(34, "楼板边缘", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(27, "天花板", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(26, "墙饰条", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(67, "结构基础", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(33332, "结构钢筋表示", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(33456, "结构加强板", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(-2000006, "家具", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(-2001320, "卫浴设施", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryRule = new ProjectCategoryRule(-2001351, "常规模型", 0);
            listProjectCategoryRule.Add(ProjectCategoryRule);

            ProjectCategoryConfig.ProjectCategoryRule = listProjectCategoryRule;
        }
        /// <summary>
        /// Stores sixteen family rules, each made of a category id, a family name, a type name and
        /// a final flag. The flag is 1 only for the floor, the H-shaped structural framing type and
        /// the column, and it is 0 for all the others.
        /// </summary>
        private void SaveProjectFamily(ProjectConfig ProjectConfig)
        {
            ProjectFamilyConfig ProjectFamilyConfig = ProjectConfig.ProjectFamilyConfig;
            List<ProjectFamilyRule> listProjectFamilyRule = new List<ProjectFamilyRule>();
            
            ProjectFamilyRule ProjectFamilyRule = new ProjectFamilyRule(23,"基本墙","常规 - 150mm",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(12, "楼板", "常规 - 125mm",1);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(34, "结构框架", "H形钢 - J300x300x10x15",1);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(66, "楼板边缘", "混凝土边",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(54, "柱", "矩形柱 - 220mm x 220mm",1);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            // A category id can appear in more than one family rule with a different type name. Id
            // 34 has two framing types, -2000006 has two furniture types, and -2001351 has two
            // generic model types.
            ProjectFamilyRule = new ProjectFamilyRule(34, "结构框架", "F模型-WQSLH82Y",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(27, "天花板", "复合棚 吊顶",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(26, "墙饰条", "唇形截面造型",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(67, "结构基础", "独立基础 - 矩形",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(33332, "结构钢筋表示", "路径钢筋编号",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(33456, "结构加强板", "普通加强板",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(-2000006, "家具", "双人沙发-黄色",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(-2000006, "家具", "单人沙发-黄色",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(-2001320, "卫浴设施", "baoqizaigao",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(-2001351, "常规模型", "1F_axis1",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyRule = new ProjectFamilyRule(-2001351, "常规模型", "1F_axis2",0);
            listProjectFamilyRule.Add(ProjectFamilyRule);

            ProjectFamilyConfig.ProjectFamilyRule = listProjectFamilyRule;
        }
    }
}
