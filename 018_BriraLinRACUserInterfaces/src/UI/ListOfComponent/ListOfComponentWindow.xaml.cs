/*
 * Hosts the component list window as a MEF export, and NonShared gives each import its own new
 * window. The view model arrives by import and is stored as DataContext. The constructor passes
 * user actions on to it: a double-click on the tree starts CheckAndCreateAsync, and each mode
 * change of the method control is passed to SetTextBoxModel. Bring-into-view requests are
 * swallowed, so focus changes do not scroll the window.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.UserControls;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// ListOfComponentWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ListOfComponentWindow : BimWindowBase
    {
        [Import]
        public ListOfComponentWindowViewModel ViewModel
        {
            get { return DataContext as ListOfComponentWindowViewModel; }
            set { DataContext = value; }
        }

        public ListOfComponentWindow()
        {
            InitializeComponent();
            this.listOfComponentWindow.RequestBringIntoView += new RequestBringIntoViewEventHandler(listOfComponentWindow_RequestBringIntoView);
            this.treeView1.MouseDoubleClick += new MouseButtonEventHandler(treeView1_MouseDoubleClick);
            // ViewModel is read when the event fires, so the import must have set DataContext
            // before the mode first changes.
            this.methodControl.ModeChanged += (sender, e) => ViewModel.SetTextBoxModel(methodControl.Mode);
            LastDeviceMetrics = this.DeviceMetrics;
        }

        #region “常用工具”位置设置

        /// <summary>
        /// 刷新常用工具位置
        /// “构件类型”在关闭切换到“面板”的时候会导致位置错误
        /// 用这个方法可以修改位置正常。
        /// </summary>
        void Canvas_Loaded(object sender, RoutedEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null)
            {
                // NaN clears any explicit offset, so the canvas puts the element back at its
                // default position.
                Canvas.SetLeft(element, double.NaN);
                Canvas.SetTop(element, double.NaN);
            }
        }

        #endregion

        void treeView1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.ViewModel.CheckAndCreateAsync();
        }

        #region FocusedElement 焦点修改
        void listOfComponentWindow_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops it from bubbling up to any enclosing scroll
            // viewer.
            e.Handled = true;
        }

        #endregion
    }
}
