/*
 * Holds one row's data for a Prism view model: the candidate plans and area scheme, fixed at
 * construction, plus a level pair, view name and area count that callers can read and write
 * freely.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels
{
    public class AreaViewPlanInfo : NotificationObject
    {
        private IViewPlan _areaViewPlan;
        private ILevel _ownerLevel;
        private ILevel _referToLevel;
        private string _viewName;
        private int _areasCount;

        public AreaViewPlanInfo()
        {
        }

        public AreaViewPlanInfo(IViewPlan areaViewPlan)
        {

        }

        /// <summary>
        /// A row of the duplication window: the plans to choose from and the area scheme.
        /// </summary>
        public AreaViewPlanInfo(IEnumerable<IViewPlan> viewPlans, IAreaScheme areaScheme)
        {
            ViewPlans = viewPlans;
            AreaScheme = areaScheme;
        }

        /// <summary>
        /// Set only by the two-argument constructor; the parameterless and single-plan constructors
        /// leave it null.
        /// </summary>
        public IEnumerable<IViewPlan> ViewPlans { get; private set; }

        /// <summary>
        /// Likewise null unless the two-argument constructor supplied it.
        /// </summary>
        public IAreaScheme AreaScheme { get; private set; }

        public IViewPlan AreaViewPlan
        {
            get { return _areaViewPlan; }
            private set { _areaViewPlan = value; }
        }

        public ILevel OwnerLevel
        {
            get { return _ownerLevel; }
            set { _ownerLevel = value; }
        }

        public ILevel ReferToLevel
        {
            get { return _referToLevel; }
            set { _referToLevel = value; }
        }

        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }

        /// <summary>
        /// Stored exactly as given, with no range check, so zero or negative counts are kept.
        /// </summary>
        public int AreasCount
        {
            get { return _areasCount; }
            set { _areasCount = value; }
        }
    }
}
