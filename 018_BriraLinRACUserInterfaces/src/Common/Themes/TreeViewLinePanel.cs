/*
 * Draws the gray connector line for the tree item whose template hosts this canvas. When the panel
 * is initialized, it climbs the visual tree to the nearest ContentPresenter and takes that
 * presenter's parent as its TreeViewItem. It also looks up the item's template part named
 * ItemLine. It then classes the item as Root, Exclusive, Normal or Last. Only when the item is
 * expanded does it replace its children with one Path drawing the geometry held for that class.
 * OnSizeChanged repeats the same render with a freshly computed class, so it relies on
 * OnInitialized having stored the item and ItemLine first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BriraLin.RAC.UserInterfaces.Common.Themes
{
    using Geometry = System.Windows.Media.Geometry;

    public class TreeViewLinePanel : Canvas
    {
        #region static变量

        /// <summary>
        /// One gray brush, created in the static constructor and shared as the stroke of every
        /// panel's Path.
        /// </summary>
        private static readonly SolidColorBrush Stroke;

        #endregion

        /// <summary>
        /// Set once in OnInitialized from the visual tree; OnSizeChanged and RenderDottedLine
        /// dereference it without a null check.
        /// </summary>
        private TreeViewItem _treeViewItem;
        private Geometry _exclusiveBranch;
        private Geometry _lastItemGeometry;
        private Geometry _normalItemGeometry;
        private Geometry _rootItemGeometry;
        /// <summary>
        /// The template's ItemLine part; RenderDottedLine copies its Width, so the template must
        /// contain a Path with that name.
        /// </summary>
        private Path _itemLine;

        protected Geometry NormalItemGeometry
        {
            get
            {
                return this._normalItemGeometry;
            }
        }
        protected Geometry LastItemGeometry
        {
            get
            {
                return this._lastItemGeometry;
            }
        }
        protected Geometry RootItemGeometry
        {
            get
            {
                return this._rootItemGeometry;
            }
        }
        protected Geometry ExclusiveItemGeometry
        {
            get
            {
                return this._exclusiveBranch;
            }
        }
        protected Path ItemLine
        {
            get
            {
                return this._itemLine;
            }
        }

        #region constructor

        static TreeViewLinePanel()
        {
            Stroke = new SolidColorBrush(Colors.Gray);
        }

        /// <summary>
        /// ItemPosition
        /// </summary>
        public enum ItemPosition
        {
            Root,
            Exclusive,
            Normal,
            Last
        }

        public TreeViewLinePanel()
        {
            Initialized += OnInitialized;
        }

        #endregion

        #region Common Methods

        protected void OnInitialized(object sender, EventArgs e)
        {
            _treeViewItem = GetParentTreeViewItem(this);
            _itemLine = GetItemLine(_treeViewItem);
            var itemPosition = GetItemPosition(_treeViewItem);
            // The class is computed before this test, but a collapsed item gets no render, so
            // whatever the panel already holds stays as it is.
            if (!_treeViewItem.IsExpanded)
                return;
            RenderDottedLine(itemPosition);
        }

        protected void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!_treeViewItem.IsExpanded)
                return;
            RenderDottedLine(GetItemPosition(_treeViewItem));
        }

        protected void RenderDottedLine(ItemPosition itemPosition)
        {
            // Clearing first keeps at most one Path in the panel however many times rendering
            // repeats.
            Children.Clear();
            // The canvas takes its width from the template's ItemLine and its height from the
            // item's current ActualHeight.
            Width = _itemLine.Width;
            Height = _treeViewItem.ActualHeight;
            var geometry = GetGeometry(itemPosition);
            var itemLine = new Path { Data = geometry, StrokeThickness = 1, Stroke = Stroke };
            Children.Add(itemLine);
        }

        private TreeViewItem GetParentTreeViewItem(TreeViewLinePanel linePanel)
        {
            FrameworkElement frameworkElement;
            // The loop has no null stop, so the panel must sit somewhere below a ContentPresenter
            // whose visual parent is the TreeViewItem.
            for (frameworkElement = VisualTreeHelper.GetParent(linePanel) as FrameworkElement;
                 !(frameworkElement is ContentPresenter);
                 frameworkElement = VisualTreeHelper.GetParent(frameworkElement) as FrameworkElement)
            {
            }

            return VisualTreeHelper.GetParent(frameworkElement) as TreeViewItem;
        }

        private TreeViewItem GetParentTreeViewItem(TreeViewItem treeViewItem)
        {
            return ItemsControl.ItemsControlFromItemContainer(treeViewItem) as TreeViewItem;
        }

        private TreeViewLinePanel GetChildDottedLine(TreeViewItem treeViewItem)
        {
            return treeViewItem.Template.FindName("DottedLine", treeViewItem) as TreeViewLinePanel;
        }

        private Path GetItemLine(TreeViewItem treeViewItem)
        {
            return treeViewItem.Template.FindName("ItemLine", treeViewItem) as Path;
        }

        private ItemPosition GetItemPosition(TreeViewItem treeViewItem)
        {
            // This uses the owning items control, so only an item not hosted by a TreeViewItem
            // counts as Root.
            if (!(GetParentTreeViewItem(treeViewItem) is TreeViewItem))
                return ItemPosition.Root;
            // An item with child items is classed Last before the header test, so only items
            // without children can reach Exclusive or Normal.
            if (treeViewItem.HasItems)
                return ItemPosition.Last;

            if (!treeViewItem.HasHeader)
                return ItemPosition.Exclusive;

            return ItemPosition.Normal;
        }

        /// <summary>
        /// Maps each class to its stored geometry field; a value outside the four enum members
        /// yields null.
        /// </summary>
        private Geometry GetGeometry(ItemPosition itemPosition)
        {
            switch (itemPosition)
            {
                case ItemPosition.Root:
                    return _rootItemGeometry;
                case ItemPosition.Exclusive:
                    return _exclusiveBranch;
                case ItemPosition.Normal:
                    return _normalItemGeometry;
                case ItemPosition.Last:
                    return _lastItemGeometry;
                default:
                    return null;
            }
        }

        #endregion
    }
}
