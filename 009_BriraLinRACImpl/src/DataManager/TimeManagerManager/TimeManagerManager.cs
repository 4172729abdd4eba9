using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.TimeManagerManager;
using BriraLin.RAC.Core.DB.TimeManager;

namespace BriraLin.RAC.Impl.DataManager.TimeManagerManager
{
    /// <summary>
    /// A project's construction-time settings: the columns chosen for the schedule and the
    /// simulation settings; the project data service loads and saves them.
    /// </summary>
    public class TimeManagerManager : ITimeManagerManager
    {
        private readonly IList<SelectedColumnData> _selectedColumns = new List<SelectedColumnData>();
        private SimulateSettingResultData _simulateSettingResult = new SimulateSettingResultData();

        public TimeManagerManager(IRevitModel revitModel)
        {
        }

        public IList<SelectedColumnData> SelectedColumns
        {
            get { return _selectedColumns; }
        }

        public SimulateSettingResultData SimulateSettingResult
        {
            get { return _simulateSettingResult; }
        }

        public SelectedColumnData CreateSelectedColumnData()
        {
            return new SelectedColumnData();
        }

        public void Clear()
        {
            _selectedColumns.Clear();
            _simulateSettingResult = new SimulateSettingResultData();
        }
    }
}
