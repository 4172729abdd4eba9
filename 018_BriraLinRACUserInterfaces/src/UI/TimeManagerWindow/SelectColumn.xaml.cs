/*
 * Code-behind for the SelectColumn window: a MEF export with NonShared creation, so each import
 * yields a new window, and its imported view model becomes the DataContext.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    /// <summary>
    /// SelectColumn.xaml 的交互逻辑
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SelectColumn : BimWindowBase
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        [Import]
        public SelectColumnWindowViewModel ViewModel
        {
            // The view model is held only as DataContext; the getter returns null if DataContext
            // holds another type.
            get { return this.DataContext as SelectColumnWindowViewModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public SelectColumn()
        {
            InitializeComponent();
        }
    }
}
