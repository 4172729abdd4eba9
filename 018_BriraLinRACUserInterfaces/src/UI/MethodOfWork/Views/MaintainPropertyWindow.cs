/*
 * Code-behind for a window that MEF exports as a non-shared part, so each request composes a new
 * instance; its view model arrives through the ViewModel import only after the constructor runs.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// MaintainPropertyWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MaintainPropertyWindow : BimWindowBase
    {
        [Import]
        public MaintainPropertyViewModel ViewModel { get; set; }

        public MaintainPropertyWindow()
        {
            InitializeComponent();
        }
    }
}
