using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Loader.RegionNames;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Models;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.DictionaryManagerDomain.ViewModels;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Common.Helper;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.Views;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MappingPlanService
    {
        private IMappingPlanManager _mappingPlanManager;

        [ImportingConstructor]
        public MappingPlanService(IMappingPlanManager mappingPlanManager)
        {
            _mappingPlanManager = mappingPlanManager;
        }

        #region property

        private ICommonIoService _commonIoService;
        [Import]
        public ICommonIoService CommonIoService
        {
            get { return _commonIoService; }
            set { _commonIoService = value; }
        }

        #endregion


        /// <summary>
        /// Always returns a one-element list holding only the root, with saved plans as its
        /// children. A null or empty plan list gives a childless root, and null entries are
        /// skipped.
        /// </summary>
        public IList<PlanTreeNode> GetPlanTreeDatas()
        {
            PlanTreeNode rootNode = new PlanTreeNode { IsRootNode = true, NodeName = "IFC转换方案" };
            IList<MappingPlanInfo> allMappingPlanInfos = _mappingPlanManager.Get<MappingPlanInfo>();
            if (allMappingPlanInfos != null)
            {
                foreach (MappingPlanInfo mappingPlanInfo in allMappingPlanInfos)
                {
                    if (mappingPlanInfo != null)
                    {
                        // A plan with a null name shows as an empty node name rather than null.
                        PlanTreeNode planTreeNode = new PlanTreeNode
                        {
                            MappingPlanItem = mappingPlanInfo,
                            NodeName = mappingPlanInfo.Name ?? "",
                            IsSelected = false
                        };
                        rootNode.AddChild(planTreeNode);
                    }
                }
            }
            IList<PlanTreeNode> allNodes= new List<PlanTreeNode>() { rootNode };
            return allNodes;
        }

        /// <summary>
        /// Returns null for a null code. Otherwise the node is named by the code, not by the plan's
        /// stored name.
        /// </summary>
        public PlanTreeNode ImportData(string mappingPlanCode)
        {
            PlanTreeNode retPlanTreeNode = null;
            //数据库获取方案
            if (mappingPlanCode != null)
            {
                retPlanTreeNode = new PlanTreeNode
                {
                    MappingPlanItem = _mappingPlanManager.GetMappingPlanDetail(mappingPlanCode),
                    NodeName = mappingPlanCode,
                    IsSelected = false
                };
            }
            return retPlanTreeNode;
        }

        public void ExportData(PlanTreeNode selectedPlanTreeNode, string exportFilePath)
        {
            // Does nothing when either the node or the path is null; no file is written.
            if (exportFilePath != null && selectedPlanTreeNode != null)
            {
                MappingPlanItem mappingPlanItem = selectedPlanTreeNode.MappingPlanItem as MappingPlanItem;
                XmlSerializerHelper.SerializeToFile(mappingPlanItem, exportFilePath);
            }
        }

        private void SaveMappingSet(PlanTreeNode planTreeNode)
        {
            // Only selected nodes are written back; unselected plans keep whatever is already
            // stored.
            if (planTreeNode.IsSelected)
            {
                MappingPlanItem currentMappingPlanItem = planTreeNode.MappingPlanItem;
                _mappingPlanManager.SaveMappingPlanDetail(currentMappingPlanItem);
            }
        }

        public void SaveData(IList<PlanTreeNode> allPlanTreeNodes)
        {
            if (allPlanTreeNodes != null)
            {
                // Only the nodes in the given list are visited, not their children. Passing just
                // the root list therefore saves only the root, and only when the root itself is
                // selected.
                foreach (PlanTreeNode planTreeNode in allPlanTreeNodes)
                {
                    SaveMappingSet(planTreeNode);
                }

            }
        }

        public bool IsExistPlan(String planCode)
        {
            bool isExist = false;
            if (_mappingPlanManager.IsExist(planCode))
            {
                isExist = true;
            }
            return isExist;
        }
    }
}
