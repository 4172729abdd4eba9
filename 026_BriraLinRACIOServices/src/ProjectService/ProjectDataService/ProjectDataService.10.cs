using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.Core.IO;
using System.Data;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.Framework.Database;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    public partial class ProjectDataService : IProjectDataService
    {
        #region 装饰定义

        /// <summary>
        /// Restores the finish-layer selection, the finish definitions and their profession
        /// properties from the project database.
        /// </summary>
        private void LoadZhuangShiDefine()
        {
            DataSet dataSetModel = ReadTableData("RevitModel_Task_ConditionInfo_Layers");
            DataSet dataSetDefines = ReadTableData("RevitModel_Task_ConditionInfo_IfcEntity");
            DataSet dataSetProfessionProperties = ReadTableData("RevitModel_Task_ConditionInfo_Property");

            IList<Layer> selectedLayers = _model.ZhuangShiDefineManager.SelectedLayers;
            Layer layer;
            // When the table cannot be read, every non-base project layer counts as selected. This
            // gives a project with no stored selection a full default selection.
            if (dataSetModel == null)
            {
                foreach (var layer0 in _model.ProjLayerMgr.Layers)
                {
                    if (layer0.IsBase) continue;

                    selectedLayers.Add(layer0);
                }
            }
            else
            {
                foreach (DataRow row in dataSetModel.Tables[0].Rows)
                {
                    // A stored Guid that no longer matches a project layer is skipped, so deleted
                    // layers drop out of the selection quietly.
                    layer = _model.ProjLayerMgr.GetLayer(new Guid(Convert.ToString(row["LayersId"])));
                    if (layer == null) continue;
                    if (layer.IsBase) continue;
                    // The Contains check prevents duplicate rows from adding the same layer twice
                    // to a list that may already hold entries.
                    if (selectedLayers.Contains(layer))
                    {
                        continue;
                    }
                    selectedLayers.Add(layer);
                }
            }

            // Definitions and their properties are loaded only when both tables exist and hold
            // data. The layer selection above is restored either way.
            if (dataSetDefines == null ||
                dataSetDefines.Tables.Count == 0 || dataSetProfessionProperties == null ||
                dataSetProfessionProperties.Tables.Count == 0)
                return;
            IList<ZhuangShiDefine> zhuangShiDefines = _model.ZhuangShiDefineManager.ZhuangShiDefines;
            foreach (DataRow row in dataSetDefines.Tables[0].Rows)
            {
                // The stored integer is cast straight to ComponentType without a range check. An
                // unknown value yields an enum value outside the named members rather than an
                // error.
                zhuangShiDefines.Add(new ZhuangShiDefine(
                    (ComponentType) Convert.ToInt32(row["IfcComponent"]), Convert.ToString(row["IfcName"]))
                {
                    Id = new Guid(Convert.ToString(row["IfcId"]))
                });
            }

            ZhuangShiDefine zhuangShiDefine;
            foreach (DataRow row in dataSetProfessionProperties.Tables[0].Rows)
            {
                // Each property row points to its definition through IfcId. This lookup therefore
                // needs all definitions to be added first, which is why the loops run in this
                // order.
                Guid id = new Guid(Convert.ToString(row["IfcId"]));
                zhuangShiDefine =
                    zhuangShiDefines.FirstOrDefault(item => item.Id == id);
                // A property row whose definition was not loaded is ignored.
                if (zhuangShiDefine == null) continue;
                var componentProperties = zhuangShiDefine.ComponentProperties;
                var code = Convert.ToString(row["PropertyCode"]);
                // The first row for a given Code wins. Later rows with the same Code on the same
                // definition are dropped.
                var exist = componentProperties.Any(item => item.Code == code);
                if (exist) continue;
                componentProperties.Add(new ProfessionProperty(code)
                {
                    Value = Convert.ToDouble(row["PropertyValue"]),
                    Text = Convert.ToString(row["ValueText"]),
                    IsValueFromText = Convert.ToBoolean(row["IsValueFromText"])
                });
            }


        }

        #endregion

        #region 工程量计算规则

        // 保存工程量计算规则
        private void SaveMethods()
        {
            // Qd 模型定义层
            SaveDefineMethodQd(true);
            // Qd 业务定义层
            SaveDefineMethodQd(false);

            // Qd 模型实例层
            SaveInstanceMethodQd(true);
            // Qd 业务实例层
            SaveInstanceMethodQd(false);

            // Qd 切割构件
            SaveMethodSwlQd();

            // Qd 计算失败的实例
            SaveFailedInstance(true);

            // De 模型定义层
            SaveDefineMethodDe(true);
            // De 业务定义层
            SaveDefineMethodDe(false);

            // De 模型实例层
            SaveInstanceMethodDe(true);
            // De 业务实例层
            SaveInstanceMethodDe(false);

            // De 切割构件
            SaveMethodSwlDe();

            // De 计算失败的实例
            SaveFailedInstance(false);
        }

        #region Qd

        // 保存 Qd 计算规则
        private void SaveDefineMethodQd(bool isModel)
        {
            // The model layer and the business layer each have their own tables (_M and _P), so
            // calling this once with true and once with false leaves both layers in place.
            var methodTable = string.Format("RV_METHOD_DEFINE_{0}", isModel ? "M" : "P");
            var sql = $@"DELETE FROM {methodTable}";
            var sqlMethodDefine = $@"INSERT INTO {methodTable}(GUID,INNODES,DEFAULTINNODES) VALUES(@Guid,@UsedMethodItems,@CurrentMethodItems)";

            // 清除表中所有数据
            _dbOperator.ExecuteSQL(sql);
            // Each delete runs before any insert, so rerunning the save never duplicates items
            // for this layer.
            sql = $@"DELETE FROM RV_METHOD_QD_{methodTable}";
            var sqlMethodItem = $@"INSERT INTO RV_METHOD_QD_{methodTable}(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            // The De items hanging off each Qd item are rewritten below with it.
            sql = $@"DELETE FROM RV_METHOD_DE_{methodTable}";
            var sqlMethodItemDe = $@"INSERT INTO RV_METHOD_DE_{methodTable}(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,IsFromFriend,CodeConversions,AssignedConversion,TranslatedConversions,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@IsFromFriend,@CodeConversions,@AssignedConversion,@TranslatedConversions,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM RV_METHOD_FEATURE_{methodTable}";
            var sqlMethodItemGeometry = $@"INSERT INTO RV_METHOD_FEATURE_{methodTable}(QDID,Id,Feature,Variable,MergeCondition,FeatureId,IsOut) VALUES(@ItemId,@FeatId,@Feature,@Variable,@MergeCondition,@RelateFeatId,@IsOut)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var methodDefines = _model.QdMethodManager.GetAllMethodDefine(isModel);
            foreach (var methodDefine in methodDefines)
            {
                // Item ids are stored as one comma-joined string, for example ids 3, 7 and 9 give
                // "3,7,9". An id must therefore never contain a comma, or a reader that splits on
                // commas would misread the list. An empty item list gives an empty string.
                var usedMethodItems = string.Join(",", methodDefine.GetAllUsedMethodItems().Select(item => item.Id));
                // The current items are kept apart from all used items, so a reload can tell which
                // of the stored items are active.
                var currentMethodItems = string.Join(",", methodDefine.GetCurrentMethodItems().Select(item => item.Id));
                var parameters = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Guid", methodDefine.DefineGuid.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("UsedMethodItems", usedMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("CurrentMethodItems", currentMethodItems)
                };
                _dbOperator.ExecuteSQL(sqlMethodDefine, parameters);

                // All used items are written, not only the current ones, so inactive items survive
                // a save-and-reload cycle.
                foreach (var methodItem in methodDefine.GetAllUsedMethodItems())
                {
                    // The cast assumes every item held by a Qd manager is a MethodItemQd. Any
                    // other item type throws InvalidCastException part-way through the save, after
                    // the deletes above have already run.
                    var methodItemQd = (MethodItemQd) methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemQd);
                    _dbOperator.ExecuteSQL(sqlMethodItem, parameterMethodItems);

                    foreach (var methodItemDe in methodItemQd.DeItems)
                    {
                        var parameterMethodItemDe = GetDbDataParameters(methodItemDe);
                        // The row is keyed by its Qd item, which is how the loader finds the owner.
                        parameterMethodItemDe[0].Value = methodItemQd.Id.ToString();
                        _dbOperator.ExecuteSQL(sqlMethodItemDe, parameterMethodItemDe);
                    }
                    // Feature rows carry the owning item's Id as QDID, which ties each feature row
                    // back to its Qd item.
                    foreach (var methodItemFeature in methodItemQd.Features.Values)
                    {
                        var parameterMethodItemFeatures = GetDbDataParameters(methodItemFeature, methodItemQd.Id);
                        _dbOperator.ExecuteSQL(sqlMethodItemGeometry, parameterMethodItemFeatures);
                    }
                }
            }
        }


        // 保存 Qd 具体实例对应的计算规则
        private void SaveInstanceMethodQd(bool isModel)
        {
            var methodTable = string.Format("RV_METHOD_INSTANCE_{0}", isModel ? "M" : "P");
            // Instance rules are written the same way as definition rules but go to the instance
            // tables and are keyed by InstanceGuid, with the extra ISAUTO column.
            var sql = $@"DELETE FROM {methodTable}";
            var sqlMethodInstance = $@"INSERT INTO {methodTable}(GUID,ISAUTO,INNODES,DEFAULTINNODES) VALUES(@Guid,@IsAuto,@UsedMethodItems,@CurrentMethodItems)";

            // 清除表中所有数据
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM RV_METHOD_QD_{methodTable}";
            var sqlMethodItem = $@"INSERT INTO RV_METHOD_QD_{methodTable}(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM RV_METHOD_DE_{methodTable}";
            var sqlMethodItemDe = $@"INSERT INTO RV_METHOD_DE_{methodTable}(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,IsFromFriend,CodeConversions,AssignedConversion,TranslatedConversions,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@IsFromFriend,@CodeConversions,@AssignedConversion,@TranslatedConversions,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM RV_METHOD_FEATURE_{methodTable}";
            var sqlMethodItemGeometry = $@"INSERT INTO RV_METHOD_FEATURE_{methodTable}(QDID,Id,Feature,Variable,MergeCondition,FeatureId,IsOut) VALUES(@ItemId,@FeatId,@Feature,@Variable,@MergeCondition,@RelateFeatId,@IsOut)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var methodInstances = _model.QdMethodManager.GetAllMethodInstance(isModel);
            foreach (var methodInstance in methodInstances)
            {
                var usedMethodItems = string.Join(",", methodInstance.GetAllUsedMethodItems().Select(item => item.Id));
                var currentMethodItems = string.Join(",", methodInstance.GetCurrentMethodItems().Select(item => item.Id));
                var parameters = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Guid", methodInstance.InstanceGuid.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("UsedMethodItems", usedMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("CurrentMethodItems", currentMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("IsAuto", methodInstance.IsAuto),
                };
                _dbOperator.ExecuteSQL(sqlMethodInstance, parameters);

                foreach (var methodItem in methodInstance.GetAllUsedMethodItems())
                {
                    var methodItemQd = (MethodItemQd) methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemQd);
                    _dbOperator.ExecuteSQL(sqlMethodItem, parameterMethodItems);

                    foreach (var methodItemDe in methodItemQd.DeItems)
                    {
                        var parameterMethodItemDe = GetDbDataParameters(methodItemDe);
                        // The row is keyed by its Qd item, which is how the loader finds the owner.
                        parameterMethodItemDe[0].Value = methodItemQd.Id.ToString();
                        _dbOperator.ExecuteSQL(sqlMethodItemDe, parameterMethodItemDe);
                    }
                    foreach (var methodItemFeature in methodItemQd.Features.Values)
                    {
                        var parameterMethodItemFeatures = GetDbDataParameters(methodItemFeature, methodItemQd.Id);
                        _dbOperator.ExecuteSQL(sqlMethodItemGeometry, parameterMethodItemFeatures);
                    }
                }
            }
        }

        // Qd 切割构件
        private void SaveMethodSwlQd()
        {
            // Every cut-component rule is rewritten from the manager on each save.
            string sql;
            // 清除表中所有数据
            sql = @"DELETE FROM RV_METHOD_SWL";
            _dbOperator.ExecuteSQL(sql);
            sql = @"DELETE FROM RV_METHOD_QD_RV_METHOD_SWL";
            var sql2 = @"INSERT INTO RV_METHOD_QD_RV_METHOD_SWL(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            sql = @"DELETE FROM RV_METHOD_DE_RV_METHOD_SWL";
            var sql3 = @"INSERT INTO RV_METHOD_DE_RV_METHOD_SWL(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,IsFromFriend,CodeConversions,AssignedConversion,TranslatedConversions,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@IsFromFriend,@CodeConversions,@AssignedConversion,@TranslatedConversions,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var sql1 = @"INSERT INTO RV_METHOD_SWL(COMPONENTNAME,PRODUCTNAME,EXPRESSION,PROPEXPRESSION,CONVERSIONS,GROUPNUMBER,DEFAULTINNODES) VALUES(@ComponentName,@Name,@Expression,@PropExpression,@Conversions,@GroupNumber,@CurrentMethodItems)";

            var methodSwls = _model.QdMethodManager.GetAllMethodSwl();
            foreach (var methodSwl in methodSwls)
            {
                // Cut components store only their current items. Its own parameter name is
                // CurrentMethodItems, but it fills the UsedMethodItems column, so on load that
                // column holds the current items.
                var usedMethodItems = string.Join(",", methodSwl.GetCurrentMethodItems().Select(item => item.Id));
                var parameters = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("ComponentName",
                        methodSwl.ComponentName),
                    _dbOperator.ParameterCreator.GetParameter("Name", methodSwl.Name),
                    _dbOperator.ParameterCreator.GetParameter("Expression",
                        methodSwl.Expression),
                    _dbOperator.ParameterCreator.GetParameter("PropExpression",
                        methodSwl.PropExpression),
                    _dbOperator.ParameterCreator.GetParameter("Conversions",
                        methodSwl.Conversions),
                    _dbOperator.ParameterCreator.GetParameter("GroupNumber",
                        methodSwl.GroupNumber),
                    _dbOperator.ParameterCreator.GetParameter("CurrentMethodItems",
                        usedMethodItems)
                };
                _dbOperator.ExecuteSQL(sql1, parameters);
                // No geometry rows are written for cut components. Only the Qd items and their De
                // items are stored.
                foreach (var methodItem in methodSwl.GetCurrentMethodItems())
                {
                    var methodItemQd = (MethodItemQd)methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemQd);
                    _dbOperator.ExecuteSQL(sql2, parameterMethodItems);

                    foreach (var methodItemDe in methodItemQd.DeItems)
                    {
                        var parameterMethodItemDe = GetDbDataParameters(methodItemDe);
                        parameterMethodItemDe[0].Value = methodItemQd.Id.ToString();
                        _dbOperator.ExecuteSQL(sql3, parameterMethodItemDe);
                    }
                }
            }
        }

        #endregion

        #region De

        // De 模型
        private void SaveDefineMethodDe(bool isModel)
        {
            // Quota definitions have their own tables (RV_METHOD_DEFINE_DE_M/_P and their items).
            var methodTable = string.Format("RV_METHOD_DEFINE_DE_{0}", isModel ? "M" : "P");
            var sql = $@"DELETE FROM {methodTable}";
            var sqlMethodDefine = $@"INSERT INTO {methodTable}(GUID,INNODES,DEFAULTINNODES) VALUES(@Guid,@UsedMethodItems,@CurrentMethodItems)";


            // 清除表中所有数据
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM RV_METHOD_DE_{methodTable}";
            var sqlMethodItem = $@"INSERT INTO RV_METHOD_DE_{methodTable}(Id,ShowId,NumberText,IsCs,Name,Expression,Unit,PropExpression,Value,IsFromFriend,CodeConversions,AssignedConversion,TranslatedConversions,CalculateExpression) VALUES(@ItemId,@ItemShowId,@ItemNumber,@IsCs,@ItemName,@Expression,@Unit,@PropExpression,@Value,@IsFromFriend,@CodeConversions,@AssignedConversion,@TranslatedConversions,@CalculateExpression)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var methodDefines = _model.DeMethodManager.GetAllMethodDefine(isModel);
            foreach (var methodDefine in methodDefines)
            {
                var usedMethodItems = string.Join(",", methodDefine.GetAllUsedMethodItems().Select(item => item.Id));
                var currentMethodItems = string.Join(",", methodDefine.GetCurrentMethodItems().Select(item => item.Id));
                var parameters = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Guid", methodDefine.DefineGuid.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("UsedMethodItems", usedMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("CurrentMethodItems", currentMethodItems)
                };
                _dbOperator.ExecuteSQL(sqlMethodDefine, parameters);

                foreach (var methodItem in methodDefine.GetAllUsedMethodItems())
                {
                    // The cast assumes a De manager holds only MethodItemDe items. Any other item
                    // type throws InvalidCastException after this layer's rows have already been
                    // deleted.
                    var methodItemDe = (MethodItemDe)methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemDe);
                    _dbOperator.ExecuteSQL(sqlMethodItem, parameterMethodItems);
                }
            }
        }

        #endregion

        #endregion

    }
}
