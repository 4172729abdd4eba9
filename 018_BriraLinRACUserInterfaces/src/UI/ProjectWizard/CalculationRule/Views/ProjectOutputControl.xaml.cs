/*
 * The code-behind for the output settings grid keeps the view model's selected object in step with
 * the selected grid row. It also inserts a tab before typed text in text boxes and resets the
 * component tree when a button is clicked. The view model is looked up from DataContext, so the
 * selection sync does nothing while no OutputViewModel is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using Microsoft.Practices.Prism.Regions;
using BriraLin.RAC.Core.DB.EO;
using BriraLin.RAC.Core.DB;
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.UserInterfaces.Constants;
using C1.WPF.FlexGrid;
using BriraLin.RAC.Core.DB.Enum;
using System.Windows.Automation;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// ProjectOutputControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProjectOutputControl : UserControl
    {
        private bool _isCeLead = false;
        public ProjectOutputControl()
        {
            InitializeComponent();

            // DataContext is read right after InitializeComponent, so this branch runs only if a
            // context is already in place at construction time; it clears any selection and
            // subscribes so that later CancelFlexGridSelection events clear it again.
            var target = this.DataContext as OutputViewModel;
            if (target != null)
            {
                target.CancelSelection();
                EventHandler cancelSelectionHandler = delegate { target.CancelSelection(); };
                target.CancelFlexGridSelection -= cancelSelectionHandler;
                target.CancelFlexGridSelection += cancelSelectionHandler;
            }
        }
        private void ProjectOperationLabel_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            var target = sender as C1.WPF.FlexGrid.C1FlexGrid;
            if (target != null)
            {
                // SelectedIndex -1 means no row, and in that case SelectedCleObj keeps its old
                // value rather than being cleared.
                if (target.SelectedIndex > -1)
                {
                    var viewModel = outputFlexGrid.DataContext as OutputViewModel;
                    if (viewModel != null)
                    {
                        // The row index is matched against LayerNum, so row 2 selects the object
                        // whose LayerNum is 2; if none matches, SelectedCleObj becomes null.
                        viewModel.SelectedCleObj = viewModel.CleObjs.Where(c => c.LayerNum == target.SelectedIndex).FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Each typed piece of text is added at the end after a tab, so typing "c" into "ab" gives
        /// "ab\tc", whatever the caret position; the caret then moves to the end.
        /// </summary>
        private void makeTab(object sender, TextCompositionEventArgs e)
        {
            var target = sender as TextBox;
            if (target != null)
            {
                target.Text = target.Text + "\t" + e.Text;
                target.SelectionStart = target.Text.Length;
                target.SelectionLength = 0;
                // Marking the event handled stops the text box from inserting the typed text a
                // second time.
                e.Handled = true;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Any button routed here empties the component tree and drops its DataContext, so
            // stale bindings are not left behind.
            _componentTreeGcl.ItemsSource = new List<EOComponentDrawPlane>();
            _componentTreeGcl.DataContext = null;

            var target = sender as Button;
            if (target != null)
            {
                // The button is identified by comparing Name, so only the Add button moves focus
                // to the grid.
                if (target.Name == AddButton.Name)
                {
                    outputFlexGrid.Focus();
                }
            }
        }
    }
}
