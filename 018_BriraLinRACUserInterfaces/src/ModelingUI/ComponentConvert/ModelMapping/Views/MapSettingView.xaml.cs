/*
 * MEF builds a new settings window on each request and injects its view model through the imported
 * ViewModel property; the code-behind only loads the XAML.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views
{
    /// <summary>
    /// MapSettingView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MapSettingView : BimWindowBase
    {
        [Import]
        public MapSettingViewModel ViewModel { get; set; }

        public MapSettingView()
        {
            InitializeComponent();
        }
    }
}
