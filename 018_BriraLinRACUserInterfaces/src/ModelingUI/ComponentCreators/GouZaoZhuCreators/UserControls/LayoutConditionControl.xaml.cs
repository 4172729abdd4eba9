/*
 * A WPF user control whose code-behind builds its content from the XAML and ties its own Loaded
 * and MouseDoubleClick events to handlers in this class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.UserControls
{
    /// <summary>
    /// 条件保存编辑界面
    /// </summary>
    public partial class LayoutConditionControl : UserControl
    {
        public LayoutConditionControl()
        {
            InitializeComponent();
            // Attached in the constructor so the handler is already in place when WPF first raises
            // Loaded for this control.
            this.Loaded += new RoutedEventHandler(OnLoaded);

            this.MouseDoubleClick += new MouseButtonEventHandler(LayoutConditionControl_MouseDoubleClick);
        }

        private void LayoutConditionControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
