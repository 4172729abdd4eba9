/*
 * Backs a dialog for choosing deduction rule sub-items. MEF creates a new instance per request
 * through the importing constructor, which stores the rule manager, clears IsKc and creates the
 * four commands. A caller sets Data, and IsKc where needed, and then calls InitListBox.
 * InitListBox fills AllRuleList with SelectRuleItem entries chosen by Data's profile and
 * calculation type. It reads Data without a null check, so Data must be set first. Confirm and
 * cancel set DialogResult to true or false.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls.Primitives;
using BriraLin.RAC.Core.Core.RuleManager;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.CalculateRuleModels;
using System.Windows;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DedItemsViewModel : NotificationObject
    {
        /// <summary>
        /// 计算规则管理器
        /// </summary>
        private IRuleManager _calRuleManage;
        public IRuleManager CalRuleManage
        {
            get { return _calRuleManage; }
            set { _calRuleManage = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        [ImportingConstructor]
        public DedItemsViewModel(IRuleManager p_RuleManager)
        {
            _calRuleManage = p_RuleManager;
            _isKc = false;
            // Confirm goes through ConfirmCommandExecuted to OnConfirm, while cancel is bound
            // straight to OnCancel. Both end by setting DialogResult.
            _confirmCommand = new DelegateCommand(ConfirmCommandExecuted);
            _cancelCommand = new DelegateCommand(OnCancel);
            _quanxuanCommand = new DelegateCommand(QuanXuanCommandExecuted);
            _quanqingCommand = new DelegateCommand(QuanQingCommandExecuted);
        }



        /// <summary>
        /// 是否是门窗详图规则
        /// </summary>
        private bool _isKc;
        /// <summary>
        /// Read only by InitListBox. For a Building profile, true adds the three 图元 entries even
        /// when CalculationType is not BIM, so it must be set before InitListBox is called.
        /// </summary>
        public bool IsKc
        {
            get { return _isKc; }
            set { _isKc = value; }
        }

        /// <summary>
        /// 规则数据
        /// </summary>
        private DeductionRuleData _data;
        public DeductionRuleData Data
        {
            get
            {
                return _data;
            }
            set { _data = value; }
        }
        #region 可选树节点列表

        /// <summary>
        /// 可选树节点列表
        /// </summary>
        private IList<SelectRuleItem> _allRuleList;
        /// <summary>
        /// Replaced with a new list on each InitListBox call. The setter raises no change
        /// notification.
        /// </summary>
        public IList<SelectRuleItem> AllRuleList
        {
            get { return _allRuleList; }
            set { _allRuleList = value; }
        }
        #endregion

        /// <summary>
        /// 对话框返回值
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        /// <summary>
        /// 是否处在只读模式
        /// </summary>
        private bool _readOnlyMode;
        public bool IsReadOnlyMode
        {
            get { return _readOnlyMode; }
            set { _readOnlyMode = value; }
        }


        /// <summary>
        /// 取化ListBox数据给规则子项用
        /// </summary>
        public void InitListBox()
        {
            // The Building profile gets its own list. Every other profile falls to the else
            // branch.
            if (this.Data.CalculateProfile == CalculateProfile.Building)
            {
                var listWq = new List<SelectRuleItem>();
                listWq.Add(new SelectRuleItem() { DedRuleItemName = "构件包含", Id = 0 });
                listWq.Add(new SelectRuleItem() { DedRuleItemName = "构件相交", Id = 1 });
                listWq.Add(new SelectRuleItem() { DedRuleItemName = "包含构件", Id = 2 });

                // Example: Building with a non-BIM type and IsKc false gives five items with Ids
                // 0, 1, 2, 7 and 8. BIM or IsKc true gives eight items with Ids 0–5, 7 and 8. No
                // item gets Id 6.
                if (Data.CalculationType == CalculationType.BIM || IsKc)
                {
                    listWq.Add(new SelectRuleItem() { DedRuleItemName = "图元相交", Id = 3 });
                    listWq.Add(new SelectRuleItem() { DedRuleItemName = "图元包含", Id = 4 });
                    listWq.Add(new SelectRuleItem() { DedRuleItemName = "包含图元", Id = 5 });
                }
                // Ids 7 and 8 stay fixed whether or not Ids 3–5 were added, so these two Ids name
                // the same entry in both cases.
                listWq.Add(new SelectRuleItem() { DedRuleItemName = "洞口构件", Id = 7 });
                listWq.Add(new SelectRuleItem() { DedRuleItemName = "条件构件", Id = 8 });
                _allRuleList = listWq;
            }
            else
            {
                // Non-Building profiles get five items with Ids 0–4. The same name can carry a
                // different Id than in the Building list: 图元包含 is 0 here but 4 there. An Id is
                // therefore meaningful only together with the profile it was built for.
                var listW = new List<SelectRuleItem>();
                listW.Add(new SelectRuleItem() { DedRuleItemName = "图元包含", Id = 0 });
                listW.Add(new SelectRuleItem() { DedRuleItemName = "图元相交", Id = 1 });
                listW.Add(new SelectRuleItem() { DedRuleItemName = "包含图元", Id = 2 });
                listW.Add(new SelectRuleItem() { DedRuleItemName = "条件图元", Id = 3 });
                listW.Add(new SelectRuleItem() { DedRuleItemName = "洞口构件", Id = 4 });

                _allRuleList = listW;

            }
        }

        /// <summary>
        /// 全选按钮处理器
        /// </summary>
        DelegateCommand _quanxuanCommand;
        public DelegateCommand QuanXuanCommand
        {
            get { return _quanxuanCommand; }
            set { _quanxuanCommand = value; }
        }
        /// <summary>
        /// 取消全选按钮左键处理器
        /// </summary>
        DelegateCommand _quanqingCommand;
        public DelegateCommand QuanQingCommand
        {
            get { return _quanqingCommand; }
            set { _quanqingCommand = value; }
        }
        /// <summary>
        /// 确定按钮处理器
        /// </summary>
        DelegateCommand _confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; }
        }
        /// <summary>
        /// 取消按钮处理器
        /// </summary>
        DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        void OnConfirm()
        {
            DialogResult = true;
        }

        void OnCancel()
        {
            this.DialogResult = false;
        }

        void QuanXuanCommandExecuted()
        {
        }
        void QuanQingCommandExecuted()
        {
        }

        void ConfirmCommandExecuted()
        {
            OnConfirm();
        }
    }
}
