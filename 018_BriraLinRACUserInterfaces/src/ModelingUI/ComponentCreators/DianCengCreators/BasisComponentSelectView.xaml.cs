/*
 * Declares a MEF-exported window, created fresh on each import, whose view model arrives through
 * an injected property and is bound only to the SelectConstructType element, not to the window
 * itself.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators
{
    /// <summary>
    /// BasisComponentSelectView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class BasisComponentSelectView : BimWindowBase
    {
        [Import]
        public BasisComponentSelectViewModel BasisComponentSelectViewModel
        {
            set
            {
                // Write-only injection point: nothing reads the view model back through this
                // property.
                SelectConstructType.DataContext = value;
            }
        }

        public BasisComponentSelectView()
        {
            InitializeComponent();
        }
    }
}
