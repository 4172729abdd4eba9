/*
 * Code-behind for a MEF-exported window where a naming rule is typed into a text box. Picking an
 * entry in a list box inserts one character at the caret. Every text change checks the rule
 * against a fixed set of forbidden characters. When one is present, it shows a red message and
 * disables the OK button. The view model arrives by import, and its DialogResult is forwarded to
 * the window.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// DefineFamilyNameFormat.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class DefineFamilyNameFormat : BimWindowBase
    {
        [Import]
        public DefineFamilyNameFormatViewModel ViewModel
        {
            get { return this.DataContext as DefineFamilyNameFormatViewModel; }
            set
            {
                this.DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") this.DialogResult = value.DialogResult;
                };
            }
        }
        public DefineFamilyNameFormat()
        {
            InitializeComponent();
        }
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a selection that is itself a ListBoxItem is handled, and only the first
            // character of its content is inserted.
            ListBoxItem item = lb2.SelectedItem as ListBoxItem;
            if (item != null)
            {
                char cha = item.Content.ToString()[0];
                textbox.Focus();
                textbox.Select(textbox.CaretIndex, 0);
                textbox.Text = textbox.Text.Insert(this.textbox.CaretIndex, cha.ToString());
                // Setting Text moves the caret, so it is placed at the end. For example, inserting
                // '-' into "AB" with the caret at 1 gives "A-B" with the caret at 3.
                textbox.Select(textbox.Text.Length, 0);
            }
        }
        private void RuleTextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.textbox.Text == "")
            {
                this.messageLabel.Content = "";
            }
            else if (this.ValidRuleContent(this.textbox.Text))
            {
                this.textbox.Foreground = System.Windows.Media.Brushes.Black;
                this.buttonOk.IsEnabled = true;
                this.messageLabel.Content = "";
            }
            else
            {
                this.textbox.Foreground = System.Windows.Media.Brushes.Black;
                this.messageLabel.Content = "命名规则中含有非法字符，请重新填写!";
                this.messageLabel.Foreground = System.Windows.Media.Brushes.Red;
                this.buttonOk.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns true when none of the listed characters occurs. Intersect yields the distinct
        /// characters both sequences share, so "A-B" shares none and passes, while "A_B" yields '_'
        /// and fails. An empty string passes.
        /// </summary>
        private bool ValidRuleContent(string ruleContent)
        {
            char[] illegaChar = new char[] { 
                '<', '>', '#', '$', '^', '*', '[', ']', '{', '}', '?', ':', ';', '_', '|', '\\', 
                '/', '"', '\''
             };
            return (ruleContent.Intersect<char>(illegaChar).Count<char>() == 0);
        }
    }
}
