using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Models;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using System.Windows;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using System.IO;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.ModelMapping;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;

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
            PlanTreeNode rootNode = new PlanTreeNode { IsRootNode = true, NodeName = "映射方案" };
            IList<MappingPlanItem> allMappingPlanInfos = _mappingPlanManager.GetAllPlans();
            if (allMappingPlanInfos != null)
            {
                foreach (MappingPlanItem mappingPlanInfo in allMappingPlanInfos)
                {
                    if (mappingPlanInfo != null)
                    {
                        // A plan with a null name shows as an empty node name rather than null.
                        PlanTreeNode planTreeNode = new PlanTreeNode
                        {
                            MappingPlanItem = mappingPlanInfo,
                            NodeName = mappingPlanInfo.PlanName ?? "",
                            IsSelected = false
                        };
                        rootNode.Children.Add(planTreeNode);
                    }
                }
            }
            return new List<PlanTreeNode>() { rootNode };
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
                    MappingPlanItem = _mappingPlanManager.GetPlanItemByName(mappingPlanCode),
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
                SaveToFile(mappingPlanItem, exportFilePath);
            }
        }

        private void SaveMappingSet(PlanTreeNode planTreeNode)
        {
            // Only selected nodes are written back; unselected plans keep whatever is already
            // stored.
            if (planTreeNode.IsSelected)
            {
                MappingPlanItem currentMappingPlanItem = planTreeNode.MappingPlanItem;
                SaveToFile(currentMappingPlanItem, PlanFilePath(currentMappingPlanItem.PlanName));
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

        /// <summary>
        /// The service keeps no plan database open between its calls (each is opened and closed where it is read
        /// or written), so there is none left to close.
        /// </summary>
        public void CloseConnection()
        {
        }

        public bool IsExistPlan(String planCode)
        {
            bool isExist = false;
            if (_mappingPlanManager.GetPlanItemByName(planCode) != null)
            {
                isExist = true;
            }
            return isExist;
        }

        /// <summary>
        /// The file a plan of the user's is kept in (the user folder's plan folder, by the plan's
        /// name), where the software's configuration loads the plans from.
        /// </summary>
        public static string PlanFilePath(string planName)
        {
            return Path.Combine(CoreSetting.UserFolder, "MappingPlan", planName + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan));
        }

        /// <summary>
        /// Writes a plan into a plan database (made from the shipped mapping database when the file
        /// is new).
        /// </summary>
        public void SaveToFile(MappingPlanItem item, string filePath)
        {
            if (!File.Exists(filePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                var template = Path.Combine(CoreSetting.DataFolder, ModelMappingData.MODEL_MAPPING_FOLDER_NAME,
                    string.Format(ModelMappingData.MODEL_MAPPING_MDB_FILE_NAME_TEMPLATE, ExtensionManager.GetExtensionName(FileExtensionType.MappingRule)));
                File.Copy(template, filePath);
            }
            using (var linker = new DbOperator(filePath, null, null, DbCategory.SQLite))
            {
                linker.Open();
                CommonIoService.SaveMappingPlanItem(linker, item);
            }
        }

        /// <summary>
        /// Reads a plan database into a new plan named by the file.
        /// </summary>
        public MappingPlanItem LoadFromFile(string filePath)
        {
            var item = new MappingPlanItem { PlanName = Path.GetFileNameWithoutExtension(filePath) };
            using (var linker = new DbOperator(filePath, null, null, DbCategory.SQLite))
            {
                linker.Open();
                CommonIoService.LoadMappingPlanItem(linker, item);
            }
            return item;
        }

        /// <summary>
        /// A new plan of the user's: in the plan manager and in its file.
        /// </summary>
        public void AddPlan(MappingPlanItem item)
        {
            _mappingPlanManager.Add(item);
            SaveToFile(item, PlanFilePath(item.PlanName));
        }

        /// <summary>
        /// A plan no longer kept: out of the plan manager, its file deleted.
        /// </summary>
        public void RemovePlan(MappingPlanItem item)
        {
            _mappingPlanManager.Remove(item);
            File.Delete(PlanFilePath(item.PlanName));
        }

        /// <summary>
        /// A plan under a new name; its file follows.
        /// </summary>
        public void RenamePlan(MappingPlanItem item, string newName)
        {
            var oldPath = PlanFilePath(item.PlanName);
            item.PlanName = newName;
            if (File.Exists(oldPath))
            {
                File.Move(oldPath, PlanFilePath(newName));
            }
            else
            {
                SaveToFile(item, PlanFilePath(newName));
            }
        }
    }
}
