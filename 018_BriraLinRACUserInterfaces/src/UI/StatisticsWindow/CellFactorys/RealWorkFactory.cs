/*
 * Fills cells of a statistics grid with an hours editor. The grid calls CreateCellContent for each
 * cell. Rows backed by a StatisticsDataViewModel whose SourceViewModel is a
 * ManHourEntryDataViewModel get a text box bound to RealWorkValue, followed by a "小时" label, in
 * one column. Other columns of those rows are cleared.
 */
using System;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Converters;
using C1.WPF.Core;
using System.Windows.Markup;
using System.Xaml;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels;
using System.Windows.Controls.Primitives;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.CellFactorys
{
    public class RealWorkFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border cell, CellRange range)
        {
            var dataViewModel = grid.Rows[range.Row].DataItem as StatisticsDataViewModel;
            // If the item is not a StatisticsDataViewModel, or its source is not a man-hour entry,
            // the method returns without touching the cell, so any child it had stays.
            if (dataViewModel == null) return;

            var manHourEntryDataViewModel = dataViewModel.SourceViewModel as ManHourEntryDataViewModel;
            if(manHourEntryDataViewModel == null) return;

            // Texts is indexed by grid column, so the editor goes only into the column whose text
            // in this row equals "实际工时".
            if (dataViewModel.Texts[range.Col] == "实际工时")
            {
                // If this row's first text is "总计", the cell is emptied and no
                // editor is shown.
                if (dataViewModel.Texts[0] == "总计")
                {
                    cell.Child = null;
                    return;
                }
              
                StackPanel sPanel = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                };

                TextBox textBox = new TextBox { FontFamily = new System.Windows.Media.FontFamily("Tahoma"), FontSize = 12 };

                // The converter reads RealWorkValue as a double. With ValidatesOnExceptions, a
                // failing conversion or setter marks the box invalid instead of throwing. Because
                // of LostFocus, the source is written only when the box loses focus, not on each
                // keystroke.
                textBox.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding { Path = new PropertyPath("RealWorkValue"), Converter = new EntityToPropertyConverter() { PropertyPath = new PropertyPath("RealWorkValue"), Type = typeof(double) }, ValidatesOnExceptions = true, NotifyOnValidationError = true, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.LostFocus });

                // Each Color is rebuilt from FromRgb channels, so alpha is 255: the background is
                // opaque white and the border is (181, 217, 255).
                textBox.Background = new SolidColorBrush(new Color { A = Color.FromRgb(255, 255, 255).A, B = Color.FromRgb(255, 255, 255).B, G = Color.FromRgb(255, 255, 255).G, R = Color.FromRgb(255, 255, 255).R });
                textBox.BorderBrush = new SolidColorBrush(new Color { A = Color.FromRgb(181, 217, 255).A, B = Color.FromRgb(181, 217, 255).B, G = Color.FromRgb(181, 217, 255).G, R = Color.FromRgb(181, 217, 255).R });

                sPanel.Children.Add(textBox);

                sPanel.Children.Add(new TextBlock { Text = "小时", VerticalAlignment = System.Windows.VerticalAlignment.Center, FontFamily = new System.Windows.Media.FontFamily("Tahoma"), FontSize = 12 });

                cell.Child = sPanel;

                return;
            }

            // Every other column of a man-hour row gets no content.
            cell.Child = null;
        }
        
        public RealWorkFactory()
            : base()
        {
        }
    }
}
