/*
 * A button whose template part PART_DropDown toggles a context menu, with the menu items serving
 * as the button's content. The button creates its own ContextMenu when it is constructed and keeps
 * that menu in step with it. Callbacks on the placement and offset properties copy each new value
 * onto the menu, and IsContextMenuOpen drives the menu's IsOpen. When the menu closes, its Closed
 * handler sets IsContextMenuOpen back to false, so the flag and the menu stay matched.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace BriraLin.RAC.UserInterfaces.Common.SplitButton
{
    /// <summary>
    /// A SplitButton control
    /// </summary>
    [TemplatePart(Name = "PART_DropDown", Type = typeof(Button))]
    [DefaultProperty("Items")]
    [ContentProperty("Items")]
    public class SplitButton : Button
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template may not have this part; then no drop-down toggle is wired up.
            var dropDown = GetTemplateChild("PART_DropDown") as Button;
            if (dropDown != null)
            {
                dropDown.Click += OnDropDownClick;
            }
        }

        /// <summary>
        /// Defaults to Bottom. Like the layout properties below, a new value is pushed to the menu
        /// at once if a menu exists, and it is copied again each time the menu opens.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty
            = DependencyProperty.Register("Placement", typeof(PlacementMode), typeof(SplitButton),
            new UIPropertyMetadata(PlacementMode.Bottom, OnPlacementChanged));

        public static readonly DependencyProperty IsContextMenuOpenProperty
            = DependencyProperty.Register("IsContextMenuOpen", typeof(bool), typeof(SplitButton),
            new UIPropertyMetadata(false, OnIsContextMenuOpenChanged));

        public static readonly DependencyProperty PlacementRectangleProperty
            = DependencyProperty.Register("PlacementRectangle", typeof(Rect), typeof(SplitButton),
            new UIPropertyMetadata(Rect.Empty, OnPlacementRectangleChanged));

        public static readonly DependencyProperty HorizontalOffsetProperty
            = DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(SplitButton),
            new UIPropertyMetadata(0.0, OnHorizontalOffsetChanged));

        public static readonly DependencyProperty VerticalOffsetProperty
            = DependencyProperty.Register("VerticalOffset", typeof(double), typeof(SplitButton),
            new UIPropertyMetadata(0.0, OnVerticalOffsetChanged));

        public ItemCollection Items
        {
            get
            {
                // Recreates the menu if ContextMenu was set to null after construction, so content
                // added in XAML through ContentProperty still lands in a menu.
                EnsureContextMenu();
                return ContextMenu.Items;
            }
        }

        public PlacementMode Placement
        {
            get { return (PlacementMode)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        public bool IsContextMenuOpen
        {
            get { return (bool)GetValue(IsContextMenuOpenProperty); }
            set { SetValue(IsContextMenuOpenProperty, value); }
        }

        public Rect PlacementRectangle
        {
            get { return (Rect)GetValue(PlacementRectangleProperty); }
            set { SetValue(PlacementRectangleProperty, value); }
        }

        public double HorizontalOffset
        {
            get { return (double)GetValue(HorizontalOffsetProperty); }
            set { SetValue(HorizontalOffsetProperty, value); }
        }

        public double VerticalOffset
        {
            get { return (double)GetValue(VerticalOffsetProperty); }
            set { SetValue(VerticalOffsetProperty, value); }
        }

        #region PropertyChanged callbacks

        private static void OnIsContextMenuOpenChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            // Opening copies every placement setting onto the menu before IsOpen is set. A menu
            // assigned after those properties changed therefore still opens with the current
            // values. Closing leaves the settings as they are.
            var button = (SplitButton)a;
            var menu = button.ContextMenu;
            if (menu == null)
            {
                // With no menu the flag still changes, but nothing opens.
                return;
            }

            bool isOpen = (bool)c.NewValue;
            if (isOpen)
            {
                menu.PlacementTarget = button;
                menu.Placement = button.Placement;
                menu.PlacementRectangle = button.PlacementRectangle;
                menu.HorizontalOffset = button.HorizontalOffset;
                menu.VerticalOffset = button.VerticalOffset;
            }

            // This check stops a loop: the Closed handler sets the flag to false, which calls back
            // here while the menu is already closed.
            if (menu.IsOpen != isOpen)
            {
                menu.IsOpen = isOpen;
            }
        }

        private static void OnPlacementRectangleChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            var button = (SplitButton)a;
            if (button.ContextMenu != null)
            {
                button.ContextMenu.PlacementRectangle = (Rect)c.NewValue;
            }
        }

        private static void OnPlacementChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            var button = (SplitButton)a;
            if (button.ContextMenu != null)
            {
                button.ContextMenu.Placement = (PlacementMode)c.NewValue;
            }
        }

        private static void OnHorizontalOffsetChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            var button = (SplitButton)a;
            if (button.ContextMenu != null)
            {
                button.ContextMenu.HorizontalOffset = (double)c.NewValue;
            }
        }

        private static void OnVerticalOffsetChanged(DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            var button = (SplitButton)a;
            if (button.ContextMenu != null)
            {
                button.ContextMenu.VerticalOffset = (double)c.NewValue;
            }
        }

        #endregion


        #region Constructors

        public SplitButton()
            : base()
        {
            // Creating the menu up front means Items and the Closed subscription exist from the
            // start.
            EnsureContextMenu();
        }

        #endregion


        private void EnsureContextMenu()
        {
            // Only a menu created here gets the Closed handler that resets IsContextMenuOpen.
            if (ContextMenu == null)
            {
                ContextMenu = new ContextMenu();
                ContextMenu.Closed += OnContextMenuClosed;
            }
        }


        private void OnContextMenuClosed(object a, RoutedEventArgs c)
        {
            // Covers closes that don't come from the flag, such as a click elsewhere. Without it
            // the flag would stay true, and the next arrow click would set it false and leave the
            // menu shut.
            IsContextMenuOpen = false;
        }


        private void OnDropDownClick(object a, RoutedEventArgs c)
        {
            // Toggles the menu. Marking the event handled keeps the arrow's Click from bubbling to
            // handlers on the SplitButton itself.
            IsContextMenuOpen = !IsContextMenuOpen;
            c.Handled = true;
        }
    }
}
