/*
 * Loads the decoration (装饰) setup of a project from stored tables and writes the quantity
 * calculation rules back to the project database. LoadZhuangShiDefine fills the
 * ZhuangShiDefineManager's selected layers, definitions and their profession properties from three
 * table reads. SaveMethods writes the rules in a fixed sequence: Qd definitions, Qd instances, cut
 * components and failed instances, then the same for De. Each save step first deletes the rows of
 * its own layer and then inserts rows. It builds each insert's parameters with MethodParameters
 * and fills in the item's own fields with an UPDATE on last_insert_rowid(), so every update must
 * run straight after its insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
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
        /// Every layer and definition found is appended to the manager's existing lists, which are
        /// not cleared first, so this expects the manager to start empty or to keep what it already
        /// holds.
        /// </summary>
        private void LoadZhuangShiDefine()
        {
            // All three reads happen before any use, and each result is tested for null on its
            // own, so a missing table only skips the part that depends on it.
            DataSet dataSetModel = ReadTableData("装饰定义模型层");
            DataSet dataSetDefines = ReadTableData("装饰定义");
            DataSet dataSetProfessionProperties = ReadTableData("专业工程量计算规则");

            // Adding to the list returned by the manager's property changes the manager's
            // selection directly, because the code uses no copy.
            IList<Layer> selectedLayers = _model.ZhuangShiDefineManager.SelectedLayers;
            Layer layer;
            // When no saved layer table is read, every non-base project layer is selected by
            // default, and no duplicate check is made here.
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
                // Only the first table of the set is read, so a non-null set is expected to hold
                // at least one table.
                foreach (DataRow row in dataSetModel.Tables[0].Rows)
                {
                    // Rows whose Guid names no current project layer get null back and are
                    // skipped, so layers deleted since the save drop out quietly.
                    layer = _model.ProjLayerMgr.GetLayer(new Guid(Convert.ToString(row["Guid"])));
                    if (layer == null) continue;
                    if (layer.IsBase) continue;
                    // The duplicate check keeps a layer listed twice in the table, or already in
                    // the list, from being selected twice.
                    if (selectedLayers.Contains(layer))
                    {
                        continue;
                    }
                    selectedLayers.Add(layer);
                }
            }

            // Definitions and properties are loaded only together: if either the definitions or
            // the property rules are missing or empty, the method returns after the layers and
            // loads neither.
            if (dataSetDefines == null ||
                dataSetDefines.Tables.Count == 0 || dataSetProfessionProperties == null ||
                dataSetProfessionProperties.Tables.Count == 0)
                return;
            // Each row becomes a new definition, built from the integer ComponentType cast to the
            // enum and the Name, with its Id taken from the row's Guid; repeated Guids are not
            // merged.
            IList<ZhuangShiDefine> zhuangShiDefines = _model.ZhuangShiDefineManager.ZhuangShiDefines;
            foreach (DataRow row in dataSetDefines.Tables[0].Rows)
            {
                zhuangShiDefines.Add(new ZhuangShiDefine(
                    (ComponentType) Convert.ToInt32(row["ComponentType"]), Convert.ToString(row["Name"]))
                {
                    Id = new Guid(Convert.ToString(row["Guid"]))
                });
            }

            ZhuangShiDefine zhuangShiDefine;
            // Property rows are linked to their definition by the shared Guid, so the definitions
            // must be loaded first.
            foreach (DataRow row in dataSetProfessionProperties.Tables[0].Rows)
            {
                Guid id = new Guid(Convert.ToString(row["Guid"]));
                zhuangShiDefine =
                    zhuangShiDefines.FirstOrDefault(item => item.Id == id);
                // A property row whose Guid matches no loaded definition is dropped.
                if (zhuangShiDefine == null) continue;
                var componentProperties = zhuangShiDefine.ComponentProperties;
                var code = Convert.ToString(row["Code"]);
                // The first row with a given Code wins; for example, two rows for one definition
                // with Code "A" and Values 1.0 then 2.0 leave only the property with Value 1.0.
                var exist = componentProperties.Any(item => item.Code == code);
                if (exist) continue;
                // Value, Text and IsValueFromText are converted straight from the row, so a null
                // or malformed cell fails here and stops the load.
                componentProperties.Add(new ProfessionProperty(code)
                {
                    Value = Convert.ToDouble(row["Value"]),
                    Text = Convert.ToString(row["Text"]),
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
            // The layer chosen here is the key for all four deletes and is passed to every insert,
            // so a model save and a business save touch disjoint sets of rows.
            var layer = isModel ? GlobalConstant.LAYER_MODEL : GlobalConstant.LAYER_BUSINESS;
            // The layer constant is placed into the WHERE text as it stands rather than as a
            // parameter, so the constant's value ends up inside the statement.
            var condition = $@" WHERE Layer='{layer}' ";
            var sql = $@"DELETE FROM MethodDefine{condition}";
            var sqlMethodDefine = @"INSERT INTO MethodDefine(
                        Layer,Guid,CategoryGuid,ComponentTypeInt,Name,CustomName,ComponentName,
                        MaterialName,IsDefault,LockTimeStr,LockUser,LastEditTimeStr,LastEditUser,BuildStrategyGuid,
                        Selected,Priority,ExpressionsForCheck,GroupNumber,UsedMethodItems,CurrentMethodItems
                        ) VALUES(
                        @Layer,@Guid,@CategoryGuid,@ComponentTypeInt,@Name,@CustomName,@ComponentName,
                        @MaterialName,@IsDefault,@LockTimeStr,@LockUser,@LastEditTimeStr,@LastEditUser,@BuildStrategyGuid,
                        @Selected,@Priority,@ExpressionsForCheck,@GroupNumber,@UsedMethodItems,@CurrentMethodItems)";

            // 清除表中所有数据
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM MethodItem_Qd{condition}";
            var sqlMethodItem = @"INSERT INTO MethodItem_Qd(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,MeasureExpression,MeasureUnit,Alias,Code,Density,DensityType,ThickExpression,
                                OffsetTopExpression,OffsetButtonExpression,OffsetLeftExpression,OffsetRightExpression,ExlcudeVoidVol,
                                ExlcudeVoidArea,ExlcudeVoidGirth,DeClassificationCode,IsCutElement,BuildStrategyGuid,MaterialName)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@MeasureExpression,@MeasureUnit,@Alias,@Code,@Density,@DensityType,@ThickExpression,
                                @OffsetTopExpression,@OffsetButtonExpression,@OffsetLeftExpression,@OffsetRightExpression,@ExlcudeVoidVol,
                                @ExlcudeVoidArea,@ExlcudeVoidGirth,@DeClassificationCode,@IsCutElement,@BuildStrategyGuid,@MaterialName)";
            // MethodItem_Qd rows of this layer are cleared before any insert, so items left over
            // from an earlier save can't survive.
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM MethodItem_De{condition}";
            var sqlMethodItemDe = @"INSERT INTO MethodItem_De(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,OffsetExpression,DeMethodType,DeMethodStyle,IsCutElement,MaterialName,
                                ProjectName,CiBie,MingChen,DanJia,DanWei,DeMethodExpression,DeMethodProps,BuildStrategyGuid)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@OffsetExpression,@DeMethodType,@DeMethodStyle,@IsCutElement,@MaterialName,
                                @ProjectName,@CiBie,@MingChen,@DanJia,@DanWei,@DeMethodExpression,@DeMethodProps,@BuildStrategyGuid)";
            // The De sub-items of the Qd items are cleared under the same layer, since they are
            // written inside this method too.
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM MethodItemGeometry_Qd{condition}";
            var sqlMethodItemGeometry = @"INSERT INTO MethodItemGeometry_Qd(
                                Layer,MethodItemId,Name,DefineGuid,Description,CalcExpression)
                                VALUES(
                                @Layer,@MethodItemId,@Name,@DefineGuid,@Description,@CalcExpression)";
            // All deletes finish before the first insert, so each save replaces the layer's
            // contents as a whole.
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var methodDefines = _model.QdMethodManager.GetAllMethodDefine(isModel);
            foreach (var methodDefine in methodDefines)
            {
                // The item ids are stored as one comma-separated string; for example, items with
                // ids X and Y give "X,Y", and a definition with no items stores an empty string.
                var usedMethodItems = string.Join(",", methodDefine.GetAllUsedMethodItems().Select(item => item.Id));
                var currentMethodItems = string.Join(",", methodDefine.GetCurrentMethodItems().Select(item => item.Id));
                // Only Guid and the item-id lists are built here; the layer comes with them and the
                // other placeholders of the insert (fields a define here doesn't have) are null.
                var parameters = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Guid", methodDefine.DefineGuid.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("UsedMethodItems", usedMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("CurrentMethodItems", currentMethodItems)
                };
                // MethodDefine's insert has no DefineGuid placeholder, so the guid passed here is
                // not used; the row's Guid comes from the given parameter.
                _dbOperator.ExecuteSQL(sqlMethodDefine, MethodParameters(sqlMethodDefine, layer, methodDefine.DefineGuid, parameters));

                // Every used item is saved, including ones not in the current list, and
                // GetAllUsedMethodItems is called again here rather than reusing the earlier
                // result.
                foreach (var methodItem in methodDefine.GetAllUsedMethodItems())
                {
                    // The cast expects every item of a Qd definition to be a MethodItemQd; any
                    // other type throws InvalidCastException and ends the save part-way, after
                    // this layer's rows have already been deleted.
                    var methodItemQd = (MethodItemQd) methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemQd);
                    _dbOperator.ExecuteSQL(sqlMethodItem, MethodParameters(sqlMethodItem, layer, methodDefine.DefineGuid, parameterMethodItems));
                    // The same parameter objects go to the insert and to this update, which fills
                    // the row's remaining fields; it must follow the insert at once because it
                    // finds the row by last_insert_rowid().
                    _dbOperator.ExecuteSQL(UpdateMethodItemQd, parameterMethodItems);

                    // Each De sub-item is written directly after its Qd item, under the same layer
                    // and definition guid.
                    foreach (var methodItemDe in methodItemQd.DeItems)
                    {
                        var parameterMethodItemDe = GetDbDataParameters(methodItemDe);
                        // The row is keyed by its Qd item, which is how the loader finds the owner.
                        parameterMethodItemDe[0].Value = methodItemQd.Id.ToString();
                        _dbOperator.ExecuteSQL(sqlMethodItemDe, MethodParameters(sqlMethodItemDe, layer, methodDefine.DefineGuid, parameterMethodItemDe));
                        // This update also relies on last_insert_rowid(), so nothing may be
                        // inserted between the De insert above and this call.
                        _dbOperator.ExecuteSQL(UpdateMethodItemDe, parameterMethodItemDe);
                    }
                    // Features are saved once per Qd item, after the item's De sub-items; the item
                    // id passed in ties each geometry row to its item.
                    foreach (var methodItemFeature in methodItemQd.Features.Values)
                    {
                        var parameterMethodItemFeatures = GetDbDataParameters(methodItemFeature, methodItemQd.Id);
                        _dbOperator.ExecuteSQL(sqlMethodItemGeometry, MethodParameters(sqlMethodItemGeometry, layer, methodDefine.DefineGuid, parameterMethodItemFeatures));
                        // Like the other updates, it changes only the row that was just inserted.
                        _dbOperator.ExecuteSQL(UpdateMethodItemGeometry, parameterMethodItemFeatures);
                    }
                }
            }
        }


        // 保存 Qd 具体实例对应的计算规则
        private void SaveInstanceMethodQd(bool isModel)
        {
            // Instance rules are written the same way as definition rules but go to MethodInstance
            // and are keyed by InstanceGuid, with the extra IsAuto column; their rows have layers of
            // their own, so the deletes below leave the definition rows alone.
            var layer = isModel ? GlobalConstant.LAYER_INSTANCE_MODEL : GlobalConstant.LAYER_INSTANCE_BUSINESS;
            // The layer is built into the WHERE text here in the same way as for definitions.
            var condition = $@" WHERE Layer='{layer}' ";
            var sql = $@"DELETE FROM MethodInstance{condition}";
            var sqlMethodInstance = @"INSERT INTO MethodInstance(
                        Layer,Guid,CategoryGuid,ComponentTypeInt,Name,CustomName,ComponentName,
                        MaterialName,IsDefault,LockTimeStr,LockUser,LastEditTimeStr,LastEditUser,BuildStrategyGuid,
                        Selected,Priority,ExpressionsForCheck,GroupNumber,UsedMethodItems,CurrentMethodItems, IsAuto
                        ) VALUES(
                        @Layer,@Guid,@CategoryGuid,@ComponentTypeInt,@Name,@CustomName,@ComponentName,
                        @MaterialName,@IsDefault,@LockTimeStr,@LockUser,@LastEditTimeStr,@LastEditUser,@BuildStrategyGuid,
                        @Selected,@Priority,@ExpressionsForCheck,@GroupNumber,@UsedMethodItems,@CurrentMethodItems,@IsAuto)";

            // 清除表中所有数据
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM MethodItem_Qd{condition}";
            var sqlMethodItem = @"INSERT INTO MethodItem_Qd(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,MeasureExpression,MeasureUnit,Alias,Code,Density,DensityType,ThickExpression,
                                OffsetTopExpression,OffsetButtonExpression,OffsetLeftExpression,OffsetRightExpression,ExlcudeVoidVol,
                                ExlcudeVoidArea,ExlcudeVoidGirth,DeClassificationCode,IsCutElement,BuildStrategyGuid,MaterialName)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@MeasureExpression,@MeasureUnit,@Alias,@Code,@Density,@DensityType,@ThickExpression,
                                @OffsetTopExpression,@OffsetButtonExpression,@OffsetLeftExpression,@OffsetRightExpression,@ExlcudeVoidVol,
                                @ExlcudeVoidArea,@ExlcudeVoidGirth,@DeClassificationCode,@IsCutElement,@BuildStrategyGuid,@MaterialName)";
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM MethodItem_De{condition}";
            var sqlMethodItemDe = @"INSERT INTO MethodItem_De(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,OffsetExpression,DeMethodType,DeMethodStyle,IsCutElement,MaterialName,
                                ProjectName,CiBie,MingChen,DanJia,DanWei,DeMethodExpression,DeMethodProps,BuildStrategyGuid)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@OffsetExpression,@DeMethodType,@DeMethodStyle,@IsCutElement,@MaterialName,
                                @ProjectName,@CiBie,@MingChen,@DanJia,@DanWei,@DeMethodExpression,@DeMethodProps,@BuildStrategyGuid)";
            _dbOperator.ExecuteSQL(sql);
            sql = $@"DELETE FROM MethodItemGeometry_Qd{condition}";
            var sqlMethodItemGeometry = @"INSERT INTO MethodItemGeometry_Qd(
                                Layer,MethodItemId,Name,DefineGuid,Description,CalcExpression)
                                VALUES(
                                @Layer,@MethodItemId,@Name,@DefineGuid,@Description,@CalcExpression)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var methodInstances = _model.QdMethodManager.GetAllMethodInstance(isModel);
            foreach (var methodInstance in methodInstances)
            {
                // Used and current item ids are stored as comma-separated lists, built the same
                // way as for definitions.
                var usedMethodItems = string.Join(",", methodInstance.GetAllUsedMethodItems().Select(item => item.Id));
                var currentMethodItems = string.Join(",", methodInstance.GetCurrentMethodItems().Select(item => item.Id));
                // IsAuto is stored as text, not as a boolean: true becomes "是" and false becomes
                // "否", so any reader has to compare against these exact strings.
                var parameters = new[]
                {
                    _dbOperator.ParameterCreator.GetParameter("Guid", methodInstance.InstanceGuid.ToString()),
                    _dbOperator.ParameterCreator.GetParameter("UsedMethodItems", usedMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("CurrentMethodItems", currentMethodItems),
                    _dbOperator.ParameterCreator.GetParameter("IsAuto", methodInstance.IsAuto ? "是" : "否"),
                };
                // The instance guid is passed as the method guid, but MethodInstance's insert has
                // no DefineGuid placeholder, so only the item inserts below use it.
                _dbOperator.ExecuteSQL(sqlMethodInstance, MethodParameters(sqlMethodInstance, layer, methodInstance.InstanceGuid, parameters));

                foreach (var methodItem in methodInstance.GetAllUsedMethodItems())
                {
                    var methodItemQd = (MethodItemQd) methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemQd);
                    // For item rows, the DefineGuid column holds the instance's guid, which ties
                    // each item to its instance.
                    _dbOperator.ExecuteSQL(sqlMethodItem, MethodParameters(sqlMethodItem, layer, methodInstance.InstanceGuid, parameterMethodItems));
                    _dbOperator.ExecuteSQL(UpdateMethodItemQd, parameterMethodItems);

                    foreach (var methodItemDe in methodItemQd.DeItems)
                    {
                        var parameterMethodItemDe = GetDbDataParameters(methodItemDe);
                        // The first parameter from GetDbDataParameters is overwritten with the
                        // owning Qd item's id before the insert and the update, both of which use
                        // this array.
                        parameterMethodItemDe[0].Value = methodItemQd.Id.ToString();
                        _dbOperator.ExecuteSQL(sqlMethodItemDe, MethodParameters(sqlMethodItemDe, layer, methodInstance.InstanceGuid, parameterMethodItemDe));
                        _dbOperator.ExecuteSQL(UpdateMethodItemDe, parameterMethodItemDe);
                    }
                    foreach (var methodItemFeature in methodItemQd.Features.Values)
                    {
                        var parameterMethodItemFeatures = GetDbDataParameters(methodItemFeature, methodItemQd.Id);
                        _dbOperator.ExecuteSQL(sqlMethodItemGeometry, MethodParameters(sqlMethodItemGeometry, layer, methodInstance.InstanceGuid, parameterMethodItemFeatures));
                        _dbOperator.ExecuteSQL(UpdateMethodItemGeometry, parameterMethodItemFeatures);
                    }
                }
            }
        }

        // Qd 切割构件
        private void SaveMethodSwlQd()
        {
            // Cut-component rules have no model/business split: the whole MethodSwl table is
            // emptied, and only the 'SwlBusiness' item rows are deleted.
            string sql;
            // 清除表中所有数据
            sql = @"DELETE FROM MethodSwl";
            _dbOperator.ExecuteSQL(sql);
            // The literal layer 'SwlBusiness' has to match the layer passed to MethodParameters
            // below, or old rows would stay and pile up.
            sql = @"DELETE FROM MethodItem_Qd WHERE Layer='SwlBusiness'";
            var sqlMethodItem = @"INSERT INTO MethodItem_Qd(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,MeasureExpression,MeasureUnit,Alias,Code,Density,DensityType,ThickExpression,
                                OffsetTopExpression,OffsetButtonExpression,OffsetLeftExpression,OffsetRightExpression,ExlcudeVoidVol,
                                ExlcudeVoidArea,ExlcudeVoidGirth,DeClassificationCode,IsCutElement,BuildStrategyGuid,MaterialName)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@MeasureExpression,@MeasureUnit,@Alias,@Code,@Density,@DensityType,@ThickExpression,
                                @OffsetTopExpression,@OffsetButtonExpression,@OffsetLeftExpression,@OffsetRightExpression,@ExlcudeVoidVol,
                                @ExlcudeVoidArea,@ExlcudeVoidGirth,@DeClassificationCode,@IsCutElement,@BuildStrategyGuid,@MaterialName)";
            _dbOperator.ExecuteSQL(sql);
            sql = @"DELETE FROM MethodItem_De WHERE Layer='SwlBusiness'";
            var sqlMethodItemDe = @"INSERT INTO MethodItem_De(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,OffsetExpression,DeMethodType,DeMethodStyle,IsCutElement,MaterialName,
                                ProjectName,CiBie,MingChen,DanJia,DanWei,DeMethodExpression,DeMethodProps,BuildStrategyGuid)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@OffsetExpression,@DeMethodType,@DeMethodStyle,@IsCutElement,@MaterialName,
                                @ProjectName,@CiBie,@MingChen,@DanJia,@DanWei,@DeMethodExpression,@DeMethodProps,@BuildStrategyGuid)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var sqlMethodSwl = @"INSERT INTO MethodSwl(
                            ComponentName,Name,Expression,PropExpression,Conversions,GroupNumber,UsedMethodItems
                        )VALUES(
                            @ComponentName,@Name,@Expression,@PropExpression,@Conversions,@GroupNumber,@CurrentMethodItems)";

            // All cut-component rules are saved together in one pass, with no layer argument.
            var methodSwls = _model.QdMethodManager.GetAllMethodSwl();
            foreach (var methodSwl in methodSwls)
            {
                // Only the current items are saved for a cut component, and that list fills the
                // UsedMethodItems column through the @CurrentMethodItems placeholder.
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
                // The parameters here cover all seven placeholders by name, so MethodParameters
                // isn't needed and no layer or guid is added.
                _dbOperator.ExecuteSQL(sqlMethodSwl, parameters);
                foreach (var methodItem in methodSwl.GetCurrentMethodItems())
                {
                    var methodItemQd = (MethodItemQd)methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemQd);
                    // With a null method guid, the DefineGuid placeholder falls through to null,
                    // so these item rows have no owner guid; they are tied to a cut component only
                    // through its id list.
                    _dbOperator.ExecuteSQL(sqlMethodItem, MethodParameters(sqlMethodItem, "SwlBusiness", null, parameterMethodItems));
                    // As in the other saves, the update has to follow its insert directly so that
                    // last_insert_rowid() points at this row.
                    _dbOperator.ExecuteSQL(UpdateMethodItemQd, parameterMethodItems);

                    foreach (var methodItemDe in methodItemQd.DeItems)
                    {
                        var parameterMethodItemDe = GetDbDataParameters(methodItemDe);
                        // Each De sub-item row takes its owning Qd item's id in the first
                        // parameter, as in the definition and instance saves.
                        parameterMethodItemDe[0].Value = methodItemQd.Id.ToString();
                        _dbOperator.ExecuteSQL(sqlMethodItemDe, MethodParameters(sqlMethodItemDe, "SwlBusiness", null, parameterMethodItemDe));
                        _dbOperator.ExecuteSQL(UpdateMethodItemDe, parameterMethodItemDe);
                    }
                }
            }
        }

        #endregion

        #region De

        // De 模型
        private void SaveDefineMethodDe(bool isModel)
        {
            // Quota definitions share the MethodDefine and MethodItem_De tables with the Qd
            // definitions under layers of their own, so these deletes leave the Qd rows alone.
            var layer = isModel ? GlobalConstant.LAYER_DE_MODEL : GlobalConstant.LAYER_DE_BUSINESS;
            // The De layer is built into both deletes the same way as in the Qd saves.
            var condition = $@" WHERE Layer='{layer}' ";
            var sql = $@"DELETE FROM MethodDefine{condition}";
            var sqlMethodDefine = @"INSERT INTO MethodDefine(
                        Layer,Guid,CategoryGuid,ComponentTypeInt,Name,CustomName,ComponentName,
                        MaterialName,IsDefault,LockTimeStr,LockUser,LastEditTimeStr,LastEditUser,BuildStrategyGuid,
                        Selected,Priority,ExpressionsForCheck,GroupNumber,UsedMethodItems,CurrentMethodItems
                        )VALUES(
                        @Layer,@Guid,@CategoryGuid,@ComponentTypeInt,@Name,@CustomName,@ComponentName,
                        @MaterialName,@IsDefault,@LockTimeStr,@LockUser,@LastEditTimeStr,@LastEditUser,@BuildStrategyGuid,
                        @Selected,@Priority,@ExpressionsForCheck,@GroupNumber,@UsedMethodItems,@CurrentMethodItems)";


            // 清除表中所有数据
            _dbOperator.ExecuteSQL(sql);
            // Only MethodDefine and MethodItem_De are cleared here, because De definitions have no
            // geometry or nested sub-items.
            sql = $@"DELETE FROM MethodItem_De{condition}";
            var sqlMethodItem = @"INSERT INTO MethodItem_De(
                                Layer,Id,Name,CalcRuleGuid,DefineGuid,Priority,Conversions,QuantityExpression,
                                RelationProperty,OffsetExpression,DeMethodType,DeMethodStyle,IsCutElement,MaterialName,
                                ProjectName,CiBie,MingChen,DanJia,DanWei,DeMethodExpression,DeMethodProps,BuildStrategyGuid)
                                VALUES(
                                @Layer,@Id,@Name,@CalcRuleGuid,@DefineGuid,@Priority,@Conversions,@QuantityExpression,
                                @RelationProperty,@OffsetExpression,@DeMethodType,@DeMethodStyle,@IsCutElement,@MaterialName,
                                @ProjectName,@CiBie,@MingChen,@DanJia,@DanWei,@DeMethodExpression,@DeMethodProps,@BuildStrategyGuid)";
            _dbOperator.ExecuteSQL(sql);
            // 数据库写入数据
            var methodDefines = _model.DeMethodManager.GetAllMethodDefine(isModel);
            // Each definition row is written before its items, with ids joined by commas as in the
            // Qd save.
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
                _dbOperator.ExecuteSQL(sqlMethodDefine, MethodParameters(sqlMethodDefine, layer, methodDefine.DefineGuid, parameters));

                foreach (var methodItem in methodDefine.GetAllUsedMethodItems())
                {
                    // Every item of a De definition is expected to be a MethodItemDe; any other
                    // item type throws here after the deletes have already run.
                    var methodItemDe = (MethodItemDe)methodItem;
                    var parameterMethodItems = GetDbDataParameters(methodItemDe);
                    _dbOperator.ExecuteSQL(sqlMethodItem, MethodParameters(sqlMethodItem, layer, methodDefine.DefineGuid, parameterMethodItems));
                    // It uses the De update string, which also sets the friend and conversion
                    // fields that the Qd update lacks.
                    _dbOperator.ExecuteSQL(UpdateMethodItemDe, parameterMethodItems);
                }
            }
        }

        #endregion

        /// <summary>
        /// The parameters of one of the inserts above, one per placeholder: the one given under its name, the row's
        /// layer, the guid of the method the row belongs to, and null for the others (columns of fields the methods
        /// and items here don't have; the items' own fields follow by the updates below).
        /// </summary>
        private IDbDataParameter[] MethodParameters(string sql, string layer, Guid? methodGuid, IDbDataParameter[] given)
        {
            // Every @name in the statement is collected in order of appearance, with repeats
            // removed, and each name is matched by exact, case-sensitive name against the given
            // parameters. For example, MethodDefine's insert has twenty placeholders: Guid,
            // UsedMethodItems and CurrentMethodItems are taken from the given array, Layer is
            // created with the layer value, and the other sixteen are created with null. A given
            // parameter whose name has no placeholder is left out.
            return Regex.Matches(sql, @"@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().Select(name =>
                given.FirstOrDefault(p => p.ParameterName == name) ?? _dbOperator.ParameterCreator.GetParameter(name,
                    name == "Layer" ? layer : name == "DefineGuid" && methodGuid != null ? methodGuid.ToString() : null)).ToArray();
        }

        // The fields of the row just inserted, from GetDbDataParameters.
        private const string UpdateMethodItemQd = "UPDATE MethodItem_Qd SET Id = @ItemId, Name = @ItemName, ShowId = @ItemShowId, " +
            "NumberText = @ItemNumber, IsCs = @IsCs, Expression = @Expression, Unit = @Unit, PropExpression = @PropExpression, " +
            "Value = @Value, CalculateExpression = @CalculateExpression WHERE rowid = last_insert_rowid()";
        /// <summary>
        /// Besides the fields it shares with the Qd update, it also sets IsFromFriend and the three
        /// conversion columns.
        /// </summary>
        private const string UpdateMethodItemDe = "UPDATE MethodItem_De SET Id = @ItemId, Name = @ItemName, ShowId = @ItemShowId, " +
            "NumberText = @ItemNumber, IsCs = @IsCs, Expression = @Expression, Unit = @Unit, PropExpression = @PropExpression, " +
            "Value = @Value, CalculateExpression = @CalculateExpression, IsFromFriend = @IsFromFriend, CodeConversions = @CodeConversions, " +
            "AssignedConversion = @AssignedConversion, TranslatedConversions = @TranslatedConversions WHERE rowid = last_insert_rowid()";
        private const string UpdateMethodItemGeometry = "UPDATE MethodItemGeometry_Qd SET MethodItemId = @ItemId, Id = @FeatId, " +
            "Name = @Feature, Feature = @Feature, Variable = @Variable, MergeCondition = @MergeCondition, FeatureId = @RelateFeatId, " +
            "IsOut = @IsOut WHERE rowid = last_insert_rowid()";

        #endregion

    }
}
