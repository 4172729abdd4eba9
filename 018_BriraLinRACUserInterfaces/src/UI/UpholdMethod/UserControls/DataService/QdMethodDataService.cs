/*
 * Serves "Qd" method templates, with their Qd items, De items and features, to the method-editing
 * view models, and edits, copies, imports and restores them. Every call goes through
 * CurrentMethodTemplateMgr, which picks the built-in manager or the user manager from the _isProj
 * flag; Initilize sets that flag, so it must run before the other calls can see user templates.
 * GetTreeWithItems hangs filtered template view models on the component tree, and GetMethodItems
 * flattens one template into rows. Copying and importing give each copied Qd item a new id from
 * GetNextMethodItemId, point its De items and features at that id, and record the id in the
 * template's Ids list.
 */
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService
{

    #region Using Directives

    using BriraLin.RAC.Core.Core.CalDbManager;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
    using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodFeature;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
    using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
    using BriraLin.RAC.Core.Core.IO;
    using Microsoft.Practices.Prism;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using System.IO;
    #endregion

    /// <summary>
    /// 清单计价项模板数据服务类
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class QdMethodDataService : MethodDataServiceBase<QdComponentTreeNode, QdTemplateViewModel>
    {
        #region Properties

        /// <summary>
        /// These properties are set by MEF through [Import] after the constructor has run, so they
        /// are not yet set inside the constructor. The class is exported as Shared, so all
        /// importers get one instance.
        /// </summary>
        [Import]
        public override IProjectDataService ProjectDataService { get; set; }

        [Import]
        public override IComponentGroupManager GroupManager { get; set; }

        [Import]
        public override ICalDataService CalDataService { get; set; }

        [Import]
        public override ImportMethodService ImportMethodService { get; set; }

        [Import]
        public override ExportMethodService ExportMethodService { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// MEF calls this constructor and passes in the database manager and the Revit model
        /// manager, which are handed to the base class.
        /// </summary>
        [ImportingConstructor]
        public QdMethodDataService(ICalDbDataManager calDbDataManager, IRevitModelManager revitModelMgr)
            : base(calDbDataManager, revitModelMgr)
        {
        }

        #endregion Ctor
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Initilize()
        {
            base.Initilize();
            // If the user manager already holds at least one Qd template, _isProj becomes true and
            // CurrentMethodTemplateMgr switches to the user manager from then on.
            this._isProj = this._userMethodTemplateMgr.GetAllQdMethodTemplates().Any();//判断是否存在项目方法库
        }
        /// <summary>
        /// 当前构件目录下的方法模板管理类
        /// </summary>
        public override BriraLin.RAC.Core.Core.MethodOfWorkManager.IMethodTemplateManager CurrentMethodTemplateMgr
        {
            get
            {
                // Until Initilize has run, _isProj keeps its default of false, so the built-in
                // _methodTemplateMgr is returned.
                if (!this._isProj)
                {
                    return this._methodTemplateMgr;
                }
                else
                {
                    return this._userMethodTemplateMgr;
                }
            }
        }

        /// <summary>
        /// 获取模型树
        /// </summary>
        /// <returns></returns>
        public override IList<QdComponentTreeNode> GetTreeWithItems()
        {
            // The tree has three levels: top nodes, then root nodes, then optional second-level
            // child nodes. Templates are attached to the deepest level only.
            var trees = this.GetTree();

            foreach (var topNode in trees)//工程实体、措施项目
            {
                foreach (QdComponentTreeNode rootNode in topNode.Children)//建筑、装修
                {
                    // A root node with no children is tied to its component directly, so its
                    // templates are looked up by component type alone: the empty string selects
                    // the type-only overload.
                    if (rootNode.Children.Count == 0)//跟构件直接挂钩的节点
                    {
                        rootNode.NodeToItems = this.GetNodeToItems(rootNode.ComponentTypeId, string.Empty);
                    }
                    else
                    {
                        foreach (QdComponentTreeNode childNode in rootNode.Children)//第二次分类，如：墙、平面
                        {
                            // Child nodes use the parent's ComponentTypeId, with their own
                            // NodeName as the prop type name that narrows the lookup.
                            childNode.NodeToItems = this.GetNodeToItems(rootNode.ComponentTypeId, childNode.NodeName);
                        }
                    }
                }
            }

            return trees;
        }

        protected override ObservableCollection<QdTemplateViewModel> GetNodeToItems(ComponentType typeId, string propTypeName)
        {
            ObservableCollection<QdTemplateViewModel> results = new ObservableCollection<QdTemplateViewModel>();
            // A null or empty propTypeName selects the overload that returns every template of the
            // component type, whatever its prop type.
            IList<QdMethodTemplate> list = string.IsNullOrEmpty(propTypeName) ? this.CurrentMethodTemplateMgr.GetQdMethodTemplate(typeId) : this.CurrentMethodTemplateMgr.GetQdMethodTemplate(typeId, propTypeName);
            // A null or empty list leaves the result as an empty collection instead of null, so
            // callers can bind to it directly.
            if (list != null && list.Count > 0)
            {
                QdTemplateViewModel templateViewModel;
                // Only templates whose IsParam matches the current mode are shown. In parameter
                // mode only IsParam == true templates appear, and in any other mode only IsParam
                // == false ones.
                bool isParam = this.MethodMode == MethodMode.MethodMode_Parameter;
                foreach (var template in list.Where(t => t.IsParam == isParam))
                {
                    templateViewModel = new QdTemplateViewModel(template);
                    results.Add(templateViewModel);
                }
            }
            return results;
        }

        public override ObservableCollection<MethodItemBaseViewModel> GetMethodItems(ComponentType typeId, string methodTemplateName)
        {
            ObservableCollection<MethodItemBaseViewModel> results = new ObservableCollection<MethodItemBaseViewModel>();
            // Every template of the type whose Name equals methodTemplateName by exact,
            // case-sensitive comparison contributes rows. Two same-named templates, which
            // IsSatisfyNameRule still permits, both add their items.
            foreach (var tmplate in CurrentMethodTemplateMgr.GetQdMethodTemplate(typeId))
            {
                if(!string.Equals(tmplate.Name,methodTemplateName))
                {
                    continue;
                }
                foreach (int id in tmplate.Ids)
                {
                    // An id with no Qd item in the manager is skipped together with its De items,
                    // so broken ids make no rows.
                    QdMethodQdItem item = CurrentMethodTemplateMgr.GetQdMethodQdItem(id);//清单项
                    if (item != null)
                    {
                        MethodItemBaseViewModel itemViewModel = new QdMethodQdItemViewModel(item);
                        results.Add(itemViewModel);
                        IList<QdMethodDeItem> deItems = CurrentMethodTemplateMgr.GetQdMethodDeItem(id);//定额
                        // The result is one flat list: each Qd item is followed by its De items
                        // sorted by ShowedNumber. For example, Ids [7, 9] give Q7, its De rows,
                        // then Q9 and its De rows.
                        var itemsLambda = deItems.Select(de => new QdMethodDeItemViewModel(de)).OrderBy(t => t.ShowedNumber);
                        foreach (var deItem in itemsLambda)
                        {
                            results.Add(deItem);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// 获取清单项计价规则
        /// </summary>
        /// <param name="methodItemId"></param>
        /// <returns></returns>
        public ObservableCollection<MethodFeatureViewModel> GetQdMethodFeatures(int methodItemId)
        {
            ObservableCollection<MethodFeatureViewModel> results = new ObservableCollection<MethodFeatureViewModel>();
            // Each feature of the item is wrapped in a view model in the order the manager returns
            // it; nothing is sorted here.
            var features = CurrentMethodTemplateMgr.GetQdMethodFeature(methodItemId);
            foreach(var feature in features)
            {
                MethodFeatureViewModel featureViewModel = new MethodFeatureViewModel(feature);
                results.Add(featureViewModel);
            }
            return results;
        }

        #region 操作方法模板的增删

        /// <summary>
        /// 添加清单项方法模板
        /// </summary>
        /// <param name="addedMethodTemplate"></param>
        public void AddQdMethodTemplate(QdMethodTemplate addedMethodTemplate)
        {
            this.CurrentMethodTemplateMgr.AddQdMethodTemplate(addedMethodTemplate);
        }

        /// <summary>
        /// 删除方法模板
        /// </summary>
        /// <param name="qdMethodTemplate"></param>
        public void DeleteQdMethodTemplate(QdMethodTemplate qdMethodTemplate)
        {
            // The template is removed first, and then the De items and features of each id in its
            // Ids are removed. The Qd items themselves are not removed by this method.
            this.CurrentMethodTemplateMgr.RemoveQdMethodTemplate(qdMethodTemplate);
            foreach (var item in qdMethodTemplate.Ids)
            {
                this.DeleteAllQdMethodDeItem(item);
                this.DeleteAllMethodFeature(item);
            }
        }

        /// <summary>
        /// 复制清单项方法模板
        /// </summary>
        /// <param name="qdMethodTemplate"></param>
        public QdTemplateViewModel DuplicateMethodTemplate(QdMethodTemplate qdMethodTemplate, int number)
        {
            // A null source returns null and adds nothing to the manager.
            if (qdMethodTemplate != null)
            {
                // Ids is replaced with an empty list, so the copy's items come only from the loop
                // below, which appends one fresh id per source item.
                var tempTemplate = new QdMethodTemplate(qdMethodTemplate);
                tempTemplate.Ids = new List<int>();//清除id
                // The new name is built from a resource format string with the source name and the
                // caller's number, so repeated copies can get different names.
                tempTemplate.Name = string.Format(RAC.UserInterfaces.Properties.Resources.QdMethodDataService_DuplicateMethodTemplateM, qdMethodTemplate.Name, number);
                QdTemplateViewModel templateViewModel = new QdTemplateViewModel(tempTemplate);
                // The copy is registered before its items are tied. Each tie then appends the new
                // item id to this same tempTemplate.Ids list.
                this.AddQdMethodTemplate(tempTemplate);
                foreach (var itemId in qdMethodTemplate.Ids)
                {
                    this.TieQdMethodItemAndQdMethodTemplate(itemId, tempTemplate);
                }
                return templateViewModel;
            }
            return null;
        }

        /// <summary>
        /// Deep-copies one Qd item, with its De items and features, under a new method item id, and
        /// appends that id to the target template.
        /// </summary>
        private void TieQdMethodItemAndQdMethodTemplate(int sourceItemId, QdMethodTemplate targetTemplate)
        {
            QdMethodQdItem qdItm = CurrentMethodTemplateMgr.GetQdMethodQdItem(sourceItemId);
            IList<QdMethodDeItem> deItems = CurrentMethodTemplateMgr.GetQdMethodDeItem(sourceItemId);
            IList<QdMethodFeature> features = CurrentMethodTemplateMgr.GetQdMethodFeature(sourceItemId);

            QdMethodQdItem tempQdItm = new QdMethodQdItem(qdItm);
            // The copy gets a new id from the manager, so it doesn't collide with the source item.
            // The De items and features below are re-pointed to this id so that GetQdMethodDeItem
            // and GetQdMethodFeature find them for the copy.
            tempQdItm.MethodItemId = CurrentMethodTemplateMgr.GetNextMethodItemId(true);
            CurrentMethodTemplateMgr.AddQdMethodQdItem(tempQdItm);
            targetTemplate.Ids.Add(tempQdItm.MethodItemId);

            foreach (var deItem in deItems)
            {
                QdMethodDeItem tempDeItm = new QdMethodDeItem(deItem);
                tempDeItm.MethodItemId = tempQdItm.MethodItemId;
                CurrentMethodTemplateMgr.AddQdMethodDeItem(tempDeItm);
            }

            foreach (var feature in features)
            {
                QdMethodFeature tempFeature = new QdMethodFeature(feature);
                tempFeature.MethodItemId = tempQdItm.MethodItemId;
                CurrentMethodTemplateMgr.AddQdMethodFeature(tempFeature);
            }
        }

        #endregion 操作方法模板的增删

        #region 操作方法项的增删

        /// <summary>
        /// 添加清单项
        /// </summary>
        /// <param name="addedMethodItem"></param>
        public void AddQdMethodQdItem(QdMethodQdItem addedMethodItem)
        {
            this.CurrentMethodTemplateMgr.AddQdMethodQdItem(addedMethodItem);
        }

        /// <summary>
        /// 添加定额项
        /// </summary>
        /// <param name="addedMethodItem"></param>
        public void AddQdMethodDeItem(QdMethodDeItem addedMethodItem)
        {
            this.CurrentMethodTemplateMgr.AddQdMethodDeItem(addedMethodItem);
        }

        /// <summary>
        /// 删除清单项
        /// </summary>
        /// <param name="deleteMethodItem"></param>
        public void DeleteQdMethodQdItem(QdMethodQdItem deleteMethodItem)
        {
            this.CurrentMethodTemplateMgr.RemoveQdMethodQdItem(deleteMethodItem);
        }

        /// <summary>
        /// 删除定额项
        /// </summary>
        /// <param name="deleteMethodItem"></param>
        public void DeleteQdMethodDeItem(QdMethodDeItemViewModel deleteMethodItem)
        {
            this.CurrentMethodTemplateMgr.RemoveQdMethodDeItem(deleteMethodItem.QdMethodDeItem);
        }

        /// <summary>
        /// 删除所有定额项
        /// </summary>
        /// <param name="methodItemId"></param>
        public void DeleteAllQdMethodDeItem(int methodItemId)
        {
            // Every De item registered under the id is removed; the Qd item and its features are
            // left alone.
            IList<QdMethodDeItem> deItems = this.CurrentMethodTemplateMgr.GetQdMethodDeItem(methodItemId);
            foreach (QdMethodDeItem deItem in deItems)
            {
                this.CurrentMethodTemplateMgr.RemoveQdMethodDeItem(deItem);
            }
        }

        #endregion 操作方法项的增删

        #region 操作方法特征的增删

        /// <summary>
        /// 添加方法特征
        /// </summary>
        /// <param name="methodFeature"></param>
        public void AddQdMethodFeature(QdMethodFeature methodFeature)
        {
            this.CurrentMethodTemplateMgr.AddQdMethodFeature(methodFeature);
        }

        /// <summary>
        /// 删除清单项所有计价规则
        /// </summary>
        /// <param name="methodItemId"></param>
        public void DeleteAllMethodFeature(int methodItemId)
        {
            // Features are deleted one at a time through DeleteMethodFeature, so FeatureIdReorder
            // runs after each removal.
            ObservableCollection<MethodFeatureViewModel> featureViewModels = this.GetQdMethodFeatures(methodItemId);
            
            foreach (MethodFeatureViewModel featureViewModel in featureViewModels)
            {
                this.DeleteMethodFeature(featureViewModel.QdMethodFeature);
            }
        }

        /// <summary>
        /// 删除方法特征
        /// </summary>
        /// <param name="methodFeature"></param>
        public void DeleteMethodFeature(QdMethodFeature methodFeature)
        {
            this.CurrentMethodTemplateMgr.RemoveQdMethodFeature(methodFeature);
            // After a removal, the remaining features of the same item are renumbered so their Ids
            // stay close to a 1-based sequence.
            FeatureIdReorder(methodFeature.MethodItemId);//重排序
        }

        /// <summary>
        /// Sorts the item's features by Id and adjusts them in place. If the lowest Id is 1, each
        /// Id more than one above the one before it is pulled down: [1,3,4] becomes [1,2,3].
        /// Otherwise every Id drops by one: [2,3] becomes [1,2], which is the case after deleting
        /// Id 1.
        /// </summary>
        private void FeatureIdReorder(int methodItemId)
        {
            var features = this.CurrentMethodTemplateMgr.GetQdMethodFeature(methodItemId);
            var sortedFeatures = features.OrderBy(a => a.Id).ToList();
            if(sortedFeatures.Count == 0)
            {
                return;
            }
            if(sortedFeatures.First().Id == 1)
            {
                for (int i = 0; i < sortedFeatures.Count - 1; i++)
                {
                    if(sortedFeatures[i+1].Id - sortedFeatures[i].Id > 1)
                    {
                        sortedFeatures[i + 1].Id = sortedFeatures[i].Id + 1;
                    }
                }
            }
            else
            {
                foreach (var f in sortedFeatures)
                {
                    f.Id -= 1;
                }
            }
        }
        #endregion 操作方法特征的增删

        #region 方法模板的导入(包括项目级和单构件级)

        /// <summary>
        /// 导入所有构件方法
        /// </summary>
        /// <param name="dbName">数据库名称</param>
        /// <param name="isCoverOld">是否覆盖旧数据</param>
        public override void ImportAllNodesMethod(string dbName, bool isCoverOld)
        {
            // Loads the source database into ImportMethodService, then reads its four lists. Items
            // are later matched to templates by their MethodItemId values in that source.
            this.ImportMethodService.LoadDbData(dbName, true);
            var methodTemplates = this.ImportMethodService.QdMethodTemplates;
            var methodQdItems = this.ImportMethodService.QdMethodQdItems;
            var methodDeItems = this.ImportMethodService.QdMethodDeItems;
            var qdMethodFeatures = this.ImportMethodService.QdMethodFeatures;
            
            {
                var currentMethodTemplateMgr = CurrentMethodTemplateMgr.GetAllQdMethodTemplates();
                foreach (QdMethodTemplate template in methodTemplates)
                {
                    // An existing template counts as the same when both Name and ComponentName
                    // match; PropType is not compared here, unlike in ImportCurrentNodeMethod.
                    var qdTemplate = currentMethodTemplateMgr.FirstOrDefault(t => t.Name.Equals(template.Name) && t.ComponentName.Equals(template.ComponentName));
                    if (qdTemplate != null)
                    {
                        // When a match exists and isCoverOld is false, the imported template is
                        // skipped and the existing one is kept unchanged.
                        if (isCoverOld)
                        {
                            // Overwriting deletes the existing template with its De items and
                            // features, then imports the new one with freshly assigned item ids.
                            DeleteQdMethodTemplate(qdTemplate);
                            this.ImportMethodDataAfterClear(template, methodQdItems, methodDeItems, qdMethodFeatures);
                        }
                    }
                    else
                    {
                        this.ImportMethodDataAfterClear(template, methodQdItems, methodDeItems, qdMethodFeatures);
                    }
                }
            }
        }

        /// <summary>
        /// 导入当前构件方法
        /// </summary>
        /// <param name="dbName">数据库名称</param>
        /// <param name="currentComponent">当前构件</param>
        /// <param name="sxlx">属性类型</param>
        /// <param name="isCoverOld">是否覆盖旧数据</param>
        public override void ImportCurrentNodeMethod(string dbName, ComponentType currentComponent, string sxlx,bool isCoverOld)
        {
            // The component's Name is used because imported templates identify their component by
            // ComponentName, not by ComponentType.
            var currentComponentName = this.GroupManager.GetComponent(currentComponent).Name;
            this.ImportMethodService.LoadDbData(dbName, true);
            var methodTemplates = this.ImportMethodService.QdMethodTemplates;
            var methodQdItems = this.ImportMethodService.QdMethodQdItems;
            var methodDeItems = this.ImportMethodService.QdMethodDeItems;
            var qdMethodFeatures = this.ImportMethodService.QdMethodFeatures;

            var currentMethodTemplateMgr = CurrentMethodTemplateMgr.GetAllQdMethodTemplates();
            foreach (QdMethodTemplate newQdTemplate in methodTemplates)
            {
                // Only imported templates for this component whose PropType equals sxlx are
                // considered; all others in the source database are ignored.
                if(newQdTemplate.ComponentName.Equals(currentComponentName)&& newQdTemplate.PropType.Equals(sxlx))
                {
                    // Here a template counts as the same only if ComponentName, PropType and Name
                    // all match.
                    var qdTemplate = currentMethodTemplateMgr.FirstOrDefault(template => template.ComponentName.Equals(currentComponentName) && template.PropType.Equals(sxlx)&&template.Name.Equals(newQdTemplate.Name));
                    if (qdTemplate != null)
                    {
                        if (isCoverOld)
                        {
                            DeleteQdMethodTemplate(qdTemplate);
                            this.ImportMethodDataAfterClear(newQdTemplate, methodQdItems, methodDeItems, qdMethodFeatures);
                        }
                    }
                    else
                    {
                        this.ImportMethodDataAfterClear(newQdTemplate, methodQdItems, methodDeItems, qdMethodFeatures);
                    }
                }
            }
        }

        #endregion 方法模板的导入(包括项目级和单构件级)

        #region 导出方法模板

        /// <summary>
        /// 清空后导入
        /// </summary>
        /// <param name="path"></param>
        public override void ClearAndImportAllNodes(string path)
        {
            // Replaces everything: the current manager is cleared, then the whole database at path
            // is loaded into it.
            if (CurrentMethodTemplateMgr != null)
            {
                CurrentMethodTemplateMgr.Clear(true);
                this.ImportMethodService.LoadDbDataAfterClear(path,CurrentMethodTemplateMgr, true);
            }
        }

        /// <summary>
        /// 恢复
        /// </summary>
        public override void Recover()
        {
            if(CurrentMethodTemplateMgr != null)
            {
                CurrentMethodTemplateMgr.Clear(true);
                CalDbData calDb = CalDbDataManager.GetActiveDbData(false);
                // The restore source is named after the active database. For a database named A
                // the file is Method\MethodConfig_A.db under RulesFolder.
                string dbPath = System.IO.Path.Combine(RAC.Core.CoreSetting.RulesFolder, "Method",string.Format("MethodConfig_{0}.db",calDb.DbName));
                this.ImportMethodService.LoadDbDataAfterClear(dbPath, CurrentMethodTemplateMgr, true);
            }
        }

        /// <summary>
        /// 从自定义文件夹下向Revit模型管理中复制
        /// </summary>
        public override void CopyFromUserToRevitModel()
        {
            // Always targets _userMethodTemplateMgr, whatever _isProj is, and reloads it from the
            // same file name under UserFolder instead of RulesFolder. _isProj is not recomputed
            // here.
            _userMethodTemplateMgr.Clear(true);
            CalDbData calDb = CalDbDataManager.GetActiveDbData(false);
            string dbPath = System.IO.Path.Combine(RAC.Core.CoreSetting.UserFolder, "Method", string.Format("MethodConfig_{0}.db", calDb.DbName));
            this.ImportMethodService.LoadDbDataAfterClear(dbPath, _userMethodTemplateMgr, true);
        }
        #endregion 导出方法模板

        #region Private Methods
        /// <summary>
        /// 创建一个新的方法模板
        /// </summary>
        /// <param name="template"></param>
        /// <param name="methodQdItems"></param>
        /// <param name="methodDeItems"></param>
        /// <param name="qdMethodFeatures"></param>
        private void ImportMethodDataAfterClear(QdMethodTemplate template, IList<QdMethodQdItem> methodQdItems, IList<QdMethodDeItem> methodDeItems, IList<QdMethodFeature> qdMethodFeatures)
        {
            // Copies each imported item under a new id. For template Ids [10, 11] where only 10
            // has a Qd item, 11 is skipped; 10 becomes N from GetNextMethodItemId, and the De
            // items and features with MethodItemId 10 are copied with N. The template ends with
            // Ids [N].
            List<int> methodItemIds = new List<int>();
            foreach (int id in template.Ids)
            {
                QdMethodQdItem item = methodQdItems.FirstOrDefault(i => i.MethodItemId == id);
                if (item == null) continue;
                QdMethodQdItem qdItem = new QdMethodQdItem(item);
                qdItem.MethodItemId = CurrentMethodTemplateMgr.GetNextMethodItemId(true);
                this.AddQdMethodQdItem(qdItem);
                methodItemIds.Add(qdItem.MethodItemId);
                // Every imported De item is scanned for each id, so the work grows with (items in
                // template) × (all imported De items).
                foreach (QdMethodDeItem deItem in methodDeItems)
                {
                    if (deItem.MethodItemId == id)
                    {
                        QdMethodDeItem tempQdDeItem = new QdMethodDeItem(deItem);
                        tempQdDeItem.MethodItemId = qdItem.MethodItemId;
                        this.AddQdMethodDeItem(tempQdDeItem);
                    }
                }
                foreach (QdMethodFeature feature in qdMethodFeatures)
                {
                    if (feature.MethodItemId == id)
                    {
                        QdMethodFeature tempQdMethodFeature = new QdMethodFeature(feature);
                        tempQdMethodFeature.MethodItemId = qdItem.MethodItemId;
                        this.AddQdMethodFeature(tempQdMethodFeature);
                    }
                }
            }
            // The imported template object itself gets the new id list and is added to the
            // manager; it is not copied first.
            template.Ids = methodItemIds;
            CurrentMethodTemplateMgr.AddQdMethodTemplate(template);
        }

        /// <summary>
        /// 新增计划项时，获取新的计划项序号
        /// </summary>
        /// <param name="methodItemId"></param>
        /// <returns></returns>
        public int GetNextQdMethodDeItemNumber(int methodItemId)
        {
            IList<QdMethodDeItem> items = this.CurrentMethodTemplateMgr.GetQdMethodDeItem(methodItemId);
            // Returns one more than the item's current De count: with three De items it returns 4.
            return items.Count + 1;
        }

        public int GetNextMethodFeatureNumber(int methodItemId)
        {
            // Returns one more than the feature count: with two features it returns 3, matching
            // the 1-based Ids that FeatureIdReorder keeps.
            IList<QdMethodFeature> features = this.CurrentMethodTemplateMgr.GetQdMethodFeature(methodItemId);
            return features.Count + 1;
        }

        public string GetActiveQdCalDbName()
        {
            return this.CalDbDataManager.GetActiveDbData(true).DbName;
        }

        public bool IsSatisfyNameRule(string templateName, ComponentType currentComponent, QdMethodTemplate currentTemplate)
        {
            // Counts the templates of this component type whose ComponentName, Name and PropType
            // all equal those of currentTemplate. For example, one match returns true, while two
            // or more show a message box and return false.
            var sameInCurrentComponents = this.CurrentMethodTemplateMgr.GetQdMethodTemplate(currentComponent).Where(template => template.ComponentName.Equals(currentTemplate.ComponentName)
                                                                                                                                && template.Name.Equals(currentTemplate.Name)
                                                                                                                                && template.PropType.Equals(currentTemplate.PropType));
            if (sameInCurrentComponents.Count() >= 2)
            {
                MessageBox.Show("同名称的方法模板两个已经足以！", "预算系统");
                return false;
            }
            return true;
        }

        public void QdNumberTextChangedHandle(string qdBianHaoText, QdMethodQdItemViewModel selectedItem, QdTemplateViewModel selectedTemplate)
        {
            // Looks up the Qd chapter item by the typed number text. A number that is not found,
            // or an item that is not an ItemQd, makes the method return without changes.
            CalDbData calDb = CalDbDataManager.GetActiveDbData(true);
            ItemQd itemQd = calDb.GetChapterItemManager(BriraLin.RAC.Core.Core.MethodOfWorkManager.ChapterItemType.Qd).GetItem(qdBianHaoText) as ItemQd;
            if (itemQd == null)
            {
                return;
            }
            // Only the No answer changes anything. Yes or Cancel return without touching the item.
            MessageBoxResult mbr = MessageBox.Show("选择以新的方式进行替换清单项中的现有清单项\n\n选择“是”意味着仅替换清单项名称和单位这两个字段。\n选择“否”的话即替换清单项的所有内容。", "预算系统", MessageBoxButton.YesNoCancel);
            if (mbr == MessageBoxResult.No)
            {
                // The old Qd item is removed, its id is taken out of the template's Ids, and its
                // features are deleted before the new item is built.
                DeleteQdMethodQdItem(selectedItem.QdMethodQdItem);
                selectedTemplate.Ids.Remove(selectedItem.MethodItemId);
                DeleteAllMethodFeature(selectedItem.MethodItemId);
                // The new item gets a fresh id and takes its number, unit, IsCs and name from the
                // chapter item. It keeps the old template name and related component, and starts
                // with an empty Expression.
                QdMethodQdItem tempItem = new QdMethodQdItem
                {
                    MethodItemId = CurrentMethodTemplateMgr.GetNextMethodItemId(true),
                    NumberText = itemQd.NumberText,
                    Unit = itemQd.Unit,
                    IsCs = itemQd.IsCs,
                    MethodName = selectedItem.MethodTemplateName,
                    Name = itemQd.Name,
                    RelatedComponent = selectedItem.RelatedComponent,
                    Expression = string.Empty
                };
                AddQdMethodQdItem(tempItem);
                selectedTemplate.Ids.Add(tempItem.MethodItemId);
                // Every feature of the chapter item is copied onto the new item, keeping its Id
                // and marked IsOut = true.
                foreach (var feature in itemQd.Features.Values)
                {
                    QdMethodFeature methodFeature = new QdMethodFeature
                    {
                        Feature = feature.Feature,
                        FeatureId = feature.FeatureId,
                        Id = feature.Id,
                        MethodItemId = tempItem.MethodItemId,
                        Variable = feature.FeatureVariable.Variable,
                        MergeCondition = feature.MergeCondition,
                        IsOut = true
                    };
                    AddQdMethodFeature(methodFeature);
                }
            }
        }

        public void DeNumberTextChangedHandle(string deBianHaoText, QdMethodDeItemViewModel selectedItem)
        {
            // An unknown De number leaves the selected item as it is.
            CalDbData calDb = CalDbDataManager.GetActiveDbData(false);
            var itemDe = calDb.GetChapterItemManager(BriraLin.RAC.Core.Core.MethodOfWorkManager.ChapterItemType.De).GetItem(deBianHaoText);
            if (itemDe != null)
            {
                // The old De item is removed and a new one is added with the same Id and
                // MethodItemId, so it stays under the same Qd item. Its name, unit, number and
                // IsCs come from the chapter item.
                DeleteQdMethodDeItem(selectedItem);
                QdMethodDeItem tempItem = new QdMethodDeItem
                {
                    IsCs = itemDe.IsCs,
                    Id = selectedItem.Id,
                    Unit = itemDe.Unit,
                    Name = itemDe.Name,
                    NumberText = itemDe.NumberText,
                    MethodItemId = selectedItem.MethodItemId
                };
                this.AddQdMethodDeItem(tempItem);
            }
        }
        #endregion
       
    }
}
