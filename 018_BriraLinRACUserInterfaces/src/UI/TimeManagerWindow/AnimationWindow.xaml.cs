/*
 * Code-behind for the animation window, exported through MEF with NonShared creation, so each
 * import gets a new window. The imported view model is stored as DataContext, and closing the
 * window first runs the view model's stop command.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel;
using System.ComponentModel;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    /// <summary>
    /// AnimationWindow.xaml 的交互逻辑
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AnimationWindow : BimWindowBase
    {
        /// <summary>
        /// 动画视图模型
        /// </summary>
        [Import]
        public AnimationWindowViewModel ViewModel
        {
            get { return this.DataContext as AnimationWindowViewModel; }
            // The getter reads DataContext back, so ViewModel and the XAML bindings share one
            // object.
            set { this.DataContext = value; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public AnimationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="e">事件</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Runs before base.OnClosing, so closing the window also runs the view model's stop
            // command.
            ViewModel.StopCommandExecute();
            base.OnClosing(e);
        }
    }
}
