/*
 * Binds a FlexGrid to the row view of a ComponentMappingViewModel and exposes methods to hide or
 * show that grid. Whenever the DataContext changes to a non-null value, the grid's ItemsSource is
 * set to that view model's ComponentView. Each committed row edit calls the view model's
 * RaiseApplyHandle.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping
{
    /// <summary>
    /// Interaction logic for ComponentMappingView.xaml
    /// </summary>
    public partial class ComponentMappingView : UserControl
    {
        #region 构造
        public ComponentMappingView()
        {
            this.DataContextChanged += (sender, e) =>
            {
                // A cleared DataContext leaves the grid showing its previous rows.
                if (e.NewValue == null)
                {
                    return;
                }

                ComponentMappingViewModel viewModel = e.NewValue as ComponentMappingViewModel;

                this.ComponentFlexGrid.ItemsSource = viewModel.ComponentView;
            };

            InitializeComponent();


            this.ComponentFlexGrid.RowEditEnding += (c, e) => 
            {
                // Only a commit notifies the view model; a cancelled row edit does not.
                if ( e.EditAction == RowEditAction.Commit)
                {
                    ((ComponentMappingViewModel)this.DataContext).RaiseApplyHandle();
                }
            };
        }
        #endregion

        #region 公共方法
        public void Collapse()
        {
            // Only the grid is hidden; the control itself stays in the layout.
            this.ComponentFlexGrid.Visibility = Visibility.Collapsed;
        }

        public void Expand()
        {
            this.ComponentFlexGrid.Visibility = Visibility.Visible;
        }
        #endregion
    }
}
