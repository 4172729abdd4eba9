using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// The list of material sources the grid shows (rows of the material mapping rules), the
    /// selected row and whether the list was changed.
    /// </summary>
    public partial class InstanceAndTypePropertyUserControl
    {
        private ObservableCollection<MaterialDataViewModel> dataViewModelList;

        /// <summary>
        /// Grid row of the current cell; -1 while none is selected.
        /// </summary>
        private int selectedRowIndex = -1;

        /// <summary>
        /// True once rows were added, removed or selected since the list was given.
        /// </summary>
        public bool DataSourceUpdated { get; set; }

        /// <summary>
        /// The rows to edit; giving a list shows it in the grid, allows adding to it and clears the
        /// selection and the update flag.
        /// </summary>
        public ObservableCollection<MaterialDataViewModel> DataViewModelList
        {
            get { return this.dataViewModelList; }
            set
            {
                this.dataViewModelList = value;
                this.flexGrid.ItemsSource = value;
                this.selectedRowIndex = -1;
                this.removeButton.IsEnabled = false;
                this.addButton.IsEnabled = value != null;
                this.DataSourceUpdated = false;
            }
        }
    }
}
