/*
 * Holds the state a WPF view binds to when editing parameter calculation rules in a project wizard
 * step. MEF exports it as a non-shared part, so each import gets its own instance, and injects the
 * rule data service through a property import. Callers first run Initialize with a mode flag,
 * which either builds the qd tree or loads parameter rules and sets IsQd. Later, SaveData takes
 * ParamRuleList, records its export file names against the current document, stores the rules and,
 * for a main document, writes them to file. Bindable properties raise Prism change notifications
 * by name.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    using BriraLin.RAC.Common.Extension;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.ViewModel;
    using Omu.ValueInjecter;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ParameterRuleViewModel : NotificationObject
    {
        #region 数据服务

        /// <summary>
        /// 参数规则数据服务
        /// </summary>
        private IParameterRuleDataService paramRuleDataService;
        
        /// <summary>
        /// MEF fills this property after the constructor has run, so the service is still null
        /// inside the constructor and can only be used once composition is done.
        /// </summary>
        [Import]
        public IParameterRuleDataService ParameterRuleDataService
        {
            get { return paramRuleDataService; }
            set { paramRuleDataService = value; }
        }

        #endregion

        #region 变量

        /// <summary>
        /// 全部清单树节点
        /// </summary>
        private IList<ParamTreeNode> qdTreeData;

        /// <summary>
        /// 全部定额树节点
        /// </summary>
        private IList<ParamTreeNode> deTreeData;

        /// <summary>
        /// 是否清单模式
        /// </summary>
        private bool isQdMode;

        /// <summary>
        /// 是否清单
        /// </summary>
        private bool isQd = true;

        /// <summary>
        /// 是否定额
        /// </summary>
        private bool isDe;

        /// <summary>
        /// 是否打开过清单规则
        /// </summary>
        private bool isOpenQdRule;

        /// <summary>
        /// 参数树节点
        /// </summary>
        private IList<ParamTreeNode> paramTreeNodes;

        /// <summary>
        /// 参数规则列表
        /// </summary>
        private IList<ParamRuleData> paramRuleList;

        /// <summary>
        /// 选择的参数规则
        /// </summary>
        private ParamRuleData selectItem;

        /// <summary>
        /// 备注
        /// </summary>
        private string remark;

        /// <summary>
        /// 选择项发生变更命令
        /// </summary>
        private ICommand selectItemChangeCommand;

        /// <summary>
        /// 计算规则选择项发生改变命令
        /// </summary>
        private ICommand cbSelectChangeCommand;

        /// <summary>
        /// 计算规则条件发生改变命令
        /// </summary>
        private ICommand thTextChangeCommand;

        /// <summary>
        /// 参数表达式发生改变命令
        /// </summary>
        private ICommand paramTextChangeCommand;

        /// <summary>
        /// 导入命令
        /// </summary>
        private ICommand importCommand;

        /// <summary>
        /// 导出命令
        /// </summary>
        private ICommand exportCommand;

        /// <summary>
        /// 恢复系统规则命令
        /// </summary>
        private ICommand recoveryCommand;

        #endregion

        #region 构造

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterRuleViewModel"/> class.
        /// </summary>
        public ParameterRuleViewModel()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// Gets or sets qd树.
        /// </summary>
        public IList<ParamTreeNode> QdTreeData
        {
            get
            {
                return this.qdTreeData;
            }

            // Only this class replaces the tree, so a bound view can read it but never swap it
            // out.
            private set
            {
                this.qdTreeData = value;
                // The string must match the property name exactly, or bound controls never
                // refresh; every notifying setter in this class follows the same rule.
                this.RaisePropertyChanged("QdTreeData");
            }
        }

        /// <summary>
        /// Gets or sets 定额树.
        /// </summary>
        public IList<ParamTreeNode> DeTreeData
        {
            get
            {
                return this.deTreeData;
            }

            private set
            {
                this.deTreeData = value;
                this.RaisePropertyChanged("DeTreeData");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is qd模式.
        /// </summary>
        public bool IsQdMode
        {
            get
            {
                return this.isQdMode;
            }

            // Private, so the mode can only change through Initialize and stays fixed for the
            // view.
            private set
            {
                this.isQdMode = value;
                this.RaisePropertyChanged("IsQdMode");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is qd.
        /// </summary>
        public bool IsQd
        {
            get
            {
                return this.isQd;
            }

            // Public, unlike IsQdMode and IsDe, so a two-way binding can switch it. The field
            // starts as true until Initialize overwrites it.
            set
            {
                this.isQd = value;
                this.RaisePropertyChanged("IsQd");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is定额.
        /// </summary>
        public bool IsDe
        {
            get
            {
                return this.isDe;
            }

            // Private setter with notification, so only this class can raise the de flag for the
            // view.
            private set
            {
                this.isDe = value;
                this.RaisePropertyChanged("IsDe");
            }
        }

        /// <summary>
        /// Gets or sets 参数树节点.
        /// </summary>
        public IList<ParamTreeNode> ParamTreeNodes
        {
            get
            {
                return this.paramTreeNodes;
            }

            // Public, so the whole node list can be replaced from outside; the view refreshes on
            // the raised notification, not on changes inside the list.
            set
            {
                this.paramTreeNodes = value;
                this.RaisePropertyChanged("ParamTreeNodes");
            }
        }

        /// <summary>
        /// Gets or sets 参数规则列表.
        /// </summary>
        public IList<ParamRuleData> ParamRuleList
        {
            get
            {
                return this.paramRuleList;
            }

            // Replacing the list notifies the view, but adding or removing items in the same list
            // raises nothing here. SaveData reads whatever list this property holds at save time.
            set
            {
                this.paramRuleList = value;
                RaisePropertyChanged("ParamRuleList");
            }
        }

        /// <summary>
        /// Gets or sets 选择的参数规则.
        /// </summary>
        public ParamRuleData SelectItem
        {
            get
            {
                return this.selectItem;
            }

            // Only stores the value and notifies; selecting a rule does not load or change any
            // other data here.
            set
            {
                this.selectItem = value;
                RaisePropertyChanged("SelectItem");
            }
        }

        /// <summary>
        /// Gets 备注.
        /// </summary>
        public string Remark
        {
            get
            {
                return this.remark;
            }

            // Read-only to the view, so the remark text can only be set by this class.
            private set
            {
                this.remark = value;
                RaisePropertyChanged("Remark");
            } 
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化.
        /// </summary>
        /// <param name="isQdMode">模式</param>
        public void Initialize(bool isQdMode)
        {
            // The mode is set before any data is built, so listeners see the new mode first.
            this.IsQdMode = isQdMode;
            if (this.IsQdMode)
            {
                // Initialize(true) assigns QdTreeData from InitTree with the calculate-rule file
                // type and sets IsQd to true. Initialize(false) runs InitParamRule and sets IsQd
                // to false, so after this call IsQd always equals the argument.
                this.QdTreeData = this.InitTree(FileExtensionType.CalculateRule);
                this.IsQd = true;
            }
            else
            {
                this.InitParamRule();

                this.IsQd = false;
            }
        }

        /// <summary>
        /// 保存数据.
        /// </summary>
        public void SaveData()
        {
            // The record is created before the null check, so an early return simply drops it
            // without signing anything.
            RecordProjectInfo recordInfo = new RecordProjectInfo();
            if (this.ParamRuleList == null)
            {
                // With a null list, nothing is stored, signed or written. An empty list still goes
                // through the library save, the signing and the main-document check.
                return;
            }

            if (this.ParamRuleList != null && this.ParamRuleList.Count > 0)
            {
                foreach (ParamRuleData rule in this.ParamRuleList)
                {
                    // Only each rule's ExportFileName is recorded. Two rules, for example, add two
                    // names in list order, and duplicates are kept.
                    recordInfo.RecordRule.ParamRuleFiles.Add(rule.ExportFileName);
                }
            }

            // Rules go to the library helper whatever the document kind; only the file write below
            // depends on the main-document check.
            CRLibraryHelper.SaveCRParamRuleData(this.ParamRuleList);

            // 保存ParamRuleData信息
            recordInfo.RecordRule.SignProjectInfo(Variables.DocumentId);

            // Writing the rule file happens only when ISMainDocOfCommand accepts the current
            // document id with the flag true. Other documents keep just the library save and the
            // signed record.
            if (CommonTool.ISMainDocOfCommand(Variables.DocumentId, true))
            {
                MakeFileTool.ParamRuleDataSaveFile(this.ParamRuleList);
            }
        }

        /// <summary>
        /// 选择项发生变更命令.
        /// </summary>
        public ICommand SelectItemChangeCommand
        {
            get
            {
                return this.selectItemChangeCommand;
            }

            // The setter is private and raises no change notification, so the command must be
            // assigned before the view binds, or the view keeps the earlier value.
            private set
            {
                this.selectItemChangeCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets 计算规则选择项发生改变命令.
        /// </summary>
        public ICommand CbSelectChangeCommand
        {
            get
            {
                return this.cbSelectChangeCommand;
            }

            // Same rule as the other commands: assign it before binding, because no notification
            // is raised.
            private set
            {
                this.cbSelectChangeCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets 计算规则条件发生改变命令.
        /// </summary>
        public ICommand ThTextChangeCommand
        {
            get
            {
                return this.thTextChangeCommand;
            }

            // A binding reads this once and is not told of later reassignment.
            private set
            {
                this.thTextChangeCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets 参数表达式发生改变命令.
        /// </summary>
        public ICommand ParamTextChangeCommand
        {
            get
            {
                return this.paramTextChangeCommand;
            }

            // A binding reads this once and is not told of later reassignment.
            private set
            {
                this.paramTextChangeCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets 导入命令.
        /// </summary>
        public ICommand ImportCommand
        {
            get
            {
                return this.importCommand;
            }

            // Assign before the view binds; swapping the import command later goes unnoticed by
            // bound controls.
            private set
            {
                this.importCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets 导出命令.
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return this.exportCommand;
            }

            // Assign before the view binds; swapping the export command later goes unnoticed by
            // bound controls.
            private set
            {
                this.exportCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets 恢复系统规则命令.
        /// </summary>
        public ICommand RecoveryCommand
        {
            get
            {
                return this.recoveryCommand;
            }

            // Like every command here, it can only be set inside this class and triggers no
            // refresh of the bound view.
            private set
            {
                this.recoveryCommand = value;
            }
        }

        #endregion
    }
}
