/*
 * Hosts a single control named common in a window and defers that control's setup until it has
 * loaded.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.UserControls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    /// <summary>
    /// TestWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TestWindow : BimWindowBase
    {
        public TestWindow()
        {
            InitializeComponent();
        }

        /// <param name="modeDefine"></param>
        public void UiInitialize(ModeDefine modeDefine)
        {
            // Initialize runs only when the control's Loaded event fires, not at once, and each
            // call to UiInitialize adds another handler.
            common.Loaded += (sender, e) => common.Initialize(modeDefine);
        }
    }
}
