/*
 * Backs a WPF view for editing deduction rules. It keeps two rule trees loaded from an injected
 * data service: one for component type QD and one for DE. The IsQdMode getter picks the active
 * tree from the selected rule's ID. As a side effect it sets the isQd and isDe flags that
 * Initialize and SetNodeSelected branch on, so it must be read before those flags are used.
 * Initialize reloads the active tree and calls SetNodeSelected to move the node with ID "2" to the
 * front and pick a rule. The import, restore and cell-edit commands call the service, then
 * Initialize or SaveData.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using BriraLin.RAC.Common;
    using BriraLin.RAC.Common.Extension;
    using BriraLin.RAC.Core.DB.Common;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.Properties;
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Microsoft.Win32;

    /// <summary>
    /// 扣减规则VM 
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class DeducitonRuleViewModel : NotificationObject
    {
        /// <summary>
        /// Tree for QD component types; filled by ChangeTreeCollection and again by Initialize
        /// through QdTreeData.
        /// </summary>
        private IList<DedTreeNode> qdData = null;
        private IList<DedTreeNode> deData = null;
        /// <summary>
        /// Set by Initialize only when the loaded tree has at least one node; SetNodeSelected
        /// reorders the tree only while it is true.
        /// </summary>
        private bool isInitialized = false;
        private bool isImport = false;
        /// <summary>
        /// isQd and isDe are written as a side effect of the IsQdMode getter, not through the
        /// IsQd/IsDe setters, so no change notification is raised for them there.
        /// </summary>
        private bool isQd = false;
        private bool isDe = false;

        /// <summary>
        /// Supplied by the MEF container under the contract name "Qd_De"; it is null until
        /// composition, so the commands and Initialize need the part composed first.
        /// </summary>
        [Import("Qd_De")]
        public IDeductionRuleDataService DedRuleDataService { get; set; }

        public IList<DedTreeNode> QdTreeData
        {
            get
            {
                return this.qdData;
            }
            private set
            {
                this.qdData = value;
            }
        }

        public IList<DedTreeNode> DeTreeData
        {
            get
            {
                return this.deData;
            }
            private set
            {
                this.deData = value;
            }
        }

        /// <summary>
        /// Only wires commands to handlers; no data is loaded until Initialize is called.
        /// </summary>
        public DeducitonRuleViewModel()
        {
            this.SelectItemChangeCommand = new DelegateCommand(this.Item_TreeSelectedChanged);
            this.ShowWindowCommand = new DelegateCommand<DeductionRuleData>(this.ShowWindow);
            this.ImportCommand = new DelegateCommand(this.ImportExcel);
            this.ExportCommand = new DelegateCommand(this.ExportExcel);
            this.RecoveryCommand = new DelegateCommand(this.RecoveryData);
            this.CellEditEndCommand = new DelegateCommand(this.CellEditEnd);
        }

        /// <summary>
        /// Worked example: a SelectItem with ID " 2 " trims to "2", so isQd becomes true, isDe
        /// false and the result is true; ID "7" sets isDe true and returns false. With no selection
        /// both flags become true and QD mode is reported. The setter discards any value.
        /// </summary>
        public bool IsQdMode
        {
            get
            {
                isQd = false;
                isDe = false;
                if (SelectItem == null)
                {
                    isQd = true;
                    isDe = true;
                    return isQd;
                }
                if (SelectItem.ID.Trim() == "1" || SelectItem.ID.Trim() == "2" || SelectItem.ID.Trim() == "3")
                {
                    isQd = true;
                }
                else
                {
                    isDe = true;
                }
                return isQd;
            }
            private set { }
        }

        public bool IsQd
        {
            get
            {
                return this.isQd;
            }
            set
            {
                this.isQd = value;
                this.RaisePropertyChanged(() => this.IsQd);
            }
        }
        
        public bool IsDe
        {
            get
            {
                return this.isDe;
            }
            private set
            {
                this.isDe = value;
                this.RaisePropertyChanged(() => this.IsDe);
            }
        }

        public IList<DedTreeNode> DedTreeNodes { get; set; }

        public IList<DeductionRuleData> DedRuleList { get; set; }

        public DeductionRuleData SelectItem { get; set; }

        public string Remark
        {
            get
            {
                return String.Empty;
            }
        }

        private void Item_TreeSelectedChanged()
        {
            return;
        }

        public ICommand SelectItemChangeCommand { get; private set; }
        public DelegateCommand<DeductionRuleData> ShowWindowCommand { get; private set; }
        public ICommand ImportCommand { get; private set; }
        public ICommand ExportCommand { get; private set; }
        public ICommand RecoveryCommand { get; private set; }
        public ICommand CellEditEndCommand { get; private set; }

        private void ImportExcel()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Multiselect = false;
            // The same Excel extension description fills both placeholders of the shared filter
            // format.
            dialog.Filter = String.Format(CommonMessage.ExportFilter,
                                          CommonExtensions
                                              .GetDescription<FileExtensionType>(
                                                                                 FileExtensionType.Excel),
                                          CommonExtensions
                                              .GetDescription<FileExtensionType>(
                                                                                 FileExtensionType.Excel));

            dialog.ShowDialog();
            // The dialog's return value is not checked; a cancelled dialog leaves FileName empty,
            // which skips the import.
            if (!String.IsNullOrEmpty(dialog.FileName))
            {
                this.DedRuleDataService.ImportExcel(dialog.FileName);
                // Reading IsQdMode refreshes isQd from the current selection before Initialize
                // branches on it.
                Initialize(this.IsQdMode);
            }
        }

        private void ExportExcel()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "扣减规则-清单";
            saveFileDialog.DefaultExt = FileExtensionType.Excel.GetDescription<FileExtensionType>();
            saveFileDialog.Filter = String.Format(CommonMessage.ExportFilter,
                                                  CommonExtensions
                                                      .GetDescription<FileExtensionType>(
                                                                                         FileExtensionType.Excel),
                                                  CommonExtensions
                                                      .GetDescription<FileExtensionType>(
                                                                                         FileExtensionType.Excel));

            if (saveFileDialog.ShowDialog() == true)
            {
                var strMessage = "";
                // The service's message is shown either way; only the icon differs between failure
                // (warning) and success (info).
                if (!this.DedRuleDataService.ExportExcel(saveFileDialog.FileName, out strMessage))
                {
                    MessageWindow.Show(strMessage,
                                  CommonResources.DialogTitle,
                                  MessageWindowButtonType.OK,
                                  MessageWindowIconType.Warning);
                }
                else
                {
                    MessageWindow.Show(strMessage,
                                  CommonResources.DialogTitle,
                                  MessageWindowButtonType.OK,
                                  MessageWindowIconType.Info);
                }
            }
        }

        private void RecoveryData()
        {
            // Nothing is reset unless the user confirms with OK.
            if (MessageWindow.Show(CommonResources.CDedRuleMsgInit,
                                   CommonResources.DialogTitle,
                                   MessageWindowButtonType.OKCancel,
                                   MessageWindowIconType.Info) == MessageWindowResult.OK)
            {
                // The tree is reloaded only when the service reports the restore succeeded.
                if (this.DedRuleDataService.Init(this.IsQdMode))
                {
                    Initialize(this.IsQdMode);
                }
            }
        }

        /// <summary>
        /// Loads only the active tree into its backing field; the IsQdMode read here also sets isQd
        /// and isDe for the caller.
        /// </summary>
        private void ChangeTreeCollection()
        {
            if (this.IsQdMode)
            {
                qdData = DedRuleDataService.GetCollectionByComponentType((int)ComponentType.QD);
            }
            else
            {
                deData = DedRuleDataService.GetCollectionByComponentType((int)ComponentType.DE);
            }
        }

        /// <summary>
        /// 编辑结束
        /// </summary>
        private void CellEditEnd()
        {
            // Each finished cell edit is saved right away.
            this.SaveData();
        }

        /// <summary>
        /// 初始化规则
        /// </summary>
        /// <param name="isQdMode"></param>
        public void Initialize(Boolean isQdMode)
        {
            // The isQdMode argument is not read; the branch below follows the isQd flag left by
            // the IsQdMode read inside ChangeTreeCollection.
            isInitialized = false;
            ChangeTreeCollection();
            if (isQd)
            {
                this.QdTreeData = this.DedRuleDataService.GetCollectionByComponentType((int)ComponentType.QD);
                if (QdTreeData != null && QdTreeData.Any())
                {
                    isInitialized = true;
                    // Takes the first node not yet marked and marks it, so a later call moves on
                    // to the next one. It then selects the rule with ID "2" under that node's
                    // type; the header text only needs to be non-empty.
                    var parentNode = QdTreeData.FirstOrDefault(x => x.IsInitialized == false);
                    if (parentNode != null)
                    {
                        parentNode.IsInitialized = true;
                        this.SetNodeSelected(parentNode.TypeID, "2", "列项名称");
                    }
                }
            }
            else
            {
                this.DeTreeData = this.DedRuleDataService.GetCollectionByComponentType((int)ComponentType.DE);
                if (DeTreeData != null && DeTreeData.Any())
                {
                    isInitialized = true;
                    var parentNode = DeTreeData.FirstOrDefault(x => x.IsInitialized == false);
                    if (parentNode != null)
                    {
                        parentNode.IsInitialized = true;
                        this.SetNodeSelected(parentNode.TypeID, "2", "属性名称");
                    }
                }
            }
        }

        /// <summary>
        /// 点击标题显示对应规则修改页面
        /// </summary>
        /// <param name="value"></param>
        private void ShowWindow(DeductionRuleData value)
        {
            return;
        }

        /// <summary>
        /// Writes the attribute, operation, value and deduction value of the ID "2" node back
        /// through the service under that node's TypeID; nothing is saved while DedRuleList is
        /// null.
        /// </summary>
        public void SaveData()
        {
            var item = initTreeTitle();
            var compType = item.TypeID;
            if (this.DedRuleList != null)
                this.DedRuleDataService.UpdateRule(compType, item.ID, item.Attribute, item.Operation, item.Value, item.DeductionValue);
        }

        /// <summary>
        /// Returns the first node with ID "2" in the active tree; First throws
        /// InvalidOperationException if there is none, and reading IsQdMode here resets isQd and
        /// isDe from SelectItem.
        /// </summary>
        private DedTreeNode initTreeTitle()
        {
            DedTreeNode DedSelectedItem = null;
            if (this.IsQdMode)
            {
                DedSelectedItem = this.QdTreeData.First(s => s.ID == "2");
            }
            else
            {
                DedSelectedItem = this.DeTreeData.First(s => s.ID == "2");
            }
            return DedSelectedItem;
        }

        /// <summary>
        /// 根据输入构件类型和属性值，定位节点
        /// </summary> 
        public void SetNodeSelected(ComponentType compType, String pID, string pHeader)
        {
            DedTreeNode dedTreeNode = initTreeTitle();
            // This local shadows the DedTreeNodes property; it stays empty, so nothing is
            // searched, unless the reorder below runs.
            IList<DedTreeNode> DedTreeNodes = new List<DedTreeNode>();
            if (isQd)
            {
                // The ID "2" node is moved to index 0 of the live tree only when the requested
                // type differs from the tree's own root type. It stays in the tree only once.
                if (isInitialized && compType != ComponentType.QD)
                {
                    // Example: in QD mode with compType DE, the node with ID "2" is removed and
                    // reinserted at index 0, then the whole QD tree is searched for a DE node.
                    QdTreeData.Remove(dedTreeNode);
                    QdTreeData.Insert(0, dedTreeNode);
                    DedTreeNodes = QdTreeData;
                }
            }
            else
            {
                if (isInitialized && compType != ComponentType.DE)
                {
                    DeTreeData.Remove(dedTreeNode);
                    DeTreeData.Insert(0, dedTreeNode);
                    DedTreeNodes = DeTreeData;
                }
            }
            // Only the first top-level subtree containing a node of compType is used; the method
            // returns after handling it.
            foreach (DedTreeNode childNode in DedTreeNodes)
            {
                var node = GetChildNodeSelected(childNode, compType);
                if (node != null)
                {
                    // With both pID and pHeader empty, the node is highlighted and its rule with
                    // the lowest RuleIndex is selected, or null if it has none. Otherwise pHeader
                    // is not used and the rule whose ID equals pID is selected, or null.
                    if (pID == "" && pHeader == "")
                    {
                        node.IsSelected = true;
                        SelectItem = node.NodeToItems.OrderBy(x => x.RuleIndex).FirstOrDefault();
                    }

                    else //查找扣减规则，并定位列表行
                    {
                        var rule = node.NodeToItems.FirstOrDefault(p => (p.ID == pID));
                        SelectItem = rule;
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// 查找节点(递归)
        /// </summary>
        /// <param name="node"></param>
        /// <param name="compType"></param>
        /// <returns></returns>
        private DedTreeNode GetChildNodeSelected(DedTreeNode node, ComponentType compType)
        {
            // Depth-first, parent before children: the node itself wins over any descendant, and
            // earlier children win over later ones; null when no node in the subtree matches.
            if (node.TypeID == compType)
                return node;
            else
            {
                foreach (DedTreeNode childNode in node.Children)
                {
                    var selectedNode = GetChildNodeSelected(childNode, compType);
                    if (selectedNode != null)
                    {
                        return selectedNode;
                    }
                }
            }

            return null;
        }
    }
}
