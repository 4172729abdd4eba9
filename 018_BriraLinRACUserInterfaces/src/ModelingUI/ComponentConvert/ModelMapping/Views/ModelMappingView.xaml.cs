namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.UserInterfaces.Common;

    using ViewModels = BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;

    /// <summary>
    /// ModelMappingView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ModelMappingView : BimWindowBase
    {
        #region Properies

        /// <summary>
        /// MEF sets this after the constructor returns, so it is still null inside the constructor;
        /// it is the window's DataContext, and its DialogResult closes the window with that result.
        /// </summary>
        [Import]
        public ViewModels.ModelMappingViewModel ModelMappingViewModel
        {
            get { return DataContext as ViewModels.ModelMappingViewModel; }
            set
            {
                DataContext = value;
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") DialogResult = value.DialogResult;
                };
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// NonShared export means each import or GetExport call builds a new window, so a closed
        /// instance is never handed out again.
        /// </summary>
        public ModelMappingView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
