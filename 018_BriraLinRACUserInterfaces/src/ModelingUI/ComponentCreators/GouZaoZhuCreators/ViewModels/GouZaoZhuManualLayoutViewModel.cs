using System;
using System.Linq;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels
{
    /// <summary>
    /// The manual layout of constructional columns: the (modeless) window keeps the way columns
    /// are placed and the height they run over, from the level of the active view (BaseBottom) to
    /// the next level above it (BaseTop, in the model's units); each confirmation asks the command
    /// to pick and create a set of columns.
    /// </summary>
    public class GouZaoZhuManualLayoutViewModel : NotificationObject
    {
        /// <summary>
        /// Height given to columns above the highest level (3 m in feet).
        /// </summary>
        private const double DefaultHeight = 3000 / 304.8;

        private ManualLayoutMode _layoutMode;
        private double _baseTop;
        private double _baseBottom;

        public GouZaoZhuManualLayoutViewModel(UIDocument uiDocument)
        {
            Document document = uiDocument.Document;
            Level[] levels = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>()
                .OrderBy(l => l.Elevation).ToArray();
            Level level = uiDocument.ActiveView.GenLevel ?? levels.FirstOrDefault();
            _baseBottom = level == null ? 0.0 : level.Elevation;
            Level above = levels.FirstOrDefault(l => l.Elevation > _baseBottom);
            _baseTop = above == null ? _baseBottom + DefaultHeight : above.Elevation;
            _layoutMode = ManualLayoutMode.SelectWallLayout;
            ConfirmCommand = new DelegateCommand(() =>
            {
                EventHandler confirmed = LayoutConfirmed;
                if (confirmed != null)
                {
                    confirmed(this, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Raised each time the user confirms a layout.
        /// </summary>
        public event EventHandler LayoutConfirmed;

        public ManualLayoutMode LayoutMode
        {
            get { return _layoutMode; }
            set
            {
                _layoutMode = value;
                RaisePropertyChanged(() => LayoutMode);
            }
        }

        public double BaseTop
        {
            get { return _baseTop; }
            set
            {
                _baseTop = value;
                RaisePropertyChanged(() => BaseTop);
            }
        }

        public double BaseBottom
        {
            get { return _baseBottom; }
            set
            {
                _baseBottom = value;
                RaisePropertyChanged(() => BaseBottom);
            }
        }

        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// Opens the manual layout window (modeless) on this view model.
        /// </summary>
        public void Show()
        {
            var view = new GouZaoZhuManualLayoutView { ViewModel = this, DataContext = this, Title = "构造柱手动布置", Width = 360, Height = 200 };
            var panel = new System.Windows.Controls.StackPanel { Margin = new System.Windows.Thickness(10) };
            var modes = new System.Windows.Controls.ComboBox { ItemsSource = Enum.GetValues(typeof(ManualLayoutMode)) };
            modes.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new System.Windows.Data.Binding("LayoutMode"));
            panel.Children.Add(modes);
            panel.Children.Add(new System.Windows.Controls.Button { Content = "布置", Command = ConfirmCommand, Margin = new System.Windows.Thickness(0, 10, 0, 0) });
            view.Content = panel;
            view.Show();
        }
    }
}
