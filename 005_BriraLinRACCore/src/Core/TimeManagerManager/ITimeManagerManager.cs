/*
 * Holds the time manager's state: the selected columns and the simulation setting result, with a
 * factory for new column entries and a Clear.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.TimeManager;

namespace BriraLin.RAC.Core.Core.TimeManagerManager
{
    public interface ITimeManagerManager
    {
        IList<SelectedColumnData> SelectedColumns
        {
            get;
        }

        SimulateSettingResultData SimulateSettingResult { get; }

        /// <summary>
        /// 初始化一个SelectedColumnData
        /// </summary>
        /// <returns></returns>
        SelectedColumnData CreateSelectedColumnData();

        void Clear();
    }
}
