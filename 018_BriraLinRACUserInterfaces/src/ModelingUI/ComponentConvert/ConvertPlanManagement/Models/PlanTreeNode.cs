using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Core.DB.ModelMapping;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Models
{
    /// <summary>
    /// Node of the plan tree. The root has IsRootNode set and no MappingPlanItem, while each child
    /// carries one saved plan.
    /// </summary>
    public class PlanTreeNode : SelectableTreeNode
    {
        #region property

        private bool isRootNode = false;
        public bool IsRootNode
        {
            get { return isRootNode; }
            set { isRootNode = value; }
        }

        private string _nodeName;
        public string NodeName
        {
            get { return _nodeName; }
            set { _nodeName = value; }
        }

        /// <summary>
        /// Has no setter, so this class never assigns it and it stays null.
        /// </summary>
        private ComponentMappingViewModel componentMappingViewModel = null;
        public ComponentMappingViewModel ComponentMappingViewModel
        {
            get { return componentMappingViewModel; }
        }

        /// <summary>
        /// The plan is the one the project applies (its rules are the project's).
        /// </summary>
        public bool IsProjectApplied { get; set; }

        private MappingPlanItem _mappingPlanItem;
        public MappingPlanItem MappingPlanItem
        {
            get { return _mappingPlanItem; }
            set { _mappingPlanItem = value; }
        }

        #endregion
    }
}
