/*
 * A MEF-exported window, created fresh for each import, whose injected view model becomes its
 * DataContext; the cancel button closes it.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// ExpressionWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ExpressionWindow : BimWindowBase
    {
        /// <summary>
        /// The setter stores the view model as DataContext, so the getter returns null whenever
        /// DataContext holds another type.
        /// </summary>
        [Import]
        public ExpressionWindowViewModel ExpressionViewModel
        {
            get { return DataContext as ExpressionWindowViewModel; }
            set { DataContext = value; }
        }

        public ExpressionWindow()
        {
            InitializeComponent();
            CancelButton.Click += new RoutedEventHandler(ClosedWindow);
        }

        void ClosedWindow(object s, RoutedEventArgs e)
        {

            this.Close();
        }
    }
}
