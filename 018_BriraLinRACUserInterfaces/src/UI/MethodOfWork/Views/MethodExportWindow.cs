/*
 * Code-behind for the export window: MEF creates a new instance per request and injects the view
 * model afterwards, and the caller then runs UiInitialize with a mode. That call sets the title,
 * places the window and applies the size for that mode.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// MethodExportWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MethodExportWindow : BimWindowBase
    {
        [Import]
        public MethodExportViewModel ViewModel { get; set; }
        public MethodExportWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The mode picks position and size; a mode outside the switch keeps only the title and
        /// centred placement.
        /// </summary>
        public void UiInitialize(ModeDefine mode)
        {
            this.Title = StringTable.MethodExportWindowStr;
            if (mode == ModeDefine.plugin)
            {
                // Plugin mode pins the window near the top third of the screen: a screen height of
                // 1080 and width of 1920 give Top 90 and Left 640.
                this.Top = (SystemParameters.FullPrimaryScreenHeight) / 12;
                this.Left = SystemParameters.FullPrimaryScreenWidth / 3;
            }
            else
            {
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            switch (mode)
            {
                case ModeDefine.file:
                    InitializeFileMode();
                    break;
                case ModeDefine.pipe:
                case ModeDefine.cable:
                case ModeDefine.aperture:
                    InitializeMeasureTypeMode();
                    break;
                case ModeDefine.plugin:
                    InitializePluginMode();
                    break;
                default:
                    break;
            }
        }

        #region 管理单体和计量管道

        /// <summary>
        /// Each size method sets the minimum equal to the starting size, so the user can enlarge
        /// the window but never shrink it below where it started.
        /// </summary>
        private void InitializeFileMode()
        {
            this.Height = 500;
            this.Width = 450;
            this.MinHeight = 500;
            this.MinWidth = 450;
        }

        #endregion

        #region 计量类型

        private void InitializeMeasureTypeMode()
        {
            this.Height = 480;
            this.Width = 400;
            this.MinHeight = 480;
            this.MinWidth = 400;
       
        }

        #endregion

        #region 计量插件

        void InitializePluginMode()
        {
            this.Height = 482;
            this.Width = 400;
            this.MinHeight = 482;
            this.MinWidth = 400;
       
        }
        #endregion
    }
}
