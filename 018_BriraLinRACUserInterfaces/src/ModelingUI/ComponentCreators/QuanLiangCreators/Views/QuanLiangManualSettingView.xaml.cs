/*
 * Code-behind for a MEF-exported window whose DataContext is the imported manual-setting view
 * model; each import gets a new window instance.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Views
{
    /// <summary>
    /// QuanLiangManualSettingView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "RAC团队所有类库,开启后编译严重滞后")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "RAC团队所有类库,开启后编译严重滞后")]
    public partial class QuanLiangManualSettingView : BimWindowBase 
    {
        [Import]
        public QuanLiangManualSettingViewModel SetViewModel
        {
            // Returns null if DataContext has been replaced by an object of another type, since
            // this is an 'as' cast.
            get { return DataContext as QuanLiangManualSettingViewModel; }
            set { DataContext = value; }
        }

        public QuanLiangManualSettingView()
        {
            // Loads the XAML; DataContext is filled in afterwards, when MEF sets the imported
            // property.
            InitializeComponent();
        }
    }
}
