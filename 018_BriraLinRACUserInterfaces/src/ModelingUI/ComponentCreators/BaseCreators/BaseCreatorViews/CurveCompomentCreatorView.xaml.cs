/*
 * Code-behind for a window derived from BimWindowBase and exported through MEF. NonShared creation
 * gives each import a new instance, and the constructor builds the XAML-declared elements through
 * InitializeComponent.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViews
{
    /// <summary>
    ///     CurveCompomentCreatorView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CurveCompomentCreatorView : BimWindowBase
    {
        public CurveCompomentCreatorView()
        {
            InitializeComponent();
        }
    }
}
