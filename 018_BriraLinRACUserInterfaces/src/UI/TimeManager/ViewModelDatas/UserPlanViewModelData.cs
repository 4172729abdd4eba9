/*
 * Holds one schedule plan: its name, planned and real dates, linked choice set, cost and attached
 * model instances, raising change notification for bindings. Each plan keeps a reference to a
 * shared list of plans, which the name setter checks so that no two plans in that list share a
 * name. Real dates start at a far-future value that GanttViewModel reads as not started, and the
 * choice-set strings start at the 无 placeholder that AttachTip tests. Attached instances drive
 * IsImported and, when present, replace the stored cost with their sum.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.ProjectManager;
using System.Collections.Specialized;
using System.Windows;


namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
    /// <summary>
    /// 计划
    /// </summary>
    public class UserPlanViewModelData : NotificationObject
    {
        #region  字段

        /// <summary>
        /// Sibling plans, possibly including this one, used only for duplicate-name checks; null
        /// turns the check off.
        /// </summary>
        private ObservableCollection<UserPlanViewModelData> plans;
        private string planName;

        private DateTime planStartTime;
        private DateTime planEndTime;
        private DateTime realStartTime;

        private DateTime realEndTime;
        private string choiceSetName;

        private string choiceSetFullPath;
        private string choiceSetUniqueId;

        private double totalCost;
        private ObservableCollection<ModelInstance> attachedInstances;
        #endregion

        #region 构造方法
        public UserPlanViewModelData(ObservableCollection<UserPlanViewModelData> plans)
        {
            #region 初始化
            this.plans = plans;
            this.attachedInstances = new ObservableCollection<ModelInstance>();
            this.PlanStartTime = DateTime.Now;
            this.PlanEndTime = DateTime.Now.AddMonths(1);
            // 9999-12-12 23:59:59 marks a real date not yet set; GanttViewModel drops plans by
            // this exact RealStartTime value, so both places must stay identical.
            this.RealStartTime = new DateTime(9999, 12, 12, 23, 59, 59);
            this.RealEndTime = new DateTime(9999, 12, 12, 23, 59, 59);
            // AttachTip compares ChoiceSetFullPath against 无, so the two strings must match.
            this.ChoiceSetName = "无";
            this.ChoiceSetFullPath = "无";
            this.ChoiceSetUniqueId = "无";

            // Any add, remove, replace, move or reset of this initial collection raises a
            // notification named AttachedTags.
            attachedInstances.CollectionChanged += TagsOnCollectionChanged;
            #endregion
        }
        #endregion

        /// <summary>
        /// GanttViewModel builds its chart only when some plan reports true here.
        /// </summary>
        public bool IsImported
        {
            get
            {
                return this.AttachedIntances != null && this.AttachedIntances.Count > 0;
            }
        }
        #region 属性

        public string PlanName
        {
            get { return this.planName; }
            set
            {
                // Returning early matters because the shared list may hold this plan, whose
                // current name would otherwise count as a duplicate.
                if (this.planName == value)
                {
                    return;
                }
                // A rejected name leaves the field unchanged and raises no notification.
                if (IsValidPlanName(value))
                {
                    this.planName = value;
                    RaisePropertyChanged("PlanName");
                }
            }
        }

        public DateTime PlanStartTime
        {
            get { return this.planStartTime; }
            set
            {
                this.planStartTime = value;
                RaisePropertyChanged("PlanStartTime");
            }
        }

        public DateTime PlanEndTime
        {
            get { return this.planEndTime; }
            set
            {
                this.planEndTime = value;
                RaisePropertyChanged("PlanEndTime");
            }
        }

        public DateTime RealStartTime
        {
            get { return this.realStartTime; }
            set
            {
                this.realStartTime = value;
                RaisePropertyChanged("RealStartTime");
            }
        }

        public DateTime RealEndTime
        {
            get { return this.realEndTime; }
            set
            {
                this.realEndTime = value;
                RaisePropertyChanged("RealEndTime");
            }
        }


        /// <summary>
        /// 工程选项集
        /// </summary>
        public string ChoiceSetName
        {
            get { return this.choiceSetName; }
            set
            {
                this.choiceSetName = value;
                // AttachTip reads the name, so its bound text is refreshed too.
                RaisePropertyChanged("ChoiceSetName", "AttachTip");
            }
        }

        public string ChoiceSetFullPath
        {
            get { return this.choiceSetFullPath; }
            set
            {
                this.choiceSetFullPath = value;
                // AttachTip and the tooltip both derive from the full path, so they are notified
                // with it.
                RaisePropertyChanged("ChoiceSetFullPath", "AttachTip", "AttachedChoiceSetToolTip");
            }
        }

        public string ChoiceSetUniqueId
        {
            get { return this.choiceSetUniqueId; }
            set
            {
                this.choiceSetUniqueId = value;
                RaisePropertyChanged("ChoiceSetUniqueId");
            }
        }


        public string AttachTip
        {
            get
            {
                // Example: path 无 gives the prompt to link a Revit choice set; with a path set and
                // name "Level 1", the tip is "Level 1".
                if (ChoiceSetFullPath == "无")
                {
                    return "点击关联Revit选项集";

                }
                else
                {
                    return this.ChoiceSetName;
                }

            }
        }

        public string AttachedChoiceSetToolTip
        {
            get
            {
                return this.ChoiceSetFullPath;
            }
        }


        /// <summary>
        /// GanttViewModel reads this as each row's RealCost.
        /// </summary>
        public double TotalCost
        {
            get
            {
                if (this.AttachedIntances == null || this.AttachedIntances.Count == 0)
                {
                    return this.totalCost;
                }
                // With components attached, the stored value is ignored and the plain sum is
                // returned. For example, costs of 100, 200 and 600 give 900. The setter's change
                // notification does not reflect this computed value.
                var cost = this.AttachedIntances.Select(a => a.TotalCost).Sum();
                return cost;

            }
            set
            {
                this.totalCost = value;
                RaisePropertyChanged("TotalCost");
            }
        }

        public ObservableCollection<ModelInstance> AttachedIntances
        {
            get { return this.attachedInstances; }
            set
            {
                this.attachedInstances = value;
                RaisePropertyChanged("AttachedIntances");
            }
        }
        #endregion

        #region 添加了对集合时间的监听  每次集合添加或修改 均会触发此事件event
        private void TagsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("AttachedTags");
        }
        #endregion




        #region 检测合法的计划名称
        /// <summary>
        /// 检测合法的计划名称
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        private bool IsValidPlanName(string newName)
        {
            // String == is ordinal and case-sensitive: with plans named A and B, "a" passes while
            // "A" is refused after a message box.
            if (this.plans != null)
            {
                if (this.plans.Any(plan => plan.PlanName == newName))
                {
                    MessageBox.Show("您已创建相同名称的计划!");
                    return false;
                }
                else
                {
                    return true;
                }

            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
