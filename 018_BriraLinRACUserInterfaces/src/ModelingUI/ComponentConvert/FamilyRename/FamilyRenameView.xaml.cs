using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Commands;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;
using ClosingEventArgs = BriraLin.RAC.UserInterfaces.Common.Command.ClosingEventArgs;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename
{
    /// <summary>
    /// FamilyRenameView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FamilyRenameView : BimWindowBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FamilyRenameView()
        {
            this.InitializeComponent();
            // Subscribed here and removed only after a forced close gets through, so ordinary
            // close attempts keep being caught.
            this.Closing += this.FamilyRenameView_Closing;
        }

        /// <summary>
        /// 窗体关闭时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilyRenameView_Closing(object sender, RoutedEventArgs e)
        {
            ClosingEventArgs viewCloseCommand = e as ClosingEventArgs;
            // The search key is cleared on every close attempt, including attempts that are
            // cancelled just below.
            this.FamilyRenameViewModel.FamilyRootViewModel.SearchKey = string.Empty;
            // The window closes only when the args are ClosingEventArgs with ForceCloseFlag set.
            // Any other args are marked handled, which cancels the close.
            if (viewCloseCommand == null || !viewCloseCommand.ForceCloseFlag)
            {
                e.Handled = true;
                return;
            }
            // Unhooked once the forced close is allowed, so the handler does not run again for
            // this window.
            this.Closing -= this.FamilyRenameView_Closing;
        }

        /// <summary>
        /// 族重命名主界面ViewModel
        /// </summary>
        [Import]
        public FamilyRenameViewModel FamilyRenameViewModel
        {
            // The view model is kept as the DataContext. The getter returns null when the
            // DataContext holds some other type.
            get { return this.DataContext as FamilyRenameViewModel; }
            set { this.DataContext = value; }
        }
    }
}
