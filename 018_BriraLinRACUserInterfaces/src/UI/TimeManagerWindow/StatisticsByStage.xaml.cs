/*
 * Code-behind for the StatisticsByStage window, exported through MEF with NonShared creation, so
 * each import yields a new window.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    /// <summary>
    /// 统计按施工阶段 窗口
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StatisticsByStage : BimWindowBase
    {
         /// <summary>
        /// 视图模型
        /// </summary>
        [Import]
        public StatisticsByStageWindowViewModel ViewModel
        {
            get { return this.DataContext as StatisticsByStageWindowViewModel; }
            // Storing the imported view model as DataContext is what binds the window's XAML to
            // it.
            set { this.DataContext = value; }
        }

        /// <summary>
         /// 构造
         /// </summary>
        public StatisticsByStage()
        {
            InitializeComponent();
        }
    }
}
