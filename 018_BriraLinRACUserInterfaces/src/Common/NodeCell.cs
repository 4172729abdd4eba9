/*
 * Draws the expander cell of a FlexGrid group row: on each row assignment it keeps the row if it
 * is a GroupRow and styles itself by the group's level, and a left click inside it flips that
 * group's collapsed state through IsCollapsed. The click handler and the two bitmaps are set up
 * once per type in the static constructor, so all instances share them.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

using C1.WPF.FlexGrid;

using BriraLin.RAC.UserInterfaces.Resources;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public class NodeCell : ImageCell
    {
        private GroupRow _groupRow;
        private readonly Image _image;
        private static ImageSource _imageCollapsed;
        private static ImageSource _imageExpanded;

        /// <summary>
        /// Runs once before the first NodeCell is used; a class handler registered here fires for
        /// every instance, so no per-cell subscription is needed.
        /// </summary>
        static NodeCell()
        {
            _imageCollapsed = ResourceHelper.GetBitmapResource(
                                                   StaticResources.RootCollapsed);
            _imageExpanded = ResourceHelper.GetBitmapResource(
                                                    StaticResources.RootExpanded);

            HorizontalAlignmentProperty.OverrideMetadata(typeof(NodeCell),
             new FrameworkPropertyMetadata(HorizontalAlignment.Left));

            EventManager.RegisterClassHandler(typeof(NodeCell),
             MouseLeftButtonDownEvent, new MouseButtonEventHandler((s, e) =>
             {
                 var nc = s as NodeCell;

                 // Toggles only when the clicked element is inside the cell, per WPF's
                 // IsAncestorOf.
                 if (nc != null && nc.IsAncestorOf((DependencyObject)e.OriginalSource))
                     nc.IsCollapsed = !nc.IsCollapsed;
             }));
        }

        /// <summary>
        /// A cell of the row whose check box is bound to the data item's member of the name given.
        /// </summary>
        public NodeCell(Row row, string widthPropertyName, string expandableMemberName)
            : base(row, widthPropertyName, expandableMemberName)
        {
        }

        public override C1.WPF.FlexGrid.Row Row
        {
            set
            {
                base.Row = value;
                // Holds null for rows that are not group rows, in which case the styling below is
                // skipped, IsCollapsed reads false and writes to it are ignored.
                _groupRow = value as GroupRow;

                if (_groupRow != null)
                {
                    // Top-level groups (Level 0) get bold black text and nested groups normal dim
                    // gray; every group row gets the azure background.
                    FontWeight = _groupRow.Level == 0
                               ? FontWeights.Bold
                               : FontWeights.Normal;
                    Foreground = _groupRow.Level == 0
                               ? Brushes.Black
                               : Brushes.DimGray;
                    Background = Brushes.Azure;
                }
            }
        }

        public bool IsCollapsed
        {
            get { return _groupRow != null && _groupRow.IsCollapsed; }
            set
            {
                if (_groupRow != null)
                    _groupRow.IsCollapsed = value;
            }
        }
    }
}
