/*
 * A WPF window that MEF creates as a new instance for each import, with the imported family rename
 * view model as its DataContext. When the window closes, it clears the search key on that view
 * model's root item and then unsubscribes its own close handler.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;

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
            // InitializeComponent loads the XAML content and must run before the handler is
            // attached.
            this.InitializeComponent();
            this.Closing += this.FamilyRenameView_Closing;
        }

        /// <summary>
        /// 窗体关闭时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilyRenameView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The search key is cleared when the window closes.
            this.FamilyRenameViewModel.FamilyRootViewModel.SearchKey = string.Empty;
            // The handler removes itself, so it runs at most once for each window instance.
            this.Closing -= this.FamilyRenameView_Closing;
        }

        /// <summary>
        /// 族重命名主界面ViewModel
        /// </summary>
        [Import]
        public FamilyRenameViewModel FamilyRenameViewModel
        {
            // The 'as' cast returns null when the DataContext holds any other type.
            get { return this.DataContext as FamilyRenameViewModel; }
            set { this.DataContext = value; }
        }
    }
}
