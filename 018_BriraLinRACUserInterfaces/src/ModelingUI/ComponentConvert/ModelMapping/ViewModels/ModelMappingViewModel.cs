/*
 * Builds the rows of a model-mapping dialog from the current Revit document and turns the ticked
 * rows into components. Initialize groups each element that has a category and a type into one row
 * per category, family and type name, keeping the row's elements aside, then MatchRows gives each
 * row the rule item with the longest matching key, taken from the selected plan or from the
 * project's rule. Setting SelectedPlan matches every row again. ConfirmCommand runs ApplyMapping,
 * which creates a definition per level and type and an instance per element, then writes the rules
 * and the matched rows into the project's mapping data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// 模型映射窗口的ViewModel：当前文档的模型元素按“类别/族/类型”成行，每行按映射方案的规则项
    /// 匹配构件；确定后选中的行的元素成为该构件类型的构件（每个楼层一个类型定义）。
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ModelMappingViewModel : NotificationObject
    {
        private readonly IRevitModelManager _revitModelManager;
        /// <summary>
        /// Each row's elements, keyed by the row object. Initialize fills it and ApplyMapping reads
        /// it, so rows must come from Initialize.
        /// </summary>
        private readonly IDictionary<ComponentMappingResultItem, IList<IElement>> _rowElements =
            new Dictionary<ComponentMappingResultItem, IList<IElement>>();
        private IList<ComponentMappingResultItem> _mappingItems = new List<ComponentMappingResultItem>();
        private MappingPlanItem _selectedPlan;
        /// <summary>
        /// Stays null until one of the two commands runs.
        /// </summary>
        private bool? _dialogResult;

        [ImportingConstructor]
        public ModelMappingViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
            // The mapping is applied before DialogResult becomes true; cancel only sets false and
            // changes nothing in the model.
            ConfirmCommand = new DelegateCommand(() => { ApplyMapping(); DialogResult = true; });
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        /// <summary>
        /// 映射方案管理器（可选的方案）
        /// </summary>
        [Import(AllowDefault = true)]
        public IMappingPlanManager MappingPlanManager { get; set; }

        /// <summary>
        /// 软件的构件类型（规则项的构件名按其名称）
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// 可选的映射方案
        /// </summary>
        public IList<MappingPlanItem> Plans
        {
            // With no plan manager imported, each read returns a new empty list.
            get { return MappingPlanManager == null ? new List<MappingPlanItem>() : MappingPlanManager.GetAllPlans(); }
        }

        /// <summary>
        /// 选中的映射方案；为空时用项目当前的映射规则。改变方案时各行重新匹配。
        /// </summary>
        public MappingPlanItem SelectedPlan
        {
            get { return _selectedPlan; }
            set
            {
                _selectedPlan = value;
                RaisePropertyChanged(() => SelectedPlan);
                // Rematching overwrites every row's tick, so ticks set by hand before a plan
                // change are lost.
                MatchRows();
            }
        }

        /// <summary>
        /// 映射行：每个“类别/族/类型”一行
        /// </summary>
        public IList<ComponentMappingResultItem> MappingItems
        {
            get { return _mappingItems; }
            private set
            {
                _mappingItems = value;
                RaisePropertyChanged(() => MappingItems);
            }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// 读取当前文档的模型元素（有类别和类型的实例），按“类别/族/类型”成行并匹配
        /// </summary>
        public void Initialize()
        {
            _rowElements.Clear();
            var document = _revitModelManager.Document;
            var rows = new List<ComponentMappingResultItem>();
            foreach (var element in _revitModelManager.GetCurrentDocElements())
            {
                // An element with no category, or whose type is not an IElementType, gets no row.
                // Because the type is found only when Category is set, the Category.Name reads
                // below do not see null.
                var type = element.Category == null || document == null ? null : document.GetElement(element.GetTypeId()) as IElementType;
                if (type == null)
                {
                    continue;
                }
                var familyParameter = type.get_Parameter(BuiltInParameter.ALL_MODEL_FAMILY_NAME);
                // A type with no family-name parameter is grouped under an empty family name.
                string familyName = familyParameter == null ? string.Empty : familyParameter.AsString();
                // Rows are found by a linear search. For example, two elements of category Walls,
                // family F and type T share one row, and a third element of type T2 starts a
                // second row.
                var row = rows.FirstOrDefault(r => r.CategoryName == element.Category.Name && r.FamilyName == familyName && r.ElementName == type.Name);
                if (row == null)
                {
                    row = new ComponentMappingResultItem { CategoryName = element.Category.Name, FamilyName = familyName, ElementName = type.Name };
                    rows.Add(row);
                    _rowElements[row] = new List<IElement>();
                }
                _rowElements[row].Add(element);
            }
            MappingItems = rows;
            // Matching runs only after MappingItems holds the new rows, because MatchRows walks
            // MappingItems.
            MatchRows();
        }

        /// <summary>
        /// 选中的行按匹配的构件映射：元素所在楼层的该类型定义（没有时新建），已是构件的元素不再映射。
        /// 匹配到的行写入项目的映射结果；选了方案时方案的规则项成为项目的映射规则。
        /// </summary>
        /// <returns>新建的构件实例</returns>
        public IList<ModelInstance> ApplyMapping()
        {
            var created = new List<ModelInstance>();
            // With no active model nothing is created and the project's mapping data is not
            // touched.
            var revitModel = _revitModelManager.ActiveRevitModel;
            if (revitModel == null)
            {
                return created;
            }
            var componentManager = revitModel.ModelComponentManager;
            var layers = revitModel.ProjLayerMgr == null ? null : revitModel.ProjLayerMgr.Layers;
            // Only rows that are both ticked and matched create components.
            foreach (var row in MappingItems.Where(r => r.IsSelected && r.MatchedConstructItem != null))
            {
                foreach (var element in _rowElements[row])
                {
                    // 构件属于元素所在楼层对应的楼层（层）；不在已知楼层上的元素跳过
                    var layer = layers == null ? null : layers.FirstOrDefault(l => l.RvtId == element.LevelId.IntegerValue.ToString());
                    // Layers are found by comparing their RvtId string with the element's level id
                    // as a decimal string. Elements on no known layer are skipped, and so are
                    // elements that already have an instance, so applying twice does not make
                    // duplicates.
                    if (layer == null || componentManager.GetModelInstance(element) != null)
                    {
                        continue;
                    }
                    var type = element.Document.GetElement(element.GetTypeId());
                    // Definitions are per layer and type: the first element of a type on a layer
                    // creates and registers one, and later elements reuse it. Three elements of
                    // one type on two levels give 2 definitions and 3 instances.
                    var define = componentManager.GetModelDefine(layer.Id, type);
                    if (define == null)
                    {
                        define = new ModelDefine(type.UniqueId, layer.Id, row.MatchedConstructItem.ComponentId) { Name = type.Name };
                        componentManager.AddComponentDefine(define);
                    }
                    var instance = componentManager.CreateComponentInstance(element.UniqueId, define);
                    componentManager.AddComponentInstance(instance);
                    created.Add(instance);
                }
            }

            var mappingData = revitModel.ModelMappingData;
            if (mappingData != null)
            {
                // The plan's items are copied as new objects into the project's rule, replacing
                // its items. The reference check skips the copy when the plan already holds the
                // project's own rule object.
                if (SelectedPlan != null && SelectedPlan.ComponentMappingRule != mappingData.ComponentMappingRule)
                {
                    mappingData.ComponentMappingRule.RuleItems.Clear();
                    foreach (var item in SelectedPlan.ComponentMappingRule.RuleItems)
                    {
                        mappingData.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
                    }
                }
                // Only rows a rule matched are the project's mapping result (a result row names its construct item).
                mappingData.ComponentMappingResult.ResultItems.Clear();
                foreach (var row in MappingItems.Where(r => r.MatchedConstructItem != null))
                {
                    mappingData.ComponentMappingResult.ResultItems.Add(row);
                }
            }
            return created;
        }

        /// <summary>
        /// 每行取映射规则中关键字（RevitKey）出现在其类别名、族名或类型名中的规则项（关键字最长者优先），
        /// 其构件名（BimName）为软件的构件类型；匹配到的行选中
        /// </summary>
        private void MatchRows()
        {
            // With no plan selected the project's current rule is used; when there is no active
            // model or mapping data the rule is null and every row ends up unmatched and unticked.
            var rule = SelectedPlan != null ? SelectedPlan.ComponentMappingRule : CurrentProjectRule();
            foreach (var row in MappingItems)
            {
                // An item counts only if its key is non-empty, its BimName names a known component
                // type, and the key occurs in the row's category, family or type name. The longest
                // key wins: for type name "Curtain Wall 1", the items with keys "Wall" and
                // "Curtain Wall" both match and "Curtain Wall" is chosen.
                var match = rule == null ? null : rule.RuleItems
                    .Where(item => !string.IsNullOrEmpty(item.RevitKey) && ComponentGroupManager.GetComponent(item.BimName) != null
                        && new[] { row.CategoryName, row.FamilyName, row.ElementName }.Any(name => name != null && name.Contains(item.RevitKey)))
                    .OrderByDescending(item => item.RevitKey.Length)
                    .FirstOrDefault();
                // The matched construct item takes the component type's TypeId, looked up by the
                // same BimName that passed the filter.
                row.MatchedConstructItem = match == null ? null
                    : new ConstructItem { ItemName = match.BimName, ComponentId = ComponentGroupManager.GetComponent(match.BimName).TypeId };
                row.IsSelected = match != null;
            }
            // Raised although the list object is unchanged, so bindings read the rows' new matches
            // and ticks again.
            RaisePropertyChanged(() => MappingItems);
        }

        private ComponentMappingRule CurrentProjectRule()
        {
            var revitModel = _revitModelManager.ActiveRevitModel;
            return revitModel == null || revitModel.ModelMappingData == null ? null : revitModel.ModelMappingData.ComponentMappingRule;
        }
    }
}
