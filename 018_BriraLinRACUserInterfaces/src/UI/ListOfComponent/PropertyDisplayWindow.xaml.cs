/*
 * Shows the child rows of a PropertyRow DataContext in a FlexGrid and keeps the surrounding
 * tooltip open while the user works in it. When the control gains focus, the grid is reloaded from
 * the row's Children and a tooltip is opened or created. A selection change reopens a parent
 * tooltip and gives focus back to the grid. Escape inside a cell editor clears the row's IsFocused
 * flag.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// PropertyDisplayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PropertyDisplayWindow : UserControl
    {
        private bool isInitialized;

        public PropertyDisplayWindow()
        {
            InitializeComponent();
            this.c1FlexGrid.SelectionChanged += new EventHandler<CellRangeEventArgs>(c1FlexGrid_SelectionChanged);
            this.c1FlexGrid.PreviewKeyDown += new KeyEventHandler(c1FlexGrid_PreviewKeyDown);
            this.GotFocus += FocusedElement_GotFocus;
        }

        void FocusedElement_GotFocus(object sender, RoutedEventArgs e)
        {
            // Queued on the dispatcher, so it runs after the current focus event has been
            // processed.
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (this.DataContext is PropertyRow)
                {
                    var row = this.DataContext as PropertyRow;
                    var prows = row.Children;
                    this.c1FlexGrid.ItemsSource = prows;
                    // Setting null in between makes the grid reload even when the same collection
                    // was already bound.
                    this.c1FlexGrid.ItemsSource = null;
                    this.c1FlexGrid.ItemsSource = prows;
                    if (prows != null && prows.Count > 0)
                    {
                        // Writes the first child into row 0 of the Description column, with the
                        // enum value cast to a column index.
                        this.c1FlexGrid[0, (int)PropertyRow.PropColumns.Description] = prows[0];
                    }
                    ToolTip sss = this.ToolTip as ToolTip;
                    if (sss != null)
                    {
                        sss.IsOpen = true;
                    }
                    else
                    {
                        // When no ToolTip object is present, a new one is created with the
                        // current row's description (its name when it has none) as its content
                        // and opened at once.
                        base.ToolTip = null;
                        base.ToolTip = new ToolTip()
                        {
                            IsOpen = true,
                            Content = row.Description ?? row.Name
                        };
                    }
                }
            }));
        }

        void c1FlexGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Only takes effect when this control is hosted directly in a ToolTip.
            ToolTip tt = this.Parent as ToolTip;
            if (tt != null)
                tt.IsOpen = true;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Deferred so the grid takes focus after it has finished handling the selection.
                c1FlexGrid.Focus();
            }));
        }

        void c1FlexGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape pressed anywhere else in the grid is left alone.
            if (e.OriginalSource is CellEditor && e.Key == Key.Escape)
            {
                var _datacontext = DataContext as PropertyRow;
                if (_datacontext != null)
                {
                    _datacontext.IsFocused = false;
                }
            }
        }
    }
}
