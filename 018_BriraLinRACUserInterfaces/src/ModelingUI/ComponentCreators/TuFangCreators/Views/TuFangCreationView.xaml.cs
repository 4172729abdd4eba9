namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.TuFangCreators.Views
{
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Common;
    using ViewModels;
    using BriraLin.RAC.UserInterfaces.Common;

    /// <summary>
    /// TuFangCreationView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<挂起>")]
    [SuppressMessage("Microsoft.Maintainability", "CA1503:AvoidExcessiveComplexity", Justification = "<挂起>")]
    public partial class TuFangCreationView : BimWindowBase
    {
        /// <summary>
        /// MEF sets this property on composition, so the view's DataContext is the imported view
        /// model, its result cleared for this window (the view model is shared); there is no
        /// getter, so the view model is read back from DataContext only.
        /// </summary>
        [Import]
        public TuFangCreationViewModel TuFangCreationViewModel
        {
            set { DataContext = value; value.DialogResult = null; }
        }

        /// <summary>
        /// Parts are non-shared, so each import gets a fresh window, but the view model it receives
        /// is exported as Shared, so every window binds the same instance.
        /// </summary>
        public TuFangCreationView()
        {
            InitializeComponent();
        }
    }
}
