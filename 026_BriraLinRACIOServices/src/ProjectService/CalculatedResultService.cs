/*
 * Persists each component's analysis properties and their intermediate results to an Access
 * (.accdb) result database kept beside the project file, and reads them back into the model.
 * Saving builds a temporary database: it creates the file, opens it, creates the tables, begins
 * one transaction and fills four table pairs, one for each combination of the isModel and isQd
 * flags. It then commits and copies the file over the target path. Loading opens the existing file
 * and reads the same four pairs in the same order. Each property is pushed into the model through
 * ModifyInstanceProperty, and intermediate rows are reattached to their parent through the shared
 * ID column. Most failures are caught and logged rather than rethrown.
 */
using System;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Common.Extension;

using BriraLin.RAC.Core.DB;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework.Database;
using System.Data;
using System.IO;

using System.Data.OleDb;

namespace BriraLin.RAC.IOServices.ProjectService
{
    [Export(typeof(ICalculatedResultService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CalculatedResultService : ICalculatedResultService
    {
        #region 获取路径
        /// <summary>
        /// Appends the extension registered for FileExtensionType.JieGuoKu to the project path
        /// without extension. Returns null when the model has no project path.
        /// </summary>
        private string GetPath(IRevitModel model)
        {
            string filePath = model.GetProjectFilePathWithoutExtension();
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            var extensionName = ExtensionManager.GetExtensionName(FileExtensionType.JieGuoKu);
            return filePath + extensionName;
        } 
        #endregion

        #region 保存计算结果信息
        /// <summary>
        /// 保存计算结果信息
        /// </summary>
        public void SaveCalculatedResult(IRevitModel revitModel)
        {
            // When the property manager reports no analysis properties, nothing is written, so any
            // existing result file stays as it was.
            if (!revitModel.ComponentPropertyMgr.HasAnalysisProperty())
            {
                return;
            }
            string filePath = GetPath(revitModel);
            // A null path from GetPath is not checked here; the overload's empty-path check logs
            // it as an error.
            SaveCalculatedResult(revitModel, filePath);
        }

        /// <summary>
        /// 保存计算结果信息
        /// </summary>
        public void SaveCalculatedResult(IRevitModel revitModel, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                FrameworkSetting.Logger.Error("保存计算结果文件路径不能为空");
                return;
            }
            SaveCalculatedResultDetail(revitModel, filePath);
        }

        /// <summary>
        /// 保存计算结果详细信息
        /// </summary>
        private void SaveCalculatedResultDetail(IRevitModel revitModel, string filePath)
        {
            // Everything is written to a sibling file first (path P becomes P + ".tmp"), so the
            // target is replaced only after the transaction commits.
            string tmpFile = filePath + ".tmp";
            var dbOperator = new DbOperator(tmpFile, null, null, DbCategory.Accdb);
            dbOperator.CreateFile(tmpFile, DbCategory.Accdb);
            dbOperator.Open();
            // The tables must exist before the transaction begins, because the DELETE and INSERT
            // statements below target them.
            ProjectDataService.DBScriptContainer.CreateCalculatedResultTables(dbOperator);
            var transaction = dbOperator.BeginTransaction();
            bool committed = false;
            try
            {
                // These four calls cover every isModel/isQd combination, and each fills its own
                // prefixed table pair inside the same transaction.
                SaveInstanceCalculatedResult(revitModel, dbOperator, true, true);
                SaveInstanceCalculatedResult(revitModel, dbOperator, true, false);
                SaveInstanceCalculatedResult(revitModel, dbOperator, false, true);
                SaveInstanceCalculatedResult(revitModel, dbOperator, false, false);
                transaction.Commit();
                // The flag stops the catch block from rolling back a transaction that has already
                // committed, for example when File.Copy throws after the commit.
                committed = true;
                // The connection is closed before the copy so the database file is no longer held
                // open while it is read.
                dbOperator.Connection.Close();
                // The copy overwrites an existing result file; it happens inside the try so a copy
                // failure is also logged.
                File.Copy(tmpFile, filePath, true);
            }
            catch
            {
                if (!committed)
                {
                    transaction.Rollback();
                }
                FrameworkSetting.Logger.Error("保存计算结果详细信息失败");
            }
            finally
            {
                // Runs on both success and failure; the temporary file is always deleted, so only
                // the copied target remains.
                dbOperator.Connection.Close();
                File.Delete(tmpFile);
            }
        }


        /// <summary>
        /// 保存构件计算结果信息
        /// </summary>
        /// <param name="isModel">true:模型构件;false:量单构件</param>
        /// <param name="isQd">true:清单;false:定额</param>
        private void SaveInstanceCalculatedResult(IRevitModel revitModel, IDbOperator dbOperator, bool isModel, bool isQd)
        {
            // Builds the table prefix; for example, isModel=false and isQd=true give "BoQ_Qd",
            // which targets BoQ_Qd_AnalysisProperty and BoQ_Qd_InterResult.
            string typeName = isModel ? "Model_" : "BoQ_";
            string objectType = isQd ? "Qd" : "De";
            string prefix = typeName + objectType;

            // Both tables are emptied before inserting so the file holds only the current data. If
            // clearing fails, this pair is skipped but the other calls still run.
            string clearData = "DELETE FROM " + prefix + "_AnalysisProperty";
            string clearInterResultData = "DELETE FROM " + prefix + "_InterResult";
            try
            {
                dbOperator.ExecuteSQL(clearData, null);
                dbOperator.ExecuteSQL(clearInterResultData, null);
            }
            catch
            {
                FrameworkSetting.Logger.Error("清空计算因子数据表失败");
                return;
            }

            //保存计算因子属性
            try
            {
                // The table names are built only from the fixed literals above; the row values are
                // bound through named parameters.
                string sql = "INSERT INTO " + prefix + @"_AnalysisProperty ([ID],[ObjectGuid],[CalculatorCode],[Value],[Text]) VALUES (@ID,@ObjectGuid,@CalculatorCode,@Value,@Text)";
                string interResultSql = "INSERT INTO " + prefix + @"_InterResult ([ID],[CalculatorCode],[Value],[Text],[Express]) VALUES (@ID,@CalculatorCode,@Value,@Text,@Express)";


                // The isModel flag selects which component maps are read, and the isQd flag then
                // selects which analysis properties each map returns.
                ICollection<InstancePropertyMap> data = revitModel.ComponentPropertyMgr.GetInstancePropertyMaps(isModel);
                foreach (var propertyMap in data)
                {
                    foreach (var analysisProperty in propertyMap.GetAnalysisProperties(isQd))
                    {
                        // A fresh GUID per analysis property becomes the ID of its property row
                        // and is repeated on each of its InterResult rows; loading uses it to
                        // reattach them.
                        string id = Guid.NewGuid().ToString();
                        var parameters = new IDbDataParameter[]
                        {
                            dbOperator.ParameterCreator.GetParameter("ID",id),
                            dbOperator.ParameterCreator.GetParameter("ObjectGuid",propertyMap.GetGuid().ToString()),
                            dbOperator.ParameterCreator.GetParameter("CalculatorCode",analysisProperty.Code),
                            dbOperator.ParameterCreator.GetParameter("Value",analysisProperty.Value),
                            dbOperator.ParameterCreator.GetParameter("Text",analysisProperty.Text),
                        };
                        dbOperator.ExecuteSQL(sql, parameters);

                        foreach (var interResult in analysisProperty.InterResults)
                        {
                            var interResultParameters = new IDbDataParameter[]
                            {
                                dbOperator.ParameterCreator.GetParameter("ID",id),
                                dbOperator.ParameterCreator.GetParameter("CalculatorCode",interResult.Code),
                                dbOperator.ParameterCreator.GetParameter("Value",interResult.Value),
                                dbOperator.ParameterCreator.GetParameter("Text",interResult.Text),
                                dbOperator.ParameterCreator.GetParameter("Express",interResult.Express),
                            };
                            dbOperator.ExecuteSQL(interResultSql, interResultParameters);
                        }
                    }
                }
            }
            catch
            {
                // An exception here stops inserting for this pair partway through. Rows already
                // inserted stay in the transaction, and because the exception is not rethrown, the
                // caller still commits.
                FrameworkSetting.Logger.Error("保存模型构件数据失败");
            }
        } 
        #endregion

        #region 加载计算结果信息
        /// <summary>
        /// 加载计算结果信息
        /// </summary>
        public void LoadCalculatedResult(IRevitModel revitModel)
        {
            // A null path is handled by the overload, which logs it at Info level.
            string filePath = GetPath(revitModel);
            LoadCalculatedResult(revitModel, filePath);
        }

        /// <summary>
        /// 加载计算结果信息
        /// </summary>
        public void LoadCalculatedResult(IRevitModel revitModel, string filePath)
        {
            // A missing path or file is treated as nothing to load and logged as Info, not Error.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                FrameworkSetting.Logger.Info("加载计算结果文件失败");
                return;
            }
            LoadCalculatedResultDetail(revitModel, filePath);
        }

        /// <summary>
        /// 加载计算结果详细信息
        /// </summary>
        private void LoadCalculatedResultDetail(IRevitModel revitModel, string filePath)
        {
            try
            {
                // Reads only, so no transaction is used; the using block disposes the operator
                // even when a load step throws.
                using (var dbOperator = new DbOperator(filePath, null, null, DbCategory.Accdb))
                {
                    dbOperator.Open();
                    // Same four combinations, in the same order as saving.
                    LoadInstanceCalculatedResult(revitModel, dbOperator, true, true);
                    LoadInstanceCalculatedResult(revitModel, dbOperator, true, false);
                    LoadInstanceCalculatedResult(revitModel, dbOperator, false, true);
                    LoadInstanceCalculatedResult(revitModel, dbOperator, false, false);
                    dbOperator.Connection.Close();
                }
            }
            catch
            {
                FrameworkSetting.Logger.Error("加载计算结果详细信息失败");
            }
        }

        /// <summary>
        /// 加载计算结果信息
        /// </summary>
        /// <param name="isModel">true:模型构件;false:量单构件</param>
        /// <param name="isQd">true:清单;false:定额</param>
        private void LoadInstanceCalculatedResult(IRevitModel revitModel, IDbOperator dbOperator, bool isModel, bool isQd)
        {
            // Maps each saved row ID to its rebuilt property. The first query must fill it before
            // the second query attaches intermediate results.
            var analysisProperties = new Dictionary<Guid, AnalysisProperty>();
            string typeName = isModel ? "Model_" : "BoQ_";
            string objectType = isQd ? "Qd" : "De";
            string tableName = typeName + objectType + @"_AnalysisProperty";

            //加载计算因子
            try
            {
                // "Result" is the SQL alias of the table, which is what the ORDER BY refers to.
                string commandText = string.Format("SELECT * FROM {0} AS [Result] ORDER BY [Result].[CalculatorCode] DESC", tableName);

                // Rows arrive sorted by CalculatorCode descending. That order determines the
                // sequence of ModifyInstanceProperty calls and the order in which InterResults are
                // appended.
                DataSet set = dbOperator.ExecuteDataSet(commandText, "Result");
                if (set.Tables.Count != 0)
                {
                    foreach (DataRow row in set.Tables[0].Rows)
                    {
                        // A malformed GUID throws and ends this loop in the catch below;
                        // properties already applied to the model stay applied.
                        Guid id = new Guid(Convert.ToString(row["ID"]));
                        Guid originalGuid = new Guid(Convert.ToString(row["ObjectGuid"]));
                        AnalysisProperty analysisProperty = new AnalysisProperty(Convert.ToString(row["CalculatorCode"]));
                        // A null Value is loaded as 0.
                        analysisProperty.Value = row.IsNull("Value") ? 0 : Convert.ToDouble(row["Value"]);
                        analysisProperty.Text = Convert.ToString(row["Text"]);

                        revitModel.ComponentPropertyMgr.ModifyInstanceProperty(originalGuid, analysisProperty, isModel, isQd);
                        // The indexer assignment means a duplicate ID keeps the last row read.
                        analysisProperties[id] = analysisProperty;
                    }
                }
            }
            catch
            {
                // After a failure, the map may be partly filled; the InterResult pass still runs
                // against whatever it holds.
                FrameworkSetting.Logger.ErrorFormat("加载载模型【{0}】构件数据失败", tableName);
            }

            //加载计算因子中间过程
            tableName = typeName + objectType + @"_InterResult";
            try
            {
                string commandText = string.Format("SELECT * FROM {0} AS [Result] ORDER BY [Result].[CalculatorCode] DESC", tableName);
                DataSet set = dbOperator.ExecuteDataSet(commandText, "Result");
                if (set.Tables.Count != 0)
                {
                    foreach (DataRow row in set.Tables[0].Rows)
                    {
                        Guid id = new Guid(Convert.ToString(row["ID"]));

                        var result = new InterResult(Convert.ToString(row["CalculatorCode"]));
                        result.Value = row.IsNull("Value") ? 0 : Convert.ToDouble(row["Value"]);
                        result.Text = Convert.ToString(row["Text"]);
                        // A null Express becomes string.Empty.
                        result.Express = row.IsNull("Express") ? string.Empty : Convert.ToString(row["Express"]);
                        // Intermediate rows whose ID has no loaded property, for example because
                        // the property query failed, are skipped.
                        if (!analysisProperties.ContainsKey(id))
                        {
                            continue;
                        }
                        analysisProperties[id].InterResults.Add(result);
                    }
                }
            }
            catch
            {
                FrameworkSetting.Logger.ErrorFormat("加载载模型【{0}】构件数据失败", tableName);
            }
        } 
        #endregion
    }
}
