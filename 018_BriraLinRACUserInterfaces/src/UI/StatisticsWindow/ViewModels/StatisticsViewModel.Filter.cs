using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    public partial class StatisticsViewModel
    {
        /// <summary>
        /// The tip of the time filter's expander until the component times tell more.
        /// </summary>
        private void InitializeControlTip()
        {
            TimeExpanderToolTip = "按构件时间筛选参与统计的构件";
        }

        /// <summary>
        /// The component types of the ticked component classes in the component tree.
        /// </summary>
        private IList<ComponentType> GetFilteredStatisticsFilter()
        {
            return ComponentTreeList.SelectMany(group => group.Children).Where(node => node.IsChecked == true)
                .Select(node => node.Data).OfType<ComponentClass>().Select(c => c.TypeId).ToList();
        }
    }
}
