/*
 * Code-behind for a window that MEF exports as a new instance per import. The imported view model
 * is stored as DataContext, so ViewModel reads back null whenever DataContext holds some other
 * type.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers
{
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel.Composition;

    /// <summary>
    /// CreateComponentDefineWindow.xaml 的交互逻辑
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CreateComponentDefineWindow : BimWindowBase
    {
        [Import]
        public CreateComponentDefineViewModel ViewModel
        {
            // The getter casts DataContext with as, so any other type or an unset DataContext
            // gives null.
            get { return this.DataContext as CreateComponentDefineViewModel; }
            set { this.DataContext = value; }
        }

        public CreateComponentDefineWindow()
        {
            this.InitializeComponent();
        }
    }
}
