/*
 * A panel for a grid row that holds a 16-by-16 image acting as an expand toggle for the row's
 * MethodDataQdPreview. Clicking the image flips IsExpand, which swaps the image between the
 * expanded and collapsed sources and writes the new state back to the item.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.CellFactorys
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using C1.WPF.FlexGrid;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

    /// <summary>
    /// 单个表格单元
    /// </summary>
    public class QdHeaderImageCell : StackPanel
    {
        private static readonly ImageSource expandedImage;

        private static readonly ImageSource collapsedImage;

        private readonly Image expandImage;

        private MethodDataQdPreview item;

        private void OnImageMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.IsExpand = !this.IsExpand;
        }

        public QdHeaderImageCell(Row row)
        {
            // This is null when the row's data is not a MethodDataQdPreview. IsExpand then always
            // reads false, so every click shows the expanded image and nothing is stored.
            this.item = row.DataItem as MethodDataQdPreview;
            var image = new Image();
            image.Width = 16;
            image.Height = 16;
            image.Cursor = Cursors.Hand;
            image.Margin = new Thickness(2.0, 3.0, 2.0, 2.0);
            image.Visibility = Visibility.Visible;
            image.MouseDown += this.OnImageMouseDown;
            this.expandImage = image;
            // The image starts in the item's current state.
            this.expandImage.Source = this.IsExpand ? expandedImage : collapsedImage;
            this.Children.Add(image);
            this.VerticalAlignment = VerticalAlignment.Top;
            this.Orientation = Orientation.Horizontal;
        }

        /// <summary>
        ///  是否展开
        /// </summary>
        public bool IsExpand
        {
            get
            {
                return this.item != null && this.item.IsExpand;
            }

            set
            {
                this.expandImage.Source = value ? expandedImage : collapsedImage;
                if (this.item != null)
                    this.item.IsExpand = value;
            }
        }
    }
}
