using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    public partial class QdItems : UserControl
    {
        /// <summary>
        /// No view model is created or imported here; the host supplies the DataContext that the
        /// grid bindings need.
        /// </summary>
        public QdItems()
        {
            InitializeComponent();
        }
    }
}
