using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.Revit.Categories;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views
{
    /// <summary>
    /// The choice-set pane's dialog for a name (of a folder or set being made, or renamed) or, without a
    /// content, for a filter's name and categories. Its view model holds the answer once it closes: the
    /// name (null when cancelled) and the categories checked.
    /// </summary>
    public partial class ChoiceSetEditWindow : Window
    {
        private readonly string _defaultName;
        private readonly ChoiceSetEditWindowViewModel _viewModel;
        private readonly List<string> _checkedCategories = new List<string>();
        private StackPanel _content;

        /// <summary>
        /// A dialog for a name, typed in the first text box of the content.
        /// </summary>
        public ChoiceSetEditWindow(string title, string defaultName, string buttonText, int height, StackPanel content)
            : this(title, defaultName, buttonText)
        {
            _content = content;
            ContentHost.Content = content;
            ContentHost.MinHeight = height;
            FilterPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// A dialog for a filter: its name and the categories (those of the project's components) it keeps.
        /// </summary>
        public ChoiceSetEditWindow(string title, string defaultName, string buttonText)
        {
            InitializeComponent();
            Title = title;
            ConfirmButton.Content = buttonText;
            _defaultName = defaultName;
            NameBox.Text = defaultName ?? string.Empty;
            CategoryList.ItemsSource = CategoryCollector.GetDWGCategoryDictionary(null).Keys.OrderBy(k => k).ToList();
            _viewModel = new ChoiceSetEditWindowViewModel(ChoiceSetEditEnum.AddNewSet) { Title = title };
            _viewModel.PropertyChanged += OnViewModelChanged;
            DataContext = _viewModel;
        }

        private void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "DialogResult" || _viewModel.DialogResult == null)
            {
                return;
            }
            if (_viewModel.DialogResult == true)
            {
                var box = _content == null ? NameBox : _content.Children.OfType<TextBox>().FirstOrDefault();
                var name = box == null ? null : box.Text.Trim();
                _viewModel.Name = string.IsNullOrEmpty(name) ? _defaultName : name;
                _viewModel.CategoriesToFilter = _content == null ? _checkedCategories.ToList() : null;
            }
            else
            {
                _viewModel.Name = null;
                _viewModel.CategoriesToFilter = null;
            }
            Close();
        }

        private void Category_OnChecked(object sender, RoutedEventArgs e)
        {
            _checkedCategories.Add((string)((CheckBox)sender).Content);
        }

        private void Category_OnUnchecked(object sender, RoutedEventArgs e)
        {
            _checkedCategories.Remove((string)((CheckBox)sender).Content);
        }
    }
}
