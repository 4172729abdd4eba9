/*
 * A MEF-exported window, created anew for each import, that loads its XAML and takes its view
 * model by property import.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Interop;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ModelImprove.ViewModels;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ModelImprove.Views
{
    /// <summary>
    /// ModelImproveView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ModelImproveView : BimWindowBase
    {
        /// <summary>
        /// The view model is shared, so every new window gets the same instance. It is stored here
        /// without becoming DataContext.
        /// </summary>
        [Import]
        public ModelImproveViewModel ModelImproveViewModel { get; set; }

        public ModelImproveView()
        {
            InitializeComponent();
        }
    }
}
