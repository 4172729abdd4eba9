/*
 * Loads and saves two groups of project data between the project database and the in-memory model
 * _model. The first group is the per-layer building-area copy information. The second is the
 * automatic layout settings: GouZaoZhu condition and size data, GuoLiang/ChuangTai and YaDing
 * rules, and QuanLiang rules. Each load reads a table through ReadTableData and returns without
 * touching the model when no DataSet or no table comes back; otherwise it rebuilds the matching
 * manager data from the first table's rows. The GouZaoZhu and QuanLiang saves return when the
 * model holds nothing; otherwise they delete every row of their table and insert one row per item
 * with named parameters, so a save replaces stored rows rather than merging them. The copy-info
 * load looks layers and component instances up by GUID, so it only finds what the model already
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.AutoLayoutManager;
using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// 功能：
    ///     加载整个项目数据的类
    /// </summary>
    public partial class ProjectDataService : IProjectDataService
    {
        #region 房间冲突性检查相关方法

        /// <summary>
        /// 加载建筑面积层间复制信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadBuildingAreaCopyInfosWithLayers()
        {
            // Only the first table of the returned DataSet is read, and each of its rows pairs one
            // copied instance with its source instance on a layer.
            DataSet ds = ReadTableData(TableName.Bld_BUILDINGAREA_COPYINFO);

            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }

            IBuildingAreaWithLayersManager buildingAreaManager = _model.BuildingAreaWithLayersManager;

            // Several rows may name the same layer. IsCopy and SourceLayer are overwritten by each
            // such row, so the last row wins, while CompareInstances grows by one pair per row.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                //当前楼层
                Guid guidLayer = new Guid(Convert.ToString(row[BuildingAreaTableFields.Layer]));
                // new Guid throws FormatException when the column text is not a GUID string, which
                // ends the whole load. When GetLayer yields null, the row is skipped, so rows for
                // layers not in ProjLayerMgr are dropped.
                Layer layer = _model.ProjLayerMgr.GetLayer(guidLayer);

                if (layer == null)
                {
                    continue;
                }

                //源楼层 
                Guid guidSourceLayer = new Guid(Convert.ToString(row[BuildingAreaTableFields.SourceLayer]));
                // Unlike the current layer, the source layer is not checked, so SourceLayer is
                // stored as whatever GetLayer returns.
                Layer sourceLayer = _model.ProjLayerMgr.GetLayer(guidSourceLayer);

                // Creates the layer's entry the first time the layer appears, so later rows for
                // the same layer add to that entry.
                if (!buildingAreaManager.BuildingAreaInfos.ContainsKey(layer))
                {
                    buildingAreaManager.BuildingAreaInfos[layer] = new BuildingAreaDataOneLayer();
                }

                buildingAreaManager.BuildingAreaInfos[layer].IsCopy = Convert.ToBoolean(row[BuildingAreaTableFields.IsCopy]);
                buildingAreaManager.BuildingAreaInfos[layer].SourceLayer = sourceLayer;

                //加载层间复制信息
                Guid guidCopyInstance = new Guid(Convert.ToString(row[BuildingAreaTableFields.CopyInstance]));
                Guid gSourceInstance = new Guid(Convert.ToString(row[BuildingAreaTableFields.SourceInstance]));

                // Neither instance lookup is checked. The pair is added as returned, so it only
                // holds instances that ModelComponentManager already contains when this runs.
                ModelInstance copyInstance = _model.ModelComponentManager.GetComponentInstance(guidCopyInstance);

                ModelInstance sourceInstance = _model.ModelComponentManager.GetComponentInstance(gSourceInstance);

                buildingAreaManager.BuildingAreaInfos[layer].CompareInstances.Add(new CopyAndSourceInstance { CurrentInstance = copyInstance, SourceInstance = sourceInstance });
            }
        }

        #endregion

        #region 自动布房间
        /// <summary>
        /// 保存自动布房间数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveAutoLayoutData()
        {
            //构造柱条件数据
            SaveGouZaoZhuConditionData();

            //构造柱尺寸数据
            SaveGouZaoZhuSizeData();

            //过梁窗台数据
            IAutoLayoutDataManager autoLayoutDataMananger = _model.AutoLayoutDataManager;

            // The GuoLiang and YaDing lists share one save method, which receives the list, the
            // DELETE statement for the rule table and a second table name. An empty list skips the
            // call entirely, so the rows already stored for that list stay in the database.
            if (autoLayoutDataMananger.GuoLiangRuleDatas.Count != 0)
            {
                SaveGuoLiangChuangTaiRuleData(autoLayoutDataMananger.GuoLiangRuleDatas, "DELETE FROM " + TableName.Bld_ATLOT_GLCT_RULE, TableName.Bld_ATLOT_GLCT_DATA);
            }

            //压顶数据
            if (autoLayoutDataMananger.YaDingRuleDatas.Count!=0)
            {
                SaveGuoLiangChuangTaiRuleData(autoLayoutDataMananger.YaDingRuleDatas, "DELETE FROM " + TableName.Bld_ATLOT_YD_RULE, TableName.Bld_ATLOT_YD_DATA);
            }

            // SaveQuanLiangRuleData makes its own empty-list check, so it is called
            // unconditionally.
            SaveQuanLiangRuleData();
        }

        /// <summary>
        /// 加载自动布房间数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadAutoLayoutData()
        {
            //构造柱条件数据
            LoadGouZaoZhuConditionData();

            //构造柱尺寸数据
            LoadGouZaoZhuSizeData();

            //过梁窗台数据和压顶数据的加载
            LoadGuoLiangChuangTaiRuleData();

            //圈梁数据
            LoadQuanLiangRuleData();
        }

        /// <summary>
        /// 加载构造柱自动布置界面条件数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGouZaoZhuConditionData()
        {
            
            // Only Rows[0] of the first table is read; any further rows are ignored.
            DataSet ds = ReadTableData(TableName.Bld_ATLOT_GZZ_CONDTION);

            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }

            IAutoLayoutDataManager autoLayoutDataManager = _model.AutoLayoutDataManager;

            // The new object is assigned to the manager only when a row exists, so an empty table
            // leaves the current GouZaoZhuCondition as it was.
            GouZaoZhuConditionData conditionData = new GouZaoZhuConditionData();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                conditionData.SecondRuleText = Convert.ToDouble(row[ConditionFields.SECONDRULETEXT]);

                conditionData.ThirdRuleTextOne = Convert.ToDouble(row[ConditionFields.THIRDRULETEXTONE]);

                conditionData.ThirdRuleTextTwo = Convert.ToDouble(row[ConditionFields.THIRDRULETEXTTWO]);

                conditionData.ForthRuleText = Convert.ToDouble(row[ConditionFields.FORTHRULETEXT]);

                conditionData.FifthRuleText = Convert.ToDouble(row[ConditionFields.FIFTHRULETEXT]);

                conditionData.SixthRuleText = Convert.ToDouble(row[ConditionFields.SIXTHRULETEXT]);

                conditionData.SecondRuleSelectedItem = Convert.ToString(row[ConditionFields.SECONDRULESELECTEDITEM]);

                conditionData.ThirdRuleSelectedItemOne = Convert.ToString(row[ConditionFields.THIRDRULESELECTEDITEMONE]);

                conditionData.ThirdRuleSelectedItemTwo = Convert.ToString(row[ConditionFields.THIRDRULESELECTEDITEMTWO]);

                conditionData.ForthRuleSelectedItem = Convert.ToString(row[ConditionFields.FORTHRULESELECTEDITEM]);

                conditionData.FifthRuleSelectedItem = Convert.ToString(row[ConditionFields.FIFTHRULESELECTEDITEM]);

                conditionData.SixthRuleSelectedItem = Convert.ToString(row[ConditionFields.SIXTHRULESELECTEDITEM]);

                conditionData.WallSideSelectedItem = Convert.ToString(row[ConditionFields.WallSideSELECTEDITEM]);

                //bool
                conditionData.FirstRuleIsChecked = Convert.ToBoolean(row[ConditionFields.FIRSTRULEISCHECKED]);

                conditionData.SecondRuleIsChecked = Convert.ToBoolean(row[ConditionFields.SECONDRULEISCHECKED]);

                conditionData.ThirdRuleIsChecked = Convert.ToBoolean(row[ConditionFields.THIRDRULEISCHECKED]);

                conditionData.ForthRuleIsChecked = Convert.ToBoolean(row[ConditionFields.FORTHRULEISCHECKED]);

                conditionData.FifthRuleIsChecked = Convert.ToBoolean(row[ConditionFields.FIFTHRULEISCHECKED]);

                conditionData.SixthRuleIsChecked = Convert.ToBoolean(row[ConditionFields.SIXTHRULEISCHECKED]);

                // The manager's condition is replaced by this freshly built object rather than
                // updated field by field.
                autoLayoutDataManager.GouZaoZhuCondition = conditionData;

            }
        }

        /// <summary>
        /// 加载构造柱自动布置界面尺寸条件数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGouZaoZhuSizeData()
        {

            DataSet ds = ReadTableData(TableName.Bld_ATLOT_GZZ_SIZEDATA);

            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }

            IAutoLayoutDataManager autoLayoutDataMananger = _model.AutoLayoutDataManager;

            // The manager's own list is cleared and refilled in place, so any holder of the same
            // list reference sees the loaded rows. If the read returned no table, the return above
            // leaves the list with its previous items.
            IList<GouZaoZhuSizeData> data = autoLayoutDataMananger.GouZaoZhuSizeDatas;

            data.Clear();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                GouZaoZhuSizeData gouZaoZhuData = new GouZaoZhuSizeData();

                gouZaoZhuData.IsLayout = Convert.ToBoolean(row[SizeDataTableFields.ISLAYOUT]);

                // Wall width and length are kept as strings, while MaYaChaLength and the two wall
                // thickness bounds are doubles.
                gouZaoZhuData.WallWidth = Convert.ToString(row[SizeDataTableFields.WALLWIDTH]);//墙垛宽

                gouZaoZhuData.WallLength = Convert.ToString(row[SizeDataTableFields.WALLLEGTH]);//墙垛长

                gouZaoZhuData.BianHao = Convert.ToString(row[SizeDataTableFields.CODE]); //编号

                gouZaoZhuData.Material = Convert.ToString(row[SizeDataTableFields.MATERIAL]);//材质

                gouZaoZhuData.MaYaChaLength = Convert.ToDouble(row[SizeDataTableFields.MAYACHALLRGTH]);//马牙槎长

                gouZaoZhuData.WallThickMore = Convert.ToDouble(row[SizeDataTableFields.WALLTHICKMORE]);

                gouZaoZhuData.WallThickLess = Convert.ToDouble(row[SizeDataTableFields.WALLTHINKLESS]);

                data.Add(gouZaoZhuData);
            }
        }

        /// <summary>
        /// 保存构造柱自动布置界面条件数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveGouZaoZhuConditionData()
        {
            IAutoLayoutDataManager autoLayoutDataManager = _model.AutoLayoutDataManager;

            GouZaoZhuConditionData conditionData = autoLayoutDataManager.GouZaoZhuCondition;

            // A null condition returns before the delete, so the rows already in the table are
            // kept.
            if (conditionData == null)
            {
                return;
            }
            //清空原数据
            _dbOperator.ExecuteSQL("delete from BIM_AUTO_LAYOUT_GOUZAOZHU_CONDITION", null);

            // The delete just above removed every row, so after this insert the table holds only
            // this one row, matching the loader that reads just the first row.
            string sql = @"insert into BIM_AUTO_LAYOUT_GOUZAOZHU_CONDITION 
                        (SECONDRULETEXT,THIRDRULETEXTONE,THIRDRULETEXTTWO,FORTHRULETEXT,FIFTHRULETEXT,
                        SIXTHRULETEXT,SECONDRULESELECTEDITEM,THIRDRULESELECTEDITEMONE,THIRDRULESELECTEDITEMTWO,FORTHRULESELECTEDITEM,
                        FIFTHRULESELECTEDITEM,SIXTHRULESELECTEDITEM,WALLSIDESELECTEDITEM,FIRSTRULEISCHECKED,
                        SECONDRULEISCHECKED,THIRDRULEISCHECKED,FORTHRULEISCHECKED,FIFTHRULEISCHECKED,SIXTHRULEISCHECKED)
                        values
                        (:SECONDRULETEXT,:THIRDRULETEXTONE,:THIRDRULETEXTTWO,:FORTHRULETEXT,:FIFTHRULETEXT,
                        :SIXTHRULETEXT,:SECONDRULESELECTEDITEM,:THIRDRULESELECTEDITEMONE,:THIRDRULESELECTEDITEMTWO,:FORTHRULESELECTEDITEM,
                        :FIFTHRULESELECTEDITEM,:SIXTHRULESELECTEDITEM,:WALLSIDESELECTEDITEM,:FIRSTRULEISCHECKED,
                        :SECONDRULEISCHECKED,:THIRDRULEISCHECKED,:FORTHRULEISCHECKED,:FIFTHRULEISCHECKED,:SIXTHRULEISCHECKED)";

            // Each colon-prefixed placeholder in the statement is bound by the name passed to
            // GetParameter, so every ConditionFields name used here has to match its placeholder.
            IDbDataParameter[] param = new[]{
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.SECONDRULETEXT,conditionData.SecondRuleText),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.THIRDRULETEXTONE,conditionData.ThirdRuleTextOne),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.THIRDRULETEXTTWO,conditionData.ThirdRuleTextTwo),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FORTHRULETEXT,conditionData.ForthRuleText),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FIFTHRULETEXT,conditionData.FifthRuleText),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.SIXTHRULETEXT,conditionData.SixthRuleText),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.SECONDRULESELECTEDITEM,conditionData.SecondRuleSelectedItem),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.THIRDRULESELECTEDITEMONE,conditionData.ThirdRuleSelectedItemOne),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.THIRDRULESELECTEDITEMTWO,conditionData.ThirdRuleSelectedItemTwo),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FORTHRULESELECTEDITEM,conditionData.ForthRuleSelectedItem),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FIFTHRULESELECTEDITEM,conditionData.FifthRuleSelectedItem),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.SIXTHRULESELECTEDITEM,conditionData.SixthRuleSelectedItem),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.WallSideSELECTEDITEM,conditionData.WallSideSelectedItem),

                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FIRSTRULEISCHECKED,conditionData.FirstRuleIsChecked),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.SECONDRULEISCHECKED,conditionData.SecondRuleIsChecked),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.THIRDRULEISCHECKED,conditionData.ThirdRuleIsChecked),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FORTHRULEISCHECKED,conditionData.ForthRuleIsChecked),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.FIFTHRULEISCHECKED,conditionData.FifthRuleIsChecked),
                        _dbOperator.ParameterCreator.GetParameter(ConditionFields.SIXTHRULEISCHECKED,conditionData.SixthRuleIsChecked),

                                                                        };
            _dbOperator.ExecuteSQL(sql, param);
        }

        /// <summary>
        /// 保存构造柱尺寸条件数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveGouZaoZhuSizeData()
        {
            IAutoLayoutDataManager autoLayoutDataManager = _model.AutoLayoutDataManager;

            IList<GouZaoZhuSizeData> sizeDatas = autoLayoutDataManager.GouZaoZhuSizeDatas;

            // An empty list returns before the delete, so clearing all sizes in the model does not
            // clear the stored table.
            if (sizeDatas.Count == 0)
            {
                return;
            }
            //清空原数据
            _dbOperator.ExecuteSQL("delete from BIM_AUTO_LAYOUT_GOUZAOZHU_SIZEDATA", null);

            // One INSERT per list item, in list order, after the table was emptied above.
            foreach (GouZaoZhuSizeData data in sizeDatas)
            {
                string sql = @"insert into BIM_AUTO_LAYOUT_GOUZAOZHU_SIZEDATA 
                        (ISLAYOUT,WALLWIDTH,WALLLEGTH,CODE,MATERIAL,
                        MAYACHALLRGTH,WALLTHICKMORE,WALLTHINKLESS)
                        values
                        (:ISLAYOUT,:WALLWIDTH,:WALLLEGTH,:CODE,:MATERIAL,
                        :MAYACHALLRGTH,:WALLTHICKMORE,:WALLTHINKLESS)";

                // Values go in as the properties hold them: IsLayout as bool, WallWidth,
                // WallLength, BianHao and Material as strings, and the rest as doubles.
                IDbDataParameter[] param = new[]{
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.ISLAYOUT,data.IsLayout),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.WALLWIDTH,data.WallWidth),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.WALLLEGTH,data.WallLength),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.CODE,data.BianHao),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.MATERIAL,data.Material),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.MAYACHALLRGTH,data.MaYaChaLength),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.WALLTHICKMORE,data.WallThickMore),
                        _dbOperator.ParameterCreator.GetParameter(SizeDataTableFields.WALLTHINKLESS,data.WallThickLess),
                                                                        };
                _dbOperator.ExecuteSQL(sql, param);
            }
        }

        /// <summary>
        /// 加载圈梁自动布置界面条件数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadQuanLiangRuleData()
        {

            DataSet ds = ReadTableData(TableName.Bld_ATLOT_QL_RULE);

            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }

            IAutoLayoutDataManager autoLayoutDataManager = _model.AutoLayoutDataManager;

            IList<QuanLiangRuleData> quanLiangDatas = autoLayoutDataManager.QuanLiangRuleDatas;

            // Cleared and refilled in place, as with the GouZaoZhu sizes; if no table came back,
            // the earlier items stay.
            quanLiangDatas.Clear();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                QuanLiangRuleData quanLiangRuleData = new QuanLiangRuleData();

                // Convert.ToInt32 parses a stored string back to a number, so stored "2" loads as
                // 2, and text that is not an integer throws FormatException.
                quanLiangRuleData.SelectedRule = Convert.ToInt32(row[QuanLiangTableFields.SELECTEDRULE]);

                quanLiangRuleData.Width = Convert.ToString(row[QuanLiangTableFields.WIDTH]);

                quanLiangRuleData.Height = Convert.ToString(row[QuanLiangTableFields.HEIGHT]);

                quanLiangRuleData.BianHao = Convert.ToString(row[QuanLiangTableFields.CODE]);

                quanLiangRuleData.Material = Convert.ToString(row[QuanLiangTableFields.MATERIAL]);
       
                // The two interval columns become a two-item RuleDatas list. Index 0 comes from
                // INTERVALRULEZEROTEXT and index 1 from INTERVALRULEONETEXT, the same positions
                // the save reads back.
                double zero=Convert.ToDouble(row[QuanLiangTableFields.INTERVALRULEZEROTEXT]);

                double one=Convert.ToDouble(row[QuanLiangTableFields.INTERVALRULEONETEXT]);

                quanLiangRuleData.RuleDatas = new List<double> { zero, one };

                quanLiangRuleData.WallThickMore = Convert.ToDouble(row[QuanLiangTableFields.WALLTHICKMORE]);

                quanLiangRuleData.WallThickLess = Convert.ToDouble(row[QuanLiangTableFields.WALLTHINKLESS]);

                quanLiangDatas.Add(quanLiangRuleData);
            }
        }

        /// <summary>
        /// 保存圈梁数据界面数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveQuanLiangRuleData()
        {
            IAutoLayoutDataManager autoLayoutDataManager = _model.AutoLayoutDataManager;

            IList<QuanLiangRuleData> quanLiangDatas = autoLayoutDataManager.QuanLiangRuleDatas;

            // An empty list returns before the delete, leaving the stored rows untouched.
            if (quanLiangDatas.Count == 0)
            {
                return;
            }
            _dbOperator.ExecuteSQL("delete from BIM_AUTO_LAYOUT_QUANLIANG_RULE", null);

            foreach (QuanLiangRuleData data in quanLiangDatas)
            {
                // Missing interval values default to 0. A null RuleDatas stores 0 and 0, a list
                // {1200} stores 1200 and 0, and a list {1200, 800, 500} stores 1200 and 800,
                // ignoring items past index 1.
                double zerotext = 0, onetext = 0;
                if (data.RuleDatas != null)
                {
                    for (int i = 0; i < data.RuleDatas.Count; i++)
                    {
                        if (i == 0)
                        {
                            zerotext = data.RuleDatas[i];
                        }

                        if (i == 1)
                        {
                            onetext = data.RuleDatas[i];
                        }
                    }
                }

                #region 保存输入
                string sql = @"insert into BIM_AUTO_LAYOUT_QUANLIANG_RULE 
                        (SELECTEDRULE,WIDTH,HEIGHT,CODE,MATERIAL,
                        INTERVALRULEZEROTEXT,INTERVALRULEONETEXT,WALLTHICKMORE,WALLTHINKLESS)
                        values
                        (:SELECTEDRULE,:WIDTH,:HEIGHT,:CODE,:MATERIAL,
                        :INTERVALRULEZEROTEXT,:INTERVALRULEONETEXT,:WALLTHICKMORE,:WALLTHINKLESS)";

                // SelectedRule is passed as its ToString text, and LoadQuanLiangRuleData turns it
                // back into an int with Convert.ToInt32.
                IDbDataParameter[] param = new[]{
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.SELECTEDRULE,data.SelectedRule.ToString()),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.WIDTH,data.Width),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.HEIGHT,data.Height),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.CODE,data.BianHao),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.MATERIAL,data.Material),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.INTERVALRULEZEROTEXT,zerotext),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.INTERVALRULEONETEXT,onetext),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.WALLTHICKMORE,data.WallThickMore),
                        _dbOperator.ParameterCreator.GetParameter(QuanLiangTableFields.WALLTHINKLESS,data.WallThickLess),
                                                                        };
                #endregion

                // Each item's insert runs as its own ExecuteSQL call after the single delete.
                _dbOperator.ExecuteSQL(sql, param);
            }
        }

        /// <summary>
        /// 加载过梁窗台数据和压顶数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGuoLiangChuangTaiRuleData()
        {
            // Both tables are read before either list is touched. Each one is then checked and
            // loaded on its own, so a missing GuoLiang table does not stop the YaDing rows from
            // loading, and the reverse also holds.
            DataSet ds = ReadTableData(TableName.Bld_ATLOT_GLCT_RULE);

            DataSet ds1 = ReadTableData(TableName.Bld_ATLOT_YD_RULE);

            IAutoLayoutDataManager autoLayoutDataManager = _model.AutoLayoutDataManager;

            //过梁窗台数据
            if (ds != null && ds.Tables.Count != 0)
            {
                // The manager's GuoLiang list is cleared and refilled in place; when ds has no
                // table, the list keeps its earlier items.
                IList<GuoLiangChuangTaiRuleData> glctData = autoLayoutDataManager.GuoLiangRuleDatas;

                glctData.Clear();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var guoLiangRuleData = new GuoLiangChuangTaiRuleData();

                    guoLiangRuleData.BianHao = Convert.ToString(row[GuoLiangChuangTaiTableFields.CODE]);

                    guoLiangRuleData.Material = Convert.ToString(row[GuoLiangChuangTaiTableFields.MATERIAL]);

                    guoLiangRuleData.WallThickMore = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.WALLTHICKMORE]);

                    guoLiangRuleData.WallThickLess = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.WALLTHINKLESS]);

                    guoLiangRuleData.OpeningWideMore = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.OPENINGWIDEMORE]);

                    guoLiangRuleData.OpeningWideLess = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.OPENINGWIDELESS]);

                    guoLiangRuleData.Height = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.HEIGHT]);

                    guoLiangRuleData.Length = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.LENGTH]);

                    // The IsCheck column fills IsSelected; like the numeric columns, a DBNull
                    // value here throws.
                    guoLiangRuleData.IsSelected = Convert.ToBoolean(row[GuoLiangChuangTaiTableFields.IsCheck]);

                    glctData.Add(guoLiangRuleData);
                }
            }


            //压顶数据
            if (ds1 != null && ds1.Tables.Count != 0)
            {
                // YaDing rows use the same GuoLiangChuangTaiRuleData type and the same
                // GuoLiangChuangTaiTableFields column names as the GuoLiang rows, so the YaDing
                // table has to carry all of these columns for the load to succeed.
                IList<GuoLiangChuangTaiRuleData> ydDatas = autoLayoutDataManager.YaDingRuleDatas;

                ydDatas.Clear();
                foreach (DataRow row in ds1.Tables[0].Rows)
                {
                    var yaDingRuleData = new GuoLiangChuangTaiRuleData();

                    yaDingRuleData.BianHao = Convert.ToString(row[GuoLiangChuangTaiTableFields.CODE]);

                    yaDingRuleData.Material = Convert.ToString(row[GuoLiangChuangTaiTableFields.MATERIAL]);

                    yaDingRuleData.WallThickMore = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.WALLTHICKMORE]);

                    yaDingRuleData.WallThickLess = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.WALLTHINKLESS]);

                    yaDingRuleData.OpeningWideMore = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.OPENINGWIDEMORE]);

                    yaDingRuleData.OpeningWideLess = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.OPENINGWIDELESS]);

                    yaDingRuleData.Height = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.HEIGHT]);

                    yaDingRuleData.Length = Convert.ToDouble(row[GuoLiangChuangTaiTableFields.LENGTH]);

                    yaDingRuleData.IsSelected = Convert.ToBoolean(row[GuoLiangChuangTaiTableFields.IsCheck]);

                    ydDatas.Add(yaDingRuleData);
                }
            }
        }
        #endregion
    }
}
