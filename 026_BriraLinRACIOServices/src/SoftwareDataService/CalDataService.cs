/*
 * Loads calculation-database content into a CalDbData and writes auto-calculation templates back
 * to a per-database SQLite file. Each Load method runs SELECTs through the passed IDbOperator,
 * turns each row into a domain object with Convert calls, and stores it in a dictionary, list or
 * chapter/item manager on the CalDbData. Keyed stores keep the last row for a repeated key, and
 * list stores append. Several loaders act only on DeDbData or pick columns by dbData.Mode. The
 * chapter and item loaders must run chapters, then items, then features or guide links, because
 * the later steps look items up by id. Saving runs inside one transaction, and output-rule
 * filtering relies on the MEF-imported group, rule and project info managers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel.Composition;

using BriraLin.Framework.Database;
using BriraLin.Framework.Utils;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;


namespace BriraLin.RAC.IOServices.SoftwareDataService
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICalDataService))]
    public partial class CalDataService : ICalDataService
    {
        [Import]
        ICommonIoService CommonIoService { get; set; }

        /// <summary>
        /// Converts one comma-split piece of a conversion-id list. An empty piece becomes 0 instead
        /// of failing, and any other text goes through Convert.ToInt32, which throws on non-numeric
        /// text. For the cell "1,,3" the pieces give 1, 0 and 3.
        /// </summary>
        private int CustomConvert(string value)
        {
            if (!value.Equals(string.Empty))
            {
                return Convert.ToInt32(value);
            }

            return 0;
        }

        /// <summary>
        /// Reads every TBL_OUTPUTRULE row with a forward-only reader and builds one
        /// QuantitiesCombinationItem per row. The kept items are grouped by component name in the
        /// output rule manager's default combination. Items are appended, never replaced, so a
        /// second call adds duplicates.
        /// </summary>
        public void LoadOutputRules(IDbOperator linker, CalDbData dbData)
        {
            // 输出规则
            IDataReader outputRuleReader = linker.ExecuteReader("SELECT * FROM TBL_OUTPUTRULE");

            // Read is called once before the do-while so that an empty table returns at once. This
            // return also skips the calculation-mode item that is added after the loop.
            if (!outputRuleReader.Read())
            {
                return;
            }

            // The combination is fetched once, and every kept row below is added to this same
            // shared object.
            QuantitiesCombination combo = dbData.OutputRuleMgr.DefaultQuantitiesCombination;

            // The column check runs once to get the ordinal. A value of -1 means the table has no
            // unit column, and the type-probing block below is then skipped for every row.
            int unitColumnOrd = linker.IsColumnExist("TBL_OUTPUTRULE", "unit") ? outputRuleReader.GetOrdinal("UNIT") : -1;

            do
            {
                string componentName = Convert.ToString(outputRuleReader[ENTITYCBSFIELD.componentName]);
                string outputRuleName = Convert.ToString(outputRuleReader[ENTITYCBSFIELD.outputRuleName]);

                string unit;
                // With a unit column the unit is read directly. Otherwise the unit is embedded in
                // the rule name between parentheses and is split out of it, which also changes the
                // Name that gets stored.
                if (linker.IsColumnExist("TBL_OUTPUTRULE", "unit"))
                {
                    unit = Convert.ToString(outputRuleReader["UNIT"]);
                }
                else
                {
                    unit = StringOperation.GetBetween(outputRuleName, '(', ')', true);  // 提取单位
                    outputRuleName = StringOperation.RemoveBetween(outputRuleName, '(', ')', true);  // 提取名称
                }

                // IsOutput is false for an empty cell, otherwise true for any nonzero number: "0"
                // gives false and "2" gives true. ConversionIds splits the method-code cell on
                // commas and maps each piece through CustomConvert, so an empty cell yields a list
                // holding a single 0.
                QuantitiesCombinationItem item = new QuantitiesCombinationItem
                {
                    Id = Convert.ToInt32(outputRuleReader[ENTITYCBSFIELD.outputRuleId]),
                    ComponentName = componentName,
                    Code = outputRuleReader[ENTITYCBSFIELD.outputRuleCode].ToString(),
                    Name = outputRuleName,
                    Sxlx = outputRuleReader[ENTITYCBSFIELD.backgroundCode].ToString(),
                    Expression = outputRuleReader[ENTITYCBSFIELD.outputRuleExpre].ToString(),
                    IsOutput = !string.IsNullOrEmpty(outputRuleReader[ENTITYCBSFIELD.isOutput].ToString()) && Convert.ToBoolean(Convert.ToInt32(outputRuleReader[ENTITYCBSFIELD.isOutput])),
                    ConversionIds = Array.ConvertAll(outputRuleReader[ENTITYCBSFIELD.calculateMethodCode].ToString().Split(new char[] { ',' }), CustomConvert).ToList(),
                    GroupSign = outputRuleReader[ENTITYCBSFIELD.groupSign].ToString(),
                    Unit = unit
                };

                // The if governs the whole try statement. The cell's provider type is not fixed,
                // so it is read as a string, then as an Int32 (nonzero gives true), then as a
                // Boolean. If the last getter also fails, its exception leaves the method.
                if (unitColumnOrd >= 0)
                try
                {
                    item.IsAttributeCombination = Convert.ToBoolean(outputRuleReader.GetString(unitColumnOrd));
                }
                catch (Exception)
                {
                    try
                    {
                        item.IsAttributeCombination = Convert.ToBoolean(outputRuleReader.GetInt32(unitColumnOrd));
                    }
                    catch (Exception)
                    {
                        item.IsAttributeCombination = outputRuleReader.GetBoolean(unitColumnOrd);
                    }
                    
                }

                // 加载输出项时过滤掉属性组合的临时数据，属性组合与属性相关代码看下面发现此处不需要特殊处理，因为属性在此阶段尚未加载，在下面方法中进行处理
                if (!string.Equals(item.Name, "1") && !string.Equals(item.Name, "0") &&
                    !string.Equals(item.Name, ""))
                {
                    // IsInvailedOutputItems returns true for rows to keep: no expression, an
                    // unknown component, or an expression whose variables all resolve. Rows for
                    // which it returns false are dropped without any message.
                    if (IsInvailedOutputItems(item.ComponentName, item.Sxlx, item.Expression))
                    {
                        // 经过历史代码追踪，发现此处将无属性无表达式情况设置为主体、体积时赋值，目前此种情况已经不存在了，
                        // 故先做此处理
                        if (string.Equals(item.Name, "主体") || string.Equals(item.Name, "工程量"))
                        {
                            // Only these two names get the fixed _主体_ expression, and only after
                            // passing the check above. A row with an empty expression therefore
                            // passes the check first and then receives this expression.
                            item.Expression = "_主体_";
                        }

                        // A component's list is created on first use, and each kept row is
                        // appended in reader order.
                        if (!combo.Items.ContainsKey(componentName))
                        {
                            combo.Items[componentName] = new List<QuantitiesCombinationItem>();
                        }

                        combo.Items[componentName].Add(item);
                    }
                }
            }
            while (outputRuleReader.Read());

            // In calculation mode, one fixed item with Id 10000 and code QLV is appended to the 墙
            // list after the table rows. The list is created if the table had no rows for 墙. The
            // item is appended on every call that gets past the empty-table return.
            if (dbData.Mode == Mode.CalculationMode)
            {
                QuantitiesCombinationItem itemV = new QuantitiesCombinationItem
                {
                    Id = 10000,
                    ComponentName = "墙",
                    Code = "QLV",
                    Name = "体积",
                    Unit = "m³",
                    Expression = "_主体_",
                    ConversionIds = new List<int>() { 1 },
                    IsOutput = true,
                    IsAttributeCombination = false
                };
                if (!combo.Items.ContainsKey("墙"))
                {
                    combo.Items["墙"] = new List<QuantitiesCombinationItem>();
                }
                combo.Items["墙"].Add(itemV);
            }
        }

        // 加载基本换算项
        public void LoadBasicCoversion(IDbOperator linker, CalDbData dbData)
        {
            // Basic conversions exist only on DeDbData, and for any other data the method does
            // nothing. Each TBL_CUSTOMATTRIBUTE row becomes a BasicConversionItem, grouped by
            // component name in DefaultBasicConversion.
            if (dbData is DeDbData == false)
            {
                return;
            }
            DataSet ds = linker.ExecuteDataSet("SELECT * FROM TBL_CUSTOMATTRIBUTE", null);
            // A DataSet with no tables ends the load and leaves the existing items as they are.
            if (ds.Tables.Count == 0)
            {
                return;
            }
            BasicConversion bc = ((DeDbData)dbData).DefaultBasicConversion;
            // ShowName goes through Convert.ToInt32 before Convert.ToBoolean, so a stored 0 gives
            // false and any other number gives true.
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                BasicConversionItem item = new BasicConversionItem
                {
                    Id = Convert.ToInt32(r[ENTITYCBSFIELD.customId]),
                    ComponentId = Convert.ToInt32(r[ENTITYCBSFIELD.componentId]),
                    ComponentName = Convert.ToString(r[ENTITYCBSFIELD.componentName]),
                    AttributeName = Convert.ToString(r["ATTRIBUTENAME"]),
                    Code = Convert.ToString(r["CODE"]),
                    Expression = Convert.ToString(r["EXPRESSION"]),
                    Type = Convert.ToString(r["CONLUMNTYPE"]),
                    Sgfs = Convert.ToString(r["SGFS"]),
                    Sxlx = Convert.ToString(r[ENTITYCBSFIELD.backgroundCode]),
                    Qtcl = Convert.ToString(r[ENTITYCBSFIELD.otherConditionCode]),
                    Pmwz = Convert.ToString(r["PMWZ"]),
                    Unit = Convert.ToString(r["UNIT"]),
                    ShowName = Convert.ToBoolean(Convert.ToInt32(r[ENTITYCBSFIELD.outputDisplayRuleName]))
                };

                // The renamed attribute still passes the filter below and is stored under its new
                // name.
                if (string.Equals(item.AttributeName, "表面积"))
                {
                    // 将过期表面积属性挪到不再被加载到内存中的分类中
                    // 关联的计算规则会自动删除掉
                    item.AttributeName = "表面积/除图层外的表面积";
                } 

                // Attribute names "1" and "0" are skipped. Items of the same component keep their
                // table order within one list.
                if (!string.Equals(item.AttributeName, "1") && !string.Equals(item.AttributeName, "0"))
                {
                    if (!bc.Items.ContainsKey(item.ComponentName))
                    {
                        bc.Items[item.ComponentName] = new List<BasicConversionItem>();
                    }
                    bc.Items[item.ComponentName].Add(item);
                }
            }
        }

        /// <summary>
        /// Only for DeDbData: maps each row returned by SQL_79 to a code/text pair in
        /// DefaultProjInfoValue, keyed by the code.
        /// </summary>
        public void LoadDefaultProjInfoValue(IDbOperator linker, CalDbData dbData)
        {
            if (dbData is DeDbData == false)
            {
                return;
            }

            DataSet ds = linker.ExecuteDataSet(SQLStatement.SQL_79, null);
            if (ds.Tables.Count == 0)
            {
                return;
            }

            DefaultProjInfoValue dpinfovalue = ((DeDbData)dbData).DefaultProjInfoValue;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                ProjectInfoValue pinfovalue = new ProjectInfoValue
                {
                    Code = Convert.ToString(r["TBL_PROJECTATTRIBUTE_CODE"]),
                    Text = Convert.ToString(r["TBL_PROJECTATTRIBUTE_DEFAULT_TEXT"])
                };
                // The indexer assignment means a repeated code keeps the last row's text instead
                // of throwing on a duplicate key.
                dpinfovalue.ProjectInfoValues[pinfovalue.Code] = pinfovalue;
            }
        }

        /// <summary>
        /// Fills DefaultDeductionRules keyed by POSITION for any CalDbData, whatever its type. A
        /// repeated POSITION keeps the values of the last row.
        /// </summary>
        public void LoadDefaultDeductionRule(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet(@"SELECT * FROM TBL_DEDUCTIONTHELIST", null);
            if (ds.Tables.Count == 0)
            {
                return;
            }

            // Calculation mode reads its rule value from VALUETHELIST and every other mode reads
            // DEVALUETHELIST, so one table serves both modes.
            string columnName = dbData.Mode == Mode.CalculationMode ? "VALUETHELIST" : "DEVALUETHELIST";
            IDefaultRuleManager ruleMgr = dbData.DefaultRuleMgr;

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                DefaultDeductionRule rule = new DefaultDeductionRule
                {
                    Id = Convert.ToInt32(r["POSITION"]),
                    RuleValue = Convert.ToInt32(r[columnName]),
                    IsValid = Convert.ToBoolean(r["ISVALID"])
                };
                ruleMgr.DefaultDeductionRules[rule.Id] = rule;
            }
        }

        /// <summary>
        /// Follows the same pattern as the deduction rules, but for TBL_TAKETHELIST, with three
        /// mode-specific columns per rule, keyed by POSITION.
        /// </summary>
        public void LoadDefaultParamRule(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet(@"SELECT * FROM TBL_TAKETHELIST", null);
            if (ds.Tables.Count == 0)
            {
                return;
            }
            // The suffix picks the column set. In calculation mode the columns are
            // VALUETHELIST_CAL, THRESHOLDOFVALUE_CAL and CROSSPARAM_CAL; in any other mode they
            // are the _DE variants.
            string suffix = dbData.Mode == Mode.CalculationMode ? "CAL" : "DE";

            string valueColumnName = "VALUETHELIST_" + suffix;
            string thesholdColumnName = "THRESHOLDOFVALUE_" + suffix;
            string paramColumnName = "CROSSPARAM_" + suffix;

            IDefaultRuleManager ruleMgr = dbData.DefaultRuleMgr;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // RuleValue is narrowed to a byte, so a cell outside 0–255 makes Convert.ToByte
                // throw an OverflowException and stops the load partway through.
                DefaultParamRule rule = new DefaultParamRule
                {
                    Id = Convert.ToInt32(r["POSITION"]),
                    RuleValue = Convert.ToByte(r[valueColumnName]),
                    Threshold = Convert.ToDouble(r[thesholdColumnName]),
                    Param = Convert.ToDouble(r[paramColumnName]),
                    IsValid = Convert.ToBoolean(r["ISVALID"])
                };
                ruleMgr.DefaultParamRules[rule.Id] = rule;
            }
        }

        #region 加载章节和子目
        /// <summary>
        /// Order matters here. Features are looked up by item id in the Qd manager, so
        /// LoadItemFeature must follow LoadQdItem; otherwise every feature would be discarded.
        /// </summary>
        public void LoadQdChapterItem(IDbOperator linker, CalDbData dbData)
        {
            LoadQdChapter(linker, dbData);
            LoadQdItem(linker, dbData);
            LoadItemFeature(linker, dbData);
        }

        /// <summary>
        /// Each TBL_QD_TEMP_CHAPTER row becomes a ChapterQd in the Qd chapter/item manager. PATH
        /// holds the chain of chapter ids, and the parent is taken from that chain.
        /// </summary>
        private void LoadQdChapter(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet("SELECT * FROM TBL_QD_TEMP_CHAPTER", null);
            if (ds.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                ChapterQd chapter = new ChapterQd
                {
                    Id = Convert.ToInt32(r["ID"]),
                    Name = r["NAME"].ToString(),
                    CommonNumber = r["CODE"].ToString(),
                    ChapterLevels = r["PATH"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(i => Convert.ToInt32(i)).ToList(),
                    Order = Convert.ToInt32(r["POSINDEX"])
                };
                // The parent is the second-to-last level. PATH "1,5,12" gives levels [1,5,12] and
                // ParentId 5, while a single level such as "1" gives a root with ParentId 0. Empty
                // pieces are dropped, so "1,,5" becomes [1,5].
                chapter.ParentId = chapter.ChapterLevels.Count < 2 ? 0 : chapter.ChapterLevels[chapter.ChapterLevels.Count - 2];

                dbData.GetChapterItemManager(ChapterItemType.Qd).AddChapter(chapter);
            }
        }

        /// <summary>
        /// Reads TBL_QD_TEMP_SUBITEM into ItemQd objects for the Qd manager. The related component
        /// names are a comma list with empty pieces removed.
        /// </summary>
        private void LoadQdItem(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet("SELECT * FROM TBL_QD_TEMP_SUBITEM", null);
            if (ds.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // The path is trimmed of spaces so that a blank PATH counts as empty in the checks
                // below.
                string path = Convert.ToString(r["PATH"]).Trim(new char[] { ' ' });
                ItemQd item = new ItemQd
                {
                    Id = Convert.ToInt32(r["ID"]),
                    NumberText = r["NUMBER"].ToString(),
                    Name = r["NAME"].ToString(),
                    WorkContent = r["CONTENT"].ToString(),
                    Unit = r["UNIT"].ToString(),
                    CalculateRule = r["RULERESOURCE"].ToString(),
                    ChapterLevels = string.IsNullOrEmpty(path) ? new List<int>() : path.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(i => Convert.ToInt32(i)).ToList(),
                    Order = Convert.ToInt32(r["POSINDEX"]),
                    CsNumber = Convert.ToString(r["CSNUMBER"]),
                    RelatedComponents = r["COMPONENTNAMES"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                };
                // With a path, the item's chapter is its last level: "3,8" gives ChapterId 8. With
                // no path, the PARENTID column is used instead.
                item.ChapterId = string.IsNullOrEmpty(path) ? Convert.ToInt32(r["PARENTID"]) : item.ChapterLevels.Last();

                dbData.GetChapterItemManager(ChapterItemType.Qd).AddItem(item);
            }
        }

        /// <summary>
        /// Runs two passes. First, feature rows attach to their items by ITEM_ID and are keyed by
        /// feature ID. Second, variable rows fill the FeatureVariable of the feature with the same
        /// ITEM_ID and ID, which only works because the first pass has created those features.
        /// </summary>
        private void LoadItemFeature(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet("SELECT * FROM TBL_QD_TEMP_SUBITEM_FEATURE", null);
            if (ds.Tables.Count != 0)
            {
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    int isOutValue;
                    // IS_OUT may be empty or non-numeric; TryParse then fails and IsOut is false.
                    // Otherwise any nonzero number gives true.
                    bool result = int.TryParse(r["IS_OUT"].ToString(), out isOutValue);
                    ItemFeature feature = new ItemFeature
                    {
                        ItemId = Convert.ToInt32(r["ITEM_ID"]),
                        Id = Convert.ToInt32(r["ID"]),
                        Feature = r["FEATURE"].ToString(),
                        MergeCondition = r["MERGE_CONDITION"].ToString(),
                        IsOut = result && Convert.ToBoolean(isOutValue),
                        FeatureId = Convert.ToInt32(r["TBL_QD_TEMP_FEATURE_ID"]),
                        FeatureVariable = new FeatureVariable()
                    };

                    // Features whose item was not loaded are discarded. A repeated feature ID on
                    // the same item keeps the last row.
                    ItemQd item = (ItemQd)dbData.GetChapterItemManager(ChapterItemType.Qd).GetItem(feature.ItemId);
                    if (item != null)
                    {
                        item.Features[feature.Id] = feature;
                    }
                }
            }

            ds = linker.ExecuteDataSet("SELECT * FROM TBL_QD_TEMP_FEATURE_VAR", null);
            if (ds.Tables.Count != 0)
            {
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    int itemId = Convert.ToInt32(r["ITEM_ID"]);
                    int id = Convert.ToInt32(r["ID"]);
                    ItemQd item = (ItemQd)dbData.GetChapterItemManager(ChapterItemType.Qd).GetItem(itemId);
                    // Variable rows without a matching item or feature are ignored. The
                    // FeatureVariable object already exists because every feature is created with
                    // one.
                    if ((item != null) && item.Features.ContainsKey(id))
                    {
                        item.Features[id].FeatureVariable.ItemId = itemId;
                        item.Features[id].FeatureVariable.Id = id;
                        item.Features[id].FeatureVariable.Variable = Convert.ToString(r["VARIABLE"]);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the standard and custom De chapters and items, then links De items to Qd items.
        /// The guide step looks items up by id, so it must run last.
        /// </summary>
        public void LoadDeChapterItem(IDbOperator linker, CalDbData dbData)
        {
            LoadDeChapter(linker, dbData);
            LoadDeItem(linker, dbData);

            // 做法中导引关系
            LoadDeGuideInQd(linker, dbData);
        }

        /// <summary>
        /// Standard De chapters go into the same manager as Qd chapters (ChapterItemType.Qd), and
        /// custom chapters go into the Zdy manager. An empty standard table returns before the
        /// custom tables are checked at all.
        /// </summary>
        private void LoadDeChapter(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet("SELECT ID, NAME, PATH, POSINDEX FROM TBL_DE_TEMP_CHAPTER", null);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            IChapterItemManager chapterItemManager = dbData.GetChapterItemManager(ChapterItemType.Qd);
            LoadDeChapter(ds, chapterItemManager);


            #region 加载自定义定额章节
            // 判断是否存在自定义定额相关的表
            if (!linker.IsTableExist("TBL_CUSTOM_DE_DEOEPATH"))
            {
                return;
            }

            ds = linker.ExecuteDataSet("SELECT ID, NAME, POSINDEX, PATH FROM TBL_CUSTOMDEOEPATH", null);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            // The custom set is loaded only when its table exists and the query returns rows.
            chapterItemManager = dbData.GetChapterItemManager(ChapterItemType.Zdy);
            LoadDeChapter(ds, chapterItemManager);
            #endregion
        }

        /// <summary>
        /// Used by both the standard and the custom load: builds a ChapterDe for each row and adds
        /// it to the given manager.
        /// </summary>
        private void LoadDeChapter(DataSet dataSet, IChapterItemManager chapterItemManager)
        {
            foreach (DataRow r in dataSet.Tables[0].Rows)
            {
                // PARENTID is read up front but is used only when PATH does not end with this
                // chapter's own id.
                int parentId = Convert.ToInt32(r["PARENTID"]);

                ChapterDe chapter = new ChapterDe
                {
                    Id = Convert.ToInt32(r["ID"]),
                    Name = r["NAME"].ToString(),
                    ChapterLevels = r["PATH"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(i => Convert.ToInt32(i)).ToList(),
                    Order = Convert.ToInt32(r["POSINDEX"])
                };

                // ParentId rules: fewer than two levels gives a root with ParentId 0. If the last
                // level is the chapter's own id, the parent is the level before it, so Id 7 with
                // PATH "2,7" gets 2. Otherwise the stored PARENTID is used, so Id 9 with PATH
                // "2,7" keeps its column value.
                if (chapter.ChapterLevels.Count < 2)
                {
                    chapter.ParentId = 0;
                }
                else
                {
                    chapter.ParentId = chapter.ChapterLevels.Last() == chapter.Id ? chapter.ChapterLevels[chapter.ChapterLevels.Count - 2] : parentId;
                }

                chapterItemManager.AddChapter(chapter);
            }
        }

        /// <summary>
        /// Loads De items the same way as chapters: standard items go into the Qd manager, and
        /// custom items go into Zdy only when the custom table exists and has rows. An empty
        /// standard table skips both.
        /// </summary>
        private void LoadDeItem(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet("SELECT * FROM TBL_DE_TEMP_DEOE", null);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            IChapterItemManager chapterItemManager = dbData.GetChapterItemManager(ChapterItemType.Qd);
            LoadDeItem(ds, chapterItemManager);


            // 加载补充定额
            if (!linker.IsTableExist("TBL_CUSTOM_DE_DEOE"))
            {
                return;
            }

            ds = linker.ExecuteDataSet("SELECT * FROM TBL_CUSTOMDEOE", null);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            chapterItemManager = dbData.GetChapterItemManager(ChapterItemType.Zdy);
            LoadDeItem(ds, chapterItemManager);
        }

        /// <summary>
        /// Builds ItemDe objects from a DataSet. ChapterId comes straight from the
        /// TBL_DE_TEMP_DEOEPATH_ID column, not from PATH.
        /// </summary>
        private void LoadDeItem(DataSet dataSet, IChapterItemManager chapterItemManager)
        {
            foreach (DataRow r in dataSet.Tables[0].Rows)
            {
                string path = Convert.ToString(r["PATH"]).Trim(new char[] { ' ' });

                ItemDe item = new ItemDe
                {
                    Id = Convert.ToInt32(r["ID"]),
                    ChapterId = Convert.ToInt32(r["TBL_DE_TEMP_DEOEPATH_ID"]),
                    NumberText = r["NUMBER"].ToString(),
                    Name = r["NAME"].ToString(),
                    Unit = r["UNIT"].ToString(),
                    ChapterLevels = string.IsNullOrEmpty(path) ? new List<int>() : path.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(i => Convert.ToInt32(i)).ToList(),
                    Order = Convert.ToInt32(r["POSINDEX"]),
                    CsNumber = Convert.ToString(r["CSNUMBER"]),
                    RelatedComponents = r["COMPONENTNAMES"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                };

                // An item whose trimmed PATH is empty has no levels and is not added to the
                // manager at all.
                if (item.ChapterLevels.Count != 0)
                {
                    chapterItemManager.AddItem(item);
                }
            }
        }

        /// <summary>
        /// Links Qd items to De items through two guide tables. Rows from TBL_GUIDEQDTOOE are
        /// grouped by Qd item id, rows from TBL_GUIDEDETODE are grouped by their own ID, and the
        /// two sets are joined where those IDs match.
        /// </summary>
        private void LoadDeGuideInQd(IDbOperator linker, CalDbData dbData)
        {
            DataSet ds = linker.ExecuteDataSet("SELECT * FROM TBL_GUIDEQDTOOE", null);
            if (ds.Tables.Count == 0)
            {
                return;
            }

            Dictionary<int, IList<GuideQdItem>> qdMap = new Dictionary<int, IList<GuideQdItem>>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                GuideQdItem item = new GuideQdItem
                {
                    Id = Convert.ToInt32(r["ID"]),
                    QdItemId = Convert.ToInt32(r["TBL_QD_TEMP_SUBITEM_ID"]),
                };
                // Several guide rows may point at one Qd item, so each key holds a list.
                if (!qdMap.ContainsKey(item.QdItemId))
                {
                    qdMap[item.QdItemId] = new List<GuideQdItem>();
                }
                qdMap[item.QdItemId].Add(item);
            }

            // If this second query returns no tables, the method ends without linking anything,
            // even though qdMap has already been filled.
            ds = linker.ExecuteDataSet("SELECT * FROM TBL_GUIDEDETODE", null);
            if (ds.Tables.Count == 0)
            {
                return;
            }
            Dictionary<int, IList<GuideDeItem>> deMap = new Dictionary<int, IList<GuideDeItem>>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                // Rows with an empty or zero parent-id field are skipped, so only rows that name a
                // De item take part in the join.
                if (!string.IsNullOrEmpty(r[ENTITYCBSFIELD.parentId].ToString()))
                {
                    int deItemId = Convert.ToInt32(r[ENTITYCBSFIELD.parentId]);
                    if (deItemId != 0)
                    {
                        GuideDeItem item = new GuideDeItem
                        {
                            Id = Convert.ToInt32(r["ID"]),
                            DeItemId = deItemId,
                            DeItemNumberText = r[ENTITYCBSFIELD.itemCode].ToString()
                        };

                        if (!deMap.ContainsKey(item.Id))
                        {
                            deMap[item.Id] = new List<GuideDeItem>();
                        }
                        deMap[item.Id].Add(item);
                    }
                }
            }

            // Example: guide row 4 for Qd item 100 meets a De guide row with ID 4, parent 55 and
            // code "A-1". If the manager holds item 55 with NumberText "A-1", item 55 is linked
            // under Qd item 100. A missing item or a code mismatch drops that link.
            foreach (var q in qdMap)
            {
                foreach (var g in q.Value)
                {
                    if (deMap.ContainsKey(g.Id))
                    {
                        foreach (var d in deMap[g.Id])
                        {
                            // LoadDeItem put the standard De items into the Qd manager, so the
                            // lookup uses ChapterItemType.Qd.
                            ItemBase item = dbData.GetChapterItemManager(ChapterItemType.Qd).GetItem(d.DeItemId);

                            if ((item != null) && item.NumberText.Equals(d.DeItemNumberText))
                            {
                                dbData.GetChapterItemManager(ChapterItemType.Qd).AddDeGuideInModeQd(g.QdItemId, item);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 加载自动算量模板
        /// <summary>
        /// Only DeDbData carries method templates, so any other data returns without loading.
        /// </summary>
        public void LoadAutoMethod(IDbOperator linker, CalDbData dbData)
        {
            DeDbData deDbData = dbData as DeDbData;
            if (deDbData == null)
            {
                return;
            }

            this.LoadQdMethod(linker, deDbData);
            this.LoadDeMethod(linker, deDbData);

            /*根据自动算量规则的属性列表将内存数据库中的判断条件中的标识符更新为实体类型（PROPTYPE）*/
            IList<QdMethodTemplate> qdMethodTemplateList = deDbData.MethodTemplateManager.GetQdMethodTemplate(ComponentType.Model);
            IList<DeMethodTemplate> deMethodTemplateList = deDbData.MethodTemplateManager.GetDeMethodTemplate(ComponentType.Model);

            // For each Model template returned by the manager, the StringTable.pattern marker in
            // JudgeCondition is replaced with "Model" when PropType is "1" and with "Room" for any
            // other PropType. Templates of other component types are left unchanged.
            foreach (QdMethodTemplate template in qdMethodTemplateList)
            {
                template.JudgeCondition = template.JudgeCondition.Replace(StringTable.pattern, template.PropType == "1" ? "Model" : "Room");
            }
            foreach (DeMethodTemplate template in deMethodTemplateList)
            {
                template.JudgeCondition = template.JudgeCondition.Replace(StringTable.pattern, template.PropType == "1" ? "Model" : "Room");
            }
        }
        #endregion

        #region 保存自动算量模板
        /// <summary>
        /// Writes the manager's Qd templates (isQd true) or De templates to a SQLite file under the
        /// user folder's auto-method folder, named from saveAutoTemplateFile and DbName. All writes
        /// share one transaction. On any exception it is rolled back and the exception is rethrown,
        /// and the connection is closed in every case.
        /// </summary>
        public void SaveAutoMethod(IDbOperator linker, CalDbData data, bool isQd = true)
        {
            string fileName = string.Format(StringTable.saveAutoTemplateFile, data.DbName);
            string sourcePath = Path.Combine(CoreSetting.UserFolder, StringTable.QDAutoMethodFolderName, fileName);
            // Existence is checked before CreateFile so that the schema is created only for a new
            // file; an existing file keeps its tables.
            bool isExist = File.Exists(sourcePath);

            if (!isExist)
            {
                linker.CreateFile(sourcePath, DbCategory.SQLite);
            }

            linker.Open();
            using (IDbTransaction transaction = linker.BeginTransaction())
            {
                if (!isExist)
                {
                    // The schema statements run in the same transaction as the inserts that
                    // follow.
                    CreateDeDataBase(linker);
                }

                try
                {
                    DeDbData deDb = data as DeDbData;
                    IMethodTemplateManager methodTemplateMgr = deDb.MethodTemplateManager;

                    // The Qd branch writes the rows found through the templates' Ids first and the
                    // template rows last; the De branch uses the same order.
                    if (isQd)
                    {
                        SaveQdMethodDeItems(linker, methodTemplateMgr);
                        SaveQdMethodFeatures(linker, methodTemplateMgr);
                        SaveQdMethodQdItems(linker, methodTemplateMgr);
                        SaveQdMethodTemplates(linker, methodTemplateMgr);
                    }
                    else
                    {
                        SaveDeMethodDeItems(linker, methodTemplateMgr);
                        SaveDeMethodTemplates(linker, methodTemplateMgr);
                    }

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    // The connection is closed in finally, before the using block disposes the
                    // transaction.
                    linker.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs six fixed schema statements in order. It is called only when SaveAutoMethod has
        /// just created the file.
        /// </summary>
        private void CreateDeDataBase(IDbOperator dbOperator)
        {
            dbOperator.ExecuteSQL(SQLStatement.SQL_81, null);
            dbOperator.ExecuteSQL(SQLStatement.SQL_13, null);
            dbOperator.ExecuteSQL(SQLStatement.SQL_82, null);
            dbOperator.ExecuteSQL(SQLStatement.SQL_15, null);
            dbOperator.ExecuteSQL(SQLStatement.SQL_83, null);
            dbOperator.ExecuteSQL(SQLStatement.SQL_96, null);
        }

        /// <summary>
        /// Runs its fixed SQL_84 statement first, then inserts one row for each non-null Qd
        /// template in manager order.
        /// </summary>
        private void SaveQdMethodTemplates(IDbOperator linker, IMethodTemplateManager methodTemplateMgr)
        {
            linker.ExecuteSQL(SQLStatement.SQL_84, null);

            IList<QdMethodTemplate> qdMethodTemplateList = methodTemplateMgr.GetAllQdMethodTemplates();
            int methodTempNum = 0;

            foreach (QdMethodTemplate tmplate in qdMethodTemplateList)
            {
                if (tmplate != null)
                {
                    // POSITION is a 1-based running count of non-null templates, so a null entry
                    // does not use up a number.
                    methodTempNum++;
                    string indexes = string.Empty;

                    // The Ids are joined with commas, so [3,7,9] gives "3,7,9". A template with no
                    // Ids stores an empty string.
                    foreach (int id in tmplate.Ids)
                    {
                        indexes = !string.IsNullOrEmpty(indexes) ? string.Format("{0},{1}", indexes, id) : id.ToString();
                    }

                    // FLAG encodes the template kind: 2 when IsDefault (checked first), 1 when
                    // only IsParam is set, and 0 otherwise. CreatedDate is written with ToString,
                    // so its text follows the current culture.
                    IDbDataParameter[] parameters = new IDbDataParameter[]
                    {
                        linker.ParameterCreator.GetParameter("@DESCRIPTION", tmplate.Description),
                        linker.ParameterCreator.GetParameter("@COMPONENTTYPE", tmplate.ComponentName),
                        linker.ParameterCreator.GetParameter("@CREATEDTIME", tmplate.CreatedDate.ToString()),
                        linker.ParameterCreator.GetParameter("@NAME", tmplate.Name),
                        linker.ParameterCreator.GetParameter("@VISUALSPACE", "/"),
                        linker.ParameterCreator.GetParameter("@PROPERTYTEXT", string.Empty),
                        linker.ParameterCreator.GetParameter("@PROPTYPE", tmplate.PropType),
                        linker.ParameterCreator.GetParameter("@POSITION", methodTempNum.ToString()),
                        linker.ParameterCreator.GetParameter("@RESULTINDEXS", indexes),
                        linker.ParameterCreator.GetParameter("@WHEREST", tmplate.QdDbName),
                        linker.ParameterCreator.GetParameter("@FLAG", (tmplate.IsDefault ? 2 : (tmplate.IsParam ? 1 : 0)).ToString()),
                        linker.ParameterCreator.GetParameter("@RESULTINDEXFORPROP", tmplate.JudgeCondition)
                    };

                    linker.ExecuteSQL(SQLStatement.SQL_85, parameters);
                }
            }
        }

        /// <summary>
        /// Writes one Qd item row for each id of every template. Ids with no item in the manager
        /// are skipped. There is no Distinct here, so an id used by two templates is written twice.
        /// </summary>
        private void SaveQdMethodQdItems(IDbOperator linker, IMethodTemplateManager methodTemplateMgr)
        {
            linker.ExecuteSQL(SQLStatement.SQL_86, null);

            IList<QdMethodTemplate> qdMethodTemplateList = methodTemplateMgr.GetAllQdMethodTemplates();

            foreach (QdMethodTemplate template in qdMethodTemplateList)
            {
                foreach (int id in template.Ids)
                {
                    QdMethodQdItem item = methodTemplateMgr.GetQdMethodQdItem(id);

                    if (item != null)
                    {
                        IDbDataParameter[] parameters = new IDbDataParameter[]
                        { 
                            linker.ParameterCreator.GetParameter("@EXPRESSIONNAME", item.MethodName),
                            linker.ParameterCreator.GetParameter("@ID", item.MethodItemId.ToString()),
                            linker.ParameterCreator.GetParameter("@NAME", item.NumberText),
                            linker.ParameterCreator.GetParameter("@NUMBERTEXT", item.Name),
                            linker.ParameterCreator.GetParameter("@COMPONENTTYPE", item.Unit),
                            linker.ParameterCreator.GetParameter("@NAMEORSQLEXPRESSION", item.Expression),
                            linker.ParameterCreator.GetParameter("@WBB", item.RelatedComponent),
                            linker.ParameterCreator.GetParameter("@POSITION", "1")
                        };
                        
                        linker.ExecuteSQL(SQLStatement.SQL_87, parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the Ids of all Qd templates with Distinct, so each id's De item list is written
        /// once, however many templates share it. EXPRESSIONNAME is fixed to "Labour" and POSITION
        /// to "1".
        /// </summary>
        private void SaveQdMethodDeItems(IDbOperator linker, IMethodTemplateManager methodTemplateMgr)
        {
            linker.ExecuteSQL(SQLStatement.SQL_88, null);

            var qdMethodTemplateList = methodTemplateMgr.GetAllQdMethodTemplates();

            var methodDeItemIds = qdMethodTemplateList.SelectMany(template => template.Ids).Distinct();
            foreach (int id in methodDeItemIds)
            {
                IList<QdMethodDeItem> methodDeItemList = methodTemplateMgr.GetQdMethodDeItem(id);

                if (methodDeItemList != null)
                {
                    foreach (QdMethodDeItem item in methodDeItemList)
                    {
                        // ISPZ and ISFOREIGN store the IsCs and IsFromFriend flags as "1" or "0".
                        // FATHERID carries the item's Id alongside its MethodItemId.
                        IDbDataParameter[] parameters = new IDbDataParameter[]
                        {
                            linker.ParameterCreator.GetParameter("@ID", item.MethodItemId.ToString()),
                            linker.ParameterCreator.GetParameter("@EXPRESSIONNAME", "Labour"),
                            linker.ParameterCreator.GetParameter("@FATHERID", item.Id.ToString()),
                            linker.ParameterCreator.GetParameter("@NAME", item.NumberText),
                            linker.ParameterCreator.GetParameter("@NUMBERTEXT", item.Name),
                            linker.ParameterCreator.GetParameter("@COMPONENTTYPE", item.Unit),
                            linker.ParameterCreator.GetParameter("@NAMEORSQLEXPRESSION", item.Expression),
                            linker.ParameterCreator.GetParameter("@CODERESOURCES", item.CodeConversions),
                            linker.ParameterCreator.GetParameter("@ACTIVIERESOURCES", item.AssignedConversion),
                            linker.ParameterCreator.GetParameter("@PCHILDRENNAME", string.Empty),
                            linker.ParameterCreator.GetParameter("@POSITION", "1"),
                            linker.ParameterCreator.GetParameter("@ISPZ", item.IsCs ? 1.ToString() : 0.ToString()),
                            linker.ParameterCreator.GetParameter("@ISFOREIGN", item.IsFromFriend ? "1" : "0")
                        };

                        linker.ExecuteSQL(SQLStatement.SQL_89, parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the features for the same distinct id set that SaveQdMethodDeItems uses.
        /// </summary>
        private void SaveQdMethodFeatures(IDbOperator linker, IMethodTemplateManager methodTemplateMgr)
        {
            linker.ExecuteSQL(SQLStatement.SQL_90, null);

            var qdMethodTemplateList = methodTemplateMgr.GetAllQdMethodTemplates();

            var methodDeItemIds = qdMethodTemplateList.SelectMany(template => template.Ids).Distinct();
            // featureId numbers every written feature from 1 across all ids. It is unique within
            // one save but separate from the stored feature Id, which goes into FEATUREVARID.
            int featureId = 0;
            foreach (int id in methodDeItemIds)
            {
                IList<QdMethodFeature> methodFeatureList = methodTemplateMgr.GetQdMethodFeature(id);

                if (methodFeatureList != null)
                {
                    foreach (QdMethodFeature feature in methodFeatureList)
                    {
                        featureId++;
                        // EXPRESSIONNAME joins the feature Id and text, so Id 12 with feature "X"
                        // gives "12_X". ISOUT is passed as the boolean itself, not as text.
                        IDbDataParameter[] parameters = new IDbDataParameter[]
                        {
                            linker.ParameterCreator.GetParameter("@FEATUREID", featureId.ToString()),
                            linker.ParameterCreator.GetParameter("@ID", feature.MethodItemId.ToString()),
                            linker.ParameterCreator.GetParameter("@FEATUREVARID", feature.Id.ToString()),
                            linker.ParameterCreator.GetParameter("@EXPRESSIONNAME", string.Format("{0}_{1}", feature.Id, feature.Feature)),
                            linker.ParameterCreator.GetParameter("@FEATURE", feature.Variable),
                            linker.ParameterCreator.GetParameter("@CONDITIONVALUE", feature.MergeCondition),
                            linker.ParameterCreator.GetParameter("@BFEATURENAMEID", feature.FeatureId.ToString()),
                            linker.ParameterCreator.GetParameter("@ISOUT", feature.IsOut)
                        };

                        linker.ExecuteSQL(SQLStatement.SQL_91, parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same layout as SaveQdMethodTemplates, but for De templates. It adds materials,
        /// reference and note, omits WHEREST, and stores CreatedDate in short date form.
        /// </summary>
        private void SaveDeMethodTemplates(IDbOperator linker, IMethodTemplateManager methodTemplateMgr)
        {
            linker.ExecuteSQL(SQLStatement.SQL_92, null);

            IList<DeMethodTemplate> List = methodTemplateMgr.GetAllDeMethodTemplates();
            int methodTempNum = 0;

            foreach (DeMethodTemplate tmplate in List)
            {
                if (tmplate != null)
                {
                    methodTempNum++;
                    string indexes = string.Empty;

                    foreach (int id in tmplate.Ids)
                    {
                        indexes = !string.IsNullOrEmpty(indexes) ? string.Format("{0},{1}", indexes, id) : id.ToString();
                    }

                    IDbDataParameter[] parameters = new IDbDataParameter[]
                    {
                        linker.ParameterCreator.GetParameter("@NAME", tmplate.Name),
                        linker.ParameterCreator.GetParameter("@DESCRIPTION", tmplate.Description),
                        linker.ParameterCreator.GetParameter("@COMPONENTTYPE", tmplate.ComponentName),
                        linker.ParameterCreator.GetParameter("@CREATEDTIME", tmplate.CreatedDate.ToShortDateString()),
                        linker.ParameterCreator.GetParameter("@RESULTINDEXS", indexes),
                        linker.ParameterCreator.GetParameter("@MATERIALS", tmplate.Materials),
                        linker.ParameterCreator.GetParameter("@REFERTOINFORMATION", tmplate.Reference),
                        linker.ParameterCreator.GetParameter("@MEMO", tmplate.Note),
                        linker.ParameterCreator.GetParameter("@VISUALSPACE", "/"),
                        linker.ParameterCreator.GetParameter("@PROPERTYTEXT", string.Empty),
                        linker.ParameterCreator.GetParameter("@PROPTYPE", tmplate.PropType),
                        linker.ParameterCreator.GetParameter("@POSITION", methodTempNum.ToString()),
                        linker.ParameterCreator.GetParameter("@FLAG", (tmplate.IsDefault ? 2 : (tmplate.IsParam ? 1 : 0)).ToString()),
                        linker.ParameterCreator.GetParameter("@RESULTINDEXFORPROP", tmplate.JudgeCondition)
                    };

                    linker.ExecuteSQL(SQLStatement.SQL_93, parameters);
                }
            }
        }

        /// <summary>
        /// Writes one De item for each id of every De template, skipping ids with no item. Without
        /// Distinct, an id shared by several templates produces repeated rows.
        /// </summary>
        private void SaveDeMethodDeItems(IDbOperator linker, IMethodTemplateManager methodTemplateMgr)
        {
            linker.ExecuteSQL(SQLStatement.SQL_94, null);

            var deMethodTemplateList = methodTemplateMgr.GetAllDeMethodTemplates();

            foreach (DeMethodTemplate template in deMethodTemplateList)
            {
                foreach (int id in template.Ids)
                {
                    DeMethodDeItem item = methodTemplateMgr.GetDeMethodDeItem(id);

                    if (item != null)
                    {
                        IDbDataParameter[] parameters = new IDbDataParameter[]
                        {
                            linker.ParameterCreator.GetParameter("@ID", item.MethodItemId.ToString()),
                            linker.ParameterCreator.GetParameter("@NAME", item.NumberText),
                            linker.ParameterCreator.GetParameter("@NUMBERTEXT", item.Name),
                            linker.ParameterCreator.GetParameter("@COMPONENTTYPE", item.Unit),
                            linker.ParameterCreator.GetParameter("@NAMEORSQLEXPRESSION", item.Expression),
                            linker.ParameterCreator.GetParameter("@CODERESOURCES", item.CodeConversions),
                            linker.ParameterCreator.GetParameter("@ACTIVIERESOURCES", item.AssignedConversion),
                            linker.ParameterCreator.GetParameter("@WBB", item.RelatedComponent),
                            linker.ParameterCreator.GetParameter("@PCHILDRENNAME", string.Empty),
                            linker.ParameterCreator.GetParameter("@POSITION", "1"),
                            linker.ParameterCreator.GetParameter("@ISPZ", item.IsCs ? 1.ToString() : 0.ToString()),
                            linker.ParameterCreator.GetParameter("@ISFOREIGN", item.IsFromFriend ? "1" : "0")
                        };

                        linker.ExecuteSQL(SQLStatement.SQL_95, parameters);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Imported by MEF and read by IsInvailedOutputItems for the project attribute list.
        /// </summary>
        [Import]
        public IProjInfoManager ProjInfoManager { private get; set; }

        /// <summary>
        /// Supplies the quantity rules and deduction rule items that IsInvailedOutputItems turns
        /// into allowed codes.
        /// </summary>
        [Import]
        public IRuleManager CalRuleManage { private get; set;  }

        /// <summary>
        /// Resolves component names to types and property lists for IsInvailedOutputItems.
        /// </summary>
        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        /// <summary>
        /// Returns true when an output item should be kept. An empty expression, or a component
        /// unknown to GroupManager, is kept without further checking; otherwise every variable in
        /// the expression must be a known code.
        /// </summary>
        private bool IsInvailedOutputItems(string componentName, string sxlx, string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return true;    // 无表达式的无属性输出项不作判断
            }

            var componentClass = GroupManager.GetComponent(componentName);

            if (componentClass == null)
            {
                return true;    // 不存在的组件也不作判断
            }

            ComponentType cType = componentClass.TypeId;

            Regex requestChinaRegex = new Regex(@"(?<=\[)[^\]]*(?=\])");
            // The expression is lowercased and its bracketed and quoted parts pass through
            // RemoveBetween. Any remaining [..] content is then replaced with the placeholder k,
            // and k is removed from the variable list, so those parts never need to match a code.
            string tmpExp = requestChinaRegex.Replace(StringOperation.RemoveBetween(StringOperation.RemoveBetween(expression.ToLower(), '[', ']', false), '\'', '\'', false), @"k");
            string parsedExp = BriraLin.Services.ExpToVarsConverter.FormatExpVars(tmpExp);

            var varsExceptConst = BriraLin.Services.ExpToVarsConverter.SplitExpVars(parsedExp, BriraLin.Services.ExpToVarsConverter.SplitFlag.SPLIT).Where(str => !string.Equals(str, "k", StringComparison.OrdinalIgnoreCase));

            List<string> keyList = new List<string>();

            // Allowed codes come from two sources: the deduction rule items of each quantity rule
            // item for this component type whose Material equals sxlx, and the component type's
            // property codes. All codes are uppercased.
            IDictionary<ComponentType, QuantityRule> quantityRule = CalRuleManage.QtyRule;

            if (quantityRule.ContainsKey(cType))
            {
                IDictionary<int, QuantityRuleItem> items = quantityRule[cType].Items;

                foreach (QuantityRuleItem item in items.Values)
                {
                    if (item.Material.Equals(sxlx))
                    {
                        foreach (int index in item.Indexes)
                        {
                            DeductionRuleItem dedItem = CalRuleManage.GetDeductionRuleItem(index);
                            keyList.Add(dedItem.InterQtyCode.ToUpper());
                        }
                    }
                }
            }

            IList<PropertyItem> propList = GroupManager.GetProperties(cType);
            foreach (PropertyItem propItem in propList)
            {
                keyList.Add(propItem.Code.ToUpper());
            }

            // A second list holds system names. It starts with SAMEASSHARED and gains the codes of
            // project attributes whose ShowOut flag is set.
            List<string> sysList = new List<string> { "SAMEASSHARED" };

            IDictionary<string, ProjectInfoItem> projAttrDict = ProjInfoManager.ProjAttrDict;
            foreach (ProjectInfoItem projInfoItem in projAttrDict.Values)
            {
                if (projInfoItem.ShowOut)
                {
                    if (!projInfoItem.SortStandard.Equals("1") ||
                        !projInfoItem.SortStandard.Equals("0") ||
                        !projInfoItem.SortStandard.Equals("") ||
                        !projInfoItem.SortStandard.Equals(""))
                    {
                        sysList.Add(projInfoItem.Code.ToUpper());
                    }
                }
            }

            // Matching ignores case because both sides are uppercased. All returns true on an
            // empty sequence, so an expression whose only parts were placeholders is kept, while a
            // single unknown variable rejects the item.
            return varsExceptConst.All(str => { var str2 = str.ToUpper(); return keyList.Contains(str2) || sysList.Contains(str2); });
        }
    }
}
