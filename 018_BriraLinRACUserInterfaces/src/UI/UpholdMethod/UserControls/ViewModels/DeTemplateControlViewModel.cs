/*
 * View model for the De template grid: it shows the templates of the selected component tree node
 * and keeps them in step with the data service. MEF supplies the data service and the component
 * group manager. Each add, delete or duplicate touches three places in turn: the node's
 * NodeToItems list, the MethodTemplateFlexDatas grid collection, and the data service. Selecting a
 * node rebuilds the grid collection and renumbers its rows from 1. Nodes that have children get no
 * templates, and the add, delete, duplicate and move buttons are turned off for them.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Views;
using C1.WPF.FlexGrid;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    /// <summary>
    /// 定额模板ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeTemplateControlViewModel : TemplateControlViewModelBase<DeComponentTreeNode, DeTemplateViewModel>
    {
        #region Fields

        /// <summary>
        /// Backing fields for the two MEF-imported properties below; they stay null until the
        /// container fills the imports.
        /// </summary>
        private DeMethodDataService _mDeMethodDataService;

        private IComponentGroupManager _mComponentGroupManager;

        #endregion

        #region Properties

        #region 服务层

        /// <summary>
        /// 服务层
        /// </summary>
        [Import]
        public DeMethodDataService DeMethodDataService
        {
            get { return _mDeMethodDataService; }
            set { _mDeMethodDataService = value; }
        }

        /// <summary>
        /// 构件组织管理器
        /// </summary>
        [Import]
        public override IComponentGroupManager ComponentGroupManager
        {
            get { return _mComponentGroupManager; }
            set { _mComponentGroupManager = value; }
        }

        #endregion

        /// <summary>
        /// 定额模板表格
        /// </summary>
        public override C1FlexGrid TemplateFlexGrid
        {
            get
            {
                // Resolves the view from the MEF container on every read and walks its named child
                // controls down to the grid; a null view gives a null grid.
                DeUpholdMethodView view = MefContainer.Container.GetExportedValue<DeUpholdMethodView>();
                return view==null?null:view.deMethodControl.deTemplateControl.templateFlexGrid;
            }
        }

        #endregion

        #region Private Methods



        /// <summary>
        /// 新建模板操作
        /// </summary>
        /// <param name="flexGrid"></param>
        protected override void DoAddTemplateCommand(C1.WPF.FlexGrid.C1FlexGrid flexGrid)
        {
            // Rows are numbered from 1, so a new row gets one more than the current count; with 3
            // rows, the new template is number 4.
            int newNumber = MethodTemplateFlexDatas.Count + 1;
            // The component is looked up by the node's type id only to copy its Name onto the new
            // row.
            var tempComponent = ComponentGroupManager.GetComponent(CurrentTreeNode.ComponentTypeId);

            #region 防止构件名称相同丢失

            string propType;

            // PropType takes the node name only when SxlxList contains that name; any other node
            // gets an empty PropType.
            if (DeMethodDataService.SxlxList.Contains(CurrentTreeNode.NodeName))
            {
                propType = CurrentTreeNode.NodeName;
            }
            else
            {
                propType = string.Empty;
            }

            #endregion
            //方式一：定额
            DeMethodTemplate tempDeMethodTemplate = new DeMethodTemplate()
            {
                CreatedDate = DateTime.Now,
                Ids = new System.Collections.Generic.List<int>(),
                IsParam = (MethodMode == MethodMode.MethodMode_Parameter),
                PropType = propType
            };
            // The new row is added to the node list and the grid collection and is selected before
            // the data service stores it, so the three stay in step.
            var tempVm = new DeTemplateViewModel(tempDeMethodTemplate) { Number = newNumber };
            tempVm.ComponentName = tempComponent.Name;
            CurrentTreeNode.NodeToItems.Add(tempVm);
            MethodTemplateFlexDatas.Add(tempVm);
            MethodTemplateSelectedItem = tempVm;
            //数据层真实添加
            DeMethodDataService.AddDeMethodTemplate(tempVm);
            // Opens the editor on the appended row, at index Count - 1 and column 1, so the name
            // can be typed at once.
            flexGrid.StartEditing(true, MethodTemplateFlexDatas.Count - 1, 1);
            RefreshButtonStatus();

        }

        /// <summary>
        /// 删除操作
        /// </summary>
        protected override void DoDeleteTemplateCommand()
        {
            // Needs a selected row, because its DeMethodTemplate is read here. The data service
            // removes the template first, then the node list and the grid collection drop the same
            // view model, and the base implementation runs last.
            DeMethodDataService.DeleteDeMethodTemplate(MethodTemplateSelectedItem.DeMethodTemplate);
            CurrentTreeNode.NodeToItems.Remove(MethodTemplateSelectedItem);
            MethodTemplateFlexDatas.Remove(MethodTemplateSelectedItem);
            base.DoDeleteTemplateCommand();
        }

        /// <summary>
        /// 行副本操作
        /// </summary>
        protected override void DoDuplicateTemplateCommand()
        {
            // The copy returned by the data service is numbered after the last row, just as a new
            // template is, but no editor is opened for it.
            int newNumber = MethodTemplateFlexDatas.Count + 1;
            var tempDeclst = DeMethodDataService.DuplicateMethodTemplate(MethodTemplateSelectedItem.DeMethodTemplate,
                _duplicateNumber);
            tempDeclst.Number = newNumber;
            CurrentTreeNode.NodeToItems.Add(tempDeclst);
            MethodTemplateFlexDatas.Add(tempDeclst);
            MethodTemplateSelectedItem = tempDeclst;
            RefreshButtonStatus();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 构件树节点选中交互事件
        /// </summary>
        public override void ComponentNodeChangedEventHandle(object sender,TemplateEventArgs<DeComponentTreeNode> args)
        {
            // The grid collection is replaced before the null check, so clearing the tree
            // selection also empties the grid.
            MethodTemplateFlexDatas = new ObservableCollection<DeTemplateViewModel>();
            CurrentTreeNode = args.SelectedNode;
            if (CurrentTreeNode == null) return;
            // Only leaf nodes list templates; for a parent node, every template button is turned
            // off and the grid stays empty.
            if (CurrentTreeNode.Children.Count != 0)
            {
                CanMethodTemplateAdd = false;
                CanMethodTemplateDeleteOrDuplicate = false;
                CanUpOrDown = false;
                return;
            }
            // The node's stored items are renumbered 1..n in list order and Number is written back
            // onto each, so numbering stays continuous after deletions.
            int tempIndex = 1;
            foreach (DeTemplateViewModel tempVm in CurrentTreeNode.NodeToItems)
            {
                tempVm.Number = tempIndex;
                MethodTemplateFlexDatas.Add(tempVm);
                tempIndex++;
            }
            // Selects the first row, or nothing when the node has no templates, before the button
            // states are refreshed.
            MethodTemplateSelectedItem = MethodTemplateFlexDatas.FirstOrDefault();
            RefreshButtonStatus();
        }

        /// <summary>
        /// 检查模板名称是否符合规则
        /// </summary>
        public override bool CheckTemplateName()
        {
            // No selection passes the check. A null or empty name fails after a message box, and
            // any other name is judged by the data service using the component type and the
            // template itself.
            if (MethodTemplateSelectedItem == null) { return true; }
            string modelName = MethodTemplateSelectedItem.MethodName;
            if (string.IsNullOrEmpty(modelName))
            {
                MessageBox.Show("定额名称为空，请检查!", "提示");
                return false;
            }

            return DeMethodDataService.IsSatisfyNameRule(modelName, CurrentTreeNode.ComponentTypeId, MethodTemplateSelectedItem.DeMethodTemplate);
        }

        #endregion
    }
}
