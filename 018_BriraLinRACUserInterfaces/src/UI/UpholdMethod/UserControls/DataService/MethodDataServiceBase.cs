/*
 * Builds the component tree that the method views show, and saves and exports their method data
 * through managers and services held on this base. Initilize reads the method template managers
 * from the active working database and the active Revit model. A subclass supplies
 * CurrentMethodTemplateMgr and fills the tree with method items. InitDataAfterChange stores the
 * new mode and library flag before asking the subclass to rebuild, so the subclass sees the new
 * values. GroupManager, CalDataService and ExportMethodService are only settable properties, so
 * they must be assigned before GetTree, SaveToDbData or ExportToDb uses them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService
{
    /// <summary>
    /// The new() constraint is what lets GetTree create root, class and direction nodes of the
    /// concrete node type.
    /// </summary>
    public abstract class MethodDataServiceBase<TComponent, TTemplate>
        where TComponent : ComponentTreeNodeBase, new()
        where TTemplate : TemplateBaseViewModel
    {
        /// <summary>
        /// Read once from StringTable in the constructor and never changed after that.
        /// </summary>
        public readonly string SxlxList;
        /// <summary>
        /// Null until Initilize runs; it comes from the active working database.
        /// </summary>
        protected IMethodTemplateManager _methodTemplateMgr;
        /// <summary>
        /// Null until Initilize runs; it comes from the active Revit model rather than the
        /// database.
        /// </summary>
        protected IMethodTemplateManager _userMethodTemplateMgr;
        protected bool _isProj;

        public virtual ICalDbDataManager CalDbDataManager { get; set; }

        public virtual IProjectDataService ProjectDataService { get; set; }

        public virtual IRevitModelManager RevitModelMgr { get; set; }

        public abstract IMethodTemplateManager CurrentMethodTemplateMgr { get; }

        public virtual IComponentGroupManager GroupManager { get; set; }

        public virtual ICalDataService CalDataService { get; set; }

        public virtual ImportMethodService ImportMethodService { get; set; }

        public virtual ExportMethodService ExportMethodService { get; set; }

        /// <summary>
        /// Starts true and changes only through RaiseSelectionChanged or InitDataAfterChange.
        /// </summary>
        public bool IsDeLib { get; protected set; }

        public MethodMode MethodMode { get; protected set; }

        /// <summary>
        /// Sets only the two managers passed in, plus the defaults: library flag on and graph mode;
        /// every other service property stays null.
        /// </summary>
        public MethodDataServiceBase(ICalDbDataManager calDbDataManager, IRevitModelManager revitModelMgr)
        {
            SxlxList = StringTable.SxlxList;
            CalDbDataManager = calDbDataManager;
            RevitModelMgr = revitModelMgr;
            IsDeLib = true;
            MethodMode = MethodMode.MethodMode_Graph;
        }

        /// <summary>
        /// Must run before any member that reads the template managers, because the constructor
        /// does not set them.
        /// </summary>
        public virtual void Initilize()
        {
            // The result is used directly, so an active working database must be loaded.
            var activeDbData = CalDbDataManager.GetActiveDbData(ModeMap.WORKING);

            _methodTemplateMgr = activeDbData.MethodTemplateManager;
            // Throws if no Revit model is active, since ActiveRevitModel is dereferenced without a
            // check.
            _userMethodTemplateMgr = RevitModelMgr.ActiveRevitModel.MethodTemplateManager;
        }

        public abstract IList<TComponent> GetTreeWithItems();

        /// <summary>
        /// Only records the new selection state and does not rebuild the tree; InitDataAfterChange
        /// records the state and rebuilds.
        /// </summary>
        public void RaiseSelectionChanged(bool isDelib, MethodMode methodMode)
        {
            IsDeLib = isDelib;
            MethodMode = methodMode;
        }

        /// <summary>
        /// The state is stored first so that the subclass's GetTreeWithItems builds the tree for
        /// the new mode and library choice.
        /// </summary>
        public IList<TComponent> InitDataAfterChange(MethodMode methodMode, bool isDeLib)
        {
            MethodMode = methodMode;
            IsDeLib = isDeLib;
            return GetTreeWithItems();
        }

        /// <summary>
        /// Builds one root per entry in ComponentClasses, with one class node for each class in
        /// that entry; the result holds only roots that got at least one child.
        /// </summary>
        protected IList<TComponent> GetTree()
        {
            var list = new List<TComponent>();

            var groups = GroupManager.Groups;
            var compClasses = GroupManager.ComponentClasses;

            foreach (var pair in compClasses)
            {
                var rootNode = new TComponent();
                foreach (var cls in pair.Value)
                {
                    // Classes in these two groups never appear in the tree.
                    if (cls.GroupId == ComponentGroupID.Group_QiTa || cls.GroupId == ComponentGroupID.Group_Liang)
                    {
                        continue;
                    }

                    // The root takes the name of the group whose key matches the class's GroupId.
                    // If classes in one entry match different groups, the last matching class
                    // decides the name. If nothing matches, the root keeps its default name.
                    foreach (var item in groups)
                    {
                        if (cls.GroupId == item.Key)
                        {
                            rootNode.NodeName = item.Value.GroupName;
                        }
                    }

                    // Each class node, and every direction child below it, carries the class's
                    // TypeId, so a selection at any depth maps back to the same component type.
                    var classNode = new TComponent { ComponentTypeId = cls.TypeId, NodeName = cls.Name };

                    // Valve, fitting, damper, cable tray, conduit, conduit fitting, fabrication
                    // and tray-conduit classes get exactly two children: horizontal first, then
                    // vertical.
                    if (classNode.NodeName.Equals(StringTable.Valve) || classNode.NodeName.Equals(StringTable.Fitting) || classNode.NodeName.Equals(StringTable.Damper) || classNode.NodeName.Equals(StringTable.CableTray) || classNode.NodeName.Equals(StringTable.ConduitFitting) || classNode.NodeName.Equals(StringTable.Conduit) || classNode.NodeName.Equals(StringTable.Fabrication) || classNode.NodeName.Equals(StringTable.CableTrayConduit))
                    {
                        var horizontalNode = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Horizon, };
                        var verticalNode = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Vertical, };

                        classNode.Children.Add(horizontalNode);
                        classNode.Children.Add(verticalNode);
                    }
                    else if (classNode.NodeName.Equals(StringTable.Pipe))
                    {
                        // Pipe classes get 15 children in this order: vertical, horizontal, slope,
                        // eleven angles from 15 to 165 in steps of 15, and finally the
                        // other-direction node.
                        var pipe = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.PipeVerticalDirection, };
                        var pipeHorizontal = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.PipeHorizontalDirection, };
                        var pipeSlope = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.PipeSlopeDirection, };

                        var pipe15 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe15Direction, };
                        var pipe30 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe30Direction, };
                        var pipe45 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe45Direction, };
                        var pipe60 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe60Direction, };
                        var pipe75 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe75Direction, };
                        var pipe90 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe90Direction, };
                        var pipe105 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe105Direction, };
                        var pipe120 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe120Direction, };
                        var pipe135 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe135Direction, };
                        var pipe150 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe150Direction, };
                        var pipe165 = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.Pipe + StringTable.Pipe165Direction, };
                        // Unlike its siblings, this name is not prefixed with the pipe text.
                        var pipeOther = new TComponent { ComponentTypeId = cls.TypeId, NodeName = StringTable.PipeOtherDirection, };

                        classNode.Children.Add(pipe);
                        classNode.Children.Add(pipeHorizontal);
                        classNode.Children.Add(pipeSlope);
                        classNode.Children.Add(pipe15);
                        classNode.Children.Add(pipe30);
                        classNode.Children.Add(pipe45);
                        classNode.Children.Add(pipe60);
                        classNode.Children.Add(pipe75);
                        classNode.Children.Add(pipe90);
                        classNode.Children.Add(pipe105);
                        classNode.Children.Add(pipe120);
                        classNode.Children.Add(pipe135);
                        classNode.Children.Add(pipe150);
                        classNode.Children.Add(pipe165);
                        classNode.Children.Add(pipeOther);
                    }

                    rootNode.Children.Add(classNode);
                }

                // Skips a root whose classes were all in the excluded groups, so empty group
                // headings are never shown.
                if (rootNode.Children.Count != 0)
                {
                    list.Add(rootNode);
                }
            }

            return list;
        }

        /// <summary>
        /// Writes the method tree into a method database file named after the active working
        /// database, for example DbName plus MethodDbFileSuffix, inside the user folder's database
        /// folder.
        /// </summary>
        public void SaveToDbData(bool isQd)
        {
            var dbData = CalDbDataManager.GetActiveDbData(ModeMap.WORKING);

            var fileName = string.Format("{0}{1}", dbData.DbName, StringTable.MethodDbFileSuffix);
            var path = string.Format(StringTable.MethodDbFilePath, CoreSetting.UserFolder,
                StringTable.DataBaseFolder);

            // Creates the folder first so that the database file can be opened at a path whose
            // folder exists.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            var methodDbFilePath = Path.Combine(path, fileName);
            // The using block disposes the operator after the save, even when SaveAutoMethod
            // throws.
            using (var machineDbOperator = new DbOperator(methodDbFilePath, null, null, DbCategory.Mdb))
            {
                //在这里传入将工法树保存在数据库的函数
                CalDataService.SaveAutoMethod(machineDbOperator, dbData, isQd);
            }
        }

        public int GetNextMethodItemNumber(bool isQd)
        {
            // Delegates to whichever template manager the subclass reports as current, so the
            // number depends on that choice.
            return CurrentMethodTemplateMgr.GetNextMethodItemId(isQd);
        }

        public void ExportToDb(string path)
        {
            // When no current template manager exists, the export silently does nothing and no
            // file is written.
            if (CurrentMethodTemplateMgr != null)
            {
                ExportMethodService.ExportDbData(path, CurrentMethodTemplateMgr);
            }
        }

        /// <summary>
        /// Subclasses return the template view models for one component type and property type
        /// name.
        /// </summary>
        protected abstract System.Collections.ObjectModel.ObservableCollection<TTemplate> GetNodeToItems(
            ComponentType typeId, string propTypeName);

        /// <summary>
        /// Subclasses return the method item view models of one named template under a component
        /// type.
        /// </summary>
        public abstract System.Collections.ObjectModel.ObservableCollection<MethodItemBaseViewModel> GetMethodItems(
            ComponentType typeId, string methodTemplateName);

        /// <summary>
        /// Imports methods for every node from the named database; isCoverOld is passed to the
        /// subclass to decide whether existing methods are replaced.
        /// </summary>
        public abstract void ImportAllNodesMethod(string dbName, bool isCoverOld);

        /// <summary>
        /// Same import, limited to one component type and one sxlx value.
        /// </summary>
        public abstract void ImportCurrentNodeMethod(string dbName, ComponentType currentComponent, string sxlx,
            bool isCoverOld);

        /// <summary>
        /// Subclasses clear the current methods and import every node from the given path.
        /// </summary>
        public abstract void ClearAndImportAllNodes(string path);

        public abstract void Recover();

        /// <summary>
        /// Subclasses copy the user's method data into the active Revit model.
        /// </summary>
        public abstract void CopyFromUserToRevitModel();
    }
}
