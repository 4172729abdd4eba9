/*
 * Copies the project-level rules held on _model between their in-memory managers and database
 * tables reached through _dbOperator. The save methods walk each manager's per-component lists or
 * per-mode lists and issue one parameterized INSERT per entry. The load methods read rows back
 * through ReadTableData or ExecuteDataSet, convert each column, and add or replace entries in the
 * same managers. The deduction rules span two tables: save numbers each parent row with a running
 * counter that its child rows point to, and load rejoins them through a dictionary keyed by that
 * stored number. Loading also drops some rows by name or attribute, renames one attribute, and
 * adds one fixed combination item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    public partial class ProjectDataService : Core.Core.IO.IProjectDataService
    {
        /// <summary>
        /// 保存工程级的量项组合规则(工程级接口)
        /// </summary>
        private void SaveQuantitiesCombination(bool isQd)
        {
            // The isQd flag picks the Qd list or the De list, and the same flag is written into
            // each row, so one table holds both lists.
            QuantitiesCombination quantitiesCombination = isQd ? _model.ProjOutputRuleMgr.QdQuantitiesCombination : _model.ProjOutputRuleMgr.DeQuantitiesCombination;
            foreach (var pair in quantitiesCombination.Items)
            {
                // Items deleted from the formulas are not the project's any more.
                foreach (QuantitiesCombinationItem item in pair.Value.Where(i => !i.Deleted))
                {
                    // The ID parameter is created first and its Value set afterwards, unlike the
                    // other parameters, which get their value directly from GetParameter.
                    IDbDataParameter idParameter = _dbOperator.ParameterCreator.GetParameter("ID", 12);
                    idParameter.Value = item.Id;
                    // ConversionIds is stored as one comma-joined string, for example [3, 7]
                    // becomes "3,7"; LoadQuantitiesCombination splits it back into integers.
                    IDbDataParameter[] sqlParameters = new IDbDataParameter[] {
                              _dbOperator.ParameterCreator.GetParameter("类型",  isQd)
                            ,idParameter
                            ,_dbOperator.ParameterCreator.GetParameter("构件类名",  item.ComponentName)
                            ,_dbOperator.ParameterCreator.GetParameter("项目名", item.Name)
                            ,_dbOperator.ParameterCreator.GetParameter("编码", item.Code)
                            ,_dbOperator.ParameterCreator.GetParameter("属性类型", item.Sxlx)
                            ,_dbOperator.ParameterCreator.GetParameter("表达式", item.Expression)
                            ,_dbOperator.ParameterCreator.GetParameter("是否算量项", item.IsOutput)
                            ,_dbOperator.ParameterCreator.GetParameter("是否属性组合项", item.IsAttributeCombination)
                            ,_dbOperator.ParameterCreator.GetParameter("基础换算ID列表", String.Join(",", item.ConversionIds))
                            ,_dbOperator.ParameterCreator.GetParameter("分组标志", item.GroupSign)
                            ,_dbOperator.ParameterCreator.GetParameter("单位", item.Unit)
                                            };

                    // The row's 类型 flag is what tells the clearance (isQd) and quota lists apart
                    // when reloading.
                    _dbOperator.ExecuteSQL("Insert Into 工程量项组合 (类型,ID,构件类名,项目名,编码,属性类型,表达式,是否算量项,是否属性组合项,基础换算ID列表,分组标志,单位) " +
                        "Values (@类型,@ID,@构件类名,@项目名,@编码,@属性类型,@表达式,@是否算量项,@是否属性组合项,@基础换算ID列表,@分组标志,@单位)", sqlParameters);

                }
            }
        }

        /// <summary>
        /// 保存工程级的基础换算(工程级接口)
        /// </summary>
        private void SaveBasicConversion()
        {
            // Every item in every component list is written, with no filter, and ID and 构件ID are
            // passed as strings.
            BasicConversion basicConversion = _model.ProjOutputRuleMgr.BasicConversion;
            foreach (var pair in basicConversion.Items)
            {
                foreach (BasicConversionItem item in pair.Value)
                {
                    IDbDataParameter[] sqlParameters = new IDbDataParameter[] {
                              _dbOperator.ParameterCreator.GetParameter("ID", item.Id.ToString())
                            ,_dbOperator.ParameterCreator.GetParameter("构件ID", item.ComponentId.ToString())
                            ,_dbOperator.ParameterCreator.GetParameter("构件类名", item.ComponentName)
                            ,_dbOperator.ParameterCreator.GetParameter("属性名", item.AttributeName)
                            ,_dbOperator.ParameterCreator.GetParameter("编码", item.Code)
                            ,_dbOperator.ParameterCreator.GetParameter("表达式", item.Expression)
                            ,_dbOperator.ParameterCreator.GetParameter("类型", item.Type)
                            ,_dbOperator.ParameterCreator.GetParameter("是否修改", item.IsChange)
                            ,_dbOperator.ParameterCreator.GetParameter("算法分析", item.Sgfs)
                            ,_dbOperator.ParameterCreator.GetParameter("属性类型", item.Sxlx)
                            ,_dbOperator.ParameterCreator.GetParameter("取特殊值", item.Qtcl)
                            ,_dbOperator.ParameterCreator.GetParameter("偏码位置", item.Pmwz)
                            ,_dbOperator.ParameterCreator.GetParameter("单位", item.Unit)
                            ,_dbOperator.ParameterCreator.GetParameter("是否排除", item.ShowName)
                                            };
                    // Each call inserts one row per item; this method does not delete any rows
                    // from the table first.
                    _dbOperator.ExecuteSQL("Insert Into 工程基础换算设置 (ID,构件ID,构件类名,属性名,编码,表达式,类型,是否修改,算法分析,属性类型,取特殊值,偏码位置,单位,是否排除) " +
                        "Values (@ID,@构件ID,@构件类名,@属性名,@编码,@表达式,@类型,@是否修改,@算法分析,@属性类型,@取特殊值,@偏码位置,@单位,@是否排除)", sqlParameters);
                }
            }
        }

        /// <summary>
        /// 读取工程级的量项组合及基础换算(工程级接口)
        /// </summary>
        private void LoadProjectOutputRule()
        {
            // Both loads add into _model.ProjOutputRuleMgr; LoadQuantitiesCombination does not
            // read the basic conversions, so the shown code does not depend on this order.
            LoadQuantitiesCombination();
            LoadBasicConversion();
        }

        /// <summary>
        /// 读取工程级的量项规则(工程级接口)
        /// </summary>
        private void LoadQuantitiesCombination()
        {
            // When the read returns null or no tables, the method returns at once, and the fixed
            // item at the end is not added either.
            DataSet dataSet = ReadTableData("工程量项组合");
            if (dataSet == null || dataSet.Tables.Count == 0)
                return;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                // The stored 类型 flag selects the target list, in the same way the isQd argument
                // does when saving.
                bool isQd = Convert.ToBoolean(dataRow["类型"]);

                QuantitiesCombination quantitiesCombination = isQd ? _model.ProjOutputRuleMgr.QdQuantitiesCombination : _model.ProjOutputRuleMgr.DeQuantitiesCombination;

                List<int> idList = new List<int>();
                string idListString = Convert.ToString(dataRow["基础换算ID列表"]);
                // Empty pieces are dropped and any piece that fails Int32.TryParse is skipped. For
                // example, "3,,7,x" gives [3, 7], and an empty string gives an empty list.
                foreach (var idString in idListString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList())
                {
                    int nResult;
                    if (Int32.TryParse(idString, out nResult))
                    {
                        idList.Add(nResult);
                    }
                }

                string name = Convert.ToString(dataRow["项目名"]);
                string unit;
                // This column check runs again for every row. When the table has no 单位 column, the
                // unit is derived from the name with StringOperation.GetBetween on '(' and ')',
                // and the name is replaced by RemoveBetween's result.
                if (_dbOperator.IsColumnExist("工程量项组合", "单位"))  //兼容以前的版本
                {
                    unit = Convert.ToString(dataRow["单位"]);
                }
                else
                {
                    //需要将单位从名称中解析出来
                    unit = StringOperation.GetBetween(name, '(', ')', true);
                    name = StringOperation.RemoveBetween(name, '(', ')', true);
                }

                // Convert.ToInt32 and Convert.ToBoolean throw on values they cannot convert, and
                // that would abort the load partway through the rows.
                QuantitiesCombinationItem quantitiesCombinationItem = new QuantitiesCombinationItem()
                {
                    Id = Convert.ToInt32(dataRow["ID"]),
                    ComponentName = Convert.ToString(dataRow["构件类名"]),
                    Name = name,
                    Code = Convert.ToString(dataRow["编码"]),
                    Sxlx = Convert.ToString(dataRow["属性类型"]),
                    Expression = Convert.ToString(dataRow["表达式"]),
                    IsOutput = Convert.ToBoolean(dataRow["是否算量项"]),
                    IsAttributeCombination = Convert.ToBoolean(dataRow["是否属性组合项"]),
                    ConversionIds = idList,
                    GroupSign = Convert.ToString(dataRow["分组标志"]),
                    Unit = unit
                };

                // 重新添加
                if (!String.Equals(quantitiesCombinationItem.Name, "删除工程量") && !String.Equals(quantitiesCombinationItem.Name, "重建工程量") && !String.Equals(quantitiesCombinationItem.Name, "添加工程量"))
                {
                    // The list for a component name is created the first time a row for that
                    // component arrives.
                    if (!quantitiesCombination.Items.ContainsKey(quantitiesCombinationItem.ComponentName))
                        quantitiesCombination.Items[quantitiesCombinationItem.ComponentName] = new List<QuantitiesCombinationItem>();

                    // An item the formulas hold already (their operators, which the manager makes) is
                    // not added a second time.
                    if (!quantitiesCombination.Items[quantitiesCombinationItem.ComponentName].Any(i => i.Code == quantitiesCombinationItem.Code && i.Name == quantitiesCombinationItem.Name))
                        quantitiesCombination.Items[quantitiesCombinationItem.ComponentName].Add(quantitiesCombinationItem);
                }

            }

            // This fixed item goes into the De list only, under the key "工程量项组合". It is added only
            // when no item in that list has the same Name; Code is not compared, unlike the row
            // check above.
            QuantitiesCombinationItem quantitiesCombinationItemCreator = new QuantitiesCombinationItem()
            {
                Id = 10000,
                ComponentName = "工程量项组合",
                Code = "001",
                Name = "标高_填充物(添加)",
                Unit = " ",
                Expression = "包含(构件标高_填充物,添加标高_填充物)",
                ConversionIds = new List<int>() { 1 },
                IsOutput = true,
                IsAttributeCombination = false
            };

            // The key is created when missing, so the lookup on the next line cannot fail.
            if (!_model.ProjOutputRuleMgr.DeQuantitiesCombination.Items.ContainsKey("工程量项组合"))
                _model.ProjOutputRuleMgr.DeQuantitiesCombination.Items["工程量项组合"] = new List<QuantitiesCombinationItem>();
            var combinationItems = _model.ProjOutputRuleMgr.DeQuantitiesCombination.Items["工程量项组合"];
            var item = combinationItems.FirstOrDefault(c => String.Equals(c.Name, quantitiesCombinationItemCreator.Name));
            if (item == null)
            {
                _model.ProjOutputRuleMgr.DeQuantitiesCombination.Items["工程量项组合"].Add(quantitiesCombinationItemCreator);
            }
        }

        /// <summary>
        /// 读取工程级的基础换算(工程级接口)
        /// </summary>
        private void LoadBasicConversion()
        {
            // No table, or a null result, leaves BasicConversion unchanged.
            DataSet dataSet = ReadTableData("工程基础换算设置");
            if (dataSet == null || dataSet.Tables.Count == 0)
                return;

            BasicConversion basicConversion = _model.ProjOutputRuleMgr.BasicConversion;
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                // 是否排除 is read into ShowName, the same property SaveBasicConversion writes to that
                // column.
                BasicConversionItem basicConversionItem = new BasicConversionItem()
                {
                    Id = Convert.ToInt32(dataRow["ID"]),
                    ComponentId = Convert.ToInt32(dataRow["构件ID"]),
                    ComponentName = Convert.ToString(dataRow["构件类名"]),
                    AttributeName = Convert.ToString(dataRow["属性名"]),
                    Code = Convert.ToString(dataRow["编码"]),
                    Expression = Convert.ToString(dataRow["表达式"]),
                    Type = Convert.ToString(dataRow["类型"]),
                    IsChange = Convert.ToBoolean(dataRow["是否修改"]),
                    Sgfs = Convert.ToString(dataRow["算法分析"]),
                    Sxlx = Convert.ToString(dataRow["属性类型"]),
                    Qtcl = Convert.ToString(dataRow["取特殊值"]),
                    Pmwz = Convert.ToString(dataRow["偏码位置"]),
                    Unit = Convert.ToString(dataRow["单位"]),
                    ShowName = Convert.ToBoolean(dataRow["是否排除"])
                };

                // The rename happens before the exclusion test below, so a row stored as "顶标高" is
                // kept under the name "顶部标高".
                if (String.Equals(basicConversionItem.AttributeName, "顶标高"))
                {
                    basicConversionItem.AttributeName = "顶部标高";
                }

                // 重新添加
                if (!String.Equals(basicConversionItem.AttributeName, "体积计算方式") && !String.Equals(basicConversionItem.AttributeName, "多层墙归并条件"))
                {
                    // Items are appended without a duplicate check, so the order of rows in the
                    // table becomes the order within each component list.
                    if (!basicConversion.Items.ContainsKey(basicConversionItem.ComponentName))
                        basicConversion.Items[basicConversionItem.ComponentName] = new List<BasicConversionItem>();

                    basicConversion.Items[basicConversionItem.ComponentName].Add(basicConversionItem);
                }
            }
        }

        /// <summary>
        /// 保存工程级的抽取扣减规则(工程级接口)
        /// </summary>
        private void SaveProjectDeductionRule()
        {
            // The counter runs across all three modes, so ids are unique for the whole table. For
            // example, two 定额 rules and one 手填 rule get ids 1, 2 and 3. The id is not taken from
            // the rule; it only links list rows to their parent row.
            int identity = 0;
            // Both tables are emptied before writing, so each save replaces the stored rules
            // completely.
            _dbOperator.ExecuteSQL("Delete From extraction_deduction_rule", null);
            _dbOperator.ExecuteSQL("Delete From extraction_deduction_rule_list", null);
            // Only these three modes are saved; a mode whose GetRule result is null writes
            // nothing.
            foreach (Mode mode in new Mode[] { Mode.定额, Mode.手填, Mode.未匹配 })
            {
                IList<ProjectDeductionRule> rule = _model.ProjDeductionRuleMgr.GetRule(mode);
                if (rule == null)
                    continue;
                foreach (ProjectDeductionRule projDed in rule)
                {
                    //需要唯一ID
                    identity++;
                    IDbDataParameter[] sqlParameters = new IDbDataParameter[] {
                        _dbOperator.ParameterCreator.GetParameter("id", identity.ToString())
                        ,_dbOperator.ParameterCreator.GetParameter("mode_type",((int)mode).ToString())
                        ,_dbOperator.ParameterCreator.GetParameter("quantity_item_id",projDed.QuantityItemId.ToString())
                    };
                    // The parent row must use the current identity value before the child loop
                    // below reuses it as extraction_deduction_rule_id.
                    _dbOperator.ExecuteSQL("Insert Into extraction_deduction_rule (id,mode_type,quantity_item_id) Values (@id,@mode_type,@quantity_item_id)", sqlParameters);

                    // One child row is written per deduction id; a rule with an empty
                    // DeductionRuleIds list leaves only its parent row.
                    foreach (int deductionId in projDed.DeductionRuleIds)
                    {
                        IDbDataParameter[] dsqlParameters = new IDbDataParameter[] {
                            _dbOperator.ParameterCreator.GetParameter("extraction_deduction_rule_id", identity.ToString())
                            ,_dbOperator.ParameterCreator.GetParameter("deduction_rule_id", deductionId.ToString())
                        };
                        _dbOperator.ExecuteSQL("Insert Into extraction_deduction_rule_list (extraction_deduction_rule_id,deduction_rule_id) Values (@extraction_deduction_rule_id,@deduction_rule_id)", dsqlParameters);
                    }
                }
            }
        }

        /// <summary>
        /// 读取工程级的抽取扣减规则(工程级接口)
        /// </summary>
        private void LoadProjectDeductionRule()
        {
            // The index maps the stored parent id to the rule object just created, so child rows
            // read later can find their parent.
            Dictionary<int, ProjectDeductionRule> index = new Dictionary<int, ProjectDeductionRule>();
            string tableName = "extraction_deduction_rule";
            if (IsTableExist(tableName))
            {
                foreach (Mode mode in new Mode[] { Mode.定额, Mode.手填, Mode.未匹配 })
                {
                    // The mode value is an int formatted into the SQL text, so each query returns
                    // only that mode's parent rows.
                    string sql = string.Format("Select * from {0} WHERE mode_type = {1};", tableName, (int)mode);
                    DataSet ds = _dbOperator.ExecuteDataSet(sql, "ds");
                    if (ds.Tables.Count == 0) continue;
                    // New rules are appended to the list the manager returns; this method does not
                    // clear that list first.
                    IList<ProjectDeductionRule> rule = _model.ProjDeductionRuleMgr.GetRule(mode);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        int id = Convert.ToInt32(dr["ID"]);
                        int quantityItemId = Convert.ToInt32(dr["quantity_item_id"]);
                        ProjectDeductionRule ext = new ProjectDeductionRule()
                        {
                            QuantityItemId = quantityItemId,
                            DeductionRuleIds = new List<int>()
                        };
                        rule.Add(ext);
                        // When the parent table does not exist, the index stays empty and every
                        // child row below is skipped.
                        index[id] = ext;
                    }
                }
            }

            tableName = "extraction_deduction_rule_list";
            // The child table is read in full and matched through the index, not filtered per
            // mode.
            DataSet dsFrom = ReadTableData(tableName);
            if (dsFrom == null || dsFrom.Tables.Count == 0)
                return;
            foreach (DataRow dr in dsFrom.Tables[0].Rows)
            {
                int deductionId = Convert.ToInt32(dr["deduction_rule_id"]);
                int extractionDeductionId = Convert.ToInt32(dr["extraction_deduction_rule_id"]);

                // A child row is dropped when its parent id was not loaded or when its
                // deduction_rule_id is 0.
                if (index.ContainsKey(extractionDeductionId) && deductionId != 0)
                {
                    index[extractionDeductionId].DeductionRuleIds.Add(deductionId);
                }
            }
        }
        
        /// <summary>
        /// 保存工程级的抽取规则(工程级接口)
        /// </summary>
        private void SaveProjectParameterRule()
        {
            // The table is emptied first, so the rows written below are the whole stored set. 未匹配
            // is not written here.
            _dbOperator.ExecuteSQL("Delete From extraction_parameter_rule", null);
            foreach (Mode mode in new Mode[] { Mode.定额, Mode.手填 })
            {
                // GetParameterRule receives true only for 定额; which list each value returns is
                // decided by the manager.
                IList<ProjectParameterRuleItem> rule = _model.ProjParameterRuleMgr.GetParameterRule(mode == Mode.定额);
                if (rule == null)
                    continue;
                foreach (ProjectParameterRuleItem projectParameterRuleItem in rule)
                {
                    // The item's Id goes into the extraction_deduction_rule_id column, and
                    // RuleValue is stored as its integer value in text form.
                    IDbDataParameter[] sqlParameters = new IDbDataParameter[] {
                        _dbOperator.ParameterCreator.GetParameter("mode_type",((int)mode).ToString())
                        ,_dbOperator.ParameterCreator.GetParameter("extraction_deduction_rule_id",projectParameterRuleItem.Id.ToString())
                        ,_dbOperator.ParameterCreator.GetParameter("parameter",projectParameterRuleItem.Parameter)
                        ,_dbOperator.ParameterCreator.GetParameter("rule_value",((int)projectParameterRuleItem.RuleValue).ToString())
                        ,_dbOperator.ParameterCreator.GetParameter("threshold",projectParameterRuleItem.Threshold)
                    };
                    _dbOperator.ExecuteSQL("Insert Into extraction_parameter_rule (mode_type,extraction_deduction_rule_id,parameter,rule_value,threshold) Values (@mode_type,@extraction_deduction_rule_id,@parameter,@rule_value,@threshold)", sqlParameters);
                }
            }
        }

        /// <summary>
        /// 读取工程级的抽取规则(工程级接口)
        /// </summary>
        private void LoadProjectParameterRule()
        {
            string tableName = "extraction_parameter_rule";
            // With no table, both parameter-rule lists keep their current contents.
            if (!IsTableExist(tableName))
                return;

            foreach (Mode mode in new Mode[] { Mode.定额, Mode.手填 })
            {
                string sql = string.Format("Select * from {0} WHERE mode_type = {1};", tableName, (int)mode);
                DataSet ds = _dbOperator.ExecuteDataSet(sql, "ds");
                // If the query yields no table, that mode's list is left untouched and not
                // cleared.
                if (ds.Tables.Count == 0) continue;

                // 定额 rows fill QdParameterRules and 手填 rows fill DeParameterRules.
                IList<ProjectParameterRuleItem> rules = mode == Mode.定额 ? _model.ProjParameterRuleMgr.QdParameterRules : _model.ProjParameterRuleMgr.DeParameterRules;
                // Clearing before filling makes a repeated load replace the list instead of
                // duplicating its entries.
                rules.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Parameter and Threshold are read as double, and rule_value is cast back to
                    // SelIndex from its stored integer.
                    ProjectParameterRuleItem item = new ProjectParameterRuleItem()
                    {
                        Id = Convert.ToInt32(dr["extraction_deduction_rule_id"]),
                        Parameter = Convert.ToDouble(dr["parameter"]),
                        RuleValue = (SelIndex)Convert.ToInt32(dr["rule_value"]),
                        Threshold = Convert.ToDouble(dr["threshold"])
                    };
                    rules.Add(item);
                }
            }
        }
    }
}
