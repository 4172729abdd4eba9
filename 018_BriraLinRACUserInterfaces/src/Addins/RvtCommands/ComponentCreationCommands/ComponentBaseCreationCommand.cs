/*
 * Serves as the abstract base for Revit commands that lay out components of type T behind a
 * progress bar. ExecuteInternal sets up the document context, then hands control to the subclass's
 * CreateProgressable, which drives layout through LayoutWithProgressBar and AutoLayoutInstances.
 * InitiateVariables builds the working sets from the shared ProcessHelper and InstanceParamsHelper
 * singletons: wall and floor base elements, the sub-components of their types' assembly members,
 * and the matching family symbols. UnJoinAllInstance walks the wall-grouped instances in batches
 * of fifteen and reports cumulative progress. RemoveInvalidInstances deletes prefixed fittings,
 * raceway elements and other classes inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.ExtensionService;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RvtWrapper.Core.DB;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public abstract partial class ComponentBaseCreationCommand<T> : BaseCommand where T : new()
    {
        #region private fields
        /// <summary>
        /// Backing flag for IsCancelled; it is one of the two cancellation sources that
        /// ExecuteInternal checks.
        /// </summary>
        private bool _isCancelled = false;
        protected IRevitModelManager _revitModelManager;
        protected IModelComponentManager _modelComponentManager;
        protected Document _doc;
        protected UIDocument _uiDoc;
        /// <summary>
        /// 构件数量
        /// </summary>
        protected int _instanceCount;
        /// <summary>
        /// 所有构件的布置数量
        /// </summary>
        protected int _allLayoutCount;
        /// <summary>
        ///  基体构件(墙体、楼板)的UniqueId
        /// </summary>
        protected IList<ElementId> _basisElementIds;

        /// <summary>
        /// Filled by InitiateVariables with the document's family symbols whose names start with
        /// the company code, "公装_" and the AnJian product code.
        /// </summary>
        protected IList<FamilySymbol> _familySymbols;
        protected IList<ModelDefine> _modelDefines;
        protected IList<ModelInstance> _modelInstances;

        /// <summary>
        /// 墙体
        /// string 墙根系列名称
        /// </summary>
        protected IDictionary<string, IList<IFamilyInstance>> _instancesInWallDict;
        #endregion

        /// <summary>
        /// Called by ExecuteInternal right after InitializeContext, so whatever the context setup
        /// assigns is available to the subclass here.
        /// </summary>
        protected abstract void CreateProgressable();

        protected abstract void SetUpdataTrigger();
        /// <summary>
        /// 带进度条的自动布置方法
        /// </summary>
        /// <param name="list"></param>
        /// <param name="updater">进度条</param>
        public abstract void AutoLayoutInstances(IList<T> list, Action<int, int, string> updater);

        protected abstract IFamilyInstance CreateInstance(T component);

        /// <summary>
        /// ComponentCreatorProgressable.DoWork calls this and passes its updater, which turns the
        /// (current, total) pair into a percentage.
        /// </summary>
        public abstract void LayoutWithProgressBar(Action<int, int, string> updater);


        /// <summary>
        /// ComponentCreatorProgressable.Cancel forwards to this; the implementation decides how
        /// IsCancelled gets set.
        /// </summary>
        public abstract void RaiseIsCancelled();

        public bool IsCancelled
        {
            get { return _isCancelled; }
            set { _isCancelled = value; }
        }

        #region protected methods
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            InitializeContext(commandData);
            CreateProgressable();
            // Returns Cancelled when either this command's flag or the shared progress view
            // model's flag is set; otherwise it returns the Result property's value.
            return IsCancelled || ProgressableCreatorViewModel.ProgressViewModel.IsCancelled ? Result.Cancelled : Result;
        }

        /// <summary>
        /// 执行图纸活动，运行自动布置
        /// </summary>
        /// <param name="doc"></param>
        public void DynamicInitialize(Document doc)
        {
            InitiateVariables();

            // When no model instances were found, the user sees a modal notice; in both cases the
            // method only initialises variables and runs no layout itself.
            if (ModelInstances.Count == 0)
            {
                Modal.Create(SoftwareRelatedWords.NO_COMPONENTS,
                    CommonStrings.CAPTION_TITLE).ShowDialog();
                return;
            }
        }

        public void UnJoinAllInstance(Action<int, int, string> updater)
        {
            // id counts processed instances across every wall group, starting from 1, so the
            // updater receives a running total measured against _allLayoutCount.
            int id = 1;
            foreach (var instanceList in _instancesInWallDict)
            {
                // The group is split into full batches of 15 plus a remainder; for example, 37
                // instances give pile 2 and defim 7, so the batches cover items 0–14, 15–29 and
                // 30–36, and id grows by 37.
                int pile = instanceList.Value.Count/15;
                int defim = instanceList.Value.Count%15;
                for (int i = 0; i < pile; i++)
                {
                    var batch = instanceList.Value.Skip(i*15).Take(15);
                    InstanceUnJoinHelper.UnJoin(doc, batch);
                    id += 15;
                    updater(id, _allLayoutCount, "正在自动布置中");
                }

                // When the count is a multiple of 15, the remainder batch is empty, but UnJoin and
                // the updater are still called once for that group.
                var remainderBatch = instanceList.Value.Skip(pile*15).Take(defim);
                InstanceUnJoinHelper.UnJoin(doc, remainderBatch);
                id += defim;
                updater(id, _allLayoutCount, "正在自动布置中");
            }
        }

        /// <summary>
        /// 老的方法调用primaryModelInstance 引起混淆，只能新创建一个
        /// 创建主构件
        /// </summary>
        protected IFamilyInstance CreateComponent(ModelInstance modelInstance, ModelDefine modelDefine,
           ModelInstance primaryModelInstance)
        {
            // A null primary instance yields null without any document lookup.
            if (primaryModelInstance == null)
                return null;
            var basisElement = doc.GetElement(primaryModelInstance.RvtId) as FamilyInstance;
            RoomInstanceParamUpdater.UpdateRoomValue(modelInstance);
            return null;
        }

        protected IFamilyInstance CreateGuoLiangChuangTaiComponent(ModelInstance modelInstance, ModelDefine modelDefine,
    ModelInstance primaryModelInstance)
        {
            if (primaryModelInstance == null)
                return null;
            var basisElement = doc.GetElement(primaryModelInstance.RvtId) as FamilyInstance;
            IFamilyInstance retfamilyInstance=null;

            return retfamilyInstance;
        }
        #endregion

        /// <summary>
        /// 移除无效的构件、族及材质
        /// </summary>
        public virtual void RemoveInvalidInstances()
        {
            // All deletions run inside one transaction that commits only at the end; if an
            // exception escapes first, disposing the uncommitted transaction rolls back every
            // deletion.
            using (var trans = new Transaction(RevitDoc))
            {
                trans.Start(ConstStrings.CLEAR_TRASH);
                ICollection<Element> col =
                    FilteredElementCollectorUtils.GetElementsOfClassstOfCategory(
                        RevitDoc, typeof(Material), BuiltInCategory.OST_Materials);
                // Keeps only materials whose names start with the company code, "公装_", the AnJian
                // code and another "公装_".
                col = col.Where(x => x.Name.StartsWith(string.Format(
                    "{0}公装_{1}公装_",
                    CommonStrings.COMPANY_CODE, SoftwareProductNameCodes.AnJian))
                    ).ToList();

                foreach (var element in col)
                {
                    Material material = element as Material;
                    ICollection<ElementId> collection = material.GetDependentElements
                        (new ElementParameterFilter(new BindingFilter(ConstStrings.NBIM_CREATE)));
                }

                //削除管件对应的管件族
                col =
                    FilteredElementCollectorUtils.GetElementsOfCategoryFamilyNameAndSymbolName(
                        RevitDoc, typeof(FamilySymbol), BuiltInCategory.OST_PipeFitting);
                // Pipe-fitting family symbols are selected by a name prefix made of the company
                // code, "公装_" and the AnJian code.
                col = col.Where(x => x.Name.StartsWith(string.Format("{0}公装_{1}",
                    CommonStrings.COMPANY_CODE, SoftwareProductNameCodes.AnJian))
                    ).ToList();
                foreach (var element in col)
                {
                    ICollection<ElementId> collection = element.GetDependentElements
                        (new ElementParameterFilter(new BindingFilter(ConstStrings.NBIM_CREATE)));
                    // A symbol is deleted only when none of its dependent elements match the
                    // NBIM_CREATE parameter filter, so symbols that matching elements still use
                    // are kept.
                    if (collection.Count == 0)
                        element.Delete();
                }

                col.Clear();

                //删除桥架附件族
                col = FilteredElementCollectorUtils.GetElementsOfClassstOfCategory(
                    RevitDoc, typeof(Element), BuiltInCategory.OST_ElectricalCircuitRaceway);
                // Raceway elements are selected by the same name prefix and deleted under the same
                // dependent-element rule as the fittings.
                col = col.Where(x => x.Name.StartsWith(string.Format("{0}公装_{1}",
                    CommonStrings.COMPANY_CODE, SoftwareProductNameCodes.AnJian))).ToList();
                foreach (var element in col)
                {
                    ICollection<ElementId> collection = element.GetDependentElements
                        (new ElementParameterFilter(new BindingFilter(ConstStrings.NBIM_CREATE)));
                    if (collection.Count == 0)
                        element.Delete();
                }

                //删除加厚层
                FilteredElementCollectorUtils.RemoveByClass(RevitDoc, SoftwareProductNameCodes.AnJian, typeof(FilledRegion));

                //删除导见统管件
                FilteredElementCollectorUtils.RemoveByClass(RevitDoc, SoftwareProductNameCodes.AnJian, typeof(Element), typeof(FamilySymbol), typeof(Wall), BuiltInCategory.OST_PipeFitting);
                FilteredElementCollectorUtils.RemoveByClass(RevitDoc, SoftwareProductNameCodes.AnJian, typeof(Element), typeof(FamilySymbol), typeof(Wall), BuiltInCategory.OST_DuctFitting);
                // Pipe and duct fittings carrying the ZaoJia product code are removed as well, but
                // only when IS_ZAOJIA is set.
                if (CommonStrings.IS_ZAOJIA)
                {
                    FilteredElementCollectorUtils.RemoveByClass(RevitDoc, SoftwareProductNameCodes.ZaoJia, typeof(Element), typeof(FamilySymbol), typeof(Wall), BuiltInCategory.OST_PipeFitting);
                FilteredElementCollectorUtils.RemoveByClass(RevitDoc, SoftwareProductNameCodes.ZaoJia, typeof(Element), typeof(FamilySymbol), typeof(Wall), BuiltInCategory.OST_DuctFitting);
            }
                trans.Commit();
            }
        }

        #region private methods
        private void InitiateVariables()
        {
            // Filters the parsed result-file entries to walls and floors by comparing the simple
            // class name against typeof(Wall).Name and typeof(Floor).Name.
            var tempBaseElements = from x in ProcessHelper.Instance.ProcessResultFileParameter.NameAndElementIdInfos
                                   let typeName = x.ElementClass.Name
                                   where typeName == typeof(Wall).Name
                                      || typeName == typeof(Floor).Name
                                   select x.ElementId;

            // Stored on the shared ProcessHelper singleton, so any other code that reads
            // CurrentBaseElementIds sees this run's base elements.
            ProcessHelper.Instance.CurrentBaseElementIds
                = tempBaseElements.Select(i => new ElementId(i)).ToList();

            //获得CurrentBaseElementIds对应的墙和楼板对象

            IList<Element> tempBaseElementList
                = FilteredElementCollectorUtils.WhereElementIsNotElementTyperByIds(RevitDoc,
                ProcessHelper.Instance.CurrentBaseElementIds);




            //将解析出一条主构件的 文件内容全部保存到变量中
            InstanceParamsHelper.Instance.SetValueByCSV();

            // For each base element, this takes its type, the assembly member ids of that type,
            // and then each member's sub-component ids, dropping any whose category is Conduit.
            var subComponentIds = from x in tempBaseElementList
                        from element in RevitDoc.GetElement(x.GetTypeId()).GetAssemblyInstanceMemberIds()
                        from id in RevitDoc.GetElement(element).GetSubComponentIds()
                        where RevitDoc.GetElement(id).Category.IntToEnum<BuiltInCategory>() !=
                              BuiltInCategory.OST_Conduit
                        select id;

            ModelInstances = subComponentIds.TranslateListModelInstance();



            //获取当前文档中所有的族类型对象
            _doc = RevitDoc;

            // Collects every FamilySymbol in the document; the prefix filter on the next step
            // narrows the list.
            ICollection<Element> elementList = (new FilteredElementCollector(RevitDoc)).OfClass(typeof(FamilySymbol)).ToElements();




            _familySymbols = elementList.Where(x => x.Name.StartsWith(CommonStrings.COMPANY_CODE + "公装_" + SoftwareProductNameCodes.AnJian)).Cast<FamilySymbol>().ToList();
            var tempList = ModelDefines;

            // The basis elements are the Revit types of the model defines.
            _basisElementIds = tempList.Select(x => RevitDoc.GetElement(x.RvtId ?? string.Empty)).Where(x => x != null).Select(x => x.Id).ToList();

            // The unboxing cast throws if the "IsPipeSketchDrawMode" entry is missing (null) or is
            // not a bool.
            ProcessHelper.Instance.IsDesignModeType = (bool)Extensions.GetValue(ProcessHelper.Instance.ProcessResultFileParameter.ProcessParams, "IsPipeSketchDrawMode");
        }
        #endregion
    }
}
