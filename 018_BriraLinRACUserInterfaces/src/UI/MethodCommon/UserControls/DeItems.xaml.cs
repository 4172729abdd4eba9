using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    public partial class DeItems : UserControl
    {
        /// <summary>
        /// The DataContext is left to the host, so bindings in the markup stay empty until one is
        /// assigned.
        /// </summary>
        public DeItems()
        {
            InitializeComponent();
        }
    }
}
