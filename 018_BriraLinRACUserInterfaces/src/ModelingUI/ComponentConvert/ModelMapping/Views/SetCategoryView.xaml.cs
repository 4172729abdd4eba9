/*
 * A MEF-exported window, created anew for each import, that is handed its SetCategoryViewModel by
 * property injection once it has been built.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views
{
    using BriraLin.RAC.UserInterfaces.Common;
    using System.ComponentModel.Composition;
    using ViewModels = BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;

    /// <summary>
    /// SetCategoryView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SetCategoryView : BimWindowBase
    {
        /// <summary>
        /// MEF sets this after the constructor returns, so it is still null inside the constructor.
        /// </summary>
        [Import]
        public ViewModels.SetCategoryViewModel SetCategoryViewModel { get; set; }
        public SetCategoryView()
        {
            this.InitializeComponent();
        }
    }
}
