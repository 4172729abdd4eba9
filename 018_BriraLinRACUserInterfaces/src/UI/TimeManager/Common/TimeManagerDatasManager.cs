/*
 * Process-wide holder for the time-manager plan data. Assigning SimulateSettingResultData rebuilds
 * UserDefinePlans from its plan infos, turning each one into a simulate or refresh plan view
 * model. SimulateSettingPlans filters that list for the simulate kind on each read.
 * SelectedColumns is plain storage.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Common
{
    public class TimeManagerDatasManager
    {
        private static TimeManagerDatasManager _timeManagerDatasManager = null;
        private ObservableCollection<UserPlanViewModelData> _userDefinePlans;
        private SimulateSettingResultData _simulateSettingResultData = null;
        /// <summary>
        /// 记录选择的列
        /// </summary>
        private IList<SelectedColumnViewModelData> _selectedColumns = null;

        private TimeManagerDatasManager()
        {
        }
       
        /// <summary>
        /// Created lazily on first read, without locking. The setter can swap the instance or set
        /// it to null, in which case the next read creates a fresh, empty one.
        /// </summary>
        public static TimeManagerDatasManager Instance
        {
            get
            {
                if (_timeManagerDatasManager == null)
                    _timeManagerDatasManager = new TimeManagerDatasManager();
                return _timeManagerDatasManager;
            }

            set
            {
                _timeManagerDatasManager = value;
            }
        }

        public ObservableCollection<UserPlanViewModelData> UserDefinePlans
        {
            get
            {
                return _userDefinePlans;
            }
            set
            {
                _userDefinePlans = value;
            }
        }

        public SimulateSettingResultData SimulateSettingResultData
        {
            get
            {
                return _simulateSettingResultData;
            }
            set
            {
                _simulateSettingResultData = value;
                // Each assignment replaces UserDefinePlans with a new collection rather than
                // refilling the old one, so anything bound to the previous collection keeps the
                // old items.
                this.UserDefinePlans = this.ConvertToUserPlans();
            }
        }

        public IList<SelectedColumnViewModelData> SelectedColumns
        {
            get { return _selectedColumns; }
            set { _selectedColumns = value; }
        }

        /// <summary>
        /// Builds a new collection on every read, keeping plans whose MethodBindService is a
        /// SimulateBindServiceViewModelData. UserDefinePlans must be set first, because the loop
        /// reads it without a null check.
        /// </summary>
        public ObservableCollection<UserPlanViewModelData> SimulateSettingPlans
        {
            get
            {
                ObservableCollection<UserPlanViewModelData> res = new ObservableCollection<UserPlanViewModelData>();
                foreach(UserPlanViewModelData item in this.UserDefinePlans)
                {
                    if (item.MethodBindService != null && item.MethodBindService is SimulateBindServiceViewModelData)
                    {
                        res.Add(item);
                    }
                }
                return res;
            }
        }
       
        /// <summary>
        /// 将时间筛选的计划实体转换为试图模型计划实体
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<UserPlanViewModelData> ConvertToUserPlans()
        {
            ObservableCollection<UserPlanViewModelData> userPlans = null;


            userPlans = new ObservableCollection<UserPlanViewModelData>();

            // A null result, or one without plan infos, yields an empty collection, never null.
            if (this.SimulateSettingResultData == null)
                return userPlans;

            if ((this.SimulateSettingResultData.PlanInfos == null) || (this.SimulateSettingResultData.PlanInfos.Count == 0))
            {
                return userPlans;
            }

            foreach(SimulateSettingPlanInfo item in this.SimulateSettingResultData.PlanInfos)
            {
                UserPlanViewModelData userPlan = null;
                // A plan with at least one simulate-setting parameter becomes a
                // SimulateBindServiceViewModelData. One with a null or empty list becomes a
                // RefreshBindServiceViewModelData.
                if (item.SimulateSettingParam != null && item.SimulateSettingParam.Count>0)
                {
                    userPlan = new SimulateBindServiceViewModelData();
                }
                else
                {
                    userPlan = new RefreshBindServiceViewModelData();
                }
                // Only the ID, the name and the two dates are copied from the plan info.
                userPlans.Add(userPlan);
                userPlan.ID = item.ID;
                userPlan.Name = item.Name;
                userPlan.CompletedDate = item.CompletedDate;
                userPlan.StartDate = item.StartDate;
            }
            return userPlans;
        }




    }
}
