/*
 * Presents a confirm-or-cancel dialog for clearing methods and reports the choice through
 * DialogResult.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Interop;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    /// <summary>
    /// ClearMethodView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ClearMethodView : BimWindowBase
    {

        /// <summary>
        /// Unlike the sibling views, this view model is a plain property and is not set as the data
        /// context.
        /// </summary>
        [Import]
        public ClearMethodViewModel ViewModel { get; set; }

        public ClearMethodView()
            {
            InitializeComponent();
            }

        private void okWindow(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog, which
            // then returns true to the caller.
            this.DialogResult = true;
            this.Close();
        }

        private void cancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
