using System;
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
        public PlanTreeNode()
        {
        }

        /// <summary>
        /// A plan of the session's plan list: its caption, its file (folder and path), its database (the plan's
        /// name in the plan manager), its file's time and its states.
        /// </summary>
        public PlanTreeNode(string caption, string filePath, string fileName, string databaseName, DateTime lastModifyTime,
            bool isProjectApplied, bool isFileOpened, bool isSelected)
        {
            NodeName = caption;
            FilePath = filePath;
            FileName = fileName;
            DatabaseName = databaseName;
            LastModifyTime = lastModifyTime;
            IsProjectApplied = isProjectApplied;
            IsFileOpened = isFileOpened;
            IsSelected = isSelected;
        }

        #region property

        /// <summary>
        /// The plan's name as the plan list shows it (the node's name).
        /// </summary>
        public string Caption
        {
            get { return NodeName; }
        }

        public string FilePath { get; private set; }

        public string FileName { get; private set; }

        public string DatabaseName { get; private set; }

        public DateTime LastModifyTime { get; private set; }

        /// <summary>
        /// The plan's file is open in the session.
        /// </summary>
        public bool IsFileOpened { get; private set; }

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

        /// <summary>
        /// The node becomes the plan selected.
        /// </summary>
        public void ToSelectedPlan()
        {
            IsSelected = true;
        }
    }
}
