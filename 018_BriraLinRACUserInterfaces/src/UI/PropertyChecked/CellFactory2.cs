/*
 * Supplies the display and edit cells for a property-check grid, and a one-way converter that
 * turns a property check configuration into its stored description. The converter matches by
 * PropertyName against the shared static configuration collection. The cell factory shows each
 * cell's PropertyName and edits through the binding of the cell to its left.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.FlexGrid;
using BriraLin.RAC.ConflictCheck;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;
using BriraLin.Services.ConflictCheck;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked
{
    /// <summary>
    /// ConvertValue: 为通过属性名称获取检查配置
    /// </summary>
     class UpdateConverter : IValueConverter
     {
         /// <summary>
         /// Answers only string targets. The first static configuration whose PropertyName equals
         /// the model's supplies the description, and a missing model, name or match yields an
         /// empty string.
         /// </summary>
         public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
         {
             if (targetType == typeof(string))
             {
                  
                var model= value as PropertyCheckConfiguration;
                 if (model == null || model.PropertyName == null)
                     return "";
                 var configuration = PropertyCheckedStaticData.PropertyCheckConfigurationCollection.Where(item=>(item.PropertyName==model.PropertyName)).FirstOrDefault();
                 return configuration == null ? "" : configuration.PropertyDescription;
             }
             return "";
         }

         /// <summary>
         /// Returns null, so the converter works in one direction only.
         /// </summary>
         public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
         {
             return null;
         }
     }

    internal class CellFactory2 : CellFactory
    {
        /// <summary>
        /// Replaces the border's content with a stretched, padded text box whose Text uses the
        /// binding of the cell one column to the left, so edits go to that neighbour's source.
        /// </summary>
        public override void CreateCellContentEditor(C1FlexGrid grid, Border ele, CellRange rng)
        {
            ele.Child = null;
           
                TextBox text = CommonTools.CreateTextBox();
                text.HorizontalAlignment = HorizontalAlignment.Stretch;

                text.Padding = new Thickness(5);
                ele.Child = text;
                text.SetBinding(TextBox.TextProperty, (grid.GetCellBinding(rng.Row, rng.Column - 1)));
        }


        public override void CreateCellContent(C1FlexGrid grid, Border ele, CellRange rng)
        {
            
            // When the column binding is a Binding, that same object gets its Path set to
            // PropertyName, which changes the column's binding for every cell. Otherwise a new
            // binding is built and its copied path is replaced at once, so both branches display
            // PropertyName.
            if (grid.Columns[rng.Column].Binding is Binding)
            {
                Binding bind = (Binding)grid.Columns[rng.Column].Binding;
                bind.Path = new PropertyPath("PropertyName");
                TextBlock text = new TextBlock();
                text.SetBinding(TextBlock.TextProperty, bind);
                ele.Child = text;
            }
            else
            {
                Binding bind = new Binding(grid.Columns[rng.Column].Binding.Path.Path);
                bind.Path = new PropertyPath("PropertyName");
                TextBlock text = new TextBlock();
                text.SetBinding(TextBlock.TextProperty, bind);
                ele.Child = text;
            }

        }
    }

}
