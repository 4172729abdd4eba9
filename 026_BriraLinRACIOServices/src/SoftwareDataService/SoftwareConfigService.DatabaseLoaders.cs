/*
 * Fills the application's in-memory rule, component, property, project-attribute, structure and
 * model-mapping managers from rows returned by an IDbOperator, plus mapping plans read from SQLite
 * files under the user folder. Each public Load method runs one or more fixed queries and turns
 * every row into an entity that it adds to the matching injected manager. Within a loader the
 * order matters: quantity rules come before the deduction rules that attach to them, and component
 * classes come before the properties, show items and pile properties that look those classes up.
 * Clear empties all ten managers, so a full reload goes Clear first and then the Load calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.IO;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.Framework.Database;
using ComponentClass = BriraLin.RAC.Core.DB.Component.ComponentClass;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Measure;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using PropertyItem = BriraLin.RAC.Core.DB.Property.PropertyItem;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.ModelMappingManager;

namespace BriraLin.RAC.IOServices.SoftwareDataService
{
    /// <summary>
    /// 组件数据服务类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof (ISoftwareConfigService))]
    public class SoftwareConfigService : ISoftwareConfigService
    {
        /// <summary>
        /// Pile component type: LoadComponentClass uses it to build a ZhuangJiClass instead of a
        /// plain ComponentClass, and the extra-property step later looks that class up by this type
        /// to attach sub-type properties.
        /// </summary>
        private const ComponentType ZhuangJiComponentType = ComponentType.ZhuangJi;

        /// <summary>
        /// Injected managers that the loaders fill; the class keeps no data of its own, so
        /// everything it loads lives in these shared objects.
        /// </summary>
        private readonly ICalDbDataManager _calDbDataManager;
        private readonly IRuleManager _calRuleManager;
        private readonly IComponentGroupManager _groupManager;
        private readonly ILocalRuleManager _localRuleManager;
        private readonly IMeasureItemManager _measureItemManager;
        private readonly IProjInfoManager _projAttributeManager;
        private readonly IStructureSettingManager _structureSetManager;
        private readonly IPropertyGroupManager _propertyGroupManager;
        private readonly IModelCheckDataManager _graphicCheckDataManager;
        private readonly IMappingPlanManager _mappingPlanManager;
        /// <summary>
        /// MEF property import, set only after the importing constructor has run; it is used only
        /// by LoadMappingPlanDatas to read plan contents and to supply the default plan.
        /// </summary>
        [Import]
        private ICommonIoService CommonIoService { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="calDbDataManager"></param>
        /// <param name="calRuleManager"></param>
        /// <param name="groupManager"></param>
        /// <param name="localRuleManager"></param>
        /// <param name="measureItemManager"></param>
        /// <param name="projAttributeManager"></param>
        /// <param name="structureSetManager"></param>
        /// <param name="propertyGroupManager"></param>
        /// <param name="graphicCheckDataManager"></param>
        /// <param name="mappingPlanManager"></param>
        [ImportingConstructor]
        public SoftwareConfigService(
            ICalDbDataManager calDbDataManager,
            IRuleManager calRuleManager,
            IComponentGroupManager groupManager,
            ILocalRuleManager localRuleManager,
            IMeasureItemManager measureItemManager,
            IProjInfoManager projAttributeManager,
            IStructureSettingManager structureSetManager,
            IPropertyGroupManager propertyGroupManager,
            IModelCheckDataManager graphicCheckDataManager,
            IMappingPlanManager mappingPlanManager
            )
        {
            // Only stores the injected managers; no data is read here, so the managers stay empty
            // until the Load methods run.
            _calDbDataManager = calDbDataManager;
            _calRuleManager = calRuleManager;
            _groupManager = groupManager;
            _localRuleManager = localRuleManager;
            _measureItemManager = measureItemManager;
            _projAttributeManager = projAttributeManager;
            _structureSetManager = structureSetManager;
            _propertyGroupManager = propertyGroupManager;
            _graphicCheckDataManager = graphicCheckDataManager;
            _mappingPlanManager = mappingPlanManager;
        }

        #region 计算规则

        /// <summary>
        /// 加载计算规则
        /// </summary>
        /// <param name="linker"></param>
        public void LoadCalRule(IDbOperator linker)
        {
            // Order is required: LoadDeductionRules attaches each deduction rule's Id to an
            // already loaded quantity rule item, and the parameter and priority loads are
            // independent of the other two.
            LoadParamRules(linker);
            LoadDeductionRules(linker);
            LoadPriorityDetail(linker);
        }

        /// <summary>
        /// 加载计算参数规则
        /// </summary>
        /// <param name="linker"></param>
        private void LoadParamRules(IDbOperator linker)
        {
            // A DataSet with no table means nothing to load; the manager is left as it is rather
            // than cleared.
            var ds = linker.ExecuteDataSet(DbSql.PrmRules, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Rows whose TypeId is DBNull or empty are skipped, because the type id is the key
                // that groups items into a ParameterRule.
                if (row["TypeId"].ToString().Equals(string.Empty)) continue;
                // DBNull turns into an empty string through ToString, so the threshold and
                // parameter columns fall back to 0 when empty; RuleList is split on line breaks,
                // so a one-line cell gives a single-element list.
                var item = new ParameterRuleItem
                {
                    Id = Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    Material = row["Material"].ToString(),
                    ConstructType = row["ConstructType"].ToString(),
                    PlanePos = row["PlanePos"].ToString(),
                    QtyCode = row["QtyCode"].ToString(),
                    RuleList = row["RuleList"].ToString().Split('\n').ToList(),
                    OrderTerm = row["OrderTerm"].ToString(),
                    RuleName = row["RuleName"].ToString(),
                    RuleExplain = row["RuleExplain"].ToString(),
                    BillRuleVal = Convert.ToByte(row["BillRuleVal"]),
                    BillThreshold = row["BillThreshold"].ToString().Equals(string.Empty) ? 0 : Convert.ToDouble(row["BillThreshold"]),
                    BillParam = row["BillParam"].ToString().Equals(string.Empty) ? 0 : Convert.ToDouble(row["BillParam"]),
                    Valid = Convert.ToBoolean(row["Valid"]),
                    Remark = row["Remark"].ToString(),
                    RationRuleVal = Convert.ToByte(row["RationRuleVal"]),
                    RationThreshold = row["RationThreshold"].ToString().Equals(string.Empty) ? 0 : Convert.ToDouble(row["RationThreshold"]),
                    RationParam = row["RationParam"].ToString().Equals(string.Empty) ? 0 : Convert.ToDouble(row["RationParam"])
                };
                // Creates the per-type ParameterRule the first time a component type is met; later
                // rows of the same type add to it, and a repeated Id within a type replaces the
                // earlier item.
                if (!_calRuleManager.PrmRule.ContainsKey((ComponentType)Convert.ToInt32(row["TypeId"])))
                    _calRuleManager.PrmRule[(ComponentType)Convert.ToInt32(row["TypeId"])] = new ParameterRule();
                _calRuleManager.PrmRule[(ComponentType)Convert.ToInt32(row["TypeId"])].Items[item.Id] = item;
            }
        }

        /// <summary>
        /// 加载扣减规则
        /// </summary>
        /// <param name="linker"></param>
        private void LoadDeductionRules(IDbOperator linker)
        {
            #region 工程量规则

            // Quantity rules are loaded first in this method, because the deduction rows further
            // down look up their owning quantity item by id.
            var ds = linker.ExecuteDataSet(DbSql.DedQtyRule, CommandType.Text);
            // An empty result here returns from the whole method, so the deduction query below is
            // then not run either.
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["TypeId"].ToString().Equals(string.Empty)) continue;
                // Material and PlanePos hold an empty string when the cell holds the By.NotSelect
                // marker, so matching code sees "no choice" as empty.
                var item = new QuantityRuleItem
                {
                    Id = Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    ComponentName = row["ComponentName"].ToString(),
                    Material = row["Material"].ToString().Equals(By.NotSelect) ? string.Empty : row["Material"].ToString(),
                    PlanePos = row["PlanePos"].ToString().Equals(By.NotSelect) ? string.Empty : row["PlanePos"].ToString()
                };
                // The TypeId column is cast straight to ComponentType and used as the key of the
                // quantity rule group.
                var pid = (ComponentType)Convert.ToInt32(row["TypeId"]);
                if (!_calRuleManager.QtyRule.ContainsKey(pid))
                    _calRuleManager.QtyRule[pid] = new QuantityRule();
                _calRuleManager.QtyRule[pid].Items[item.Id] = item;
            }

            #endregion

            #region 扣减规则

            //Ded
            var dd = linker.ExecuteDataSet(DbSql.DedRule, CommandType.Text);
            // With no deduction table the quantity rules loaded above stay in place; only
            // deductions are missing.
            if (dd.Tables.Count == 0) return;
            foreach (DataRow row in dd.Tables[0].Rows)
            {
                // ItemId holds the row's TypeId, which is the Id of a quantity rule item; the
                // three lists come from splitting on '/', nothing and ',' respectively, and a
                // DBNull DedTypeId becomes component type 0.
                var item = new DeductionRuleItem
                {
                    Id = Convert.ToInt32(row["Id"]),
                    ItemId = Convert.ToInt32(row["TypeId"]),
                    RuleList = row["RuleList"].ToString().Split('/').ToList(),
                    RuleExplain = row["RuleExplain"].ToString(),
                    BillRuleVal = Convert.ToInt32(row["BillRuleVal"]),
                    RationRuleVal = Convert.ToInt32(row["RationRuleVal"]),
                    MultiFloor = Convert.ToBoolean(row["MultiFloor"]),
                    InterQtyCode = row["qtyLabelstring"].ToString(),
                    QtyCodeList = row["disArr"].ToString().Split(',').ToList(),
                    DeductTypeId = Convert.IsDBNull(row["DedTypeId"])
                        ? 0 : (ComponentType)Convert.ToInt32(row["DedTypeId"]),
                    DeductMode = (DeductMode) Convert.ToInt32(row["DedMode"]),
                    Order = Convert.ToInt32(row["nOrder"])
                };
                // Walks the quantity rule groups in dictionary order and adds this deduction's Id
                // to the first group holding an item with Id ItemId; for example deduction 12 with
                // TypeId 5 is added to item 5's Indexes, and when no group has item 5 the
                // deduction is still stored but linked to nothing.
                foreach (var qtyitem in _calRuleManager.QtyRule.Values)
                {
                    if (qtyitem.Items.ContainsKey(item.ItemId))
                    {
                        qtyitem.Items[item.ItemId].Indexes.Add(item.Id);
                        break;
                    }
                }
                // Deductions are kept in one flat dictionary by their own Id; a duplicate Id
                // overwrites the earlier entry.
                _calRuleManager.DedRule.Items[item.Id] = item;
            }

            #endregion
        }

        /// <summary>
        /// 加载优先级细节
        /// </summary>
        /// <param name="linker"></param>
        private void LoadPriorityDetail(IDbOperator linker)
        {
            // Priority details are stored by Id; a later row with the same Id replaces the earlier
            // one.
            var ds = linker.ExecuteDataSet(DbSql.PriorityDetail, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new QtyPriortyDetail
                {
                    Id = Convert.ToInt32(row["Id"]),
                    PriorityDetail = row["PriorityDetail"].ToString()
                };
                _calRuleManager.DtlRule[item.Id] = item;
            }
        }

        #endregion

        #region 构件

        /// <summary>
        /// 加载构件
        /// </summary>
        /// <param name="linker"></param>
        public void LoadComponent(IDbOperator linker)
        {
            // Groups load first, then classes (which also fill their properties, show items and
            // pile extras), then construct types, then property groups; construct types rely on
            // lookups in the group manager that the earlier steps fill.
            LoadComponentGroup(linker);
            LoadComponentClass(linker); //加载构件类型
            LoadConstructType(linker);
            LoadProperties(linker);
        }

        /// <summary>
        /// 清理构件资源
        /// </summary>
        public void Clear()
        {
            // Empties each of the ten managers so a following set of Load calls does not append to
            // old data; the list-based managers (for example ClList, ModelCheckDatas,
            // StratumItems) would otherwise collect duplicates on a second load.
            _calDbDataManager.Clear();
            _calRuleManager.Clear();
            _groupManager.Clear();
            _localRuleManager.Clear();
            _measureItemManager.Clear();
            _projAttributeManager.Clear();
            _structureSetManager.Clear();
            _propertyGroupManager.Clear();
            _graphicCheckDataManager.Clear();
            _mappingPlanManager.Clear();
        }

        /// <summary>
        /// 加载属性组
        /// </summary>
        /// <param name="linker"></param>
        private void LoadProperties(IDbOperator linker)
        {
            // Property group rows only carry an id and a name; each is handed to the property
            // group manager.
            var ds = linker.ExecuteDataSet(DbSql.PropertyGIDTable, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var group = new PropertyGroup
                                {
                                    GroupId = (PropertyGroupID) Convert.ToInt32(row["GID"]),
                                    GroupName = row["Name"].ToString()
                                };
                // Passes true as the second argument for every group read here.
                _propertyGroupManager.AddGroup(group, true);
            }
        }

        /// <summary>
        /// 加载构件组
        /// </summary>
        /// <param name="linker"></param>
        private void LoadComponentGroup(IDbOperator linker)
        {
            // Component groups carry a ShowOrder in addition to id and name; every row is added,
            // with no duplicate check in this method.
            var ds = linker.ExecuteDataSet(DbSql.ComponentGIDTable, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new ComponentGroup
                {
                    GroupId = (ComponentGroupID) Convert.ToInt32(row["GID"]),
                    GroupName =  row["Name"].ToString(),
                    ShowOrder = Convert.ToInt32(row["ShowOrder"])
                };
                _groupManager.AddComponentGroup(item);
            }
        }

        /// <summary>
        /// 加载构件类型
        /// </summary>
        /// <param name="linker"></param>
        private void LoadComponentClass(IDbOperator linker)
        {
            // Only component types with the UsedFlag parameter set to true are queried; the same
            // filter is used for the property query below.
            var ds = linker.ExecuteDataSet(DbSql.ComponentType,
                new List<IDbDataParameter>
                {
                    linker.ParameterCreator.GetParameter("UsedFlag",true)
                }, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            // Shared out variable for the TryParse calls; a cell that is empty, DBNull or not an
            // integer gives 0 instead of throwing.
            int id;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var pid = (ComponentType) Convert.ToInt32(row["TypeId"]);

                // Both branches set the same fields; only the pile type gets the ZhuangJiClass
                // subtype, which carries the AddedProperties dictionary filled later in this
                // method.
                var item = pid == ZhuangJiComponentType
                    ? new ZhuangJiClass
                    {
                        TypeId = pid,
                        GroupId = (ComponentGroupID) Convert.ToInt32(row["GID"]),
                        Name = row["Name"].ToString(),
                        Enable = Convert.ToBoolean(row["Enable"]),
                        DefaultDefName = row["DefaultDefName"].ToString(),
                        ImageId = int.TryParse(row["Image"].ToString(), out id) ? id : 0,
                        OrderIndex = int.TryParse(row["OrderIndex"].ToString(), out id) ? id : 0,
                        SysType =
                            (SysType) (int.TryParse(row["ComponentType"].ToString(), out id) ? id : 0)
                    }
                    : new ComponentClass
                    {
                        TypeId = pid,
                        GroupId = (ComponentGroupID) Convert.ToInt32(row["GID"]),
                        Name = row["Name"].ToString(),
                        Enable = Convert.ToBoolean(row["Enable"]),
                        DefaultDefName = row["DefaultDefName"].ToString(),
                        ImageId = int.TryParse(row["Image"].ToString(), out id) ? id : 0,
                        OrderIndex = int.TryParse(row["OrderIndex"].ToString(), out id) ? id : 0,
                        SysType =
                            (SysType) (int.TryParse(row["ComponentType"].ToString(), out id) ? id : 0)
                    };
                // Each class is registered with the group manager; the property and show steps
                // below find classes through it.
                _groupManager.AddComponentClass(item);
            }
            // Properties are read after all classes exist, so each one can be routed to the class
            // of its TypeId.
            ds = linker.ExecuteDataSet(DbSql.AllProperties,
                new List<IDbDataParameter>
                {
                    linker.ParameterCreator.GetParameter("UsedFlag", true)
                }, CommandType.Text);
            if (ds.Tables.Count != 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // QuantityItemIdList parses a comma list of ints, for example "3,7" gives [3,
                    // 7], and an empty cell gives an empty list; CalculationExpress is parsed by
                    // SplitCalculationExpress.
                    var item = new PropertyItem
                    {
                        Id = Convert.ToInt32(row["PID"]),
                        TypeId = (ComponentType) Convert.ToInt32(row["TypeId"]),
                        Code = row["PCode"].ToString(),
                        Name = row["PName"].ToString(),
                        Unit = row["PUnit"].ToString(),
                        DataType =
                            (DataType) (int.TryParse(row["DataType"].ToString(), out id) ? id : 0),
                        ControlType =
                            (ControlType) (int.TryParse(row["ControlType"].ToString(), out id) ? id : 0),
                        ValidateExpr = row["ValidateExpr"].ToString(),
                        InvalidMsg = row["InvalidMsg"].ToString(),
                        HintMsg = row["HintMsg"].ToString(),
                        OrderIndex = Convert.ToInt32(row["OrderIndex"]),
                        GroupId = (PropertyGroupID) Convert.ToInt32(row["GID"]),
                        UseInBillRationExp = Convert.ToBoolean(row["UseInBillRationExp"]),
                        AffectDrawChange = Convert.ToBoolean(row["AffectDrawChange"]),
                        WhoDecideFlag = (WhoDecideFlag) Convert.ToInt32(row["WhoDecideFlag"]),
                        QuantityItemIdList =
                            !string.IsNullOrEmpty(row["QuantityItemIdList"].ToString())
                                ? row["QuantityItemIdList"].ToString().Split(',').ToList().ConvertAll(int.Parse)
                                : new List<int>(),
                        CalculationExpress = SplitCalculationExpress(row["CalculationExpress"].ToString()),
                        IsEnable = Convert.ToBoolean(row["IsEnable"]),
                        Editable = Convert.ToBoolean(row["Editable"])
                    };
                    // A pick list cell is either a query text starting with "Select", whose result
                    // rows become the choices, or a literal list of choices.
                    var pickList = row["PickList"].ToString();
                    if (pickList.StartsWith("Select"))
                    {
                        // The placeholder token is replaced by the numeric component type, so one
                        // stored query serves every type; for TypeId 30 it receives 30.
                        pickList = pickList.Replace("@@TYPEID@@", Convert.ToInt32(item.TypeId).ToString());
                        DataSet rowSet = linker.ExecuteDataSet(pickList, CommandType.Text);
                        if (rowSet.Tables.Count != 0)
                        {
                            // Only the first column of each result row is used; when the query
                            // returns no table the PickList property is left unset.
                            item.PickList = new List<string>();
                            foreach (DataRow choiceRow in rowSet.Tables[0].Rows)
                            {
                                item.PickList.Add(choiceRow[0].ToString());
                            }
                        }
                    }
                    else
                    {
                        // Literal lists are split on both '|' and '?', dropping empty pieces, so
                        // "A|B||C" gives [A, B, C].
                        item.PickList =
                            pickList.Split(new[] {'|', '?'}, StringSplitOptions.RemoveEmptyEntries)
                                .ToList();
                    }
                    // Properties whose type has no loaded class (for example because the class was
                    // filtered out by UsedFlag) are dropped.
                    if (_groupManager.ComponentClassesByTypes.ContainsKey(item.TypeId))
                    {
                        _groupManager.ComponentClassesByTypes[item.TypeId].ModifyProperty(item);
                    }
                }
            }
            #region 加载构件属性展示

            // Show items map a property code to whether it is checked for display, per component
            // class.
            ds = linker.ExecuteDataSet(DbSql.AllPropertyShow, CommandType.Text);
            if (ds.Tables.Count != 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var item = new PropertyShowItem
                    {
                        Id = Convert.ToInt32(row["ID"]),
                        Code = row["CidPcode"].ToString(),
                        Name = row["CidPName"].ToString(),
                        PropType = row["PropType"].ToString(),
                        IsCheck = Convert.ToBoolean(row["ISCheck"])
                    };
                    var proCode = row["ProCode"].ToString();
                    // The class is found by the row's ProCode; rows whose code matches no class,
                    // or whose class is not indexed by type, are skipped, and an item with an
                    // existing Id replaces the old one.
                    var proClass = _groupManager.GetComponent(proCode);
                    if (proClass != null && _groupManager.ComponentClassesByTypes.ContainsKey(proClass.TypeId))
                        _groupManager.ComponentClassesByTypes[proClass.TypeId].ShowProperties[item.Id] = item;
                }
            }
            #endregion

            #region 加载构件附加属性
            // Extra pile properties, grouped by pile sub-type.
            ds = linker.ExecuteDataSet(DbSql.AllZhuJiProperties, CommandType.Text);
            if (ds.Tables.Count != 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var item = new ZhuangJiPropertyItem
                    {
                        SubType = (ZhuangJiType) Convert.ToInt32(row["StruType"]),
                        Code = row["PCode"].ToString(),
                        Name = row["PName"].ToString(),
                        Expression = row["CalExpr"].ToString(),
                        Unit = row["PUnit"].ToString()
                    };
                    // Looked up again for every row; if no pile class was loaded, each row is
                    // skipped and nothing is added.
                    var pileClass = _groupManager.GetComponent(ZhuangJiComponentType) as ZhuangJiClass;
                    if (pileClass == null) continue;
                    // One list per pile sub-type is created on first use and rows are appended in
                    // query order, so duplicates are kept.
                    if (!pileClass.AddedProperties.ContainsKey(item.SubType))
                        pileClass.AddedProperties[item.SubType] = new List<ZhuangJiPropertyItem>();
                    pileClass.AddedProperties[item.SubType].Add(item);
                }
            }
            #endregion
        }

        /// <summary>
        /// 分解计算表达式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private IDictionary<int, string> SplitCalculationExpress(string str)
        {
            // Turns "index:expression" pairs separated by ';' into a dictionary; for "1:A*B;2:C"
            // it returns {1: "A*B", 2: "C"}, and an empty or null input returns an empty
            // dictionary.
            var dict = new Dictionary<int, string>();

            if (!string.IsNullOrEmpty(str))
            {
                var parts = str.Split(';'); //按分隔符拆分成数组
                foreach (var expressStr in parts)
                {
                    // Empty pieces from a trailing or doubled ';' are ignored.
                    if (string.IsNullOrEmpty(expressStr)) continue;
                    var realexpress = expressStr.Split(':');
                    int nIndex;
                    // A piece is kept only when it splits into exactly two parts and the first is
                    // an integer, so "x:A" and "3:A:B" are dropped; a repeated index keeps the
                    // last expression.
                    if (realexpress.Length == 2 && int.TryParse(realexpress[0], out nIndex))
                    {
                        dict[nIndex] = realexpress[1];
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// 加载构件里面分项信息
        /// </summary>
        /// <param name="linker"></param>
        private void LoadConstructType(IDbOperator linker)
        {
            // Construct type rows are matched against every dictionary in the manager's
            // ConstructTypes; the outer loop is over dictionaries, so the whole table is scanned
            // once per dictionary.
            var ds = linker.ExecuteDataSet(DbSql.AllConstructType, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (var dict in _groupManager.ConstructTypes.Values)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var pid = (ComponentType) Convert.ToInt32(row["TypeId"]);
                    // A row is added only to dictionaries that already hold a list for its
                    // component type; a row matching keys in several dictionaries is added to each
                    // as a separate ConstructType object.
                    if (!dict.ContainsKey(pid)) continue;
                    var item = new ConstructType
                    {
                        TypeId = (ConstructTypeID) Convert.ToInt32(row["AutoId"]),
                        ComponentId = pid,
                        Code = row["Pcode"].ToString(),
                        Name = row["PName"].ToString(),
                        SysType = (SysType) Convert.ToInt32(row["ComponentType"])
                    };
                    dict[pid].Add(item);
                }
            }
        }

        #endregion

        #region 本地规则

        /// <summary>
        /// 加载本地规则
        /// </summary>
        /// <param name="linker"></param>
        public void LoadLocalRule(IDbOperator linker)
        {
            // Local rules come from a single query; Condition is the comma-split list of the
            // Condition column.
            var ds = linker.ExecuteDataSet(DbSql.LocalRules, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new LocalRule
                {
                    Id = Convert.ToInt32(row["RuleID"]),
                    Code = row["RuleCode"].ToString(),
                    Name = row["RuleName"].ToString(),
                    ComponentName = row["CompOrPlanCode"].ToString(),
                    Condition = row["Condition"].ToString().Split(',').ToList(),
                    Value2Set = Convert.ToDouble(row["Value2Set"]),
                };
                // Adding goes through the manager, so any duplicate handling is the manager's.
                _localRuleManager.AddLocalRule(item);
            }
        }

        #endregion

        #region 计量分项

        /// <summary>
        /// 加载计量分项
        /// </summary>
        /// <param name="linker"></param>
        public void LoadMeasureItem(IDbOperator linker)
        {
            // Measure items are appended in query order, with no duplicate check.
            var ds = linker.ExecuteDataSet(DbSql.MeasureItem, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new MeasureItem()
                {
                    Id = Convert.ToInt32(row["NID"]),
                    Name = row["NAME"].ToString(),
                    Tybh = row["TYBH"].ToString(),
                    Dfbh = row["Dfbh"].ToString()
                };
                _measureItemManager.MeasureItemList.Add(item);
            }
        }

        #endregion

        #region 检查项

        /// <summary>
        /// 加载检查项
        /// </summary>
        /// <param name="linker"></param>
        public void LoadModelCheckData(IDbOperator linker)
        {
            // Check items are appended in query order; a DBNull in a bool or double column makes
            // the Convert call throw.
            var ds = linker.ExecuteDataSet(DbSql.ModelCheckData, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new ModelCheckData
                {
                    CheckItem = row["CheckItem"].ToString(),
                    Code = row["Code"].ToString(),
                    Category = row["Category"].ToString(),
                    IsChecked = Convert.ToBoolean(row["IsChecked"]),
                    Enable = Convert.ToBoolean(row["Enable"]),
                    Description = row["Description"].ToString(),
                    Accuracy = Convert.ToDouble(row["Accuracy"]),
                    IsReadOnly = Convert.ToBoolean(row["IsReadOnly"]),
                    AccuracyExplanation = row["AccuracyExplanation"].ToString()
                };
                _graphicCheckDataManager.ModelCheckDatas.Add(item);
            }
        }

        #endregion

        #region 项目特征词条

        /// <summary>
        /// 加载项目特征词条
        /// </summary>
        /// <param name="linker"></param>
        public void LoadProjAttribute(IDbOperator linker)
        {
            // Project attribute rows; PickList uses the same '|' and '?' split as component
            // properties.
            var ds = linker.ExecuteDataSet(DbSql.ProjProperty, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            // Empty or non-numeric DataType gives 0, and an empty SortNum also gives 0.
            int id;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new ProjectInfoItem
                {
                    Id = Convert.ToInt32(row["PID"]),
                    Code = row["Code"].ToString(),
                    Name = row["Name"].ToString(),
                    Unit = row["Unit"].ToString(),
                    DataType =
                        (DataType) (int.TryParse(row["DataType"].ToString(), out id) ? id : 0),
                    PickList = row["PickList"].ToString().Split(new[] {'|', '?'}, StringSplitOptions.RemoveEmptyEntries)
                        .ToList(),
                    ValidateExpr = row["ValidateExpr"].ToString(),
                    InvalidMsg = row["InvalidMsg"].ToString(),
                    DefVal = row["DefVal"].ToString(),
                    Remark = row["Remark"].ToString(),
                    IsPrjCharacter = Convert.ToBoolean(row["IsPrjCharacter"]),
                    SortNum =
                        row["SortNum"].ToString().Equals(string.Empty) ? 0 : Convert.ToInt32(row["SortNum"]),
                    Explain = row["Explain"].ToString(),
                    IsRequired = Convert.ToBoolean(row["IsRequired"]),
                    ShowOut = Convert.ToBoolean(row["ShowOut"]),
                    SpeciType = Convert.ToInt32(row["SpeciType"]),
                    SortStandard = row["SortStandard"].ToString()
                };
                // Keys are upper-cased codes, so "abc" and "ABC" land on the same entry and the
                // later row wins; lookups must upper-case the code too.
                var code = item.Code.ToUpper();
                _projAttributeManager.ProjAttrDict[code] = item;
            }
        }

        /// <summary>
        /// 加载地层信息
        /// </summary>
        /// <param name="linker"></param>
        public void LoadStratumItem(IDbOperator linker)
        {
            // Soil layer rows are appended to StratumItems in query order, so a second load
            // without Clear repeats them.
            var ds = linker.ExecuteDataSet(DbSql.ProjMiscSoilInfo, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new StratumItem
                {
                    Id = Convert.ToInt32(row["Id"]),
                    Name = Convert.ToString(row["name"]),
                    IsRock = Convert.ToBoolean(row["IsRock"]),
                    DiaHs = Convert.ToString(row["DiaHs"]),
                    DeepHs = Convert.ToString(row["DeepHs"]),
                    WetHs = Convert.ToBoolean(row["WetHs"])
                };
                _projAttributeManager.StratumItems.Add(item);
            }
        }

        #endregion

        #region 结构构建规则

        /// <summary>
        /// 加载结构构建规则
        /// </summary>
        /// <param name="linker"></param>
        public void LoadStructureSet(IDbOperator linker)
        {
            // The three structure tables are independent; each loader appends its rows to its own
            // list on the structure setting manager.
            LoadCl(linker);
            LoadJdff(linker);
            LoadKz(linker);
        }

        /// <summary>
        /// 加载材料规则
        /// </summary>
        /// <param name="linker"></param>
        private void LoadCl(IDbOperator linker)
        {
            // Material rows; every row is appended, even if an Id repeats.
            var ds = linker.ExecuteDataSet(DbSql.StructureSetCl, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new ConstructCl()
                {
                    Layer = row["Layer"].ToString(),
                    CompName = row["CompName"].ToString(),
                    Cl = row["Cl"].ToString(),
                    Id = Convert.ToInt32(row["Id"]),
                    Jbzz = row["JBZZ"].ToString(),
                    Sxlx = row["SXLX"].ToString(),
                    Qtcl = row["QTCL"].ToString(),
                    Clmc = row["CLMC"].ToString()
                };
                _structureSetManager.ClList.Add(item);
            }
        }

        /// <summary>
        /// 加载节点连接规则
        /// </summary>
        /// <param name="linker"></param>
        private void LoadJdff(IDbOperator linker)
        {
            // Joint rows are appended in query order with no duplicate check.
            var ds = linker.ExecuteDataSet(DbSql.StructureJdff, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new ConstructJdff()
                {
                    Layer = row["Layer"].ToString(),
                    CompName = row["CompName"].ToString(),
                    ConstructType = row["ConstructType"].ToString(),
                    Jdff = row["Jdff"].ToString(),
                    Id = Convert.ToInt32(row["Id"])
                };
                _structureSetManager.JdffList.Add(item);
            }
        }

        /// <summary>
        /// 加载抗震等级规则
        /// </summary>
        /// <param name="linker"></param>
        private void LoadKz(IDbOperator linker)
        {
            // Seismic grade rows are appended in query order with no duplicate check.
            var ds = linker.ExecuteDataSet(DbSql.StructureKz, CommandType.Text);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new ConstructKz()
                {
                    Id = Convert.ToInt32(row["Id"]),
                    Layer = row["Layer"].ToString(),
                    CompName = row["CompName"].ToString(),
                    Kzdj = row["Kzdj"].ToString(),
                    ConstructType = row["ConstructType"].ToString()
                };
                _structureSetManager.KzList.Add(item);
            }
        }

        #endregion

        #region 模型转换策略

        /// <summary>
        /// 加载模型转换策略
        /// </summary>
        public void LoadMappingPlanDatas()
        {
            // Plans come from a subfolder of the user folder; if the folder does not exist only
            // the default plan below is added.
            var directoryInfo = Path.Combine(CoreSetting.UserFolder, UserFolderSubFolders.MappingPlanSubFolder);
            if (Directory.Exists(directoryInfo))
            {
                foreach (var planPath in Directory.GetFiles(directoryInfo))
                {
                    // Only files ending with the mapping plan extension are opened; other files in
                    // the folder are skipped.
                    if (!planPath.EndsWith(ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan)))
                        continue;
                    // Directory.GetFiles returns paths that already include the folder, and
                    // Path.Combine returns its second argument unchanged when that argument is
                    // rooted.
                    var path = Path.Combine(directoryInfo, planPath);
                    // Each plan file is its own SQLite database; the using block disposes the
                    // connection after the plan is read, even if reading throws.
                    using (var linker = new DbOperator(path, null, null,
                        BriraLin.Framework.Database.DbCategory.SQLite))
                    {
                        linker.Open();
                        // The plan name is the file name without extension, for example
                        // "Beams.ext" becomes "Beams".
                        var planItem = new MappingPlanItem
                        {
                            PlanName = Path.GetFileNameWithoutExtension(path)
                        };
                        // Plan contents are filled through the imported service, which must
                        // already be set by MEF when this runs.
                        CommonIoService.LoadMappingPlanItem(linker, planItem);
                        _mappingPlanManager.Add(planItem);
                    }
                }
            }
            // Makes sure at least one plan exists: if no file was loaded, and no plan was already
            // in the manager, the service's default plan is added.
            if (_mappingPlanManager.GetAllPlanNames().Count == 0)
            {
                _mappingPlanManager.Add(CommonIoService.GetDefaultPlanItem());
            }
        }
        #endregion
    }
}
