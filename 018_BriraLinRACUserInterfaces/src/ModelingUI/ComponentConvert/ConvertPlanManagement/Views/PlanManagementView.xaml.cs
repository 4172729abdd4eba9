using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views
{
    /// <summary>
    /// Окно управления планами сопоставления
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PlanManagementView : BimWindowBase
    {
        /// <summary>
        /// Конструктор окна управления планами сопоставления
        /// </summary>
        public PlanManagementView()
        {
            InitializeComponent();
        }

        #region Import MappingPlanViewModel
        /// <summary>
        /// Объект вью-модели окна управления планами сопоставления
        /// </summary>
        [Import]
        public MappingPlanViewModel MappingPlanViewModel
        {
            // Stored only as DataContext, so bindings use the imported view model; a different
            // DataContext makes this return null.
            get { return DataContext as MappingPlanViewModel; }
            set
            {
                DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") DialogResult = value.DialogResult;
                };
            }
        }
        #endregion

        /// <summary>
        /// Picking a plan in the tree shows its rows.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            MappingPlanViewModel.TreeNodeChangedCommand.Execute(e.NewValue);
        }
    }
}
