/*
 * Saves a Revit model's project data into an SQLite file and reads it back. SaveProjectData writes
 * to a sibling ".tmp" file inside one transaction, running a fixed sequence of per-table save
 * steps, and copies that file over the target only after the commit; the temporary file is then
 * deleted. LoadProjectData opens the target file directly, with no transaction, and runs matching
 * load steps, stopping early when the file's version year is newer than the current one. Both
 * entry points set the _model and _dbOperator fields that every Save and Load helper reads, so the
 * helpers only work during one of those calls. ReadTableData handles the table reads and returns
 * null for a missing table, which each loader treats as nothing to load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    /// <summary>
    /// Reads / writes project data to a project database file.
    /// </summary>
    [Export(typeof (IProjectDataService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ProjectDataService : IProjectDataService
    {
        /// <summary>
        /// Set by each Save or Load call. Because the part is exported as Shared, the fields hold
        /// whichever model and database the latest call set.
        /// </summary>
        private IRevitModel _model;
        private IDbOperator _dbOperator;
        private readonly IList<Guid> _invalidInstanceGuids;

        #region Dependency import properties

        /// <summary>
        /// Filled by MEF composition when the part is composed. It writes and reads the model
        /// mapping data and the method template tables through the same _dbOperator.
        /// </summary>
        [Import]
        private ICommonIoService CommonIoService { get; set; }

        [Import]
        private IComponentGroupManager ComponentGroupManager { get; set; }

        #endregion

        /// <summary>
        /// A target of proj.db is first written as proj.db.tmp. The target is only overwritten once
        /// every step has succeeded and the transaction is committed, so a failed save leaves any
        /// existing target file as it was.
        /// </summary>
        public void SaveProjectData(IRevitModel model, string path)
        {
            _model = model;
            string directory = path + ".tmp";

            // The steps run in this order: create the file, open it, then create the tables. Each
            // save step starts with a DELETE on its table, so the table has to exist by then.
            _dbOperator = new DbOperator(directory, null, null, DbCategory.SQLite);
            this._dbOperator.CreateFile(directory, DbCategory.SQLite);
            _dbOperator.Open();
            DBScriptContainer.CreateTables(_dbOperator);

            // Every save step runs inside this one transaction. If a step throws, the catch block
            // rolls back all the rows written so far.
            IDbTransaction trans = _dbOperator.BeginTransaction();
            bool committed = false;
            try
            {
                SaveProjectVersion();
                SaveRevitModelInfo();
                SaveLinkDocManagementData();
                SaveProjectInfo();
                SaveGroupNumbers();
                SaveProjectOutputRule();
                SaveProjectDeductionRule();
                SaveProjectParameterRule();
                SaveProjectLocalRule();
                SaveProjectMeasure();
                SaveProjectLayer();
                SaveLayerOwner();
                SaveProjectStructureSet();
                SaveProjectModelDefine();
                SaveProjectTableDefine();
                SaveProjectGroupDefine();
                SaveProjectModelInstance();
                SaveProjectTableInstance();
                SaveProjectGroupComponent();
                SaveIntersectComponents();
                SaveComponentProperties();
                SavePropertyShowItems();
                SaveTimeManager();
                SaveComponentTime();
                SaveProjectFilterData();
                SaveCheckResults();
                SaveChoiceSets();
                SaveExteriorWallSearchResultWithLayer();
                SaveBuildingAreaCopyInfoWithLayer();
                SaveAutoLayoutData();
                SaveMethods();
                SaveUserQdMethodTemplate();
                SaveUserQdMethodQdItem();
                SaveUserQdMethodDeItem();
                SaveUserQdMethodFeature();
                SaveUserDeMethodTemplate();
                SaveUserDeMethodDeItem();
                // The mapping data goes through the shared IO service on the same operator,
                // between the other steps and before the commit.
                this.CommonIoService.SaveModelMappingData(_dbOperator, _model.ModelMappingData);
                SaveMapSettingData();
                SaveZhuangShiDefine();

                trans.Commit();
                committed = true;

                // The copy overwrites an existing target. It runs after committed is set, so if
                // the copy itself fails the catch block skips the rollback and only rethrows.
                File.Copy(directory, path, true);
            }
            catch
            {
                // The transaction is rolled back unless it was already committed, and the
                // exception rethrown, so the caller sees every save failure.
                if (!committed)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // This runs on success and failure alike. Closing the connection first releases
                // the temporary file so that File.Delete can remove it.
                _dbOperator.Connection.Close();
                File.Delete(directory);
            }
        }

        /// <summary>
        /// Returns false for a missing file, a newer version year, or any exception, which is
        /// logged. Returns true once every step has run. Steps that ran before a failure keep their
        /// changes in the model, since loading has no transaction.
        /// </summary>
        public bool LoadProjectData(IRevitModel model, string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            _model = model;
            _dbOperator = new DbOperator(path, null, null, DbCategory.SQLite);

            // The using block disposes _dbOperator when the method leaves, on every return path.
            using (IDbOperator operator2 = _dbOperator)
            {
                _dbOperator.Open();
                try
                {
                    // A newer file is rejected before any load step touches the model. The user is
                    // told through a message box.
                    if (!LoadProjectVersion())
                    {
                        MessageBox.Show("Project version mismatch.");
                        return false;
                    }
                    LoadRevitModelInfo();
                    LoadLinkDocManagementData();
                    LoadProjectInfo();
                    LoadGroupNumbers();
                    LoadProjectOutputRule();
                    LoadProjectDeductionRule();
                    LoadProjectParameterRule();
                    LoadProjectLocalRule();
                    LoadProjectMeasure();
                    LoadProjectLayer();
                    LoadLayerOwnerData();
                    LoadProjectStructureSet();
                    LoadProjectModelDefine();
                    LoadProjectTableDefine();
                    LoadProjectGroupDefine();
                    LoadProjectModelInstance();
                    LoadProjectTableInstance();
                    LoadProjectGroupComponent();
                    LoadIntersectComponents();
                    LoadComponentProperties();
                    LoadPropertyShowItems();
                    LoadTimeManager();
                    LoadComponentTime();
                    LoadProjectFilterData();
                    LoadCheckResults();
                    LoadChoiceSets();
                    LoadMapSettingData();
                    this.CommonIoService.LoadModelMappingData(_dbOperator, _model.ModelMappingData);
                    LoadExteriorWallSearchResultWithLayer();
                    LoadBuildingAreaCopyInfosWithLayers();
                    LoadAutoLayoutData();
                    LoadMethods();
                    // Each QD template has InitId called before it is added to the model. The
                    // other method items go straight to their Add methods.
                    this.CommonIoService.LoadQdMethodTemplate(_dbOperator, delegate(QdMethodTemplate template)
                    {
                        template.InitId();
                        AddQdMethodTemplate(template);
                    });
                    this.CommonIoService.LoadQdMethodQdItem(_dbOperator, AddQdMethodQdItem);
                    this.CommonIoService.LoadQdMethodDeItem(_dbOperator, AddQdMethodDeItem);
                    this.CommonIoService.LoadQdMethodFeature(_dbOperator, AddQdMethodFeature);
                    this.CommonIoService.LoadDeMethodTemplate(_dbOperator, AddDeMethodTemplate);
                    this.CommonIoService.LoadDeMethodDeItem(_dbOperator, AddDeMethodDeItem);

                    // PropType / JudgeCondition fix
                    IList<QdMethodTemplate> qd = this._model.MethodTemplateManager.GetQdMethodTemplate(ComponentType.TableInstance);
                    foreach (QdMethodTemplate template in qd)
                    {
                        // Only templates returned for ComponentType.TableInstance are rewritten.
                        // PropType "ModelInstance" picks IsModelInstance; any other value, null
                        // included, picks IsTableInstance. Trace: a JudgeCondition of
                        // "ModelIndependentComponent&&A" with PropType "ModelInstance" becomes
                        // "IsModelInstanceA".
                        string instanceCheck = string.Equals(template.PropType, "ModelInstance") 
                            ? "IsModelInstance" : "IsTableInstance";
                        template.JudgeCondition = template.JudgeCondition.Replace(
                            "ModelIndependentComponent&&", instanceCheck);
                    }
                    // The DE templates get the same rewrite, with the same PropType rule.
                    IList<DeMethodTemplate> de = this._model.MethodTemplateManager.GetDeMethodTemplate(ComponentType.TableInstance);
                    foreach (DeMethodTemplate template in de)
                    {
                        string instanceCheck = string.Equals(template.PropType, "ModelInstance") 
                            ? "IsModelInstance" : "IsTableInstance";
                        template.JudgeCondition = template.JudgeCondition.Replace(
                            "ModelIndependentComponent&&", instanceCheck);
                    }
                    LoadZhuangShiDefine();
                    return true;
                }
                catch (Exception exception)
                {
                    // Exceptions from any load step end up here, including bad Guid text or a
                    // DBNull Year. The method reports them only through the log and a false
                    // result.
                    FrameworkSetting.Logger.Error("LoadProjectData failed.", exception);
                    return false;
                }
                finally
                {
                    // The connection is closed here before the using block disposes the operator.
                    _dbOperator.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Example: "t_Group_Number" becomes "SELECT * FROM t_Group_Number". The comparison below
        /// is true only for input that already began with select, because the formatted query
        /// always gets a prefix. Returns null when the table is absent.
        /// </summary>
        private DataSet ReadTableData(string tableName)
        {
            // Callers pass either a table name or a whole SELECT statement; the table checked is the
            // one named after FROM.
            string querySql = tableName.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase)
                ? tableName : string.Format("SELECT * FROM {0}", tableName);
            if (querySql == tableName)
            {
                // The regex takes the first name after FROM. It skips an opening [ or " and stops
                // at whitespace, ], " or ;. For example, "select a from [t_X] where b" checks t_X.
                tableName = Regex.Match(querySql, @"\bfrom\s+[\[""]?([^\s\]"";]+)", RegexOptions.IgnoreCase).Groups[1].Value;
            }

            if (!(IsTableExist(tableName)))
            {
                return null;
            }

            return _dbOperator.ExecuteDataSet(querySql, "ds");
        }

        /// <summary>
        /// A missing table is logged as a warning instead of thrown. As a result, a file without
        /// some table still loads, and that table's data is skipped.
        /// </summary>
        private bool IsTableExist(string tableName)
        {
            if (!_dbOperator.IsTableExist(tableName))
            {
                string msg = string.Format("Table {0} not found in database.", tableName);
                FrameworkSetting.Logger.Warn(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes exactly one row, taken from CoreSetting.ProjectVersion. Date and Year are stored
        /// as strings.
        /// </summary>
        private void SaveProjectVersion()
        {
            _dbOperator.ExecuteSQL("Delete From t_Project_Version", null);
            ProjectVersion version = CoreSetting.ProjectVersion;
            IDbDataParameter parameter = _dbOperator.ParameterCreator.GetParameter("Version", version.Version);
            IDbDataParameter parameter2 = _dbOperator.ParameterCreator.GetParameter("Date", Convert.ToString(version.Date));
            IDbDataParameter parameter3 = _dbOperator.ParameterCreator.GetParameter("Year", Convert.ToString(version.Year));
            _dbOperator.ExecuteSQL("Insert Into t_Project_Version (Version,Date,Year) Values (@Version,@Date,@Year)",
                new IDbDataParameter[]
                {
                    parameter, 
                    parameter2, 
                    parameter3
                });
        }

        /// <summary>
        /// A missing or empty version table is accepted. A file without a Year column counts as
        /// 2015. The file is accepted when its year is not above the current year: for example,
        /// file year 2016 against current year 2017 gives true, and 2018 against 2017 gives false.
        /// </summary>
        private bool LoadProjectVersion()
        {
            DataSet set = ReadTableData("t_Project_Version");
            if (set == null || set.Tables.Count == 0 || set.Tables[0].Rows.Count == 0)
            {
                return true;
            }
            DataRow row = set.Tables[0].Rows[0];
            ProjectVersion version = new ProjectVersion
            {
                Version = Convert.ToString(row["Version"]), 
                Date = Convert.ToString(row["Date"]), 
                Year = _dbOperator.IsColumnExist("t_Project_Version", "Year") 
                    ? Convert.ToInt32(row["Year"]) : 2015
            };
            return version.Year <= CoreSetting.ProjectVersion.Year;
        }

        private void SaveRevitModelInfo()
        {
            _dbOperator.ExecuteSQL("Delete From t_Revit_Model_Info", null);
            _dbOperator.ExecuteSQL("Insert Into t_Revit_Model_Info (Guid) Values (@RevitModelGuid)",
                new IDbDataParameter[]
                {
                    _dbOperator.ParameterCreator.GetParameter("RevitModelGuid", _model.Id.ToString())
                });
        }

        /// <summary>
        /// If no row is stored, the model gets a fresh Guid, so it always has an Id after loading.
        /// Guid text that does not parse throws, and LoadProjectData catches it.
        /// </summary>
        private void LoadRevitModelInfo()
        {
            DataSet set = ReadTableData("t_Revit_Model_Info");
            if (set == null || set.Tables.Count == 0 || set.Tables[0].Rows.Count == 0)
            {
                _model.Id = Guid.NewGuid();
                return;
            }
            DataRow row = set.Tables[0].Rows[0];
            _model.Id = new Guid(Convert.ToString(row["Guid"]));
        }

        /// <summary>
        /// When AddLinkInstanceIds is null, the table is cleared and no link rows are written.
        /// </summary>
        private void SaveLinkDocManagementData()
        {
            _dbOperator.ExecuteSQL("Delete From t_Link_Doc_Info", null);
            foreach (ILinkRevitModel model in _model.LinkRevitModels)
            {
                // Links marked as deleted are skipped, so they do not come back on the next load;
                // only the links ticked to take part in the calculation are the project's.
                if (!model.IsDeleted && _model.AddLinkInstanceIds != null && _model.AddLinkInstanceIds.Contains(model.RevitLinkInstanceId))
                {
                    IDbDataParameter[] parameters = new IDbDataParameter[]
                    {
                        _dbOperator.ParameterCreator.GetParameter("RevitModelLinkedInstanceId", model.RevitLinkInstanceId)
                    };
                    _dbOperator.ExecuteSQL("Insert into t_Link_Doc_Info(Guid) Values (@RevitModelLinkedInstanceId)", parameters);
                }
            }
        }

        /// <summary>
        /// If the table is missing, the model's links stay as they are. If it exists but is empty,
        /// the links are cleared and AddLinkInstanceIds becomes an empty list.
        /// </summary>
        private void LoadLinkDocManagementData()
        {
            DataSet set = ReadTableData("t_Link_Doc_Info");
            if (set == null || set.Tables.Count == 0)
            {
                return;
            }
            // Existing links are cleared before the file's links are added, so the file replaces
            // them; the file's links are the ticked ones.
            _model.LinkRevitModels.Clear();
            _model.AddLinkInstanceIds = new List<string>();
            foreach (DataRow row in set.Tables[0].Rows)
            {
                string linkGuid = Convert.ToString(row["Guid"]);
                if (linkGuid != null)
                {
                    // A null link is not added to LinkRevitModels, but its id is still recorded in
                    // AddLinkInstanceIds. The Contains check keeps a repeated row from adding the
                    // same link twice.
                    var link = _model.CreateOrGetLinkRevitModel(linkGuid);
                    if (link != null && !_model.LinkRevitModels.Contains(link))
                    {
                        _model.LinkRevitModels.Add(link);
                    }
                    _model.AddLinkInstanceIds.Add(linkGuid);
                }
            }
        }

        /// <summary>
        /// Writes one row per entry, keyed by code. The dictionary key itself is not stored.
        /// </summary>
        private void SaveProjectInfo()
        {
            _dbOperator.ExecuteSQL("Delete From t_Project_Info", null);
            foreach (KeyValuePair<string, ProjectInfoValue> pair in _model.ProjInfoMgr.ProjectInfos)
            {
                IDbDataParameter parameter = _dbOperator.ParameterCreator.GetParameter("code", pair.Value.Code);
                IDbDataParameter parameter2 = _dbOperator.ParameterCreator.GetParameter("text", pair.Value.Text);
                _dbOperator.ExecuteSQL("Insert into t_Project_Info(code,textValue) Values (@code,@text)", 
                    new IDbDataParameter[]
                    {
                        parameter, 
                        parameter2
                    });
            }
        }

        /// <summary>
        /// Unlike group numbers, project info is not cleared first. Each stored code only updates
        /// the text of the entry the manager keeps for that code, through ModifyProjectInfoText.
        /// </summary>
        private void LoadProjectInfo()
        {
            DataSet set = ReadTableData("t_Project_Info");
            if (set == null || set.Tables.Count == 0)
            {
                return;
            }
            foreach (DataRow row in set.Tables[0].Rows)
            {
                string code = Convert.ToString(row["code"]);
                string text = Convert.ToString(row["textValue"]);
                _model.ProjInfoMgr.ModifyProjectInfoText(code, text);
            }
        }

        private void SaveGroupNumbers()
        {
            _dbOperator.ExecuteSQL("Delete From t_Group_Number", null);
            foreach (GroupNumber groupNumber in _model.GroupNumberManager.GroupNumbers)
            {
                IDbDataParameter parameter = _dbOperator.ParameterCreator.GetParameter("Name", groupNumber.Name);
                IDbDataParameter parameter2 = _dbOperator.ParameterCreator.GetParameter("Color", groupNumber.Color);
                IDbDataParameter parameter3 = _dbOperator.ParameterCreator.GetParameter("Description", groupNumber.Description);
                _dbOperator.ExecuteSQL("Insert Into t_Group_Number (Name,Color,Description) Values (@Name,@Color,@Description)", 
                    new IDbDataParameter[]
                    {
                        parameter, 
                        parameter2, 
                        parameter3
                    });
            }
        }

        /// <summary>
        /// When the table exists, the current group numbers are replaced by the stored rows, even
        /// when there are none. When the table is missing, they are kept.
        /// </summary>
        private void LoadGroupNumbers()
        {
            DataSet set = ReadTableData("t_Group_Number");
            if (set == null || set.Tables.Count == 0)
            {
                return;
            }
            _model.GroupNumberManager.GroupNumbers.Clear();
            foreach (DataRow row in set.Tables[0].Rows)
            {
                GroupNumber item = new GroupNumber
                {
                    Name = Convert.ToString(row["Name"]), 
                    Color = Convert.ToString(row["Color"]), 
                    Description = Convert.ToString(row["Description"])
                };
                _model.GroupNumberManager.GroupNumbers.Add(item);
            }
        }

        /// <summary>
        /// The first table is cleared once, ahead of both SaveQuantitiesCombination calls, which
        /// run with true and then false. The second table is cleared just before
        /// SaveBasicConversion.
        /// </summary>
        private void SaveProjectOutputRule()
        {
            string sql = "Delete From 工程量项组合";
            _dbOperator.ExecuteSQL(sql, null);

            SaveQuantitiesCombination(true);
            SaveQuantitiesCombination(false);

            sql = "Delete From 工程基础换算设置";
            _dbOperator.ExecuteSQL(sql, null);

            SaveBasicConversion();
        }
    }
}
