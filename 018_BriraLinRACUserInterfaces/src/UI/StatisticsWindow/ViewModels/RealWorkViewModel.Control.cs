using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    /// <summary>
    /// The half of RealWorkViewModel that RealWorkControl (实物工程量) uses: the bill item picked in
    /// its method grid and the components of that item shown in its instance grid.
    /// </summary>
    public partial class RealWorkViewModel : NotificationObject
    {
        public RealWorkViewModel()
        {
        }

        /// <summary>
        /// 当前RealWorkControl
        /// </summary>
        public RealWorkControl OwnerControl { get; set; }

        /// <summary>
        /// The bill item picked in the method grid.
        /// </summary>
        public QdDeWorkItemData FilterModelInstanceItem
        {
            get { return OwnerControl == null ? null : OwnerControl.methodListGrid.SelectedItem as QdDeWorkItemData; }
        }

        /// <summary>
        /// 选择构件: shows the components the bill item's quantity comes from in the instance grid.
        /// </summary>
        public void ChangeScollViewer(QdDeWorkItemData item)
        {
            var statisticsMain = OwnerControl.DataContext as IStatisticsMain;
            OwnerControl.WorkInstancesFg.ItemsSource = item == null || statisticsMain == null || statisticsMain.StatisticsHelper == null
                ? null
                : statisticsMain.StatisticsHelper.GetWorkItems(item);
        }
    }
}
