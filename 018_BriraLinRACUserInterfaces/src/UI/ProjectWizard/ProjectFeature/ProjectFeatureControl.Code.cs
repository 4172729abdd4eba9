/*
 * Code-behind for a single shared control exported through MEF: the imported view model becomes
 * its DataContext, and the cFGCalDefined grid's column widths are reset whenever its selection
 * changes.
 */
using System.ComponentModel.Composition;
using System.Windows;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature
{
    /// <summary>
    /// Interaction logic for ProjectFeatureControl.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ProjectFeatureControl
    {
        [Import]
        public ProjectFeatureViewModel ProjectFeatureViewModel { set { this.DataContext = value; } }

        public ProjectFeatureControl()
        {
            InitializeComponent();
        }

        private void cFGCalDefined_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            foreach (var pci in cFGCalDefined.Columns)
            {
                // Every column is set back to 100 pixels each time the selection changes, so any
                // width the user dragged is lost.
                cFGCalDefined.Columns[pci.Index].Width = new GridLength(100);
            }
        }

    }

}
