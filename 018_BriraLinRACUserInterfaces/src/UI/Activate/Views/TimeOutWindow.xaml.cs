/*
 * Code-behind that only loads the window's markup, adding no state or handlers of its own.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// Interaction logic for TimeOutWindow.xaml
    /// </summary>
    public partial class TimeOutWindow : BimWindowBase
    {
        public TimeOutWindow()
        {
            InitializeComponent();
        }
    }
}
