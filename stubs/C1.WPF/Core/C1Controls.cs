// Stand-in for ComponentOne's C1.WPF controls C1TreeView (with C1TreeViewItem), C1MaskedTextBox and C1DatePicker (no
// vendor source recalled; written from the callers in the parts): plain WPF controls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.DateTimeEditors")]

namespace C1.WPF
{
    public class C1TreeView : TreeView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1TreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is C1TreeViewItem;
        }
    }

    /// <summary>
    /// The item of a C1TreeView (its children are C1TreeViewItems too).
    /// </summary>
    public class C1TreeViewItem : TreeViewItem
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1TreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is C1TreeViewItem;
        }
    }

    /// <summary>
    /// Nothing is added to TextBox in this stub, so any text is accepted; the real C1MaskedTextBox
    /// has a Mask property that limits what the user can type.
    /// </summary>
    public class C1MaskedTextBox : TextBox
    {
    }

    public enum CheckBoxState
    {
        Unchecked,
        Checked
    }
}

namespace C1.WPF.DateTimeEditors
{
    /// <summary>
    /// A date picker: a C1MaskedTextBox showing the selected date and a drop-down calendar.
    /// </summary>
    public class C1DatePicker : Control
    {
        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register(
            "SelectedDate", typeof(DateTime?), typeof(C1DatePicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        const string TemplateXaml =
            "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:c1='clr-namespace:C1.WPF;assembly=C1.WPF.4'>" +
            "<DockPanel>" +
            "<ToggleButton x:Name='Drop' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' DockPanel.Dock='Right' Content='...' />" +
            "<Popup IsOpen='{Binding IsChecked, ElementName=Drop}' StaysOpen='False'>" +
            "<Calendar SelectedDate='{Binding SelectedDate, RelativeSource={RelativeSource TemplatedParent}}' />" +
            "</Popup>" +
            "<c1:C1MaskedTextBox Text='{Binding SelectedDate, RelativeSource={RelativeSource TemplatedParent}, StringFormat=d}' />" +
            "</DockPanel>" +
            "</ControlTemplate>";

        public C1DatePicker()
        {
            this.Template = (ControlTemplate)XamlReader.Parse(TemplateXaml);
        }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)this.GetValue(SelectedDateProperty); }
            set { this.SetValue(SelectedDateProperty, value); }
        }
    }
}
