/*
 * Saves and loads project data in database tables through _dbOperator, reading from and rebuilding
 * into the managers on _model. The data is model check results with their related element ids,
 * choice-set tree nodes with their attached element ids, map connection flags, exterior-wall
 * search results per layer, and building-area copy records per layer. Each save drops its tables,
 * recreates them from DBScriptContainer scripts and inserts one row per item, so a save holds only
 * the current in-memory state. Child tables link to parent rows by RESULT_ID or CHOICE_SET_ID. The
 * check-result and choice-set loaders clear their manager before filling it, while the map-setting
 * and exterior-wall loaders merge into what is already there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ChoiceSet;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.ModelCheck;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    public partial class ProjectDataService : IProjectDataService
    {
        /// <summary>
        /// 保存模型检查结果。
        /// </summary>
        private void SaveCheckResults()
        {
            // Both tables are dropped and recreated before inserting, so every save replaces all
            // earlier results; the column definitions come from DBScriptContainer, not from this
            // method.
            _dbOperator.ExecuteSQL("DROP TABLE IF EXISTS CHECK_RESULTS;", null);
            _dbOperator.ExecuteSQL("DROP TABLE IF EXISTS RELATED_IDS_TO_RESULTS;", null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript("CHECK_RESULTS"), null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript("RELATED_IDS_TO_RESULTS"), null);
            // RESULT_ID is the list index i written as text, so ids run 0..Count-1 in list order
            // (the third result gets "2"); it only links each result to its related-id rows within
            // this save, and LoadCheckResults parses it back with Convert.ToInt32.
            IList<CheckResultData> results = _model.CheckResultDataManager.CheckResultDatas;
            for (int i = 0; i < results.Count; i++)
            {
                CheckResultData data = results[i];
                // save check result
                IDbDataParameter resultIdParam = _dbOperator.ParameterCreator.GetParameter("RESULT_ID", i.ToString());
                IDbDataParameter errorIdParam = _dbOperator.ParameterCreator.GetParameter("ERROR_ELEMENT_ID", data.ErrorEleUniqueId);
                IDbDataParameter codeParam = _dbOperator.ParameterCreator.GetParameter("CHECK_ITEM_CODE", data.CheckItemCode);
                IDbDataParameter nameParam = _dbOperator.ParameterCreator.GetParameter("ELEMENT_NAME", data.ElementName);
                IDbDataParameter layerParam = _dbOperator.ParameterCreator.GetParameter("LAYER_NAME", data.LayerName);
                IDbDataParameter categParam = _dbOperator.ParameterCreator.GetParameter("ELEMENT_CATEGORY", data.ElementCategory);
                IDbDataParameter littleTypeParam = _dbOperator.ParameterCreator.GetParameter("ERROR_LITTLE_TYPE", data.ErrorLittleType);
                IDbDataParameter bigTypeParam = _dbOperator.ParameterCreator.GetParameter("ERROR_BIG_TYPE", data.ErrorBigType);
                IDbDataParameter descritionParam = _dbOperator.ParameterCreator.GetParameter("ERROR_DESCRIPTION", data.ErrorDescription);
                IDbDataParameter basisParam = _dbOperator.ParameterCreator.GetParameter("ERROR_BASIS", data.ErrorBasis);
                // IsRepaired and IsIgnored are passed as their values; LoadCheckResults reads them
                // with Convert.ToBoolean, so the stored form must convert back that way.
                IDbDataParameter repairParam = _dbOperator.ParameterCreator.GetParameter("IS_REPAIRED", data.IsRepaired);
                IDbDataParameter ignoreParam = _dbOperator.ParameterCreator.GetParameter("IS_IGNORED", data.IsIgnored);
                _dbOperator.ExecuteSQL("INSERT INTO CHECK_RESULTS (" +
                                            "RESULT_ID, " +
                                            "ERROR_ELEMENT_ID, " +
                                            "CHECK_ITEM_CODE, " +
                                            "ELEMENT_NAME, " +
                                            "LAYER_NAME, " +
                                            "ELEMENT_CATEGORY, " +
                                            "ERROR_LITTLE_TYPE, " +
                                            "ERROR_BIG_TYPE, " +
                                            "ERROR_DESCRIPTION, " +
                                            "ERROR_BASIS, " +
                                            "IS_REPAIRED, " +
                                            "IS_IGNORED " +
                                            ") VALUES " +
                                            "(" +
                                            "@RESULT_ID, " +
                                            "@ERROR_ELEMENT_ID, " +
                                            "@CHECK_ITEM_CODE, " +
                                            "@ELEMENT_NAME, " +
                                            "@LAYER_NAME, " +
                                            "@ELEMENT_CATEGORY, " +
                                            "@ERROR_LITTLE_TYPE, " +
                                            "@ERROR_BIG_TYPE, " +
                                            "@ERROR_DESCRIPTION, " +
                                            "@ERROR_BASIS, " +
                                            "@IS_REPAIRED, " +
                                            "@IS_IGNORED" +
                                            ");",
                                                new IDbDataParameter[]
                                                {
                                                    resultIdParam,
                                                    errorIdParam,
                                                    codeParam,
                                                    nameParam,
                                                    layerParam,
                                                    categParam,
                                                    littleTypeParam,
                                                    bigTypeParam,
                                                    descritionParam,
                                                    basisParam,
                                                    repairParam,
                                                    ignoreParam
                                                });
                // save related ids
                foreach (string relatedId in data.RelatedEleUniqueIds)
                {
                    // Every related id gets its own row that repeats the parent's RESULT_ID, so
                    // one result can own many rows; a result with an empty RelatedEleUniqueIds
                    // writes none.
                    IDbDataParameter relateResultIdParam = _dbOperator.ParameterCreator.GetParameter("RESULT_ID", i.ToString());
                    IDbDataParameter relatedElementIdParam = _dbOperator.ParameterCreator.GetParameter("ELEMENT_ID", relatedId);
                    _dbOperator.ExecuteSQL("INSERT INTO RELATED_IDS_TO_RESULTS (" +
                                                "RESULT_ID, " +
                                                "ELEMENT_ID" +
                                                ") VALUES " +
                                                "(" +
                                                "@RESULT_ID, " +
                                                "@ELEMENT_ID" +
                                                ");", 
                                                    new IDbDataParameter[]
                                                    {
                                                        relateResultIdParam,
                                                        relatedElementIdParam
                                                    });
                }
            }
        }

        /// <summary>
        /// 加载模型检查结果。
        /// </summary>
        private void LoadCheckResults()
        {
            // Maps each saved RESULT_ID to its rebuilt object so the second pass can attach
            // related ids by id, whatever order the rows come back in.
            Dictionary<int, CheckResultData> dataDict = new Dictionary<int, CheckResultData>();
            string query = "SELECT * FROM CHECK_RESULTS;";
            DataSet ds = ReadTableData(query);
            // The manager is cleared only when the first read yields a table; otherwise existing
            // results stay, dataDict stays empty and the second pass attaches nothing.
            if (ds != null && ds.Tables.Count > 0)
            {
                _model.CheckResultDataManager.Clear();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CheckResultData data = _model.CheckResultDataManager.CreateCheckResultData();
                    // Convert.ToString turns a DBNull column into an empty string, but the
                    // Convert.ToBoolean calls below throw on DBNull, so a null IS_IGNORED or
                    // IS_REPAIRED stops the load.
                    data.CheckItemCode = Convert.ToString(dr["CHECK_ITEM_CODE"]);
                    data.ElementCategory = Convert.ToString(dr["ELEMENT_CATEGORY"]);
                    data.ElementName = Convert.ToString(dr["ELEMENT_NAME"]);
                    data.ErrorBasis = Convert.ToString(dr["ERROR_BASIS"]);
                    data.ErrorBigType = Convert.ToString(dr["ERROR_BIG_TYPE"]);
                    data.ErrorDescription = Convert.ToString(dr["ERROR_DESCRIPTION"]);
                    data.ErrorEleUniqueId = Convert.ToString(dr["ERROR_ELEMENT_ID"]);
                    data.ErrorLittleType = Convert.ToString(dr["ERROR_LITTLE_TYPE"]);
                    data.IsIgnored = Convert.ToBoolean(dr["IS_IGNORED"]);
                    data.IsRepaired = Convert.ToBoolean(dr["IS_REPAIRED"]);
                    data.LayerName = Convert.ToString(dr["LAYER_NAME"]);
                    // Results are appended in the order the query returns rows; the SELECT has no
                    // ORDER BY.
                    _model.CheckResultDataManager.CheckResultDatas.Add(data);
                    int id = Convert.ToInt32(dr["RESULT_ID"]);
                    // The indexer overwrites on a repeated RESULT_ID, so related ids would go to
                    // the last such result, though every one was already added to the list.
                    dataDict[id] = data;
                }
            }
            query = "SELECT * FROM RELATED_IDS_TO_RESULTS;";
            ds = ReadTableData(query);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int id = Convert.ToInt32(dr["RESULT_ID"]);
                    // Related-id rows whose RESULT_ID matches no loaded result are skipped without
                    // a message.
                    if (dataDict.ContainsKey(id))
                    {
                        string rId = Convert.ToString(dr["ELEMENT_ID"]);
                        dataDict[id].RelatedEleUniqueIds.Add(rId);
                    }
                }
            }
        }

        /// <summary>
        /// 保存选择树。
        /// </summary>
        private void SaveChoiceSets()
        {
            // Same drop-and-recreate as the check results: the whole choice-set tree is rewritten
            // on each save.
            _dbOperator.ExecuteSQL("DROP TABLE IF EXISTS CHOICE_SETS;", null);
            _dbOperator.ExecuteSQL("DROP TABLE IF EXISTS ATTACHED_IDS_TO_CHOICE_SETS;", null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript("CHOICE_SETS"), null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript("ATTACHED_IDS_TO_CHOICE_SETS"), null);
            IList<ChoiceSetData> sets = _model.ChoiceSetDataManager.ChoiceSetDatas;
            foreach (ChoiceSetData data in sets)
            {
                // save choice sets
                IDbDataParameter idParam = _dbOperator.ParameterCreator.GetParameter("UNIQUE_ID", data.UniqueId);
                // The tree is stored flat, one row per node; hierarchy is kept only in the
                // FATHER_ID and FULL_PATH values as the node holds them.
                IDbDataParameter nameParam = _dbOperator.ParameterCreator.GetParameter("NAME", data.Name);
                IDbDataParameter pathParam = _dbOperator.ParameterCreator.GetParameter("FULL_PATH", data.FullPath);
                IDbDataParameter fatherParam = _dbOperator.ParameterCreator.GetParameter("FATHER_ID", data.FatherId);
                IDbDataParameter annoParam = _dbOperator.ParameterCreator.GetParameter("ANNOTATION", data.Annotation);
                IDbDataParameter isfolderParam = _dbOperator.ParameterCreator.GetParameter("IS_FOLDER", data.IsFolder);
                IDbDataParameter isexpanderParam = _dbOperator.ParameterCreator.GetParameter("IS_EXPANDED", data.IsExpanded);
                IDbDataParameter isrootParam = _dbOperator.ParameterCreator.GetParameter("IS_ROOT_LEVEL_NODE", data.IsRootLevelNode);
                _dbOperator.ExecuteSQL(
                    "INSERT INTO CHOICE_SETS (" +
                        "UNIQUE_ID, " +
                        "NAME, " +
                        "FULL_PATH, " +
                        "FATHER_ID, " +
                        "ANNOTATION, " +
                        "IS_FOLDER, " +
                        "IS_EXPANDED, " +
                        "IS_ROOT_LEVEL_NODE " +
                    ") VALUES " +
                    "(" +
                        "@UNIQUE_ID, " +
                        "@NAME, " +
                        "@FULL_PATH, " +
                        "@FATHER_ID, " +
                        "@ANNOTATION, " +
                        "@IS_FOLDER, " +
                        "@IS_EXPANDED, " +
                        "@IS_ROOT_LEVEL_NODE " +
                    ");",
                        new IDbDataParameter[] 
                            {
                                idParam,
                                nameParam,
                                pathParam,
                                fatherParam,
                                annoParam,
                                isfolderParam,
                                isexpanderParam,
                                isrootParam
                            }
                        );
                // save related element ids
                foreach (string attachedId in data.AttachedElementIds)
                {
                    // Attachment rows are keyed by the node's UniqueId string, not by position,
                    // and LoadChoiceSets matches them back by string equality.
                    IDbDataParameter bcsIdParam = _dbOperator.ParameterCreator.GetParameter("CHOICE_SET_ID", data.UniqueId);
                    IDbDataParameter ebcsIdParam = _dbOperator.ParameterCreator.GetParameter("ELEMENT_ID", attachedId);
                    _dbOperator.ExecuteSQL(
                        "INSERT INTO ATTACHED_IDS_TO_CHOICE_SETS (" +
                                "CHOICE_SET_ID, " +
                                "ELEMENT_ID " +
                                ") VALUES " +
                                "(" +
                                "@CHOICE_SET_ID, " +
                                "@ELEMENT_ID" +
                                ");",
                                new IDbDataParameter[]
                                {
                                    bcsIdParam,
                                    ebcsIdParam
                                }
                        );
                }
            }
        }

        /// <summary>
        /// 加载选择树。
        /// </summary>
        private void LoadChoiceSets()
        {
            // Both tables must exist before anything is read; if either is missing, a warning is
            // logged and the current choice sets are left unchanged.
            if (!_dbOperator.IsTableExist("CHOICE_SETS"))
            {
                FrameworkSetting.Logger.Warn("不存在保存选择树信息的数据表！");
                return;
            }
            if (!_dbOperator.IsTableExist("ATTACHED_IDS_TO_CHOICE_SETS"))
            {
                FrameworkSetting.Logger.Warn("不存在保存选择树构件关联信息的数据表！");
                return;
            }
            DataSet choiceSetRowsDs = _dbOperator.ExecuteDataSet("SELECT * FROM CHOICE_SETS;", "tc");
            DataSet idsRowsDs = _dbOperator.ExecuteDataSet("SELECT * FROM ATTACHED_IDS_TO_CHOICE_SETS;", "tc");
            // Sets are cleared only after both queries returned a table, so a failed read does not
            // wipe the in-memory tree.
            if (choiceSetRowsDs.Tables.Count > 0
                && idsRowsDs.Tables.Count > 0)
            {
                _model.ChoiceSetDataManager.Clear();
                foreach (DataRow dr in choiceSetRowsDs.Tables[0].Rows)
                {
                    ChoiceSetData set = _model.ChoiceSetDataManager.CreateChoiceSetData();
                    // DataRow values are turned into text with ToString, so a DBNull column
                    // becomes an empty string; IS_FOLDER uses Convert.ToBoolean, which throws on
                    // DBNull.
                    set.Annotation = dr["ANNOTATION"].ToString();
                    set.FatherId = dr["FATHER_ID"].ToString();
                    set.IsFolder = Convert.ToBoolean(dr["IS_FOLDER"]);
                    set.Name = dr["NAME"].ToString();
                    set.FullPath = dr["FULL_PATH"].ToString();
                    set.UniqueId = dr["UNIQUE_ID"].ToString();
                    // The column checks let a CHOICE_SETS table without these columns load,
                    // leaving IsExpanded and IsRootLevelNode as CreateChoiceSetData set them; the
                    // check runs again for every row.
                    if (_dbOperator.IsColumnExist("CHOICE_SETS","IS_EXPANDED"))
                    {
                        set.IsExpanded = Convert.ToBoolean(dr["IS_EXPANDED"]);
                    }
                    if (_dbOperator.IsColumnExist("CHOICE_SETS", "IS_ROOT_LEVEL_NODE"))
                    {
                        set.IsRootLevelNode = Convert.ToBoolean(dr["IS_ROOT_LEVEL_NODE"]);
                    }
                    // Every attachment row is scanned for each node, so the cost is nodes times
                    // rows (50 nodes and 2,000 rows make 100,000 comparisons); the Equals match is
                    // ordinal and case-sensitive.
                    foreach (DataRow idRow in idsRowsDs.Tables[0].Rows)
                    {
                        if (idRow["CHOICE_SET_ID"].ToString().Equals(dr["UNIQUE_ID"].ToString()))
                        {
                            set.AttachedElementIds.Add(idRow["ELEMENT_ID"].ToString());
                        }
                    }
                    // CreateChoiceSetData has added the set to the project's sets, in table row order;
                    // their tree position comes only from FATHER_ID and FULL_PATH.
                }
            }
        }

        /// <summary>
        /// 保存映射设置数据。
        /// </summary>
        private void SaveMapSettingData()
        {
            // This is the model's live dictionary; each entry becomes one row.
            IDictionary<string, bool> settingDict = _model.MapSettingDict;
            string query = "DROP TABLE IF EXISTS MAP_SETTING;";
            _dbOperator.ExecuteSQL(query, null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript("MAP_SETTING"), null);
            foreach (KeyValuePair<string, bool> kvp in settingDict)
            {
                IDbDataParameter nameParam = _dbOperator.ParameterCreator.GetParameter("MAP_NAME", kvp.Key);
                // The flag is stored as one of two fixed text markers, the first for true, and not
                // as a boolean; LoadMapSettingData compares against the same marker.
                IDbDataParameter isConnectedParam = _dbOperator.ParameterCreator.GetParameter("IS_CONNECTED", kvp.Value ? "是" : "否");
                IDbDataParameter[] ps = { nameParam, isConnectedParam };
                query = "INSERT INTO MAP_SETTING " +
                    "(MAP_NAME, IS_CONNECTED) " +
                    "VALUES " +
                    "(@MAP_NAME, @IS_CONNECTED);";
                _dbOperator.ExecuteSQL(query, ps);
            }
        }

        /// <summary>
        /// 加载映射设置数据。
        /// </summary>
        private void LoadMapSettingData()
        {
            // A missing table leaves MapSettingDict unchanged apart from the logged warning.
            if (!_dbOperator.IsTableExist("MAP_SETTING"))
            {
                FrameworkSetting.Logger.Warn("不存在保存选择树信息的数据表！");
                return;
            }
            string query = "SELECT * FROM MAP_SETTING;";
            DataSet ds = _dbOperator.ExecuteDataSet(query, "t");
            if (ds.Tables.Count == 0) return;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string mapName = Convert.ToString(dr["MAP_NAME"]);
                // Any stored value other than the true marker, including an empty or null column,
                // reads as false.
                bool isConn = Convert.ToString(dr["IS_CONNECTED"]) == "是";
                // Entries are written by indexer and the dictionary is not cleared, so names in
                // the table overwrite existing values and other names keep theirs.
                _model.MapSettingDict[mapName] = isConn;
            }
        }

        /// <summary>
        ///  保存外墙搜索结果信息。
        /// </summary>
        private void SaveExteriorWallSearchResultWithLayer()
        {
            // The table is dropped and recreated, so only walls present in the manager at save
            // time remain.
            string query = "DROP TABLE IF EXISTS EXTERIOR_WALL_SEARCH_RESULT_WITH_LAYER;";
            _dbOperator.ExecuteSQL(query, null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript("EXTERIOR_WALL_SEARCH_RESULT_WITH_LAYER"), null);

            IExternalWallsWithLayersManager externalWallsWithLayersManager = _model.ExternalWallsWithLayersManager;
            // One row is written per wall per layer, and the layer's HasExecuted is repeated on
            // each; a layer whose WallData is empty or holds only null walls writes no row, so
            // loading neither recreates it nor restores its flag from this table.
            foreach (var item in externalWallsWithLayersManager.ExternalWallInfo)
            {
                foreach (var wallData in item.Value.WallData)
                {
                    // Walls without an ExteriorWall are skipped, since the row needs its UniqueId
                    // as WALL_ID.
                    if (wallData.ExteriorWall != null)
                    {
                        // The layer is stored as the text of its Id, which
                        // LoadExteriorWallSearchResultWithLayer parses back with new Guid and
                        // looks up in ProjLayerMgr.
                        IDbDataParameter layerIdParam = _dbOperator.ParameterCreator.GetParameter("LAYER_ID", item.Key.Id.ToString());
                        IDbDataParameter wallIdParam = _dbOperator.ParameterCreator.GetParameter("WALL_ID", wallData.ExteriorWall.UniqueId);
                        IDbDataParameter hasExecutedParam = _dbOperator.ParameterCreator.GetParameter("HAS_EXECUTED", item.Value.HasExecuted);
                        IDbDataParameter isOriginalParam = _dbOperator.ParameterCreator.GetParameter("IS_ORIGINAL", wallData.IsOriginal);
                        IDbDataParameter hasDealtOrientchParam = _dbOperator.ParameterCreator.GetParameter("HAS_DEALED_ORIENTATION", wallData.HasDealedOrientation);
                        IDbDataParameter[] ps = { layerIdParam, wallIdParam, hasExecutedParam, isOriginalParam, hasDealtOrientchParam };
                        query = "INSERT INTO EXTERIOR_WALL_SEARCH_RESULT_WITH_LAYER " +
                            "(LAYER_ID, WALL_ID, HAS_EXECUTED, IS_ORIGINAL, HAS_DEALED_ORIENTATION) " +
                            "VALUES " +
                            "(@LAYER_ID, @WALL_ID, @HAS_EXECUTED, @IS_ORIGINAL, @HAS_DEALED_ORIENTATION);";
                        _dbOperator.ExecuteSQL(query, ps);
                    }
                }
            }
        }

        /// <summary>
        /// 加载外墙搜索结果信息。
        /// </summary>
        private void LoadExteriorWallSearchResultWithLayer()
        {
            string query = "SELECT * FROM EXTERIOR_WALL_SEARCH_RESULT_WITH_LAYER;";
            DataSet ds = ReadTableData(query);
            if (ds == null || ds.Tables.Count == 0) return;

            IExternalWallsWithLayersManager externalWallsWithLayersManager = _model.ExternalWallsWithLayersManager;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // new Guid throws FormatException when the stored text is not in a Guid format,
                // which ends the load.
                Guid layerId = new Guid(Convert.ToString(dr["LAYER_ID"]));
                Layer layer = _model.ProjLayerMgr.GetLayer(layerId);

                // Rows whose layer ProjLayerMgr cannot find are skipped.
                if (layer != null)
                {
                    // The per-layer entry is created on the first row seen for that layer and
                    // reused for later rows.
                    if (!externalWallsWithLayersManager.ExternalWallInfo.ContainsKey(layer))
                    {
                        externalWallsWithLayersManager.ExternalWallInfo[layer] = new WallExtraDataOneLayer();
                    }

                    // The flag is set before the wall lookup, so the layer entry and its
                    // HasExecuted come back even when that row's wall cannot be resolved.
                    externalWallsWithLayersManager.ExternalWallInfo[layer].HasExecuted = Convert.ToBoolean(dr["HAS_EXECUTED"]);
                    string wallId = Convert.ToString(dr["WALL_ID"]);
                    // The wall is resolved by unique id in the model document; the as cast gives
                    // null for an absent or non-wall element, and that row adds no wall data.
                    IWall wall = _model.ModelDoc.GetElement(wallId) as IWall;

                    if (wall != null)
                    {
                        bool isOriginal = Convert.ToBoolean(dr["IS_ORIGINAL"]);
                        bool hasDealOForientch = Convert.ToBoolean(dr["HAS_DEALED_ORIENTATION"]);

                        WallExtraData wallData = new WallExtraData
                        {
                            ExteriorWall = wall,
                            IsOriginal = isOriginal,
                            HasDealedOrientation = hasDealOForientch
                        };
                        // WallInstance is not saved; it is rebuilt from the resolved wall through
                        // ModelComponentManager.
                        wallData.WallInstance = _model.ModelComponentManager.GetModelInstance(wall);
                        // Wall data is appended without clearing the layer's existing WallData, so
                        // loading into a manager that already has entries adds to them.
                        externalWallsWithLayersManager.ExternalWallInfo[layer].WallData.Add(wallData);
                    }
                }
            }
        }

        /// <summary>
        ///  保存复制面积图元信息。
        /// </summary>
        private void SaveBuildingAreaCopyInfoWithLayer()
        {
            // The table is dropped and recreated on each save, so it holds only the current copy
            // records.
            string query = "DROP TABLE IF EXISTS BUILDING_AREA_COPIEDINSTANCE_INFO;";
            _dbOperator.ExecuteSQL(query, null);
            _dbOperator.ExecuteSQL(DBScriptContainer.GetCreateTableScript(TableName.Bld_BUILDINGAREA_COPYINFO), null);

            IBuildingAreaWithLayersManager buildingAreaWithLayersManager = _model.BuildingAreaWithLayersManager;
            // One row is written per CopyAndSourceInstance in each layer, repeating the layer's
            // IsCopy and SourceLayer; a layer with no CompareInstances writes no row.
            foreach (var item in buildingAreaWithLayersManager.BuildingAreaInfos)
            {
                foreach (CopyAndSourceInstance copiedInstanceInfo in item.Value.CompareInstances)
                {
                    // A missing source layer, current instance or source instance is written as
                    // the text of Guid.Empty, so those three columns always hold Guid-formatted
                    // text and never null.
                    IDbDataParameter[] ps = new IDbDataParameter[]
                                    {
                                        _dbOperator.ParameterCreator.GetParameter("LAYER_ID",item.Key.Id.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter("IS_COPY",item.Value.IsCopy),
                                        _dbOperator.ParameterCreator.GetParameter("SOURCE_LAYER_ID", 
                                                                                (item.Value.SourceLayer != null) ? 
                                                                                item.Value.SourceLayer.Id.ToString():Guid.Empty.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter("CURRENT_INSTANCE_ID",
                                                                                (copiedInstanceInfo.CurrentInstance != null) ?
                                                                                copiedInstanceInfo.CurrentInstance.Id.ToString() : Guid.Empty.ToString()),
                                        _dbOperator.ParameterCreator.GetParameter("SOURCE_INSTANCE_ID",
                                                                                (copiedInstanceInfo.SourceInstance != null) ?
                                                                                copiedInstanceInfo.SourceInstance.Id.ToString() : Guid.Empty.ToString())
                                    };
                    query = "INSERT INTO BUILDING_AREA_COPIEDINSTANCE_INFO " +
                        "(LAYER_ID, IS_COPY,SOURCE_LAYER_ID,CURRENT_INSTANCE_ID,SOURCE_INSTANCE_ID) " +
                        "VALUES " +
                        "(@LAYER_ID, @IS_COPY,@SOURCE_LAYER_ID,@CURRENT_INSTANCE_ID,@SOURCE_INSTANCE_ID);";
                    _dbOperator.ExecuteSQL(query, ps);
                }
            }
        }
    }
}
