/*
 * Manages De method templates and their De items for the method maintenance UI, on top of a
 * MEF-composed base service. Every read and write goes through CurrentMethodTemplateMgr. After
 * Initilize, that is the user manager when the user manager already holds De templates, and the
 * base manager otherwise. Templates refer to their items only through a list of integer item ids.
 * Duplicating, importing and converting Qd templates therefore give each new item a fresh id from
 * GetNextMethodItemId and rebuild the template's id list. Import and Qd-to-De conversion share one
 * rule: a matching existing template is skipped unless overwriting is requested, in which case it
 * is removed before the new one is added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.CalDbManager;
using System.Collections.ObjectModel;

using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using System.IO;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.IO;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService
{
    /// <summary>
    /// 定额做法数据操作服务类
    /// </summary>
    /// <remarks>
    ///  定额做法需要动态加载清单做法（保存清单做法到定额做法，因此可能会改变）
    /// </remarks>

    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DeMethodDataService : MethodDataServiceBase<DeComponentTreeNode, DeTemplateViewModel>
    {
        #region private field&property

        /// <summary>
        /// These imports are set by MEF after construction, so they are not available inside the
        /// constructor; the import and node-import methods depend on them.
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

        /// <summary>
        /// Set to true by SaveQdMethodToDe and never reset anywhere in this class.
        /// </summary>
        public bool IsSaveQdToDe { get; set; }

        #endregion
        #region Ctor

        /// <summary>
        /// MEF supplies both arguments through the importing constructor, and they are passed
        /// straight to the base class.
        /// </summary>
        [ImportingConstructor]
        public DeMethodDataService(ICalDbDataManager calDbDataManager, IRevitModelManager revitModelMgr)
            : base(calDbDataManager, revitModelMgr)
        {
        }

        #endregion
        #region Overrides

        public override void Initilize()
        {
            base.Initilize();
            // The user manager is chosen only if it already contains at least one De template; for
            // example, an empty user store leaves _isProj false, so later calls use
            // _methodTemplateMgr.
            _isProj = _userMethodTemplateMgr.GetAllDeMethodTemplates().Any();
        }

        /// <summary>
        /// 根据后台数据库是否被项目打开，判断是否获取定额做法管理器
        /// </summary>
        public override Core.Core.MethodOfWorkManager.IMethodTemplateManager CurrentMethodTemplateMgr
        {
            // Re-evaluated on every access, so a change of _isProj (made only in Initilize here)
            // redirects all later reads and writes.
            get
            {
                if (_isProj)
                {
                    return _userMethodTemplateMgr;
                }
                else
                {
                    return _methodTemplateMgr;
                }
            }
        }

        /// <summary>
        /// Fills only the second and third tree levels. A second-level node with no children gets
        /// templates for its own component type with no property type. Each third-level node gets
        /// templates for its parent's component type, filtered by its own NodeName. Top-level nodes
        /// and any deeper levels get no items.
        /// </summary>
        public override IList<DeComponentTreeNode> GetTreeWithItems()
        {
            var treeNodes = GetTree();

            foreach (var node in treeNodes)
            {
                foreach (DeComponentTreeNode childNode in node.Children)
                {
                    if (childNode.Children.Count == 0)
                    {
                        childNode.NodeToItems = GetNodeToItems(childNode.ComponentTypeId, string.Empty);
                    }
                    else
                    {
                        foreach (DeComponentTreeNode childNode2 in childNode.Children)
                        {
                            // The parent's ComponentTypeId is used because the grandchild stands
                            // for a property type of that component, identified only by its name.
                            childNode2.NodeToItems = GetNodeToItems(childNode.ComponentTypeId,
                                childNode2.NodeName);
                        }
                    }
                }
            }
            return treeNodes;
        }

        protected override ObservableCollection<DeTemplateViewModel> GetNodeToItems(ComponentType typeId, string propTypeName)
        {
            var value = new ObservableCollection<DeTemplateViewModel>();

            // An empty or null property-type name selects the overload without a property type,
            // matching the string.Empty passed for leaf nodes in GetTreeWithItems.
            var templates = string.IsNullOrEmpty(propTypeName) ? CurrentMethodTemplateMgr.GetDeMethodTemplate(typeId) :
                CurrentMethodTemplateMgr.GetDeMethodTemplate(typeId, propTypeName);

            if (templates != null)
            {
                // Only templates whose IsParam matches the current mode are kept: in
                // MethodMode_Parameter only parameter templates, in any other mode only
                // non-parameter ones. A null result from the manager gives an empty collection.
                var newMode = MethodMode == MethodMode.MethodMode_Parameter;
                foreach (var template in templates.Where(t => t.IsParam == newMode))
                {
                    var vm = new DeTemplateViewModel(template);
                    value.Add(vm);
                }
            }

            return value;
        }

        /// <summary>
        /// Collects the items of every template of the component whose name equals
        /// methodTemplateName exactly (ordinal, case-sensitive); if two templates share that name,
        /// their items are concatenated in template order.
        /// </summary>
        public override ObservableCollection<MethodItemBaseViewModel> GetMethodItems(ComponentType typeId, string methodTemplateName)
        {
            var value = new ObservableCollection<MethodItemBaseViewModel>();

            var templates = CurrentMethodTemplateMgr.GetDeMethodTemplate(typeId);

            foreach (var template in templates)
            {
                if (!string.Equals(template.Name, methodTemplateName)) continue;

                foreach (var id in template.Ids)
                {
                    var deMethodItem = CurrentMethodTemplateMgr.GetDeMethodDeItem(id);

                    // Ids that no longer resolve to an item are skipped, so the result can be
                    // shorter than template.Ids.
                    if (deMethodItem == null) continue;
                    var vm = new DeMethodDeItemViewModel(deMethodItem);
                    value.Add(vm);
                }
            }

            return value;
        }

        #endregion
        #region Methods

        #region MethodTemplate

        /// <summary>
        /// 添加定额做法表达式方法
        /// </summary>
        /// <param name="addedMethodTemplate">添加的方法模板</param>
        public void AddDeMethodTemplate(DeTemplateViewModel addedMethodTemplate)
        {
            CurrentMethodTemplateMgr.AddDeMethodTemplate(addedMethodTemplate.DeMethodTemplate);
        }

        /// <summary>
        /// 删除定额做法表达式方法
        /// </summary>
        /// <param name="deMethodTemplate">删除的方法模板</param>
        public void DeleteDeMethodTemplate(DeMethodTemplate deMethodTemplate)
        {
            CurrentMethodTemplateMgr.RemoveDeMethodTemplate(deMethodTemplate);
        }

        /// <summary>
        /// 复制定额做法表达式方法
        /// </summary>
        /// <param name="deMethodTemplate">复制的方法模板</param>
        /// <param name="number">要复制的方法模板的编号,用于生成唯一性名字</param>
        public DeTemplateViewModel DuplicateMethodTemplate(DeMethodTemplate deMethodTemplate, int number)
        {
            if (deMethodTemplate != null)
            {
                // The copy starts with an empty Ids list so it shares no item ids with the source;
                // its name comes from formatting Resource.DuplicateGetName with the source name
                // and the given number.
                var copyMethod = new DeMethodTemplate(deMethodTemplate)
                {
                    Ids = new List<int>(),
                    Name = string.Format(Resource.DuplicateGetName, deMethodTemplate.Name, number)
                };
                

                var copyViewModel = new DeTemplateViewModel(copyMethod);

                // The copy is registered before its items are duplicated; their new ids are then
                // appended to the same copyMethod.Ids list.
                AddDeMethodTemplate(copyViewModel);

                // Each source item is cloned under a new id, so the copy's items are separate
                // entries from the original's.
                foreach (var oldId in deMethodTemplate.Ids)
                {
                    InternalDuplicateMethodItem(oldId, copyMethod);
                }
                return copyViewModel;
            }

            // A null template yields null, and nothing is added.
            return null;
        }

        void InternalDuplicateMethodItem(int id, DeMethodTemplate template)
        {
            var deMethodItem = CurrentMethodTemplateMgr.GetDeMethodDeItem(id);
            // The clone gets the manager's next id before it is stored; the source item keeps its
            // own id.
            var copyItem = new DeMethodDeItem(deMethodItem) { MethodItemId = CurrentMethodTemplateMgr.GetNextMethodItemId(false) };

            CurrentMethodTemplateMgr.AddDeMethodDeItem(copyItem);

            template.Ids.Add(copyItem.MethodItemId);
        }
        #endregion
        #region DeMethodDeItem

        /// <summary>
        /// 添加定额项方法
        /// </summary>
        /// <param name="addedMethodItem">添加的方法项</param>
        public void AddDeMethodDeItem(DeMethodDeItem addedMethodItem)
        {
            CurrentMethodTemplateMgr.AddDeMethodDeItem(addedMethodItem);
        }

        /// <summary>
        /// 删除定额项方法
        /// </summary>
        /// <param name="deleteMethodItem">删除的方法项</param>
        public void DeleteDeMethodDeItem(DeMethodDeItemViewModel deleteMethodItem)
        {
            CurrentMethodTemplateMgr.RemoveDeMethodDeItem(deleteMethodItem.DeMethodDeItem);
        }

        /// <summary>
        /// Draws from the same GetNextMethodItemId(false) sequence that the other methods here use
        /// for new De items.
        /// </summary>
        public int GetNextDeMethodDeItemNumber()
        {
            return CurrentMethodTemplateMgr.GetNextMethodItemId(false);
        }

        /// <summary>
        /// Counts the templates of currentComponent that share ComponentName, Name and PropType
        /// with currentTemplate. A registered template counts itself, so 2 or more means another
        /// template collides. Example: the current template plus one identical one gives 2, which
        /// shows Resource.ProcManager15 and returns false.
        /// </summary>
        public bool IsSatisfyNameRule(string templateName, ComponentType currentComponent,
            DeMethodTemplate currentTemplate)
        {
            var templates = from template in CurrentMethodTemplateMgr.GetDeMethodTemplate(currentComponent)

            where template.ComponentName.Equals(currentTemplate.ComponentName) &&
            template.Name.Equals(currentTemplate.Name) &&
            template.PropType.Equals(currentTemplate.PropType)
            select template;
            if (templates.Count() >= 2)
            {
                MessageBox.Show(Resource.ProcManager15,
                    Resource.Common16);
                return false;
            }

            return true;
        }
        #endregion
        #region 导入导出

        #region 导入整个节点做法

        /// <summary>
        /// 导入整个节点的做法
        /// </summary>
        /// 
        /// <param name="dbName">从xml文件文件名</param>
        /// <param name="isCoverOld">是否覆盖旧做法</param>
        public override void ImportAllNodesMethod(string dbName, bool isCoverOld)
        {
            // Loads the file into ImportMethodService, whose DeMethodTemplates and DeMethodDeItems
            // are read right after.
            ImportMethodService.LoadDbData(dbName, false);

            var tempNewMethodTemplates = ImportMethodService.DeMethodTemplates;
            var newMethodItems = ImportMethodService.DeMethodDeItems;

            var oldUps = this.CurrentMethodTemplateMgr.GetAllDeMethodTemplates();
            foreach (var newDeMehtodTemplate in tempNewMethodTemplates)
            {
                // Existing templates are matched on Name and ComponentName only, not PropType.
                // With isCoverOld false, a match means the imported template is skipped; with
                // true, the existing one is removed first and the imported one is then added with
                // renumbered items.
                var oldUp = oldUps.FirstOrDefault(
                   template => (template.Name.Equals(newDeMehtodTemplate.Name) &&
                            template.ComponentName.Equals(newDeMehtodTemplate.ComponentName)));

                if (oldUp != null)
                {
                    if (isCoverOld)
                    {
                        DeleteDeMethodTemplate(oldUp);
                        AddMethodTemplateAndItems(newDeMehtodTemplate, newMethodItems);
                    }
                }
                else
                {
                    AddMethodTemplateAndItems(newDeMehtodTemplate, newMethodItems);
                }
            }
        }

        #endregion

        #region 导入当前节点做法
        /// <summary>
        /// 导入当前节点做法
        /// </summary>
        /// <param name="dbName">数据库文件路径</param>
        /// <param name="currentComponent">当前节点</param>
        /// <param name="sxlx">属性类型</param>
        /// <param name="isCoverOld">是否覆盖同名做法</param>
        public override void ImportCurrentNodeMethod(string dbName, BriraLin.RAC.Core.DB.Component.Types.ComponentType currentComponent,
            string sxlx, bool isCoverOld)
        {
            // The node is matched by its component's Name, because imported templates carry
            // ComponentName rather than a ComponentType.
            var currentComponentName = GroupManager.GetComponent(currentComponent).Name;
            ImportMethodService.LoadDbData(dbName, false);

            var tempNewMethodTemplates = ImportMethodService.DeMethodTemplates;
            var newMethodItems = ImportMethodService.DeMethodDeItems;
            var oldUps = this.CurrentMethodTemplateMgr.GetAllDeMethodTemplates();
            foreach (var newDeMehtodTemplate in tempNewMethodTemplates)
            {
                // Only imported templates for this component and property type sxlx are
                // considered; the match against existing templates below still ignores PropType.
                if (!newDeMehtodTemplate.ComponentName.Equals(currentComponentName) ||
                    !newDeMehtodTemplate.PropType.Equals(sxlx)) continue;

                var oldUp = oldUps.FirstOrDefault(
                   template => template.Name.Equals(newDeMehtodTemplate.Name) &&
                       template.ComponentName.Equals(newDeMehtodTemplate.ComponentName));                               
                
                if (oldUp != null)
                {
                    if (isCoverOld)
                    {
                        DeleteDeMethodTemplate(oldUp);
                        AddMethodTemplateAndItems(newDeMehtodTemplate, newMethodItems);
                    }
                }
                else
                {
                    AddMethodTemplateAndItems(newDeMehtodTemplate, newMethodItems);
                }
            }
        }

        #endregion

        #region 导入06 05 , 覆盖已存在做法再导入

        /// <summary>
        /// 导入定额项、清单、做法的数据
        /// </summary>
        /// <param name="path"></param>
        public override void ClearAndImportAllNodes(string path)
        {
            // After Clear(false), the manager is refilled only from the file at path; nothing
            // happens when no manager is available.
            if (CurrentMethodTemplateMgr != null)
            {
                CurrentMethodTemplateMgr.Clear(false);
                ImportMethodService.LoadDbDataAfterClear(path, CurrentMethodTemplateMgr, false);
            }
        }

        #endregion

        #region 恢复系统做法
        /// <summary>
        /// 恢复系统做法
        /// </summary>
        public override void Recover()
        {
            if (CurrentMethodTemplateMgr != null)
            {
                CurrentMethodTemplateMgr.Clear(false);
                var dbData = CalDbDataManager.GetActiveDbData(false);
                // The restore file sits under CoreSetting.RulesFolder in the ConstStrings.Recover
                // subfolder, named by formatting ConstStrings.MethodDbFileXml with the active
                // database's DbName, so each database has its own file.
                var path = Path.Combine(CoreSetting.RulesFolder, ConstStrings.Recover,
                    string.Format(ConstStrings.MethodDbFileXml, dbData.DbName));
                ImportMethodService.LoadDbDataAfterClear(path, CurrentMethodTemplateMgr, false);
            }
        }

        #endregion

        #region 清单、定额通用导入、导出

        public override void CopyFromUserToRevitModel()
        {
            // Unlike the other loaders, this always targets _userMethodTemplateMgr, whatever
            // CurrentMethodTemplateMgr returns; the file comes from CoreSetting.UserFolder under
            // ConstStrings.User, named per active database.
            _userMethodTemplateMgr.Clear(false);
            var dbData = CalDbDataManager.GetActiveDbData(false);
            var path = Path.Combine(CoreSetting.UserFolder, ConstStrings.User,
                string.Format(ConstStrings.MethodDbFileXml, dbData.DbName));

            ImportMethodService.LoadDbDataAfterClear(path, _userMethodTemplateMgr, false);
        }

        #endregion

        #region privates

        /// <summary>
        /// Adds an imported template to the current manager together with clones of its items. The
        /// passed template object itself is changed: its Ids are replaced by the new ids before it
        /// is added.
        /// </summary>
        private void AddMethodTemplateAndItems(DeMethodTemplate newDeMehtodTemplate,
            IList<DeMethodDeItem> newMethodItems)
        {
            var ids = new List<int>();
            //复制项
            foreach (var id in newDeMehtodTemplate.Ids)
            {
                // Each imported template id is looked up in the items loaded from the same file;
                // if none matches, the id is skipped.
                var sourceItem = newMethodItems.FirstOrDefault(item => item.MethodItemId == id);
                if (sourceItem == null) continue;
                var item = new DeMethodDeItem(sourceItem);
                item.MethodItemId = sourceItem.MethodItemId;
                // The id from the file is replaced by the manager's next id, so the imported
                // numbering is not reused; e.g. if the next ids are 40 and 41, imported ids [3, 7]
                // become [40, 41].
                item.MethodItemId = CurrentMethodTemplateMgr.GetNextMethodItemId(false);
                AddDeMethodDeItem(item);
                ids.Add(item.MethodItemId);
            }
            // Ids whose items were missing from the file are dropped, so this list may be shorter
            // than the imported one.
            newDeMehtodTemplate.Ids = ids;
            CurrentMethodTemplateMgr.AddDeMethodTemplate(newDeMehtodTemplate);
        }

        #endregion
        #region 定额做法添加定额项操作

        /// <summary>
        /// 定额编号文本改变的操作
        /// </summary>
        /// <param name="deBianHaoText">定额编号值</param>
        /// <param name="selectedItem">选择的定额项目</param>
        /// <param name="selectedTemplate">选择的定额做法</param>
        public void DeNumberTextChangedHandle(string deBianHaoText, DeMethodDeItemViewModel selectedItem,
            DeTemplateViewModel selectedTemplate)
        {
            var dbData = CalDbDataManager.GetActiveDbData(false);

            // Looks up the typed number among the active database's De chapter items; an unknown
            // number leaves both the item and the template unchanged.
            var deItem = dbData.GetChapterItemManager(ChapterItemType.De).GetItem(deBianHaoText);

            if (deItem != null)
            {
                // 更改编号，先删除旧项目，再添加新项目
                DeleteDeMethodDeItem(selectedItem);
                // List.Remove drops only the first occurrence of the old id from the template's
                // Ids.
                selectedTemplate.Ids.Remove(selectedItem.MethodItemId);

                var newId = GetNextDeMethodDeItemNumber();
                // The replacement keeps IsCs and NumberText from the selected view model and takes
                // Name and Unit from the database entry; other fields of the old item, such as
                // Expression, are not carried over.
                DeMethodDeItem newItem = new DeMethodDeItem
                {
                    IsCs = selectedItem.IsCs,
                    Unit = deItem.Unit,
                    Name = deItem.Name,
                    NumberText = selectedItem.NumberText,
                    MethodItemId = newId,
                    RelatedComponent = selectedTemplate.ComponentName
                };

                AddDeMethodDeItem(newItem);
                // The new id is appended, so the edited item moves to the end of
                // selectedTemplate.Ids.
                selectedTemplate.Ids.Add(newId);

            }
        }
    
        #endregion
        #region 保存清单做法到定额做法

        /// <summary>
        /// 保存清单做法到定额做法
        /// </summary>
        /// <param name="isCover">是否覆盖同名做法</param>
        public void SaveQdMethodToDe(bool isCover)
        {
            // The flag stays set after this method returns.
            IsSaveQdToDe = true;
            var allQds = CurrentMethodTemplateMgr.GetAllQdMethodTemplates();
            var allDes = CurrentMethodTemplateMgr.GetAllDeMethodTemplates();

            foreach (var qdTemplate in allQds)
            {
                // Unlike the import methods, a Qd template matches an existing De template only
                // when Name, ComponentName and PropType are all equal. Example: the same name and
                // component with a different PropType adds a second De template beside the old
                // one.
                var oldDe = allDes.FirstOrDefault(
                    template => template.Name.Equals(qdTemplate.Name) &&
                    template.ComponentName.Equals(qdTemplate.ComponentName) &&
                    template.PropType.Equals(qdTemplate.PropType));

                if (oldDe != null)
                {
                    if (isCover)
                    {
                        DeleteDeMethodTemplate(oldDe);
                        CreateNewDeTemplate(qdTemplate);
                    }
                }
                else
                {
                    CreateNewDeTemplate(qdTemplate);

                }
            }

        }

        #region private helper
        /// <summary>
        /// Builds a De template from the Qd template's header fields, then converts the De items
        /// stored under each of its Qd item ids.
        /// </summary>
        void CreateNewDeTemplate(QdMethodTemplate qdTemplate)
        {
            var newMethod = new DeMethodTemplate
            {
                ComponentName = qdTemplate.ComponentName,
                CreatedDate = qdTemplate.CreatedDate,
                Name = qdTemplate.Name,
                Description = qdTemplate.Description,
                IsParam = qdTemplate.IsParam,
                JudgeCondition = qdTemplate.JudgeCondition,
                IsDefault = qdTemplate.IsDefault,
                PropType = qdTemplate.PropType
            };
            var ids = new List<int>();
            foreach (var oldId in qdTemplate.Ids)
            {
                // One Qd id can yield several De items: e.g. Qd ids [1, 2] with two items under 1
                // and one under 2 give three new De items and three ids, in that order.
                var qdItems = CurrentMethodTemplateMgr.GetQdMethodDeItem(oldId);

                foreach (QdMethodDeItem qdMethodItem in qdItems)
                {
                    var newItem = new DeMethodDeItem()
                    {
                        RelatedComponent = qdTemplate.ComponentName,
                        AssignedConversion = qdMethodItem.AssignedConversion,
                        CodeConversions = qdMethodItem.CodeConversions,
                        Expression = qdMethodItem.Expression,
                        IsFromFriend = qdMethodItem.IsFromFriend,
                        Name = qdMethodItem.Name,
                        NumberText = qdMethodItem.NumberText,
                        Unit = qdMethodItem.Unit,
                        // 新的工料id
                        MethodItemId = CurrentMethodTemplateMgr.GetNextMethodItemId(false)
                    };

                    ids.Add(newItem.MethodItemId);

                    CurrentMethodTemplateMgr.AddDeMethodDeItem(newItem);
                }
            }

            // The template is added only after all its items are stored, with ids in the order the
            // items were created.
            newMethod.Ids = ids;

            CurrentMethodTemplateMgr.AddDeMethodTemplate(newMethod);
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
