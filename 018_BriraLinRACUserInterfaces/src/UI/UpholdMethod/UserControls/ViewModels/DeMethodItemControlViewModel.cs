/*
 * Manages the list of method items shown for one template and one component tree node, backed by
 * DeMethodDataService. TemplateChangedEventHandle sets the shared SelectedTemplate,
 * CurrentTreeNode and MethodItemFlexDatas state, so it has to run before the add, delete and
 * expression commands that read that state. Items are added when the user double-clicks an entry
 * in a DeMethodsWindow, removed after a Yes/No confirmation, and their formulas are edited in a
 * modal calculator dialog. Every add or delete ends with RefreshButtonStatus.
 */
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.EnumType;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels
{
    /// <summary>
    /// 德国项目方法论—--方法公式模板逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DeMethodItemControlViewModel : MethodItemControlViewModelBase
    {
        /// <summary>
        /// 德国方法论所有工作数据服务
        /// </summary>
        [Import]
        public DeMethodDataService DeMethodDataService { get; set; }

        /// <summary>
        /// 目标类型构件
        /// </summary>
        public override ComponentTreeNodeBase CurrentTreeNode { get; set; }

        /// <summary>
        /// 方法条目内容项文本在UI上失去焦点命令
        /// </summary>
        protected override void DoLostFocusCommand()
        {
            //判断当前的条目内容项编号文本的值是否改变
            if (MethodItemSelectedItem.IsNumberTextChanged)
            {
                // The "as" casts give null when the selected item or template is not a De type,
                // and that null is what the service then receives.
                DeMethodDataService.DeNumberTextChangedHandle(
                    MethodItemSelectedItem.NumberText,
                    MethodItemSelectedItem as DeMethodDeItemViewModel,
                    SelectedTemplate as DeTemplateViewModel);

                // Reloads the list from the service with the same template and node, so the grid
                // shows the data after the number change. This also replaces MethodItemFlexDatas
                // with a new collection.
                TemplateChangedEventHandle(this, new MethodItemEventArgs(SelectedTemplate, CurrentTreeNode));
            }
        }

        /// <summary>
        /// 添加方法条目内容项命令
        /// </summary>
        /// <param name="ownerWindow"></param>
        protected override void DoAddMethodItemCommand(Window ownerWindow)
        {
            DeMethodsWindow deMethodsWindow = AddMethodItemWindow as DeMethodsWindow;
            // The add window is put into hide mode before it is shown. CloseWindows turns hide
            // mode off just before it calls Close.
            deMethodsWindow.IsHideMode = true;
            DeMethodsWindowViewModel deWindowViewModel = deMethodsWindow.ViewModel;
            deWindowViewModel.DeItemsViewModel.UpdateDeTreeViewData();
            // Loads the second list filtered by the current node's component type, with an empty
            // string as the second argument. CurrentTreeNode must already be set by
            // TemplateChangedEventHandle.
            deWindowViewModel.DeZyItemsViewModel.UpdateDeZy(CurrentTreeNode.ComponentTypeId, string.Empty);
            // This is captured when the window opens. Later double-clicks read it to set
            // IsFromFriend to its negation: true here gives false there.
            IsActiveDeDb = deWindowViewModel.DeItemsViewModel.IsActiveDeDb;

            // Removing the handler before adding it keeps exactly one subscription across repeated
            // opens. Without this, one double-click would add the same item once per earlier open.
            deMethodsWindow.DeUserDoubleClickEvent -= DeAddMethodDeItemDoubleClickEventHandle;
            deMethodsWindow.DeUserDoubleClickEvent += DeAddMethodDeItemDoubleClickEventHandle;

            base.DoAddMethodItemCommand(ownerWindow);
            deMethodsWindow.Show();

        }

        /// <summary>
        /// 删除方法条目内容项命令
        /// </summary>
        protected override void DoDeleteMethodItemCommand()
        {
            // The number text is read before the item is removed, so the localized confirmation
            // text can be formatted with it.
            string methodItemName = MethodItemSelectedItem.NumberText;
            MessageBoxResult result = MessageBox.Show(
                string.Format(Language.LanguageCulture.GetLanguageText(LanguageKeyEnum.del_method_tips), methodItemName),
                Language.LanguageCulture.GetLanguageText(LanguageKeyEnum.hint),
                MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                // The item is removed in three places, in this order: the template's id list, the
                // data service, and the displayed collection.
                SelectedTemplate.Ids.Remove(MethodItemSelectedItem.MethodItemId);
                DeMethodDataService.DeleteDeMethodDeItem(
                    MethodItemSelectedItem as DeMethodDeItemViewModel);
                MethodItemFlexDatas.Remove(MethodItemSelectedItem);
            }
            // This runs whether the user answered Yes or No.
            RefreshButtonStatus();
        }

        /// <summary>
        /// 表达式设置按钮点击命令
        /// </summary>
        /// <param name="ownerWindow"></param>
        protected override void DoExpressionButtonClickCommand(Window ownerWindow)
        {
            ComponentType componentTypeId = this.CurrentTreeNode.ComponentTypeId;
            string planePart = string.Empty;

            // planePart stays empty unless the node name is one of SxlxList's entries, in which
            // case the node name itself is passed on.
            if (DeMethodDataService.SxlxList.Contains(CurrentTreeNode.NodeName))
            {
                planePart = CurrentTreeNode.NodeName;
            }

            CalculatorAndConversionWindow window = MefContainer.Container.GetExportedValue<CalculatorAndConversionWindow>();
            // The dialog opens with the item's current calculation and conversion formulas already
            // filled in.
            window.ViewModel.CalculatorFormula = MethodItemSelectedItem.Expression;
            window.ViewModel.ConversionFormula = MethodItemSelectedItem.DeConversion;

            window.ViewModel.Initialize(componentTypeId, planePart);
            window.Owner = ownerWindow;
            var result = window.ShowDialog();
            // ShowDialog returns a nullable bool. Only an explicit true writes the edited formulas
            // back; false or null leaves the item unchanged.
            if (result != null && result.Value == true)
            {
                //设置计算表达式
                MethodItemSelectedItem.Expression = window.ViewModel.CalculatorFormula;

                //设置换算表达式
                MethodItemSelectedItem.DeConversion = window.ViewModel.ConversionFormula;
            }
        }

        /// <summary>
        /// 方法条目内容项收集项双击事件处理
        /// </summary>
        /// <param name="deItemModel"></param>
        public void DeAddMethodDeItemDoubleClickEventHandle(DeItemViewModel deItemModel)
        {
            // The same new id goes into the item, the template's Ids list and the data service,
            // which keeps the three in step.
            int methodItemId = DeMethodDataService.GetNextDeMethodDeItemNumber();
            DeMethodDeItem deMethodDeItem = new DeMethodDeItem()
            {
                IsCs = deItemModel.IsCs,
                MethodItemId = methodItemId,
                Name = deItemModel.Name,
                NumberText = deItemModel.NumberText,
                RelatedComponent = SelectedTemplate.ComponentName,
                Unit = deItemModel.Unit,
                //获取该属性值判断添加项:自定义------自由库(该属性为CS)  收藏夹----数据库(该属性为CC)
                IsFromFriend = !IsActiveDeDb,
            };

            // The view model wraps the model, and that wrapped model is the object handed to the
            // service.
            DeMethodDeItemViewModel deMethodDeItemViewModel = new DeMethodDeItemViewModel(deMethodDeItem);
            SelectedTemplate.Ids.Add(methodItemId);
            MethodItemFlexDatas.Add(deMethodDeItemViewModel);
            DeMethodDataService.AddDeMethodDeItem(deMethodDeItemViewModel.DeMethodDeItem);
            RefreshButtonStatus();
        }

        /// <summary>
        /// 接收模板对象改变的事件
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="args">方法条目的参数</param>
        public void TemplateChangedEventHandle(object sender, MethodItemEventArgs args)
        {
            // The list is cleared first, so it stays empty when either argument is null or not a
            // De type. Otherwise data for the previous template would remain on screen.
            MethodItemFlexDatas = new ObservableCollection<MethodItemBaseViewModel>();
            this.SelectedTemplate = args.SelectedTemplate as DeTemplateViewModel;
            // A node that is not a DeComponentTreeNode becomes null here, which skips the reload
            // below.
            this.CurrentTreeNode = args.SelectedNode as DeComponentTreeNode;
            if (SelectedTemplate != null && CurrentTreeNode != null)
            {
                // Items are looked up by the node's component type together with the template's
                // method name.
                MethodItemFlexDatas = DeMethodDataService.GetMethodItems(CurrentTreeNode.ComponentTypeId, SelectedTemplate.MethodName);
            }
            RefreshButtonStatus();
        }

        /// <summary>
        /// 显示模板条目命令
        /// </summary>
        /// <param name="ownerWindow"></param>
        protected override void DoShowMethodViewCommand(Window ownerWindow)
        {
            // This follows the same steps as the add command but uses ClickMethodItemWindow and
            // does not refresh the second list.
            DeMethodsWindow deMethodsWindow = ClickMethodItemWindow as DeMethodsWindow;
            deMethodsWindow.IsHideMode = true;
            DeMethodsWindowViewModel deWindowViewModel = deMethodsWindow.ViewModel;
            deWindowViewModel.DeItemsViewModel.UpdateDeTreeViewData();
            IsActiveDeDb = deWindowViewModel.DeItemsViewModel.IsActiveDeDb;
            deMethodsWindow.DeUserDoubleClickEvent -= DeAddMethodDeItemDoubleClickEventHandle;
            deMethodsWindow.DeUserDoubleClickEvent += DeAddMethodDeItemDoubleClickEventHandle;
            base.DoShowMethodViewCommand(ownerWindow);
            deMethodsWindow.Show();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public override void CloseWindows()
        {
            //添加方法条目内容项界面关闭
            DeMethodsWindow addWindow = AddMethodItemWindow as DeMethodsWindow;
            // Hide mode is turned off before Close on both windows, and the add window is closed
            // first.
            addWindow.IsHideMode = false;
            addWindow.Close();

            //显示条目界面关闭
            DeMethodsWindow showWindow = ClickMethodItemWindow as DeMethodsWindow;
            showWindow.IsHideMode = false;
            showWindow.Close();
        }
    }
}
