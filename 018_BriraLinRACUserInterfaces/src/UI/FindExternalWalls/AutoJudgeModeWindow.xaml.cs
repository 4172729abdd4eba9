/*
 * Code-behind for a window that MEF exports as a non-shared part, so each import gets a new
 * instance. The imported view model is stored as the DataContext. On screens wider than 1400 the
 * window is widened, and SourceInitialized is hooked to Window_SourceInitialized.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls
{
    /// <summary>
    /// AutoJudgeModeWindow.xaml 的交互逻辑
    /// </summary>
    [Export,PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AutoJudgeModeWindow : BimWindowBase
    {
        [Import]
        public AutoJudgeWindowViewModel ViewModel
        {
            get { return DataContext as AutoJudgeWindowViewModel; }
            set
            {
                DataContext = value;
            }
        }
        public AutoJudgeModeWindow()
        {
            // ScreenWidth is a string, so double.Parse throws if it is not numeric. Width is set
            // before InitializeComponent, so a Width given in XAML would replace it.
            if (double.Parse(ScreenWidth) > 1400)
            {
                this.Width = 1200;
            }
                this.InitializeComponent();
            this.SourceInitialized += new System.EventHandler(Window_SourceInitialized);
        }
    }
}
