/*
 * Writes method state held by _model's method managers into database tables through _dbOperator,
 * and on load rebuilds the Qd and De method state and the managers' id counters. Each save routine
 * runs its DELETE statements before its inserts. It then adds one row per method instance or Swl
 * method, and one row per method item. The GetDbDataParameters overloads turn an item into named
 * parameters, and the static type of the item picks the overload, which is why the save loops cast
 * each item to MethodItemDe. LoadMethods runs the Qd loaders first and then the De loaders,
 * passing a shared show-id counter through each group and handing the results to the managers'
 * SetNext setters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.Framework.Database;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    public partial class ProjectDataService : IProjectDataService
    {
        #region 保存算量实例方法

        /// <summary>
        /// 保存算量实例方法
        /// </summary>
        /// <param name="isModel">是否保存的是模型实体，true：模型实体，false：平台实体</param>
        void SaveInstanceMethodDe(bool isModel)
        {
            // isModel picks the table pair: true gives ModelTypeInstanceMethod, false gives
            // FloorplateTypeInstanceMethod, and the item table appends Item, as in
            // ModelTypeInstanceMethodItem.
            var tableName = string.Format(@"{0}InstanceMethod",
                                          isModel ? @"ModelType" : @"FloorplateType");

            var deleteSql = string.Format(@"DELETE FROM {0};", tableName);

            // The INSERT has no column list, so the four values must follow the table's column
            // order: instance guid, used item ids, current item ids, auto flag.
            var instSql = string.Format(@"INSERT INTO {0} 
                                            VALUES(@InstanceId, @UsedMethodItems, @CurrentMethodItems, @IsAuto);", tableName);

            // The instance table is emptied before anything is written, so every instance is
            // inserted anew rather than updated in place.
            _dbOperator.ExecuteSQL(deleteSql);

            var deleteInstitemSql = string.Format(@"DELETE FROM {0}{1};", tableName, @"Item");

            // These are the fourteen names produced by the MethodItemDe overload of
            // GetDbDataParameters; a field added to one must be added to the other and to the
            // table.
            var institemSql = string.Format(@"INSERT INTO {0}{1} 
                                            VALUES ( @ItemId, @ItemShowId,@ItemNumber,@IsCs, @ItemName, @Expression, @Unit,@PropExpression,@Value, @CalculateExpression, @IsFromFriend, @CodeConversions, @AssignedConversion, @TranslatedConversions);", tableName, @"Item");

            _dbOperator.ExecuteSQL(deleteInstitemSql);

            var instances = _model.DeMethodManager.GetAllMethodInstance(isModel);

            foreach (var instance in instances)
            {
                // The item ids are joined with ",". For example, ids 3, 7 and 12 become "3,7,12",
                // and an instance with no items stores an empty string.
                var methodItemIds = string.Join(@",", instance.GetAllUsedMethodItems().Select(c => c.Id));
                // Only the ids of the current items are kept here; the item rows written below
                // come from the used items.
                var currentmethodItemIds = string.Join(@",", instance.GetCurrentMethodItems().Select(c => c.Id));

                // Booleans are stored as the strings "1" and "0", the same encoding used for IsCs
                // and IsFromFriend in the item parameters.
                var sqlparams = new []
                                    {
                                        _dbOperator.ParameterCreator.GetParameter(@"InstanceId",instance.InstanceGuid.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter(@"UsedMethodItems",methodItemIds),
                                        _dbOperator.ParameterCreator.GetParameter(@"CurrentMethodItems",currentmethodItemIds),
                                         _dbOperator.ParameterCreator.GetParameter(@"IsAuto",instance.IsAuto?@"1":@"0"),
                                    };
                _dbOperator.ExecuteSQL(instSql, sqlparams);

                // An instance with no used items writes only its instance row.
                foreach (var item in instance.GetAllUsedMethodItems())
                {
                    // The cast makes the compiler pick the MethodItemDe overload of
                    // GetDbDataParameters; an item of another type throws InvalidCastException and
                    // ends the save at that point.
                    var itemDe = (MethodItemDe)item;
                    var itemparams = GetDbDataParameters(itemDe);
                    _dbOperator.ExecuteSQL(institemSql, itemparams);
                }
            }
        }

        #endregion

        #region 保存交换条件实例方法

        /// <summary>
        /// 保存交换条件实例方法
        /// </summary>
        void SaveMethodSwlDe()
        {
            // This empties SwlMethodItemDe, while the statements below write to
            // SwlMethodInstanceItem and SwlMethodInstance.
            string SqlDelete = @"DELETE FROM SwlMethodItemDe;";
            _dbOperator.ExecuteSQL(SqlDelete);

            // The two parts join to SwlMethodInstanceItem, whose INSERT takes the same fourteen
            // item parameters as the instance item tables.
            string SqlSwl = string.Format(@"DELETE FROM {0}{1};", @"SwlMethodInstance", @"Item");
            string SqlSwlItem = string.Format(@"INSERT INTO {0}{1} 
                                            VALUES ( @ItemId, @ItemShowId,@ItemNumber,@IsCs, @ItemName, @Expression, @Unit,@PropExpression,@Value, @CalculateExpression, @IsFromFriend, @CodeConversions, @AssignedConversion, @TranslatedConversions);", @"SwlMethodInstance", @"Item");

            _dbOperator.ExecuteSQL(SqlSwl);

            var odeSwls = _model.DeMethodManager.GetAllMethodSwl();

            foreach (var odeSwl in odeSwls)
            {
                // An Swl method stores only its current item ids, whereas a method instance stores
                // both a used list and a current list.
                var currentmethodItemIds = string.Join(@",", odeSwl.GetCurrentMethodItems().Select(c => c.Id));

                // Seven values in the column order of SwlMethodInstance, which has no column list
                // in the INSERT below.
                var swlParams = new[]
                                    {
                                        _dbOperator.ParameterCreator.GetParameter(@"ComponentName", odeSwl.ComponentName),
                                        _dbOperator.ParameterCreator.GetParameter(@"Name", odeSwl.Name),
                                        _dbOperator.ParameterCreator.GetParameter(@"Expression", odeSwl.Expression),
                                        _dbOperator.ParameterCreator.GetParameter(@"PropExpression", odeSwl.PropExpression),
                                        _dbOperator.ParameterCreator.GetParameter(@"Conversions", odeSwl.Conversions),
                                        _dbOperator.ParameterCreator.GetParameter(@"GroupNumber", odeSwl.GroupNumber),
                                        _dbOperator.ParameterCreator.GetParameter(@"CurrentMethodItemIds", currentmethodItemIds),
                                    };
                _dbOperator.ExecuteSQL
                    (
                    @"INSERT INTO SwlMethodInstance 
                        VALUES (@ComponentName, @Name, @Expression,@PropExpression, @Conversions, @GroupNumber, @CurrentMethodItemIds);",
                        swlParams);

                // Each current item gets its own row in SwlMethodInstanceItem; among the shown
                // columns, the comma-joined ids in CurrentMethodItemIds are what tie these rows to
                // their Swl method.
                foreach (var curItem in odeSwl.GetCurrentMethodItems())
                {
                    // Same cast as in SaveInstanceMethodDe: it picks the De overload, and a
                    // non-MethodItemDe item throws.
                    var item = (MethodItemDe)curItem;
                    var sqlparams = GetDbDataParameters(item);
                    _dbOperator.ExecuteSQL(SqlSwlItem, sqlparams);
                }
            }

        }
        #endregion

        #region 保存验证失败的实例

        /// <summary>
        /// 保存反算失败的实例
        /// </summary>
        void SaveFailedInstance(bool isQd)
        {
            // isQd picks QuantityInstanceFail and QdMethodManager when true, and
            // DetailInstanceFail and DeMethodManager when false; both choices below rest on this
            // one flag.
            string tableName = string.Format(@"{0}InstanceFail", isQd ? @"Quantity" : @"Detail");

            string SqlDelete = string.Format(@"DELETE FROM {0};", tableName);
            _dbOperator.ExecuteSQL(SqlDelete);

            string SqlInstert = string.Format(@"INSERT INTO {0} VALUES(@InstanceId,@IsModelType);", tableName);

            var methodManager = isQd ? _model.QdMethodManager : _model.DeMethodManager;

            foreach (var instance in methodManager.FailedInstances)
            {
                // Null entries in FailedInstances are skipped rather than written.
                if (instance == null)
                {
                    continue;
                }
                // IsModelType is "1" only when the instance is a ModelInstance; any other instance
                // type is stored as "0".
                var sqlParams = new[]
                                    {
                                        _dbOperator.ParameterCreator.GetParameter(@"InstanceId",instance.Id.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter(@"IsModelType",(instance is ModelInstance)?@"1":@"0")
                                    };
                _dbOperator.ExecuteSQL(SqlInstert, sqlParams);
            }
        }

        #endregion

        #region 获取计算项的参数

        /// <summary>
        /// Qd items carry ten values; IsFromFriend and the three conversion fields exist only in
        /// the De overload.
        /// </summary>
        private IDbDataParameter[] GetDbDataParameters(MethodItemQd itemQd)
        {
            var sqlParams = new[]
                                {
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemId"              ,itemQd.Id.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemShowId"          , itemQd.ShowId),
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemNumber"          , itemQd.NumberText),
                                        _dbOperator.ParameterCreator.GetParameter(@"IsCs"                , itemQd.IsCs?@"1":@"0"),
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemName"            , itemQd.Name),
                                        _dbOperator.ParameterCreator.GetParameter(@"Expression"          , itemQd.Expression),
                                        _dbOperator.ParameterCreator.GetParameter(@"Unit"                , itemQd.Unit),
                                        _dbOperator.ParameterCreator.GetParameter(@"PropExpression"      , itemQd.PropExpression),
                                        _dbOperator.ParameterCreator.GetParameter(@"Value"               , itemQd.Value.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter(@"CalculateExpression" , itemQd.CalculateExpression)
                                    };
            return sqlParams;
        }

        /// <summary>
        /// Each name must match an @ name in the item INSERT statements. Id and Value are passed
        /// through ToString, and the flags become "1" or "0".
        /// </summary>
        private IDbDataParameter[] GetDbDataParameters(MethodItemDe itemDe)
        {
            var sqlParams = new[]
                                {
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemId"              , itemDe.Id.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemShowId"          , itemDe.ShowId),
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemNumber"          , itemDe.NumberText),
                                        _dbOperator.ParameterCreator.GetParameter(@"IsCs"                , itemDe.IsCs?@"1":@"0"),
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemName"            , itemDe.Name),
                                        _dbOperator.ParameterCreator.GetParameter(@"Expression"          , itemDe.Expression),
                                        _dbOperator.ParameterCreator.GetParameter(@"Unit"                , itemDe.Unit),
                                        _dbOperator.ParameterCreator.GetParameter(@"PropExpression"      , itemDe.PropExpression),
                                        _dbOperator.ParameterCreator.GetParameter(@"Value"               , itemDe.Value.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter(@"IsFromFriend"        , itemDe.IsFromFriend?@"1":@"0"),
                                        _dbOperator.ParameterCreator.GetParameter(@"CodeConversions"     , itemDe.CodeConversions),
                                        _dbOperator.ParameterCreator.GetParameter(@"AssignedConversion"  , itemDe.AssignedConversion),
                                        _dbOperator.ParameterCreator.GetParameter(@"TranslatedConversions", itemDe.TranslatedConversions),

                                        _dbOperator.ParameterCreator.GetParameter(@"CalculateExpression" , itemDe.CalculateExpression)
                                    };
            return sqlParams;
        }

        /// <summary>
        /// The caller supplies the owning item's id as itemId. FeatId comes from feature.Id and
        /// RelateFeatId from feature.FeatureId.
        /// </summary>
        private IDbDataParameter[] GetDbDataParameters(MethodItemFeature feature, int itemId)
        {
            var sqlParams = new[]
                                {
                                        _dbOperator.ParameterCreator.GetParameter(@"ItemId"   , itemId.ToString()),             
                                        _dbOperator.ParameterCreator.GetParameter(@"FeatId"   , feature.Id.ToString()),             
                                        _dbOperator.ParameterCreator.GetParameter(@"Feature"  , feature.Feature),             
                                        _dbOperator.ParameterCreator.GetParameter(@"Variable" , feature.Variable),             
                                        _dbOperator.ParameterCreator.GetParameter(@"MergeCondition"   , feature.MergeCondition),             
                                        _dbOperator.ParameterCreator.GetParameter(@"RelateFeatId"   , feature.FeatureId.ToString()),             
                                        _dbOperator.ParameterCreator.GetParameter(@"IsOut"   , feature.IsOut?@"1":@"0")              
                                };
            return sqlParams;
        }

        #endregion

        #region 加载方法

        /// <summary>
        /// 加载方法
        /// </summary>
        private void LoadMethods()
        {
            //加载定义方法
            var ssTableId = 1;
            // C# evaluates arguments left to right, so ssTableId passes by ref through the define
            // loaders (true, then false) and then the instance loaders (true, then false), in that
            // order. The largest of the four returned ids is kept: for returns of 14, 9, 20 and 3,
            // lastId is 20.
            var lastId = Math.Max(Math.Max(LoadDefineMethodQd(true, ref ssTableId),
                                           LoadDefineMethodQd(false, ref ssTableId)),
                                  Math.Max(LoadInstanceMethodQd(true, ref ssTableId),
                                           LoadInstanceMethodQd(false, ref ssTableId)));

            _model.QdMethodManager.SetNextMethodItemId(lastId);
            // After the four loaders, ssTableId holds the value the last one left, and that
            // becomes the manager's next show id.
            _model.QdMethodManager.SetNextMethodItemShowId(ssTableId);

            // The Swl loader returns its own counter, which is kept apart from the method item
            // ids.
            var swlId = LoadMethodSwlQd();

            _model.QdMethodManager.SetNextSwlMethodItemId(swlId);

            // true selects the Qd side, matching SaveFailedInstance(true).
            LoadFailedInstance(true);

            // The counter is reset so De show ids start from 1 again, whatever value the Qd
            // loaders reached.
            ssTableId = 1;

            #region

            // Same left-to-right order and the same maximum as for Qd, now with the De loaders.
            lastId = Math.Max(Math.Max(LoadDefineMethodDe(true, ref ssTableId),
                                           LoadDefineMethodDe(false, ref ssTableId)),
                                  Math.Max(LoadInstanceMethodDe(true, ref ssTableId),
                                           LoadInstanceMethodDe(false, ref ssTableId)));

            _model.DeMethodManager.SetNextMethodItemId(lastId);
            _model.DeMethodManager.SetNextMethodItemShowId(ssTableId);


            var nextSwlItemId = LoadMethodSwlDe();
            // The De Swl counter is set only on DeMethodManager, apart from the Qd one set
            // earlier.
            _model.DeMethodManager.SetNextSwlMethodItemId(nextSwlItemId);


            // false selects the De side, matching SaveFailedInstance(false).
            LoadFailedInstance(false);

            #endregion
        }

        /// <summary>
        /// 获取下一个显示Id
        /// </summary>
        private int GetNextShowId<T>(ICollection<T> items, int defaultId) where T :  MethodBase
        {
            // Unset (0) ShowIds are ignored. For example, methods with ShowIds 2, 5 and 9, 0 give
            // 9 + 1 = 10. Concat(1) keeps Max from running on an empty sequence, so when no ShowIds
            // are set the result is 2. An empty collection returns defaultId.
            return items.Any() ? items.Select(c => c.GetAllUsedMethodItems()).Where(c => c.Any(d => d.ShowId != 0)).Select(c => c.Where(d => d.ShowId != 0).Max(d => Convert.ToInt32(d.ShowId))).Concat(new []{1}).Max() + 1 : defaultId;
        }
        #endregion
    }
}
