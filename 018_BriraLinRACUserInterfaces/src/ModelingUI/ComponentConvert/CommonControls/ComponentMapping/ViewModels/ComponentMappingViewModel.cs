using System.Collections.Generic;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels
{
    /// <summary>
    /// Wraps a mapping rule as a grouped, sorted view for the grid and writes edits back to the
    /// rule on Save.
    /// </summary>
    public class ComponentMappingViewModel : NotificationObject
    {
        #region 类属性
        public ComponentMappingRule MappingRule { get; private set; }

        /// <summary>
        /// 定义按PropertyGroupDescription和集合的元素类别PropertyName分组
        /// </summary>
        private readonly PropertyGroupDescription groupItem = new PropertyGroupDescription("GroupName");

        public void RaiseApplyHandle()
        {
        }
        public ListCollectionView ComponentView { get; set; }

        #endregion

        #region 命令

        public DelegateCommand<ComponentDataViewModel> ShowUserDefineWindowCommand { get; private set; }
        #endregion

        #region 创建命令
        /// <summary>
        /// 创建用户自定义窗体
        /// </summary>
        /// <param name="item"></param>
        private void ShowUserDefineWindow(ComponentDataViewModel item)
        {
            var window = BriraLin.Framework.MefContainer.Container.GetExportedValue<UserDefineKeyWindow>();
            var viewModel = window.ViewModel;
            // Items are ordered by the returned group name and the first two are skipped, so with
            // five items only the last three are offered.
            viewModel.KeyItems = ComponentView.Cast<ComponentDataViewModel>().OrderBy(t => t.GroupName).Where((obj, idx) => idx > 1).ToList();
            viewModel.EditItem = item;
            window.ShowDialog();
        }

        /// <summary>
        /// 状态改变
        /// </summary>
        private void StateChanged()
        {
        }
        #endregion

        #region 方法

        /// <summary>
        /// Rebuilds the rule items in view order, grouped and sorted by RevitKey descending, so
        /// saved order follows the view rather than the loaded order. The rule is stored with the
        /// plan or project that holds it.
        /// </summary>
        public void Save()
        {
            // The items are cleared first, so an exception inside the loop leaves the rule partly
            // filled in memory.
            this.MappingRule.RuleItems.Clear();
            for (int i = 0; i < ComponentView.Count; i++)
            {
                // Every item in the view is assumed to be a ComponentDataViewModel; anything else
                // makes the next lines throw.
                var item = ComponentView.GetItemAt(i) as ComponentDataViewModel;
                var ruleItem = new ComponentMappingRuleItem();
                ruleItem.BimName = item.BimName;
                ruleItem.GroupName = item.GroupName;
                ruleItem.RevitKey = item.RevitKey;
                this.MappingRule.RuleItems.Add(ruleItem);
            }

        }
        #endregion

        #region 方案的构件映射项

        /// <summary>
        /// The rows by category as the plan window reaches them: these rows.
        /// </summary>
        public ComponentMappingViewModel CategoryViewModel
        {
            get { return this; }
        }

        /// <summary>
        /// The caption of the plan whose rows are shown (null when they are no plan's).
        /// </summary>
        public string CurCaptionName { get; private set; }

        /// <summary>
        /// The plans' service the rows are kept with.
        /// </summary>
        public MappingPlanService PlanService { get; private set; }

        public void Initialize(MappingPlanService service)
        {
            this.PlanService = service;
        }

        /// <summary>
        /// The rows become the plan's rows given (a plan's data names its caption).
        /// </summary>
        public void SetComponentMappingItemDic(Dictionary<string, ComponentMappingRuleItem> dic)
        {
            var plan = dic as PlanData;
            this.CurCaptionName = plan == null ? null : plan.Caption;
            this.MappingRule.RuleItems.Clear();
            var rows = (ObservableCollection<ComponentDataViewModel>)this.ComponentView.SourceCollection;
            rows.Clear();
            foreach (var ruleItem in dic.Values)
            {
                this.MappingRule.RuleItems.Add(ruleItem);
                if (ruleItem.BimName == null || ruleItem.BimName == "")
                    continue;
                rows.Add(new ComponentDataViewModel { BimName = ruleItem.BimName, RevitKey = ruleItem.RevitKey, GroupName = ruleItem.GroupName });
            }
        }

        /// <summary>
        /// The rows as they are edited, by their keys.
        /// </summary>
        public Dictionary<string, ComponentMappingRuleItem> GetComponentMappingItemDic()
        {
            this.Save();
            var dic = new Dictionary<string, ComponentMappingRuleItem>();
            foreach (var ruleItem in this.MappingRule.RuleItems)
            {
                dic[ruleItem.RevitKey ?? string.Empty] = ruleItem;
            }
            return dic;
        }

        /// <summary>
        /// The rows start anew: the default plan's (the shipped mapping database's), of no plan.
        /// </summary>
        public void InitData(bool state)
        {
            var dic = new Dictionary<string, ComponentMappingRuleItem>();
            foreach (var ruleItem in BriraLin.Framework.MefContainer.Container.GetExportedValue<ICommonIoService>().GetDefaultPlanItem().ComponentMappingRule.RuleItems)
            {
                dic[ruleItem.RevitKey ?? string.Empty] = new ComponentMappingRuleItem { BimName = ruleItem.BimName, RevitKey = ruleItem.RevitKey, GroupName = ruleItem.GroupName };
            }
            SetComponentMappingItemDic(dic);
        }

        /// <summary>
        /// The rows can be kept when each has a key and no key is another's; else the message names them.
        /// </summary>
        public bool Verify(ref string errorMsg)
        {
            var rows = ComponentView.Cast<ComponentDataViewModel>().ToList();
            var noKey = rows.Where(r => string.IsNullOrEmpty(r.RevitKey)).Select(r => r.BimName).ToList();
            var repeated = rows.Where(r => !string.IsNullOrEmpty(r.RevitKey)).GroupBy(r => r.RevitKey).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
            if (noKey.Count == 0 && repeated.Count == 0)
            {
                return true;
            }
            errorMsg = (noKey.Count == 0 ? "" : "构件没有关键字：" + string.Join("、", noKey) + "\n")
                + (repeated.Count == 0 ? "" : "关键字重复：" + string.Join("、", repeated));
            return false;
        }

        /// <summary>
        /// The edits kept in the rows' rule.
        /// </summary>
        public void LocalSave()
        {
            this.Save();
        }

        #endregion

        #region 构造函数
        public ComponentMappingViewModel()
            : this(new ComponentMappingRule())
        {
        }

        public ComponentMappingViewModel(ComponentMappingRule mappingRule)
        {
            this.MappingRule = mappingRule;

            var markers = new ObservableCollection<ComponentDataViewModel>();

            //增加组视图 遍历加载BIM属性名
            foreach (var ruleItem in MappingRule.RuleItems)
            {
                // Rule items with an empty BimName are left out of the view, and Save clears and
                // rewrites the whole list, so they are dropped at the next save.
                if (ruleItem.BimName == null || ruleItem.BimName == "")
                    continue;

                ComponentDataViewModel contractItemData = new ComponentDataViewModel();
                contractItemData.BimName = ruleItem.BimName;
                contractItemData.RevitKey = ruleItem.RevitKey;
                contractItemData.GroupName = ruleItem.GroupName;

                markers.Add(contractItemData);
            }

            this.ComponentView = new ListCollectionView(markers);
            // Groups use the GroupName getter, so null and "专业" fall into the "其他" group.
            this.ComponentView.GroupDescriptions.Add(groupItem);
            this.ComponentView.SortDescriptions.Add(new SortDescription("RevitKey", ListSortDirection.Descending));
            //增加组视图 结束

            this.ShowUserDefineWindowCommand = new DelegateCommand<ComponentDataViewModel>(ShowUserDefineWindow);
        }
        #endregion
    }
}
