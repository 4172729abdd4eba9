/*
 * Code-behind for a dialog that MEF exports with a new window for each import. The imported
 * group-number view model becomes the window's data context, and the window closes itself when
 * that view model reports a dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.GroupNumber
{
    /// <summary>
    /// GroupNumberWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GroupNumberWindow : BimWindowBase
    {
        /// <summary>
        /// Write-only import. MEF calls this setter during composition, after the constructor has
        /// already built the XAML.
        /// </summary>
        [Import]
     public BriraLin.RAC.UserInterfaces.UI.GroupNumber.ViewModels.GroupNumberViewModel GroupNumberViewModel
        {
            set
            {
                this.DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    // A null result is skipped, so clearing it leaves the window open. WPF only
                    // lets Window.DialogResult be set on a window opened with ShowDialog.
                    if (e.PropertyName == "DialogResult" && value.DialogResult != null) this.DialogResult = value.DialogResult;
                };
            }
        }

        public GroupNumberWindow()    
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
          
        }

        private void gdGroupNumber_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
