/*
 * Gathers the table names, column names, SQL text and log messages used against the project file's
 * database. Every SQL and message constant is joined at compile time from a table constant of
 * DataBaseDefine, TableInfo or TableName, so renaming a table constant renames it in each
 * statement and message built from it. In SQLDefine and SqlInfo, every INSERT is paired with a
 * DELETE that has no WHERE and so empties the whole table. Insert placeholders repeat the column
 * names, except in GuoLiangChuangTaiTableFields.InsertColumns, whose placeholders have their own
 * camel-case names.
 */
namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// Tables and columns of the project file for the time manager, component times and the statistics filter.
    /// </summary>
    internal static class DataBaseDefine
    {
        /// <summary>
        /// Within these classes the time filter and time setting tables get only a SELECT * and a
        /// missing-table warning; no INSERT or DELETE is defined for them here.
        /// </summary>
        public const string T_TIME_FILTER_DATA = "T_TIME_FILTER_DATA";
        public const string T_TIME_SETTING_DATA = "T_TIME_SETTING_DATA";
        public const string T_TIMEDATA = "T_TIMEDATA";
        public const string T_TASKINSTANCE = "T_TASKINSTANCE";
        public const string T_PROJECT_FILTER_DATA = "T_PROJECT_FILTER_DATA";
        public const string T_PROJECT_FILTER_GROUP_FILLTER = "T_PROJECT_FILTER_GROUP_FILLTER";
        public const string T_PROJECT_FILTER_LAYER_FILLTER = "T_PROJECT_FILTER_LAYER_FILLTER";
        public const string T_PROJECT_FILTER_COMPONENT_FILLTER = "T_PROJECT_FILTER_COMPONENT_FILLTER";
        public const string T_PROJECT_FILTER_TASKTIME_FILLTER = "T_PROJECT_FILTER_TASKTIME_FILLTER";

        /// <summary>
        /// No statement here contains these mixed-case names. The time filter and setting tables
        /// are fetched with SELECT *, which returns each column under the name stored in the file.
        /// </summary>
        public const string COL_IS_CHECKED = "IsChecked";
        public const string COL_COLUMN_NAME = "ColumnName";
        public const string COL_START_TIME = "StartTime";
        public const string COL_END_TIME = "EndTime";
        public const string COL_UNIT_TIME_TYPE = "UnitTimeType";
        public const string COL_TIME_SPAN = "TimeSpan";
        public const string COL_ANIMATION_FRAME = "AnimationFrame";
        public const string COL_IS_PLAN_TIME = "IsPlanTime";
        public const string COL_IS_USER_SAVED = "IsUserSaved";

        /// <summary>
        /// These values match the column lists and placeholders of INSERT_INTO_TIMEDATA_TABLE and
        /// INSERT_INTO_TASKINSTANCE_TABLE. That SQL spells the names literally instead of joining
        /// these constants, so changing a value here leaves the statements unchanged.
        /// </summary>
        public const string COL_ID = "ID";
        public const string COL_NAME = "NAME";
        public const string COL_SCHEDULE_START = "SCHEDULE_START";
        public const string COL_SCHEDULE_END = "SCHEDULE_END";
        public const string COL_REAL_START = "REAL_START";
        public const string COL_REAL_END = "REAL_END";
        public const string COL_CHOICE_SET_FULLPATH = "CHOICE_SET_FULLPATH";
        public const string COL_CHOICE_SET_UNIQUEID = "CHOICE_SET_UNIQUEID";
        public const string COL_COST = "COST";
        public const string COL_TASK_ID = "TASK_ID";
        public const string COL_COMPONENT_ID = "COMPONENT_ID";

        public const string COL_IFEXPORTVOLUMEANDZUOFA = "IFEXPORTVOLUMEANDZUOFA";
        public const string COL_IFUSETIMEFILTER = "IFUSETIMEFILTER";
        public const string COL_TIMEMODE = "TIMEMODE";
        public const string COL_IFADDTOCONVERTION = "IFADDTOCONVERTION";
        public const string COL_FILTERTPYE = "FILTERTPYE";
        public const string COL_FILTER_STARTTIME = "FILTER_STARTTIME";
        public const string COL_FILTER_ENDTIME = "FILTER_ENDTIME";
        /// <summary>
        /// ISSELECTED is the second column of all four key-value filter tables. The key column
        /// differs per table: NAME for groups, GUID for layers, COMPONENT_IS for component types
        /// and TASK_ID for task times.
        /// </summary>
        public const string COL_ISSELECTED = "ISSELECTED";
        public const string COL_GUID = "GUID";
        public const string COL_COMPONENT_IS = "COMPONENT_IS";
    }

    /// <summary>
    /// SQL of the time manager, component-time and statistics-filter tables; values go in as parameters named after
    /// the columns.
    /// </summary>
    internal static class SQLDefine
    {
        /// <summary>
        /// Without WHERE or ORDER BY these return every row, in an order the database does not
        /// guarantee.
        /// </summary>
        public const string SELECT_ALL_FORM_TIMEFILTER = "SELECT * FROM " + DataBaseDefine.T_TIME_FILTER_DATA;
        public const string SELECT_ALL_FORM_TIMESETTING = "SELECT * FROM " + DataBaseDefine.T_TIME_SETTING_DATA;

        /// <summary>
        /// DELETE without WHERE removes every row, and the INSERT after it adds one row per
        /// execution. Inserting without deleting first therefore keeps the old rows beside the new
        /// ones.
        /// </summary>
        public const string DELETE_TIMEDATA_TABLE = "DELETE FROM " + DataBaseDefine.T_TIMEDATA;
        public const string DELETE_TASKINSTANCE_TABLE = "DELETE FROM " + DataBaseDefine.T_TASKINSTANCE;
        /// <summary>
        /// One execution writes one task. The column list and the VALUES list are in the same
        /// order, so a new column has to go at the same position in both, together with a parameter
        /// of the same name.
        /// </summary>
        public const string INSERT_INTO_TIMEDATA_TABLE = "INSERT INTO " + DataBaseDefine.T_TIMEDATA +
            " (ID, NAME, SCHEDULE_START, SCHEDULE_END, REAL_START, REAL_END, CHOICE_SET_FULLPATH, CHOICE_SET_UNIQUEID, COST)" +
            " VALUES (@ID, @NAME, @SCHEDULE_START, @SCHEDULE_END, @REAL_START, @REAL_END, @CHOICE_SET_FULLPATH, @CHOICE_SET_UNIQUEID, @COST)";
        /// <summary>
        /// Each row links one task to one component, so a task with three components takes three
        /// executions; for example, TASK_ID 5 with COMPONENT_ID a, b and c gives three rows.
        /// </summary>
        public const string INSERT_INTO_TASKINSTANCE_TABLE = "INSERT INTO " + DataBaseDefine.T_TASKINSTANCE +
            " (TASK_ID, COMPONENT_ID) VALUES (@TASK_ID, @COMPONENT_ID)";

        public const string DELETE_PROJECT_FILTER_DATA = "DELETE FROM " + DataBaseDefine.T_PROJECT_FILTER_DATA;
        /// <summary>
        /// Seven columns on one row. Executed once after DELETE_PROJECT_FILTER_DATA, it leaves
        /// exactly one settings row, which SELECT_ALL_FROM_PROJECT_FILTER_DATA then returns.
        /// </summary>
        public const string INSERT_INTO_PROJECT_FILTER_DATA = "INSERT INTO " + DataBaseDefine.T_PROJECT_FILTER_DATA +
            " (IFEXPORTVOLUMEANDZUOFA, IFUSETIMEFILTER, TIMEMODE, IFADDTOCONVERTION, FILTERTPYE, FILTER_STARTTIME, FILTER_ENDTIME)" +
            " VALUES (@IFEXPORTVOLUMEANDZUOFA, @IFUSETIMEFILTER, @TIMEMODE, @IFADDTOCONVERTION, @FILTERTPYE, @FILTER_STARTTIME, @FILTER_ENDTIME)";
        public const string SELECT_ALL_FROM_PROJECT_FILTER_DATA = "SELECT * FROM " + DataBaseDefine.T_PROJECT_FILTER_DATA;

        /// <summary>
        /// The four key-value blocks below follow one pattern: empty the table, insert one row per
        /// key with its ISSELECTED value, then read all rows back with SELECT *. Only the table and
        /// the key column change from block to block.
        /// </summary>
        public const string DELETE_PROJECT_FILTER_GROUP_KEY_VALUE = "DELETE FROM " + DataBaseDefine.T_PROJECT_FILTER_GROUP_FILLTER;
        public const string INSERT_INTO_PROJECT_FILTER_GROUP_KEY_VALUE = "INSERT INTO " + DataBaseDefine.T_PROJECT_FILTER_GROUP_FILLTER +
            " (NAME, ISSELECTED) VALUES (@NAME, @ISSELECTED)";
        public const string SELECT_ALL_FROM_PROJECT_FILTER_GROUP_KEY_VALUE = "SELECT * FROM " + DataBaseDefine.T_PROJECT_FILTER_GROUP_FILLTER;

        public const string DELETE_PROJECT_FILTER_LAYER_KEY_VALUE = "DELETE FROM " + DataBaseDefine.T_PROJECT_FILTER_LAYER_FILLTER;
        public const string INSERT_INTO_PROJECT_FILTER_LAYER_KEY_VALUE = "INSERT INTO " + DataBaseDefine.T_PROJECT_FILTER_LAYER_FILLTER +
            " (GUID, ISSELECTED) VALUES (@GUID, @ISSELECTED)";
        public const string SELECT_ALL_FROM_PROJECT_FILTER_LAYER_KEY_VALUE = "SELECT * FROM " + DataBaseDefine.T_PROJECT_FILTER_LAYER_FILLTER;

        public const string DELETE_PROJECT_FILTER_COMPONENTTYPE_KEY_VALUE = "DELETE FROM " + DataBaseDefine.T_PROJECT_FILTER_COMPONENT_FILLTER;
        public const string INSERT_INTO_PROJECT_FILTER_COMPONENTTYPE_KEY_VALUE = "INSERT INTO " + DataBaseDefine.T_PROJECT_FILTER_COMPONENT_FILLTER +
            " (COMPONENT_IS, ISSELECTED) VALUES (@COMPONENT_IS, @ISSELECTED)";
        public const string SELECT_ALL_FROM_PROJECT_FILTER_COMPONENTTYPE_KEY_VALUE = "SELECT * FROM " + DataBaseDefine.T_PROJECT_FILTER_COMPONENT_FILLTER;

        public const string DELETE_PROJECT_FILTER_TASKTIME_KEY_VALUE = "DELETE FROM " + DataBaseDefine.T_PROJECT_FILTER_TASKTIME_FILLTER;
        public const string INSERT_INTO_PROJECT_FILTER_TASKTIME_KEY_VALUE = "INSERT INTO " + DataBaseDefine.T_PROJECT_FILTER_TASKTIME_FILLTER +
            " (TASK_ID, ISSELECTED) VALUES (@TASK_ID, @ISSELECTED)";
        public const string SELECT_ALL_FROM_PROJECT_FILTER_TASKTIME_KEY_VALUE = "SELECT * FROM " + DataBaseDefine.T_PROJECT_FILTER_TASKTIME_FILLTER;
    }

    /// <summary>
    /// Warnings logged when a project file lacks a table (files of older versions).
    /// </summary>
    internal static class MessageString
    {
        /// <summary>
        /// Each message is a complete string built from the table constant, so it names the table
        /// exactly as the SQL does. Unlike Error.TableNotExist, which takes the table through {0},
        /// these need no string.Format.
        /// </summary>
        public const string PROJECT_DATA_SERVICE_WARNNING_TIMEFILTER_IS_NOT_EXIST = "Table " + DataBaseDefine.T_TIME_FILTER_DATA + " not found in project file.";
        public const string PROJECT_DATA_SERVICE_WARNNING_TIMESETTING_IS_NOT_EXIST = "Table " + DataBaseDefine.T_TIME_SETTING_DATA + " not found in project file.";
        public const string PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_TABLE_IS_NOT_EXIST = "Table " + DataBaseDefine.T_PROJECT_FILTER_DATA + " not found in project file.";
        public const string PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_GROUP_FILTER_TABLE_IS_NOT_EXIST = "Table " + DataBaseDefine.T_PROJECT_FILTER_GROUP_FILLTER + " not found in project file.";
        public const string PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_LAYER_FILTER_TABLE_IS_NOT_EXIST = "Table " + DataBaseDefine.T_PROJECT_FILTER_LAYER_FILLTER + " not found in project file.";
        public const string PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_COMPONENT_FILTER_TABLE_IS_NOT_EXIST = "Table " + DataBaseDefine.T_PROJECT_FILTER_COMPONENT_FILLTER + " not found in project file.";
        public const string PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_TASKTIME_FILTER_TABLE_IS_NOT_EXIST = "Table " + DataBaseDefine.T_PROJECT_FILTER_TASKTIME_FILLTER + " not found in project file.";
    }

    /// <summary>
    /// The layers of the work methods' rows in MethodDefine, MethodInstance and their item tables: the model's and
    /// the business's rules of each save pass (the cut-component pass's is SwlBusiness).
    /// </summary>
    internal static class GlobalConstant
    {
        /// <summary>
        /// Six values in three pairs, plain, Instance and De, each with a Model and a Business
        /// variant.
        /// </summary>
        public const string LAYER_MODEL = "Model";
        public const string LAYER_BUSINESS = "Business";
        public const string LAYER_INSTANCE_MODEL = "InstanceModel";
        public const string LAYER_INSTANCE_BUSINESS = "InstanceBusiness";
        public const string LAYER_DE_MODEL = "DeModel";
        public const string LAYER_DE_BUSINESS = "DeBusiness";
    }

    /// <summary>
    /// Tables and columns of the quota (De) work methods: instances, cut-component combinations and failed instances,
    /// each with an item table named "{table}Item". The column order is the one the positional INSERTs write.
    /// </summary>
    internal static class TableNames
    {
        public const string DataSetName = "ds";

        /// <summary>
        /// The formats take a base name in {0}. For example, string.Format(MethodInsSpNameFormat,
        /// "Wall") gives "WallInstanceMethod", and MethodItemSpNameFormat applied to that gives
        /// "WallInstanceMethodItem"; FailedInsSpNameFormat with "Wall" gives "WallInstanceFail".
        /// </summary>
        public const string MethodInsSpNameFormat = "{0}InstanceMethod";
        public const string ModelTableName = "ModelType";
        public const string MagTableName = "FloorplateType";
        public const string MethodItemSpNameFormat = "{0}Item";
        /// <summary>
        /// Has no {0}, so it is one fixed name; with MethodItemSpNameFormat its item table is
        /// "SwlMethodInstanceItem".
        /// </summary>
        public const string SwlSpName = "SwlMethodInstance";
        public const string FailedInsSpNameFormat = "{0}InstanceFail";
        public const string QdTableName = "Quantity";
        public const string MechanicAndMaterialTableName = "Detail";

        public const string IdColumn = "Id";
        /// <summary>
        /// The Qd and De method sequences sit in differently named columns, UsedMethodItems and
        /// CurrentMethodItems, so the constant has to be picked by the kind of method a row holds.
        /// </summary>
        public const string QdMethodSequenceColumn = "UsedMethodItems";
        public const string DeMethodSequenceColumn = "CurrentMethodItems";
        public const string IsAutoColumn = "IsAuto";
        public const string IsModelColumn = "IsModelType";

        public const string ShowIdColumn = "ShowId";
        public const string NumberTextColumn = "NumberText";
        public const string IsCsColumn = "IsCs";
        public const string MethodItemNameColumn = "Name";
        public const string ExpressionColumn = "Expression";
        public const string UnitColumn = "Unit";
        public const string PropExpressionColumn = "PropExpression";
        public const string ValueColumn = "Value";
        public const string CalculateExpressionColumn = "CalculateExpression";
        public const string IsFromFriendColumn = "IsFromFriend";
        public const string CodeConversionsColumn = "CodeConversions";
        public const string AssignedConversionColumn = "AssignedConversion";
        public const string TranslatedConversionsColumn = "TranslatedConversions";

        public const string FeatureColumn = "Feature";
        public const string VariableColumn = "Variable";
        public const string MergeConditionColumn = "MergeCondition";
        public const string FeatureIdColumn = "FeatureId";
        public const string IsOutColumn = "IsOut";

        public const string ComponentNameColumn = "ComponentName";
        /// <summary>
        /// Same value as MethodItemNameColumn; both constants address a column called Name.
        /// </summary>
        public const string Name = "Name";
        public const string Conversions = "Conversions";
        public const string GroupNumberColumn = "GroupNumber";
    }

    /// <summary>
    /// Tables of the component defines and instances and of the structure settings.
    /// </summary>
    internal static class TableInfo
    {
        public const string TableName_ModelDefine = "ModelDefine";
        public const string TableName_TableDefine = "TableDefine";
        public const string TableName_GroupDefine = "GroupDefine";
        public const string TableName_ModelInstance = "ModelInstance";
        /// <summary>
        /// The four setting tables share the projectstructure prefix and the qtcl suffix and differ
        /// only in the middle part (set, kzdj, jdff, jglx). Unlike the other tables here, their
        /// names are lower case.
        /// </summary>
        public const string TableName_ProjectQtclSetting = "projectstructuresetqtcl";
        public const string TableName_ProjectKzdjSetting = "projectstructurekzdjqtcl";
        public const string TableName_ProjectJdffSetting = "projectstructurejdffqtcl";
        public const string TableName_ProjectJglxSetting = "projectstructurejglxqtcl";
    }

    /// <summary>
    /// SQL of the component define and instance tables; the parameters carry the ProjectDataService.FieldName_* names.
    /// </summary>
    internal static class SqlInfo
    {
        /// <summary>
        /// The SQL below spells each column and placeholder literally. Their values equal the
        /// ProjectDataService.FieldName_* values, so renaming one of those constants stops it
        /// binding to its placeholder until the statement text changes too.
        /// </summary>
        public const string DeleteAllModelDefine = "DELETE FROM " + TableInfo.TableName_ModelDefine;
        /// <summary>
        /// The Id column also receives FieldName_Modal_RevitId, since that constant is "Id". There
        /// are six placeholders, one per column, in the same order.
        /// </summary>
        public const string InsertModelDefine = "INSERT INTO " + TableInfo.TableName_ModelDefine +
            " (Id, LinkInstanceId, TypeId, RvtId, LayerId, Mode) VALUES (@Id, @LinkInstanceId, @TypeId, @RvtId, @LayerId, @Mode)";
        public const string DeleteAllTableDefine = "DELETE FROM " + TableInfo.TableName_TableDefine;
        public const string InsertTableDefine = "INSERT INTO " + TableInfo.TableName_TableDefine +
            " (Id, TypeId, LayerId) VALUES (@Id, @TypeId, @LayerId)";
        public const string DeleteAllGroupDefine = "DELETE FROM " + TableInfo.TableName_GroupDefine;
        /// <summary>
        /// All members of a group go into the single Members column of that group's row.
        /// </summary>
        public const string InsertGroupDefine = "INSERT INTO " + TableInfo.TableName_GroupDefine +
            " (Id, RvtId, LinkInstanceId, Members) VALUES (@Id, @RvtId, @LinkInstanceId, @Members)";
        public const string DeleteAllModelInstance = "DELETE FROM " + TableInfo.TableName_ModelInstance;
        /// <summary>
        /// Ten columns. An instance's ParentId and ChildrenIds sit in its own row, so a hierarchy
        /// is stored as one row per instance. ChildrenIds is a single column, so all of an
        /// instance's children travel in one value.
        /// </summary>
        public const string InsertModelInstance = "INSERT INTO " + TableInfo.TableName_ModelInstance +
            " (Id, LinkInstanceId, ModelDefineId, CreatorId, RvtId, ParentId, ChildrenIds, Mode, ComponentStatus, HashValue)" +
            " VALUES (@Id, @LinkInstanceId, @ModelDefineId, @CreatorId, @RvtId, @ParentId, @ChildrenIds, @Mode, @ComponentStatus, @HashValue)";
    }

    /// <summary>
    /// Tables of the building-area copy information and of the automatic layout (constructional columns, lintels and
    /// sills, copings, ring beams).
    /// </summary>
    internal static class TableName
    {
        /// <summary>
        /// Only the lintel-and-sill and coping tables get statements in this class; the
        /// building-area, constructional-column and ring-beam tables are names only.
        /// </summary>
        public const string Bld_BUILDINGAREA_COPYINFO = "BUILDING_AREA_COPIEDINSTANCE_INFO";
        public const string Bld_ATLOT_GZZ_CONDTION = "BIM_AUTO_LAYOUT_GOUZAOZHU_CONDITION";
        public const string Bld_ATLOT_GZZ_SIZEDATA = "BIM_AUTO_LAYOUT_GOUZAOZHU_SIZEDATA";
        public const string Bld_ATLOT_QL_RULE = "BIM_AUTO_LAYOUT_QUANLIANG_RULE";
        public const string Bld_ATLOT_GLCT_RULE = "BIM_AUTO_LAYOUT_GUOLIANGCHUANGTAI_RULE";
        public const string Bld_ATLOT_YD_RULE = "BIM_AUTO_LAYOUT_YADING_RULE";

        /// <summary>
        /// The statements the lintel-and-sill and coping savers run: first the clearing one, then the insert per rule.
        /// </summary>
        public const string Bld_ATLOT_GLCT_DATA = "INSERT INTO " + Bld_ATLOT_GLCT_RULE + GuoLiangChuangTaiTableFields.InsertColumns;
        /// <summary>
        /// Reuses the lintel-and-sill column list, so the coping table needs the same nine columns;
        /// the two statements differ only in the table name.
        /// </summary>
        public const string Bld_ATLOT_YD_DATA = "INSERT INTO " + Bld_ATLOT_YD_RULE + GuoLiangChuangTaiTableFields.InsertColumns;
    }

    /// <summary>
    /// Five columns: LAYER_ID paired with SOURCE_LAYER_ID, CURRENT_INSTANCE_ID paired with
    /// SOURCE_INSTANCE_ID, and the IS_COPY flag. No statement here uses them.
    /// </summary>
    internal static class BuildingAreaTableFields
    {
        public const string Layer = "LAYER_ID";
        public const string IsCopy = "IS_COPY";
        public const string SourceLayer = "SOURCE_LAYER_ID";
        public const string CopyInstance = "CURRENT_INSTANCE_ID";
        public const string SourceInstance = "SOURCE_INSTANCE_ID";
    }

    /// <summary>
    /// Covers six rules, each with an ISCHECKED column. Rules two to six also have a text and a
    /// selected-item column, and rule three has two of each (ONE and TWO). Rule one has only its
    /// check, and WALLSIDESELECTEDITEM belongs to no numbered rule even though its constant name is
    /// mixed case.
    /// </summary>
    internal static class ConditionFields
    {
        public const string SECONDRULETEXT = "SECONDRULETEXT";
        public const string THIRDRULETEXTONE = "THIRDRULETEXTONE";
        public const string THIRDRULETEXTTWO = "THIRDRULETEXTTWO";
        public const string FORTHRULETEXT = "FORTHRULETEXT";
        public const string FIFTHRULETEXT = "FIFTHRULETEXT";
        public const string SIXTHRULETEXT = "SIXTHRULETEXT";
        public const string SECONDRULESELECTEDITEM = "SECONDRULESELECTEDITEM";
        public const string THIRDRULESELECTEDITEMONE = "THIRDRULESELECTEDITEMONE";
        public const string THIRDRULESELECTEDITEMTWO = "THIRDRULESELECTEDITEMTWO";
        public const string FORTHRULESELECTEDITEM = "FORTHRULESELECTEDITEM";
        public const string FIFTHRULESELECTEDITEM = "FIFTHRULESELECTEDITEM";
        public const string SIXTHRULESELECTEDITEM = "SIXTHRULESELECTEDITEM";
        public const string WallSideSELECTEDITEM = "WALLSIDESELECTEDITEM";
        public const string FIRSTRULEISCHECKED = "FIRSTRULEISCHECKED";
        public const string SECONDRULEISCHECKED = "SECONDRULEISCHECKED";
        public const string THIRDRULEISCHECKED = "THIRDRULEISCHECKED";
        public const string FORTHRULEISCHECKED = "FORTHRULEISCHECKED";
        public const string FIFTHRULEISCHECKED = "FIFTHRULEISCHECKED";
        public const string SIXTHRULEISCHECKED = "SIXTHRULEISCHECKED";
    }

    internal static class SizeDataTableFields
    {
        public const string ISLAYOUT = "ISLAYOUT";
        public const string WALLWIDTH = "WALLWIDTH";
        public const string WALLLEGTH = "WALLLEGTH";
        public const string CODE = "CODE";
        public const string MATERIAL = "MATERIAL";
        public const string MAYACHALLRGTH = "MAYACHALLRGTH";
        public const string WALLTHICKMORE = "WALLTHICKMORE";
        public const string WALLTHINKLESS = "WALLTHINKLESS";
    }

    /// <summary>
    /// CODE, MATERIAL, WALLTHICKMORE and WALLTHINKLESS carry the same values here, in
    /// SizeDataTableFields and in GuoLiangChuangTaiTableFields, so the three rule tables spell
    /// those columns alike.
    /// </summary>
    internal static class QuanLiangTableFields
    {
        public const string SELECTEDRULE = "SELECTEDRULE";
        public const string WIDTH = "WIDTH";
        public const string HEIGHT = "HEIGHT";
        public const string CODE = "CODE";
        public const string MATERIAL = "MATERIAL";
        public const string INTERVALRULEZEROTEXT = "INTERVALRULEZEROTEXT";
        public const string INTERVALRULEONETEXT = "INTERVALRULEONETEXT";
        public const string WALLTHICKMORE = "WALLTHICKMORE";
        public const string WALLTHINKLESS = "WALLTHINKLESS";
    }

    /// <summary>
    /// Columns shared by the lintel-and-sill and the coping rule tables; the insert takes the parameters the saver
    /// names (bh, material, wallThickMore ...).
    /// </summary>
    internal static class GuoLiangChuangTaiTableFields
    {
        public const string CODE = "CODE";
        public const string MATERIAL = "MATERIAL";
        public const string WALLTHICKMORE = "WALLTHICKMORE";
        public const string WALLTHINKLESS = "WALLTHINKLESS";
        public const string OPENINGWIDEMORE = "OPENINGWIDEMORE";
        public const string OPENINGWIDELESS = "OPENINGWIDELESS";
        public const string HEIGHT = "HEIGHT";
        public const string LENGTH = "LENGTH";
        public const string IsCheck = "ISCHECK";

        public const string InsertColumns =
            " (CODE, MATERIAL, WALLTHICKMORE, WALLTHINKLESS, OPENINGWIDEMORE, OPENINGWIDELESS, HEIGHT, LENGTH, ISCHECK)" +
            " VALUES (@bh, @material, @wallThickMore, @wallThickLess, @openingWideMore, @openingWideLess, @height, @length, @isSelected)";
    }
}
