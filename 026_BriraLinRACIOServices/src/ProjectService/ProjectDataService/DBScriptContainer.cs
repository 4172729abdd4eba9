/*
 * Keeps the schema of the project file in two dictionaries built once, when the class is first
 * used: Tables maps each table name to its column list, and Views maps each view name to its
 * SELECT. CreateTables issues CREATE TABLE IF NOT EXISTS for every entry of Tables and then CREATE
 * VIEW IF NOT EXISTS for every entry of Views. A file that already holds part of the schema only
 * gains what it lacks. The Get*Script methods return fixed clean, insert and select statements
 * whose @-parameters carry the column names declared in Tables. CreateCalculatedResultTables is
 * separate: it writes Access-style DDL for another file and has no IF NOT EXISTS guard.
 */
using System.Collections.Generic;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.ModelMapping;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// The SQL scripts of the project file: the CREATE statement of every table the save steps write and of the views
    /// the load steps read, and the clean/insert/select scripts of the table-instance, group, intersection, property-show and
    /// time-manager tables. Column types follow what the save steps bind: text, whole numbers (also flags written
    /// as 1/0) and reals.
    /// </summary>
    internal static class DBScriptContainer
    {
        /// <summary>
        /// Picks which statement GetTableInstanceScript returns. Any value other than eClean or
        /// eInsert falls to the switch's default and gets the SELECT.
        /// </summary>
        public enum SqlTableInstanceType { eClean, eInsert, eSelect }
        /// <summary>
        /// Works like the table-instance selector: any value other than eClean or eInsert gives the
        /// SELECT over GroupInstance.
        /// </summary>
        public enum SqlGroupType { eClean, eInsert, eSelect }
        /// <summary>
        /// Works like the table-instance selector: any value other than eClean or eInsert gives the
        /// SELECT over IntersectComponents.
        /// </summary>
        public enum SqlIntersectType { eClean, eInsert, eSelect }
        /// <summary>
        /// Works like the table-instance selector: any value other than eClean or eInsert gives the
        /// SELECT over PropertyShow.
        /// </summary>
        public enum SqlPropertyShowType { eClean, eInsert, eSelect }
        /// <summary>
        /// Has no eSelect: GetTimeManagerScript tests only for eClean, so every other value yields
        /// the INSERT.
        /// </summary>
        public enum SqlTimeManagerType { eClean, eInsert }
        /// <summary>
        /// Also has no eSelect: any value but eClean yields the seven-column INSERT.
        /// </summary>
        public enum SqlTimeManagerSimulateSettingsType { eClean, eInsert }

        /// <summary>
        /// These names serve both as keys in Tables and inside the scripts below, so the created
        /// table and the statements against it use one spelling. Renaming here changes both at
        /// once.
        /// </summary>
        private const string TableInstance = "TableInstance";
        private const string GroupInstance = "GroupInstance";
        private const string IntersectComponents = "IntersectComponents";
        private const string PropertyShow = "PropertyShow";

        // The work methods' tables: the columns their inserts name, then the items' own fields (written by an update
        // of the row inserted).
        private const string MethodColumns = "Layer TEXT, Guid TEXT, CategoryGuid TEXT, ComponentTypeInt INTEGER, Name TEXT, CustomName TEXT, " +
                                             "ComponentName TEXT, MaterialName TEXT, IsDefault INTEGER, LockTimeStr TEXT, LockUser TEXT, " +
                                             "LastEditTimeStr TEXT, LastEditUser TEXT, BuildStrategyGuid TEXT, Selected INTEGER, Priority INTEGER, " +
                                             "ExpressionsForCheck TEXT, GroupNumber TEXT, UsedMethodItems TEXT, CurrentMethodItems TEXT";
        /// <summary>
        /// Appended to the end of both the MethodItem_Qd and MethodItem_De column lists, so adding
        /// a column here adds it to both tables.
        /// </summary>
        private const string ItemColumns = "ShowId INTEGER, NumberText TEXT, IsCs INTEGER, Expression TEXT, Unit TEXT, PropExpression TEXT, " +
                                           "Value REAL, CalculateExpression TEXT";
        // The positional inserts of the quota instance items write the columns in this order.
        private const string InstanceItemColumns = "Id INTEGER, ShowId INTEGER, NumberText TEXT, IsCs INTEGER, Name TEXT, " +
                                                   "Expression TEXT, Unit TEXT, PropExpression TEXT, Value REAL, CalculateExpression TEXT, " +
                                                   "IsFromFriend INTEGER, CodeConversions TEXT, AssignedConversion TEXT, TranslatedConversions TEXT";
        /// <summary>
        /// Shared by MODELDEF, NONMODELDEF, MODELINS and NONMODELINS, which differ only in the
        /// leading id column, DBCompDefID or DBCompInsID.
        /// </summary>
        private const string PropertyColumns = "CODE TEXT, VALUE REAL, TEXT TEXT, ISVALUEFROMTEXT INTEGER";
        /// <summary>
        /// Used unchanged for both Bld_ATLOT_GLCT_RULE and Bld_ATLOT_YD_RULE, so those two tables
        /// always have identical columns; column names such as WALLTHINKLESS are used as they
        /// stand.
        /// </summary>
        private const string GuoLiangColumns = "CODE TEXT, MATERIAL TEXT, WALLTHICKMORE REAL, WALLTHINKLESS REAL, OPENINGWIDEMORE REAL, " +
                                               "OPENINGWIDELESS REAL, HEIGHT REAL, LENGTH REAL, ISCHECK INTEGER";

        /// <summary>
        /// Static readonly fields are initialised in the order they are written, so Tables is built
        /// before Views. Both are built once per process and never changed afterwards. A duplicate
        /// key makes Dictionary.Add or the collection initializer throw ArgumentException while the
        /// type initialises, and every later use of the class then fails with
        /// TypeInitializationException.
        /// </summary>
        private static readonly IDictionary<string, string> Tables = CreateTableList();

        /// <summary>
        /// Fills a collection initializer with the fixed tables, then uses Add for the tables whose
        /// names come from formats and ModelMappingData constants. Every name, literal or constant,
        /// must be distinct from all the others.
        /// </summary>
        private static IDictionary<string, string> CreateTableList()
        {
            // Each value is pasted verbatim between the parentheses of GetCreateTableScript, so it
            // must be a valid column list. Keys are bracketed there, so Chinese names need no
            // quoting. A keyword column such as Index must still be quoted inside the value, as
            // ProjectLocalRule does.
            var tables = new Dictionary<string, string>
            {
                { "t_Project_Version", "Version TEXT, Date TEXT, Year INTEGER" },
                { "t_Revit_Model_Info", "Guid TEXT" },
                { "t_Link_Doc_Info", "Guid TEXT" },
                { "t_Project_Info", "code TEXT, textValue TEXT" },
                { "t_Group_Number", "Name TEXT, Color TEXT, Description TEXT" },
                { "工程量项组合", "类型 INTEGER, ID INTEGER, 构件类名 TEXT, 项目名 TEXT, 编码 TEXT, 属性类型 TEXT, 表达式 TEXT, 是否算量项 INTEGER, " +
                             "是否属性组合项 INTEGER, 基础换算ID列表 TEXT, 分组标志 TEXT, 单位 TEXT" },
                { "工程基础换算设置", "ID INTEGER, 构件ID INTEGER, 构件类名 TEXT, 属性名 TEXT, 编码 TEXT, 表达式 TEXT, 类型 TEXT, 是否修改 INTEGER, " +
                              "算法分析 TEXT, 属性类型 TEXT, 取特殊值 TEXT, 偏码位置 TEXT, 单位 TEXT, 是否排除 INTEGER" },
                { "extraction_deduction_rule", "id INTEGER, mode_type INTEGER, quantity_item_id INTEGER" },
                { "extraction_deduction_rule_list", "extraction_deduction_rule_id INTEGER, deduction_rule_id INTEGER" },
                { "extraction_parameter_rule", "mode_type INTEGER, extraction_deduction_rule_id INTEGER, parameter REAL, rule_value INTEGER, threshold REAL" },
                { "ProjectLocalRule", "\"Index\" INTEGER, Value REAL" },
                { "ProjectMeasure", "Indexes INTEGER" },
                { "ProjectLayer", "Id TEXT, RvtId TEXT, Name TEXT, Level REAL, Height REAL, Area REAL, ConnectAmount INTEGER, StandardLayer INTEGER, " +
                                  "Instruction TEXT, IsBase INTEGER, TopClipPlaneLevel TEXT, CutPlaneLevel TEXT, BottomClipPlaneLevel TEXT, " +
                                  "ViewDepthPlaneLevel TEXT, TopClipPlaneOffset REAL, CutPlaneOffset REAL, BottomClipPlaneOffset REAL, " +
                                  "ViewDepthPlaneOffset REAL, ViewDisplayStyle INTEGER, ViewUnderlay TEXT" },
                { "ProjectLayerOwner", "Mode INTEGER, Indexes TEXT" },
                { "ProjectStructureSetTcl", "LayerIds TEXT, ActionTypeIds TEXT, Clmc TEXT, Qddj TEXT, Jbzz TEXT" },
                { TableInfo.TableName_ProjectQtclSetting, "LayerIds TEXT, ActionTypeIds TEXT, Sjmc TEXT, Sjdj TEXT, Qtmc TEXT" },
                { TableInfo.TableName_ProjectKzdjSetting, "LayerIds TEXT, ActionTypeIds TEXT, ConstructTypeIds TEXT, Kzdj INTEGER" },
                { TableInfo.TableName_ProjectJdffSetting, "LayerIds TEXT, ActionTypeIds TEXT, ConstructTypeIds TEXT, Jdff TEXT" },
                { TableInfo.TableName_ProjectJglxSetting, "Wrapper TEXT, Code TEXT" },
                { TableInfo.TableName_ModelDefine, "Id TEXT, LinkInstanceId TEXT, TypeId INTEGER, RvtId TEXT, LayerId TEXT, Mode INTEGER" },
                { TableInfo.TableName_TableDefine, "Id TEXT, TypeId INTEGER, LayerId TEXT" },
                { TableInfo.TableName_GroupDefine, "Id TEXT, RvtId TEXT, LinkInstanceId TEXT, Members TEXT" },
                { TableInfo.TableName_ModelInstance, "Id TEXT, LinkInstanceId TEXT, ModelDefineId TEXT, CreatorId TEXT, RvtId TEXT, ParentId TEXT, " +
                                                      "ChildrenIds TEXT, Mode INTEGER, ComponentStatus INTEGER, HashValue INTEGER" },
                { TableInstance, "DBCompInsID TEXT, DBCompDefID TEXT, DBTMID TEXT, TMCount INTEGER" },
                { GroupInstance, "DBCompInsID TEXT, RvtElementID TEXT, DBCompDefID TEXT, Members TEXT" },
                { IntersectComponents, "InterID TEXT, InterCompIDs TEXT" },
                { "MODELDEF", "DBCompDefID TEXT, " + PropertyColumns },
                { "NONMODELDEF", "DBCompDefID TEXT, " + PropertyColumns },
                { "SETDEFPROP", "DBCompDefID TEXT, CompType TEXT" },
                { "MODELINS", "DBCompInsID TEXT, " + PropertyColumns },
                { "NONMODELINS", "DBCompInsID TEXT, " + PropertyColumns },
                { "SETINSPROP", "DBCompInsID TEXT, CompType TEXT" },
                { PropertyShow, "CODE INTEGER, Show INTEGER" },
                { DataBaseDefine.T_TIME_FILTER_DATA, "IsChecked INTEGER, ColumnName TEXT" },
                { DataBaseDefine.T_TIME_SETTING_DATA, "StartTime TEXT, EndTime TEXT, UnitTimeType TEXT, TimeSpan TEXT, AnimationFrame TEXT, " +
                                                       "IsPlanTime INTEGER, IsUserSaved INTEGER" },
                { DataBaseDefine.T_TIMEDATA, "ID INTEGER, NAME TEXT, SCHEDULE_START TEXT, SCHEDULE_END TEXT, REAL_START TEXT, REAL_END TEXT, " +
                                             "CHOICE_SET_FULLPATH TEXT, CHOICE_SET_UNIQUEID TEXT, COST REAL" },
                { DataBaseDefine.T_TASKINSTANCE, "TASK_ID INTEGER, COMPONENT_ID TEXT" },
                { DataBaseDefine.T_PROJECT_FILTER_DATA, "IFEXPORTVOLUMEANDZUOFA INTEGER, IFUSETIMEFILTER INTEGER, TIMEMODE INTEGER, " +
                                                        "IFADDTOCONVERTION INTEGER, FILTERTPYE INTEGER, FILTER_STARTTIME TEXT, FILTER_ENDTIME TEXT" },
                { DataBaseDefine.T_PROJECT_FILTER_GROUP_FILLTER, "NAME TEXT, ISSELECTED INTEGER" },
                { DataBaseDefine.T_PROJECT_FILTER_LAYER_FILLTER, "GUID TEXT, ISSELECTED INTEGER" },
                { DataBaseDefine.T_PROJECT_FILTER_COMPONENT_FILLTER, "COMPONENT_IS INTEGER, ISSELECTED INTEGER" },
                { DataBaseDefine.T_PROJECT_FILTER_TASKTIME_FILLTER, "TASK_ID TEXT, ISSELECTED INTEGER" },
                { "CHECK_RESULTS", "RESULT_ID INTEGER, ERROR_ELEMENT_ID TEXT, CHECK_ITEM_CODE TEXT, ELEMENT_NAME TEXT, LAYER_NAME TEXT, " +
                                   "ELEMENT_CATEGORY TEXT, ERROR_LITTLE_TYPE TEXT, ERROR_BIG_TYPE TEXT, ERROR_DESCRIPTION TEXT, ERROR_BASIS TEXT, " +
                                   "IS_REPAIRED INTEGER, IS_IGNORED INTEGER" },
                { "RELATED_IDS_TO_RESULTS", "RESULT_ID INTEGER, ELEMENT_ID TEXT" },
                { "CHOICE_SETS", "UNIQUE_ID TEXT, NAME TEXT, FULL_PATH TEXT, FATHER_ID TEXT, ANNOTATION TEXT, IS_FOLDER INTEGER, " +
                                 "IS_EXPANDED INTEGER, IS_ROOT_LEVEL_NODE INTEGER" },
                { "ATTACHED_IDS_TO_CHOICE_SETS", "CHOICE_SET_ID TEXT, ELEMENT_ID TEXT" },
                { "MAP_SETTING", "MAP_NAME TEXT, IS_CONNECTED TEXT" },
                { "EXTERIOR_WALL_SEARCH_RESULT_WITH_LAYER", "LAYER_ID TEXT, WALL_ID TEXT, HAS_EXECUTED INTEGER, IS_ORIGINAL INTEGER, " +
                                                            "HAS_DEALED_ORIENTATION INTEGER" },
                { TableName.Bld_BUILDINGAREA_COPYINFO, "LAYER_ID TEXT, IS_COPY INTEGER, SOURCE_LAYER_ID TEXT, CURRENT_INSTANCE_ID TEXT, SOURCE_INSTANCE_ID TEXT" },
                { TableName.Bld_ATLOT_GZZ_CONDTION, "SECONDRULETEXT REAL, THIRDRULETEXTONE REAL, THIRDRULETEXTTWO REAL, FORTHRULETEXT REAL, " +
                                                     "FIFTHRULETEXT REAL, SIXTHRULETEXT REAL, SECONDRULESELECTEDITEM TEXT, THIRDRULESELECTEDITEMONE TEXT, " +
                                                     "THIRDRULESELECTEDITEMTWO TEXT, FORTHRULESELECTEDITEM TEXT, FIFTHRULESELECTEDITEM TEXT, " +
                                                     "SIXTHRULESELECTEDITEM TEXT, WALLSIDESELECTEDITEM TEXT, FIRSTRULEISCHECKED INTEGER, " +
                                                     "SECONDRULEISCHECKED INTEGER, THIRDRULEISCHECKED INTEGER, FORTHRULEISCHECKED INTEGER, " +
                                                     "FIFTHRULEISCHECKED INTEGER, SIXTHRULEISCHECKED INTEGER" },
                { TableName.Bld_ATLOT_GZZ_SIZEDATA, "ISLAYOUT INTEGER, WALLWIDTH TEXT, WALLLEGTH TEXT, CODE TEXT, MATERIAL TEXT, MAYACHALLRGTH REAL, " +
                                                     "WALLTHICKMORE REAL, WALLTHINKLESS REAL" },
                { TableName.Bld_ATLOT_QL_RULE, "SELECTEDRULE INTEGER, WIDTH TEXT, HEIGHT TEXT, CODE TEXT, MATERIAL TEXT, INTERVALRULEZEROTEXT REAL, " +
                                                "INTERVALRULEONETEXT REAL, WALLTHICKMORE REAL, WALLTHINKLESS REAL" },
                { TableName.Bld_ATLOT_GLCT_RULE, GuoLiangColumns },
                { TableName.Bld_ATLOT_YD_RULE, GuoLiangColumns },

                // Bill (Qd) and quota (De) work methods: defines, instances and cut-component combinations, their
                // items and the items' features, each row under the layer of its save pass.
                { "MethodDefine", MethodColumns },
                { "MethodInstance", MethodColumns + ", IsAuto TEXT" },
                { "MethodItem_Qd", "Layer TEXT, Id INTEGER, Name TEXT, CalcRuleGuid TEXT, DefineGuid TEXT, Priority INTEGER, Conversions TEXT, " +
                                   "QuantityExpression TEXT, RelationProperty TEXT, MeasureExpression TEXT, MeasureUnit TEXT, Alias TEXT, Code TEXT, " +
                                   "Density REAL, DensityType TEXT, ThickExpression TEXT, OffsetTopExpression TEXT, OffsetButtonExpression TEXT, " +
                                   "OffsetLeftExpression TEXT, OffsetRightExpression TEXT, ExlcudeVoidVol INTEGER, ExlcudeVoidArea INTEGER, " +
                                   "ExlcudeVoidGirth INTEGER, DeClassificationCode TEXT, IsCutElement INTEGER, BuildStrategyGuid TEXT, " +
                                   "MaterialName TEXT, " + ItemColumns },
                { "MethodItem_De", "Layer TEXT, Id INTEGER, Name TEXT, CalcRuleGuid TEXT, DefineGuid TEXT, Priority INTEGER, Conversions TEXT, " +
                                   "QuantityExpression TEXT, RelationProperty TEXT, OffsetExpression TEXT, DeMethodType TEXT, DeMethodStyle TEXT, " +
                                   "IsCutElement INTEGER, MaterialName TEXT, ProjectName TEXT, CiBie TEXT, MingChen TEXT, DanJia REAL, DanWei TEXT, " +
                                   "DeMethodExpression TEXT, DeMethodProps TEXT, BuildStrategyGuid TEXT, " + ItemColumns +
                                   ", IsFromFriend INTEGER, CodeConversions TEXT, AssignedConversion TEXT, TranslatedConversions TEXT" },
                { "MethodItemGeometry_Qd", "Layer TEXT, MethodItemId INTEGER, Name TEXT, DefineGuid TEXT, Description TEXT, CalcExpression TEXT, " +
                                           "Id INTEGER, Feature TEXT, Variable TEXT, MergeCondition TEXT, FeatureId INTEGER, IsOut INTEGER" },
                { "MethodSwl", "ComponentName TEXT, Name TEXT, Expression TEXT, PropExpression TEXT, Conversions TEXT, GroupNumber TEXT, " +
                               "UsedMethodItems TEXT" },

                // Quota (De) work methods of instances and combinations, and the instances whose calculation failed.
                { "SwlMethodInstance", "ComponentName TEXT, Name TEXT, Expression TEXT, PropExpression TEXT, Conversions TEXT, " +
                                       "GroupNumber TEXT, CurrentMethodItems TEXT" },
                { "SwlMethodInstanceItem", InstanceItemColumns },
                { "SwlMethodItemDe", InstanceItemColumns },
                { "QuantityInstanceFail", "Id TEXT, IsModelType INTEGER" },
                { "DetailInstanceFail", "Id TEXT, IsModelType INTEGER" },

                // The method templates of the project; CommonIoService reads them by the template entities' names.
                { QdMethodTemplate.TABLE_NAME, "createdDate TEXT, methodName TEXT, component TEXT, lstId TEXT, judgeCondition TEXT, propType TEXT, " +
                                               "techDescription TEXT, qdDb TEXT, isDefault INTEGER" },
                { QdMethodQdItem.TABLE_NAME, "methodName TEXT, methodItemId INTEGER, numText TEXT, name TEXT, unit TEXT, info TEXT, " +
                                             "relatedComponent TEXT, itType TEXT" },
                { QdMethodDeItem.TABLE_NAME, "methodItemId INTEGER, relatedItemId INTEGER, numText TEXT, name TEXT, unit TEXT, info TEXT, " +
                                             "codeConversions TEXT, assignedConversion TEXT, itType TEXT, csType INTEGER" },
                { QdMethodFeature.TABLE_NAME, "id INTEGER, methodItemId INTEGER, itemWJZH INTEGER, feature TEXT, variable TEXT, " +
                                              "mergeCondition TEXT, isOut INTEGER, featureId INTEGER" },
                { DeMethodTemplate.TABLE_NAME, "createdDate TEXT, methodName TEXT, component TEXT, lstId TEXT, judgeCondition TEXT, propType TEXT, " +
                                               "techDescription TEXT, materials TEXT, reference TEXT, note TEXT, isDefault INTEGER" },
                { DeMethodDeItem.TABLE_NAME, "methodItemId INTEGER, numText TEXT, name TEXT, unit TEXT, info TEXT, codes TEXT, " +
                                             "assignedCsDef TEXT, relatedComponent TEXT, itType TEXT, csType INTEGER" },

                // Finish (decoration) definitions.
                { "RevitModel_Task_ConditionInfo_Layers", "LayersId TEXT" },
                { "RevitModel_Task_ConditionInfo_IfcEntity", "IfcId TEXT, IfcComponent INTEGER, IfcName TEXT" },
                { "RevitModel_Task_ConditionInfo_Property", "IfcId TEXT, PropertyCode TEXT, PropertyValue REAL, ValueText TEXT, IsValueFromText INTEGER" },
            };

            // Adds two tables for each of the two kinds. The instance table's name comes from
            // MethodInsSpNameFormat filled with the kind. The item table's name comes from
            // MethodItemSpNameFormat filled with that instance name, not with the kind, so each
            // item table name embeds its instance table's name.
            foreach (string kind in new[] { TableNames.ModelTableName, TableNames.MagTableName })
            {
                string instance = string.Format(TableNames.MethodInsSpNameFormat, kind);
                // IsAuto is INTEGER here, while MethodInstance declares IsAuto TEXT and its view
                // compares it with the text 是.
                tables.Add(instance, "Id TEXT, UsedMethodItems TEXT, CurrentMethodItems TEXT, IsAuto INTEGER");
                // Uses the same InstanceItemColumns as SwlMethodInstanceItem and SwlMethodItemDe,
                // so positional inserts written for one fit the others.
                tables.Add(string.Format(TableNames.MethodItemSpNameFormat, instance), InstanceItemColumns);
            }

            // Model mapping data, written and read by CommonIoService in the same file.
            tables.Add(ModelMappingData.TABLE_COMPONENT_RULE, "BIMNAME TEXT, REVITKEY TEXT, GROUPNAME TEXT");
            // Add throws on a name already present, so each ModelMappingData table constant must
            // differ from every name above.
            tables.Add(ModelMappingData.TABLE_COMPONENT_RESULT, "SELECTED INTEGER, CATEGORYNAME TEXT, FAMILYNAME TEXT, ELEMENTNAME TEXT, " +
                                                                 "DEFAULTMATCHVALUE TEXT, ITEMNAME TEXT, COMPONENTID INTEGER, CONSTRUCTTYPEID INTEGER");
            // The next four tables come from ModelMappingData constants; like every key here, each
            // needs its own distinct name.
            tables.Add(ModelMappingData.TABLE_MATERIAL_RULE_TYPE, "TYPE INTEGER, USAGE INTEGER, LEVEL INTEGER");
            tables.Add(ModelMappingData.TABLE_MATERIAL_RULE_PROP, "COMPONENTNAMES TEXT, PROPERTYNAMES TEXT, TYPE TEXT");
            tables.Add(ModelMappingData.TABLE_MATERIAL_RULE_TYPE_PROP, "COMPONENTNAMES TEXT, PROPERTYNAMES TEXT, TYPE TEXT");
            tables.Add(ModelMappingData.TABLE_MATERIAL_RULE_FAMILY, "TYPE TEXT, COMPONENTNAMES TEXT, EXAMPLENAME TEXT, SPILTCHAR TEXT");
            // The finished map holds every table CreateTables will create. Nothing adds to it
            // later, so a table missing here is never created by this class.
            return tables;
        }

        /// <summary>
        /// Built right after Tables, but CreateViewList reads nothing from it; only the database
        /// needs the tables before the views are used.
        /// </summary>
        private static readonly IDictionary<string, string> Views = CreateViewList();

        /// <summary>
        /// What the loaders read under the names they read: the work methods of each save pass (RV_METHOD_*) and the
        /// finish definitions.
        /// </summary>
        private static IDictionary<string, string> CreateViewList()
        {
            // Shared projection that renames Guid, UsedMethodItems and CurrentMethodItems to the
            // names the loaders read. Each define view adds only FROM and WHERE; each instance
            // view first adds the ISAUTO column.
            const string method = "SELECT Guid AS GUID, UsedMethodItems AS INNODES, CurrentMethodItems AS DEFAULTINNODES";
            // The six fixed views. RV_METHOD_SWL renames MethodSwl's columns and maps
            // UsedMethodItems to DEFAULTINNODES, while the shared projection maps
            // CurrentMethodItems to that name. The two SwlBusiness views filter the item tables by
            // a literal layer. The three Chinese-named views rename the finish-definition tables'
            // columns.
            var views = new Dictionary<string, string>
            {
                { "RV_METHOD_SWL", "SELECT ComponentName AS COMPONENTNAME, Name AS PRODUCTNAME, Expression AS EXPRESSION, PropExpression AS PROPEXPRESSION, " +
                                   "Conversions AS CONVERSIONS, GroupNumber AS GROUPNUMBER, UsedMethodItems AS DEFAULTINNODES FROM MethodSwl" },
                { "RV_METHOD_QD_RV_METHOD_SWL", "SELECT * FROM MethodItem_Qd WHERE Layer = 'SwlBusiness'" },
                { "RV_METHOD_DE_RV_METHOD_SWL", "SELECT * FROM MethodItem_De WHERE Layer = 'SwlBusiness'" },
                { "装饰定义模型层", "SELECT LayersId AS Guid FROM RevitModel_Task_ConditionInfo_Layers" },
                { "装饰定义", "SELECT IfcId AS Guid, IfcComponent AS ComponentType, IfcName AS Name FROM RevitModel_Task_ConditionInfo_IfcEntity" },
                { "专业工程量计算规则", "SELECT IfcId AS Guid, PropertyCode AS Code, PropertyValue AS Value, ValueText AS Text, IsValueFromText " +
                                "FROM RevitModel_Task_ConditionInfo_Property" },
            };
            // Two passes, model (true) then the other, each adding ten views, so Views ends with 6
            // + 20 = 26 entries.
            foreach (bool isModel in new[] { true, false })
            {
                // For isModel true the names become RV_METHOD_DEFINE_M, RV_METHOD_INSTANCE_M and
                // RV_METHOD_DEFINE_DE_M; the second pass gives the _P names.
                string suffix = isModel ? "M" : "P";
                string define = "RV_METHOD_DEFINE_" + suffix, instance = "RV_METHOD_INSTANCE_" + suffix, defineDe = "RV_METHOD_DEFINE_DE_" + suffix;
                // The layer value is pasted into the SQL between single quotes, so the three layer
                // constants are what separate defines, instances and quota defines inside the
                // shared tables MethodDefine, MethodItem_Qd, MethodItem_De and
                // MethodItemGeometry_Qd.
                string layer = " WHERE Layer = '" + (isModel ? GlobalConstant.LAYER_MODEL : GlobalConstant.LAYER_BUSINESS) + "'";
                string instanceLayer = " WHERE Layer = '" + (isModel ? GlobalConstant.LAYER_INSTANCE_MODEL : GlobalConstant.LAYER_INSTANCE_BUSINESS) + "'";
                string deLayer = " WHERE Layer = '" + (isModel ? GlobalConstant.LAYER_DE_MODEL : GlobalConstant.LAYER_DE_BUSINESS) + "'";
                // Item views are named by prefixing the owning view's name. For the model pass
                // RV_METHOD_DEFINE_M yields RV_METHOD_QD_RV_METHOD_DEFINE_M and
                // RV_METHOD_DE_RV_METHOD_DEFINE_M over the same layer.
                views.Add(define, method + " FROM MethodDefine" + layer);
                views.Add("RV_METHOD_QD_" + define, "SELECT * FROM MethodItem_Qd" + layer);
                views.Add("RV_METHOD_DE_" + define, "SELECT * FROM MethodItem_De" + layer);
                // Puts MethodItemId first under the name QDID. The following * lists it again
                // under its own name, so both columns come back.
                views.Add("RV_METHOD_FEATURE_" + define, "SELECT MethodItemId AS QDID, * FROM MethodItemGeometry_Qd" + layer);
                // IsAuto is written as 是 or 否.
                views.Add(instance, method + ", IsAuto = '是' AS ISAUTO FROM MethodInstance" + instanceLayer);
                // Same layer filter as the instance view, so an instance's items are read from the
                // rows saved with the instance layer.
                views.Add("RV_METHOD_QD_" + instance, "SELECT * FROM MethodItem_Qd" + instanceLayer);
                views.Add("RV_METHOD_DE_" + instance, "SELECT * FROM MethodItem_De" + instanceLayer);
                views.Add("RV_METHOD_FEATURE_" + instance, "SELECT MethodItemId AS QDID, * FROM MethodItemGeometry_Qd" + instanceLayer);
                // The quota-define pass gets only a define view and a De item view; it has no Qd
                // item or feature view.
                views.Add(defineDe, method + " FROM MethodDefine" + deLayer);
                views.Add("RV_METHOD_DE_" + defineDe, "SELECT * FROM MethodItem_De" + deLayer);
            }
            // No view here is checked against Tables, so a view must name only tables and columns
            // that the table map really creates.
            return views;
        }

        /// <summary>
        /// Creates every table and view of the project file that does not exist yet.
        /// </summary>
        public static void CreateTables(IDbOperator dbOperator)
        {
            // One CREATE TABLE IF NOT EXISTS per name in Tables. A table that already exists keeps
            // its columns, so a column added to Tables never reaches an existing file through this
            // method.
            foreach (string tableName in Tables.Keys)
            {
                // No parameters are needed because the whole statement is built as text.
                dbOperator.ExecuteSQL(GetCreateTableScript(tableName), null);
            }
            // Views are created after all tables, so every table they select from is created
            // before them.
            foreach (var view in Views)
            {
                // For RV_METHOD_SWL this runs CREATE VIEW IF NOT EXISTS [RV_METHOD_SWL] AS SELECT
                // ... FROM MethodSwl. An existing view of the same name is left as it is, so a
                // changed SELECT in Views does not replace the definition already in a file.
                dbOperator.ExecuteSQL(string.Format("CREATE VIEW IF NOT EXISTS [{0}] AS {1}", view.Key, view.Value), null);
            }
        }

        /// <summary>
        /// The CREATE statement of one table of the project file.
        /// </summary>
        public static string GetCreateTableScript(string tableName)
        {
            // Example: ProjectMeasure gives CREATE TABLE IF NOT EXISTS [ProjectMeasure] (Indexes
            // INTEGER). The indexer throws KeyNotFoundException for a name not in Tables, so only
            // the tables declared there can be scripted.
            return string.Format("CREATE TABLE IF NOT EXISTS [{0}] ({1})", tableName, Tables[tableName]);
        }

        /// <summary>
        /// Creates the tables of the calculated-results file (an Access database): for model and BoQ components, bill
        /// and quota results, the analysis properties and their intermediate results.
        /// </summary>
        public static void CreateCalculatedResultTables(IDbOperator dbOperator)
        {
            // Four prefixes, two tables each, make eight CREATE TABLE statements. Unlike
            // CreateTables they carry no IF NOT EXISTS, so the tables must not exist yet in the
            // target file.
            foreach (string prefix in new[] { "Model_Qd", "Model_De", "BoQ_Qd", "BoQ_De" })
            {
                // Uses Access column types: TEXT(n) for sized text, DOUBLE for reals and MEMO for
                // long text. The analysis-property table has ObjectGuid; the intermediate-result
                // table has Express in its place.
                dbOperator.ExecuteSQL("CREATE TABLE [" + prefix + "_AnalysisProperty] ([ID] TEXT(50), [ObjectGuid] TEXT(50), " +
                                      "[CalculatorCode] TEXT(255), [Value] DOUBLE, [Text] MEMO)", null);
                dbOperator.ExecuteSQL("CREATE TABLE [" + prefix + "_InterResult] ([ID] TEXT(50), [CalculatorCode] TEXT(255), " +
                                      "[Value] DOUBLE, [Text] MEMO, [Express] MEMO)", null);
            }
        }

        /// <summary>
        /// Holds no state: each call builds the same string for a given value, ready to be run with
        /// ExecuteSQL or ExecuteDataSet.
        /// </summary>
        public static string GetTableInstanceScript(SqlTableInstanceType type)
        {
            switch (type)
            {
                case SqlTableInstanceType.eClean:
                    // DELETE with no WHERE clause, so it empties the whole table.
                    return "DELETE FROM " + TableInstance;
                case SqlTableInstanceType.eInsert:
                    // The @-names repeat the column names, so the caller must supply parameters
                    // named @DBCompInsID, @DBCompDefID, @DBTMID and @TMCount.
                    return "INSERT INTO " + TableInstance + " (DBCompInsID, DBCompDefID, DBTMID, TMCount) VALUES (@DBCompInsID, @DBCompDefID, @DBTMID, @TMCount)";
                default:
                    // Names the columns in the same order as the INSERT, so rows come back in the
                    // layout they were written.
                    return "SELECT DBCompInsID, DBCompDefID, DBTMID, TMCount FROM " + TableInstance;
            }
        }

        public static string GetTableGroupScript(SqlGroupType type)
        {
            switch (type)
            {
                case SqlGroupType.eClean:
                    return "DELETE FROM " + GroupInstance;
                case SqlGroupType.eInsert:
                    // The caller binds @DBCompInsID, @RvtElementID, @DBCompDefID and @Members;
                    // Members is a TEXT column.
                    return "INSERT INTO " + GroupInstance + " (DBCompInsID, RvtElementID, DBCompDefID, Members) VALUES (@DBCompInsID, @RvtElementID, @DBCompDefID, @Members)";
                default:
                    return "SELECT DBCompInsID, RvtElementID, DBCompDefID, Members FROM " + GroupInstance;
            }
        }

        public static string GetIntersectInstanceScript(SqlIntersectType type)
        {
            switch (type)
            {
                case SqlIntersectType.eClean:
                    // The clean script clears every intersection row at once; it has no per-id
                    // delete.
                    return "DELETE FROM " + IntersectComponents;
                case SqlIntersectType.eInsert:
                    // Both values are TEXT columns, so InterCompIDs is stored as a single text
                    // value.
                    return "INSERT INTO " + IntersectComponents + " (InterID, InterCompIDs) VALUES (@InterID, @InterCompIDs)";
                default:
                    return "SELECT InterID, InterCompIDs FROM " + IntersectComponents;
            }
        }

        public static string GetPropertyShowScript(SqlPropertyShowType type)
        {
            switch (type)
            {
                case SqlPropertyShowType.eClean:
                    return "DELETE FROM " + PropertyShow;
                case SqlPropertyShowType.eInsert:
                    // CODE is declared INTEGER and Show is a 1/0 flag, so both parameters bind
                    // whole numbers.
                    return "INSERT INTO " + PropertyShow + " (CODE, Show) VALUES (@CODE, @Show)";
                default:
                    return "SELECT CODE, Show FROM " + PropertyShow;
            }
        }

        public static string GetTimeManagerScript(SqlTimeManagerType type)
        {
            // Only eClean gives the DELETE; every other value yields the two-parameter INSERT into
            // the time-filter table.
            return type == SqlTimeManagerType.eClean
                ? "DELETE FROM " + DataBaseDefine.T_TIME_FILTER_DATA
                : "INSERT INTO " + DataBaseDefine.T_TIME_FILTER_DATA + " (IsChecked, ColumnName) VALUES (@IsChecked, @ColumnName)";
        }

        public static string GetTimeManagerSimulateSettingsScript(SqlTimeManagerSimulateSettingsType type)
        {
            // Only eClean gives the DELETE; otherwise the INSERT binds seven parameters in the
            // table's column order, IsPlanTime and IsUserSaved as 1/0.
            return type == SqlTimeManagerSimulateSettingsType.eClean
                ? "DELETE FROM " + DataBaseDefine.T_TIME_SETTING_DATA
                : "INSERT INTO " + DataBaseDefine.T_TIME_SETTING_DATA +
                  " (StartTime, EndTime, UnitTimeType, TimeSpan, AnimationFrame, IsPlanTime, IsUserSaved)" +
                  " VALUES (@StartTime, @EndTime, @UnitTimeType, @TimeSpan, @AnimationFrame, @IsPlanTime, @IsUserSaved)";
        }
    }
}
