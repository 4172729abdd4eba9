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
            set { DataContext = value; }
        }
        #endregion

    }
}
