/*
 * Loads method-of-work data from database tables into the in-memory model. LoadInstanceMethodDe
 * and LoadMethodSwlDe follow the same two-step pattern. First they read the parent rows, register
 * each new object with DeMethodManager and index it under every integer id in a comma-separated
 * sequence column. Then they read a companion item table and attach each item to the parent
 * indexed under the item's own id. LoadFailedInstance resolves stored guids to component
 * instances, and the GetMethodItem helpers turn single rows into item objects. The template
 * helpers forward to MethodTemplateManager, and the static selectors at the end each map one value
 * to a key, condition or string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using MethodItemDe = BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem.MethodItemDe;
using MethodItemQd = BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem.MethodItemQd;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// 工程数据服务接口
    /// </summary>
    public partial class ProjectDataService : IProjectDataService
    {
        public ProjectDataService()
        {
            // The list starts empty on every new service.
            _invalidInstanceGuids = new List<Guid>();
        }

        /// <summary>
        /// 加载构件设计方法实例相关数据
        /// </summary>
        /// <param name="isModel">人材机还是模型</param>
        /// <param name="showId"></param>
        /// <returns>构件设计方法序号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int LoadInstanceMethodDe(bool isModel, ref int showId)
        {
            // The instance table name comes from one format, filled with the model table name when
            // isModel is true and the other table name otherwise. The item table name below is
            // built from this result.
            var methodInsSpName = string.Format(TableNames.MethodInsSpNameFormat, isModel ? TableNames.ModelTableName : TableNames.MagTableName);
            #region 构件设计方法实例
            if (!_dbOperator.IsTableExist(methodInsSpName))
            {
                FrameworkSetting.Logger.Warn(string.Format(Common.Resources.Error.TableNotExist, methodInsSpName));
                // Assigning through the ref and returning the same value means both the caller's
                // showId and the return value are at least 1. A showId of 0 becomes 1, and a
                // showId of 5 stays 5.
                return showId = Math.Max(showId, 1);
            }
            DataSet insSet;
            var selectInsSql = string.Format("SELECT * FROM {0}", methodInsSpName);
            insSet = _dbOperator.ExecuteDataSet(selectInsSql, TableNames.DataSetName);
            // With no result table, nothing is registered and the result is the same as a missing
            // table.
            if (insSet.Tables.Count == 0) return showId = Math.Max(showId, 1);

            // Sorted dictionaries are used so that Last() gives the largest id when the next
            // sequence is computed.
            var qdMethodInstanceDic = new SortedDictionary<int, MethodInstance>();//工程量定义方法实例字典
            var deMethodInstanceDic = new SortedDictionary<int, MethodInstance>();//构件设计方法实例字典
            foreach (DataRow insRow in insSet.Tables[0].Rows)
            {
                var method = new MethodInstance
                {
                    InstanceGuid = new Guid(insRow[TableNames.IdColumn].ToString()),
                    IsAuto = Convert.ToBoolean(insRow[TableNames.IsAutoColumn])
                };
                // Each instance is registered with the manager before its sequences are parsed, so
                // a row with no valid ids is still added, just never indexed.
                _model.DeMethodManager.AddMethodInstance(method, isModel);
                var qdMethodSequence = insRow[TableNames.QdMethodSequenceColumn].ToString();
                // Pieces that do not parse as integers are skipped, including the single empty
                // piece from an empty column. For "3,7" the instance is stored under keys 3 and 7.
                // If two rows list the same id, the later row wins.
                foreach (var key in qdMethodSequence.Split(','))
                {
                    int id;
                    if (int.TryParse(key, out id))
                    {
                        qdMethodInstanceDic[id] = method;
                    }
                }
                var deMethodSequence = insRow[TableNames.DeMethodSequenceColumn].ToString();
                // Ids from the design-method sequence are collected only to decide each item's
                // IsInUse flag below.
                foreach (var key in deMethodSequence.Split(','))
                {
                    int id;
                    if (int.TryParse(key, out id))
                    {
                        deMethodInstanceDic[id] = method;
                    }
                }
            }
            #endregion
            #region 构件设计方法项
            // Computes one past the largest quantity-sequence id. For keys 2 and 9 it gives 10,
            // and with no keys it gives 1.
            var nextSequence = qdMethodInstanceDic.Count == 0 ? 1 : qdMethodInstanceDic.Last().Key + 1;
            var deItemTableName = string.Format(TableNames.MethodItemSpNameFormat, methodInsSpName);
            if (!_dbOperator.IsTableExist(deItemTableName))
            {
                FrameworkSetting.Logger.Warn(string.Format(Common.Resources.Error.TableNotExist, deItemTableName));
                // Early exits from here return Max(showId, nextSequence) as well as storing it.
                // Only the normal path further down returns nextSequence on its own.
                return showId = Math.Max(showId, nextSequence);
            }
            var selectMethodItemSql = string.Format("SELECT * FROM {0}", deItemTableName);
            insSet = _dbOperator.ExecuteDataSet(selectMethodItemSql, TableNames.DataSetName);
            if (insSet.Tables.Count == 0) return showId = Math.Max(showId, nextSequence);
            foreach (DataRow methodItemRow in insSet.Tables[0].Rows)
            {
                // The item's Id is the key that links it to its parent. The indexer throws
                // KeyNotFoundException when that id was not listed in any instance's quantity
                // sequence.
                var deItem = GetMethodItemDe(methodItemRow, deItemTableName);
                qdMethodInstanceDic[deItem.Id].AddMethodItem(deItem);
                // IsInUse is true when the item's id appears in any row's design-method sequence,
                // not only its own parent's. For example, an id listed only in the quantity column
                // gives false.
                deItem.IsInUse = deMethodInstanceDic.ContainsKey(deItem.Id);
            }
            #endregion
            // The dictionary values can hold the same instance several times, once per id it was
            // listed under. The starting floor is the larger of nextSequence and the incoming
            // showId, and the result replaces showId.
            showId = GetNextShowId(qdMethodInstanceDic.Values, Math.Max(nextSequence, showId));
            // The return value ignores showId, so callers get two separate counters: this sequence
            // and the updated showId.
            return nextSequence;
        }

        /// <summary>
        /// 加载规则组合体对象
        /// </summary>
        /// <returns>规则组合体Sequence</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int LoadMethodSwlDe()
        {
            // A missing combination table leaves the manager unchanged and reports 1.
            if (!_dbOperator.IsTableExist(TableNames.SwlSpName))
            {
                FrameworkSetting.Logger.Warn(string.Format(Common.Resources.Error.TableNotExist, TableNames.SwlSpName));
                return 1;
            }
            var selectSwlSql = string.Format("SELECT * FROM {0}", TableNames.SwlSpName);
            var insSet = _dbOperator.ExecuteDataSet(selectSwlSql, TableNames.DataSetName);
            if (insSet.Tables.Count == 0) return 1;
            // Keyed by sequence id and sorted, so the final Last() yields the largest id.
            var swlDic = new SortedDictionary<int, MethodSwl>();
            foreach (DataRow insRow in insSet.Tables[0].Rows)
            {
                var method = new MethodSwl
                {
                    ComponentName = Convert.ToString(insRow[TableNames.ComponentNameColumn]),
                    Name = Convert.ToString(insRow[TableNames.Name]),
                    Expression = Convert.ToString(insRow[TableNames.ExpressionColumn]),
                    PropExpression = Convert.ToString(insRow[TableNames.PropExpressionColumn]),
                    Conversions = Convert.ToString(insRow[TableNames.Conversions]),
                    GroupNumber = Convert.ToString(insRow[TableNames.GroupNumberColumn])
                };
                // Each combination is registered before its ids are parsed, so one without valid
                // ids is still kept by the manager.
                _model.DeMethodManager.AddMethodSwlOnLoad(method);
                // Combination objects are indexed by the design-method sequence column, not the
                // quantity one.
                var deMethodSequence = insRow[TableNames.DeMethodSequenceColumn].ToString();
                foreach (var key in deMethodSequence.Split(','))
                {
                    int id;
                    if (int.TryParse(key, out id))
                    {
                        swlDic[id] = method;
                    }
                }
            }
            #region 规则组合体方法项
            // The item table name is built from the same format as the instance item table,
            // applied to the combination table name.
            string swlItemSpName = string.Format(TableNames.MethodItemSpNameFormat, TableNames.SwlSpName);
            if (!_dbOperator.IsTableExist(swlItemSpName))
            {
                FrameworkSetting.Logger.Warn(string.Format(Common.Resources.Error.TableNotExist, swlItemSpName));
                return 1;
            }
            var selectSwlItemSql = string.Format("SELECT * FROM {0}", swlItemSpName);
            insSet = _dbOperator.ExecuteDataSet(selectSwlItemSql, TableNames.DataSetName);
            if (insSet.Tables.Count == 0) return 1;
            foreach (DataRow methodItemRow in insSet.Tables[0].Rows)
            {
                // Combination items are read with GetMethodItemDe, so this table must carry every
                // column that helper reads, including the conversion and friend columns.
                var swlItem = GetMethodItemDe(methodItemRow, swlItemSpName);
                // An item whose Id was not listed in any combination's sequence makes the indexer
                // throw KeyNotFoundException.
                swlDic[swlItem.Id].AddMethodItem(swlItem);
            }

            #endregion
            // Like LoadInstanceMethodDe, this returns one past the largest id, or 1 when nothing
            // was listed. For ids 2 and 9 it returns 10. The missing-table and empty-set exits
            // also return 1, even after combinations have already been added to the manager.
            return swlDic.Count == 0 ? 1 : swlDic.Last().Key + 1;
        }

        /// <summary>
        /// 加载异常状态实例
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFailedInstance(bool isQd)
        {
            // isQd selects both the table read here and, below, whether results go to
            // QdMethodManager or DeMethodManager.
            var tableName = string.Format(TableNames.FailedInsSpNameFormat, isQd ? TableNames.QdTableName : TableNames.MechanicAndMaterialTableName);
            if (!_dbOperator.IsTableExist(tableName))
            {
                FrameworkSetting.Logger.Warn(string.Format(Common.Resources.Error.TableNotExist, tableName));
                return;
            }
            string selectInsSql = string.Format("SELECT * FROM {0}", tableName);
            DataSet insSet = _dbOperator.ExecuteDataSet(selectInsSql, TableNames.DataSetName);
            if (insSet.Tables.Count == 0) return;
            var methodManager = isQd ? _model.QdMethodManager : _model.DeMethodManager;
            foreach (DataRow insRow in insSet.Tables[0].Rows)
            {
                // A malformed id string makes the Guid constructor throw FormatException, which
                // ends the whole load.
                var instanceGuid = new Guid(Convert.ToString(insRow[TableNames.IdColumn]));
                var isModel = Convert.ToBoolean(insRow[TableNames.IsModelColumn]);
                // The per-row IsModel column decides which component manager resolves the guid,
                // independently of isQd.
                if (isModel)
                {
                    var instance = _model.ModelComponentManager.GetComponentInstance(instanceGuid);
                    // Guids that resolve to no instance are skipped without logging.
                    if (instance != null)
                        methodManager.FailedInstances.Add(instance);
                }
                else
                {
                    var instanceTable = _model.TableComponentManager.GetComponentInstance(instanceGuid);
                    if (instanceTable != null)
                        methodManager.FailedInstances.Add(instanceTable);
                }
            }
        }

        /// <summary>
        /// 根据DataRow获取工程量清单项
        /// cs项：true；De项：false
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MethodItemQd GetMethodItemQd(DataRow dataRow, string tableName)
        {
            var qdMethodItem = new MethodItemQd
            {
                Id = Convert.ToInt32(dataRow[TableNames.IdColumn]),
                NumberText = dataRow[TableNames.NumberTextColumn].ToString(),
                IsCs = Convert.ToBoolean(dataRow[TableNames.IsCsColumn]),
                Name = dataRow[TableNames.MethodItemNameColumn].ToString(),
                Expression = dataRow[TableNames.ExpressionColumn].ToString(),
                Unit = dataRow[TableNames.UnitColumn].ToString(),
                PropExpression = dataRow[TableNames.PropExpressionColumn].ToString(),
                Value = Convert.ToDouble(dataRow[TableNames.ValueColumn]),
                CalculateExpression = Convert.ToString(dataRow[TableNames.CalculateExpressionColumn])
            };

            // The column check runs once per row. When the table has no show-id column, ShowId
            // copies Id, so an item with Id 4 gets ShowId 4.
            qdMethodItem.ShowId = _dbOperator.IsColumnExist(tableName, TableNames.ShowIdColumn) ? Convert.ToInt32(dataRow[TableNames.ShowIdColumn]) : qdMethodItem.Id;
            return qdMethodItem;
        }

        /// <summary>
        /// 根据DataRow获取构件设计方法项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MethodItemDe GetMethodItemDe(DataRow dataRow, string tableName)
        {

            // Fills the same fields as GetMethodItemQd plus the friend flag and three conversion
            // strings. IsFromFriend is converted like IsCs and throws on DBNull.
            var deMethodItem = new MethodItemDe
            {
                Id = Convert.ToInt32(dataRow[TableNames.IdColumn]),
                NumberText = dataRow[TableNames.NumberTextColumn].ToString(),
                IsCs = Convert.ToBoolean(dataRow[TableNames.IsCsColumn]),
                Name = dataRow[TableNames.MethodItemNameColumn].ToString(),
                Expression = dataRow[TableNames.ExpressionColumn].ToString(),
                Unit = dataRow[TableNames.UnitColumn].ToString(),
                PropExpression = dataRow[TableNames.PropExpressionColumn].ToString(),
                Value = Convert.ToDouble(dataRow[TableNames.ValueColumn]),
                IsFromFriend = Convert.ToBoolean(dataRow[TableNames.IsFromFriendColumn]),
                CodeConversions = dataRow[TableNames.CodeConversionsColumn].ToString(),
                AssignedConversion = dataRow[TableNames.AssignedConversionColumn].ToString(),
                TranslatedConversions = Convert.ToString(dataRow[TableNames.TranslatedConversionsColumn]),
                CalculateExpression = Convert.ToString(dataRow[TableNames.CalculateExpressionColumn]),
            };

            // Uses the same fallback as the quantity items: when the table lacks the show-id
            // column, ShowId equals Id.
            deMethodItem.ShowId = _dbOperator.IsColumnExist(tableName, TableNames.ShowIdColumn) ? Convert.ToInt32(dataRow[TableNames.ShowIdColumn]) : deMethodItem.Id;
            return deMethodItem;
        }

        /// <summary>
        /// 根据DataRow获取MethodItemFeature
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem.MethodItemFeature GetMethodItemFeature(DataRow dataRow)
        {
            // No table name is taken, so there is no optional-column fallback. Every listed column
            // must exist, and the id, feature-id and out-flag columns must be non-null.
            return new BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem.MethodItemFeature
            {
                Id = Convert.ToInt32(dataRow[TableNames.IdColumn]),
                Feature = dataRow[TableNames.FeatureColumn].ToString(),
                Variable = dataRow[TableNames.VariableColumn].ToString(),
                MergeCondition = dataRow[TableNames.MergeConditionColumn].ToString(),
                FeatureId = Convert.ToInt32(dataRow[TableNames.FeatureIdColumn]),
                IsOut = Convert.ToBoolean(dataRow[TableNames.IsOutColumn])
            };
        }

        #region 模板管理

        /// <summary>
        /// The template helpers below forward straight to MethodTemplateManager without checks of
        /// their own, so duplicate or null handling is whatever that manager does.
        /// </summary>
        private void AddQdMethodTemplate(QdMethodTemplate qdTemplate)
        {
            _model.MethodTemplateManager.AddQdMethodTemplate(qdTemplate);
        }

        private void AddQdMethodQdItem(QdMethodQdItem qdMethodQdItem)
        {
            _model.MethodTemplateManager.AddQdMethodQdItem(qdMethodQdItem);
        }

        private void AddQdMethodDeItem(QdMethodDeItem qdMethodDeItem)
        {
            _model.MethodTemplateManager.AddQdMethodDeItem(qdMethodDeItem);
        }

        private void AddQdMethodFeature(QdMethodFeature qdFeature)
        {
            _model.MethodTemplateManager.AddQdMethodFeature(qdFeature);
        }

        private void AddDeMethodTemplate(DeMethodTemplate deTemplate)
        {
            _model.MethodTemplateManager.AddDeMethodTemplate(deTemplate);
        }

        private void AddDeMethodDeItem(DeMethodDeItem deMethodDeItem)
        {
            _model.MethodTemplateManager.AddDeMethodDeItem(deMethodDeItem);
        }

        #endregion

        #region Sort Key Selector

        /// <summary>
        /// The comparison is the ordinal, case-sensitive string Equals, so only exactly "CS"
        /// matches and "cs" does not. A null Code throws NullReferenceException.
        /// </summary>
        private static Boolean ToSortCondition(QuantitiesCombinationItem i)
        {
            return i.Code.Equals("CS");
        }
        /// <summary>
        /// Throws ArgumentNullException for null and FormatException for text that is not a guid.
        /// SortCondition and SortCondition2 return true only for non-null, non-empty strings.
        /// </summary>
        private static Guid ToSortExpression(String s)
        {
            return new Guid(s);
        }
        /// <summary>
        /// Whitespace-only strings pass this check even though they would not parse as a guid.
        /// </summary>
        private static Boolean SortCondition(String s)
        {
            return !String.IsNullOrEmpty(s);
        }
        private static Guid ToSortExpression2(String s)
        {
            return new Guid(s);
        }
        private static Boolean SortCondition2(String s)
        {
            return !String.IsNullOrEmpty(s);
        }
        private static Guid ToSortExpression3(String s)
        {
            return new Guid(s);
        }
        /// <summary>
        /// Returns the instance's Id in its default string form, so the result is only as unique as
        /// the Id values.
        /// </summary>
        private static String ToValueSelector(ModelInstance i)
        {
            return i.Id.ToString();
        }
        /// <summary>
        /// ToKeySelector through ToKeySelector8 are identical and each returns the item's integer
        /// Id, which is the same key the loaders use to attach items to their parents.
        /// </summary>
        private static int ToKeySelector(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector2(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector3(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector4(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector5(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector6(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector7(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }
        private static int ToKeySelector8(MethodItemBase methodItem)
        {
            return methodItem.Id;
        }

        #endregion Sort Key Selector
    }
}
