/*
 * Saves and restores the simulation time settings, the per-task component times and the statistics
 * filter state between the in-memory model (`_model`) and the project database (`_dbOperator`).
 * Each save method deletes its table rows and rewrites them from the model. Each load method reads
 * the rows back and rebuilds model objects from them. Tasks are identified in storage by their
 * position in `ComponentTimes`, and both the task-component link rows and the task time filter
 * rows refer to that position. `LoadProjectFilterData` therefore depends on `LoadComponentTime`
 * having already filled the task list. Filters are only pushed to the filter manager after all
 * their tables have been read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Core.DB.Filter.Option;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.TimeManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// 项目数据服务
    /// </summary>
    public partial class ProjectDataService : BriraLin.RAC.Core.Core.IO.IProjectDataService
    {
        #region TimeManager
        /// <summary>
        /// 加载模拟过滤器数据与模拟设置结果
        /// </summary>       
        private void LoadTimeManager()
        {
            // 获取模拟过滤器数据
            string filterSql = string.Empty;
            // 获取模拟设置结果数据
            string settingSql = string.Empty;

            // 检查是否存在模拟过滤表
            if (this._dbOperator.IsTableExist(DataBaseDefine.T_TIME_FILTER_DATA))
            {
                // The query is only set when the table exists. An empty string later means this
                // section is skipped entirely.
                filterSql = SQLDefine.SELECT_ALL_FORM_TIMEFILTER;
            }
            else
            {
                // A missing table only logs a warning. The existing column selection in the model
                // is left as it is, because `Clear` is only reached once a query has run.
                FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_TIMEFILTER_IS_NOT_EXIST);
            }
            // 检查是否存在模拟设置结果表
            if (this._dbOperator.IsTableExist(DataBaseDefine.T_TIME_SETTING_DATA))
            {
                settingSql = SQLDefine.SELECT_ALL_FORM_TIMESETTING;
            }
            else
            {
                FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_TIMESETTING_IS_NOT_EXIST);
            }

            if (!string.IsNullOrEmpty(filterSql))
            {
                DataSet filterDataSet = this._dbOperator.ExecuteDataSet(filterSql);

                // `Clear` runs only when the query returned a table, so the loaded rows replace
                // the current selections instead of being appended to them.
                if (filterDataSet.Tables.Count > 0)
                {
                    this._model.TimeManagerManager.Clear();

                    foreach (DataRow row in filterDataSet.Tables[0].Rows)
                    {
                        // Each row becomes one selection entry carrying its checked flag and
                        // column name, appended in the order the rows come back.
                        SelectedColumnData data = this._model.TimeManagerManager.CreateSelectedColumnData();
                        data.IsChecked = Convert.ToBoolean(row[DataBaseDefine.COL_IS_CHECKED]);
                        data.ColumnName = row[DataBaseDefine.COL_COLUMN_NAME].ToString();
                        this._model.TimeManagerManager.SelectedColumns.Add(data);
                    }
                }
            }

            if (!string.IsNullOrEmpty(settingSql))
            {
                DataSet settingDataSet = this._dbOperator.ExecuteDataSet(settingSql);

                if (settingDataSet.Tables.Count > 0)
                {
                    // The settings are kept as a single row, so only the first row is read.
                    DataRow settingRow = settingDataSet.Tables[0].Rows[0];

                    if (settingRow != null)
                    {
                        // The values read below are assigned onto the object returned by the
                        // manager's `SimulateSettingResult` property.
                        SimulateSettingResultData settingData = this._model.TimeManagerManager.SimulateSettingResult;

                        // If any conversion in this block throws, the fields after it are not
                        // assigned, while the fields already assigned keep their newly read
                        // values.
                        try
                        {
                            settingData.StartTime = Convert.ToDateTime(settingRow[DataBaseDefine.COL_START_TIME]);
                            settingData.EndTime = Convert.ToDateTime(settingRow[DataBaseDefine.COL_END_TIME]);
                            settingData.IsPlanTime = Convert.ToBoolean(settingRow[DataBaseDefine.COL_IS_PLAN_TIME]);
                            settingData.TimeSpan = Convert.ToDouble(settingRow[DataBaseDefine.COL_TIME_SPAN]);

                            // The animation frame column is checked on its own so a settings table
                            // without it still loads. Its inner try means a bad frame value does
                            // not stop `UnitTimeType` and `IsUserSaved` from loading.
                            if (this._dbOperator.IsColumnExist(DataBaseDefine.T_TIME_SETTING_DATA, DataBaseDefine.COL_ANIMATION_FRAME))
                            {
                                try
                                {
                                    settingData.AnimationFrame = Convert.ToDouble(settingRow[DataBaseDefine.COL_ANIMATION_FRAME]);
                                }
                                catch
                                {
                                }
                            }

                            settingData.UnitTimeType = settingRow[DataBaseDefine.COL_UNIT_TIME_TYPE].ToString();
                            settingData.IsUserSaved = Convert.ToBoolean(settingRow[DataBaseDefine.COL_IS_USER_SAVED]);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #region ComponentTime
        /// <summary>
        /// 保存构件模拟时间
        /// </summary>
        private void SaveComponentTime()
        {
            //删掉之前存的时间和构件的对应时间        
            _dbOperator.ExecuteSQL(SQLDefine.DELETE_TIMEDATA_TABLE);
            // The link table is cleared together with the task table because its task ids are
            // positions that the rewrite below assigns again from scratch.
            _dbOperator.ExecuteSQL(SQLDefine.DELETE_TASKINSTANCE_TABLE);

            var tasks = _model.ComponentTimeManager.ComponentTimes;

            // The loop index is the stored task id. The task at position 0 is written with id "0",
            // its links carry "0", and `SaveProjectFilterData` uses `IndexOf` on the same list, so
            // all three tables agree on numbering.
            for (int i = 0; i < tasks.Count; i++)
            {
                ComponentTime task = tasks[i];

                IDbDataParameter paraId = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_ID, i.ToString());
                IDbDataParameter paraName = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_NAME, task.Name);
                // The dates are written as text via `Convert.ToString`, which formats with the
                // current culture. `LoadComponentTime` parses them back with `Convert.ToDateTime`.
                IDbDataParameter paraScheduleStart = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_SCHEDULE_START, Convert.ToString(task.ScheduleStart));
                IDbDataParameter paraScheduleEnd = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_SCHEDULE_END, Convert.ToString(task.ScheduleEnd));
                IDbDataParameter paraRealStart = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_REAL_START, Convert.ToString(task.RealStart));
                IDbDataParameter paraRealEnd = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_REAL_END, Convert.ToString(task.RealEnd));
                IDbDataParameter paraChoiceSetFullPath = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_CHOICE_SET_FULLPATH, task.ChoiceSetFullPath);
                IDbDataParameter paraChoiceSetUniqueId = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_CHOICE_SET_UNIQUEID, task.ChoiceSetUniqueId);
                // `Cost` is passed as it is, not converted to a string like the other values.
                IDbDataParameter paraCost = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_COST, task.Cost);

                _dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_TIMEDATA_TABLE,paraId,paraName,paraScheduleStart,paraScheduleEnd,paraRealStart,paraRealEnd,paraChoiceSetFullPath,paraChoiceSetUniqueId,paraCost);

                // One link row is written per component instance. A task with no instances
                // produces only its task row.
                foreach (ComponentInstance component in task.GetComponentInstances())
                {
                    IDbDataParameter paraTaskId = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_TASK_ID, i.ToString());
                    // `LoadComponentTime` parses this text with `new Guid`, so the stored form
                    // must be one that constructor accepts.
                    IDbDataParameter paraComponentId = _dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_COMPONENT_ID, component.Id.ToString()); 

                    _dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_TASKINSTANCE_TABLE, paraTaskId, paraComponentId);
                }
            }
        }

        /// <summary>
        /// 加载构建模拟时间
        /// </summary>
        private void LoadComponentTime()
        {
            // Maps each stored task id to the task rebuilt from it, so the link rows read in the
            // second pass can find their task.
            Dictionary<int, ComponentTime> tasks = new Dictionary<int, ComponentTime>(); ;

            // The variable holds a table name, which is handed to `ReadTableData`.
            string sql = DataBaseDefine.T_TIMEDATA;
            DataSet ds = ReadTableData(sql);

            if (ds != null && ds.Tables.Count != 0)
            {
                // Existing tasks are cleared only when a table was actually returned.
                this._model.ComponentTimeManager.ClearComponentTime();

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ComponentTime task = this._model.ComponentTimeManager.CreateComponentTime();

                    // The id is not stored on the task itself. It is used only as the dictionary
                    // key for attaching links.
                    int id = Convert.ToInt32(row[DataBaseDefine.COL_ID]);

                    task.Name = Convert.ToString(row[DataBaseDefine.COL_NAME]);
                    task.ScheduleStart = Convert.ToDateTime(row[DataBaseDefine.COL_SCHEDULE_START]);
                    task.ScheduleEnd = Convert.ToDateTime(row[DataBaseDefine.COL_SCHEDULE_END]);
                    task.RealStart = Convert.ToDateTime(row[DataBaseDefine.COL_REAL_START]);
                    task.RealEnd = Convert.ToDateTime(row[DataBaseDefine.COL_REAL_END]);

                    // These columns are optional. When they are absent, the task keeps whatever
                    // values `CreateComponentTime` gave it.
                    if (this._dbOperator.IsColumnExist(DataBaseDefine.T_TIMEDATA, DataBaseDefine.COL_CHOICE_SET_FULLPATH)
                        && this._dbOperator.IsColumnExist(DataBaseDefine.T_TIMEDATA, DataBaseDefine.COL_CHOICE_SET_UNIQUEID))
                    {
                        task.ChoiceSetFullPath = Convert.ToString(row[DataBaseDefine.COL_CHOICE_SET_FULLPATH]);
                        task.ChoiceSetUniqueId = Convert.ToString(row[DataBaseDefine.COL_CHOICE_SET_UNIQUEID]);
                    }
                    if (this._dbOperator.IsColumnExist(DataBaseDefine.T_TIMEDATA, DataBaseDefine.COL_COST))
                    {
                        // When the cost column is absent, `Cost` likewise stays at its created
                        // value.
                        task.Cost = Convert.ToDouble(row[DataBaseDefine.COL_COST]); 
                    }

                    // Assignment through the indexer means two rows with the same id do not throw;
                    // the later row wins the key.
                    tasks[id] = task;
                }
            }

            // The link table is read even if the task table was not. In that case the dictionary
            // is empty and every link row fails the `ContainsKey` check.
            sql = DataBaseDefine.T_TASKINSTANCE;
            ds = ReadTableData(sql);

            if (ds != null && ds.Tables.Count != 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    int key = Convert.ToInt32(row[DataBaseDefine.COL_TASK_ID]);

                    // Link rows whose task id matches no loaded task are skipped.
                    if (tasks.ContainsKey(key))
                    {
                        // The component id text must be in a format `new Guid` accepts, otherwise
                        // that constructor throws.
                        var condition = this._model.ModelComponentManager.GetComponentInstance(new Guid(Convert.ToString(row[DataBaseDefine.COL_COMPONENT_ID])));
                        // An instance whose element is gone from the document was not loaded; its link goes with it.
                        if (condition != null)
                            tasks[key].AddComponent(condition);
                    }
                } 
            }
        }
            #endregion

        #region ProjectFilter
        /// <summary>
        /// 保存项目过滤器数据
        /// </summary>       
        private void SaveProjectFilterData()
        {
            // Every section below reads from this one manager: the options, the component filter
            // dictionaries and the time filters.
            IStatisticsFilterManager filterMgr = this._model.StatisticsFilterManager;
            // The `as` cast yields null when there is no `SpecificTimeFilter`. In that case both
            // filter date parameters are written as null.
            SpecificTimeFilter timefilter = filterMgr.GetTimeFilter(TimeFilterType.Specific) as SpecificTimeFilter;
            // 删掉历史记录
            this._dbOperator.ExecuteSQL(SQLDefine.DELETE_PROJECT_FILTER_DATA);
            // Booleans are stored as "1"/"0" and enums as their integer text. For example, a
            // `TimeMode` whose value is 2 is stored as "2". The loader reads both back with
            // `Convert.ToInt32`.
            IDbDataParameter[] parameters = {
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_IFEXPORTVOLUMEANDZUOFA, filterMgr.Option.ExportPhysicalVolumeAndZuoFa?"1":"0"),
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_IFUSETIMEFILTER, filterMgr.Option.UseTimeFilter?"1":"0"),
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_TIMEMODE, Convert.ToString(Convert.ToInt32(filterMgr.Option.TimeFilterOption.TimeMode))),
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_IFADDTOCONVERTION, filterMgr.Option.TimeFilterOption.AddToConversion?"1":"0"),
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_FILTERTPYE, Convert.ToString(Convert.ToInt32(filterMgr.Option.TimeFilterOption.FilterType))),
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_FILTER_STARTTIME, timefilter==null?null:timefilter.StartTime.ToShortDateString()),
                                            this._dbOperator.ParameterCreator.GetParameter(DataBaseDefine.COL_FILTER_ENDTIME, timefilter==null?null:timefilter.EndTime.ToShortDateString())
                                        };

            // 保存基本信息
            this._dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_PROJECT_FILTER_DATA, parameters);

            // 保存分部过滤器数据
            this._dbOperator.ExecuteSQL(SQLDefine.DELETE_PROJECT_FILTER_GROUP_KEY_VALUE);

            // Each group name becomes one row with its selected flag stored as "1" or "0".
            foreach (KeyValuePair<string, bool> item in filterMgr.ComponentFilter.GroupNumberFilter)
            {
                parameters = new IDbDataParameter[]
                    {
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_NAME                 ,item.Key),
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_ISSELECTED,          (item.Value ? 1 : 0).ToString())                    
                    };

                this._dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_PROJECT_FILTER_GROUP_KEY_VALUE, parameters);
            }

            // 保存图层过滤器
            this._dbOperator.ExecuteSQL(SQLDefine.DELETE_PROJECT_FILTER_LAYER_KEY_VALUE);

            // Layers are stored by their `Id`. The loader resolves each one back to a `Layer`
            // through `ProjLayerMgr.GetLayer`.
            foreach (KeyValuePair<Layer, bool> item in filterMgr.ComponentFilter.LayerFilter)
            {
                parameters = new IDbDataParameter[]
                    {
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_GUID                 ,item.Key.Id.ToString()),
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_ISSELECTED,          (item.Value ? 1 : 0).ToString())                    
                    };

                this._dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_PROJECT_FILTER_LAYER_KEY_VALUE, parameters);
            }

            // 保存构件分类过滤器
            this._dbOperator.ExecuteSQL(SQLDefine.DELETE_PROJECT_FILTER_COMPONENTTYPE_KEY_VALUE);

            // The class is stored by its `TypeId`. The loader casts that integer to
            // `ComponentType` and looks the class up again.
            foreach (KeyValuePair<ComponentClass, bool> item in filterMgr.ComponentFilter.ComponentClassFilter)
            {
                parameters = new IDbDataParameter[]
                    {
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_COMPONENT_IS                 ,item.Key.TypeId),
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_ISSELECTED,          (item.Value ? 1 : 0).ToString())                    
                    };

                this._dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_PROJECT_FILTER_COMPONENTTYPE_KEY_VALUE, parameters);
            }

            // 保存任务时间过滤器
            TaskTimeFilter timefilter1 = filterMgr.GetTimeFilter(TimeFilterType.Task) as TaskTimeFilter;

            // When there is no `TaskTimeFilter`, the task time table is neither cleared nor
            // written.
            if (timefilter1 != null)
            {
                this._dbOperator.ExecuteSQL(SQLDefine.DELETE_PROJECT_FILTER_TASKTIME_KEY_VALUE);

                foreach (KeyValuePair<ComponentTime, bool> item in timefilter1.TaskFilter)
                {
                    // A task is referenced by its `IndexOf` position in `ComponentTimes`, the same
                    // number `SaveComponentTime` writes as its id. A task missing from the list is
                    // stored as "-1", which the loader's range check discards.
                    parameters = new IDbDataParameter[]
                    {
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_TASK_ID              ,this._model.ComponentTimeManager.ComponentTimes.IndexOf(item.Key).ToString()),
                        this._dbOperator.ParameterCreator.GetParameter( DataBaseDefine.COL_ISSELECTED,          (item.Value ? 1 : 0).ToString())                    
                    };

                    this._dbOperator.ExecuteSQL(SQLDefine.INSERT_INTO_PROJECT_FILTER_TASKTIME_KEY_VALUE, parameters);
                }
            }
        }

        /// <summary>
        /// 加载项目过滤器数据
        /// </summary>       
        private void LoadProjectFilterData()
        {
            // The option, component filter and time filter read below are applied to this manager
            // only at the very end.
            IStatisticsFilterManager filterMgr = this._model.StatisticsFilterManager;

            // 检查统计过滤器基本信息结果表是否存在
            if (!this._dbOperator.IsTableExist(DataBaseDefine.T_PROJECT_FILTER_DATA))
            {
                FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_TABLE_IS_NOT_EXIST);
                // Returning here leaves the manager's current filter and option untouched.
                return;
            }

            DataSet dsFilter = this._dbOperator.ExecuteDataSet(SQLDefine.SELECT_ALL_FROM_PROJECT_FILTER_DATA);

            if (dsFilter.Tables.Count == 0)
            {
                return;
            }

            // Only the first row is read, since the options are stored as a single row.
            DataRow rowFilter = dsFilter.Tables[0].Rows[0];

            // A stored value of 1 means true; any other integer means false.
            StatisticsFilterOption statisticsFilterOption = new StatisticsFilterOption()
            {
                ExportPhysicalVolumeAndZuoFa = Convert.ToInt32(rowFilter[DataBaseDefine.COL_IFEXPORTVOLUMEANDZUOFA]) == 1 ? true : false,
                UseTimeFilter = Convert.ToInt32(rowFilter[DataBaseDefine.COL_IFUSETIMEFILTER]) == 1 ? true : false,
                TimeFilterOption = new TimeFilterOption()
                {
                    TimeMode = (TimeMode)Convert.ToInt32(rowFilter[DataBaseDefine.COL_TIMEMODE]),
                    AddToConversion = Convert.ToInt32(rowFilter[DataBaseDefine.COL_IFADDTOCONVERTION]) == 1 ? true : false,
                    FilterType = (TimeFilterType)Convert.ToInt32(rowFilter[DataBaseDefine.COL_FILTERTPYE])
                }
            };

            // This stays null unless a specific or task time filter is rebuilt below, and it is
            // passed to `UpdateFilter` in that state.
            ITimeFilter timefilter = null;

            // The filter dates are read only when a time filter is in use and its type is
            // `Specific`.
            if (statisticsFilterOption.UseTimeFilter && statisticsFilterOption.TimeFilterOption.FilterType == TimeFilterType.Specific)
            {
                timefilter = new SpecificTimeFilter();

                (timefilter as SpecificTimeFilter).SetTime(Convert.ToDateTime(rowFilter[DataBaseDefine.COL_FILTER_STARTTIME]),
                                                            Convert.ToDateTime(rowFilter[DataBaseDefine.COL_FILTER_ENDTIME]));
            }

            // 检查统计过滤器基本信息存储表是否存在
            if (!this._dbOperator.IsTableExist(DataBaseDefine.T_PROJECT_FILTER_GROUP_FILLTER))
            {
                // Each early return from here on skips `UpdateFilter` and `ConfirmOption`, so
                // nothing read so far is applied unless every required table is present.
                FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_GROUP_FILTER_TABLE_IS_NOT_EXIST);
                return;
            }

            DataSet dsGroup = this._dbOperator.ExecuteDataSet(SQLDefine.SELECT_ALL_FROM_PROJECT_FILTER_GROUP_KEY_VALUE);

            if (dsGroup.Tables.Count == 0)
            {
                return;
            }

            // The type is fully qualified so that `ComponentFilter` resolves to the one in the
            // Filter namespace.
            global::BriraLin.RAC.Core.DB.Filter.ComponentFilter cFilter = new ComponentFilter();

            // Each row adds one group name with its selected flag.
            foreach (DataRow row in dsGroup.Tables[0].Rows)
            {
                string key = row[DataBaseDefine.COL_NAME].ToString();
                bool value = (Convert.ToInt32(row[DataBaseDefine.COL_ISSELECTED]) == 1) ? true : false;
                cFilter.GroupNumberFilter.Add(key, value);
            }

            // 检查统计过滤器基本信息存储表是否存在
            if (!this._dbOperator.IsTableExist(DataBaseDefine.T_PROJECT_FILTER_LAYER_FILLTER))
            {
                FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_LAYER_FILTER_TABLE_IS_NOT_EXIST);
                return;
            }

            DataSet dsLayer = this._dbOperator.ExecuteDataSet(SQLDefine.SELECT_ALL_FROM_PROJECT_FILTER_LAYER_KEY_VALUE);

            if (dsLayer.Tables.Count == 0)
            {
                return;
            }

            foreach (DataRow row in dsLayer.Tables[0].Rows)
            {
                Guid key = new Guid(row[DataBaseDefine.COL_GUID].ToString());
                // The stored Guid is resolved to the matching layer of the currently loaded
                // project, which becomes the dictionary key.
                Layer layerKey = this._model.ProjLayerMgr.GetLayer(key);
                bool value = (Convert.ToInt32(row[DataBaseDefine.COL_ISSELECTED]) == 1) ? true : false;
                cFilter.LayerFilter.Add(layerKey, value);
            }

            // 检查统计过滤器基本信息存储表是否存在
            if (!this._dbOperator.IsTableExist(DataBaseDefine.T_PROJECT_FILTER_COMPONENT_FILLTER))
            {
                FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_COMPONENT_FILTER_TABLE_IS_NOT_EXIST);
                return;
            }

            DataSet dsComponent = this._dbOperator.ExecuteDataSet(SQLDefine.SELECT_ALL_FROM_PROJECT_FILTER_COMPONENTTYPE_KEY_VALUE);

            if (dsComponent.Tables.Count == 0)
            {
                return;
            }

            // The component group manager is obtained from the MEF container, not from the model.
            var manager = global::BriraLin.Framework.MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            foreach (DataRow row in dsComponent.Tables[0].Rows)
            {
                // The stored integer is cast to `ComponentType` and then mapped to its
                // `ComponentClass`.
                ComponentClass key = manager.GetComponent((ComponentType)(Convert.ToInt32(row[DataBaseDefine.COL_COMPONENT_IS])));
                bool value = (Convert.ToInt32(row[DataBaseDefine.COL_ISSELECTED]) == 1) ? true : false;
                cFilter.ComponentClassFilter.Add(key, value);
            }

            // The task time table is read only when the stored option says the task filter is in
            // use. Since `FilterType` holds one value, at most one of the two time filter kinds is
            // rebuilt.
            if (statisticsFilterOption.UseTimeFilter && statisticsFilterOption.TimeFilterOption.FilterType == TimeFilterType.Task)
            {
                // 检查统计过滤器基本信息存储表是否存在
                if (!this._dbOperator.IsTableExist(DataBaseDefine.T_PROJECT_FILTER_TASKTIME_FILLTER))
                {
                    FrameworkSetting.Logger.Warn(MessageString.PROJECT_DATA_SERVICE_WARNNING_PROJECT_FILTER_TASKTIME_FILTER_TABLE_IS_NOT_EXIST);
                    return;
                }

                DataSet dsTask = this._dbOperator.ExecuteDataSet(SQLDefine.SELECT_ALL_FROM_PROJECT_FILTER_TASKTIME_KEY_VALUE);

                if (dsTask.Tables.Count == 0)
                {
                    return;
                }

                // A fresh task filter is created here. It is filled only with rows that resolve to
                // a loaded task.
                timefilter = new TaskTimeFilter();
                foreach (DataRow row in dsTask.Tables[0].Rows)
                {
                    // For example, with five tasks loaded, "3" selects `times[3]`, while "7", "-1"
                    // or non-numeric text resolve to null and that row is skipped.
                    string taskId = Convert.ToString(row[DataBaseDefine.COL_TASK_ID]);
                    var times = this._model.ComponentTimeManager.ComponentTimes;
                    int index;
                    bool value = (Convert.ToInt32(row[DataBaseDefine.COL_ISSELECTED]) == 1) ? true : false;
                    // Task positions are matched against tasks that are already loaded, so
                    // LoadComponentTime has to run before this method.
                    ComponentTime componentTime = int.TryParse(taskId, out index) && index >= 0 && index < times.Count ? times[index] : null;


                    if (componentTime != null)
                    {
                        (timefilter as TaskTimeFilter).TaskFilter[componentTime] = value;
                    }
                }
            }

            // The component filter and time filter are applied first, then the rebuilt option is
            // confirmed. Both calls are reached only when every required read above succeeded.
            filterMgr.UpdateFilter(cFilter, timefilter);
            filterMgr.ConfirmOption(statisticsFilterOption);
        }
        #endregion
    } 
}
