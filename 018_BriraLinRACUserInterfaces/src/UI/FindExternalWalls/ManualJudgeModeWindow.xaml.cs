/*
 * Code-behind for the manual judge window, exported by MEF as a non-shared part with its imported
 * view model kept as the DataContext. On screens wider than 1400 it widens the window and its
 * named group boxes and labels. It hooks Window_Loaded and Window_SourceInitialized. The mouse and
 * closing handlers have empty bodies.
 */
using System.Windows;
using System.ComponentModel.Composition;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels;
using System.Windows.Interop;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls
{
    /// <summary>
    /// ManualJudgeModeWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ManualJudgeModeWindow : BimWindowBase
    {
        [Import]
        public ManualJudgeWindowViewModel ViewModel
        {
            get { return DataContext as ManualJudgeWindowViewModel; }
            set
            {
                DataContext = value;
            }
        }
      
        /// <summary>
        /// 构造函数
        /// </summary>
        public ManualJudgeModeWindow()
        {
            // InitializeComponent runs first here because groupBox1, groupBox2, label1 and label2
            // are only created by it. Setting their widths earlier would dereference null fields.
            this.InitializeComponent();
            if (double.Parse(ScreenWidth) > 1400)
            {
                // Each group box takes half of the 1000 width (500). Each label is 50 narrower at
                // 450.
                this.Width = 1000;
                this.groupBox1.Width = 500;
                this.groupBox2.Width = 500;
                this.label1.Width = 450;
                this.label2.Width = 450;
            }
            this.Loaded += new System.Windows.RoutedEventHandler(Window_Loaded);
            this.SourceInitialized += new System.EventHandler(Window_SourceInitialized);
        }

        private void EditModelWindow_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void EditModelWindow_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void EditModelWindow_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
