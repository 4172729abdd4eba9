/*
 * Moves method templates and model mapping data between database tables and in-memory objects
 * through an IDbOperator. Each template loader checks that its table exists, selects every row and
 * passes one new object per row to a callback from the caller, so the caller decides where the
 * objects go. The mapping save methods clear a table and then insert one row per item with
 * positional parameters. The mapping load methods read the same tables back and cope with missing
 * tables and some missing columns. Defaults come from a SQLite mapping database under the data
 * folder, and that database is also copied to start new plan files before a plan's component rules
 * are written into them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;

using System.Linq;

using BriraLin.Framework;

using BriraLin.Framework.Database;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.ModelMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;

namespace BriraLin.RAC.IOServices
{
    /// <summary>
    /// Exported to MEF as the one shared ICommonIoService, so every importer in a container gets
    /// the same instance and the same cached default plan in _defaultPlanItem.
    /// </summary>
    [Export(typeof(ICommonIoService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CommonIoService : ICommonIoService
    {
        #region 清单方法模板
        
        /// <summary>
        /// Builds one QdMethodTemplate per row of its table and hands each to addMethod in row
        /// order. If the table is missing, it logs a warning and calls addMethod for nothing.
        /// </summary>
        public void LoadQdMethodTemplate(IDbOperator linker, Action<QdMethodTemplate> addMethod)
        {
            // The existence check comes first so that a database without this table yields no
            // templates instead of a failing SELECT.
            if (!linker.IsTableExist(QdMethodTemplate.TABLE_NAME))
            {
                FrameworkSetting.Logger.Warn(string.Format("missing table {0}", QdMethodTemplate.TABLE_NAME));
                return;
            }
            const string sql = "SELECT * FROM {0} ";
            // The whole table is pulled into a DataSet named "ds". The column order of SELECT *
            // does not matter because every field is read by column name.
            var dataSet = linker.ExecuteDataSet(string.Format(sql, QdMethodTemplate.TABLE_NAME), "ds");

            // A DataSet with no tables means there are no rows to map, so the method returns
            // without calling addMethod.
            if (dataSet.Tables.Count == 0)
            {
                return;
            }
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // Ids is parsed from comma-separated text, and empty entries are dropped. For
                // example "3,,7" gives [3, 7] and empty text gives an empty list, but a
                // non-numeric entry makes Convert.ToInt32 throw. IsParam and IsDefault both read
                // the ISPARAM column: a value of 1 sets IsParam, a value of 2 sets IsDefault, and
                // any other value leaves both false.
                QdMethodTemplate method = new QdMethodTemplate()
                {
                    Description = row[QdMethodTemplate.COLUMN_EXPLAIN].ToString(),
                    ComponentName = row[QdMethodTemplate.COLUMM_COMPONENTNAME].ToString(),
                    CreatedDate = Convert.ToDateTime(row[QdMethodTemplate.COLUMN_CREATEDATE]),
                    Name = row[QdMethodTemplate.COLUMN_NAME].ToString(),
                    PropType = row[QdMethodTemplate.COLUMN_PROPTYPE].ToString(),
                    Ids =
                        row[QdMethodTemplate.COLUMN_IDS].ToString()
                        .Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(i => Convert.ToInt32(i)).
                        ToList(),
                    QdDbName = row[QdMethodTemplate.COLUMN_QD_DB_NAME].ToString(),
                    JudgeCondition = row[QdMethodTemplate.COLUMN_JUDGECONDITION].ToString(),
                    IsParam = Convert.ToInt32(row[QdMethodTemplate.COLUMN_ISPARAM]) == 1,
                    IsDefault = Convert.ToInt32(row[QdMethodTemplate.COLUMN_ISPARAM]) == 2
                };
                // The callback runs once per row, as soon as that row is mapped, so a throwing
                // callback stops the rest of the rows from being read.
                addMethod(method);
            }
        }

        /// <summary>
        /// Reads its rows into QdMethodQdItem objects. It uses the same missing-table and
        /// empty-DataSet exits as LoadQdMethodTemplate.
        /// </summary>
        public void LoadQdMethodQdItem(IDbOperator linker, Action<QdMethodQdItem> addMethod)
        {
            if (!linker.IsTableExist(QdMethodQdItem.TABLE_NAME))
            {
                FrameworkSetting.Logger.Warn(string.Format("missing table {0}", QdMethodQdItem.TABLE_NAME));
                return;
            }

            const string sql = "SELECT * FROM {0} ";

            var dataSet = linker.ExecuteDataSet(string.Format(sql, QdMethodQdItem.TABLE_NAME), "ds");

            if (dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // MethodName is read through QdMethodTemplate.COLUMN_NAME, and the item's own Name
                // through QdMethodQdItem.COLUMN_NAME. Both column names must be present in this
                // table's rows.
                var item = new QdMethodQdItem()
                {
                    MethodName = row[QdMethodTemplate.COLUMN_NAME].ToString(),
                    MethodItemId = Convert.ToInt32(row[QdMethodQdItem.COLUMN_METHOD_ITEM_ID]),
                    NumberText = row[QdMethodQdItem.COLUMN_SERIAL_NUMBER].ToString(),
                    Name = row[QdMethodQdItem.COLUMN_NAME].ToString(),
                    Unit = row[QdMethodQdItem.COLUMN_UNIT].ToString(),
                    Expression = row[QdMethodQdItem.COLUMN_EXPRESSION].ToString(),
                    RelatedComponent = row[QdMethodQdItem.COLUMN_RELATED_COMPONENT].ToString()
                };
                // Items are delivered in row order, and nothing here groups them by MethodItemId;
                // any grouping is left to the callback.
                addMethod(item);
            }
        }

        /// <summary>
        /// Reads its rows into QdMethodDeItem objects with the same existence and empty-result
        /// guards as the other template loaders.
        /// </summary>
        public void LoadQdMethodDeItem(IDbOperator linker, Action<QdMethodDeItem> addMethod)
        {
            if (!linker.IsTableExist(QdMethodDeItem.TABLE_NAME))
            {
                FrameworkSetting.Logger.Warn(string.Format("missing table {0}", QdMethodDeItem.TABLE_NAME));
                return;
            }

            const string sql = "SELECT * FROM {0} ";

            var dataSet = linker.ExecuteDataSet(string.Format(sql, QdMethodDeItem.TABLE_NAME), "ds");

            if (dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // The method item id is read through the QdMethodQdItem column constant.
                // IsFromFriend is true only when the column text is exactly "2". IsCs converts the
                // column to double and passes it to BMath.IsNotZero.
                var item = new QdMethodDeItem
                {
                    MethodItemId = Convert.ToInt32(row[QdMethodQdItem.COLUMN_METHOD_ITEM_ID]),
                    Id = Convert.ToInt32(row[QdMethodDeItem.COLUMN_DEID]),
                    NumberText = row[QdMethodDeItem.COLUMN_SERIAL_NUMBER].ToString(),
                    Name = row[QdMethodDeItem.COLUMN_NAME].ToString(),
                    Unit = row[QdMethodDeItem.COLUMN_UNIT].ToString(),
                    Expression = row[QdMethodDeItem.COLUMN_EXPRESSION].ToString(),
                    CodeConversions = row[QdMethodDeItem.COLUMN_CODE_COV].ToString(),
                    AssignedConversion = row[QdMethodDeItem.COLUMN_ASSIGNED_COV].ToString(),
                    IsFromFriend = string.Equals(row[QdMethodDeItem.COLUMN_IS_FROMFRIEND].ToString(), "2"),
                    IsCs = BMath.IsNotZero(Convert.ToDouble(row[QdMethodDeItem.COLUMN_IS_CS]))
                };
                // Each item goes to the callback right after it is built; nothing is collected
                // here.
                addMethod(item);
            }
        }

        /// <summary>
        /// Streams its rows through an IDataReader instead of a DataSet. It builds one
        /// QdMethodFeature per row and passes each to addMethod.
        /// </summary>
        public void LoadQdMethodFeature(IDbOperator linker, Action<QdMethodFeature> addMethod)
        {
            if (!linker.IsTableExist(QdMethodFeature.TABLE_NAME))
            {
                FrameworkSetting.Logger.Warn(string.Format("missing table {0}", QdMethodFeature.TABLE_NAME));
                return;
            }

            const string sql = "SELECT * FROM {0} ";

            // The reader is advanced once before the loop. An empty result returns here, and a
            // non-empty one continues into a do-while so that the row already read is not skipped.
            IDataReader reader = linker.ExecuteReader(string.Format(sql, QdMethodFeature.TABLE_NAME));
            if (!reader.Read())
            {
                return;
            }
            // The ordinal of the IS_OUT column is looked up once, because the typed getters in the
            // fallback chain below need a column index rather than a name.
            int ordinalIsOut = reader.GetOrdinal(QdMethodFeature.COLUMN_IS_OUT);
            do
            {
                // featureName stays empty when the feature column is null or empty.
                string featureName = string.Empty;
                if (!string.IsNullOrEmpty(reader[QdMethodFeature.COLUMN_FEATURE].ToString()))
                {
                    // Only the first '.' counts. Text with no dot is used as it is.
                    int i = reader[QdMethodFeature.COLUMN_FEATURE].ToString().IndexOf('.');

                    if (i < 0)
                    {
                        featureName = reader[QdMethodFeature.COLUMN_FEATURE].ToString();
                    }
                    else
                    {
                        // Keeps everything after the first dot. For example "Wall.Thickness"
                        // becomes "Thickness", and "a.b.c" becomes "b.c".
                        featureName = reader[QdMethodFeature.COLUMN_FEATURE].ToString().Substring(i + 1,
                                                                      reader[QdMethodFeature.COLUMN_FEATURE].ToString()
                                                                          .Length - i - 1);
                    }
                }
                var feature = new QdMethodFeature()
                {
                    MethodItemId = Convert.ToInt32(reader[QdMethodQdItem.COLUMN_METHOD_ITEM_ID]),
                    Id = Convert.ToInt32(reader[QdMethodFeature.COLUMN_ID]),
                    Feature = featureName,
                    Variable = reader[QdMethodFeature.COLUMN_VARIABLE].ToString(),
                    MergeCondition = reader[QdMethodFeature.COLUMN_MERGE_CONDITION].ToString(),
                    FeatureId = Convert.ToInt32(reader[QdMethodFeature.COLUMN_FEATURE_ID]),
                };
                // IS_OUT is read in up to three attempts, because the column may come back as
                // text, as an integer or as a boolean. The first attempt reads it as a string and
                // parses it, which accepts "True" or "False".
                try
                {
                    feature.IsOut = Convert.ToBoolean(reader.GetString(ordinalIsOut));
                }
                catch (Exception)
                {
                    // The second attempt reads an integer, where any non-zero value means true.
                    try
                    {
                        feature.IsOut = Convert.ToBoolean(reader.GetInt32(ordinalIsOut));
                    }
                    catch (Exception)
                    {
                        // The last attempt reads a native boolean. If this also throws, the
                        // exception leaves the method and no later rows are read.
                        feature.IsOut = reader.GetBoolean(ordinalIsOut);
                    }
                }
                // The callback gets each feature before the reader moves on to the next row.
                addMethod(feature);
            } while (reader.Read());
        }

        #endregion

        #region 定额方法模板

        /// <summary>
        /// Builds one DeMethodTemplate per row, with the same table and DataSet guards as the other
        /// template loaders. It reads the shared columns through the QdMethodTemplate constants and
        /// the De-specific ones through DeMethodTemplate.
        /// </summary>
        public void LoadDeMethodTemplate(IDbOperator linker, Action<DeMethodTemplate> addMethod)
        {
            if (!linker.IsTableExist(DeMethodTemplate.TABLE_NAME))
            {
                FrameworkSetting.Logger.Warn(string.Format("missing table {0}", DeMethodTemplate.TABLE_NAME));
                return;
            }

            const string sql = "SELECT * FROM {0} ";
            var dataSet = linker.ExecuteDataSet(string.Format(sql, DeMethodTemplate.TABLE_NAME), "ds");

            if (dataSet.Tables.Count == 0)
            {
                return;
            }
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // Ids uses the same comma parsing as the other template loader. IsParam here comes
                // from Convert.ToBoolean rather than a comparison with 1, so an integer value is
                // true for anything non-zero and a text value must be "True" or "False".
                DeMethodTemplate method = new DeMethodTemplate()
                {
                    Name = row[QdMethodTemplate.COLUMN_NAME].ToString(),
                    Description = row[QdMethodTemplate.COLUMN_EXPLAIN].ToString(),
                    ComponentName = row[QdMethodTemplate.COLUMM_COMPONENTNAME].ToString(),
                    CreatedDate = Convert.ToDateTime(row[QdMethodTemplate.COLUMN_CREATEDATE]),
                    Ids =
                        row[QdMethodTemplate.COLUMN_IDS].ToString()
                        .Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(i => Convert.ToInt32(i)).
                        ToList(),
                    Materials = row[DeMethodTemplate.COLUMN_MATERIALS].ToString(),
                    Reference = row[DeMethodTemplate.COLUMN_REFERENCE].ToString(),
                    Note = row[DeMethodTemplate.COLUMN_NOTE].ToString(),
                    PropType = row[QdMethodTemplate.COLUMN_PROPTYPE].ToString(),
                    JudgeCondition = row[QdMethodTemplate.COLUMN_JUDGECONDITION].ToString(),
                    IsParam = Convert.ToBoolean(row[QdMethodTemplate.COLUMN_ISPARAM]),
                };
                // The callback receives each template in row order.
                addMethod(method);
            }
        }

        /// <summary>
        /// Reads its rows into DeMethodDeItem objects, using QdMethodQdItem and QdMethodDeItem
        /// constants for the item id, serial number and from-friend columns.
        /// </summary>
        public void LoadDeMethodDeItem(IDbOperator linker, Action<DeMethodDeItem> addMethod)
        {
            if (!linker.IsTableExist(DeMethodDeItem.TABLE_NAME))
            {
                FrameworkSetting.Logger.Warn(string.Format("missing table {0}", DeMethodDeItem.TABLE_NAME));
                return;
            }

            const string sql = "SELECT * FROM {0} ";
            var dataSet = linker.ExecuteDataSet(string.Format(sql, DeMethodDeItem.TABLE_NAME), "ds");

            if (dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // IsFromFriend is true only for the text "2". IsCs converts the column to double
                // and passes it to BMath.IsNotZero, the same as in LoadQdMethodDeItem.
                var item = new DeMethodDeItem()
                {
                    MethodItemId = Convert.ToInt32(row[QdMethodQdItem.COLUMN_METHOD_ITEM_ID]),
                    NumberText = row[QdMethodDeItem.COLUMN_SERIAL_NUMBER].ToString(),
                    Name = row[DeMethodDeItem.COLUMN_NAME].ToString(),
                    Unit = row[DeMethodDeItem.COLUMN_UNIT].ToString(),
                    Expression = row[DeMethodDeItem.COLUMN_EXPRESSION].ToString(),
                    CodeConversions = row[DeMethodDeItem.COLUMN_CODE_COV].ToString(),
                    AssignedConversion = row[DeMethodDeItem.COLUMN_ASSIGNED_COV].ToString(),
                    RelatedComponent = row[DeMethodDeItem.COLUMN_RELATED_COMPONENT].ToString(),
                    IsFromFriend = string.Equals(row[QdMethodDeItem.COLUMN_IS_FROMFRIEND].ToString(), "2"),
                    IsCs = BMath.IsNotZero(Convert.ToDouble(row[DeMethodDeItem.COLUMN_IS_CS]))
                };
                addMethod(item);
            }
        }

        #endregion

        #region 映射数据

        /// <summary>
        /// Saves in three steps: component rules, then material rules, then component results. Each
        /// step clears its own tables first, so after this call the tables hold exactly what
        /// mappingData contains.
        /// </summary>
        public void SaveModelMappingData(IDbOperator linker, ModelMappingData mappingData)
        {
            // 保存构件映射规则
            SaveComponentMappingRule(linker, mappingData.ComponentMappingRule);
            // 材料映射规则
            SaveMaterialMappingRules(linker, mappingData.MaterialMappingRules);
            // 构件匹配结果
            SaveComponentMappingResult(linker, mappingData.ComponentMappingResult);
        }

        /// <summary>
        /// A plan item keeps only component rules, so only that table is rewritten; material and
        /// result tables in the same database are left as they are.
        /// </summary>
        public void SaveMappingPlanItem(IDbOperator linker, MappingPlanItem mappingPlan)
        {
            // 保存构件映射规则
            SaveComponentMappingRule(linker, mappingPlan.ComponentMappingRule);
        }

        /// <summary>
        /// 保存构建映射规则
        /// </summary>
        /// <param name="linker"></param>
        /// <param name="componentRule"></param>
        public void SaveComponentMappingRule(IDbOperator linker, ComponentMappingRule componentRule)
        {
            // 清除表格内容
            const string sqlComponentRuleTableClear = @"DELETE FROM  " + ModelMappingData.TABLE_COMPONENT_RULE + ";";
            // The table is emptied before inserting, so saving the same rules twice leaves one
            // copy of each rather than duplicates.
            linker.ExecuteSQL(sqlComponentRuleTableClear);

            // One INSERT runs per rule item. With no items, the table is simply left empty.
            foreach (ComponentMappingRuleItem item in componentRule.RuleItems)
            {
                // Parameters are positional. Their order must match the column list in the INSERT
                // below, and the names passed to GetParameter do not decide the binding.
                var paramCollection = new IDbDataParameter[]
                {
                    linker.ParameterCreator.GetParameter(ComponentMappingRule.COLUMN_BIMNAME, item.BimName),
                    linker.ParameterCreator.GetParameter(ComponentMappingRule.COLUMN_REVITKEY, item.RevitKey),
                    linker.ParameterCreator.GetParameter(ComponentMappingRule.COLUMN_GROUPNAME, item.GroupName),
                };
                // The ? placeholders take the three parameters in order: BimName, RevitKey,
                // GroupName.
                const string sqlComponentRuleInsert = @"INSERT INTO " + ModelMappingData.TABLE_COMPONENT_RULE +
                                                      @" (" + ComponentMappingRule.COLUMN_BIMNAME + ","
                                                      + ComponentMappingRule.COLUMN_REVITKEY + ","
                                                      + ComponentMappingRule.COLUMN_GROUPNAME + ") VALUES (?,?,?);";
                // Each statement runs on its own; nothing here groups the delete and the inserts
                // into one unit.
                linker.ExecuteSQL(sqlComponentRuleInsert, paramCollection);
            }
        }

        /// <summary>
        /// 保存材料映射规则
        /// </summary>
        /// <param name="linker"></param>
        /// <param name="materialRules"></param>
        private void SaveMaterialMappingRules(IDbOperator linker, MaterialMappingRules materialRules)
        {
            // 清除表格内容
            const string sqlMatRuleTypeClear = @"DELETE FROM " + ModelMappingData.TABLE_MATERIAL_RULE_TYPE + ";";
            // Clears the rule-type table. Each material rule then writes one row: its source type
            // as integer text, its usage as "1" or "0", and its level as text.
            linker.ExecuteSQL(sqlMatRuleTypeClear);

            // 材料映射类型
            foreach (IMaterialMappingRule materialRule in materialRules.GetAllRules())
            {
                // For example, a rule that is in use with level 2 writes usage "1" and level "2".
                // LoadMaterialMappingRules reads these back with Convert.ToInt32 and treats usage
                // 1 as in use.
                var paramCollection = new IDbDataParameter[]
                {
                    linker.ParameterCreator.GetParameter(MaterialMappingRule.COLUMN_TYPE,
                                                         Convert.ToString((int) materialRule.SourceType)),
                    linker.ParameterCreator.GetParameter(MaterialMappingRule.COLUMN_USAGE,
                                                         materialRule.IsInUse ? "1" : "0"),
                    linker.ParameterCreator.GetParameter(MaterialMappingRule.COLUMN_LEVEL,
                                                         Convert.ToString(materialRule.Level)),
                };
                // The column list order matches the parameter order above: type, usage, level.
                const string sqlMatRuleTypeInert = @"INSERT INTO " + ModelMappingData.TABLE_MATERIAL_RULE_TYPE +
                                                   @" (" + MaterialMappingRule.COLUMN_TYPE + "," +
                                                   MaterialMappingRule.COLUMN_USAGE
                                                   + "," + MaterialMappingRule.COLUMN_LEVEL+ ") VALUES (?,?,?);";
                linker.ExecuteSQL(sqlMatRuleTypeInert, paramCollection);
            }

            // 清除表格内容
            const string sqlMatRulePropTableClear = @"DELETE FROM " + ModelMappingData.TABLE_MATERIAL_RULE_PROP + ";";
            // The instance-property table is cleared even when no instance rule exists, so stale
            // rows never remain after a save.
            linker.ExecuteSQL(sqlMatRulePropTableClear);

            // 实例参数
            InstancePropertyMappingRule instaceMappingRule =
                materialRules.GetRule(MaterialSourceType.Instance) as InstancePropertyMappingRule;
            // The as-cast gives null when the collection has no Instance rule, and then no rows
            // are written.
            if (instaceMappingRule != null)
            {
                // Each property item becomes one row: component names, property name and mapping
                // type text.
                foreach (PropertyMappingRuleItem item in instaceMappingRule.RuleItems)
                {
                    var paramCollection = new IDbDataParameter[]
                    {
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_COMPONENTNAMES,
                                                             item.ComponentNames),
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_PROPERTYNAMES,
                                                             item.PropertyName),
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_TYPE, item.MappingTypeStr),
                    };
                    const string sqlMatRuleTypeInert = @"INSERT INTO " + ModelMappingData.TABLE_MATERIAL_RULE_PROP +
                                                       @" (" + PropertyMappingRule.COLUMN_COMPONENTNAMES + "," +
                                                       PropertyMappingRule.COLUMN_PROPERTYNAMES
                                                       + "," + PropertyMappingRule.COLUMN_TYPE +
                                                       @") VALUES (?,?,?);";
                    linker.ExecuteSQL(sqlMatRuleTypeInert, paramCollection);
                }
            }

            // 清除表格内容
            const string sqlMatRuleTypePropTableClear = @"DELETE FROM " +
                                                        ModelMappingData.TABLE_MATERIAL_RULE_TYPE_PROP + ";";
            // The type-property table is handled the same way as the instance table, but from the
            // Type rule.
            linker.ExecuteSQL(sqlMatRuleTypePropTableClear);

            // 类型参数
            TypePropertyMappingRule typeMappingRule =
                materialRules.GetRule(MaterialSourceType.Type) as TypePropertyMappingRule;
            // Without a Type rule the cleared table stays empty.
            if (typeMappingRule != null)
            {
                foreach (PropertyMappingRuleItem item in typeMappingRule.RuleItems)
                {
                    var paramCollection = new IDbDataParameter[]
                    {
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_COMPONENTNAMES,
                                                             item.ComponentNames),
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_PROPERTYNAMES,
                                                             item.PropertyName),
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_TYPE, item.MappingTypeStr),
                    };
                    const string sqlMatRuleTypeInert = @"INSERT INTO " + ModelMappingData.TABLE_MATERIAL_RULE_TYPE_PROP +
                                                       @" (" + PropertyMappingRule.COLUMN_COMPONENTNAMES + "," +
                                                       PropertyMappingRule.COLUMN_PROPERTYNAMES
                                                       + "," + PropertyMappingRule.COLUMN_TYPE +
                                                       @") VALUES (?,?,?);";
                    linker.ExecuteSQL(sqlMatRuleTypeInert, paramCollection);
                }
            }

            // 清除表格内容
            const string sqlMatRuleFamilyTableClear = @"DELETE FROM " + ModelMappingData.TABLE_MATERIAL_RULE_FAMILY +
                                                      ";";
            // The family-name table is cleared before the FamilyName rule's options are written.
            linker.ExecuteSQL(sqlMatRuleFamilyTableClear);

            // 族名称
            FamilyNameMappingRule familyMappingRule =
                materialRules.GetRule(MaterialSourceType.FamilyName) as FamilyNameMappingRule;
            // Each FamilyNameOption becomes one row. Its keys and split characters are flattened
            // into text columns.
            if (familyMappingRule != null)
            {
                foreach (FamilyNameOption item in familyMappingRule.FamilyNameOptions)
                {
                    // types becomes the comma-joined integer values of the option keys'
                    // FamilyNameType. For example, keys with values 1 and 4 give "1,4", and an
                    // option without keys gives an empty string.
                    string types = string.Empty;
                    foreach (FamilyNameClass familyNameClass in item.OptionKeys)
                    {
                        string typeStr = ((int) familyNameClass.FamilyNameType).ToString();
                        // The first value is taken as is, and each later one is appended after a
                        // comma, so there is never a leading comma.
                        types = string.IsNullOrEmpty(types) ? typeStr : string.Format("{0},{1}", types, typeStr);
                    }
                    // The split characters are joined with no separator. For example ['-', '_']
                    // becomes "-_", which the loader turns back into characters one by one.
                    string splitStr = string.Empty;
                    foreach (char sp in item.SplitChars)
                    {
                        splitStr = string.Format("{0}{1}", splitStr, sp);
                    }
                    // The component names go into the column named by
                    // PropertyMappingRule.COLUMN_COMPONENTNAMES. The loader reads the same
                    // constant for this table.
                    var paramCollection = new IDbDataParameter[]
                    {
                        linker.ParameterCreator.GetParameter(FamilyNameMappingRule.COLUMN_TYPE, types),
                        linker.ParameterCreator.GetParameter(PropertyMappingRule.COLUMN_COMPONENTNAMES,
                                                             item.ApplyComponentNames),
                        linker.ParameterCreator.GetParameter(FamilyNameMappingRule.COLUMN_EXAMPLENAME,
                                                             item.ExampleName),
                        linker.ParameterCreator.GetParameter(FamilyNameMappingRule.COLUMN_SPILTCHAR, splitStr),
                    };
                    // The parameter order is type list, component names, example name and split
                    // characters, which matches the four placeholders.
                    const string sqlMatRuleTypeInert = @"INSERT INTO " + ModelMappingData.TABLE_MATERIAL_RULE_FAMILY +
                                                       @" (" + FamilyNameMappingRule.COLUMN_TYPE + "," +
                                                       PropertyMappingRule.COLUMN_COMPONENTNAMES
                                                       + "," + FamilyNameMappingRule.COLUMN_EXAMPLENAME
                                                       + "," + FamilyNameMappingRule.COLUMN_SPILTCHAR +
                                                       @") VALUES (?,?,?,?);";
                    linker.ExecuteSQL(sqlMatRuleTypeInert, paramCollection);
                }

            }
        }

        /// <summary>
        /// 保存构件匹配结果
        /// </summary>
        /// <param name="linker"></param>
        /// <param name="componentResult"></param>
        public void SaveComponentMappingResult(IDbOperator linker, ComponentMappingResult componentResult)
        {
            // 清除表格内容
            const string sqlComponentResultTableClear = @"DELETE FROM " + ModelMappingData.TABLE_COMPONENT_RESULT + ";";
            // Clears the result table. Each result item then writes one row with its selection,
            // its names and the fields of its matched construct item.
            linker.ExecuteSQL(sqlComponentResultTableClear);

            // When an item has no match, the empty ConstructItem below supplies its default match
            // value and item name.
            foreach (ComponentMappingResultItem item in componentResult.ResultItems)
            {
                // Component and construct type ids are stored as enum integer text; an unmatched row
                // (no matched item) keeps its match columns empty.
                var match = item.MatchedConstructItem ?? new ConstructItem();
                // The component id and construct type id parameters are null for an unmatched
                // item. LoadComponentMappingResult relies on a DBNull component id to restore
                // MatchedConstructItem as null.
                var paramCollection = new IDbDataParameter[]
                {
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_SELECTED,
                                                         item.IsSelected),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_CATEGORYNAME,
                                                         item.CategoryName),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_FAMILYNAME,
                                                         item.FamilyName),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_ELEMENTNAME,
                                                         item.ElementName),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_DEFAULTMATCHVALUE,
                                                         match.DefaultMatchValue),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_ITEMNAME,
                                                         match.ItemName),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_COMPONENTID,
                                                         item.MatchedConstructItem == null ? null : ((int) match.ComponentId).ToString()),
                    linker.ParameterCreator.GetParameter(ComponentMappingResultItem.COLUMN_CONSTRUCTTYPEID,
                                                         item.MatchedConstructItem == null ? null : ((int) match.ConstructTypeId).ToString()),
                };
                // The eight placeholders bind in the parameter order above, starting with the
                // selected flag and ending with the construct type id.
                const string sql = @"INSERT INTO " + ModelMappingData.TABLE_COMPONENT_RESULT +
                                   @" (" + ComponentMappingResultItem.COLUMN_SELECTED + "," +
                                   ComponentMappingResultItem.COLUMN_CATEGORYNAME + "," +
                                   ComponentMappingResultItem.COLUMN_FAMILYNAME + "," +
                                   ComponentMappingResultItem.COLUMN_ELEMENTNAME + "," +
                                   ComponentMappingResultItem.COLUMN_DEFAULTMATCHVALUE + "," +
                                   ComponentMappingResultItem.COLUMN_ITEMNAME + "," +
                                   ComponentMappingResultItem.COLUMN_COMPONENTID + "," +
                                   ComponentMappingResultItem.COLUMN_CONSTRUCTTYPEID
                                   + @") VALUES (?,?,?,?,?,?,?,?);";
                linker.ExecuteSQL(sql, paramCollection);
            }
        }

        /// <summary>
        /// Fills mappingData from the three table groups, in the same order that
        /// SaveModelMappingData writes them. It then adds default component rules when no component
        /// rules were loaded.
        /// </summary>
        public void LoadModelMappingData(IDbOperator linker, ModelMappingData mappingData)
        {
            // 构件规则
            LoadComponentMappingRule(linker, mappingData.ComponentMappingRule);

            // 材料映射规则
            LoadMaterialMappingRules(linker, mappingData.MaterialMappingRules);

            // 构件匹配结果
            LoadComponentMappingResult(linker, mappingData.ComponentMappingResult);

            // When both component rules and material rules were found, the loaded data is kept as
            // it is and the default database is not opened.
            if (mappingData.ComponentMappingRule.RuleItems.Count != 0
                && mappingData.MaterialMappingRules.GetAllRules().Count != 0)
            {
                return;
            }

            // The default plan comes from the cache, so the default database is read at most once
            // per service instance for this path.
            var defaultPlan = GetDefaultPlanItem();
            // Only an empty component rule list is filled from the defaults. Material rules keep
            // whatever was loaded, even if that is none.
            if (mappingData.ComponentMappingRule.RuleItems.Count == 0)
            {
                foreach (var item in defaultPlan.ComponentMappingRule.RuleItems)
                {
                    mappingData.ComponentMappingRule.RuleItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Reads only the component rule table into the plan, the counterpart of
        /// SaveMappingPlanItem.
        /// </summary>
        public void LoadMappingPlanItem(IDbOperator linker, MappingPlanItem mappingPlan)
        {
            // 构件规则
            LoadComponentMappingRule(linker, mappingPlan.ComponentMappingRule);
        }

        /// <summary>
        /// Cache for GetDefaultPlanItem. It holds whatever LoadDefaultPlanItem returned the first
        /// time, including a plan with no rules.
        /// </summary>
        private MappingPlanItem _defaultPlanItem;
        /// <summary>
        /// Lazily loads and caches the default plan. Because an empty plan is still non-null, a
        /// missing default table is not read again on later calls.
        /// </summary>
        public MappingPlanItem GetDefaultPlanItem()
        {
            if (_defaultPlanItem == null)
            {
                _defaultPlanItem = LoadDefaultPlanItem();
            }
            return _defaultPlanItem;
        }
        /// <summary>
        /// Builds a new plan named "默认" from the component rule table of the default mapping
        /// database. Unlike GetDefaultPlanItem, it reads the file on every call.
        /// </summary>
        public MappingPlanItem LoadDefaultPlanItem()
        {
            var defaultPlan = new MappingPlanItem()
            {
                PlanName = "默认"
            };

            // The file name is the template filled with the mapping-rule extension, and the file
            // sits in the mapping folder under CoreSetting.DataFolder.
            var mdbFileName = string.Format(ModelMappingData.MODEL_MAPPING_MDB_FILE_NAME_TEMPLATE,
                                            ExtensionManager.GetExtensionName(FileExtensionType.MappingRule));
            var filePath = Path.Combine(CoreSetting.DataFolder, ModelMappingData.MODEL_MAPPING_FOLDER_NAME,
                                        mdbFileName);
            // The default database is opened as SQLite with null for the second and third
            // constructor arguments, and it is disposed when the block ends, including on the
            // early return.
            using (var defaultDbOperator = new DbOperator(filePath, null, null, DbCategory.SQLite))
            {
                defaultDbOperator.Open();
                // Without the component rule table, the plan is returned with its name only.
                if (!defaultDbOperator.IsTableExist(ModelMappingData.TABLE_COMPONENT_RULE))
                {
                    FrameworkSetting.Logger.Warn("错误类型不存在");
                    return defaultPlan;
                }
                const string sql = @"SELECT *FROM " + ModelMappingData.TABLE_COMPONENT_RULE + ";";
                var dataSet = defaultDbOperator.ExecuteDataSet(sql, "ds");
                // Each row becomes one rule item, read with Convert.ToString so that null cells
                // turn into strings.
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    defaultPlan.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem()
                    {
                        BimName = Convert.ToString(row[ComponentMappingRule.COLUMN_BIMNAME]),
                        RevitKey = Convert.ToString(row[ComponentMappingRule.COLUMN_REVITKEY]),
                        GroupName = Convert.ToString(row[ComponentMappingRule.COLUMN_GROUPNAME])
                    });
                }
            }
            return defaultPlan;
        }

        /// <summary>
        /// Appends the default database's component rules to mappingData and then loads its
        /// material rules too, unlike LoadDefaultPlanItem, which reads component rules only.
        /// </summary>
        public void LoadDefaultMappingData(ModelMappingData mappingData)
        {
            var mdbFileName = string.Format(ModelMappingData.MODEL_MAPPING_MDB_FILE_NAME_TEMPLATE,
                                            ExtensionManager.GetExtensionName(FileExtensionType.MappingRule));
            var filePath = Path.Combine(CoreSetting.DataFolder, ModelMappingData.MODEL_MAPPING_FOLDER_NAME,
                                        mdbFileName);
            using (var defaultDbOperator = new DbOperator(filePath, null, null, DbCategory.SQLite))
            {
                defaultDbOperator.Open();
                if (!defaultDbOperator.IsTableExist(ModelMappingData.TABLE_COMPONENT_RULE))
                {
                    FrameworkSetting.Logger.Warn("错误类型不存在");
                    return;
                }
                const string sql = @"SELECT *FROM " + ModelMappingData.TABLE_COMPONENT_RULE + ";";
                var dataSet = defaultDbOperator.ExecuteDataSet(sql, "ds");
                // Rules are added to the ones already in mappingData; nothing is cleared first.
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    mappingData.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem()
                    {
                        BimName = Convert.ToString(row[ComponentMappingRule.COLUMN_BIMNAME]),
                        RevitKey = Convert.ToString(row[ComponentMappingRule.COLUMN_REVITKEY]),
                        GroupName = Convert.ToString(row[ComponentMappingRule.COLUMN_GROUPNAME])
                    });
                }
                // The material rules are read from the same open default database before it is
                // disposed.
                LoadMaterialMappingRules(defaultDbOperator, mappingData.MaterialMappingRules);
            }
        }

        /// <summary>
        /// Appends one rule item per row of the component rule table. Existing items in
        /// componentRule stay, so loading twice doubles the list.
        /// </summary>
        public void LoadComponentMappingRule(IDbOperator linker, ComponentMappingRule componentRule)
        {
            // A missing table is logged and leaves componentRule unchanged.
            if (!linker.IsTableExist(ModelMappingData.TABLE_COMPONENT_RULE))
            {
                FrameworkSetting.Logger.Warn("错误类型不存在");
                return;
            }

            const string sql = "SELECT * FROM " + ModelMappingData.TABLE_COMPONENT_RULE + ";";
            var dataSet = linker.ExecuteDataSet(sql, "ds");
            // Rows are added in the order the query returns them.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                componentRule.RuleItems.Add(new ComponentMappingRuleItem()
                                                {
                                                    BimName =
                                                        Convert.ToString(row[ComponentMappingRule.COLUMN_BIMNAME]),
                                                    RevitKey =
                                                        Convert.ToString(row[ComponentMappingRule.COLUMN_REVITKEY]),
                                                    GroupName =
                                                        Convert.ToString(row[ComponentMappingRule.COLUMN_GROUPNAME])
                                                });
            }
        }

        /// <summary>
        /// Reads the rule-type table first, because the property and family tables are only
        /// attached to rules that this first step created.
        /// </summary>
        private void LoadMaterialMappingRules(IDbOperator linker, MaterialMappingRules materialRules)
        {
            // Each table is checked in turn, and a missing table ends the method, so none of the
            // tables after it are read either.
            if (!linker.IsTableExist(ModelMappingData.TABLE_MATERIAL_RULE_TYPE))
            {
                FrameworkSetting.Logger.Warn("错误类型不存在");
                return;
            }
            string sql = "SELECT * FROM " + ModelMappingData.TABLE_MATERIAL_RULE_TYPE + ";";
            var dataSet = linker.ExecuteDataSet(sql, "ds");
            // Each row creates one rule object of the kind given by its stored source type.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // The type column holds the integer text written by SaveMaterialMappingRules and
                // is cast back to MaterialSourceType.
                MaterialSourceType type = (MaterialSourceType)Convert.ToInt32(row[MaterialMappingRule.COLUMN_TYPE]);
                // Only the value 1 means in use; "0" or any other number means not in use.
                bool isInUse = Convert.ToInt32(row[MaterialMappingRule.COLUMN_USAGE]) == 1;
                int level = Convert.ToInt32(row[MaterialMappingRule.COLUMN_LEVEL] );
                // Rows whose type is none of the three handled cases are skipped without a
                // warning.
                switch (type)
                {
                    case MaterialSourceType.FamilyName:
                        materialRules.Add(new FamilyNameMappingRule() { IsInUse = isInUse, Level = level });
                        break;
                    case MaterialSourceType.Instance:
                        materialRules.Add(new InstancePropertyMappingRule() { IsInUse = isInUse, Level = level });
                        break;
                    case MaterialSourceType.Type:
                        materialRules.Add(new TypePropertyMappingRule() { IsInUse = isInUse, Level = level });
                        break;
                }
            }

            // Instance-property rows are read only if an Instance rule was created above;
            // otherwise the rows are ignored.
            if (!linker.IsTableExist(ModelMappingData.TABLE_MATERIAL_RULE_PROP))
            {
                FrameworkSetting.Logger.Warn("错误类型不存在");
                return;
            }
            sql = "SELECT * FROM " + ModelMappingData.TABLE_MATERIAL_RULE_PROP + ";";
            dataSet = linker.ExecuteDataSet(sql, "ds");
            InstancePropertyMappingRule instaceMappingRule =
                materialRules.GetRule(MaterialSourceType.Instance) as InstancePropertyMappingRule;
            // The as-cast gives null when no Instance row existed in the type table.
            if (instaceMappingRule != null)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    string mappingTypeStr = string.Empty;
                    // The mapping type column is optional. When it is absent, MappingTypeStr stays
                    // empty. The check runs again for every row.
                    if (linker.IsColumnExist(ModelMappingData.TABLE_MATERIAL_RULE_PROP,
                                             PropertyMappingRule.COLUMN_TYPE))
                    {
                        mappingTypeStr = Convert.ToString(row[PropertyMappingRule.COLUMN_TYPE]);
                    }
                    instaceMappingRule.RuleItems.Add(new PropertyMappingRuleItem()
                    {
                        ComponentNames = Convert.ToString(row[PropertyMappingRule.COLUMN_COMPONENTNAMES]),
                        PropertyName = Convert.ToString(row[PropertyMappingRule.COLUMN_PROPERTYNAMES]),
                        MappingTypeStr = mappingTypeStr
                    });
                }
            }

            // The type-property table follows the same pattern as the instance table but feeds the
            // Type rule.
            if (!linker.IsTableExist(ModelMappingData.TABLE_MATERIAL_RULE_TYPE_PROP))
            {
                FrameworkSetting.Logger.Warn("错误类型不存在");
                return;
            }
            sql = "SELECT * FROM " + ModelMappingData.TABLE_MATERIAL_RULE_TYPE_PROP + ";";
            dataSet = linker.ExecuteDataSet(sql, "ds");
            TypePropertyMappingRule typeMappingRule =
                materialRules.GetRule(MaterialSourceType.Type) as TypePropertyMappingRule;
            // Rows are dropped when the type table had no Type row.
            if (typeMappingRule != null)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    string mappingTypeStr = string.Empty;
                    if (linker.IsColumnExist(ModelMappingData.TABLE_MATERIAL_RULE_TYPE_PROP,
                                             PropertyMappingRule.COLUMN_TYPE))
                    {
                        mappingTypeStr = Convert.ToString(row[PropertyMappingRule.COLUMN_TYPE]);
                    }
                    typeMappingRule.RuleItems.Add(new PropertyMappingRuleItem()
                    {
                        ComponentNames = Convert.ToString(row[PropertyMappingRule.COLUMN_COMPONENTNAMES]),
                        PropertyName = Convert.ToString(row[PropertyMappingRule.COLUMN_PROPERTYNAMES]),
                        MappingTypeStr = mappingTypeStr
                    });
                }
            }

            // The family-name table is read last and attaches its options to the FamilyName rule.
            if (!linker.IsTableExist(ModelMappingData.TABLE_MATERIAL_RULE_FAMILY))
            {
                FrameworkSetting.Logger.Warn("错误类型不存在");
                return;
            }
            sql = "SELECT * FROM " + ModelMappingData.TABLE_MATERIAL_RULE_FAMILY + ";";
            dataSet = linker.ExecuteDataSet(sql, "ds");
            FamilyNameMappingRule familyMappingRule =
                materialRules.GetRule(MaterialSourceType.FamilyName) as FamilyNameMappingRule;
            // Without a FamilyName rule, the family rows are read but not used.
            if (familyMappingRule != null)
            {
                // The family-name class manager is taken from the MEF container and turns each
                // stored type number into a FamilyNameClass.
                IFamilyNameClassManager familyNameClassManager = MefContainer.Container.GetExportedValue<IFamilyNameClassManager>();
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    var keys = new List<FamilyNameClass>();
                    var familyNameTypes = Convert.ToString(row[FamilyNameMappingRule.COLUMN_TYPE]);
                    string applyComponentNames = Convert.ToString(row[PropertyMappingRule.COLUMN_COMPONENTNAMES]);
                    string exampleName = Convert.ToString(row[FamilyNameMappingRule.COLUMN_EXAMPLENAME]);
                    string spiltChars = Convert.ToString(row[FamilyNameMappingRule.COLUMN_SPILTCHAR]);
                    // An empty type list gives an option with no keys.
                    if (!string.IsNullOrEmpty(familyNameTypes))
                    {
                        // The split is done without removing empty entries, but an empty or
                        // non-numeric part fails TryParse and is skipped, so "1,,x,4" yields the
                        // keys for 1 and 4.
                        foreach (string str in familyNameTypes.Split(new[] { ',' }))
                        {
                            int type;
                            // Each parsed number is cast to FamilyNameType without a range check
                            // and passed to GetFamilyNameClass.
                            if (int.TryParse(str, out type))
                            {
                                var familyType = (FamilyNameType)type;
                                keys.Add(familyNameClassManager.GetFamilyNameClass(familyType));
                            }
                        }
                    }
                    // The split characters are turned back into an array one character at a time,
                    // reversing the concatenation done on save.
                    var familyItem = new FamilyNameOption()
                    {
                        OptionKeys = keys,
                        ApplyComponentNames = applyComponentNames,
                        ExampleName = exampleName,
                        SplitChars = spiltChars.ToCharArray(),
                    };
                    // i counts how many stored split characters have been given to split-character
                    // keys so far.
                    int i = 0;
                    // Split characters pair up with split-character keys in order, the first
                    // character going to the first such key. Keys of other types take no
                    // character. This matches the save path, which writes SplitChars as one string
                    // with no separator.
                    foreach (FamilyNameClass name in familyItem.OptionKeys.Where(o => o.FamilyNameType == FamilyNameType.SpiltChar))
                    {
                        // Split-character keys beyond the number of stored split characters are
                        // skipped and keep the name returned by the family-name class manager.
                        // Example: with three such keys and split chars "-_", only the first two
                        // receive "-" and "_".
                        if (i >= spiltChars.Length)
                        {
                            continue;
                        }
                        // Both the key's Name and its ExampleName are set to the split character.
                        name.Name = name.ExampleName = spiltChars[i].ToString();
                        i++;
                    }
                    // The option is added even if some of its type numbers were skipped.
                    familyMappingRule.FamilyNameOptions.Add(familyItem);
                }
            }
        }

        /// <summary>
        /// Appends one result item per row of the result table and rebuilds the matched construct
        /// item when a component id is present.
        /// </summary>
        public void LoadComponentMappingResult(IDbOperator linker, ComponentMappingResult componentResult)
        {
            if (!linker.IsTableExist(ModelMappingData.TABLE_COMPONENT_RESULT))
            {
                FrameworkSetting.Logger.Warn("错误类型不存在");
                return;
            }
            const string sql = "SELECT * FROM " + ModelMappingData.TABLE_COMPONENT_RESULT + ";";
            var dataSet = linker.ExecuteDataSet(sql, "ds");
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // The default match value column is optional; when it is absent, the value is an
                // empty string.
                string defaultValue = string.Empty;
                if (linker.IsColumnExist(ModelMappingData.TABLE_COMPONENT_RESULT,
                                         ComponentMappingResultItem.COLUMN_DEFAULTMATCHVALUE))
                {
                    defaultValue = Convert.ToString(row[ComponentMappingResultItem.COLUMN_DEFAULTMATCHVALUE]);
                }
                // A DBNull component id means the row was saved without a match, so
                // MatchedConstructItem is null. Otherwise both ids are cast from their integer
                // values back to their enum types.
                ConstructItem item = row[ComponentMappingResultItem.COLUMN_COMPONENTID] is DBNull ? null : new ConstructItem()
                                         {
                                             ComponentId =
                                                 (ComponentType)
                                                 (Convert.ToInt32
                                                  (row[ComponentMappingResultItem.COLUMN_COMPONENTID]
                                                       )),
                                             ConstructTypeId =
                                                 (ConstructTypeID)
                                                 (Convert.ToInt32
                                                  (row[ComponentMappingResultItem
                                                           .COLUMN_CONSTRUCTTYPEID]
                                                       )),
                                             ItemName =
                                                 Convert.ToString(
                                                 row[ComponentMappingResultItem.COLUMN_ITEMNAME])
                                             ,
                                             DefaultMatchValue = defaultValue
                                         };
                // Rows from a table without the selected column count as selected.
                bool selected = true;
                if (linker.IsColumnExist(ModelMappingData.TABLE_COMPONENT_RESULT,
                                         ComponentMappingResultItem.COLUMN_SELECTED))
                {
                    selected = Convert.ToBoolean(row[ComponentMappingResultItem.COLUMN_SELECTED]);
                }
                // Each result keeps its category, family and element names whether it was matched
                // or not.
                componentResult.ResultItems.Add(new ComponentMappingResultItem()
                                                    {
                                                        IsSelected = selected,
                                                        CategoryName =
                                                            Convert.ToString(
                                                            row[ComponentMappingResultItem.COLUMN_CATEGORYNAME]),
                                                        FamilyName =
                                                            Convert.ToString(
                                                            row[ComponentMappingResultItem.COLUMN_FAMILYNAME]),
                                                        ElementName =
                                                            Convert.ToString(
                                                            row[ComponentMappingResultItem.COLUMN_ELEMENTNAME]),
                                                        MatchedConstructItem = item
                                                    });
            }
        }
        #endregion

        #region 映射方案文件

        /// <summary>
        /// The dialog filter follows the "label|pattern" format, with the pattern built from the
        /// mapping-plan file extension.
        /// </summary>
        public string ConvertComponentMappingDialogFilter
        {
            get { return "映射方案|*" + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan); }
        }

        /// <summary>
        /// Looks up the plan named databaseName in the plan manager and writes it to fileName. If
        /// no plan has that name, no file is written.
        /// </summary>
        public void SessionSave(string fileName, string databaseName)
        {
            var plan = MefContainer.Container.GetExportedValue<IMappingPlanManager>().GetPlanItemByName(databaseName);
            if (plan != null)
            {
                SavePlanFile(plan, fileName);
            }
        }

        /// <summary>
        /// Opens fileName as a SQLite database and reads its component rules into a new plan.
        /// </summary>
        public MappingPlanItem LoadComponentMapping(string fileName)
        {
            // The plan takes its name from the file name without its extension. For example
            // "Tower.ext" becomes "Tower".
            var plan = new MappingPlanItem { PlanName = Path.GetFileNameWithoutExtension(fileName) };
            // The connection is disposed as soon as the rules are read, so the returned plan does
            // not depend on the file staying open.
            using (var linker = new DbOperator(fileName, null, null, DbCategory.SQLite))
            {
                linker.Open();
                LoadMappingPlanItem(linker, plan);
            }
            return plan;
        }

        /// <summary>
        /// Copies the active Revit model's component rules into a new plan named after the file,
        /// then writes that plan as a plan file.
        /// </summary>
        public void ExportComponentMappingFile(string fileName)
        {
            // The active model is taken from the Revit model manager in the MEF container.
            var model = MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>().ActiveRevitModel;
            var plan = new MappingPlanItem { PlanName = Path.GetFileNameWithoutExtension(fileName) };
            foreach (var item in model.ModelMappingData.ComponentMappingRule.RuleItems)
            {
                plan.ComponentMappingRule.RuleItems.Add(item);
            }
            // The plan's rule list holds the same items that were taken from the model's rule
            // list.
            SavePlanFile(plan, fileName);
        }

        /// <summary>
        /// A plan written into a plan file, which a new file gets from the shipped mapping database (its tables).
        /// </summary>
        private void SavePlanFile(MappingPlanItem plan, string fileName)
        {
            // A new file gets its table layout by copying the default mapping database. An
            // existing file is reused as it is.
            if (!File.Exists(fileName))
            {
                // The target directory is created first, because File.Copy needs it to exist.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
                // The source is the same default database that LoadDefaultPlanItem reads.
                File.Copy(Path.Combine(CoreSetting.DataFolder, ModelMappingData.MODEL_MAPPING_FOLDER_NAME, string.Format(
                    ModelMappingData.MODEL_MAPPING_MDB_FILE_NAME_TEMPLATE, ExtensionManager.GetExtensionName(FileExtensionType.MappingRule))), fileName);
            }
            // The file is opened as SQLite whether it was just copied or already there.
            using (var linker = new DbOperator(fileName, null, null, DbCategory.SQLite))
            {
                linker.Open();
                // This replaces only the component rule table in the file; any other tables keep
                // the content they had.
                SaveMappingPlanItem(linker, plan);
            }
        }
        #endregion
    }
}
