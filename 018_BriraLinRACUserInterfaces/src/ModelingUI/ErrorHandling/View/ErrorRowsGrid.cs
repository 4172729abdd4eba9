using System.Collections;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.View
{
    /// <summary>
    /// A grid of faulty components: the rows the user selected, cleared again after handling.
    /// </summary>
    public class ErrorRowsGrid : DataGrid
    {
        public IList SelectedRows
        {
            get { return this.SelectedItems; }
        }

        public void ClearSelectedRows()
        {
            this.UnselectAll();
        }
    }
}
