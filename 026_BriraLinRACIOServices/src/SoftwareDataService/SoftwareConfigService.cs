/*
 * Reads configuration data from the database through injected managers and query gateways, and
 * saves each set as a gzip file under CommonIoService.ConfigurationRootPath in a folder picked
 * from AppConfigSettings, all written with FileExtensionType.dll. Most loaders follow one pattern:
 * call a manager or gateway, build the path from the root, a folder setting and a
 * ControlledSettings file name, then hand the object to WriteGzFile. MEF fills the managers
 * through the importing constructor and sets the IO service through a property import afterwards,
 * so every loader must run after composition finishes. NonShared gives each importer its own
 * instance, but ComponentManager.Instance is a process-wide singleton that Clear empties before
 * system types and components are reloaded.
 */
namespace BriraLin.RAC.IOServices.SoftwareDataService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
	using BriraLin.RAC.Common.Extension;
	using BriraLin.RAC.Configuration.Properties;
    using BriraLin.RAC.Core.Core.IO;
    using BriraLin.RAC.Core.DB.MeasureItem;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DBAccess;
    using BriraLin.RAC.Core.Core.CalDbManager;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.Core.MeasureManager;
    using BriraLin.RAC.Core.Core.ModelCheckManager;
    using BriraLin.RAC.Core.Core.ModelMappingManager;
    using BriraLin.RAC.Core.Core.ProjectManager;
    using BriraLin.RAC.Core.Core.Property;
    using BriraLin.RAC.Core.Core.RuleManager;
    using BriraLin.RAC.Core.Core.StructureSettingManager;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.CalDb;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Enum;
    using BriraLin.RAC.Core.DB.ModelCheck;
    using BriraLin.RAC.Core.DB.ModelMapping;
    using BriraLin.Framework.Database;
    using BriraLin.RAC.API.CPI;
    using BriraLin.RAC.Core.Core;
    using System.ComponentModel.Composition;

    /// <summary>
    /// 软件所需配置数据获取服务
    /// </summary>
    [Export(typeof(ISoftwareConfigService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SoftwareConfigService : ISoftwareConfigService
    {
        #region Members

        /// <summary>
        /// 计算库数据管理接口
        /// </summary>
        private readonly ICalDbDataManager calDbDataManager;

        /// <summary>
        /// 规则转换管理接口
        /// </summary>
        private readonly IRuleManager ruleManager;

        /// <summary>
        /// 构件组合管理接口
        /// </summary>
        private readonly IComponentGroupManager componentGroupManager;

        /// <summary>
        /// 本地规则管理接口
        /// </summary>
        private readonly ILocalRuleManager localRuleManager;

        /// <summary>
        /// 工作量项管理接口
        /// </summary>
        private readonly IMeasureItemManager measureItemManager;

        /// <summary>
        /// 工程信息管理接口
        /// </summary>
        private readonly IProjInfoManager projInfoManager;

        /// <summary>
        /// 层高分组管理接口
        /// </summary>
        private readonly IStructureSettingManager structureSettingManager;

        /// <summary>
        /// 属性组管理接口
        /// </summary>
        private readonly IPropertyGroupManager propertyGroupManager;

        /// <summary>
        /// 模型检查管理接口
        /// </summary>
        private readonly IModelCheckDataManager modelCheckDataManager;

        /// <summary>
        /// 模型映射管理接口
        /// </summary>
        private readonly IMappingPlanManager mappingPlanManager;
        
        /// <summary>
        /// 基本输入输出服务接口
        /// </summary>
        private ICommonIoService commonIoService;

        /// <summary>
        /// 基本输入输出服务接口
        /// </summary>
        [Import]
        private ICommonIoService CommonIoService
        {
            // MEF sets this private imported property only after the importing constructor
            // returns, so the backing field is still null during construction; the loaders read
            // both the property and the field, which give the same instance.
            get { return this.commonIoService; }
            set { this.commonIoService = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareConfigService"/> class.
        /// </summary>
        /// <param name="calDbManager">
        /// 计算公式数据接口
        /// </param>
        /// <param name="ruleManager">
        /// 规则转换管理接口
        /// </param>
        /// <param name="componentGroupManager">
        /// 构件组合管理接口
        /// </param>
        /// <param name="localRuleManager">
        /// 本地规则管理接口
        /// </param>
        /// <param name="measureItemManager">
        /// 工作量项管理接口
        /// </param>
        /// <param name="projInfoManager">
        /// 工程信息管理接口
        /// </param>
        /// <param name="strutureSettingManager">
        /// 层高分组管理接口
        /// </param>
        /// <param name="propertyGroupManager">
        /// 属性组管理接口
        /// </param>
        /// <param name="modelCheckDataManager">
        /// 模型检查管理接口
        /// </param>
        /// <param name="mappingPlanManager">
        /// 模型映射管理接口
        /// </param>
        [ImportingConstructor]
        public SoftwareConfigService(
            ICalDbDataManager calDbManager,
            IRuleManager ruleManager,
            IComponentGroupManager componentGroupManager,
            ILocalRuleManager localRuleManager,
            IMeasureItemManager measureItemManager,
            IProjInfoManager projInfoManager,
            IStructureSettingManager strutureSettingManager,
            IPropertyGroupManager propertyGroupManager,
            IModelCheckDataManager modelCheckDataManager,
            IMappingPlanManager mappingPlanManager)
        {
            // Each injected manager is stored exactly as received, with no null checks, and the
            // fields are never reassigned afterwards.
            this.calDbDataManager = calDbManager;
            this.ruleManager = ruleManager;
            this.componentGroupManager = componentGroupManager;
            this.localRuleManager = localRuleManager;
            this.measureItemManager = measureItemManager;
            this.projInfoManager = projInfoManager;
            this.structureSettingManager = strutureSettingManager;
            this.propertyGroupManager = propertyGroupManager;
            this.modelCheckDataManager = modelCheckDataManager;
            this.mappingPlanManager = mappingPlanManager;
        }

        #endregion

        #region Implemented Interfaces

        #region ISoftwareConfigService Members
        
        /// <summary>
        /// 加载计算规则信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadCalRule(IDbOperator dbOperator)
        {
            // System types are loaded first, and that call clears the ComponentManager singleton
            // before the remaining rule data is read.
            this.LoadSysTypes(dbOperator);
            this.LoadExecuteScriptVersion(dbOperator);
            this.LoadCalDefs(dbOperator);

            // The rule version is written to the MeasureRule folder under the root, alongside the
            // deploy version, ash style and steel style files written below.
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureRule, ControlledSettings.CalRuleVersionFileName);
            var sb = this.calDbDataManager.LoadRuleVersion();
            // FileName is set on the returned object before it is serialised, so the stored object
            // carries the same file name it is saved under.
            sb.FileName = ControlledSettings.CalRuleVersionFileName;
            this.commonIoService.WriteGzFile(sb, fileFullPath, FileExtensionType.dll);

            var calDefDeployGateway = DbQueryGatewayContainer.ResolveModelDataGateway();
            var calDefDeployList = calDefDeployGateway.GetCalDefDeploy(-1, "");
            // Only the first deploy record's package version is kept. If the list is empty the
            // string is empty, but the version file is still written.
            string executeScriptMeasureRuleVersion = calDefDeployList.Count > 0 ? calDefDeployList[0].CalDefPkgVersion.ToString() : "";
            fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureRule, ControlledSettings.ExcuteScriptMeasureRuleVersionFileName);
            this.commonIoService.WriteGzFile(executeScriptMeasureRuleVersion, fileFullPath, FileExtensionType.dll);

            // Ash styles and steel styles come from the same calculation library manager, and each
            // goes to its own file in the MeasureRule folder.
            var ashStyles = this.calDbDataManager.LoadAshStyle();
            fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureRule, ControlledSettings.AshStyleFileName);
            this.commonIoService.WriteGzFile(ashStyles, fileFullPath, FileExtensionType.dll);

            var steelStyles = this.calDbDataManager.LoadSteelStyle();
            fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureRule, ControlledSettings.SteelStyleFileName);
            this.commonIoService.WriteGzFile(steelStyles, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 计算规则到计算库
        /// </summary>
        /// <param name="dbOperator">数据库操作器</param>
        private void LoadMeasureRule(IDbOperator dbOperator)
        {
            Dictionary<RuleType, int> load = this.calDbDataManager.Load();
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureRule, ControlledSettings.MeasureRuleFileName);
            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        #endregion
        #region 构件加载

        /// <summary>
        /// 加载构件信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadComponent(IDbOperator dbOperator)
        {
            // The component singleton is emptied first, so data from an earlier load does not mix
            // with the data read in this call.
            this.Clear();

            // Property group names are written before the component groups, and both come from the
            // same database operator.
            this.LoadPropertyGroupNames(dbOperator);
            this.LoadComponentGroups(dbOperator);

            // Component groups are loaded again and written to the same path that
            // LoadComponentGroups just used, so that file ends up holding the result of this
            // second load.
            var componentGroups = this.componentGroupManager.Load(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.Component, ControlledSettings.ComponentGroupFileName);
            this.commonIoService.WriteGzFile(componentGroups, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 清空构件数据
        /// </summary>
        public void Clear()
        {
            // ComponentManager.Instance is shared by the whole process, so after this call every
            // user of the singleton sees it empty until something reloads it.
            ComponentManager.Instance.Clear();
        }

        #endregion
        #region 构件加载的子方法

        /// <summary>
        /// 加载系统类型信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        private void LoadSysTypes(IDbOperator dbOperator)
        {
            // LoadSysTypes also clears the singleton, so anything loaded into ComponentManager
            // before this call is discarded.
            this.Clear();

            List<SysType> load = ComponentManager.Instance.LoadSysTypes(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.Component, ControlledSettings.SysTypeFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 加载做法类型信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        private void LoadZuofaTypes(IDbOperator dbOperator)
        {
            // Unlike LoadSysTypes, this loader does not clear the singleton. It adds to whatever
            // ComponentManager already holds and writes the zuofa types to the Component folder.
            List<ZuofaType> zuofaTypes = ComponentManager.Instance.LoadZuofaTypes(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.Component, ControlledSettings.ZuofaFileName);
            this.commonIoService.WriteGzFile(zuofaTypes, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 加载子做法版本信息
        /// </summary>
        /// <param name="variableDefine">
        /// 做法类型标识
        /// </param>
        /// <returns>
        /// 版本信息
        /// </returns>
        private IDictionary<int, string> LoadZuofaVersions(string variableDefine)
        {
            var resource = DbQueryGatewayContainer.ResolveModelDataGateway();
            var dataTable = resource.GetZuofaHistory(int.Parse(variableDefine));

            return null;
        }

        /// <summary>
        /// 加载构件组合信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        private void LoadComponentGroups(IDbOperator dbOperator)
        {
            // The list comes from the component group manager and is written as is to the
            // Component folder.
            List<ComponentGroup> load = this.componentGroupManager.Load(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.Component, ControlledSettings.ComponentGroupFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        #endregion
        #region 构件规则

        /// <summary>
        /// 加载本地规则信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadLocalRule(IDbOperator dbOperator)
        {
            // The local rule dictionary goes to the Component folder, not the MeasureRule folder
            // where the calculation rule files are written.
            Dictionary<RuleType, int> load = this.localRuleManager.Load(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.Component, ControlledSettings.ComponentRuleFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        #endregion
        #region 工作量项加载
        /// <summary>
        /// 加载工作量项
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadMeasureItem(IDbOperator dbOperator)
        {
            // Measure items are written to the MeasureItem folder. The measure properties that
            // follow go to the MeasureRule folder, so one call produces files in two folders.
            Adapter<MeasureItem> load = this.measureItemManager.Load(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureItem, ControlledSettings.MeasureItemFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
            fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.MeasureRule, ControlledSettings.MeasurePropertyFileName);

            // The stored procedure is filled with the initial parameter set of the shared
            // measure-property operation data.
            var dataTable = dbOperator.RefillDataTable("cpi_GetMeasureProperty", CommonOperationPropCollection.Instance.MeasurePropOpearationData.Initial());
            // Each row is turned into a column-name-to-value dictionary. ToDictionary throws if a
            // row holds two items with the same ColumnName. Select is deferred, so rows are only
            // converted when WriteGzFile enumerates the sequence.
            var measureProp = dataTable.AsEnumerable().Select(d =>
                {
                    var mp = MeasurePropOpearationData.Refill(d);
                    var dict = mp.RowDataItems.ToDictionary(i => i.ColumnName, i => i.Value);
                    return dict;
                });

            this.commonIoService.WriteGzFile(measureProp, fileFullPath, FileExtensionType.dll);
        }
        #endregion
        #region 模型检查控制加载
        /// <summary>
        /// 加载模型检查信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadModelCheckData(IDbOperator dbOperator)
        {
            // The loaded check results are wrapped in a ModelCheckRuleMs container, and that
            // container is what gets serialised to the ModelCheck folder.
            var rules = this.modelCheckDataManager.LoadCheckResult(dbOperator);
            var rulemss = new ModelCheckRuleMs() { ModelCheckRules = rules };
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.ModelCheck, ControlledSettings.ModelCheckRuleFileName);
            commonIoService.WriteGzFile(rulemss, fileFullPath, FileExtensionType.dll);
        }
        #endregion
        #region 工程属性加载
        /// <summary>
        /// 加载工程属性
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadProjAttribute(IDbOperator dbOperator)
        {

        }

        #endregion
        #region 层高分组

        /// <summary>
        /// 加载项目所有属性
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadStratumItem(IDbOperator dbOperator)
        {
            // The structure-setting parameters supply both the version query text and its
            // parameters, so the version read here matches the stratum data source.
            var dbParams = CommonOperationProperties.Instance.StructureSetting.Initial();

            string version = CommonDbQueryHandler.Instance.QueryForVersion(
                CommonDbQueryHandler.Instance.RetrieveVersionQueryCommandText(dbParams.Data),
                dbParams,
                dbOperator);

            // The version is saved with WriteVersion, not WriteGzFile, under the StratumItemObj
            // resource name in the Project folder.
            this.commonIoService.WriteVersion(version, Resources.StratumItemObj, AppConfigSettings.Project);

            var calDbGate = DbQueryGatewayContainer.ResolveModelDataGateway();
            var dataTable = calDbGate.GetLocalCalDb(dbOperator);
            // If the table is null or has no rows, the calculation library version is not written
            // at all, and any earlier version file is left as it was.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Rows are ordered by their numeric dbVersion and the last one is taken, so the
                // highest value wins. For example, versions "3", "12" and "7" sort as 3, 7, 12,
                // and 12 is written. A non-numeric dbVersion makes int.Parse throw.
                int localDbVersion = int.Parse(dataTable.AsEnumerable().OrderBy(d => int.Parse(d[LocalCalDb.columndbVersion].ToString())).Last()[LocalCalDb.columndbVersion].ToString().Trim());
                this.commonIoService.WriteVersion(localDbVersion, Resources.CalLibraryFile, AppConfigSettings.Common);
            }
        }

        /// <summary>
        /// 加载层高分组信息
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        public void LoadStructureSet(IDbOperator dbOperator)
        {
            // The stratum dictionary is keyed by string. It reuses the ComponentGroupFileName
            // setting but is written in the Project folder, not the Component folder.
            Dictionary<string, StratumItem> load = this.structureSettingManager.Load(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.Project, ControlledSettings.ComponentGroupFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        #endregion
        #region 属性组枚举加载

        /// <summary>
        /// 加载属性组枚举
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        private void LoadPropertyGroupNames(IDbOperator dbOperator)
        {
            // Only the id-to-name map of property groups is written here, to the PropertyGroup
            // folder, as the first step of LoadComponent.
            Dictionary<PropertyGroupID, string> load = this.propertyGroupManager.Load(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.PropertyGroup, ControlledSettings.PropertyGroupNameFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 加载属性组数据
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        private void LoadPropertyGroups(IDbOperator dbOperator)
        {
            // The manager overload that also takes a ComponentGroupID is called with -1 cast to
            // that enum. The resulting lists of operation properties are keyed by property group.
            Dictionary<PropertyGroupID, List<CommonOperationProp>> load = this.propertyGroupManager.Load(dbOperator, (ComponentGroupID)(-1));
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.PropertyGroup, ControlledSettings.PropertyGroupFileName);

            this.commonIoService.WriteGzFile(load, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 加载属性组显示数据
        /// </summary>
        /// <param name="dbOperator">
        /// 数据库操作器
        /// </param>
        private void LoadPropertyGroupDisplayInfo(IDbOperator dbOperator)
        {
            // Display info is kept per property group and written to its own file, separate from
            // the names and data files in the same PropertyGroup folder.
            Dictionary<PropertyGroupID, PropertyGroupDataDisplayInfo> propertyGroupDataDispInfo = this.propertyGroupManager.LoadDataDispInfo(dbOperator);
            string fileFullPath = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.PropertyGroup, ControlledSettings.PropertyGroupDisplayFileName);

            this.commonIoService.WriteGzFile(propertyGroupDataDispInfo, fileFullPath, FileExtensionType.dll);
        }

        /// <summary>
        /// 加载模型映射方案数据
        /// </summary>
        public void LoadMappingPlanDatas()
        {
            // Every plan gets the same coefficient from the configuration string. double.Parse
            // runs once per plan inside the lambda and throws if the setting is not a number in
            // the current culture.
            List<MappingPlan> mappingPlans = this.mappingPlanManager.LoadAllMappingPlans();
            string beishu = AppConfigSettings.RevitToG3dExchangeCoefficient;
            // A null plan list skips the coefficient step, yet the null list is still passed to
            // WriteGzFile below.
            if (mappingPlans != null)
            {
                mappingPlans.ForEach(d => RvtComponentClass.SetExchangeCoefficient(double.Parse(beishu), d.MappingPlanName));
            }

            string path = Path.Combine(this.CommonIoService.ConfigurationRootPath, AppConfigSettings.ModelMapping, ControlledSettings.MappingPlanFileName);
            this.commonIoService.WriteGzFile(mappingPlans, path, FileExtensionType.dll);
        }

        #endregion
        #endregion
    }
}
