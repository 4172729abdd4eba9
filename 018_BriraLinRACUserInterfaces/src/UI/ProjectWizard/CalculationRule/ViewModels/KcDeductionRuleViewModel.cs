/*
 * Keeps the registration-code generation rules for the "ZSKINSPECT" entity type and shows them as
 * a two-level tree. Initialize loads the rule list from the injected data service and groups rules
 * under one node per Cycle. Selecting a node puts the matching rule in SelectedItem and its text
 * in Explain. ShowWindowCommand opens a modal editor that changes that rule. SaveData or
 * RecoveryCommand then writes the whole list back and reloads it on success.
 */
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// MEF builds a new instance for each import because of NonShared, so two views never share one
    /// tree or selection.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KcDeductionRuleViewModel : NotificationObject
    {
        /// <summary>
        /// Chosen by the contract name "Kc". MEF sets imported properties only after the
        /// constructor has run, so the constructor cannot use this service; Initialize must be
        /// called afterwards.
        /// </summary>
        [Import("Kc")]
        public IDeductionRuleDataService KcDeductionRuleDataService { get; set; }

        private IList<DedTreeNode> dedTreeNodeRE = null;
        /// <summary>
        /// Top-level nodes are Cycle groups, and their children are single rules whose ID is the
        /// rule ID.
        /// </summary>
        public IList<DedTreeNode> KcDedTreeNode
        {
            get { return this.dedTreeNodeRE; }
            set
            {
                this.dedTreeNodeRE = value;
                RaisePropertyChanged("KcDedTreeNode");
            }
        }

        private IList<DeductionRuleData> dedRuleList = null;
        /// <summary>
        /// Holds the very rule objects that the editor dialog changes and that the save methods
        /// send back.
        /// </summary>
        public IList<DeductionRuleData> KcDedRuleList
        {
            get { return this.dedRuleList; }
            set
            {
                this.dedRuleList = value;
                RaisePropertyChanged("KcDedRuleList");
            }
        }

        private DeductionRuleData selectedItem = null;
        public DeductionRuleData SelectedItem
        {
            get { return selectedItem; }
            set
            {
                this.selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        private string explain = string.Empty;
        /// <summary>
        /// Set only by SelectItemChange, so the view can read it but not change it.
        /// </summary>
        public string Explain
        {
            get { return explain; }
            private set { explain = value; RaisePropertyChanged("Explain"); }
        }

        public ICommand SelectItemChangeCommand { get; private set; }
        public DelegateCommand<DeductionRuleData> ShowWindowCommand { get; private set; }
        public ICommand ImportCommand { get; private set; }
        public ICommand ExportCommand { get; private set; }
        public ICommand RecoveryCommand { get; private set; }

        public KcDeductionRuleViewModel()
        {
            //初始化命令
            IniteCommand();
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void IniteCommand()
        {
            // The parameter is taken as object because the view passes the node ID, which
            // SelectItemChange compares as a string.
            SelectItemChangeCommand = new DelegateCommand<object>(new Action<object>(SelectItemChange));
            ShowWindowCommand = new DelegateCommand<DeductionRuleData>(ShowWindows);
            ImportCommand = new DelegateCommand(ImportExcel);
            ExportCommand = new DelegateCommand(ExportExcel);
            RecoveryCommand = new DelegateCommand(RecoverData);
        }

        /// <summary>
        /// Asks for confirmation and then saves in the same way as SaveData; Cancel leaves the list
        /// unsaved.
        /// </summary>
        private void RecoverData()
        {
            try
            {
                string result = string.Empty;
                var msg = MessageBox.Show("确定保存注册码生成规则？", "注意", MessageBoxButton.OKCancel);
                if (msg == System.Windows.MessageBoxResult.Cancel)
                    return;
                // Sends the whole list, including any unsaved edits made in the editor dialog.
                result = KcDeductionRuleDataService.SaveKcDeductionData(KcDedRuleList);
                // A result that IsNullString accepts counts as success; any other text is the
                // service's own message, shown as a warning.
                if (result.IsNullString())
                {
                    MessageBox.Show("保存注册码生成规则成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    // Reloading rebuilds the tree and list from storage, so the view shows what
                    // was actually saved.
                    Initialize();
                }
                else
                {
                    MessageBox.Show(result, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch
            {
                MessageBox.Show("注册码生成规则保存失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 初始化KcDedTreeNode KcDedRuleList
        /// </summary>
        public void Initialize()
        {
            // A fresh list replaces the old tree; nodes are added to it in place, so the tree is
            // set before it is filled.
            KcDedTreeNode = new List<DedTreeNode>();
            KcDedRuleList = KcDeductionRuleDataService.GetValueByEntityType("ZSKINSPECT");

            DedTreeNode node = null, newNode = null;
            // Remembers each Cycle already given a group node, so each Cycle value gets one node
            // only.
            List<long> nodeIDal = new List<long>();
            foreach (var item in KcDedRuleList)
            {
                // Example: rules with Cycle 1, 1, 2 give node "1" with two children and node "2"
                // with one child.
                if (!nodeIDal.Contains(item.Cycle))
                {
                    nodeIDal.Add(item.Cycle);
                    node = new DedTreeNode();
                    node.ID = item.Cycle.ToString();
                    node.NodeName = item.MajorName;
                    KcDedTreeNode.Add(node);
                }

                // Each rule is added as a child of the group node created most recently in this
                // loop.
                newNode = new DedTreeNode();
                newNode.ID = item.ID;
                newNode.NodeName = item.ItemName;
                node.Children.Add(newNode);
            }
        }

        /// <summary>
        /// 选择编辑的条目发生变化
        /// </summary>
        private void SelectItemChange(object obj)
        {
            // The command parameter is the node's ID. When no rule has that ID, SelectedItem becomes
            // null and Explain is cleared.
            SelectedItem = KcDedRuleList.FirstOrDefault(m => m.ID == obj as string);
            Explain = SelectedItem == null ? string.Empty : SelectedItem.Explain;
        }

        /// <summary>
        /// 保存编辑的内容
        /// </summary>
        public void SaveData()
        {
            try
            {
                string result = string.Empty;
                // Unlike RecoverData, this saves without asking first.
                result = KcDeductionRuleDataService.SaveKcDeductionData(KcDedRuleList);
                if (result.IsNullString())
                {
                    MessageBox.Show("注册码生成规则保存成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    Initialize();
                }
                else
                {
                    MessageBox.Show(result, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch 
            {
                MessageBox.Show("注册码生成规则保存失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 跳转窗体
        /// </summary>
        private void ShowWindows(DeductionRuleData data)
        {
            // Shown modally over the rule itself, so edits made in the dialog change the object
            // held in KcDedRuleList directly.
            var itemsViewModel = new DedItemsViewModel(KcDeductionRuleDataService.CalRuleManage) { IsKc = true, Data = data };
            // Fills the dialog's list box before the window is built, so the list already has its
            // entries when the window opens.
            itemsViewModel.InitListBox();
            Window detailWin = new Views.DedItemWindow { DedItemsViewModel = itemsViewModel };

            // Blocks until the dialog closes; nothing here saves the changes, so SaveData or
            // RecoveryCommand must follow.
            detailWin.ShowDialog();
        }

        /// <summary>
        /// 导入Excel文件
        /// </summary>
        private void ImportExcel()
        {
            // Opens a file picker limited to the Excel extensions that the shared extension helper
            // provides.
            var openDialog = new Microsoft.Win32.OpenFileDialog()
            {
                Title = "选择调整系数文件",
                Filter = FileExtensionTypeExtension.GetFileExtensionSource(FileExtensionType.Excel),
                FileName = "用户注册码生成规则"
            };
            // The dialog result is read as a bool; if the user cancels, the method returns at
            // once.
            var confirmed = openDialog.ShowDialog().Value;
            if (!confirmed)
                return;
        }

        /// <summary>
        /// 导出Excel文件
        /// </summary>
        private void ExportExcel()
        {
            // Uses an open-file dialog with the same title, filter and default file name as
            // ImportExcel.
            var openDialog = new Microsoft.Win32.OpenFileDialog()
            {
                Title = "选择调整系数文件",
                Filter = FileExtensionTypeExtension.GetFileExtensionSource(FileExtensionType.Excel),
                FileName = "用户注册码生成规则"
            };
            // If the dialog is cancelled, the method returns without doing anything else.
            var confirmed = openDialog.ShowDialog().Value;
            if (!confirmed)
                return;
        }
    }
}
