/*
 * Moves selection state between Revit and the model. One direction writes model instances into the
 * Revit selection; the other reads the current Revit selection back as model instances or instance
 * ids. Elements that carry an element-id parameter are resolved as components through their
 * instance-id parameter. Other elements are treated as categories: the code walks from the
 * selected category up through its parents and adds the model instance for each level. If a level
 * has no instance, the read-as-instances method adds a placeholder built from the category, and
 * the ids variant adds an empty id. The workspace comes from the service locator for the active
 * document.
 */
using Autodesk.Revit.UI;
using BriraLin.Framework.Logging;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels;
using BriraLin.RAC.Utility.Tool;
using BriraLin.RvtWrapper.Core.Object.Document;
using System;
using System.Collections.Generic;
using Microsoft.Practices.ServiceLocation;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectionManager
    {
        private IRevitModelManager _revitModelMgr;

		/// <summary>
		/// Filled by MEF when the exported manager is composed.
		/// </summary>
		[Import]
        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelMgr; }
            set { _revitModelMgr = value; }
        }

        /// <summary>
        /// 通过模拟鼠标和键盘并调用COM组件，以达到刷新选择集的效果
        /// </summary>
        /// <param name="instanceIdParams"></param>
        /// <param name="uiApp"></param>
        public void RefreshSelectionByImitateMouse(IList<String> instanceIdParams, UIApplication uiApp)
        {
            //选中的构建需要尽量少，否则刷新会变得很慢。
            if (uiApp.ActiveUIDocument != null)
            {
                // Nothing happens when there is no active UI document or when the id list is null
                // or empty.
                var doc = uiApp.ActiveUIDocument.Document;

                if (instanceIdParams != null && instanceIdParams.Count > 0)
                {
                    using (var transaction = doc.BeginTransaction())
                    {
                        // Turns the string ids into Revit element ids for the active document.
                        var componentIds = ElementIDHelper.GetComponentIds(instanceIdParams, doc);
                        var elementSet = doc.Selection.Elements;
                        // The selection is written twice, first empty and then with the new
                        // elements, and each write is followed by a regenerate and an active-view
                        // refresh, so the view is redrawn for both states.
                        elementSet.Clear();
                        doc.Selection.Elements = elementSet;

                        doc.Regenerate();
                        uiApp.ActiveUIDocument.RefreshActiveView();

                        // The set is read again from the document after the empty assignment, and
                        // the new elements are inserted into that fresh set.
                        elementSet = doc.Selection.Elements;

                        foreach (var item in componentIds)
                        {
                            var element = doc.GetElement(item);
                            // Ids that no longer resolve to an element are skipped without notice.
                            if (element != null)
                            {
                                elementSet.Insert(element);
                            }
                        }

                        doc.Selection.Elements = elementSet;

                        doc.Regenerate();
                        uiApp.ActiveUIDocument.RefreshActiveView();

                        // Committed only after both selection writes and refreshes are done.
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// 通过模拟鼠标和键盘并调用COM组件，以达到刷新选择集的效果
        /// </summary>
        /// <param name="instanceIdParams"></param>
        /// <param name="uiApp"></param>
        public void RefreshSelectionByImitateMouse(IList<ModelInstance> instanceIdParams, UIApplication uiApp)
        {
            // Projects each instance to its ModelId and reuses the string overload; a null list
            // throws at the foreach here instead of being ignored.
            IList<string> modelIdList = new List<string>();

            foreach (var item in instanceIdParams)
            {
                modelIdList.Add(item.ModelId);
            }

            RefreshSelectionByImitateMouse(modelIdList,uiApp); 
        }

        /// <summary>
        /// 这个方法推测需要有个约束，就是必须选择了一个根节点的构件
        /// </summary>
        /// <param name="uiApp"></param>
        /// <returns></returns>
        public ObservableCollection<ModelInstance> GetSelectedInstancesBySelection(UIApplication uiApp)
        {
            // Unlike the refresh method, this does not check for a missing active UI document.
            var doc = uiApp.ActiveUIDocument.Document;
            // TickCount gives each call its own transaction name.
            var changename = System.Environment.TickCount;
            var instances = new ObservableCollection<ModelInstance>();
            using (var transaction = doc.BeginTransaction(changename.ToString(), true))
            {
                var workspace = ServiceLocator.Current.GetInstance<IRevitInstanceFinder>().GetRevitInstance(doc).GetWorkspace();
                var modelElements = doc.GetRootElements();
                var selectedElements = uiApp.ActiveUIDocument.Selection.Elements;

                foreach (var selectedElement in selectedElements)
                {
                    // Whether this parameter is present decides the branch: components carry it,
                    // category elements do not.
                    String selectedElementId = selectedElement.GetStringValueFromParameter(AppRes.REV_PARAMETER_NAME_GCL_ELEMENT_ID);
                    if (selectedElementId != null)
                    {
                        #region 如果选中的是构件
                        try
                        {
                            var selectedInstanceId = selectedElement.GetStringValueFromParameter(AppRes.REV_PARAMETER_NAME_GCL_INSTANCE_ID);
                            // A component element without an instance-id parameter is skipped.
                            if (selectedInstanceId == null) continue;
                            ModelInstance modelInstance = workspace.InstanceMap.GetInstance(selectedInstanceId);
                            // GetInstance may return null here; such entries are skipped so the
                            // later x.SyncId dedupe never meets a null.
                            if (modelInstance.IsNotNull())
                            {
                                instances.Add(modelInstance);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex.Message);
                        }
                        #endregion
                    }
                    else
                    {
                        #region 如果选中的是类别，遍历拿到下面所有的构建id，然后把这个构件通过关系连接起来
                        try
                        {
                            // The category is found from the element's integer category-id
                            // parameter; an unknown id gives null and the element contributes
                            // nothing.
                            var modelCategory = ComponentManager.CategoryManager.FindCategory(selectedElement.GetIntValueFromParameter(AppRes.REV_PARAMETER_NAME_GCL_CATEGORY_ID));
                            if (modelCategory != null) 
                            {
                                // Walks from the selected category up to the root through Parent.
                                // For category C under B under root A, one entry is added for each
                                // of C, B and A.
                                while (modelCategory != null)
                                {
                                    var tempModelCategory = modelCategory;

                                    var tempModelInstance = workspace.InstanceMap.GetInstance(tempModelCategory.SyncId);
                                    if (tempModelInstance.IsNotNull())
                                    {
                                        instances.Add(tempModelInstance);
                                    }
                                    else
                                    {
                                        Logger.Error("TempModelInstance is null.");
                                    }
                                    {
                                        var tempModelInstance1 = workspace.InstanceMap.GetInstance(tempModelCategory.SyncId);

                                        // With no stored instance for this category, a placeholder
                                        // is built from the category's SyncId, name and id, typed
                                        // ProfessionalSection, with the cached user as creator. It
                                        // is only added to the returned list.
                                        if (tempModelInstance1.IsNull())
                                        {
                                            var tempModelInstance2 = new ModelInstance();
                                            tempModelInstance2.SyncId = tempModelCategory.SyncId;
                                            tempModelInstance2.Name = tempModelCategory.CategoryName;
                                            tempModelInstance2.ComponentId = "";
                                            tempModelInstance2.ComponentType = ComponentType.ProfessionalSection;
                                            //也许为空，但是为了这个功能，所以直接赋值
                                            tempModelInstance2.CategoryId = tempModelCategory.Id;
                                            tempModelInstance2.Annotation = tempModelCategory.CategoryName;
                                            tempModelInstance2.Creater = UserManager.UserInCache.Id;
                                            tempModelInstance2.LevelType = LevelType.SUB_ITEM;
                                            instances.Add(tempModelInstance2);
                                        }

                                       
                                        // The loop ends when a category has no parent.
                                        modelCategory = tempModelCategory.Parent; //转向父节点
                                    }
                                }
                            }
                        }
                        catch  (Exception ex)
                        {
                            Logger.Error(ex.Message);
                        }
                        #endregion
                    }
                }


                int selectedInstanceCount;
                // Selecting two children of the same category adds that shared parent twice, so
                // duplicates by SyncId are removed here.
                if ((selectedInstanceCount = instances.Count) > 0)
                {
                    //遍历重复的取第一个，因为执行修改它无效，所以需要重新小循环一次
                    var instancesSet = instances.Select(x => x.SyncId).Distinct().ToList();
                    foreach (string guid in instancesSet)
                    {
                        var instanceArray = instances.Where(x => x.SyncId == guid);

                        // ToList snapshots the duplicates before removal, because removing from
                        // the collection while the lazy Where query reads it would throw.
                        foreach (var instance in instanceArray.Skip(1).ToList())
                        {
                            instances.Remove(instance);
                        }
                    }
                }
            }
            // Returned after the transaction scope has closed; the method changes nothing in the
            // document itself.
            return instances;
        }


        /// <summary>
        /// Same walk over the current selection, but it collects id strings and does not
        /// de-duplicate. There is no try/catch here, so a failing lookup propagates to the caller.
        /// </summary>
        public ObservableCollection<String> GetSelectedInstanceIdsBySelection(UIApplication uiApp)
        {
            var doc = uiApp.ActiveUIDocument.Document;
            var instanceIds = new ObservableCollection<String>();
            var changename = System.Environment.TickCount;
            using (var transaction = doc.BeginTransaction(changename.ToString(), true))
            {

                var workspace = ServiceLocator.Current.GetInstance<IRevitInstanceFinder>().GetRevitInstance(doc).GetWorkspace();
                var selectElementIds = ElementIDHelper.GetComponentIdList(uiApp.ActiveUIDocument.Document);
                var modelElements = doc.GetRootElements();
                var selectedElements = uiApp.ActiveUIDocument.Selection.Elements;

                foreach (var selectedElement in selectedElements)
                {
                    String selectedElementId = selectedElement.GetStringValueFromParameter(AppRes.REV_PARAMETER_NAME_GCL_ELEMENT_ID);
                    if (selectedElementId != null)
                    {
                        #region 如果选中的是构件

                        var selectedInstanceId = selectedElement.GetStringValueFromParameter(AppRes.REV_PARAMETER_NAME_GCL_INSTANCE_ID);
                        // Added as read, so a component without an instance-id parameter puts a
                        // null into the list.
                        instanceIds.Add(selectedInstanceId);
                        #endregion
                    }
                    else
                    {
                        #region 如果选中的是类别，遍历拿到下面所有的构建id，然后把这个构件通过关系连接起来
                        var modelCategory = ComponentManager.CategoryManager.FindCategory(selectedElement.GetIntValueFromParameter(AppRes.REV_PARAMETER_NAME_GCL_CATEGORY_ID));
                        if (modelCategory != null)
                        {
                            while (modelCategory != null)
                            {
                                var tempModelCategory = modelCategory;

                                var tempModelInstance = workspace.InstanceMap.GetInstance(tempModelCategory.SyncId);
                                if (tempModelInstance.IsNotNull())
                                {
                                    // For categories the instance's ModelId is added, whereas
                                    // components above add their instance-id parameter value.
                                    instanceIds.Add(tempModelInstance.ModelId);
                                }
                                else
                                {
                                    Logger.Error("TempModelInstance is null.");
                                }
                                {
                                    var tempModelInstance1 = workspace.InstanceMap.GetInstance(tempModelCategory.SyncId);

                                    if (tempModelInstance1.IsNull())
                                    {
                                        var tempModelInstance2 = new ModelInstance();
                                        tempModelInstance2.SyncId = tempModelCategory.SyncId;
                                        tempModelInstance2.Name = tempModelCategory.CategoryName;
                                        // Only ModelId reaches the result, so each category level
                                        // without a stored instance adds an empty id; the other
                                        // fields set here are discarded.
                                        tempModelInstance2.ModelId = "";
                                        tempModelInstance2.ComponentType = ComponentType.Folder;
                                        tempModelInstance2.CategoryId = tempModelCategory.Id;
                                        tempModelInstance2.Annotation = tempModelCategory.CategoryName;
                                        tempModelInstance2.Creater = UserManager.UserInCache.Id;
                                        tempModelInstance2.LevelType = LevelType.SUB_ITEM;
                                        instanceIds.Add(tempModelInstance2.ModelId);
                                    }

                                    // Moves to the parent category, ending the walk at the root.
                                    modelCategory = tempModelCategory.Parent; //转向父节点
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            return instanceIds;
        }
    }
}
