/*
 * Code-behind for the calculate-all view, exported to MEF as a new instance per import, with the
 * imported view model stored straight into DataContext so the XAML bindings see it. Its return
 * button puts the ribbon back to the instance-attribute state, switches the breadcrumb content to
 * the instance-attribute page, and sets a flag on the shared result manager.
 */
using BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.DynamicTotalStatistic.ViewModels;
using System.ComponentModel.Composition;
using BriraLin.Framework.Logging;
using BriraLin.RAC.Utility.Tool;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
using System.Windows.Threading;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Views;
using BriraLin.RAC.UserInterfaces.UI.InstanceAttributes.Enums;
using BriraLin.RAC.UserInterfaces.UI.Project.ViewModels;
using BriraLin.RAC.Core.Utilititys;

namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CalculateAll
    {
        [Import]
        public CalculateAllViewModel ViewModel
        {
            // Reads back through DataContext, so it returns null if DataContext is later replaced
            // by an object of another type.
            get { return this.DataContext as CalculateAllViewModel; }
            set { this.DataContext = value; }
        }

        public CalculateAll()
        {
            // Must run before the Loaded hook so the named XAML parts exist when the view is first
            // shown.
            this.InitializeComponent();
            // Filter changes apply once the window is shown.
            this.Loaded += delegate { this.ViewModel.IsLoaded = true; };
        }

        /// <summary>
        /// 返回按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnButtonClick(object sender, RoutedEventArgs e)
        {
            //Ribbon控制
            RibbonGroupManager.Current.SetStateOfItems(RibbonItemState.ShowngInstanceAttribute, AppRes.RIBBON_TAP_HOME);
            //跳转到构件属性界面
            BreadcrumbNavigationManager.Instance.ContextContentType = ContextContentType.InstanceAttribute;

            // Set after the ribbon and breadcrumb have already switched, so the flag is raised
            // once navigation back to the instance-attribute page has been requested.
            CalculateAllResultManager.Instance.IsReturnedFromSynthesismanager = true;
        }
    }
}
