/*
 * Adapts how text cells of a C1FlexGrid are edited and shown. Editor text boxes get a multiline
 * behaviour with wrapping limited to one visible line. Ordinary cells show their value in a Label
 * and get a tooltip computed by GridCellContentConverter from the row item and the column header.
 * Group rows keep the base rendering and get no tooltip.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.CellFactory
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using C1.WPF.FlexGrid;

    public class TextCellFactory : CellFactory
    {
        public override void CreateCellContentEditor( C1FlexGrid grid, Border cellPresenter, CellRange range )
        {
            // The base call must run first, because it creates the editor that GetCellEditor reads
            // back from the presenter.
            base.CreateCellContentEditor( grid, cellPresenter, range );
            // Only TextBox editors are adjusted; any other editor type gets null from the cast and
            // is left as the base created it.
            var x = GetCellEditor( cellPresenter ) as TextBox;
            if ( x != null )
            {
                AttachedProperties.SetBehaviors( x, new TextBoxMultilineBehavior() );
                x.TextWrapping = TextWrapping.Wrap;
                // With wrapping on and MaxLines at 1, the box keeps a single-line height while the
                // attached behaviour is in place.
                x.MaxLines = 1;
            }
        }


        public override void CreateCellContent( C1FlexGrid grid, Border cellPresenter, CellRange range )
        {
            if ( grid.Rows[range.Row] is GroupRow )
            {
                base.CreateCellContent( grid, cellPresenter, range );
            }
            else
            {
                // The value comes from the grid indexer, so a null value here leaves the cell
                // empty.
                var text = grid[range.Row, range.Column];

                if ( text != null )
                {
                    // Only a Left column alignment stays left; any other column alignment, Right
                    // included, becomes Center in the label.
                    cellPresenter.Child = new Label
                    {
                        Content = text,
                        Margin = new Thickness( 0 ),
                        Padding = new Thickness( 2, 0, 0, 0 ),
                        HorizontalContentAlignment =
                            grid.Columns[range.Column].HorizontalAlignment == HorizontalAlignment.Left ? HorizontalAlignment.Left : HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                }
                else
                {
                    // Clearing the child removes any content the presenter held before, so an
                    // empty value shows nothing.
                    cellPresenter.Child = null;
                }

                // With no ItemsSource, the first binding reads Id from the cell's data context;
                // otherwise it uses the "(0)" path and XPath. Both bindings are OneTime, so the
                // tooltip does not follow later changes.
                cellPresenter.SetBinding( FrameworkElement.ToolTipProperty, new MultiBinding()
                {
                    Converter = new GridCellContentConverter() { FlexGrid = grid, Range = range },
                    Bindings =
                        {
                            grid.ItemsSource == null
                                ? new Binding
                                {
                                    Path = new PropertyPath( "Id" ),
                                    Mode = BindingMode.OneTime
                                }
                                : new Binding
                                {
                                    Path = new PropertyPath( "(0)" ),
                                    XPath = "(0)",
                                    Mode = BindingMode.OneTime
                                },
                            new Binding
                            {
                                Path = new PropertyPath("Header"),
                                Source = grid.Columns[range.Column],
                                Mode = BindingMode.OneTime
                            }
                        }
                } );
            }
        }
    }
}
