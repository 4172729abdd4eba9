/*
 * Backs the dialog where the size of a lintel sill component is chosen before placement. MEF
 * builds a new instance for each import and passes in the IBaseCommonProvider, and the constructor
 * gives that provider a new GeometricComputation. Initilize must run before the dialog is used. It
 * loads the rule for the component type's rule code and fills the height, material and BianHao
 * lists along with their first selections. Confirm checks that a material and a non-zero height
 * are chosen and then sets DialogResult to true. Cancel sets it to false, and bound views are
 * notified in both cases.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Services;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Infrastructure;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.AutoLayoutDatas;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels
{
    /// <summary>
    /// 布置窗台时 设置窗台构件尺寸header文父认的viewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SetGuoLiangChuangTaiSizeViewModel : NotificationObject
    {
        /// <summary>
        /// 对话框结果
        /// </summary>
        private bool? dialogResult;

        /// <summary>
        /// 选择的高度或长度值
        /// </summary>
        private double selectedHeight;

        /// <summary>
        /// 选择的高度或长度值
        /// </summary>
        private double selectedLength;

        /// <summary>
        /// 选择的材质
        /// </summary>
        private string selectedMaterial;

        /// <summary>
        /// 选择的块料名称
        /// </summary>
        private string selectedBianHao;

        #region 构造函数以及属性
        
        /// <summary>
        /// 构造函数
        /// </summary>
        [ImportingConstructor]
        public SetGuoLiangChuangTaiSizeViewModel(IBaseCommonProvider baseCommonProvider)
        {
            // Each construction overwrites the GeometricComputation of the provider it receives,
            // replacing whatever that provider held before.
            this.BaseCommonProvider = baseCommonProvider;
            BaseCommonProvider.GeometricComputation = new GeometricComputation();
            // Neither command is given a can-execute check, so both are always enabled. Checking
            // happens inside ExecuteSave instead.
            ConfirmCommand = new DelegateCommand(ExecuteSave);
            CancelCommand = new DelegateCommand(ExecuteCancel);
        }
        
        /// <summary>
        /// 对话框结果
        /// </summary>
        public bool? DialogResult
        {
            get { return this.dialogResult; }
            set
            {
                this.dialogResult = value;
                // The notification is raised on every assignment, even when the value is
                // unchanged.
                RaisePropertyChanged(() => this.DialogResult);
            }
        }

        /// <summary>
        /// 正在布置的构件类型
        /// </summary>
        public ComponentType LayoutComponent { get; private set; }

        /// <summary>
        /// 构件提供者
        /// </summary>
        public IBaseCommonProvider BaseCommonProvider { get; private set; }

        /// <summary>
        /// 当前框选区域内所选图元经过处理后的构件布置信息
        /// </summary>
        public IList<GuoLiangChuangTaiLayoutInfo> LayoutInfos { get; private set; }

        /// <summary>
        /// 布置窗台构件的规则
        /// </summary>
        public GuoLiangChuangTaiRuleData ManualRule { get; private set; }

        /// <summary>
        /// 高度或长度的列表
        /// </summary>
        public IList<double> HeightAndLengthList { get; private set; }

        /// <summary>
        /// 材质列表
        /// </summary>
        public IList<string> MaterialList { get; private set; }

        /// <summary>
        /// 块料名称列表
        /// </summary>
        public IList<string> BianHaoList { get; private set; }

        /// <summary>
        /// 选择的高度或长度值
        /// </summary>
        public double SelectedHeight
        {
            get { return this.selectedHeight; }
            set
            {
                this.selectedHeight = value;
                RaisePropertyChanged(() => this.SelectedHeight);
            }
        }

        /// <summary>
        /// 选择的高度或长度值
        /// </summary>
        public double SelectedLength
        {
            get { return this.selectedLength; }
            set
            {
                this.selectedLength = value;
                RaisePropertyChanged(() => this.SelectedLength);
            }
        }

        /// <summary>
        /// 选择的材质
        /// </summary>
        public string SelectedMaterial
        {
            get { return this.selectedMaterial; }
            set
            {
                this.selectedMaterial = value;
                RaisePropertyChanged(() => this.SelectedMaterial);
            }
        }

        /// <summary>
        /// 选择的块料名称
        /// </summary>
        public string SelectedBianHao
        {
            get { return this.selectedBianHao; }
            set
            {
                this.selectedBianHao = value;
                RaisePropertyChanged(() => this.SelectedBianHao);
            }
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// 确认命令执行
        /// </summary>
        private void ExecuteSave()
        {
            // This relies on Initilize having run, since MaterialList and HeightAndLengthList stay
            // null until then. A material is required only when the rule offers any; with an empty
            // list, a null selection passes.
            if (this.MaterialList.Any() && this.SelectedMaterial == null)
            {
                MessageBoxUtil.ShowError("尺寸值设置不完整，请重新输入!");
                return;
            }
            // Zero counts as "nothing chosen", so a height of exactly 0 in the list can never be
            // confirmed. Initilize fills SelectedHeight with the first entry of the list.
            if (this.HeightAndLengthList.Any() && this.SelectedHeight == 0)
            {
                MessageBoxUtil.ShowError("尺寸值设置不完整，请重新输入!");
                return;
            }
            // Only material and height are checked. SelectedLength and SelectedBianHao are not,
            // and Initilize never assigns SelectedBianHao.
            DialogResult = true;
        }

        /// <summary>
        /// 取消命令执行
        /// </summary>
        private void ExecuteCancel()
        {
            // Cancelling does no checks and leaves every selection as it was.
            DialogResult = false;
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public void Initilize(ComponentType baseType)
        {
            this.LayoutComponent = baseType;
            // The as cast gives null when the rule found for this rule code is not a
            // GuoLiangChuangTaiRuleData. The following lines read ManualRule directly, so the
            // provider must return that type.
            ManualRule = BaseCommonProvider.AutoLayoutRuleProvider.GetGuoLiangChuangTaiRuleInfoByName(LayoutComponent.RuleCode()) as GuoLiangChuangTaiRuleData;
            // Each Initilize call starts a new, empty LayoutInfos list and drops the previous one.
            LayoutInfos = new List<GuoLiangChuangTaiLayoutInfo>();
            HeightAndLengthList = ManualRule.HeightsOrLength.ToList();
            MaterialList = ManualRule.KuaiLiaoMaterial.ToList();
            // This list always holds exactly one item, the rule's BianHao, even when that value is
            // null.
            BianHaoList = new List<string> { ManualRule.BianHao };
            if (HeightAndLengthList.Any() && HeightAndLengthList.Any())
            {
                // Length and height both start from the first value of the same list; for example,
                // a list of 120 and 180 gives 120 to each. With an empty list both keep their
                // earlier values, which is 0 on a new instance, and ExecuteSave lets that pass
                // because the list is empty.
                SelectedLength = HeightAndLengthList.First();
                SelectedHeight = HeightAndLengthList.First();
            }
            if (ManualRule.KuaiLiaoMaterial != null && ManualRule.KuaiLiaoMaterial.Any())
            {
                // Preselecting the first material means ExecuteSave's material check fails only if
                // the selection is later set back to null.
                SelectedMaterial = ManualRule.KuaiLiaoMaterial.First();
            }
        }

        #endregion
    }
}
