/*
 * A base for FlexGrid cells that lays out a check box and then a text block side by side. The
 * check box is bound two-way to a member of the row's data item, named by the subclass. The text's
 * weight and colour are exposed as properties of the cell.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public abstract class ImageCell : StackPanel
    {
        private readonly string _widthPropertyName;
        private readonly string _expandableMemberName;

        protected ImageCell(Row row, string widthPropertyName, string expandableMemberName)
        {
            // The fields must be set before AttachChilds runs, because the check box binding path
            // is read from _expandableMemberName there.
            _widthPropertyName = widthPropertyName;
            _expandableMemberName = expandableMemberName;

            Row = row;

            this.Orientation = Orientation.Horizontal;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Center;

            AttachChilds();
        }

        public TextBlock TextBlock
        {
            // This returns the first TextBlock child, or null if there is none. FontWeight and
            // Foreground below use it without a check.
            get { return Children.OfType<TextBlock>().FirstOrDefault(); }
        }

        public CheckBox CheckBox
        {
            get { return Children.OfType<CheckBox>().FirstOrDefault(); }
        }

        /// <summary>
        /// The weight and colour of the cell's text.
        /// </summary>
        public FontWeight FontWeight
        {
            get { return TextBlock.FontWeight; }
            set { TextBlock.FontWeight = value; }
        }

        public System.Windows.Media.Brush Foreground
        {
            get { return TextBlock.Foreground; }
            set { TextBlock.Foreground = value; }
        }

        public virtual Row Row
        {
            // The row can only be written: its DataItem becomes the DataContext that the check box
            // binding resolves against, and a null row clears it.
            set { DataContext = value != null ? value.DataItem : null; }
        }

        private void AttachChilds()
        {
            var checkBox = new CheckBox
                           {
                               Margin = new Thickness(0, 0, 3, 0),
                               HorizontalAlignment = HorizontalAlignment.Left,
                               VerticalAlignment = VerticalAlignment.Center
                           };
            BindingOperations.SetBinding(checkBox, CheckBox.IsCheckedProperty,
                                         new Binding(_expandableMemberName) { Mode = BindingMode.TwoWay });
            Children.Add(checkBox);

            var textBlock = new TextBlock()
            {
                Margin = new Thickness(3, 0, 3, 0),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center
            };
            Children.Add(textBlock);
        }
    }
}
