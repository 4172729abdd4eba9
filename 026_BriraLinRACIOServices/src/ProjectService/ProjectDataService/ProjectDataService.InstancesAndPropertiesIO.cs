/*
 * Copies the project's component data between the in-memory model (_model) and the project
 * database (_dbOperator). The data covers table instances, groups, intersection sets, profession
 * properties, property-display flags and time-manager settings. Each Save method first runs a
 * clean statement and then inserts one parameterised row per item. Each Load method reads a
 * DataSet through ReadTableData, returns early when it gets nothing, and rebuilds objects row by
 * row into the model's managers. Save and Load pairs share column names and text encodings, such
 * as comma-joined group members and semicolon-joined intersection ids. Loads resolve stored ids
 * against definitions, times and instances the managers already hold, so those need to be loaded
 * first.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.TimeManager;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    // <summary>
    // 负责BIM文件的存取
    // </summary>	
    /// <exclude />
    public partial class ProjectDataService : IProjectDataService
    {

        #region PRIVATE IMPLEMENTATION

        /// <summary>
        /// Rewrites the table-instance store from the current model: one clean, then one insert per
        /// instance, with four parameters holding the instance id, definition id, time id and
        /// count.
        /// </summary>
        private void SaveProjectTableInstance()
        {
            // Clearing first makes the table mirror the model exactly; without it, rows from an
            // earlier save would stay and be loaded again as duplicates.
            string sqlCleanTable = DBScriptContainer.GetTableInstanceScript(DBScriptContainer.SqlTableInstanceType.eClean);
            _dbOperator.ExecuteSQL(sqlCleanTable, null);

            //再写入数据
            string timeString;
            IDbDataParameter idPara;

            foreach (TableInstance table in _model.TableComponentManager.GetAllComponentInstances())
            {
                // An instance without a ComponentTime is written with an empty DBTMID;
                // LoadProjectTableInstance treats an empty value as "no time", so a null time
                // survives the round trip.
                timeString = table.ComponentTime != null ? table.ComponentTime.Id.ToString() : string.Empty;

                idPara = _dbOperator.ParameterCreator.GetParameter("DBCompInsID", table.Id.ToString());
                IDbDataParameter defIdPara = _dbOperator.ParameterCreator.GetParameter("DBCompDefID", table.ComponentDef.Id.ToString());
                IDbDataParameter timeIdPara = _dbOperator.ParameterCreator.GetParameter("DBTMID", timeString);
                // Count is stored as text, for example "3", and is read back with Convert.ToInt32.
                IDbDataParameter TMCountPara = _dbOperator.ParameterCreator.GetParameter("TMCount", table.Count.ToString());

                IDbDataParameter[] parameters = new IDbDataParameter[4] { idPara, defIdPara, timeIdPara, TMCountPara };

                string sql = DBScriptContainer.GetTableInstanceScript(DBScriptContainer.SqlTableInstanceType.eInsert);
                _dbOperator.ExecuteSQL(sql, parameters);
            }
        }

        /// <summary>
        /// Rebuilds TableInstance objects from the rows written by SaveProjectTableInstance and
        /// adds each one to TableComponentManager.
        /// </summary>
        private void LoadProjectTableInstance()
        {
            DataSet dataSet = ReadTableData(DBScriptContainer.GetTableInstanceScript(DBScriptContainer.SqlTableInstanceType.eSelect));

            // With no result set the manager is left unchanged rather than cleared.
            if ((dataSet == null) || dataSet.Tables.Count == 0)
            {
                return;
            }

            #region 读取数量统计实例
            foreach (DataRow tableRow in dataSet.Tables[0].Rows)
            {
                // new Guid throws FormatException on an empty or malformed id, so one bad row
                // stops the whole load.
                Guid tableDefId = new Guid(Convert.ToString(tableRow["DBCompDefID"]));
                // The definition is taken from what the manager already holds, so table
                // definitions must be loaded before this runs.
                TableDefine tableDefine = _model.TableComponentManager.GetComponentDefine(tableDefId);

                TableInstance tableInstance = new TableInstance(tableDefine);
                tableInstance.Id = new Guid(Convert.ToString(tableRow["DBCompInsID"]));

                tableInstance.Count = Convert.ToInt32(tableRow["TMCount"]);

                // Convert.ToString turns a DBNull into an empty string, so both NULL and "" mean
                // the instance has no time.
                var timeValue = Convert.ToString(tableRow["DBTMID"]);
                if (!string.IsNullOrEmpty(timeValue))
                {
                    var timeId = new Guid(timeValue);

                    // The time id is resolved through ComponentTimeManager, so component times
                    // need to be loaded before table instances.
                    ComponentTime time = _model.ComponentTimeManager.GetComponentTime(timeId);

                    tableInstance.ComponentTime = time;
                }

                _model.TableComponentManager.AddComponentInstance(tableInstance);
            }
            #endregion
        }

        /// <summary>
        /// Rewrites the group store: clears it, then inserts one row per group with its id, Revit
        /// element id, definition id and joined member list.
        /// </summary>
        private void SaveProjectGroupComponent()
        {

            string sqlCleanGroup = DBScriptContainer.GetTableGroupScript(DBScriptContainer.SqlGroupType.eClean);
            _dbOperator.ExecuteSQL(sqlCleanGroup, null);


            string membersString;
            IDbDataParameter[] parameters;

            foreach (GroupInstance group in _model.ModelComponentManager.GetAllGroupInstance())
            {
                // Members are joined with commas, so members g1 and g2 give "g1,g2" and an empty
                // member list gives "".
                membersString = string.Join(",", group.Members);

                parameters = new IDbDataParameter[4]
                            {_dbOperator.ParameterCreator.GetParameter("DBCompInsID", group.Id.ToString()),
                             _dbOperator.ParameterCreator.GetParameter("RvtElementID", group.RvtId),
                             _dbOperator.ParameterCreator.GetParameter("DBCompDefID", group.GroupDefine.Id.ToString()),
                             _dbOperator.ParameterCreator.GetParameter("Members", membersString)};

                string sqlInsert = DBScriptContainer.GetTableGroupScript(DBScriptContainer.SqlGroupType.eInsert);

                _dbOperator.ExecuteSQL(sqlInsert, parameters);
            }
        }

        /// <summary>
        /// Rebuilds GroupInstance objects from the group rows and registers each with
        /// ModelComponentManager, after looking up its GroupDefine by id.
        /// </summary>
        private void LoadProjectGroupComponent()
        {
            DataSet dataSet = ReadTableData(DBScriptContainer.GetTableGroupScript(DBScriptContainer.SqlGroupType.eSelect));

            if ((dataSet == null) || dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                Guid groupDefId = new Guid(Convert.ToString(row["DBCompDefID"]));
                GroupDefine groupDefine = _model.ModelComponentManager.GetGroupDefine(groupDefId);

                GroupInstance group = new GroupInstance(groupDefine);
                group.Id = new Guid(Convert.ToString(row["DBCompInsID"]));
                group.RvtId = Convert.ToString(row["RvtElementID"]);
                // Empty pieces are dropped before parsing, so "" yields an empty member list
                // instead of a Guid FormatException; "g1,,g2" yields two members.
                group.Members = Convert.ToString(row["Members"])
                    .Split(new char[] { ',' })
                    .Where(x => !string.IsNullOrEmpty(x))
                    .Select(x => new Guid(x))
                    .ToList();

                _model.ModelComponentManager.AddGroupInstance(group);
            }
        }

        /// <summary>
        /// Rewrites the intersection store: one row per IntersectComponents, holding its Guid and
        /// the ids of its member components joined by semicolons.
        /// </summary>
        private void SaveIntersectComponents()
        {
            string sqlClean = DBScriptContainer.GetIntersectInstanceScript(DBScriptContainer.SqlIntersectType.eClean);
            _dbOperator.ExecuteSQL(sqlClean, null);

            string interID;
            List<string> idsList;
            string interIDs;
            IDbDataParameter[] parameters;

            foreach (IntersectComponents inter in _model.IntersectComponentManager.GetAllIntersectComponents())
            {
                interID = inter.Guid.ToString();
                // Each member component contributes its Id as text, in the order
                // GetAllIntersectComponents returns them.
                idsList = inter.GetAllIntersectComponents().Select(x => x.Id.ToString()).ToList(); //转成字符串

                // Three members a, b and c are stored as "a;b;c"; a set with no members is stored
                // as "".
                interIDs = string.Join(";", idsList);

                parameters = new IDbDataParameter[2]
                            {_dbOperator.ParameterCreator.GetParameter("InterID", interID),
                             _dbOperator.ParameterCreator.GetParameter("InterCompIDs", interIDs)};

                string sqlInsert = DBScriptContainer.GetIntersectInstanceScript(DBScriptContainer.SqlIntersectType.eInsert);

                _dbOperator.ExecuteSQL(sqlInsert, parameters);
            }
        }

        /// <summary>
        /// Rebuilds intersection sets from the stored id strings, resolving each id to a
        /// ModelInstance already held by ModelComponentManager.
        /// </summary>
        private void LoadIntersectComponents()
        {
            DataSet dataSet = ReadTableData(DBScriptContainer.GetIntersectInstanceScript(DBScriptContainer.SqlIntersectType.eSelect));

            if ((dataSet == null) || dataSet.Tables.Count == 0)
            {
                return;
            }


            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                string interIDsString = Convert.ToString(row["InterCompIDs"]);
                List<ModelInstance> list = new List<ModelInstance>();

                //解析字符串
                foreach (string id in interIDsString.Split(';'))
                {
                    // Skipping empty pieces lets a stored "" produce an empty list instead of
                    // throwing on new Guid("").
                    if (!string.IsNullOrEmpty(id))
                    {
                        Guid guid = new Guid(id);
                        ModelInstance model = _model.ModelComponentManager.GetComponentInstance(guid);

                        // Ids with no matching model instance are left out quietly, so a set can
                        // come back smaller than it was saved, or even empty.
                        if (model != null)
                            list.Add(model);
                    }
                }

                Guid intersectId = new Guid(Convert.ToString(row["InterID"]));

                // The set keeps its saved Guid from InterID, so other data that refers to it by id
                // still matches after loading.
                IntersectComponents inter = new IntersectComponents(intersectId, list);  //交集id
                _model.IntersectComponentManager.AddIntersectComponents(inter);
            }
        }

        /// <summary>
        /// 保存构件属性列表
        /// </summary>
        private void SaveComponentProperties()
        {
            // Saves definition properties and then instance properties, each for the model set
            // (true) and the non-model set (false); every call writes its own table.
            SaveDefineProperty(true);   //调用公共函数写入model def prop
            SaveDefineProperty(false); //写入 nondef prop

            SaveInstanceProfessionProperty(true); //调用公共函数写入model ins prop
            SaveInstanceProfessionProperty(false); //写入nondef model ins prop
        }

        /// <summary>
        /// 保存构件定义专业属性
        /// </summary>
        private void SaveDefineProperty(bool isModel)
        {
            // The flag chooses both the target table and the CompType value used in the clean
            // statement's SETDEFPROP filter.
            string defType = isModel ? "MODELDEF" : "NONMODELDEF";

            //先删除旧数据，后插入新数据
            string sqlClean = "DELETE FROM " + defType + " WHERE DBCompDefID IN (SELECT DISTINCT DBCompDefID " + 
                "FROM SETDEFPROP WHERE CompType = " + "'" + defType + "')";

            string insertSQL = "INSERT INTO " +
                              defType +
                              " (DBCompDefID, CODE, VALUE, TEXT, ISVALUEFROMTEXT) " +
                              "VALUES (@DBCompDefID, @CODE, @VALUE, @TEXT, @ISVALUEFROMTEXT)";

            // The delete removes only rows whose DBCompDefID appears in SETDEFPROP with this
            // CompType; other rows stay. Every property of every map is then inserted again as one
            // row.
            _dbOperator.ExecuteSQL(sqlClean, null);

            // The maps for the chosen set come from ComponentPropertyMgr; each map yields its
            // owner's Guid and its ProfessionProperty list.
            ICollection<DefinePropertyMap> definePropMaps = _model.ComponentPropertyMgr.GetDefinePropertyMaps(isModel);

            foreach (DefinePropertyMap propMap in definePropMaps)
            {
                foreach (ProfessionProperty prop in propMap.GetProfessionProperties())
                {
                    // Every property row repeats the owning map's Guid, so a definition with five
                    // properties produces five rows sharing one DBCompDefID.
                    IDbDataParameter[] parms = new IDbDataParameter[5]{
                        _dbOperator.ParameterCreator.GetParameter("DBCompDefID", propMap.GetGuid().ToString()),
                        _dbOperator.ParameterCreator.GetParameter("CODE", prop.Code),
                        _dbOperator.ParameterCreator.GetParameter("VALUE", prop.Value),
                        _dbOperator.ParameterCreator.GetParameter("TEXT", prop.Text),
                        _dbOperator.ParameterCreator.GetParameter("ISVALUEFROMTEXT", prop.IsValueFromText)
                      };

                    _dbOperator.ExecuteSQL(insertSQL, parms);
                }
            }
        }

        /// <summary>
        /// 保存构件实例专业属性
        /// </summary>
        private void SaveInstanceProfessionProperty(bool isModel)
        {
            // Same table-and-filter choice as SaveDefineProperty, but for instance tables,
            // filtered through SETINSPROP.
            string insType = isModel ? "MODELINS" : "NONMODELINS";

            //先删除旧数据，后插入新数据
            string sqlClean = "DELETE FROM " + insType + " WHERE DBCompInsID IN (SELECT DISTINCT DBCompInsID " +
                "FROM SETINSPROP WHERE CompType = " + "'" + insType + "')";

            string insertSQL = "INSERT INTO " +
                                insType +
                                " (DBCompInsID, CODE, VALUE, TEXT, ISVALUEFROMTEXT) " +
                                "VALUES (@DBCompInsID, @CODE, @VALUE, @TEXT, @ISVALUEFROMTEXT)";

            // Only instance ids found in SETINSPROP under this CompType are deleted before the
            // current properties are inserted again.
            _dbOperator.ExecuteSQL(sqlClean, null);

            ICollection<InstancePropertyMap> instancePropMaps = _model.ComponentPropertyMgr.GetInstancePropertyMaps(isModel);

            foreach (InstancePropertyMap propMap in instancePropMaps)
            {
                foreach (ProfessionProperty prop in propMap.GetProfessionProperties())
                {
                    // Each property becomes one row keyed by the instance map's Guid plus the
                    // property's CODE.
                    IDbDataParameter[] parms = new IDbDataParameter[5]{
                        _dbOperator.ParameterCreator.GetParameter("DBCompInsID", propMap.GetGuid().ToString()),
                        _dbOperator.ParameterCreator.GetParameter("CODE", prop.Code),
                        _dbOperator.ParameterCreator.GetParameter("VALUE", prop.Value),
                        _dbOperator.ParameterCreator.GetParameter("TEXT", prop.Text),
                        _dbOperator.ParameterCreator.GetParameter("ISVALUEFROMTEXT", prop.IsValueFromText)
                      };

                    _dbOperator.ExecuteSQL(insertSQL, parms);
                }
            }
        }

        //读取构件属性
        private void LoadComponentProperties()
        {
            //读取Model和非Model的构件属性
            LoadDefineProperty(true); //Model的定义属性
            LoadDefineProperty(false); //nondef model的定义属性

            // Instance properties are read after definition properties, in the same order
            // SaveComponentProperties writes them.
            LoadInstanceProfessionProperty(true); //model的实例属性
            LoadInstanceProfessionProperty(false);//nondef的实例属性
        }

        /// <summary>
        /// 读取构件定义的专业属性
        /// </summary>
        /// <param name="isModel"></param>
        private void LoadDefineProperty(bool isModel)
        {
            string defType = isModel ? "MODELDEF" : "NONMODELDEF";//分别获得两类数据

            // Reads the whole chosen table with no filter, unlike the filtered delete in
            // SaveDefineProperty.
            string sqlSelect = "SELECT * FROM " + defType; //查询出所有构件的定义属性

            DataSet dataSet = ReadTableData(sqlSelect);
            if (dataSet == null || dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                Guid defId = new Guid(Convert.ToString(row["DBCompDefID"]));
                ProfessionProperty pro = new ProfessionProperty(Convert.ToString(row["CODE"]))
                {
                    Value = Convert.ToDouble(row["VALUE"]), //转换其data类型
                    Text = Convert.ToString(row["TEXT"]),
                    IsValueFromText = Convert.ToBoolean(row["ISVALUEFROMTEXT"])
                };

                // Rows are applied one at a time, so a definition with several stored codes
                // receives several ModifyDefineProperty calls.
                _model.ComponentPropertyMgr.ModifyDefineProperty(defId, pro, isModel);
            }
        }

        /// <summary>
        /// 读取构件实例的专业属性
        /// </summary>
        /// <param name="isModel"></param>
        private void LoadInstanceProfessionProperty(bool isModel)
        {
            string insType = isModel ? "MODELINS" : "NONMODELINS";//分别获得两类数据

            // Reads every row of MODELINS or NONMODELINS; each row is one property of one
            // instance.
            string sqlSelect = "SELECT * FROM " + insType; //查询出所有构件的实例属性

            DataSet dataSet = ReadTableData(sqlSelect);
            if (dataSet == null || dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                Guid insId = new Guid(Convert.ToString(row["DBCompInsID"]));
                ProfessionProperty pro = new ProfessionProperty(Convert.ToString(row["CODE"]))
                {
                    Value = Convert.ToDouble(row["VALUE"]), //转换其data类型
                    Text = Convert.ToString(row["TEXT"]),
                    IsValueFromText = Convert.ToBoolean(row["ISVALUEFROMTEXT"])
                };

                // Each row is passed to ComponentPropertyMgr keyed by the instance Guid, with the
                // flag telling it which set the property belongs to.
                _model.ComponentPropertyMgr.ModifyInstanceProperty(insId, pro, isModel);
            }
        }

        /// <summary>
        /// Saves the display flags: clears the table and writes one CODE/Show row per entry that
        /// PropertyShowManager reports as modified.
        /// </summary>
        private void SavePropertyShowItems()
        {
            string sqlClean = DBScriptContainer.GetPropertyShowScript(DBScriptContainer.SqlPropertyShowType.eClean);
            _dbOperator.ExecuteSQL(sqlClean, null);

            IDbDataParameter[] parameters;
            // Only modified entries are written, so a code missing from the table keeps whatever
            // value PropertyShowManager has when the project loads.
            foreach (KeyValuePair<int, bool> item in _model.PropertyShowManager.GetAllModifiedPropertyShow())
            {
                parameters = new IDbDataParameter[2]
                            {
                                _dbOperator.ParameterCreator.GetParameter("CODE", item.Key),
                                _dbOperator.ParameterCreator.GetParameter("Show", item.Value ? 1 : 0),
                            };

                string sqlInsert = DBScriptContainer.GetPropertyShowScript(DBScriptContainer.SqlPropertyShowType.eInsert);

                _dbOperator.ExecuteSQL(sqlInsert, parameters);
            }
        }

        /// <summary>
        /// Applies each stored CODE/Show pair back through ModifyPropertyShowValue; codes without a
        /// row are not touched.
        /// </summary>
        private void LoadPropertyShowItems()
        {
            DataSet dataSet = ReadTableData(DBScriptContainer.GetPropertyShowScript(DBScriptContainer.SqlPropertyShowType.eSelect));

            if ((dataSet == null) || dataSet.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                int code = Convert.ToInt32(row["CODE"]);
                // Convert.ToBoolean maps the stored 1 or 0 back to true or false.
                bool isShow = Convert.ToBoolean(row["Show"]);
                _model.PropertyShowManager.ModifyPropertyShowValue(code, isShow);
            }
        }

        /// <summary>
        /// Saves time-manager state: clears both of its tables, then writes one row per selected
        /// column and exactly one simulation-settings row.
        /// </summary>
        private void SaveTimeManager()
        {
            string sqlClean = DBScriptContainer.GetTimeManagerScript(DBScriptContainer.SqlTimeManagerType.eClean);
            _dbOperator.ExecuteSQL(sqlClean, null);

            sqlClean = DBScriptContainer.GetTimeManagerSimulateSettingsScript(DBScriptContainer.SqlTimeManagerSimulateSettingsType.eClean);
            _dbOperator.ExecuteSQL(sqlClean, null);      

            IList<SelectedColumnData> columns = _model.TimeManagerManager.SelectedColumns;
            string insertSql;
            IDbDataParameter idIsChecked;
            IDbDataParameter idColumnName;
            // Columns are inserted in the order of SelectedColumns, each as an
            // IsChecked/ColumnName pair.
            foreach (SelectedColumnData column in columns)
            {
                idIsChecked = _dbOperator.ParameterCreator.GetParameter("IsChecked", column.IsChecked);
                idColumnName = _dbOperator.ParameterCreator.GetParameter("ColumnName", column.ColumnName);
                insertSql = DBScriptContainer.GetTimeManagerScript(DBScriptContainer.SqlTimeManagerType.eInsert);
                _dbOperator.ExecuteSQL(insertSql, new IDbDataParameter[] { idIsChecked, idColumnName });
            }

            // SimulateSettingResult is read without a null check, so it must be set before saving.
            SimulateSettingResultData result = _model.TimeManagerManager.SimulateSettingResult;
            // StartTime, EndTime, TimeSpan and AnimationFrame are stored as text through
            // Convert.ToString; UnitTimeType, IsPlanTime and IsUserSaved are passed as their own
            // values.
            IDbDataParameter idStartTime = _dbOperator.ParameterCreator.GetParameter("StartTime", Convert.ToString(result.StartTime));
            IDbDataParameter idEndTime = _dbOperator.ParameterCreator.GetParameter("EndTime", Convert.ToString(result.EndTime));
            IDbDataParameter idUnitTimeType = _dbOperator.ParameterCreator.GetParameter("UnitTimeType", result.UnitTimeType);
            IDbDataParameter idTimeSpan = _dbOperator.ParameterCreator.GetParameter("TimeSpan", Convert.ToString(result.TimeSpan));
            IDbDataParameter idAnimationFrame = _dbOperator.ParameterCreator.GetParameter("AnimationFrame", Convert.ToString(result.AnimationFrame));
            IDbDataParameter idIsPlanTime = _dbOperator.ParameterCreator.GetParameter("IsPlanTime", result.IsPlanTime);
            IDbDataParameter idIsUserSaved = _dbOperator.ParameterCreator.GetParameter("IsUserSaved", result.IsUserSaved);
            insertSql = DBScriptContainer.GetTimeManagerSimulateSettingsScript(DBScriptContainer.SqlTimeManagerSimulateSettingsType.eInsert);
            // The seven parameters are built in the same order as the simulation-settings insert
            // script's fields.
            _dbOperator.ExecuteSQL(insertSql, new IDbDataParameter[] 
            { 
                idStartTime, 
                idEndTime, 
                idUnitTimeType,
                idTimeSpan,
                idAnimationFrame,
                idIsPlanTime,
                idIsUserSaved
            });
        }
        #endregion //IoPrivateImplementation
    }
}
