/*
 * Hosts the method selection dialog: MEF builds a new window for each import and injects a new
 * view model, which the window keeps only as its DataContext, so XAML bindings reach its
 * properties and commands.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect
{
    /// <summary>
    /// Interaction logic for MethodSelectWindow.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MethodSelectWindow : BimWindowBase
    {
        [Import]
        public MethodSelectViewModel MethodSelectViewModel
        {
            get
            {
                return this.DataContext as MethodSelectViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public MethodSelectWindow()
        {
            InitializeComponent();
        }
    }
}
