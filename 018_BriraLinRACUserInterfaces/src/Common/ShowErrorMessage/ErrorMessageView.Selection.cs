/*
 * Moves the error list's selection to a given finding by handing its view model to the grid's
 * selected-item property, which selects that finding's row.
 */
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
    public partial class ErrorMessageView
    {
        /// <summary>Selects the finding's row in the list.</summary>
        public void SelectedItem(ErrorMessageItemViewModel item)
        {
            this.c1FlexGrid.SelectedItem = item;
        }
    }
}
