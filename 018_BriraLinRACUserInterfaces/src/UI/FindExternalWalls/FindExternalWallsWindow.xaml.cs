/*
 * Code-behind for the external-wall search window, exported by MEF as a non-shared part with its
 * view model imported as the DataContext. The click handlers switch a detail panel (expand), an
 * expander, a note text and button6 between shown and hidden. They also resize window1 between a
 * compact 237 and an expanded 392 height. OnExpandClick toggles the panel and height, and the two
 * confirm handlers fold the panel back.
 */
using System;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls
{
    /// <summary>
    /// Interaction logic for FindExternalWallsWindow.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]

    public partial class FindExternalWallsWindow : BimWindowBase
    {
        /// <summary>
        /// 属性数据绑定实例
        /// </summary>
        [Import]
        public FindExternalWallsViewModel ViewModel
        {
            get { return DataContext as FindExternalWallsViewModel; }
            set
            {
                DataContext = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FindExternalWallsWindow()
        {
            // The window is 1000 wide only when the parsed screen width is above 1400. Otherwise
            // it keeps whatever width XAML or the base class gives it.
            if (double.Parse(ScreenWidth) > 1400)
            {
                this.Width = 1000;
            }
            this.InitializeComponent();
            this.SourceInitialized += new EventHandler(Window_SourceInitialized);                         
        }

        /// <summary>
        /// 误差设定按钮单击事件处理方法
        /// </summary>
        /// <param name="sender">事件参数1</param>
        /// <param name="e">事件参数2</param>
        private void OnConfirmClick(object sender, System.Windows.RoutedEventArgs e)
        {
            
            // Collapsed parts free their layout space, while Hidden keeps the expander's space.
            // Setting the height back to 237 restores the compact size.
            expand.Visibility = System.Windows.Visibility.Collapsed;
            expander.Visibility = System.Windows.Visibility.Hidden;
            noteText.Visibility = System.Windows.Visibility.Collapsed;
            window1.Height = 237;
        }

        /// <summary>
        /// 误差设定按钮单击事件处理方法
        /// </summary>
        /// <param name="sender">事件参数1</param>
        /// <param name="e">事件参数2</param>
        private void OnExpandClick(object sender, System.Windows.RoutedEventArgs e)
        {
           
            // Flips the panel on each click. The height branch below flips in step with it.
            expand.Visibility = expand.Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            // button6 stays hidden after the expand click, and only OnConfirmClick1 shows it
            // again.
            button6.Visibility = System.Windows.Visibility.Hidden;           
            expander.Visibility = System.Windows.Visibility.Visible;
            noteText.Visibility = System.Windows.Visibility.Collapsed;
            // Exact comparison: 237 grows to 392, and any other height, including 392 or a height
            // changed by the user, drops back to 237.
            if (window1.Height == 237)
            {
                window1.Height = 392;
            }
            else
            {
                window1.Height = 237;
            }
        }
        /// <summary>
        /// Folds the panel like OnConfirmClick and brings button6 back. It leaves window1's height
        /// unchanged, so the window can stay at 392.
        /// </summary>
        private void OnConfirmClick1(object sender, System.Windows.RoutedEventArgs e)
        {
            expand.Visibility = System.Windows.Visibility.Collapsed;            
            button6.Visibility = System.Windows.Visibility.Visible;
            noteText.Visibility = System.Windows.Visibility.Collapsed;
            expander.Visibility = System.Windows.Visibility.Hidden;
            
        }  
    }
}
