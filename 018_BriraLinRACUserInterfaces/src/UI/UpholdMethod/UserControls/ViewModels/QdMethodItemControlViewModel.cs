/*
 * Keeps the editable list of bill (清单) and quota (定额) rows for one method template on one
 * component node, and turns window picks and dialog results into QdMethodDataService calls.
 * TemplateChangedEventHandle loads the rows from GetMethodItems for the current node and template.
 * The add, delete and number-edit paths write through the data service and then update or reload
 * MethodItemFlexDatas. Setting MethodItemSelectedItem raises a property change followed by
 * MethodItemChangedEvent. The picker and method-view windows are reused across calls: they are
 * shown with IsHideMode set and are only closed, with the flag cleared, in CloseWindows.
 */
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using Models;
    using MethodItem;
    using MethodTemplate;
    using DataService;
    using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
    using MethodCommon.UserControls.ViewModels.ChildViewModels;
    using Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
    using BriraLin.RAC.UserInterfaces;
    using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;
    using BriraLin.Framework;


    /// <summary>
    /// MEF creates a separate instance for each import because the part is NonShared, so no state
    /// is shared between editors.
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class QdMethodItemControlViewModel : MethodItemControlViewModelBase
    {
        /// <summary>
        /// 清单工程量表达式变化事件
        /// </summary>
        public event EventHandler<QdFeatureEventArgs> MethodItemChangedEvent;


        /// <summary>
        /// 触发清单工程量表达式变化事件
        /// </summary>
        private void RaiseMethodItemChangedEvent()
        {
            // Subscribers receive the node and the selection as they are at the moment the event
            // is raised, not a later snapshot.
            if (this.MethodItemChangedEvent != null)
            {
                this.MethodItemChangedEvent(this, new QdFeatureEventArgs() { SelectedNode = this.CurrentTreeNode, SelectedMethodItem = this.MethodItemSelectedItem });
            }
        }

        /// <summary>
        /// Filled in by MEF composition, so it is only usable once the part has been composed.
        /// </summary>
        [Import]
        public QdMethodDataService QdMethodDataService { get; set; }

        private ComponentTreeNodeBase _currentTreeNode;
        /// <summary>
        /// Setting this raises no property-changed notification, so bindings do not observe a new
        /// node.
        /// </summary>
        public override ComponentTreeNodeBase CurrentTreeNode
        {
            get
            {
                return this._currentTreeNode;
            }
            set
            {
                this._currentTreeNode = value;
            }
        }

        /// <summary>
        /// 做法明细项勾选项
        /// </summary>
        public MethodItemBaseViewModel MethodItemSelectedItem
        {
            get
            {
                return this._methodItemSelectedItem;
            }
            set
            {
                // The property change is raised before MethodItemChangedEvent, and both fire even
                // when the new value is null or the same as the old one.
                this._methodItemSelectedItem = value;
                this.RaisePropertyChanged("MethodItemSelectedItem");
                this.RaiseMethodItemChangedEvent();
            }
        }

        /// <summary>
        /// 定额编号失去焦点事件 处理
        /// </summary>
        protected override void DoLostFocusCommand()
        {
            // Only a changed number is handled, and a row must be selected because it is
            // dereferenced here. A "清单" row goes to the bill handler together with the template;
            // any other mode goes to the quota handler.
            if (this.MethodItemSelectedItem.IsNumberTextChanged)
            {
                if (this.MethodItemSelectedItem.ModeName.Equals("清单"))
                {
                    this.QdMethodDataService.QdNumberTextChangedHandle(this.MethodItemSelectedItem.NumberText, this.MethodItemSelectedItem as QdMethodQdItemViewModel, this.SelectedTemplate as QdTemplateViewModel);
                }
                else
                {
                    this.QdMethodDataService.DeNumberTextChangedHandle(this.MethodItemSelectedItem.NumberText, this.MethodItemSelectedItem as QdMethodDeItemViewModel);
                }
                // The row list is rebuilt from the data service for the same template and node, so
                // the edited number is reflected in the reloaded rows.
                this.TemplateChangedEventHandle(this, new MethodItemEventArgs(this.SelectedTemplate, this.CurrentTreeNode));
            }

        }

        /// <summary>
        /// 增加清单项 处理
        /// </summary>
        /// <param name="ownerWindow"></param>
        protected override void DoAddMethodItemCommand(Window ownerWindow)
        {
            // The picker window is reused, and each open refreshes the bill tree, the specialty
            // list for this node's component type, and the quota tree.
            QdMethodsWindow qsMethodsWindow = this.AddMethodItemWindow as QdMethodsWindow;
            qsMethodsWindow.IsHideMode = true;
            QdMethodsWindowViewModel qdMethodsWindowViewModel = qsMethodsWindow.ViewModel;
            qdMethodsWindowViewModel.QdItemsViewModel.UpdateQdTreeViewData();
            qdMethodsWindowViewModel.QdZyItemsViewModel.UpdateQdZy(this.CurrentTreeNode.ComponentTypeId, string.Empty);
            qdMethodsWindowViewModel.DeItemsViewModel.UpdateDeTreeViewData();
            // Captured here so that a later quota double-click can set IsFromFriend from the
            // library that was active when the picker opened.
            this.IsActiveDeDb = qdMethodsWindowViewModel.DeItemsViewModel.IsActiveDeDb;
            // Detaching before attaching keeps exactly one subscription per handler, even though
            // the same window is opened many times.
            qsMethodsWindow.QdUserDoubleClickEvent -= this.QdAddMethodItemDoubleClickEventHandle;
            qsMethodsWindow.QdUserDoubleClickEvent += this.QdAddMethodItemDoubleClickEventHandle;
            qsMethodsWindow.DeUserDoubleClickEvent -= this.DeAddMethodItemDoubleClickEventHandle;
            qsMethodsWindow.DeUserDoubleClickEvent += this.DeAddMethodItemDoubleClickEventHandle;
            // The base handling runs before the window is shown.
            base.DoAddMethodItemCommand(ownerWindow);
            qsMethodsWindow.Show();

        }


        /// <summary>
        /// 表达式窗口界面 处理
        /// </summary>
        /// <param name="ownerWindow"></param>
        protected override void DoExpressionButtonClickCommand(Window ownerWindow)
        {
            ComponentType componentType = this.CurrentTreeNode.ComponentTypeId;
            // The specialty category stays empty unless the node's name appears in SxlxList.
            string specialtyCategory = string.Empty;
            if (QdMethodDataService.SxlxList.Contains(this.CurrentTreeNode.NodeName))
            {
                specialtyCategory = this.CurrentTreeNode.NodeName;
            }
            // Bill rows edit only the expression in ProjectVariableWindow. Other rows edit both
            // the expression and the conversion in the calculator window.
            if (MethodItemSelectedItem.ModeName.Equals("清单"))
            {
                ProjectVariableWindow projectVariableWindow = MefContainer.Container.GetExportedValue<ProjectVariableWindow>();
                projectVariableWindow.ViewModel.CalculatorFormula = this.MethodItemSelectedItem.Expression;
                projectVariableWindow.ViewModel.Initialize(componentType, specialtyCategory);
                projectVariableWindow.Owner = ownerWindow;
                bool? isTrue = projectVariableWindow.ShowDialog();
                // The dialog can return true, false or null. Only true writes values back; a
                // cancelled or closed dialog leaves the row unchanged.
                if (isTrue.HasValue && isTrue.Value)
                {
                    this.MethodItemSelectedItem.Expression = projectVariableWindow.ViewModel.CalculatorFormula;
                }
            }
            else
            {
                CalculatorAndConversionWindow calculatorAndConversionWindow = MefContainer.Container.GetExportedValue<CalculatorAndConversionWindow>();
                calculatorAndConversionWindow.ViewModel.CalculatorFormula = this.MethodItemSelectedItem.Expression;
                calculatorAndConversionWindow.ViewModel.ConversionFormula = this.MethodItemSelectedItem.DeConversion;
                calculatorAndConversionWindow.ViewModel.Initialize(componentType, specialtyCategory);
                calculatorAndConversionWindow.Owner = ownerWindow;
                bool? isTrue = calculatorAndConversionWindow.ShowDialog();
                if (isTrue.HasValue && isTrue.Value)
                {
                    this.MethodItemSelectedItem.Expression = calculatorAndConversionWindow.ViewModel.CalculatorFormula;
                    this.MethodItemSelectedItem.DeConversion = calculatorAndConversionWindow.ViewModel.ConversionFormula;
                }
            }
        }

        /// <summary>
        /// 删除清单项事件 处理
        /// </summary>
        protected override void DoDeleteMethodItemCommand()
        {
            if (this.MethodItemSelectedItem != null)
            {
                // The prompt names the field that matches the row type: the bill code for "清单"
                // rows and the quota number for all others.
                var qdOrDeText = this.MethodItemSelectedItem.ModeName.Equals("清单") ? "清单编码" : "定额编号";
                var qdOrDeNumber = this.MethodItemSelectedItem.NumberText;
                var result = MessageBox.Show(string.Format("是否删除{0}为{1}的项?", qdOrDeText, qdOrDeNumber), "提示", MessageBoxButton.YesNo);

                if (result == MessageBoxResult.Yes)
                {
                    if (this.MethodItemSelectedItem.ModeName.Equals("清单"))
                    {
                        // Quota rows ("定额" or "定额库") that share the bill row's MethodItemId are
                        // its children. ToList copies them first because removing items from the
                        // collection while enumerating it would throw.
                        List<MethodItemBaseViewModel> list = this.MethodItemFlexDatas.Where(a => a.MethodItemId == this.MethodItemSelectedItem.MethodItemId && (a.ModeName.Equals("定额") || a.ModeName.Equals("定额库"))).ToList();
                        foreach (QdMethodDeItemViewModel item in list)
                        {
                            this.MethodItemFlexDatas.Remove(item);
                            this.QdMethodDataService.DeleteQdMethodDeItem(item);
                        }
                        // The features, the template's id entry and the stored bill item are
                        // removed before the bill row leaves the list, because each step reads
                        // MethodItemSelectedItem.
                        this.QdMethodDataService.DeleteAllMethodFeature(this.MethodItemSelectedItem.MethodItemId);
                        this.SelectedTemplate.Ids.Remove(this.MethodItemSelectedItem.MethodItemId);
                        this.QdMethodDataService.DeleteQdMethodQdItem((this.MethodItemSelectedItem as QdMethodQdItemViewModel).QdMethodQdItem);
                        this.MethodItemFlexDatas.Remove(this.MethodItemSelectedItem);
                    }
                    else if (this.MethodItemSelectedItem.ModeName.Equals("定额库") || this.MethodItemSelectedItem.ModeName.Equals("定额"))
                    {
                        this.QdMethodDataService.DeleteQdMethodDeItem(this.MethodItemSelectedItem as QdMethodDeItemViewModel);
                        this.MethodItemFlexDatas.Remove(this.MethodItemSelectedItem);
                    }
                }

            }
            // Runs in every case, including when nothing was selected or the user answered No.
            this.RefreshButtonStatus();
        }

        /// <summary>
        /// 查看做法界面 处理
        /// </summary>
        /// <param name="ownerWindow"></param>
        protected override void DoShowMethodViewCommand(Window ownerWindow)
        {
            // This path mirrors the add path: the reused view refreshes its trees, copies
            // IsActiveDeDb and attaches each handler once before it is shown.
            BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views.QdMethodView view = this.ClickMethodItemWindow as BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views.QdMethodView;
            view.IsHideMode = true;
            QdMethodViewViewModel viewModel = view.ViewModel;
            viewModel.QdItemsViewModel.UpdateQdTreeViewData();
            viewModel.DeItemsViewModel.UpdateDeTreeViewData();
            this.IsActiveDeDb = viewModel.DeItemsViewModel.IsActiveDeDb;
            view.QdUserDoubleClickEvent -= this.QdAddMethodItemDoubleClickEventHandle;
            view.QdUserDoubleClickEvent += this.QdAddMethodItemDoubleClickEventHandle;
            view.DeUserDoubleClickEvent -= this.DeAddMethodItemDoubleClickEventHandle;
            view.DeUserDoubleClickEvent += this.DeAddMethodItemDoubleClickEventHandle;
            base.DoShowMethodViewCommand(ownerWindow);
            view.Show();
        }

        /// <summary>
        /// 添加清单项 双击
        /// </summary>
        /// <param name="qdItemModel"></param>
        public void QdAddMethodItemDoubleClickEventHandle(QdItemViewModel qdItemModel)
        {
            // The new number becomes the bill item's MethodItemId and is added to the template's
            // Ids, which links the row to the template.
            int maxNum = this.QdMethodDataService.GetNextMethodItemNumber(true);
            BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodQdItem qdMethodQdItemModel = new Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodQdItem()
            {
                IsCs = qdItemModel.IsCs,
                MethodItemId = maxNum,
                Name = qdItemModel.Name,
                Unit = qdItemModel.Unit,
                NumberText = qdItemModel.NumberText,
                MethodName = this.SelectedTemplate.MethodName,
                RelatedComponent = this.SelectedTemplate.ComponentName
            };
            var qdItemViewModel = new QdMethodQdItemViewModel(qdMethodQdItemModel);
            this.SelectedTemplate.Ids.Add(maxNum);
            this.MethodItemFlexDatas.Add(qdItemViewModel);
            QdMethodDataService.AddQdMethodQdItem(qdItemViewModel.QdMethodQdItem);
            // Each feature of the picked bill item is copied into a stored feature under the new
            // MethodItemId, with IsOut set to true.
            foreach (var item in qdItemModel.Features.Values)
            {
                BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodFeature dbFeature = new Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodFeature() { Feature = item.Feature, FeatureId = item.FeatureId, Id = item.Id, MethodItemId = qdItemViewModel.MethodItemId, Variable = item.FeatureVariable.Variable, MergeCondition = item.MergeCondition, IsOut = true };
                QdMethodDataService.AddQdMethodFeature(dbFeature);
            }
            // Selecting the new row raises MethodItemChangedEvent, so listeners see the row that
            // was just added.
            this.MethodItemSelectedItem = qdItemViewModel;
            this.RefreshButtonStatus();
        }

        /// <summary>
        /// 添加定额 双击
        /// </summary>
        /// <param name="deItemModel"></param>
        public void DeAddMethodItemDoubleClickEventHandle(DeItemViewModel deItemModel)
        {
            // A quota row needs a parent row, so nothing happens without a selection. A selected
            // quota row also works because quota rows carry their bill item's MethodItemId.
            if (MethodItemSelectedItem == null)
            {
                return;
            }
            // Quota ids are numbered within the parent's MethodItemId.
            int maxNum = this.QdMethodDataService.GetNextQdMethodDeItemNumber(this.MethodItemSelectedItem.MethodItemId);
            BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodDeItem qdMethodDeItemModel = new Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodDeItem()
            {
                IsCs = deItemModel.IsCs,
                Id = maxNum,
                Unit = deItemModel.Unit,
                Name = deItemModel.Name,
                NumberText = deItemModel.NumberText,
                MethodItemId = this.MethodItemSelectedItem.MethodItemId,
                IsFromFriend = !this.IsActiveDeDb
            };
            var deItemViewModel = new QdMethodDeItemViewModel(qdMethodDeItemModel);
            QdMethodDataService.AddQdMethodDeItem(deItemViewModel.QdMethodDeItem);
            // The whole list is reloaded rather than the single item appended, so the new quota
            // item lands in its place under its bill item. The selection then points at the
            // matching instance from the reloaded list.
            this.MethodItemFlexDatas = this.QdMethodDataService.GetMethodItems(this.CurrentTreeNode.ComponentTypeId, this.SelectedTemplate.MethodName);
            // If the reloaded list has no row whose QdMethodDeItem equals the new one by ==, the
            // standalone view model is selected instead.
            this.MethodItemSelectedItem = this.MethodItemFlexDatas.OfType<QdMethodDeItemViewModel>().FirstOrDefault(a => a.QdMethodDeItem == deItemViewModel.QdMethodDeItem) ?? deItemViewModel;
            this.RefreshButtonStatus();
        }

        /// <summary>
        /// 选中模板改变事件 处理
        /// </summary>
        /// <param name="args"></param>
        public void TemplateChangedEventHandle(object sender, MethodItemEventArgs args)
        {
            // The list is cleared first, so a missing template or node, or an argument of another
            // type that "as" turns into null, leaves an empty list.
            this.MethodItemFlexDatas = new ObservableCollection<MethodItemBaseViewModel>();
            this.SelectedTemplate = args.SelectedTemplate as QdTemplateViewModel;
            this.CurrentTreeNode = args.SelectedNode as QdComponentTreeNode;
            if (this.SelectedTemplate != null && this.CurrentTreeNode != null)
            {
                this.MethodItemFlexDatas = QdMethodDataService.GetMethodItems(this.CurrentTreeNode.ComponentTypeId, this.SelectedTemplate.MethodName);
            }
            this.RefreshButtonStatus();
        }

        /// <summary>
        /// 界面关闭处理:关闭界面时，需要额外做的一些处理。
        /// </summary>
        public override void CloseWindows()
        {
            // IsHideMode is cleared before Close on both reused windows. These are the only places
            // in this code that close them.
            BriraLin.RAC.UserInterfaces.UI.MethodCommon.QdMethodsWindow qsMethodsWindow = this.AddMethodItemWindow as BriraLin.RAC.UserInterfaces.UI.MethodCommon.QdMethodsWindow;
            qsMethodsWindow.IsHideMode = false;
            qsMethodsWindow.Close();

            BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views.QdMethodView qdMethodView = this.ClickMethodItemWindow as BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views.QdMethodView;
            qdMethodView.IsHideMode = false;
            qdMethodView.Close();
        }

    }
}
