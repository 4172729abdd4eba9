/*
 * Code-behind for a window whose view model is supplied by MEF. The first button calls Create
 * directly. The second assigns a fixed ProjectGID and loads messages asynchronously. When loading
 * completes, it passes the table to SetMessages and then calls Create, so on that path creation
 * happens only after the messages arrive.
 */
using BriraLin.RAC.UserInterfaces.Common.Messages;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views
{
    /// <summary>
    /// FangJianCreationView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FangJianCreationView : BimWindowBase
    {
        /// <summary>
        /// 房间创建区视图模型
        /// </summary>
        [Import]
        public FangJianCreationViewModel FangJianCreationViewModel
        {
            get;
            set;

        }

        public FangJianCreationView()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            FangJianCreationViewModel.Create();

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // ProjectGID is set before the load starts, so it is already in place when Create runs
            // in the callback.
            FangJianCreationViewModel.ProjectGID = "0000000000";
            MessageLoader ms = MessageLoader.Instance;
            ms.LoadMessageCompleted = LoadMessageCompleted;
            ms.LoadMessageAsync(MessageLoadScope.MessageBox);
        }

        private void LoadMessageCompleted(System.Data.DataTable dt)
        {
            FangJianCreationViewModel.SetMessages(dt);
            FangJianCreationViewModel.Create();
        }


    }
}
