using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.Views
{
    /// <summary>
    /// The window the basic conversion opens over a balanced combination before adding another; it
    /// chooses nothing of its own.
    /// </summary>
    public class ComponentSelectionWindow : Window
    {
    }
}
