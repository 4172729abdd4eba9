/*
 * Holds one named group of building-area model instances on a storey, for display in the copy
 * dialog, together with a flag saying whether the group was made by copying. The copy dialog fills
 * ModelInstances and sets IsCopy while it scans a layer. It then reads BuildingAreaCount to decide
 * whether to list the group. Equality uses the name and the count, and the setters assign without
 * raising change notifications.
 */
#region

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

#endregion

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class BuildingAreaInfoViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        #region 数据成员

        //建筑面积名称
        private string _buildingAreaName;

        //是否被复制过
        private bool _isCopy;

        /// <summary>
        /// Starts as an empty list in the constructor, so callers can add instances straight away.
        /// </summary>
        private List<ModelInstance> _modelInstances;

        #endregion

        #region 属性成员

        /// <summary>
        /// 建筑面积名称
        /// </summary>
        public string BuildingAreaName
        {
            get
            {
                return _buildingAreaName;
            }
            set
            {
                _buildingAreaName = value;
            }
        }


        /// <summary>
        /// 建筑面积数目
        /// </summary>
        public int BuildingAreaCount
        {
            get
            {
                // Prefers Revit area ids when any exist. For example, 2 area ids and 5 instances
                // give 2, while no area ids and 3 instances give 3.
                return AreaIds.Count > 0 ? AreaIds.Count : ModelInstances.Count;
            }
        }

        /// <summary>
        /// 拷贝的
        /// </summary>
        public bool IsCopy
        {
            get
            {
                return _isCopy;
            }
            set
            {
                _isCopy = value;
            }
        }

        public string ShowIsManual
        {
            get
            {
                // The copy label for an area this window made by copying; the original label
                // otherwise.
                if (IsCopy)
                {
                    return "拷贝";
                }
                else
                {
                    return "原创 ";
                }
            }
        }

        /// <summary>The building areas (Revit areas) of this name on the storey.</summary>
        public List<Autodesk.Revit.DB.ElementId> AreaIds { get; private set; } = new List<Autodesk.Revit.DB.ElementId>();

        public List<ModelInstance> ModelInstances
        {
            get
            {
                return _modelInstances;
            }
            private set
            {
                _modelInstances = value;
            }
        }

        #endregion

        public BuildingAreaInfoViewModel()
        {
            ModelInstances = new List<ModelInstance>();
        }

        public override bool Equals(object obj)
        {
            var vm = obj as BuildingAreaInfoViewModel;
            // Two groups with the same name but counts 2 and 3 are not equal.
            return vm != null && (vm.BuildingAreaName == BuildingAreaName && vm.BuildingAreaCount == BuildingAreaCount);
        }

        public override int GetHashCode()
        {
            // Hashes only the name, which stays consistent with Equals because equal view models
            // always share a name.
            return BuildingAreaName.GetHashCode();
        }
    }
}
