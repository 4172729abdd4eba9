/*
 * Moves project data between the database and the in-memory model. The four structure-setting
 * loaders refill the structure-set manager's lists from their tables. The define and instance
 * methods save and load model, table and group definitions and model instances through the
 * component managers. Each load reads one table through ReadTableData and returns early when
 * nothing came back; each save runs a delete-all statement and then inserts one row per item, so
 * the stored table matches the manager's current contents. Instance loading finds each row's
 * definition through ModelComponentManager, so model definitions must be in that manager before
 * instances are loaded.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using BriraLin.RvtWrapper;
using BriraLin.Framework.Database;
using BriraLin.RAC.Common;

using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    public partial class ProjectDataService : IProjectDataService
    {
        #region ProjectStructureSettings 读取方法

        /// <summary>
        /// 从数据库中加载企业清单项目结构定义
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadStructureSetQtcl()
        {
            // ReadTableData hands back a DataSet, and only its first table is read here and in
            // every other loader below.
            var projectQtclSettingsTable = ReadTableData(TableInfo.TableName_ProjectQtclSetting);
            // A null or empty result leaves the current settings list as it is; the list is
            // cleared only once rows are known to exist.
            if (projectQtclSettingsTable == null || projectQtclSettingsTable.Tables.Count == 0)
                return;

            // Clearing first makes a repeated load replace the list instead of appending to it.
            _model.ProjStructureSetMgr.ProjectQtclSettings.Clear();
            foreach (DataRow dataRow in projectQtclSettingsTable.Tables[0].Rows)
            {
                // LayerIds and ActionTypeIds hold id lists encoded as strings, and the managers
                // turn them back into objects; the action types become the setting's
                // ComponentTypeIds.
                var layers = _model.ProjLayerMgr.ConvertStringToLayers(Convert.ToString(dataRow["LayerIds"]));
                var componentTypes = ComponentGroupManager.ConvertStringToComponentTypes(Convert.ToString(dataRow["ActionTypeIds"]));
                var qtclSetting = new ProjectQtclSetting
                {
                    Layers = layers,
                    ComponentTypeIds = componentTypes,
                    Sjmc = Convert.ToString(dataRow["Sjmc"]),
                    Sjdj = Convert.ToString(dataRow["Sjdj"]),
                    Qtmc = Convert.ToString(dataRow["Qtmc"])
                };

                // One setting is added per row, in the table's row order.
                _model.ProjStructureSetMgr.ProjectQtclSettings.Add(qtclSetting);
            }
        }

        /// <summary>
        /// 从数据库中加载钢筋定额项目结构定义
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadStructureSetKzdj()
        {
            // Same read, clear and refill pattern as the Qtcl loader, with construct type ids and
            // an integer Kzdj added.
            var projectKzdjSettingsTable = ReadTableData(TableInfo.TableName_ProjectKzdjSetting);
            if (projectKzdjSettingsTable == null || projectKzdjSettingsTable.Tables.Count == 0)
                return;

            _model.ProjStructureSetMgr.ProjectKzdjSettings.Clear();
            foreach (DataRow dataRow in projectKzdjSettingsTable.Tables[0].Rows)
            {
                var layers = _model.ProjLayerMgr.ConvertStringToLayers(Convert.ToString(dataRow["LayerIds"]));
                var componentTypes = ComponentGroupManager.ConvertStringToComponentTypes(Convert.ToString(dataRow["ActionTypeIds"]));
                // Kzdj and Jdff settings also carry ConstructTypeIds, which are decoded from their
                // own column in the same way as the component types.
                var constructTypeIds = ComponentGroupManager.ConvertStringToConstructTypeIds(Convert.ToString(dataRow["ConstructTypeIds"]));
                // The Kzdj column goes through Convert.ToInt32, so a DBNull or non-numeric value
                // there throws and ends the load partway, after the list has already been cleared.
                var kzdjSetting = new ProjectKzdjSetting
                {
                    Layers = layers,
                    ComponentTypeIds = componentTypes,
                    ConstructTypeIds = constructTypeIds,
                    Kzdj = Convert.ToInt32(dataRow["Kzdj"])
                };

                _model.ProjStructureSetMgr.ProjectKzdjSettings.Add(kzdjSetting);
            }
        }

        /// <summary>
        /// 从数据库中加载接地分幅项目结构定义
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadStructureSetJdff()
        {
            // Same shape as the Kzdj loader, except that the Jdff value is kept as a string.
            var projectJdffSettingsTable = ReadTableData(TableInfo.TableName_ProjectJdffSetting);
            if (projectJdffSettingsTable == null || projectJdffSettingsTable.Tables.Count == 0)
                return;

            _model.ProjStructureSetMgr.ProjectJdffSettings.Clear();
            foreach (DataRow dataRow in projectJdffSettingsTable.Tables[0].Rows)
            {
                var layers = _model.ProjLayerMgr.ConvertStringToLayers(Convert.ToString(dataRow["LayerIds"]));
                var componentTypes = ComponentGroupManager.ConvertStringToComponentTypes(Convert.ToString(dataRow["ActionTypeIds"]));
                var constructTypeIds = ComponentGroupManager.ConvertStringToConstructTypeIds(Convert.ToString(dataRow["ConstructTypeIds"]));
                var jdffSetting = new ProjectJdffSetting
                {
                    Layers = layers,
                    ComponentTypeIds = componentTypes,
                    ConstructTypeIds = constructTypeIds,
                    Jdff = Convert.ToString(dataRow["Jdff"])
                };

                // Rows are added in table order, one setting per row.
                _model.ProjStructureSetMgr.ProjectJdffSettings.Add(jdffSetting);
            }
        }

        /// <summary>
        /// 从数据库中加载结构类型项目结构定义
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadStructureSetJglx()
        {
            // Jglx rows store a construct type by name and are turned into type ids during the
            // load.
            var projectJglxSettingsTable = ReadTableData(TableInfo.TableName_ProjectJglxSetting);
            if (projectJglxSettingsTable == null || projectJglxSettingsTable.Tables.Count == 0)
                return;

            _model.ProjStructureSetMgr.ProjectJglxSettings.Clear();
            foreach (DataRow dataRow in projectJglxSettingsTable.Tables[0].Rows)
            {
                // The Wrapper column holds the construct type's name, which GetConstructType
                // resolves to a type object.
                var name = Convert.ToString(dataRow["Wrapper"]);
                var constructType = ComponentGroupManager.GetConstructType(name);
                // Rows whose name does not resolve are skipped without notice, so the list can end
                // up with fewer entries than the table has rows.
                if (constructType == null)
                    continue;

                // Only the resolved TypeId and the Code are kept; the name itself is not stored on
                // the setting.
                var jglxSetting = new ProjectJglxSetting
                {
                    ConstructTypeId = constructType.TypeId,
                    Code = Convert.ToString(dataRow["Code"])
                };

                _model.ProjStructureSetMgr.ProjectJglxSettings.Add(jglxSetting);
            }
        }
        #endregion

        #region ProjectComponentManager 读取方法

        /// <summary>
        /// Writes every model definition as one row after wiping the table, so any definition that
        /// has been removed from the manager is also removed from the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProjectModelDefine()
        {
            //以覆盖的方式保存
            _dbOperator.ExecuteSQL(SqlInfo.DeleteAllModelDefine, null);

            foreach (var modelComponentDefine in _model.ModelComponentManager.GetAllComponentDefines())
            {
                // Guids are written with ToString and enums as their integer value in text; for
                // example, a Mode whose value is 2 is stored as "2". The loader reads these back
                // with new Guid and Convert.ToInt32.
                IDbDataParameter[] paramArray = 
                {
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_RevitId, modelComponentDefine.Id.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_LinkInstanceId, modelComponentDefine.LinkInstanceId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_TypeId, ((int) modelComponentDefine.TypeId).ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_RvtId, modelComponentDefine.RvtId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_LayerId, modelComponentDefine.LayerId.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_Mode, ((int) modelComponentDefine.Mode).ToString()),
                };
                _dbOperator.ExecuteSQL(SqlInfo.InsertModelDefine, paramArray);
            }
        }

        /// <summary>
        /// Rebuilds ModelDefine objects from the stored rows and registers each one with
        /// ModelComponentManager, so later instance loading can find them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProjectModelDefine()
        {
            var projectModelDefineTable = ReadTableData(TableInfo.TableName_ModelDefine);
            if (projectModelDefineTable == null || projectModelDefineTable.Tables.Count == 0)
                return;

            foreach (DataRow dataRow in projectModelDefineTable.Tables[0].Rows)
            {
                var rvtId = Convert.ToString(dataRow[FieldName_Modal_RvtId]);
                // new Guid throws a FormatException on an empty or badly formed string, so a row
                // with a blank LayerId stops the load.
                var layerId = new Guid(Convert.ToString(dataRow[FieldName_Modal_LayerId]));
                var typeId = (ComponentType)Convert.ToInt32(dataRow[FieldName_Modal_TypeId]);
                // The integer casts do not check the values, so a number with no matching enum
                // member still becomes a ComponentType or ComponentCreateMode value.
                var mode = (ComponentCreateMode)Convert.ToInt32(dataRow[FieldName_Modal_Mode]);
                var modelDefine = new ModelDefine(rvtId, layerId, typeId)
                {
                    LinkInstanceId = Convert.ToString(dataRow[FieldName_Component_LinkInstanceId]),
                    Id = new Guid(Convert.ToString(dataRow[FieldName_Component_Id])),
                    Mode = mode
                };
                // No check for duplicate ids happens here; what AddComponentDefine does with a
                // repeated id is up to the manager.
                _model.ModelComponentManager.AddComponentDefine(modelDefine);
            }
        }

        /// <summary>
        /// 将表定义信息保存至数据库（覆盖式保存）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProjectTableDefine()
        {
            //以覆盖的方式保存
            _dbOperator.ExecuteSQL(SqlInfo.DeleteAllTableDefine, null);

            // Table definitions need only three fields: id, component type and layer.
            foreach (var tableComponentDefine in _model.TableComponentManager.GetAllComponentDefines())
            {
                IDbDataParameter[] paramArray = 
                {
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Table_Id, tableComponentDefine.Id.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Table_TypeId, ((int) tableComponentDefine.TypeId).ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Table_LayerId, tableComponentDefine.LayerId.ToString())
                };
                // One insert is run per definition, after the delete-all above.
                _dbOperator.ExecuteSQL(SqlInfo.InsertTableDefine, paramArray);
            }
        }

        /// <summary>
        /// Mirrors SaveProjectTableDefine by parsing the same three columns back into Guid and
        /// ComponentType values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProjectTableDefine()
        {
            var projectTableDefineTable = ReadTableData(TableInfo.TableName_TableDefine);
            if (projectTableDefineTable == null || projectTableDefineTable.Tables.Count == 0)
                return;

            foreach (DataRow dataRow in projectTableDefineTable.Tables[0].Rows)
            {
                // TypeId comes back from the integer text that the save wrote; for example, "5"
                // becomes (ComponentType)5.
                var tableDefine = new TableDefine
                {
                    Id = new Guid(Convert.ToString(dataRow[FieldName_Table_Id])),
                    TypeId = (ComponentType)Convert.ToInt32(dataRow[FieldName_Table_TypeId]),
                    LayerId = new Guid(Convert.ToString(dataRow[FieldName_Table_LayerId])),
                };
                _model.TableComponentManager.AddComponentDefine(tableDefine);
            }
        }

        /// <summary>
        /// Group definitions are saved by overwriting, like the other defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProjectGroupDefine()
        {
            _dbOperator.ExecuteSQL(SqlInfo.DeleteAllGroupDefine, null);
            foreach (var groupDefine in _model.ModelComponentManager.GetAllGroupDefine())
            {
                // Member Guids are joined with commas; for example, two members become "g1,g2",
                // and an empty list becomes an empty string. The default Guid format contains no
                // commas, so the loader's split gives back the same ids.
                string members = string.Join(",", groupDefine.Members);
                IDbDataParameter[] paramArray = 
                {
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Group_Id, groupDefine.Id.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Group_RvtId, groupDefine.RvtId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Group_LinkInstanceId, groupDefine.LinkInstanceId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Group_Member, members)
                };
                // One insert is run per group, after all existing group rows have been deleted.
                _dbOperator.ExecuteSQL(SqlInfo.InsertGroupDefine, paramArray);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProjectGroupDefine()
        {
            // Each group row becomes a GroupDefine whose Members list is rebuilt from the
            // comma-joined column.
            var projectGroupDefineTable = ReadTableData(TableInfo.TableName_GroupDefine);
            if (projectGroupDefineTable == null || projectGroupDefineTable.Tables.Count == 0)
                return;

            foreach (DataRow dataRow in projectGroupDefineTable.Tables[0].Rows)
            {
                // Splitting with empty pieces dropped means an empty Member column gives an empty
                // list, and a stray leading or trailing comma is ignored.
                var groupDefine = new GroupDefine
                {
                    Id = new Guid(Convert.ToString(dataRow[FieldName_Group_Id])),
                    RvtId = Convert.ToString(dataRow[FieldName_Group_RvtId]),
                    LinkInstanceId = Convert.ToString(dataRow[FieldName_Group_LinkInstanceId]),
                    Members = Convert.ToString(dataRow[FieldName_Group_Member]).Split(',').Where(guidStr => !string.IsNullOrEmpty(guidStr)).Select(guidStr => new Guid(guidStr)).ToList()
                };
                _model.ModelComponentManager.AddGroupDefine(groupDefine);
            }
        }

        /// <summary>
        /// Instances are saved by deleting all rows and inserting each instance from
        /// ModelComponentManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProjectModelInstance()
        {
            //以覆盖的方式保存
            _dbOperator.ExecuteSQL(SqlInfo.DeleteAllModelInstance, null);

            foreach (var modelInstance in _model.ModelComponentManager.GetAllComponentInstances())
            {
                // ChildrenIds uses the same comma-joined format as group members, and the loader
                // splits it the same way.
                string childIds = string.Join(",", modelInstance.ChildrenIds);
                // When ComponentTime is null, the creator id is stored as an empty string instead
                // of calling Id on null.
                string creatorId = modelInstance.ComponentTime == null ? String.Empty : modelInstance.ComponentTime.Id.ToString();
                IDbDataParameter[] paramArray = 
                {
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Component_Id, modelInstance.Id.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Component_LinkInstanceId, modelInstance.LinkInstanceId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Instance_ModelDefineId,modelInstance.ComponentDef.Id.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Instance_CreatorId,creatorId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_RvtId, modelInstance.RvtId),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Component_ParentId, modelInstance.ParentId.ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Instance_ChildrenId, childIds),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Modal_Mode, ((int) modelInstance.Mode).ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Instance_ComponentStatus, ((int)modelInstance.ComponentStatus).ToString()),
                    _dbOperator.ParameterCreator.GetParameter(FieldName_Instance_HashValue, modelInstance.HashValue.ToString())
                };
                // One insert is run per instance.
                _dbOperator.ExecuteSQL(SqlInfo.InsertModelInstance, paramArray);
            }
        }

        /// <summary>
        /// Loads the stored instances, leaves out those whose element can no longer be found, and
        /// then removes references to the ones left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProjectModelInstance()
        {
            var modelInstanceTable = ReadTableData(TableInfo.TableName_ModelInstance);
            if (modelInstanceTable == null || modelInstanceTable.Tables.Count == 0)
                return;

            // The column checks use this table's schema once, before any rows are read.
            var dataTable = modelInstanceTable.Tables[0];
            // Older project databases may lack these columns. Each missing column falls back to a
            // default when the row is read: Normal status and a hash of 0.
            bool compontentStatusExisted = dataTable.Columns.Contains(FieldName_Instance_ComponentStatus);
            bool hashValueExisted = dataTable.Columns.Contains(FieldName_Instance_HashValue);

            // _invalidInstanceGuids is a field, so it keeps the ids dropped by the most recent
            // load after this method returns. Clearing it here stops ids from an earlier load from
            // mixing in.
            _invalidInstanceGuids.Clear();
            foreach (DataRow dataRow in modelInstanceTable.Tables[0].Rows)
            {
                // This lookup depends on the model definitions already being in the manager. A row
                // whose definition is not found continues with a null modelDefine.
                var modelDefineId = new Guid(Convert.ToString(dataRow[FieldName_Instance_ModelDefineId]));
                ModelDefine modelDefine = _model.ModelComponentManager.GetComponentDefine(modelDefineId);

                //如果schema中不存在该构件（模型组件），则从工作模型的实例中删除该实例
                var rvtId = Convert.ToString(dataRow[FieldName_Modal_RvtId]);
                // The instance id is parsed before the element check because dropped rows are
                // tracked by this id.
                var instanceId = new Guid(Convert.ToString(dataRow[FieldName_Component_Id]));
                var linkInstanceId = Convert.ToString(dataRow[FieldName_Component_LinkInstanceId]);
                // An empty link instance id means the element is looked up in the main document;
                // otherwise it is looked up in the linked model that GetRevitModelByLinkInstanceId
                // returns.
                if (string.IsNullOrEmpty(linkInstanceId))
                {
                    // An instance is dropped only when its element is missing and its definition was
                    // found. Rows with no matching definition are always kept, even with no element
                    // behind them.
                    if (_model.ModelDoc.GetElement(rvtId) == null && modelDefine!=null)
                    {
                        //schema中没有的元素
                        _invalidInstanceGuids.Add(instanceId);
                        continue;
                    }
                }
                else
                {
                    // The linked model is used straight away, without a null check on the result.
                    var linkModel = _model.GetRevitModelByLinkInstanceId(linkInstanceId);
                    if (linkModel.ModelDoc.GetElement(rvtId) == null && modelDefine != null)
                    {
                        //schema中没有的元素
                        _invalidInstanceGuids.Add(instanceId);
                        continue;
                    }
                }

                // Rows that reach this point include those with no matching definition, so
                // modelDefine may be null here.
                var modelInstance = new ModelInstance(rvtId, modelDefine)
                {
                    Id = instanceId,
                    LinkInstanceId = linkInstanceId,
                    ParentId = new Guid(Convert.ToString(dataRow[FieldName_Component_ParentId])),
                    ChildrenIds = Convert.ToString(dataRow[FieldName_Instance_ChildrenId]).Split(',').Where(guidString => !string.IsNullOrEmpty(guidString)).Select(guidString => new Guid(guidString)).ToList(),
                    Mode = (ComponentCreateMode)Convert.ToInt32(dataRow[FieldName_Modal_Mode]),
                    ComponentStatus = compontentStatusExisted ? (ComponentStatus)Convert.ToInt32(dataRow[FieldName_Instance_ComponentStatus]) : ComponentStatus.Normal,
                    HashValue = hashValueExisted ? Convert.ToUInt32(dataRow[FieldName_Instance_HashValue]) : 0
                };

                // Instances are registered as they are read, so the cleanup below can see every
                // kept instance.
                _model.ModelComponentManager.AddComponentInstance(modelInstance);
            }

            //将所有依赖无效实例的实例关系去除
            foreach (var invalidGuid in _invalidInstanceGuids)
            {
                // Cleanup waits until all rows are added because any kept instance, read before or
                // after the dropped one, may refer to it. For example, if A has children [B, C]
                // and C was dropped, A ends with [B]; if D had ParentId C, it is reset to
                // Guid.Empty. The work grows with the number of dropped ids times the number of
                // instances.
                foreach (var modelInstanceTemp in _model.ModelComponentManager.GetAllComponentInstances())
                {
                    // List.Remove takes out only the first matching entry, so a child id listed
                    // twice would still appear once.
                    modelInstanceTemp.ChildrenIds.Remove(invalidGuid);
                    if (modelInstanceTemp.ParentId == invalidGuid)
                    {
                        // Guid.Empty is what a cleared parent reference holds after this cleanup.
                        modelInstanceTemp.ParentId = Guid.Empty;
                    }
                }
            }
        }
        #endregion
    }
}
