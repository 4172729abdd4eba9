/*
 * Code-behind for a user control that MEF exports as a new instance per import.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers
{
    /// <summary>
    /// LayerSelectControl.xaml 的交互逻辑
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LayerSelectControl : UserControl
    {
        public LayerSelectViewModel ViewModel
        {
            // There is no setter or import, so this stays null until code outside this class puts
            // a LayerSelectViewModel into DataContext.
            get { return this.DataContext as LayerSelectViewModel; }
        }

        public LayerSelectControl()
        {
            this.InitializeComponent();
        }
    }
}
