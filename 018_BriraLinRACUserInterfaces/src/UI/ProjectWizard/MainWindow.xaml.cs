using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel.Composition;
using System.ComponentModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard
{
    /// <summary>
    /// 交互逻辑法
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class MainWindow : BimWindowBase
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        [Import]
        public MainWindowViewModel MainWindowViewModel
        {
            get { return this.DataContext as MainWindowViewModel; }
            set { this.DataContext = value; }
        }

        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // The view model is built when the base window raises its preinitialize event, not
            // when MEF imports it; whichever is set last becomes the DataContext.
            base.PreinitializeWindowEvent += (s, e) =>
                {
                    var vm = new MainWindowViewModel(DesignerProperties.GetIsInDesignMode(this));
                    e.DataContext = vm;
                    MainWindowViewModel = vm;
                };
        }

        #endregion

        /// <summary>
        /// 预览窗口关闭事件
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing by any route reports the wizard as not completed.
            MainWindowViewModel.IsCompleted = false;
            // Setting DialogResult is only allowed while the window is shown with ShowDialog;
            // otherwise it throws.
            this.DialogResult = false;
            // The window is only hidden, because MEF shares one instance; the close is
            // cancelled so the same instance can be shown again.
            e.Cancel = true;
            this.Hide();
        }

    }
}
