/*
 * A window exported through MEF with a non-shared creation policy, so each import gets a new
 * instance. Its imported ViewModel is stored as the DataContext, which the XAML bindings resolve
 * against. On close the DataContext is cleared before the base close handling runs.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage
{
    using Autodesk.Revit.UI;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Controls;
    using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
    using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// 定额做法的窗体
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeMethodManageWindow : BimWindowBase
    {
        private bool isNotifyEnabled = true;

        /// <summary>
        /// 定额做法界面的管理类
        /// </summary>
        [Import]
        public DeMethodManageViewModel ViewModel
        {
            get
            {
                // Returns null when the DataContext holds anything other than a
                // DeMethodManageViewModel.
                return this.DataContext as DeMethodManageViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public DeMethodManageWindow()
        {
            this.InitializeComponent();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clears the DataContext so the closed window's bindings stop referring to the view
            // model.
            this.ViewModel = null;
            base.OnClosed(e);
        }
    }
}
