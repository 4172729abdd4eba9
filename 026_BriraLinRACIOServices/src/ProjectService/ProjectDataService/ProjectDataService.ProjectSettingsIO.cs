/*
 * Copies project settings between the in-memory model (_model) and database tables through
 * _dbOperator, in both directions. Each Save method first deletes every row of its table and then
 * inserts one row per item held by the matching manager, so a save replaces the table's contents
 * rather than merging with them. Each Load method reads its table with ReadTableData and returns
 * without changes when no table comes back; otherwise it adds the rows to the model. Lists of
 * layers and component types are turned into strings on save and turned back into lists on load
 * through ProjLayerMgr and ComponentGroupManager. Structure settings are saved and loaded as five
 * groups, one table each, in a fixed order.
 */
namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService {
    using BriraLin.Framework;
    using BriraLin.Framework.Database;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.Core.IO;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.ProjectDataEntity;
    using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
    using BriraLin.RvtWrapper.Core.DB;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data;

    /// <summary>
    /// 项目数据服务类
    /// </summary>
    public partial class ProjectDataService : IProjectDataService {

        #region 方法

        #region 工程局部规则
        /// <summary>
        /// 保存项目局部规则
        /// </summary>
        private void SaveProjectLocalRule() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from ProjectLocalRule", null);
            //保存数据
            foreach (var pair in this._model.ProjLocalRuleMgr.ProjectLocalRules) {
                // Index is turned into its string form before binding, while Value is passed as it
                // is; the column types decide how each is stored.
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("Index", pair.Index.ToString()),
                    this._dbOperator.ParameterCreator.GetParameter("Value", pair.Value)
                };
                // Index is quoted because INDEX is a reserved word in SQL, and an unquoted column
                // name would make the statement fail.
                this._dbOperator.ExecuteSQL("insert into ProjectLocalRule(\"Index\",Value) values(@Index, @Value)", dps);
            }
        }

        /// <summary>
        /// 加载项目局部规则
        /// </summary>
        private void LoadProjectLocalRule() {
            // The select quotes Index for the same reason as the insert in SaveProjectLocalRule.
            DataSet ds = this.ReadTableData("select Value, \"Index\" from ProjectLocalRule");
            // A null DataSet or one with no tables loads nothing and leaves the rule list as it
            // was.
            if (null == ds || ds.Tables.Count == 0) {
                return;
            }

            // Rows are appended to ProjectLocalRules without clearing it first, so the loaded
            // rules are added to whatever the list already holds.
            foreach (DataRow row in ds.Tables[0].Rows) {
                ProjectLocalRule rule = new ProjectLocalRule() {
                    Index = Convert.ToInt32(row["Index"]),
                    Value = Convert.ToDouble(row["Value"]),
                };
                this._model.ProjLocalRuleMgr.ProjectLocalRules.Add(rule);
            }
        }
        #endregion

        #region 经典方案测量参数
        /// <summary>
        /// 保存经典方案测量设置
        /// </summary>
        private void SaveProjectMeasure() {
            //清空数据
            _dbOperator.ExecuteSQL("delete from ProjectMeasure", null);
            // Each index becomes its own row, so an empty Indexes collection leaves the table
            // empty after the delete above.
            foreach (int index in this._model.ProjMeasureMgr.Measure.Indexes) {
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("Indexes", index.ToString())
                };
                // The index is bound as text, and LoadProjectMeasure reads it back with
                // Convert.ToInt32.
                this._dbOperator.ExecuteSQL("insert into ProjectMeasure(Indexes) values(@Indexes)", dps);
            }
        }

        /// <summary>
        /// 加载经典方案测量设置
        /// </summary>
        private void LoadProjectMeasure() {
            DataSet ds = this.ReadTableData("select Indexes from ProjectMeasure");
            if (null == ds || ds.Tables.Count == 0) {
                return;
            }
            // Indexes are appended to the existing collection without clearing it, in the order
            // the rows come back from the query.
            foreach (DataRow row in ds.Tables[0].Rows) {
                _model.ProjMeasureMgr.Measure.Indexes.Add(Convert.ToInt32(row["Indexes"]));
            }
        }
        #endregion

        #region 工程楼层参数相关
        /// <summary>
        /// 保存工程楼层参数数据源
        /// </summary>
        private void SaveProjectLayer() {
            //清空数据
            _dbOperator.ExecuteSQL("delete from ProjectLayer", null);
            // One row per layer, and the layer's ViewRange values are flattened into extra columns
            // of the same row instead of a separate table.
            foreach (Layer layer in this._model.ProjLayerMgr.Layers) {
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("Id",layer.Id.ToString()),
                    this._dbOperator.ParameterCreator.GetParameter("RvtId",layer.RvtId),
                    this._dbOperator.ParameterCreator.GetParameter("Name",layer.Name),
                    this._dbOperator.ParameterCreator.GetParameter("Level",layer.Level),
                    this._dbOperator.ParameterCreator.GetParameter("Height",layer.Height),
                    this._dbOperator.ParameterCreator.GetParameter("Area",layer.Area),
                    this._dbOperator.ParameterCreator.GetParameter("ConnectAmount",layer.ConnectAmount.ToString()),
                    this._dbOperator.ParameterCreator.GetParameter("StandardLayer",layer.StandardLayer.ToString()),
                    this._dbOperator.ParameterCreator.GetParameter("Instruction",layer.Instruction),
                    this._dbOperator.ParameterCreator.GetParameter("IsBase",layer.IsBase),
                    this._dbOperator.ParameterCreator.GetParameter("TopClipPlaneLevel",layer.ViewRange.TopClipPlaneLevel),
                    this._dbOperator.ParameterCreator.GetParameter("CutPlaneLevel",layer.ViewRange.CutPlaneLevel),
                    this._dbOperator.ParameterCreator.GetParameter("BottomClipPlaneLevel",layer.ViewRange.BottomClipPlaneLevel),
                    this._dbOperator.ParameterCreator.GetParameter("ViewDepthPlaneLevel",layer.ViewRange.ViewDepthPlaneLevel),
                    this._dbOperator.ParameterCreator.GetParameter("TopClipPlaneOffset",layer.ViewRange.TopClipPlaneOffset),
                    this._dbOperator.ParameterCreator.GetParameter("CutPlaneOffset",layer.ViewRange.CutPlaneOffset),
                    this._dbOperator.ParameterCreator.GetParameter("BottomClipPlaneOffset",layer.ViewRange.BottomClipPlaneOffset),
                    this._dbOperator.ParameterCreator.GetParameter("ViewDepthPlaneOffset",layer.ViewRange.ViewDepthPlaneOffset),
                    this._dbOperator.ParameterCreator.GetParameter("ViewDisplayStyle",layer.ViewRange.ViewDisplayStyle),
                    this._dbOperator.ParameterCreator.GetParameter("ViewUnderlay",layer.ViewRange.ViewUnderlay)
                };

                // The column list and the @ parameter list must stay in the same order and count
                // as the dps array, and as the names read in LoadProjectLayer.
                this._dbOperator.ExecuteSQL("insert into ProjectLayer(Id,RvtId,Name,Level,Height,Area,ConnectAmount,StandardLayer,Instruction,IsBase,TopClipPlaneLevel,CutPlaneLevel,BottomClipPlaneLevel,ViewDepthPlaneLevel,TopClipPlaneOffset,CutPlaneOffset,BottomClipPlaneOffset,ViewDepthPlaneOffset,ViewDisplayStyle,ViewUnderlay) values(@Id,@RvtId,@Name,@Level,@Height,@Area,@ConnectAmount,@StandardLayer,@Instruction,@IsBase,@TopClipPlaneLevel,@CutPlaneLevel,@BottomClipPlaneLevel,@ViewDepthPlaneLevel,@TopClipPlaneOffset,@CutPlaneOffset,@BottomClipPlaneOffset,@ViewDepthPlaneOffset,@ViewDisplayStyle,@ViewUnderlay)", dps);
            }
        }

        /// <summary>
        /// 加载工程楼层参数数据源
        /// </summary>
        private void LoadProjectLayer() {
            // Load reads every column the table has. If the view-range columns are missing from
            // the table, the try block below handles the absent columns.
            DataSet ds = this.ReadTableData("select * from ProjectLayer");
            // A null DataSet or one with no tables leaves the layer list unchanged.
            if (null == ds || ds.Tables.Count == 0) {
                return;
            }

            foreach (DataRow row in ds.Tables[0].Rows) {
                // These ten columns sit outside the try block, so a missing column or a failed
                // conversion here throws out of the method; layers added by earlier rows stay in
                // the list.
                Layer layer = new Layer() {
                    Id = new Guid(Convert.ToString(row["Id"])),
                    RvtId = Convert.ToString(row["RvtId"]),
                    Name = Convert.ToString(row["Name"]),
                    Level = Convert.ToDouble(row["Level"]),
                    Height = Convert.ToDouble(row["Height"]),
                    Area = Convert.ToDouble(row["Area"]),
                    ConnectAmount = Convert.ToInt32(row["ConnectAmount"]),
                    StandardLayer = Convert.ToInt32(row["StandardLayer"]),
                    Instruction = Convert.ToString(row["Instruction"]),
                    IsBase = Convert.ToBoolean(row["IsBase"])
                };

                // The view-range values are loaded separately so that a table without these
                // columns still yields usable layers. Any exception here stops at the first
                // failing field; fields set before it keep the loaded values, and later ones keep
                // whatever Layer gives them.
                try {
                    layer.ViewRange.TopClipPlaneLevel = Convert.ToString(row["TopClipPlaneLevel"]);
                    layer.ViewRange.CutPlaneLevel = Convert.ToString(row["CutPlaneLevel"]);
                    layer.ViewRange.BottomClipPlaneLevel = Convert.ToString(row["BottomClipPlaneLevel"]);
                    layer.ViewRange.ViewDepthPlaneLevel = Convert.ToString(row["ViewDepthPlaneLevel"]);
                    layer.ViewRange.TopClipPlaneOffset = Convert.ToDouble(row["TopClipPlaneOffset"]);
                    layer.ViewRange.CutPlaneOffset = Convert.ToDouble(row["CutPlaneOffset"]);
                    layer.ViewRange.BottomClipPlaneOffset = Convert.ToDouble(row["BottomClipPlaneOffset"]);
                    layer.ViewRange.ViewDepthPlaneOffset = Convert.ToDouble(row["ViewDepthPlaneOffset"]);
                    // The display style is stored as an integer and cast back without a range
                    // check, so an integer outside DisplayStyle still becomes an enum value.
                    layer.ViewRange.ViewDisplayStyle = (DisplayStyle)Convert.ToInt32(row["ViewDisplayStyle"]);
                    layer.ViewRange.ViewUnderlay = Convert.ToString(row["ViewUnderlay"]);
                }
                catch (Exception) {
                    // The failure is only logged, and the layer is still added below; with older
                    // tables this warning is written once for every layer row.
                    FrameworkSetting.Logger.Warn("The Version Is Too Low To Enable The New Edtion Funciton - Floor View Setting");
                }

                // Layers are appended without clearing the list first.
                this._model.ProjLayerMgr.Layers.Add(layer);
            }
        }
        #endregion

        #region 楼层拥有者设置
        /// <summary>
        /// 保存业务楼层规则
        /// </summary>
        private void SaveLayerOwner() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from ProjectLayerOwner", null);
            // One row per mode. The mode's component types are joined into a comma-separated
            // string of their integer values; for example, types with values 3 and 7 give "3,7",
            // and a mode with no types gives an empty string.
            foreach (LayerOwnerMode mode in this._model.LayerOwnerMgr.GetAllModes()) {
                string strs = string.Empty;
                foreach (ComponentType type in this._model.LayerOwnerMgr.GetComponentTypes(mode)) {
                    // The first value is written without a leading comma; each later one is
                    // appended after a comma.
                    if (!string.IsNullOrEmpty(strs)) {
                        strs = string.Format("{0},{1}", strs, ((int)type).ToString());
                    }
                    else {
                        strs = ((int)type).ToString();
                    }
                }
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("Mode",((int)mode).ToString()),
                    this._dbOperator.ParameterCreator.GetParameter("Indexes", strs)
                };
                this._dbOperator.ExecuteSQL("insert into ProjectLayerOwner(Mode, Indexes) values(@Mode, @Indexes)", dps);
            }

        }

        /// <summary>
        /// 加载楼层拥有者信息
        /// </summary>
        private void LoadLayerOwnerData() {
            // Identifiers are quoted with brackets here, unlike the double quotes used for Index
            // above.
            DataSet ds = this.ReadTableData("select [Mode], [Indexes] from [ProjectLayerOwner]");
            if (null == ds || ds.Tables.Count == 0) {
                return;
            }
            foreach (DataRow row in ds.Tables[0].Rows) {
                string modeStr = Convert.ToString(row["Mode"]);
                string categories = Convert.ToString(row["Indexes"]);
                // If the Mode text does not parse as an integer, the entries for that row are
                // filed under Undefined.
                LayerOwnerMode mode = LayerOwnerMode.Undefined;
                // Convert.ToString turns a DBNull cell into an empty string, which splits into a
                // single empty element; that element fails TryParse, so a row with no types adds
                // nothing.
                string[] s = categories.Split(',');
                int iResult;
                if (int.TryParse(modeStr, out iResult)) {
                    mode = (LayerOwnerMode)iResult;
                }
                int cateResult;
                foreach (string str in s) {
                    // Pieces that are not integers are skipped without warning; any integer is
                    // cast to ComponentType without a range check.
                    if (int.TryParse(str, out cateResult)) {
                        ComponentType category = (ComponentType)cateResult;
                        this._model.LayerOwnerMgr.Add(mode, category);
                    }
                }
            }
        }
        #endregion

        #region 工程结构柱数据定义
        /// <summary>
        /// 保存结构信息
        /// </summary>
        private void SaveProjectStructureSet() {
            // Each setting group has its own table, and each method clears and rewrites only its
            // own table.
            SaveStructureSetTcl();
            SaveStructureSetQtcl();
            SaveStructureSetKzdj();
            SaveStructureSetJdff();
            SaveStructureSetJglx();
        }

        /// <summary>
        /// 保存结构设置
        /// </summary>
        private void SaveStructureSetTcl() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from ProjectStructureSetTcl", null);
            // The layer and component-type lists are turned into strings by the managers;
            // LoadStructureSetTcl reverses this with ConvertStringToLayers and
            // ConvertStringToComponentTypes, so the two pairs must use the same format.
            foreach (ProjectTclSetting setting in this._model.ProjStructureSetMgr.ProjectTclSettings) {
                string layerIds = this._model.ProjLayerMgr.ConvertLayersToString(setting.Layers);
                string actionTypeIds = this.ComponentGroupManager.ConvertComponentTypesToString(setting.ComponentTypeIds);
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("LayerIds",layerIds),
                    this._dbOperator.ParameterCreator.GetParameter("ActionTypeIds",actionTypeIds),
                    this._dbOperator.ParameterCreator.GetParameter("Clmc",setting.Clmc),
                    this._dbOperator.ParameterCreator.GetParameter("Qddj",setting.Qddj),
                    this._dbOperator.ParameterCreator.GetParameter("Jbzz",setting.Jbzz)
                };
                this._dbOperator.ExecuteSQL("insert into ProjectStructureSetTcl(LayerIds, ActionTypeIds, Clmc, Qddj, Jbzz) values(@LayerIds, @ActionTypeIds, @Clmc, @Qddj, @Jbzz)", dps);
            }
        }

        /// <summary>
        /// 保存结构设置 -- 墙体
        /// </summary>
        private void SaveStructureSetQtcl() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from ProjectStructureSetqtcl", null);
            // Same pattern as SaveStructureSetTcl, with wall columns in place of the Tcl fields.
            foreach (ProjectQtclSetting setting in this._model.ProjStructureSetMgr.ProjectQtclSettings) {
                string layerIds = this._model.ProjLayerMgr.ConvertLayersToString(setting.Layers);
                string actionTypeIds = this.ComponentGroupManager.ConvertComponentTypesToString(setting.ComponentTypeIds);
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("LayerIds",layerIds),
                    this._dbOperator.ParameterCreator.GetParameter("ActionTypeIds",actionTypeIds),
                    this._dbOperator.ParameterCreator.GetParameter("Sjmc",setting.Sjmc),
                    this._dbOperator.ParameterCreator.GetParameter("Sjdj",setting.Sjdj),
                    this._dbOperator.ParameterCreator.GetParameter("Qtmc",setting.Qtmc)
                };
                this._dbOperator.ExecuteSQL("insert into projectstructuresetqtcl(LayerIds, ActionTypeIds, Sjmc, Sjdj, Qtmc) values(@LayerIds, @ActionTypeIds, @Sjmc, @Sjdj, @Qtmc)", dps);
            }
        }

        /// <summary>
        /// 保存结构设置
        /// </summary>
        private void SaveStructureSetKzdj() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from projectstructurekzdjqtcl", null);
            foreach (ProjectKzdjSetting setting in this._model.ProjStructureSetMgr.ProjectKzdjSettings) {
                string layerIds = this._model.ProjLayerMgr.ConvertLayersToString(setting.Layers);
                string actionTypeIds = this.ComponentGroupManager.ConvertComponentTypesToString(setting.ComponentTypeIds);
                // Kzdj and Jdff settings also carry construct type ids, which are turned into a
                // string alongside the layer and component-type lists.
                string constructTypeIds = this.ComponentGroupManager.ConvertConstructTypeIdsToString(setting.ConstructTypeIds);
                // Kzdj is bound through ToString, while the other fields are passed as strings
                // already.
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("LayerIds",layerIds),
                    this._dbOperator.ParameterCreator.GetParameter("ActionTypeIds",actionTypeIds),
                    this._dbOperator.ParameterCreator.GetParameter("ConstructTypeIds",constructTypeIds),
                    this._dbOperator.ParameterCreator.GetParameter("Kzdj",setting.Kzdj.ToString())
                };
                this._dbOperator.ExecuteSQL("insert into projectstructurekzdjqtcl(LayerIds, ActionTypeIds, ConstructTypeIds, Kzdj) values(@LayerIds, @ActionTypeIds, @ConstructTypeIds, @Kzdj)", dps);
            }
        }

        /// <summary>
        /// 保存结构设置
        /// </summary>
        private void SaveStructureSetJdff() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from projectstructurejdffqtcl", null);
            foreach (ProjectJdffSetting setting in this._model.ProjStructureSetMgr.ProjectJdffSettings) {
                string layerIds = this._model.ProjLayerMgr.ConvertLayersToString(setting.Layers);
                string actionTypeIds = this.ComponentGroupManager.ConvertComponentTypesToString(setting.ComponentTypeIds);
                string constructTypeIds = this.ComponentGroupManager.ConvertConstructTypeIdsToString(setting.ConstructTypeIds);
                // Jdff is passed as it is, unlike Kzdj in SaveStructureSetKzdj.
                IDbDataParameter[] dps = new IDbDataParameter[] {
                    this._dbOperator.ParameterCreator.GetParameter("LayerIds",layerIds),
                    this._dbOperator.ParameterCreator.GetParameter("ActionTypeIds",actionTypeIds),
                    this._dbOperator.ParameterCreator.GetParameter("ConstructTypeIds",constructTypeIds),
                    this._dbOperator.ParameterCreator.GetParameter("Jdff",setting.Jdff)
                };
                this._dbOperator.ExecuteSQL("insert into projectstructurejdffqtcl(LayerIds, ActionTypeIds, ConstructTypeIds, Jdff) values(@LayerIds, @ActionTypeIds, @ConstructTypeIds, @Jdff)", dps);
            }
        }

        /// <summary>
        /// 保存结构设置
        /// </summary>
        private void SaveStructureSetJglx() {
            //清空数据
            this._dbOperator.ExecuteSQL("delete from projectstructurejglxqtcl", null);
            foreach (ProjectJglxSetting setting in this._model.ProjStructureSetMgr.ProjectJglxSettings) {
                // The row stores the construct type's Name, not its id. A setting whose
                // ConstructTypeId the ComponentGroupManager does not resolve is dropped from the
                // save.
                ConstructType wrapper = this.ComponentGroupManager.GetConstructType(setting.ConstructTypeId);
                if (null != wrapper) {
                    IDbDataParameter[] dps = new IDbDataParameter[] {
                        this._dbOperator.ParameterCreator.GetParameter("Wrapper",wrapper.Name),
                        this._dbOperator.ParameterCreator.GetParameter("Code",setting.Code)
                    };
                    this._dbOperator.ExecuteSQL("insert into projectstructurejglxqtcl(Wrapper, Code) values(@Wrapper, @Code)", dps);
                }
            }

        }

        /// <summary>
        /// 加载结构信息
        /// </summary>
        private void LoadProjectStructureSet() {
            // The loads run in the same order as the saves in SaveProjectStructureSet.
            this.LoadStructureSetTcl();
            this.LoadStructureSetQtcl();
            this.LoadStructureSetKzdj();
            this.LoadStructureSetJdff();
            this.LoadStructureSetJglx();
        }

        /// <summary>
        /// 加载结构设置
        /// </summary>
        private void LoadStructureSetTcl() {
            // Only the five columns written by SaveStructureSetTcl are read.
            DataSet ds = this.ReadTableData("select LayerIds, ActionTypeIds, Clmc, Qddj, Jbzz from ProjectStructureSetTcl");
            if (null == ds || ds.Tables.Count == 0) {
                return;
            }
            // The settings are cleared only after a table has come back, so a failed read leaves
            // the existing Tcl settings in place. Unlike the other loaders in this file, this one
            // replaces the collection instead of appending to it.
            this._model.ProjStructureSetMgr.ProjectTclSettings.Clear();
            foreach (DataRow row in ds.Tables[0].Rows) {
                // The layer and component-type lists are rebuilt from the strings that
                // SaveStructureSetTcl wrote.
                IList<Layer> layers = this._model.ProjLayerMgr.ConvertStringToLayers(Convert.ToString(row["LayerIds"]));
                IList<ComponentType> wrappers = this.ComponentGroupManager.ConvertStringToComponentTypes(Convert.ToString(row["ActionTypeIds"]));
                ProjectTclSetting setting = new ProjectTclSetting() {
                    Layers = layers,
                    ComponentTypeIds = wrappers,
                    Clmc = Convert.ToString(row["Clmc"]),
                    Qddj = Convert.ToString(row["Qddj"]),
                    Jbzz = Convert.ToString(row["Jbzz"])
                };
                // Settings are added in row order, into the list cleared above.
                this._model.ProjStructureSetMgr.ProjectTclSettings.Add(setting);
            }
        }
        #endregion

        #endregion
    }
}
