/*
 * Turns the in-memory project settings of an IRevitModel into one ProjectConfig object and writes
 * it to disk as XML. SaveProjectConfig stores the model in _model, and every private Fill method
 * then reads from that field. CollectProjectConfig fills the config one section at a time: project
 * info, deduction rules, local rules, measures, parameter rules, layers and components. The result
 * is serialized in a single pass with XmlSerializer.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Serialization;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectConfigService
{
    /// <summary>
    /// Exported through MEF as one shared instance, so successive SaveProjectConfig calls reuse
    /// this object and overwrite _model each time.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IProjectConfigService))]
    public class ProjectConfigService : IProjectConfigService
    {
        /// <summary>
        /// Set on every SaveProjectConfig call before collection starts; the Fill helpers read it
        /// and cannot be called meaningfully before it is set.
        /// </summary>
        private IRevitModel _model;

        /// <summary>
        /// The file is opened only after the whole config has been collected, so an exception
        /// thrown while reading the model leaves any existing file at path untouched.
        /// FileMode.Create replaces an existing file or creates a new one.
        /// </summary>
        public void SaveProjectConfig(IRevitModel model, string path)
        {
            // Must precede CollectProjectConfig, because every Fill method dereferences _model.
            _model = model;
            ProjectConfig projectConfig = CollectProjectConfig();
            var xmlSerializer = new XmlSerializer(typeof (ProjectConfig));
            using (var fileStream = new FileStream(path, FileMode.Create))
            {
                xmlSerializer.Serialize(fileStream, projectConfig);
            }
        }

        private ProjectConfig CollectProjectConfig()
        {
            var projectConfig = new ProjectConfig();
            FillProjectInfo(projectConfig);
            FillProjectDeductionRule(projectConfig);
            FillProjectLocalRule(projectConfig);
            FillProjectMeasure(projectConfig);
            FillProjectParameterRule(projectConfig);
            FillProjectLayer(projectConfig);
            FillProjectComponent(projectConfig);
            FillProjectProperties(projectConfig);
            return projectConfig;
        }

        /// <summary>
        /// Only the values of the ProjectInfos pairs are exported (their Code and Text); the pair
        /// keys are not written.
        /// </summary>
        private void FillProjectInfo(ProjectConfig projectConfig)
        {
            projectConfig.ProjectInfos = new List<ProjectInfo>();
            foreach (var pair in _model.ProjInfoMgr.ProjectInfos)
            {
                var projectInfo = new ProjectInfo()
                                      {
                                          Code = pair.Value.Code,
                                          Text = pair.Value.Text
                                      };
                projectConfig.ProjectInfos.Add(projectInfo);
            }
        }

        /// <summary>
        /// Writes one list for each of the three modes: QD, DE and KC. A mode with no rules still
        /// gets an empty list, because GetDeductionRules never returns null.
        /// </summary>
        private void FillProjectDeductionRule(ProjectConfig projectConfig)
        {
            projectConfig.QdDedicationRules = GetDeductionRules(Mode.QD);
            projectConfig.DeDedicationRules = GetDeductionRules(Mode.DE);
            projectConfig.KcDedicationRules = GetDeductionRules(Mode.KC);
        }

        private List<DeductionRule> GetDeductionRules(Mode mode)
        {
            var deductionRules = new List<DeductionRule>();
            // GetRule may return null, and that case produces an empty list rather than a missing
            // section.
            var rules = _model.ProjDeductionRuleMgr.GetRule(mode);
            if (rules != null)
            {
                foreach (var projDeductionRule in rules)
                {
                    var deductionRule = new DeductionRule()
                                            {
                                                QuantityItemId = projDeductionRule.QuantityItemId,
                                                DeductionRuleIds =
                                                    (List<int>) projDeductionRule.DeductionRuleIds
                                            };
                    deductionRules.Add(deductionRule);
                }
            }
            return deductionRules;
        }

        private void FillProjectLocalRule(ProjectConfig projectConfig)
        {
            projectConfig.ProjectLocalRules = new List<ProjectLocalRule>();
            foreach (var projectLocalRule in _model.ProjLocalRuleMgr.ProjectLocalRules)
            {
                var localRule = new ProjectLocalRule()
                                        {
                                            Index = projectLocalRule.Index,
                                            Value = projectLocalRule.Value
                                        };
                projectConfig.ProjectLocalRules.Add(localRule);
            }
        }

        private void FillProjectMeasure(ProjectConfig projectConfig)
        {
            // Same cast rule as for DeductionRuleIds: the Indexes object must be a List<int>, and
            // it is stored by reference, not copied.
            projectConfig.ProjectMeasures = (List<int>) _model.ProjMeasureMgr.Measure.Indexes;
        }

        private void FillProjectParameterRule(ProjectConfig projectConfig)
        {
            // The bool picks the rule set: true fills the QD list and false fills the DE list.
            projectConfig.QdParameterRules = GetParameterRules(true);
            projectConfig.DeParameterRules = GetParameterRules(false);
        }

        private List<ProjectParameterRule> GetParameterRules(bool isQd)
        {
            var parameterRules = new List<ProjectParameterRule>();
            // A null result from GetParameterRule produces an empty list for that set.
            var rules = _model.ProjParameterRuleMgr.GetParameterRule(isQd);
            if (rules != null)
            {
                foreach (var projectParameterRule in rules)
                {
                    var parameterRule = new ProjectParameterRule()
                                            {
                                                Id = projectParameterRule.Id,
                                                Parameter = projectParameterRule.Parameter,
                                                RuleValue = (int) projectParameterRule.RuleValue,
                                                Threshold = projectParameterRule.Threshold
                                            };
                    parameterRules.Add(parameterRule);
                }
            }
            return parameterRules;
        }

        private void FillProjectLayer(ProjectConfig projectConfig)
        {
            projectConfig.Layers = new List<Layer>();
            foreach (var l in _model.ProjLayerMgr.Layers)
            {
                var layer = new Layer()
                                {
                                    Id = l.Id,
                                    RvtId = l.RvtId,
                                    Name = l.Name,
                                    Level = l.Level,
                                    Height = l.Height,
                                    Area = l.Area,
                                    ConnectAmount = l.ConnectAmount,
                                    StandardLayer = l.StandardLayer,
                                    Instruction = l.Instruction
                                };
                projectConfig.Layers.Add(layer);
            }
        }

        /// <summary>
        /// Builds a three-level tree: layer, then component key, then component define, with each
        /// define's instances underneath. For example, a layer with Id 3 whose dictionary has two
        /// keys, holding one define and two defines respectively, yields one ComponentLayer with
        /// two Components holding one and two ComponentDefines.
        /// </summary>
        private void FillProjectComponent(ProjectConfig projectConfig)
        {
            projectConfig.Components = new List<ComponentLayer>();
            foreach (var layer in _model.ProjLayerMgr.Layers)
            {
                // Layers for which this returns null are skipped entirely, so Components may have
                // fewer entries than Layers.
                var dic = _model.ModelComponentManager.GetLayerComponentDefines(layer.Id);
                if (dic != null)
                {
                    var layerItem = new ComponentLayer()
                                        {
                                            Id = layer.Id,
                                            ComponentItems = new List<Component>()
                                        };
                    // Adding the layer before its children are filled works because the list holds
                    // a reference to layerItem.
                    projectConfig.Components.Add(layerItem);

                    foreach (var kp in dic)
                    {
                        var componentItem = new Component()
                                                {
                                                    Id = (int) kp.Key,
                                                    ComponentDefines = new List<ComponentDefine>()
                                                };
                        layerItem.ComponentItems.Add(componentItem);
                        foreach (var item in kp.Value)
                        {
                            var componentDefine = new ComponentDefine()
                                                      {
                                                          Id = ((BriraLin.RAC.Core.DB.Component.Defines.ComponentDefine) item).Id,
                                                          RvtId = item.RvtId
                                                      };
                            componentDefine.ComponentInstances = new List<ComponentInstance>();
                            componentItem.ComponentDefines.Add(componentDefine);

                            // The result is iterated without a null check, so
                            // GetComponentInstances must return a collection, possibly empty, for
                            // every define.
                            var instances = _model.ModelComponentManager.GetComponentInstances(item);
                            foreach (var instance in instances)
                            {
                                var componentInstance = new ComponentInstance()
                                                            {
                                                                Id = ((BriraLin.RAC.Core.DB.Component.Instances.ComponentInstance) instance).Id,
                                                                RvtId = instance.RvtId
                                                            };
                                componentDefine.ComponentInstances.Add(componentInstance);
                            }
                        }
                    }
                }
            }
        }

        private void FillProjectProperties(ProjectConfig projectConfig)
        {
        }
    }
}
