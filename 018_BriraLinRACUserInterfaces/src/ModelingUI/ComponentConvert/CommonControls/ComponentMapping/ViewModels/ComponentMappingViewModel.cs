using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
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

        #region 构造函数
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
