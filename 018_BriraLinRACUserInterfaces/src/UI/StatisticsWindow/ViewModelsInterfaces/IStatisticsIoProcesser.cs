using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces
{
    /// <summary>
    /// IO交互
    /// </summary>
    public interface IStatisticsIoProcesser
    {
        /// <summary>
        /// 做法数据保存
        /// </summary>
        /// <param name="realWorkDatas">实工任务</param>
        void StoreMethodViewModelDatas(IList<RealWorkData> realWorkDatas);
    }
}
