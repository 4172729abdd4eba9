/*
 * Window code-behind that loads messages asynchronously through MessageLoader, hands the resulting
 * table to the MEF-imported view model, and then acts on the view model's CreateMode. Both buttons
 * start the same load, and the second first assigns fixed KeHu_code and ProjectGID values. When
 * loading completes, mode 1 defers work to visibility changes, calling AutoCreate whenever the
 * window becomes visible, while mode 2 calls Create at once.
 */
using BriraLin.RAC.UserInterfaces.Common.Messages;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views
{
    /// <summary>
    /// FangJianAutoCreationView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FangJianAutoCreationView : BimWindowBase
    {
        /// <summary>
        /// 房间创建区视图模型
        /// </summary>
        [Import]
        public FangJianAutoCreationViewModel FangJianCreationViewModel
        {
            get;
            set;

        }

        public FangJianAutoCreationView()
        {
            InitializeComponent();
            // The window is its own DataContext, so bindings reach the view model through the
            // FangJianCreationViewModel property.
            this.DataContext = this;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MessageLoader ms = MessageLoader.Instance;
            // The callback is set with = rather than +=, so the view that starts the latest load
            // is the one that receives the table.
            ms.LoadMessageCompleted = LoadMessageCompleted;
            ms.LoadMessageAsync(MessageLoadScope.MessageBox);



        }

        private void LoadMessageCompleted(System.Data.DataTable dt)
        {
            FangJianCreationViewModel.SetMessages(dt);
            // Any CreateMode other than 1 or 2 only stores the messages.
            switch (FangJianCreationViewModel.CreateMode)
            {
                case 1: //第一种方法创建
                   // Removing before adding leaves exactly one subscription even if loading
                   // completes several times, so AutoCreate runs once per show rather than once
                   // per completed load.
                   this.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(FangJianAutoCreationView_IsVisibleChanged);
                   this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(FangJianAutoCreationView_IsVisibleChanged);
                    break;
                case 2: //修改
                    FangJianCreationViewModel.Create();
                    break;
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            FangJianCreationViewModel.KeHu_code = "kehu_00000000000000000";
            FangJianCreationViewModel.ProjectGID = "0000000000";
            MessageLoader ms = MessageLoader.Instance;
            ms.LoadMessageCompleted = LoadMessageCompleted;
            ms.LoadMessageAsync(MessageLoadScope.MessageBox);
        }

        private void FangJianAutoCreationView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Convert.ToBoolean(e.NewValue))
                FangJianCreationViewModel.AutoCreate();
        }
    }
}
