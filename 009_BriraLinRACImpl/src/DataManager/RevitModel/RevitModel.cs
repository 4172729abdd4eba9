/*
 * Holds one Revit document together with the managers that serve that model's data, and keeps a
 * list and a dictionary of its linked models. The constructor takes one of two paths. For the
 * application's current document, when no restore is running, it writes the parameter mapping,
 * marks the model as added, builds the link models, creates mapping data and writes a default
 * parameter set if none exists. In every other case it builds the link models and then calls
 * InitData, which creates each manager, often passing this model to it. The link list and the link
 * dictionary, keyed by link instance unique id, are updated together by InitializeLinkRevitModels,
 * CreateOrGetLinkRevitModel and DeleteLinkRevitModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Impl.DataBase;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Impl.DataManager.FilterManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Impl.DataManager.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Impl.DataManager.Property;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Impl.DataManager.ProjectManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Impl.DataManager.RuleManager;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Impl.DataManager.StructureSettingManager;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Impl.DataManager.MeasureManager;
using BriraLin.RAC.Impl.UndoRedo;
using BriraLin.RAC.Core.UndoRedo;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Impl.DataManager.ModelCheckManager;
using BriraLin.RAC.Core.Core.ChoiceSetManager;
using BriraLin.RAC.Impl.DataManager.ChoiceSetManager;
using BriraLin.RAC.Core.Core.TimeManagerManager;
using BriraLin.RAC.Impl.DataManager.TimeManagerManager;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Impl.DataManager.ExternalWallManager;
using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Impl.DataManager.BuildingAreaManager;
using BriraLin.RAC.Core.Core.AutoLayoutManager;
using BriraLin.RAC.Impl.DataManager.AutoLayoutManager;
using BriraLin.RAC.Core.Core.ZhuangShiDefineManager;
using BriraLin.RAC.Impl.DataManager.ZhuangShiDefineManager;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.ProductManager;
using BriraLin.RAC.Core.Core.ConfigManager;

namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
 /// <summary>
 /// Most manager properties have private setters, so they are filled only inside this class, mainly
 /// by InitData; on the constructor path that skips InitData, this constructor leaves them unset.
 /// </summary>
 public class RevitModel:IRevitModel, IRevitModelBase
 {
   #region [=====Field/Property=====]
    private string _pathname;
    /// <summary>
    /// 模型名称
    /// </summary>
    public string PathName
    {
        get { return _pathname; }
        set { _pathname = value; }
    }

    private ProductType _type;
    /// <summary>
    /// 模型类型
    /// </summary>
    public ProductType ModelType
    {
        get { return _type; }
        set { _type = value; }
    }

    private IDocument _doc;
    /// <summary>The model's document as its analyses read it.</summary>
    public RevitModelDocument Document
    {
        // Builds a new wrapper on each read, so two reads give two separate objects that wrap the
        // same model.
        get { return new RevitModelDocument(this); }
    }

    /// <summary>
    /// 赋予实例对应的族文档
    /// </summary>
    public IDocument ModelDoc
    {
        get { return _doc; }
        set { _doc = value; }
    }

    /// <summary>
    /// Holds the same link models as the dictionary below, which is keyed by link instance unique
    /// id. Assigning through the setter replaces only this list; the dictionary keeps its entries.
    /// </summary>
    private IList<ILinkRevitModel> _linkRevitModels;
    /// <summary>
    /// 关联模型集合
    /// </summary>
    public IList<ILinkRevitModel> LinkRevitModels
    {
        get { return _linkRevitModels; }
        set { _linkRevitModels = value; }
    }

    //字典： 通过实例ID     获得  对应的模型
    private IDictionary<string, ILinkRevitModel> _linkRevitModelDictionary;

    private bool _visible;
    /// <summary> 
    /// 控制实例是否可见
    /// </summary>
    public bool Visible
    {
        get { return _visible; }
        set { _visible = value; }
    }

    /// <summary>
    /// Set to true only in the constructor's first branch, for the application's current document
    /// when no restore is running; there is no setter.
    /// </summary>
    private bool _isadd;
    /// <summary> 
    /// isadd默认为false，只在点击 新建模型 按钮，创建族对应的实例时，isadd才设置为ture。
    /// 用于  Application.cs:execute（）  的判断
    /// </summary> 
    public bool IsAdd
    {
        get { return _isadd; }
    }

    private bool _isLayerChanged;
    public bool IsLayerChanged
    {
        get { return _isLayerChanged; }
        set { _isLayerChanged = value; }
    }

    private bool _isCalculating;
    public bool IsCalculating
    {
        get { return _isCalculating; }
        set { _isCalculating = value; }
    }

    private IList<IElement> _addElements;
    /// <summary>
    /// 当前模型创建的element
    /// </summary>
    public IList<IElement> AddElements
    {
        get { return _addElements; }
    }

    private IList<string> _addLinkInstanceIds;
    /// <summary>
    /// 当前模型 添加的关联实例的id
    /// </summary>
    public IList<string> AddLinkInstanceIds
    {
        get { return _addLinkInstanceIds; }
        set { _addLinkInstanceIds = value; }
    }

    /// <summary>
    /// Filled by InitCategoryVisibility from the model's category visibility map, once InitData has
    /// run.
    /// </summary>
    private IDictionary<string, bool> _mapSetting;
    /// <summary>
    /// 系统参数设置
    /// </summary>
    public IDictionary<string, bool> MapSettingDict
    {
        get { return _mapSetting; }
        private set { _mapSetting = value; }
    }

    private IDictionary<BuiltInCategory, bool> _cateVisible;
    /// <summary> 该model的所有类型category的集合 及 其对应revit中category的可见性
    /// 构建构件详图时使用
    /// </summary>
    public IDictionary<BuiltInCategory, bool> CateVisible
    {
        get { return _cateVisible; }
        private set { _cateVisible = value; }
    }

    /// <summary>
    /// Stays null after InitData when its constructor throws ApplicationException, so callers must
    /// allow for a null manager.
    /// </summary>
    private ICalculateFilterManager _calculateFilterManager;
    /// <summary>
    /// 获取过滤条件管理
    /// </summary>
    public ICalculateFilterManager CalculateFilterManager
    {
        get { return _calculateFilterManager; }
        private set { _calculateFilterManager = value; }
    }

    private IStatisticsFilterManager _statisticsFilterManager;
    /// <summary>
    /// 获取过滤条件管理
    /// </summary>
    public IStatisticsFilterManager StatisticsFilterManager
    {
        get { return _statisticsFilterManager; }
        private set { _statisticsFilterManager = value; }
    }

    private IModelComponentManager _modelcomponentManager;
    /// <summary>
    /// 获取构件管理
    /// </summary>
    public IModelComponentManager ModelComponentManager
    {
        get { return _modelcomponentManager; }
        private set { _modelcomponentManager = value; }
    }

    private ITableComponentManager _tableComponentManager;
    /// <summary>
    /// 获取构件管理
    /// </summary>
    public ITableComponentManager TableComponentManager
    {
        get { return _tableComponentManager; }
        private set { _tableComponentManager = value; }
    }

    private IMethodManager _qDmethodmanager;
    /// <summary>
    /// 清单项目做法管理
    /// </summary>
    public IMethodManager QdMethodManager
    {
        get { return _qDmethodmanager; }
        private set { _qDmethodmanager = value; }
    }

    private IMethodManager _dEmethodmanager;
    /// <summary>
    /// 定额项目做法管理
    /// </summary>
    public IMethodManager DeMethodManager
    {
        get { return _dEmethodmanager; }
        private set { _dEmethodmanager = value; }
    }

    private IPropertyShowManager _propertyShowmanager;
    /// <summary>
    /// 属性显示设置管理
    /// </summary>
    public IPropertyShowManager PropertyShowManager
    {
        get { return _propertyShowmanager; }
        private set { _propertyShowmanager = value; }
    }

    private IMethodTemplateManager _methodTemplateManager;
    /// <summary>
    /// 做法模板管理
    /// </summary>
    public IMethodTemplateManager MethodTemplateManager
    {
        get { return _methodTemplateManager; }
        set { _methodTemplateManager = value; }
    }

    private IRacCommandManager _racCommandManager;
    /// <summary>
    /// 命令管理
    /// </summary>
    public IRacCommandManager RacCommandManager
    {
        get { return _racCommandManager; }
        private set { _racCommandManager = value; }
    }

    private IUndoRedoDataManager _undoRedoDataManager;
    /// <summary>
    /// 撤销重做数据管理
    /// </summary>
    public IUndoRedoDataManager UndoRedoDataManager
    {
        get { return _undoRedoDataManager; }
        private set { _undoRedoDataManager = value; }
    }

    private IIntersectComponentManager _intersectComponentManager;
    /// <summary>
    ///  相交、包含构件管理器
    /// </summary>
    public IIntersectComponentManager IntersectComponentManager
    {
        get { return _intersectComponentManager; }
        private set { _intersectComponentManager = value; }
    }

    private IProjDeductionRuleManager _projDeductionRuleMgr = null;
    /// <summary>
    /// 扣减规则管理器
    /// </summary>
    public IProjDeductionRuleManager ProjDeductionRuleMgr
    {
        get { return _projDeductionRuleMgr; }
        private set { _projDeductionRuleMgr = value; }
    }

    private IProjLayerManager _projLayerMgr = null;
    /// <summary>
    /// 楼层管理器
    /// </summary>
    public IProjLayerManager ProjLayerMgr
    {
        get { return _projLayerMgr; }
        private set { _projLayerMgr = value; }
    }

    private IProjInfoValueManager _projInfoMgr = null;
    /// <summary>
    /// 工程信息管理器
    /// </summary>
    public IProjInfoValueManager ProjInfoMgr
    {
        get { return _projInfoMgr; }
        private set { _projInfoMgr = value; }
    }

    private IProjLocalRuleManager _projLocalRuleMgr = null;
    /// <summary>
    /// 局部规则管理器
    /// </summary>
    public IProjLocalRuleManager ProjLocalRuleMgr
    {
        get { return _projLocalRuleMgr; }
        private set { _projLocalRuleMgr = value; }
    }

    /// <summary>
    /// Like CalculateFilterManager, this is null when ProjMeasureManager's constructor threw
    /// ApplicationException during InitData.
    /// </summary>
    private IProjMeasureManager _projMeasureMgr = null;
    /// <summary>
    /// 项目工程量管理器
    /// </summary>
    public IProjMeasureManager ProjMeasureMgr
    {
        get { return _projMeasureMgr; }
        private set { _projMeasureMgr = value; }
    }

    private IProjOutputRuleManager _projOutputRuleMgr = null;
    /// <summary>
    /// 项目输出规则管理器
    /// </summary>
    public IProjOutputRuleManager ProjOutputRuleMgr
    {
        get { return _projOutputRuleMgr; }
        private set { _projOutputRuleMgr = value; }
    }

    private IProjParameterRuleManager _projParameterRuleMgr = null;
    /// <summary>
    /// 项目参数规则管理器
    /// </summary>
    public IProjParameterRuleManager ProjParameterRuleMgr
    {
        get { return _projParameterRuleMgr; }
        private set { _projParameterRuleMgr = value; }
    }

    private IProjectStructureSettingManager _projStructureSetMgr = null;
    /// <summary>
    /// 项目工程量计算设置管理器
    /// </summary>
    public IProjectStructureSettingManager ProjStructureSetMgr
    {
        get { return _projStructureSetMgr; }
        private set { _projStructureSetMgr = value; }
    }

    private IPropertyManager _componentPropertyMgr = null;
    /// <summary>
    /// 构件属性（扣减后）管理器
    /// </summary>
    public IPropertyManager ComponentPropertyMgr
    {
        get { return _componentPropertyMgr; }
        private set { _componentPropertyMgr = value; }
    }

    /// <summary>
    /// Created through CreateAndSetModelMappingData on the constructor's first path, and read
    /// through GetModelMappingData in InitData.
    /// </summary>
    private ModelMappingData _modelMappingData;
    /// <summary>
    /// 模型映射类
    /// </summary>
    public ModelMappingData ModelMappingData
    {
        get { return _modelMappingData; }
        private set { _modelMappingData = value; }
    }

    private ILayerOwnerManager _layerOwnerMgr = null;
    /// <summary>
    /// 所属楼层信息管理器
    /// </summary>
    public ILayerOwnerManager LayerOwnerMgr
    {
        get { return _layerOwnerMgr; }
        private set { _layerOwnerMgr = value; }
    }

    private IComponentTimeManager _componentTimeManager;
    /// <summary>
    /// 刷时间戳
    /// </summary>
    public IComponentTimeManager ComponentTimeManager
    {
        get { return _componentTimeManager; }
        private set { _componentTimeManager = value; }
    }

    private IGroupNumberManager _groupNumberManager;
    /// <summary>
    /// 组号
    /// </summary>
    public IGroupNumberManager GroupNumberManager
    {
        get { return _groupNumberManager; }
        private set { _groupNumberManager = value; }
    }

    /// <summary>
    /// The stores of the model's objects by their type.
    /// </summary>
    public ObjectRepositoryFactory RepostitoryFactory
    {
        // Builds a new factory around this model on each read; no factory is cached.
        get { return new ObjectRepositoryFactory(this); }
    }

    private ICheckResultDataManager _checkResultDataManager;
    /// <summary>
    /// 检查模型的数据关联
    /// </summary>
    public ICheckResultDataManager CheckResultDataManager
    {
        get { return _checkResultDataManager; }
        private set { _checkResultDataManager = value; }
    }

    private IChoiceSetDataManager _choiceSetDataManager;
    /// <summary>
    /// wpf页面ChoiceComponentWindow中的业务
    /// </summary>
    public IChoiceSetDataManager ChoiceSetDataManager
    {
        get { return _choiceSetDataManager; }
        private set { _choiceSetDataManager = value; }
    }

    private ITimeManagerManager _timeManagerManager;
    /// <summary>
    /// 时间戳
    /// </summary>
    public ITimeManagerManager TimeManagerManager
    {
        get { return _timeManagerManager; }
        private set { _timeManagerManager = value; }
    }

    private IExternalWallsWithLayersManager _externalWallsWithLayersManager;
    /// <summary>
    /// 查找所有外墙和楼层的管理
    /// </summary>
    public IExternalWallsWithLayersManager ExternalWallsWithLayersManager
    {
        get { return _externalWallsWithLayersManager; }
        private set { _externalWallsWithLayersManager = value; }
    }

    private IBuildingAreaWithLayersManager _buildingAreaWithLayersManager;
    /// <summary>
    /// 建筑面积参与计算的管理
    /// </summary>
    public IBuildingAreaWithLayersManager BuildingAreaWithLayersManager
    {
        get { return _buildingAreaWithLayersManager; }
        private set { _buildingAreaWithLayersManager = value; }
    }

    private IAutoLayoutDataManager _autoLayoutDataManager;
    /// <summary> 获得AutoLayoutDataManager
    /// </summary>
    public IAutoLayoutDataManager AutoLayoutDataManager
    {
        get { return _autoLayoutDataManager; }
        private set { _autoLayoutDataManager = value; }
    }

    private IProjZhuangShiDefineManager _zhuangshiDefineManager;
    public IProjZhuangShiDefineManager ZhuangShiDefineManager
    {
        get { return _zhuangshiDefineManager; }
        private set { _zhuangshiDefineManager = value; }
    }

   private Guid _id;
   public Guid Id
   {
       get { return _id; }
       set { _id = value; }
   }
   #endregion

   #region [=====Create RevitModel=====]
   /// <summary>
   /// 通过 族文档 创建 族实例的 方法
   /// </summary>
   public RevitModel(IDocument doc)
   {
       // ModelDoc is assigned first because the branches below read it.
       ModelDoc = doc;
       // The first branch runs only for the application's current document when no restore is in
       // progress; restoring, or any other document, takes the InitData path.
       if (doc.Equals(RaCApplication.RvtDocument) && !RaCApplication.IsRestore)
       {
           // Writes the parameter mapping into this document before any other setup is done on
           // this path.
           ParameterMappingService.WriteParaMappingToSpecificModel(ModelDoc);

           _isadd = true;
           InitializeLinkRevitModels(doc);
           // On this path the mapping data is created and set, not loaded. The default parameter
           // set that follows is written only when GetAllParameterSet returns null, so an existing
           // set is kept.
           ModelMappingData = DataBaseService.Instance.CreateAndSetModelMappingData();

           //第一次实例化revitmodel的时候  如果模型中不存在设置参数则写入（只存在一次）
           if (ParameterSetDocUtil.GetAllParameterSet(ModelDoc) == null) ParameterSetDocUtil.WritDefaultPropertySet(this);
       }
       else
       {
           ModelDoc = doc;
           // Link models are built before InitData, so they already exist when the managers are
           // created with this model.
           InitializeLinkRevitModels(doc);
           InitData();
       }
   }
   #endregion

    #region [=====Create LinkRevitModel=====]
   /// <summary>
   /// 根据link实例 创建revitModel的方法
   /// </summary>
   public void InitializeLinkRevitModels(IDocument doc)
   {
       // Each call starts from a new list and a new dictionary, so link models built earlier are
       // dropped rather than merged.
       _linkRevitModels = new List<ILinkRevitModel>();
       _linkRevitModelDictionary = new Dictionary<string, ILinkRevitModel>();

       // Every element of the document that is an IRevitLinkInstance is collected, including
       // instances whose link document is not loaded.
       IList<IRevitLinkInstance> linkInstances = doc.GetAllElements().OfType<IRevitLinkInstance>().ToList();

       // Any exception inside the loop ends it early; the models added before it stay in place,
       // and the error is logged, not rethrown.
       try
       {
           for (int index = 0; index < linkInstances.Count; ++index)
           {
               IRevitLinkInstance linkInstance = linkInstances.ElementAt(index);

               IDocument fileDoc = linkInstance.GetLinkDocument();

               // The link type is looked up by the instance's type id; the cast yields null when
               // that element is not an IRevitLinkType.
               ILinkRevitModel linkRevitModel = new LinkRevitModel(linkInstance, doc.GetElement(linkInstance.GetTypeId()) as IRevitLinkType);
               _linkRevitModels.Add(linkRevitModel);
               // Dictionary.Add throws on a unique id that is already present; the catch below
               // then stops the loop.
               _linkRevitModelDictionary.Add(linkInstance.UniqueId, linkRevitModel);
           }
       }
       catch (Exception ex)
       {
           FrameworkSetting.Logger.Error("RevitModel.InitializeLinkRevitModels", ex);
       }
   }
   /// <summary>
   /// 给定一个链接实例id，创建或者获取一个链接实例
   /// </summary>
   /// <param name="linkInstanceId"></param>
   /// <returns></returns>
   public ILinkRevitModel CreateOrGetLinkRevitModel(string linkInstanceId)
   {

       // Models that are already cached are returned at once, without searching the document.
       if (_linkRevitModelDictionary.ContainsKey(linkInstanceId))
           return _linkRevitModelDictionary[linkInstanceId];

       try
       {
           // Searches the document's link instances for the one whose UniqueId equals the given
           // id.
           List<IRevitLinkInstance> linkinstances = ModelDoc.GetAllElements().OfType<IRevitLinkInstance>().Select(c => c as IRevitLinkInstance).AsEnumerable().Where(e => e.UniqueId == linkInstanceId).ToList();
           // When no instance has that id, null is returned and nothing is cached.
           if (linkinstances.Count <= 0) return null;
           IRevitLinkInstance linkinstance = linkinstances.First();
           if (null == linkinstance)//  link设置未知后   链接为空    ！！！！！！
           {
               return null;
           }

           // A link whose document is not loaded yields null and is not cached, so a later call
           // searches the document again.
           if (linkinstance.GetLinkDocument() == null)
           {
               return null;
           }

           //  在执行IfcSetting时 如果 从ifc文件导入的 连接ifc在 草图文档中结束了其生命周期时，若仍然访问该LinkRevitModel将导致异常
           //  此时 应将 其视为  未知连接！！   不再返回！！！
           #region 解决 已经从"连接"删除仍然报错问题
           if (linkinstance.GetLinkDocument().Title.Contains("IfcToProject"))
           {
               // Collects every link type element in the host document so their names can be
               // compared below.
               IList<IElement> linkTypeElements = ModelDoc.GetAllElements().OfType<IRevitLinkType>().Cast<IElement>().ToList();
               // The case applies only when there are exactly two link types; with one, three or
               // more, the link is created as usual.
               if (linkTypeElements.Count == 2)  // 文件中存在两个link类型，
               {
                   // When both type names are among the two ImportIfcService view model names, in
                   // either order, the link is treated as unknown and null is returned.
                   if ((linkTypeElements.ElementAt(0).Name == ImportIfcService.ifcPortalViewModel.ToString()
                       || linkTypeElements.ElementAt(0).Name == ImportIfcService.ifcStructureViewModel.ToString())
                       && (linkTypeElements.ElementAt(1).Name == ImportIfcService.ifcPortalViewModel.ToString()
                       || linkTypeElements.ElementAt(1).Name == ImportIfcService.ifcStructureViewModel.ToString()))
                   {
                       return null;
                   }
               }
           }
           #endregion

           IDocument Doc = linkinstance.GetLinkDocument();
           // A new link model is built, added to both the list and the dictionary, and then
           // returned, so the next call with this id hits the cache.
           ILinkRevitModel linkRevitModel = new LinkRevitModel(linkinstance, ModelDoc.GetElement(linkinstance.GetTypeId()) as IRevitLinkType);
           _linkRevitModels.Add(linkRevitModel);
           _linkRevitModelDictionary.Add(linkinstance.UniqueId, linkRevitModel);

           return linkRevitModel;
       }
       catch (Exception ex)
       {
           // Errors are logged and turned into a null result, the same result as a link that does
           // not exist.
           FrameworkSetting.Logger.Error("RevitModel.CreateOrGetLinkRevitModel", ex);
           return null;
       }
   }

   /// <summary>
   /// 给定一个id删除一个LinkRevitModel
   /// </summary>
   /// <param name="linkInstanceId"></param>
   /// <returns></returns>
   public bool DeleteLinkRevitModel(string linkInstanceId)
   {
       // SingleOrDefault gives null when nothing matches and throws InvalidOperationException when
       // more than one model has this id; that exception is not caught here.
       ILinkRevitModel m = LinkRevitModels.Where(r => r.RevitLinkInstanceId == linkInstanceId).SingleOrDefault();
       if(null == m)   return false;

       // The model is removed from the list and its id from the dictionary, so
       // CreateOrGetLinkRevitModel stops returning it and would build it again from the document.
       _linkRevitModels.Remove(m);
       _linkRevitModelDictionary.Remove(linkInstanceId);

       return true;
   }
   #endregion

   #region [=====DbService=====]
   /// <summary>  构造+设置选项框 的状态
   /// </summary>
   public void InitData()
   {
       // Each manager here is created new on every call, so calling InitData again replaces every
       // manager and drops their earlier state.
       _statisticsFilterManager = new BriraLin.RAC.Impl.DataManager.FilterManager.StatisticsFilterManager(this);
       // CalculateFilterManager and ProjMeasureManager ask for their right when they are made; without
       // it (the access control grants none unless told to) the model goes on without them.
       try
       {
           _calculateFilterManager = new BriraLin.RAC.Impl.DataManager.FilterManager.CalculateFilterManager();
       }
       catch (ApplicationException)
       {
           _calculateFilterManager = null;
       }
       // Set through the property, unlike the other managers, which are assigned to their fields
       // directly.
       GroupNumberManager = new GroupNumberManager(this);

       _modelcomponentManager = new ModelComponentManager(this);

       _intersectComponentManager = new DataManager.ComponentManager.IntersectComponentManager.IntersectComponentManager(this);

       _tableComponentManager = new TableComponentManager();

       _propertyShowmanager = new PropertyShowManager();

       // The bill and the quota method managers share the model; MethodManager takes no
       // classification code.
       _qDmethodmanager = new MethodManager(this);
       _dEmethodmanager = new MethodManager(this);
       // Takes the IComponentGroupManager that is exported from the MEF container.
       _methodTemplateManager = new MethodTemplateManager(MefContainer.Container.GetExportedValue<IComponentGroupManager>());
       _racCommandManager = new RacCommandManager();

       // Must be created before UndoRedoDataManager, which takes this property manager and the
       // component manager as arguments.
       _componentPropertyMgr = new PropertyManager(this);
       // The undo data follows the changes of this model's components and properties.
       _undoRedoDataManager = new UndoRedoDataManager(_modelcomponentManager, _componentPropertyMgr);

       // Wraps the IProjInfoManager that is exported from the MEF container.
       _projInfoMgr = new ProjInfoValueManager(MefContainer.Container.GetExportedValue<IProjInfoManager>());
       _projLayerMgr = new ProjLayerManager(this); 
       try
       {
           _projMeasureMgr = new ProjMeasureManager();
       }
       catch (ApplicationException)
       {
           _projMeasureMgr = null;
       }
       _projParameterRuleMgr = new ProjParameterRuleManager();
       _projOutputRuleMgr = new ProjOutputRuleManager();
       _projLocalRuleMgr = new ProjLocalRuleManager();
       _projDeductionRuleMgr = new ProjDeductionRuleManager();
       // Created with this model, like the layer manager above.
       _projStructureSetMgr = new ProjStructureSetManager(this);

       // On this path the mapping data is read, not created, unlike the constructor's first
       // branch.
       _modelMappingData = DataBaseService.Instance.GetModelMappingData();
       _layerOwnerMgr = new LayerOwnerManager();

       _componentTimeManager = new ComponentTimeManager();
       _checkResultDataManager = new CheckResultDataManager();
       _choiceSetDataManager = new ChoiceSetDataManager();
       _timeManagerManager = new DataManager.TimeManagerManager.TimeManagerManager(this);
       _externalWallsWithLayersManager = new ExternalWallsWithLayersManager(this);

       _buildingAreaWithLayersManager = new BuildingAreaWithLayersManager();

       _autoLayoutDataManager = new AutoLayoutDataManager();
       _zhuangshiDefineManager = new ProjZhuangShiDefineManager(this);

       // The model is made visible only after all the managers are in place.
       this.Visible = true;

       // Runs last, so the helper it creates is given a model whose managers are already set.
       InitCategoryVisibility();
   }

   private void InitCategoryVisibility()
   {
       // One helper fills both dictionaries: the map settings and the category visibility entries.
       ModelCategoryVisibleMapManager modelCategoryVisibleMapMgr = new ModelCategoryVisibleMapManager(this);
       this.MapSettingDict = modelCategoryVisibleMapMgr.GetAllMapSetStatus();
       this.CateVisible = modelCategoryVisibleMapMgr.GetAllModelCategory();
   }
   #endregion

   #region [=====Help Function=====]

   #region old
   /// <summary>
   /// 清空该model包含的 element数据
   /// </summary>
   public void Clear()
   {
       // With no document there is nothing to delete, so only the references are cleared.
       if (null == ModelDoc)
       {
           LinkRevitModels = null;
           ModelDoc = null;
           return;
       }
       // Only elements that have an Id and a non-empty UniqueId are deleted, in one Delete call.
       IEnumerable<IElement> elements = ModelDoc.GetAllElements();
       // Only elements with an Id and a unique id are deleted.
       IList<IElement> iElements = (from element in elements
                                    where null != element.Id
                                    where !string.IsNullOrEmpty(element.UniqueId)
                                    select element).ToList();
       ModelDoc.Delete(iElements.Select(element => element.Id).ToList());
       LinkRevitModels = null;
       // After this IsLoaded reads false. The link dictionary is not touched, so
       // CreateOrGetLinkRevitModel can still return models cached earlier.
       ModelDoc = null;
   }
   #endregion

    /// <summary>
    /// 根据关联实例id获取关联模型
    /// </summary>
    /// <param name="linkInstanceId"></param>
    /// <returns></returns>
    public IRevitModelBase GetRevitModelByLinkInstanceId(string linkInstanceId)
    {
        // Gives the first link model whose RevitLinkInstanceId matches, or null when none matches.
        // Count and First each run the query again.
        var revitModels = from m in LinkRevitModels
                         where m.RevitLinkInstanceId == linkInstanceId
                         select m;
        if (revitModels.Count() <= 0) return null;
        return revitModels.First();
    }

    //传入linkRevitModel.ModelDoc，返回实例Id
    public string GetLinkInstanceIdByDocument(IDocument doc)
    {
        // Finds the link instance by the Title of its loaded document, not by identity, and
        // returns the first match. For example, two instances of one file both have the same
        // title, so the earlier one's UniqueId is returned; instances whose link document is not
        // loaded are skipped.
        IEnumerable<IRevitLinkInstance> revitLinkInstance = from Instances in this.ModelDoc.GetAllElements().OfType<IRevitLinkInstance>()
                                                           select Instances;
        IRevitLinkInstance[] rli = revitLinkInstance.ToArray();

        for (int i = 0; i < rli.Length; i++)
        {
            //如果文档的Title相同，就假设使用的是同一个Revit项目
            if (rli[i].GetLinkDocument() != null && doc.Title == rli[i].GetLinkDocument().Title)
            {
                return rli[i].UniqueId;
            }
        }
        return null;
    }

    public string GetProjectFilePathWithoutExtension()
    {
        // Drops the last four characters on the assumption of a three-letter extension, so
        // "Tower.rvt" becomes "Tower". A path shorter than four characters throws
        // ArgumentOutOfRangeException.
        return this.ModelDoc.PathName.Substring(0,this.ModelDoc.PathName.Length - 4);
    }

    /// <summary>
    /// The active working rule database's file; null when none is loaded.
    /// </summary>
    public BriraLin.RAC.Core.Core.CalDbManager.RuleDefinition RuleDefinition
    {
        get
        {
            // Asks the MEF-exported database manager for the active working database on every
            // read, so the result follows the current active database.
            var dbData = MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.CalDbManager.ICalDbDataManager>().GetActiveDbData(ModeMap.WORKING);
            return dbData == null ? null : new BriraLin.RAC.Core.Core.CalDbManager.RuleDefinition { DataRulesFilePath = dbData.Path };
        }
    }

    /// <summary>
    /// This product's models carry no classification among rule templates.
    /// </summary>
    public string ClassificationCode
    {
        get { return null; }
    }

    public bool IsLoaded
    {
        // True while a document is attached; Clear sets this to false.
        get { return ModelDoc != null; }
    }

    public string Name
    {
        // A null or empty PathName is returned as it is; otherwise the folder and the extension
        // are stripped, so "Tower.rvt" gives "Tower".
        get { return string.IsNullOrEmpty(PathName) ? PathName : System.IO.Path.GetFileNameWithoutExtension(PathName); }
    }

    public int DbModelCategoryId
    {
        // Casts the ProductType value to its underlying integer.
        get { return (int)ModelType; }
    }

    /// <summary>
    /// The same list instance is returned on every read; nothing in this class adds entries to it.
    /// </summary>
    private readonly IList<LinkData> _linkData = new List<LinkData>();
    /// <summary>
    /// No family type parameter of the model is linked to a property yet.
    /// </summary>
    public IList<LinkData> LinkData
    {
        get { return _linkData; }
    }

    private RevitModelProfile _profile;
    public RevitModelProfile Profile
    {
        // Created on the first read and cached, so Profile and ExtendedData always give the same
        // instance.
        get { return _profile ?? (_profile = new RevitModelProfile(this)); }
    }

    public RevitModelProfile ExtendedData
    {
        get { return Profile; }
    }

    public IElement document
    {
        // Scans all document elements on every read for the project information element; First
        // throws InvalidOperationException if there is none.
        get { return ModelDoc.GetAllElements().First(e => e.Category != null && e.Category.BuiltInCategory == BuiltInCategory.OST_ProjectInformation); }
    }

    public ModelStructure model
    {
        // Builds a new structure from the layer manager's current layers on each read; it needs
        // InitData to have set ProjLayerMgr.
        get { return new ModelStructure(ProjLayerMgr.Layers); }
    }

    /// <summary>
    /// US customary when the document displays imperial units; metric otherwise, and without a document.
    /// </summary>
    public Units ActiveUnitSystem
    {
        get { return _doc != null && _doc.DisplayUnitSystem == DisplayUnit.IMPERIAL ? Units.USCustomary : Units.Metric; }
    }

    public ProjectUnitSystem UnitSystem
    {
        // A new wrapper around ActiveUnitSystem is built on each read, so it follows changes to
        // the document's display units.
        get { return new ProjectUnitSystem(ActiveUnitSystem); }
    }

   #endregion
}
}
