/*
 * Declares a FlexGrid cell factory for the error-message views that adds nothing to the base
 * CellFactory behaviour.
 */
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ExternalEvent;
using BriraLin.RvtWrapper;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels
{
    class ShowErrorMessageCellFactory : CellFactory
    {
    }
}
