/*
 * A view model for adapting the current view's vertical range. It holds UpData and DownData, both
 * starting at 0, a section-box flag starting at true, and CurrentBiaoGao. Confirm either passes
 * DownData and UpData to ModifyCurrentViewBottomTop on ModelingUIApplication.ModelingServices, or,
 * when the flag is off, makes the section box inactive. In both cases it then sets DialogResult to
 * true. The up and down lose-focus commands both run TopToLevelShowOnlyUpOrDown. None of the
 * setters raise PropertyChanged.
 */
using BriraLin.RAC.Modeling.Core.Services;
using BriraLin.RAC.UserInterfaces.ModelingUI.Common.Helpers;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    [System.ComponentModel.Composition.Export]
    [System.ComponentModel.Composition.PartCreationPolicy(
        System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class ViewAdaptViewModel : NotificationObject
    {
        #region 属性

        /// <summary>
        /// 对话框结果
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        /// <summary>
        /// 上非模型数据
        /// </summary>
        private double _upData = 0;
        public double UpData
        {
            get { return _upData; }
            set { _upData = value; }
        }

        /// <summary>
        /// 下非模型数据
        /// </summary>
        private double _downData = 0;
        public double DownData
        {
            get { return _downData; }
            set { _downData = value; }
        }

        /// <summary>
        /// 是否显示剖面框
        /// </summary>
        private bool _isShowSectionBox = true;
        /// <summary>
        /// Starts true, so Confirm applies the offsets unless this has been cleared first.
        /// </summary>
        public bool IsShowSectionBox
        {
            get { return _isShowSectionBox; }
            set { _isShowSectionBox = value; }
        }

        /// <summary>
        /// 当前标高
        /// </summary>
        private double _currentBiaoGao;
        public double CurrentBiaoGao
        {
            get { return _currentBiaoGao; }
            set { _currentBiaoGao = value; }
        }


        private DelegateCommand _upLoseFouseCommand;
        public DelegateCommand UpLoseFouseCommand
        {
            get { return _upLoseFouseCommand; }
            set { _upLoseFouseCommand = value; }
        }

        private DelegateCommand _downLoseFouseCommand;
        public DelegateCommand DownLoseFouseCommand
        {
            get { return _downLoseFouseCommand; }
            set { _downLoseFouseCommand = value; }
        }


        private DelegateCommand _confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ViewAdaptViewModel()
        {
            // The up and down commands run the same method, so leaving either field has the same
            // effect. The lambdas defer the call until the command executes.
            this.UpLoseFouseCommand = new DelegateCommand(() => this.TopToLevelShowOnlyUpOrDown());
            this.DownLoseFouseCommand = new DelegateCommand(() => this.TopToLevelShowOnlyUpOrDown());
            this.ConfirmCommand = new DelegateCommand(this.ConfirmAction);
        }

        #endregion

        #region 方法

        //确定
        private void ConfirmAction()
        {
            // When the flag is true, UpData and DownData are passed to the service. When it is
            // false, they are ignored.
            if (this.IsShowSectionBox == true)
            {
                // Bottom comes before top: DownData is the first argument and UpData the second.
                // For example, DownData 500 with UpData 3000 gives the call (500, 3000).
                ModelingUIApplication.ModelingServices.ModifyCurrentViewBottomTop(this.DownData, this.UpData);
            }
            else
            {
                //使剖面框失效
                ModelingUIApplication.ModelingServices.SetSectionBoxInactive();
            }
            // Reached on both branches, so every completed Confirm yields true. If the service
            // call throws, this line is skipped and DialogResult keeps its previous value.
            this.DialogResult = true;
        }

        #endregion
    }
}
