using BriraLin.RAC.Core.Core.AutoLayoutManager;
using BriraLin.RAC.Core.Core.ChoiceSetManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.Core.TimeManagerManager;
using BriraLin.RAC.Core.Core.ZhuangShiDefineManager;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.UndoRedo;
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// Per-document project state: the model document, its links and every per-project manager.
    /// </summary>
    public interface IRevitModel : IRevitModelBase
    {
        /// <summary>
        /// 项目文件唯一ID
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 文档类型
        /// </summary>
        ProductType ModelType { get; set; }

        /// <summary>
        /// 文档文件名称
        /// </summary>
        string PathName { get; set; }

        /// <summary>
        /// Revit文档
        /// </summary>
        IDocument ModelDoc { get; set; }

        /// <summary>
        /// The model's document as its analyses read it: its finished level and its instances by kind.
        /// </summary>
        RevitModelDocument Document { get; }

        /// <summary>
        /// Revit文档链接列表
        /// </summary>
        IList<ILinkRevitModel> LinkRevitModels { get; set; }

        /// <summary>
        /// 可见性
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// 是否是新添加的文档
        /// </summary>
        bool IsAdd { get; }

        /// <summary>
        /// 楼层是否改变
        /// </summary>
        bool IsLayerChanged { get; set; }

        /// <summary>
        /// Set while a calculation is running.
        /// </summary>
        bool IsCalculating { get; set; }

        /// <summary>
        /// Elements added to the document.
        /// </summary>
        IList<IElement> AddElements { get; }

        /// <summary>
        /// Link instance ids added to the document.
        /// </summary>
        IList<string> AddLinkInstanceIds { get; set; }

        /// <summary>
        /// Visibility of each built-in category, keyed by category.
        /// </summary>
        IDictionary<BuiltInCategory, bool> CateVisible { get; }

        /// <summary>
        /// 图形统计过滤器管理
        /// </summary>
        ICalculateFilterManager CalculateFilterManager { get; }

        /// <summary>
        /// 表格统计过滤器管理
        /// </summary>
        IStatisticsFilterManager StatisticsFilterManager { get; }

        /// <summary>
        /// 图形构件管理
        /// </summary>
        IModelComponentManager ModelComponentManager { get; }

        /// <summary>
        /// 表格构件管理
        /// </summary>
        ITableComponentManager TableComponentManager { get; }

        /// <summary>
        /// 清单做法管理
        /// </summary>
        IMethodManager QdMethodManager { get; }

        /// <summary>
        /// 补充子目做法管理
        /// </summary>
        IMethodManager DeMethodManager { get; }

        /// <summary>
        /// 构件属性显示管理
        /// </summary>
        IPropertyShowManager PropertyShowManager { get; }

        /// <summary>
        /// 做法模板管理
        /// </summary>
        IMethodTemplateManager MethodTemplateManager { get; }

        /// <summary>
        /// 系统命令管理
        /// </summary>
        IRacCommandManager RacCommandManager { get; }

        /// <summary>
        /// 工程撤销重做管理
        /// </summary>
        IUndoRedoDataManager UndoRedoDataManager { get; }

        /// <summary>
        /// 屋顶/顶棚相交构件扣减管理
        /// </summary>
        IIntersectComponentManager IntersectComponentManager { get; }

        /// <summary>
        /// 工程扣减设置信息
        /// </summary>
        IProjDeductionRuleManager ProjDeductionRuleMgr { get; }

        /// <summary>
        /// 工程楼层信息
        /// </summary>
        IProjLayerManager ProjLayerMgr { get; }

        /// <summary>
        /// 工程信息
        /// </summary>
        IProjInfoValueManager ProjInfoMgr { get; }

        /// <summary>
        /// 工程参数规则信息
        /// </summary>
        IProjLocalRuleManager ProjLocalRuleMgr { get; }

        /// <summary>
        /// 工程测量单位管理
        /// </summary>
        IProjMeasureManager ProjMeasureMgr { get; }

        /// <summary>
        /// 工程量输出设置信息
        /// </summary>
        IProjOutputRuleManager ProjOutputRuleMgr { get; }

        /// <summary>
        /// 工程参数规则信息
        /// </summary>
        IProjParameterRuleManager ProjParameterRuleMgr { get; }

        /// <summary>
        /// 工程施工组织设计
        /// </summary>
        IProjectStructureSettingManager ProjStructureSetMgr { get; }

        /// <summary>
        /// 工程构件专业属性
        /// </summary>
        IPropertyManager ComponentPropertyMgr { get; }

        /// <summary>
        /// Model mapping data for this project.
        /// </summary>
        ModelMappingData ModelMappingData { get; }

        ILayerOwnerManager LayerOwnerMgr { get; }

        IGroupNumberManager GroupNumberManager { get; }

        /// <summary>
        /// The stores of the model's objects by their type.
        /// </summary>
        ObjectRepositoryFactory RepostitoryFactory { get; }

        IComponentTimeManager ComponentTimeManager { get; }

        ICheckResultDataManager CheckResultDataManager { get; }

        IChoiceSetDataManager ChoiceSetDataManager { get; }

        ITimeManagerManager TimeManagerManager { get; }

        /// <summary>
        /// Mapping settings keyed by name, each switched on or off.
        /// </summary>
        IDictionary<string, bool> MapSettingDict { get; }

        IExternalWallsWithLayersManager ExternalWallsWithLayersManager { get; }

        IBuildingAreaWithLayersManager BuildingAreaWithLayersManager { get; }

        IAutoLayoutDataManager AutoLayoutDataManager { get; }

        IProjZhuangShiDefineManager ZhuangShiDefineManager { get; }

        /// <summary>
        /// Returns the existing link model for this instance id, or creates one.
        /// </summary>
        ILinkRevitModel CreateOrGetLinkRevitModel( string linkInstanceId );

        /// <summary>
        /// 依据链接实例id删除链接文档
        /// </summary>
        /// <param name="linkInstanceId"></param>
        /// <returns></returns>
        bool DeleteLinkRevitModel( string linkInstanceId );

        /// <summary>
        /// Loads the project data for this model.
        /// </summary>
        void InitData();

        /// <summary>
        /// Clears the project data held for this model.
        /// </summary>
        void Clear();

        /// <summary>
        /// 通过链接实例Id获得项目文档
        /// </summary>
        /// <param name="linkInstanceId"></param>
        /// <returns></returns>
        IRevitModelBase GetRevitModelByLinkInstanceId( string linkInstanceId );

        /// <summary>
        /// Reverse of GetRevitModelByLinkInstanceId: finds the link instance id for a document.
        /// </summary>
        string GetLinkInstanceIdByDocument( IDocument doc );

        /// <summary>
        /// 获取工程文件的绝对路径（不带扩展名）
        /// </summary>
        string GetProjectFilePathWithoutExtension();

        /// <summary>
        /// The rule database the model calculates with (the active working one); null when none is loaded.
        /// </summary>
        BriraLin.RAC.Core.Core.CalDbManager.RuleDefinition RuleDefinition { get; }

        /// <summary>
        /// The model's classification among rule templates; null when the model has none.
        /// </summary>
        string ClassificationCode { get; }

        /// <summary>
        /// Whether the model's document is open.
        /// </summary>
        bool IsLoaded { get; }

        /// <summary>
        /// The model's name: its file's name without the extension.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The model's category among the databases' models: its product type.
        /// </summary>
        int DbModelCategoryId { get; }

        /// <summary>
        /// The model's links of a family type parameter to the property an opening is deducted by.
        /// </summary>
        IList<LinkData> LinkData { get; }

        /// <summary>
        /// What the project keeps in its Revit document.
        /// </summary>
        RevitModelProfile Profile { get; }

        /// <summary>
        /// The data the session keeps with the document (its profile).
        /// </summary>
        RevitModelProfile ExtendedData { get; }

        /// <summary>
        /// The element standing for the model's document: its project information.
        /// </summary>
        IElement document { get; }

        /// <summary>
        /// The model's storeys as the calculation filter reads them.
        /// </summary>
        ModelStructure model { get; }

        /// <summary>
        /// The unit system the model's document shows its values in.
        /// </summary>
        Units ActiveUnitSystem { get; }

        /// <summary>
        /// The display formats of the unit kinds in the model's unit system.
        /// </summary>
        ProjectUnitSystem UnitSystem { get; }
    }
}
