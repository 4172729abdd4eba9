/*
 * Backs the template grid for the QD method editor, keeping the rows shown for the selected
 * component tree node in step with that node's item list and with QdMethodDataService. Selecting a
 * node rebuilds the grid collection from the node's items. Add, duplicate and delete each change
 * the node list, the grid collection and the data service together, then renumber or refresh the
 * buttons.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Views;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{

    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class QdTemplateControlViewModel : TemplateControlViewModelBase<QdComponentTreeNode, QdTemplateViewModel>
    {

        #region Property

        [Import]
        public override IComponentGroupManager ComponentGroupManager { get; set; }

        [Import]
        public QdMethodDataService QdMethodDataService { get; set; }

        /// <summary>
        /// Looks up the exported QdUpholdMethodView from the MEF container on every read and
        /// returns the grid nested inside it, or null when no view is exported.
        /// </summary>
        public override C1FlexGrid TemplateFlexGrid
        {
            get {
                var view = MefContainer.Container.GetExportedValue<QdUpholdMethodView>();
                return view != null ? view.qdMethodControl.qdTemplateControl.templateFlexGrid : null;
            }
        }
        #endregion

        #region InitializeEvent Method

        /// <summary>
        /// 添加工程量子目名称
        /// </summary>
        /// <param name="flexGrid">flexGrid</param>
        protected override void DoAddTemplateCommand(C1FlexGrid flexGrid)
        {
            // The new row's number is one past the current row count, so with three rows it gets
            // 4.
            var serialNumber = MethodTemplateFlexDatas.Count + 1;  //序号
            var componentName = ComponentGroupManager.GetComponent(CurrentTreeNode.ComponentTypeId).Name;
            // The property type is the node's own name only when that name appears in SxlxList;
            // otherwise it is the empty string.
            var propType = QdMethodDataService.SxlxList.Contains(CurrentTreeNode.NodeName) ? CurrentTreeNode .NodeName: string.Empty;
            //获取工程量子目名称
            var qdName = QdMethodDataService.GetActiveQdCalDbName();
            var qdTemplate = new QdMethodTemplate
            {
                CreatedDate = System.DateTime.Now,
                Ids = new System.Collections.Generic.List<int> (),
                IsParam = MethodMode == MethodMode.MethodMode_Parameter,
                PropType = propType
            };
            
            var methodTemplateFlexData = new QdTemplateViewModel(qdTemplate) { Number = serialNumber, ComponentName = componentName, QdName = qdName };

            // The same view model goes into the node's item list and into the grid collection, so
            // the rows stay attached to the node when another node is selected.
            CurrentTreeNode.NodeToItems.Add(methodTemplateFlexData);
            MethodTemplateFlexDatas.Add(methodTemplateFlexData);
            MethodTemplateSelectedItem = methodTemplateFlexData;
            // The data service receives the template object itself, so edits made through the grid
            // row reach what the service holds.
            QdMethodDataService.AddQdMethodTemplate(methodTemplateFlexData.QdTemplate);
            // After the add, Count - 1 is the index of the new last row; with four rows it opens
            // row 3, column 2 for editing.
            flexGrid.StartEditing(true, MethodTemplateFlexDatas.Count - 1, 2);
            RefreshButtonStatus();
        }

        /// <summary>
        /// 复制选中的工程量子目
        /// </summary>
        protected override void DoDuplicateTemplateCommand()
        {
            if (MethodTemplateSelectedItem != null)
            {
                // The counter grows with each duplicate and is passed to the data service with the
                // source template.
                _duplicateNumber++;

                var serialNumber = MethodTemplateFlexDatas.Count + 1;  //序号

                var duplicateTemplate = QdMethodDataService.DuplicateMethodTemplate(MethodTemplateSelectedItem.QdTemplate, _duplicateNumber);

                duplicateTemplate.Number = serialNumber;
                CurrentTreeNode.NodeToItems.Add(duplicateTemplate);
                MethodTemplateFlexDatas.Add(duplicateTemplate);
                MethodTemplateSelectedItem = duplicateTemplate;
            }
            // Renumbering and the button refresh run even when nothing was selected.
            ReSortTemplateNum();
            RefreshButtonStatus();
        }

        /// <summary>
        /// 删除选中的工程量子目
        /// </summary>
        protected override void DoDeleteTemplateCommand()
        {
            //如果选中了节点
            if (MethodTemplateSelectedItem != null)
            {
                QdMethodDataService.DeleteQdMethodTemplate(MethodTemplateSelectedItem.QdTemplate);
                CurrentTreeNode.NodeToItems.Remove(MethodTemplateSelectedItem);
                MethodTemplateFlexDatas.Remove(MethodTemplateSelectedItem);
            }
            ReSortTemplateNum();
            RefreshButtonStatus();
        }

        #endregion

        #region EventHandle

        /// <summary>
        /// 模板事件处理
        /// </summary>
        /// <param name="args"><see cref="TemplateEventArgs{T}"></see></param>
        public override void ComponentNodeChangedEventHandle(object sender, TemplateEventArgs<QdComponentTreeNode> args)
        {
            // A fresh collection replaces the old one on every node change, so rows from the
            // previous node never carry over.
            MethodTemplateFlexDatas = new ObservableCollection<QdTemplateViewModel>();
            CurrentTreeNode = args.SelectedNode;

            if (CurrentTreeNode != null)
            {
                // A node with children is a grouping node. All template buttons are disabled and
                // the grid is left empty.
                if(CurrentTreeNode.Children.Count!=0)
                {
                    CanUpOrDown=false;
                    CanMethodTemplateAdd =false;
                    CanMethodTemplateDeleteOrDuplicate=false;
                    return;
                }
                var number = 1;
                // Rows are renumbered from 1 in the node's list order, overwriting any stored
                // Number.
                foreach (var item in CurrentTreeNode.NodeToItems)
                {
                    item.Number = number;
                    MethodTemplateFlexDatas.Add(item);
                    number++;
                }
                MethodTemplateSelectedItem = MethodTemplateFlexDatas.FirstOrDefault();
                RefreshButtonStatus();
            }
        }

        public override bool CheckTemplateName()
        {
            // With no selected row there is nothing to validate, so the check passes.
            if (MethodTemplateSelectedItem == null) return true;
            var name = MethodTemplateSelectedItem.MethodName;
            if (string.IsNullOrEmpty(name))
            {
                System.Windows.MessageBox.Show(Properties.Langs.Lang.Get(150192), Properties.Langs.Lang.Get(1012));
                return false;
            }
            // A non-empty name is judged by the data service against the node's component type and
            // the selected template.
            return QdMethodDataService.IsSatisfyNameRule(name, CurrentTreeNode.ComponentTypeId, MethodTemplateSelectedItem.QdTemplate);
        }
        #endregion
    }
}
