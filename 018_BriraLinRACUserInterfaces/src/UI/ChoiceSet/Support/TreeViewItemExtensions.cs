using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Microsoft.Practices.Prism.RevitExtensions
{
    /// <summary>
    /// Parts of tree items, as the choice-set pane reads them.
    /// </summary>
    public static class TreeViewItemExtensions
    {
        /// <summary>
        /// The items of the item's template part of this name (an items control); null when the item has
        /// no such part.
        /// </summary>
        public static IEnumerable ItemsSourceByString(this Control item, string partName)
        {
            if (item == null || item.Template == null)
            {
                return null;
            }
            var part = item.Template.FindName(partName, item) as ItemsControl;
            return part == null ? null : part.ItemsSource;
        }

        /// <summary>
        /// Where the element's top left corner is, relative to another element.
        /// </summary>
        public static Point GetRelativePosition(this UIElement element, Visual relativeTo)
        {
            return element.TranslatePoint(new Point(0, 0), (UIElement)relativeTo);
        }
    }
}
